/*
 * Pulls education entries out of plain resume text and returns them as a list of TWork objects.
 * First it finds the offsets of known section headings: work, projects, education, languages,
 * self-assessment, training, job intention, campus life and a trailing marker. Each heading is
 * found by trying a chain of regex patterns through GetBaseInfo.GetMatchIndex until one gives a
 * non-negative offset, and each offset is stored as a FlagItem. The education section is then cut
 * out between its heading and the nearest later heading, and a loop peels it apart one entry at a
 * time at each date range. For each entry it splits the range into begin and end and reads the
 * school, two helper-derived values, the detail text and a 统招 answer. Results go into the shared
 * alEducation field, which is also the return value; every exception is caught, and parsing ends
 * with whatever was already collected.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using HtmlAgilityPack;
using System.Text.RegularExpressions;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
          /// <summary>
          /// 教育经历的处理
          /// </summary>
          /// <param name="getTxt"></param>
          /// <returns></returns>
          public ArrayList GetEducationalExperienceFor51job(  string getTxt)
          {
              // reg, jm and gp are reused by every regex cascade below. Later code always reads
              // gp[0].Value as the outcome of the last pattern tried, and an empty value means no
              // match. Moving a pattern within a cascade therefore changes which format wins.
              Regex reg = null;
              Match jm = null;
              GroupCollection gp = null;

              // The code treats gbi.GetMatchIndex as returning the offset of the first match, or a
              // negative value when there is none. The overload taking a ref string also hands
              // back extra text, which the splitting step later checks for blankness.
              GetBaseInfo gbi = new GetBaseInfo();
              ClearHtml ch = new ClearHtml();
              string trainTxt = "";
              // tStr gets one FlagItem per section heading, holding the found offset (negative
              // when absent) and a fixed label. Only the offsets are compared later, to find where
              // the education section ends.
              ArrayList tStr = new ArrayList();


              try
              {
                  tStr = new ArrayList();

                  // Work-experience heading: patterns go from most to least specific, and each
                  // later one runs only while the offset is still negative. A "[0-9]{4}" suffix
                  // requires a four-digit year directly after the heading, as in text where
                  // heading and first date run together, e.g. "工作经验2008".
                  int workExpIndex = gbi.GetMatchIndex("工作经验[0-9]{4}", getTxt);
                  if (workExpIndex < 0)
                  {
                      workExpIndex = gbi.GetMatchIndex("工作经验[：★◆]{1}[0-9]{4}", getTxt);
                  }
                  if (workExpIndex < 0)
                  {
                      workExpIndex = gbi.GetMatchIndex("工作经历[0-9]{4}", getTxt);
                      // Here and in the similar check below, a hit at offset 0 also counts as not
                      // found, so the next variant is tried even when the previous one matched at
                      // the very start of the text.
                      if (workExpIndex < 1)
                      {
                          workExpIndex = gbi.GetMatchIndex("工作经验WorkingExperience", getTxt);
                      }
                  }
                  if (workExpIndex < 0)
                  {
                      workExpIndex = gbi.GetMatchIndex("工作经历[：★◆:]{1}[0-9]{4}", getTxt);
                      if (workExpIndex < 1)
                      {
                          workExpIndex = gbi.GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                      }
                  }
                  if (workExpIndex < 0)
                  {
                      workExpIndex = gbi.GetMatchIndex("工作履历[:：]{0,1}[0-9]{4}", getTxt);
                  }
                  // When no work heading of any form exists, the offset of the first open-ended
                  // range ending in 至今, such as "2010.03-至今" or "2010-至今", is used as the work
                  // section's position.
                  if (workExpIndex < 0)
                  {
                      workExpIndex = gbi.GetMatchIndex("[0-9]{4}[\\.]{0,1}[0-8]{1,2}[\\-]{1,2}至今", getTxt);
                      if (workExpIndex < 0)
                      {
                          workExpIndex = gbi.GetMatchIndex("[0-9]{4}[\\-]{1,2}至今", getTxt);
                      }
                  }
                  if (workExpIndex < 0)
                  {
                      workExpIndex = gbi.GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                      if (workExpIndex < 1)
                      {
                          workExpIndex = gbi.GetMatchIndex("工作经验.+[0-9]{4}", getTxt);
                      }
                  }
                  // The work offset is stored even when still negative. A negative offset can
                  // never lie after a positive education offset, so it drops out of the
                  // end-of-section search by itself.
                  tStr.Add(new FlagItem(workExpIndex, "工作经历"));

                  // Project heading: if the year-suffixed form is absent, each alternative is
                  // tried in turn while the offset stays negative, ending with bare forms such as
                  // "项目经验：". "项目经验.-." needs one character, a hyphen and one more character after
                  // the heading.
                  int projectIndex = gbi.GetMatchIndex("项目经验[0-9]{4}", getTxt);
                  if (projectIndex < 0)
                  {
                      projectIndex = gbi.GetMatchIndex("项目经验ProjectExperience", getTxt);
                      if (projectIndex < 0)
                      {
                          projectIndex = gbi.GetMatchIndex("项目经验.-.", getTxt);
                      }
                      if (projectIndex < 0)
                      {
                          projectIndex = gbi.GetMatchIndex("项目经验时间：[0-9]{4}", getTxt);
                      }
                      if (projectIndex < 0)
                      {
                          projectIndex = gbi.GetMatchIndex("项目经历：[0-9]{4}", getTxt);
                      }
                      if (projectIndex < 0)
                      {
                          projectIndex = gbi.GetMatchIndex("项目经验[：:]{1}", getTxt);
                      }
                      if (projectIndex < 0)
                      {
                          projectIndex = gbi.GetMatchIndex("项目经历[：:]{1}", getTxt);
                      }
                      if (projectIndex < 0)
                      {
                          projectIndex = gbi.GetMatchIndex("项目经历[0-9]{4}", getTxt);
                      }
                  }
                  tStr.Add(new FlagItem(projectIndex, "项目经历"));

                  // Education heading, the section this method parses; its offset decides where
                  // the body text starts. Besides 教育背景 and 教育经历, the chain also accepts 教育及培训 or
                  // 教育培训 followed by a year.
                  int baseEducation = gbi.GetMatchIndex("教育背景[0-9]{4}", getTxt);
                  if (baseEducation < 0)
                  {
                      baseEducation = gbi.GetMatchIndex("教育背景[：★◆:]{1}[0-9]{4}", getTxt);
                  }
                  if (baseEducation < 0)
                  {
                      baseEducation = gbi.GetMatchIndex("教育经历[0-9]{4}", getTxt);
                      if (baseEducation < 0)
                      {
                          baseEducation = gbi.GetMatchIndex("教育经历", getTxt);
                      }
                  }
                  if (baseEducation < 0)
                  {
                      baseEducation = gbi.GetMatchIndex("教育经历：[0-9]{4}", getTxt);
                      if (baseEducation < 0)
                      {
                          baseEducation = gbi.GetMatchIndex("教育及培训[0-9]{4}", getTxt);
                      }
                      if (baseEducation < 0)
                      {
                          baseEducation = gbi.GetMatchIndex("教育培训[：★◆:]{1}[0-9]{4}", getTxt);
                      }
                  }
                  tStr.Add(new FlagItem(baseEducation, "教育经历"));

                  // The language heading is looked up by its plain text only, with no fallbacks.
                  int languageability = gbi.GetMatchIndex("语言能力", getTxt);
                  tStr.Add(new FlagItem(languageability, "语言能力"));

                  // A single slot labelled 自我评价 covers three headings: 自我评价, then 其它技能, then 技能证书
                  // with an optional marker, whichever is found first in that order.
                  int otherSkill = gbi.GetMatchIndex("自我评价", getTxt);

                  if (otherSkill < 0)
                  {
                      otherSkill = gbi.GetMatchIndex("其它技能", getTxt);
                  }

                  if (otherSkill < 0)
                  {
                      otherSkill = gbi.GetMatchIndex("技能证书[：★◆:]{0,1}", getTxt);
                  }
                  tStr.Add(new FlagItem(otherSkill, "自我评价"));

                  // Training heading, tried with the same shape of fallbacks as the education
                  // heading; it matters here only as a possible end of the education section.
                  int trainIndex = gbi.GetMatchIndex("培训背景[0-9]{4}", getTxt);
                  if (trainIndex < 0)
                  {
                      trainIndex = gbi.GetMatchIndex("培训背景[：★◆:]{1}[0-9]{4}", getTxt);
                  }
                  if (trainIndex < 0)
                  {
                      trainIndex = gbi.GetMatchIndex("培训经历[0-9]{4}", getTxt);
                      if (trainIndex < 0)
                      {
                          trainIndex = gbi.GetMatchIndex("培训经历", getTxt);
                      }
                  }
                  if (trainIndex < 0)
                  {
                      trainIndex = gbi.GetMatchIndex("培训经历：[0-9]{4}", getTxt);
                      if (trainIndex < 0)
                      {
                          trainIndex = gbi.GetMatchIndex("培训及培训[0-9]{4}", getTxt);
                      }
                      if (trainIndex < 0)
                      {
                          trainIndex = gbi.GetMatchIndex("培训培训[：★◆:]{1}[0-9]{4}", getTxt);
                      }
                  }
                  tStr.Add(new FlagItem(trainIndex, "培训经历"));

                  // Job-intention heading, plain text only; like the others, it is used just as a
                  // section boundary.
                  int workIndex = gbi.GetMatchIndex("求职意向", getTxt);
                  tStr.Add(new FlagItem(workIndex, "求职意向"));

                  // Campus heading, falling back to 技能特长 and then 学生实践经验.
                  int expInSchool = gbi.GetMatchIndex("在校情况", getTxt);
                  if (expInSchool < 0)
                  {
                      expInSchool = gbi.GetMatchIndex("技能特长", getTxt);
                  }
                  if (expInSchool < 0)
                  {
                      expInSchool = gbi.GetMatchIndex("学生实践经验", getTxt);
                  }
                  tStr.Add(new FlagItem(expInSchool, "在校情况"));

                  // The 简历小精灵 marker is also a boundary, so text from it onward is not read as
                  // education when it comes after the education heading.
                  int resumeSpriteIndex = gbi.GetMatchIndex("简历小精灵", getTxt);
                  tStr.Add(new FlagItem(resumeSpriteIndex, "简历小精灵"));


                  // trainTxt ends up holding the education section body. It stays empty when no
                  // education heading was found at a positive offset, and then the entry loop
                  // never runs and an empty list is returned.
                  trainTxt = "";

                  if (baseEducation > 0)
                  {
                      // 1000000 marks "no later heading yet", and the foreach keeps the smallest
                      // heading offset greater than the education offset. Example: with education
                      // at 120, work at 40, self-assessment at 455 and language at 610, nextIndex
                      // becomes 455; 40 lies before the heading and 610 is farther away.
                      int nextIndex = 1000000;
                      foreach (FlagItem fi in tStr)
                      {
                          if (fi.Index > baseEducation && fi.Index < nextIndex)
                          {
                              nextIndex = fi.Index;
                              string flag = fi.Value;
                          }
                      }

                      // The body starts 4 characters past the heading offset, the length of a
                      // four-character heading such as 教育经历, and runs up to the next heading. With
                      // the numbers above this is Substring(124, 331). The guards require the next
                      // heading to lie more than 4 characters after the education offset and the
                      // sentinel to have been replaced.
                      if ((nextIndex - baseEducation - 4) < getTxt.Length && (nextIndex - baseEducation - 4) > 0 && nextIndex != 1000000)
                      {
                          trainTxt = getTxt.Substring(baseEducation + 4, nextIndex - baseEducation - 4);
                      }

                      // With no later heading, or a slice that is only whitespace, the body
                      // becomes everything from after the heading to the end of the text, if
                      // anything is left there.
                      if (baseEducation > 0 && (getTxt.Length - baseEducation - 4) > 0 && trainTxt.Trim() == "")
                      {
                          trainTxt = getTxt.Substring(baseEducation + 4, getTxt.Length - baseEducation - 4);
                      }
                  }


                  // edStr is the part of the section not yet parsed; each pass removes one entry,
                  // or a label, from its front.
                  string edStr = trainTxt;
                  // The field is reset here, so the returned list describes only this call. An
                  // exception thrown before this point returns the field as it was before the
                  // call.
                  alEducation = new ArrayList();
                  int cnt = 0;

                  // cnt caps the loop at 20 passes, which also bounds the passes that only drop a
                  // label and restart.
                  while (edStr.Length > 0)
                  {
                      try
                      {
                          cnt++;

                          if (cnt > 20)
                          {
                              break;
                          }

                          // Surrounding whitespace is trimmed, and at most one leading marker
                          // character (full- or half-width colon, ★, ◆, u or ü) is dropped per
                          // pass. A run of several markers is removed over several passes.
                          if (edStr.Trim() != "")
                          {
                              edStr = edStr.Trim();

                              if (edStr.Trim().IndexOf("：") == 0 || edStr.Trim().IndexOf(":") == 0 || edStr.Trim().IndexOf("★") == 0 || edStr.Trim().IndexOf("◆") == 0 || edStr.Trim().IndexOf("u") == 0 || edStr.Trim().IndexOf("ü") == 0)
                              {
                                  edStr = edStr.Substring(1, edStr.Length - 1);
                              }
                          }

                          ArrayList preTitle = new ArrayList();

                          // wJob gathers one entry: strBegin and strEnd hold the dates, strCompany
                          // the school name, strTitle and strDept the two helper results,
                          // strDetail the remaining text and strIndustry the 统招 answer.
                          TWork wJob = new TWork();
                          // These patterns look for the date that starts the next entry. Each
                          // search runs on edStr without its first character, so a date at the
                          // very front of the current entry is not taken as the next boundary. A
                          // returned offset n therefore means the date starts at edStr[n + 1]. The
                          // first matching pattern wins, and reg2 keeps that pattern, or the last
                          // one tried, for the checks below.
                          string reg2 = "[0-9]{4}年[0-9]{1,2}月\\-\\-";
                          string txtEnd = "";
                          int indexTime = gbi.GetMatchIndex(reg2, edStr.Substring(1, edStr.Length - 1), ref txtEnd);
                          if (indexTime < 0)
                          {
                              reg2 = "[0-9]{4}\\.[0-9]{1,2}\\-";
                              indexTime = gbi.GetMatchIndex(reg2, edStr.Substring(1, edStr.Length - 1), ref txtEnd);
                          }


                          if (indexTime < 0)
                          {
                              // Full closed ranges such as "2005.09-2009.07" or "2005/9~2009/7"
                              // are tried before the looser start-only forms that follow.
                              reg2 = "[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~至]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}";
                              indexTime = gbi.GetMatchIndex(reg2, edStr.Substring(1, edStr.Length - 1), ref txtEnd);
                          }

                          if (indexTime < 0)
                          {
                              reg2 = "[0-9]{4}\\/[0-9]{1,2}\\-\\-";
                              indexTime = gbi.GetMatchIndex(reg2, edStr.Substring(1, edStr.Length - 1), ref txtEnd);
                          }

                          if (indexTime < 0)
                          {
                              reg2 = "[0-9]{4}\\/[0-9]{1,2}\\-";
                              indexTime = gbi.GetMatchIndex(reg2, edStr.Substring(1, edStr.Length - 1), ref txtEnd);
                          }


                          if (indexTime < 0)
                          {
                              reg2 = "[0-9]{4}年[0-9]{1,2}月\\-";
                              indexTime = gbi.GetMatchIndex(reg2, edStr.Substring(1, edStr.Length - 1), ref txtEnd);
                          }

                          if (indexTime < 0)
                          {
                              reg2 = "[0-9]{4}年[0-9]{1,2}月–";
                              indexTime = gbi.GetMatchIndex(reg2, edStr.Substring(1, edStr.Length - 1), ref txtEnd);
                          }

                          if (indexTime < 0)
                          {
                              reg2 = "[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}";
                              indexTime = gbi.GetMatchIndex(reg2, edStr.Substring(1, edStr.Length - 1), ref txtEnd);
                          }

                          if (indexTime < 0)
                          {
                              reg2 = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}";
                              indexTime = gbi.GetMatchIndex(reg2, edStr.Substring(1, edStr.Length - 1), ref txtEnd);
                          }

                          if (indexTime < 0)
                          {
                              reg2 = "[0-9]{4}年[0-9]{1,2}月至";
                              indexTime = gbi.GetMatchIndex(reg2, edStr.Substring(1, edStr.Length - 1), ref txtEnd);
                          }

                          if (indexTime < 0)
                          {
                              reg2 = "[0-9]{4}年[\\-]{2,3}";
                              indexTime = gbi.GetMatchIndex(reg2, edStr.Substring(1, edStr.Length - 1), ref txtEnd);
                          }
                          if (indexTime < 0)
                          {
                              reg2 = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~]{1,2}";
                              indexTime = gbi.GetMatchIndex(reg2, edStr.Substring(1, edStr.Length - 1), ref txtEnd);
                          }

                          if (indexTime < 0)
                          {
                              // Six digits on each side of a separator, such as "200509-200907",
                              // then two bare years starting with 2, such as "2005-2009".
                              reg2 = "[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}";
                              indexTime = gbi.GetMatchIndex(reg2, edStr.Substring(1, edStr.Length - 1), ref txtEnd);
                          }

                          if (indexTime < 0)
                          {
                              reg2 = "2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}";
                              indexTime = gbi.GetMatchIndex(reg2, edStr.Substring(1, edStr.Length - 1), ref txtEnd);
                          }

                          if (indexTime < 0)
                          {
                              // Last boundary form: a numeric start followed by 到, as in
                              // "2005-9到". If this fails too, reg2 still holds this pattern for
                              // the checks below.
                              reg2 = "[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}到";
                              indexTime = gbi.GetMatchIndex(reg2, edStr.Substring(1, edStr.Length - 1), ref txtEnd);
                          }

                          string timeBeginStr = "";
                          // An offset of 0, meaning a date at edStr[1], is handled like no date at
                          // all: the whole rest becomes one entry.
                          if (indexTime > 0)
                          {
                              // timeBeginStr is the current entry, meaning everything before the
                              // next date. Because indexTime is at least 1, it has at least two
                              // characters, which the two-character number check below relies on.
                              timeBeginStr = edStr.Substring(0, indexTime + 1);

                              // This branch is taken when the chunk before the next date contains
                              // no date of the winning pattern and does not start with two digits.
                              // Such a chunk is text that precedes its dates, for example a school
                              // written before the range, or a leftover label.
                              if (gbi.GetMatchIndex(reg2, timeBeginStr) < 0 && !GetBaseInfo.IsNum(timeBeginStr.Substring(0, 2)))
                              {
                                  // Short chunks containing 按时间, starting with 一, or equal to
                                  // "时间：" are dropped as labels and the pass restarts. Replace
                                  // removes every occurrence in edStr, not only the leading one.
                                  if (timeBeginStr.Trim() != "" && timeBeginStr.Length < 20)
                                  {
                                      if (timeBeginStr.IndexOf("按时间") >= 0 || timeBeginStr.IndexOf("一") == 0 || timeBeginStr == "时间：")
                                      {
                                          edStr = edStr.Replace(timeBeginStr, "");
                                          continue;
                                      }
                                  }
                                  try
                                  {
                                      // Otherwise the chunk is joined with the date that follows
                                      // it. zzzz is the text from that date on, and the search for
                                      // the date after it skips zzzz's first 10 characters, which
                                      // keeps the date at zzzz's own start out of that search.
                                      if (timeBeginStr.Trim() != "" && edStr.Length > timeBeginStr.Length)
                                      {
                                          string zzzz = edStr;
                                          zzzz = zzzz.Substring(timeBeginStr.Length, zzzz.Length - timeBeginStr.Length);
                                          if (zzzz.Length > 10)
                                          {
                                              string txtDis = "";
                                              int indexDis = gbi.GetMatchIndex(reg2, zzzz.Substring(10, zzzz.Length - 10), ref txtDis);
                                              if (indexDis > 0)
                                              {
                                                  // The second date must lie more than 10 characters
                                                  // into the searched text, and the extra text
                                                  // returned with it must be non-blank. zzzz is then
                                                  // cut to end just before that date, at indexDis +
                                                  // 10. Example: indexDis 25 keeps zzzz's first 35
                                                  // characters.
                                                  if (txtDis.Trim() != "" && indexDis > 10)
                                                  {
                                                      zzzz = zzzz.Substring(0, indexDis + 10);
                                                      // Among these punctuation marks, tIndex becomes the
                                                      // offset of whichever appears last in zzzz, ignoring
                                                      // offset 0. The entry thus ends after its final
                                                      // sentence mark, and any text after that mark is
                                                      // left for the next pass.
                                                      ArrayList sAL = new ArrayList();
                                                      sAL.Add(",");
                                                      sAL.Add("，");
                                                      sAL.Add(".");
                                                      sAL.Add("。");
                                                      sAL.Add(";");
                                                      sAL.Add("；");
                                                      sAL.Add("：");
                                                      sAL.Add(":");
                                                      sAL.Add("、");
                                                      sAL.Add("!");
                                                      sAL.Add("！");
                                                      int tIndex = 0;
                                                      foreach (string s in sAL)
                                                      {
                                                          if (zzzz.LastIndexOf(s) > 0 && zzzz.LastIndexOf(s) > tIndex)
                                                          {
                                                              tIndex = zzzz.LastIndexOf(s);
                                                          }
                                                      }

                                                      // If a mark was found before zzzz's last character,
                                                      // the entry is the leading chunk plus zzzz up to and
                                                      // including the mark, and Replace removes that text
                                                      // from edStr. Otherwise, or on any exception in this
                                                      // branch, the whole rest becomes the final entry and
                                                      // edStr is emptied, which ends the loop.
                                                      if ((tIndex != 9999999 && tIndex > 0 && zzzz.Length > tIndex + 1))
                                                      {
                                                          zzzz = timeBeginStr + zzzz.Substring(0, tIndex + 1);
                                                          timeBeginStr = zzzz;
                                                          edStr = edStr.Replace(timeBeginStr, "");
                                                      }
                                                      else
                                                      {
                                                          timeBeginStr = edStr;
                                                          edStr = "";
                                                      }
                                                  }
                                                  else
                                                  {
                                                      timeBeginStr = edStr;
                                                      edStr = "";
                                                  }
                                              }
                                              else
                                              {
                                                  timeBeginStr = edStr;
                                                  edStr = "";
                                              }
                                          }
                                          else
                                          {
                                              timeBeginStr = edStr;
                                              edStr = "";
                                          }
                                      }
                                      else
                                      {
                                          timeBeginStr = edStr;
                                          edStr = "";
                                      }
                                  }
                                  catch (System.Exception ex)
                                  {
                                      timeBeginStr = edStr;
                                      edStr = "";

                                  }
                              }
                              else
                              {
                                  // The chunk already holds its own dates, so it becomes the entry
                                  // and edStr moves past it. Trace: for
                                  // "2005.9-2009.7北京大学本科2009.9-2012.7清华大学硕士", the dotted "yyyy.m-"
                                  // pattern finds "2009.9-" at offset 18 of the shortened text.
                                  // The entry is then the first 19 characters,
                                  // "2005.9-2009.7北京大学本科", and edStr becomes
                                  // "2009.9-2012.7清华大学硕士".
                                  edStr = edStr.Substring(indexTime + 1, edStr.Length - indexTime - 1);
                              }
                          }
                          else
                          {
                              // With no further date, the remainder is the last entry, and
                              // clearing edStr makes this the final pass.
                              timeBeginStr = edStr;
                              edStr = "";

                          }

                          // Now the entry's own date range is read. Open-ended forms ending in 至今
                          // (or in 现在 after ~) are tried first, e.g. "2005年9月--至今". They are
                          // nested so that each runs only after all earlier ones failed, and gp
                          // keeps the first hit.
                          int tempCnt = 0;
                          reg = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今");

                          jm = reg.Match(timeBeginStr);
                          gp = jm.Groups;
                          if (gp[0].Value == "")
                          { reg = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今");

                              jm = reg.Match(timeBeginStr);
                              gp = jm.Groups;
                              if (gp[0].Value == "")
                              {
                                  reg = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今");

                                  jm = reg.Match(timeBeginStr);
                                  gp = jm.Groups;

                                  if (gp[0].Value == "")
                                  {
                                      reg = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-至今");

                                      jm = reg.Match(timeBeginStr);
                                      gp = jm.Groups;

                                      if (gp[0].Value == "")
                                      {
                                          reg = new Regex("[0-9]{4}\\.[0-9]{1,2}–至今");

                                          jm = reg.Match(timeBeginStr);
                                          gp = jm.Groups;

                                          if (gp[0].Value == "")
                                          {
                                              reg = new Regex("[0-9]{4}年[0-9]{1,2}月\\-至今");

                                              jm = reg.Match(timeBeginStr);
                                              gp = jm.Groups;

                                              if (gp[0].Value == "")
                                              {
                                                  reg = new Regex("[0-9]{4}年[0-9]{1,2}月–至今");

                                                  jm = reg.Match(timeBeginStr);
                                                  gp = jm.Groups;
                                                  if (gp[0].Value == "")
                                                  {
                                                      reg = new Regex("[0-9]{4}\\.[0-9]{1,2}—至今");

                                                      jm = reg.Match(timeBeginStr);
                                                      gp = jm.Groups;

                                                      if (gp[0].Value == "")
                                                      {
                                                          reg = new Regex("[0-9]{4}年[0-9]{1,2}月–至今");

                                                          jm = reg.Match(timeBeginStr);
                                                          gp = jm.Groups;

                                                          if (gp[0].Value == "")
                                                          {
                                                              reg = new Regex("[0-9]{4}年[0-9]{1,2}月—至今");

                                                              jm = reg.Match(timeBeginStr);
                                                              gp = jm.Groups;

                                                              if (gp[0].Value == "")
                                                              {
                                                                  reg = new Regex("[0-9]{4}年[0-9]{1,2}月——至今");

                                                                  jm = reg.Match(timeBeginStr);
                                                                  gp = jm.Groups;

                                                                  if (gp[0].Value == "")
                                                                  {
                                                                      reg = new Regex("[0-9]{4}年[0-9]{1,2}月至今");

                                                                      jm = reg.Match(timeBeginStr);
                                                                      gp = jm.Groups;


                                                                      if (gp[0].Value == "")
                                                                      {
                                                                          reg = new Regex("[0-9]{4}年[\\-]{2,3}至今");

                                                                          jm = reg.Match(timeBeginStr);
                                                                          gp = jm.Groups;

                                                                          if (gp[0].Value == "")
                                                                          {
                                                                              reg = new Regex("[0-9]{4}[\\-]{1,2}至今");

                                                                              jm = reg.Match(timeBeginStr);
                                                                              gp = jm.Groups;

                                                                              if (gp[0].Value == "")
                                                                              {
                                                                                  reg = new Regex("[0-9]{4}\\.[0-9]{1,2}~至今");

                                                                                  jm = reg.Match(timeBeginStr);
                                                                                  gp = jm.Groups;

                                                                                  if (gp[0].Value == "")
                                                                                  {
                                                                                      reg = new Regex("[0-9]{4}\\.[0-9]{1,2}~现在");

                                                                                      jm = reg.Match(timeBeginStr);
                                                                                      gp = jm.Groups;

                                                                                      if (gp[0].Value == "")
                                                                                      {
                                                                                          reg = new Regex("[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}至今");

                                                                                          jm = reg.Match(timeBeginStr);
                                                                                          gp = jm.Groups;
                                                                                          if (gp[0].Value == "")
                                                                                          {
                                                                                              // Numeric open-ended forms come last, e.g.
                                                                                              // "2005.9至今", "200509-至今" and "2005-09-至今".
                                                                                              reg = new Regex("[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}至今");
                                                                                              jm = reg.Match(timeBeginStr);
                                                                                              gp = jm.Groups;

                                                                                              if (gp[0].Value == "")
                                                                                              {
                                                                                                  reg = new Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}至今");
                                                                                                  jm = reg.Match(timeBeginStr);
                                                                                                  gp = jm.Groups;

                                                                                                  if (gp[0].Value == "")
                                                                                                  {
                                                                                                      reg = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今");
                                                                                                      jm = reg.Match(timeBeginStr);
                                                                                                      gp = jm.Groups;
                                                                                                      if (gp[0].Value == "")
                                                                                                      {
                                                                                                          reg = new Regex("[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今");
                                                                                                          jm = reg.Match(timeBeginStr);
                                                                                                          gp = jm.Groups;

                                                                                                          if (gp[0].Value == "")
                                                                                                          {
                                                                                                              reg = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}至今");
                                                                                                              jm = reg.Match(timeBeginStr);
                                                                                                              gp = jm.Groups;
                                                                                                          }
                                                                                                      }
                                                                                                  }
                                                                                              }

                                                                                          }
                                                                                      }
                                                                                  }

                                                                              }
                                                                          }
                                                                      }
                                                                  }
                                                              }
                                                          }
                                                      }
                                                  }
                                              }
                                          }
                                      }
                                  }
                              }
                          }

                          string wonutTxt = "";

                          // isNineFlag marks a hit on the numeric
                          // year-separator-month-separator-year-separator-month pattern. In such a
                          // match, the separator inside the start date can be the same character
                          // as the one between the two dates.
                          int isNineFlag = 0;

                          // No open-ended range matched, so closed ranges are tried in the same
                          // nested way, starting with 年/月 and dotted forms and ending with numeric
                          // and bare-year forms.
                          if (gp[0].Value == "")
                          {

                              reg = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月");
                              jm = reg.Match(timeBeginStr);
                              gp = jm.Groups;

                              if (gp[0].Value == "")
                              {
                                  reg = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-[0-9]{4}\\.[0-9]{1,2}");
                                  jm = reg.Match(timeBeginStr);
                                  gp = jm.Groups;
                                  if (gp[0].Value == "")
                                  {
                                      reg = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-[0-9]{4}\\/[0-9]{1,2}");
                                      jm = reg.Match(timeBeginStr);
                                      gp = jm.Groups;

                                      if (gp[0].Value == "")
                                      {
                                          reg = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-[0-9]{4}\\/[0-9]{1,2}");
                                          jm = reg.Match(timeBeginStr);
                                          gp = jm.Groups;

                                          if (gp[0].Value == "")
                                          {
                                              reg = new Regex("[0-9]{4}年[0-9]{1,2}月\\-[0-9]{4}年[0-9]{1,2}月");
                                              jm = reg.Match(timeBeginStr);
                                              gp = jm.Groups;
                                              if (gp[0].Value == "")
                                              {
                                                  reg = new Regex("[0-9]{4}\\.[0-9]{1,2}—[0-9]{4}\\.[0-9]{1,2}");
                                                  jm = reg.Match(timeBeginStr);
                                                  gp = jm.Groups;

                                                  if (gp[0].Value == "")
                                                  {
                                                      reg = new Regex("[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月");
                                                      jm = reg.Match(timeBeginStr);
                                                      gp = jm.Groups;

                                                      if (gp[0].Value == "")
                                                      {
                                                          reg = new Regex("[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月");
                                                          jm = reg.Match(timeBeginStr);
                                                          gp = jm.Groups;

                                                          if (gp[0].Value == "")
                                                          {
                                                              reg = new Regex("[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月");
                                                              jm = reg.Match(timeBeginStr);
                                                              gp = jm.Groups;

                                                              if (gp[0].Value == "")
                                                              {
                                                                  reg = new Regex("[0-9]{4}年[0-9]{1,2}月至[0-9]{4}年[0-9]{1,2}月");
                                                                  jm = reg.Match(timeBeginStr);
                                                                  gp = jm.Groups;

                                                                  if (gp[0].Value == "")
                                                                  {
                                                                      reg = new Regex("[0-9]{4}年[\\-]{2,3}[0-9]{4}年");
                                                                      jm = reg.Match(timeBeginStr);
                                                                      gp = jm.Groups;

                                                                      if (gp[0].Value == "")
                                                                      {
                                                                          reg = new Regex("[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}[0-9]{4}\\.[0-9]{1,2}");
                                                                          jm = reg.Match(timeBeginStr);
                                                                          gp = jm.Groups;

                                                                          if (gp[0].Value == "")
                                                                          {
                                                                              reg = new Regex("[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}[0-9]{4}年[0-9]{1,2}月");
                                                                              jm = reg.Match(timeBeginStr);
                                                                              gp = jm.Groups;

                                                                              if (gp[0].Value == "")
                                                                              {
                                                                                  // This matches numeric ranges like "2005-09-2009-06"
                                                                                  // or "2005/9-2009/6", and it is the only place
                                                                                  // isNineFlag is set.
                                                                                  reg = new Regex("[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}");
                                                                                  jm = reg.Match(timeBeginStr);
                                                                                  gp = jm.Groups;
                                                                                  if (gp[0].Value != "")
                                                                                  {
                                                                                      isNineFlag = 1;
                                                                                  }

                                                                                  if (gp[0].Value == "")
                                                                                  {
                                                                                      // Next come year ranges with trailing separators and
                                                                                      // no months, such as "2005.-2009.", then ranges
                                                                                      // joined by 到, then the six-digit and bare-year
                                                                                      // forms.
                                                                                      reg = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}");
                                                                                      jm = reg.Match(timeBeginStr);
                                                                                      gp = jm.Groups;
                                                                                      if (gp[0].Value == "")
                                                                                      {
                                                                                          reg = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}到[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}");
                                                                                          jm = reg.Match(timeBeginStr);
                                                                                          gp = jm.Groups;

                                                                                          if (gp[0].Value == "")
                                                                                          {
                                                                                              reg = new Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}");
                                                                                              jm = reg.Match(timeBeginStr);
                                                                                              gp = jm.Groups;

                                                                                              if (gp[0].Value == "")
                                                                                              {
                                                                                                  reg = new Regex("2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}");
                                                                                                  jm = reg.Match(timeBeginStr);
                                                                                                  gp = jm.Groups;
                                                                                                  if (gp[0].Value == "")
                                                                                                  {
                                                                                                      reg = new Regex("2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}");
                                                                                                      jm = reg.Match(timeBeginStr);
                                                                                                      gp = jm.Groups;
                                                                                                      if (gp[0].Value == "")
                                                                                                      {
                                                                                                          reg = new Regex("[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}至[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}");
                                                                                                          jm = reg.Match(timeBeginStr);
                                                                                                          gp = jm.Groups;
                                                                                                      }
                                                                                                  }
                                                                                              }
                                                                                          }

                                                                                      }

                                                                                  }
                                                                              }
                                                                          }
                                                                      }
                                                                  }
                                                              }
                                                          }
                                                      }
                                                  }
                                              }
                                          }
                                      }
                                  }

                              }

                              // When a closed range was found, iTime becomes the offset of the
                              // separator between its two dates. The checks run in order: "--", 到,
                              // "-", the dash and tilde variants, 至, and finally ".".
                              if (gp[0].Value != "")
                              {
                                  int iTime = gp[0].Value.IndexOf("--");
                                  if (iTime < 0)
                                  {
                                      iTime = gp[0].Value.IndexOf("到");
                                  }

                                  if (iTime < 0)
                                  {
                                      iTime = gp[0].Value.IndexOf("-");
                                      // For an isNineFlag match, the first "-" is the year-month
                                      // separator, so iTime moves to the last character of the
                                      // "year-sep-month-sep" prefix. Example: "2005-09-2009-06"
                                      // gives the prefix "2005-09-" of length 8, so iTime is 7.
                                      if (iTime > 0 && isNineFlag == 1)
                                      {
                                          string sss = gp[0].Value;
                                          reg = new Regex("[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}[～\\-—–~]{1,2}");
                                          jm = reg.Match(sss);
                                          GroupCollection gpMonth = jm.Groups;
                                          if (gpMonth[0].Value != "")
                                          {
                                              iTime = gpMonth[0].Value.Length - 1;
                                          }

                                      }
                                  }
                                  if (iTime < 0)
                                  {
                                      iTime = gp[0].Value.IndexOf("—");
                                  }
                                  if (iTime < 0)
                                  {
                                      iTime = gp[0].Value.IndexOf("–");
                                  }
                                  if (iTime < 0)
                                  {
                                      iTime = gp[0].Value.IndexOf("~");
                                  }
                                  if (iTime < 0)
                                  {
                                      iTime = gp[0].Value.IndexOf("～");
                                  }
                                  if (iTime < 0)
                                  {
                                      iTime = gp[0].Value.IndexOf("－");
                                  }
                                  // 至 is used as the separator only when the matched text has no
                                  // 至今.
                                  if (iTime < 0 && gp[0].Value.IndexOf("至今") < 0)
                                  {
                                      iTime = gp[0].Value.IndexOf("至");
                                  }
                                  // A dot is the last resort, reached by six-digit ranges such as
                                  // "200509.200907". These split into "200509" and ".200907", and
                                  // the leading dot is trimmed below.
                                  if (iTime < 0)
                                  {
                                      iTime = gp[0].Value.IndexOf(".");
                                  }

                                  // strBegin is everything before the separator, and strEnd starts
                                  // at the separator. Example: "2005.9-2009.7" gives iTime 6,
                                  // strBegin "2005.9" and strEnd "-2009.7".
                                  wJob.strBegin = gp[0].Value.Substring(0, iTime);
                                  wJob.strEnd = gp[0].Value.Substring(iTime, gp[0].Value.Length - iTime);


                                  // A leading 到 is cut off when more text follows it. Otherwise
                                  // every dash and tilde variant is removed from strEnd along with
                                  // leading dots, turning "-2009.7" into "2009.7".
                                  if (wJob.strEnd.Length > 2 && wJob.strEnd.Substring(0, 1) == "到")
                                  {
                                      wJob.strEnd = wJob.strEnd.Substring(1, wJob.strEnd.Length - 1);
                                  }
                                  else
                                  {
                                      wJob.strEnd = wJob.strEnd.Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("～", "").Replace("~", "").TrimStart('.');
                                  }

                                  // For isNineFlag matches, strEnd is rebuilt from the raw range
                                  // minus only its first character. "-2009-06" thus becomes
                                  // "2009-06" instead of losing its inner dash to the removal
                                  // above.
                                  if (isNineFlag == 1)
                                  {
                                      wJob.strEnd = gp[0].Value.Substring(iTime, gp[0].Value.Length - iTime);
                                      wJob.strEnd = wJob.strEnd.Substring(1, wJob.strEnd.Length - 1);
                                  }

                                  // A 至 separator is stripped from the end date. Example:
                                  // "2005年9月至2009年7月" has no dash or 到, so iTime is 7, the offset
                                  // of 至; strBegin is "2005年9月" and strEnd ends as "2009年7月".
                                  if (wJob.strEnd.Trim() != "" && wJob.strEnd.IndexOf("至今") < 0)
                                  {
                                      wJob.strEnd = wJob.strEnd.Replace("至", "");
                                  }

                                  wonutTxt = "2011年04月--2011年04月----".Substring(0, gp[0].Value.Length);
                                  tempCnt = gp[0].Index;
                                  preTitle.Add(new FlagItem(tempCnt, wonutTxt));
                              }
                          }
                          else
                          {
                              // Open-ended range: iTime locates the separator before 至今 in the
                              // same order, with a special case for "-".
                              int iTime = gp[0].Value.IndexOf("--");
                              if (iTime < 0)
                              {
                                  iTime = gp[0].Value.IndexOf("到");
                              }

                              if (iTime < 0)
                              {
                                  iTime = gp[0].Value.IndexOf("-");
                                  // When the first "-" is followed by a digit, it separates year
                                  // and month, so the last "-" is tried next; if that is also
                                  // followed by a digit, 至 is used instead. "2005-09-至今" gives
                                  // iTime 7 and strBegin "2005-09". "2005-9至今" gives iTime 6 (the
                                  // 至) and strBegin "2005-9".
                                  if (iTime > 0 && char.IsDigit(gp[0].Value[iTime + 1]))
                                  {
                                      iTime = gp[0].Value.LastIndexOf("-");
                                      if (char.IsDigit(gp[0].Value[iTime + 1]))
                                      {
                                          iTime = gp[0].Value.IndexOf("至");
                                      }
                                  }
                              }

                              if (iTime < 0)
                              {
                                  iTime = gp[0].Value.IndexOf("–");
                              }

                              if (iTime < 0)
                              {
                                  iTime = gp[0].Value.IndexOf("—");
                              }
                              if (iTime < 0)
                              {
                                  iTime = gp[0].Value.IndexOf("~");
                              }
                              if (iTime < 0)
                              {
                                  iTime = gp[0].Value.IndexOf("～");
                              }
                              if (iTime < 0)
                              {
                                  iTime = gp[0].Value.IndexOf("－");
                              }

                              if (iTime < 0)
                              {
                                  iTime = gp[0].Value.IndexOf("至");
                              }


                              // Dates are set only for a separator past offset 0. strEnd is then
                              // always the fixed text 至今, even when the range ended in 现在.
                              if (iTime > 0)
                              {
                                  wJob.strBegin = gp[0].Value.Substring(0, iTime);
                                  wJob.strEnd = "至今";
                              }


                              wonutTxt = "2011年04月--至今-----".Substring(0, gp[0].Value.Length);
                              tempCnt = gp[0].Index;
                              preTitle.Add(new FlagItem(tempCnt, wonutTxt));
                          }

                          try
                          {
                              if (!Convert.IsDBNull(gp[0].Value) && gp[0].Value != null)
                              {
                                  string sss = gp[0].Value;
                              }
                          }
                          catch (System.Exception ex)
                          {

                          }
                          try
                          {
                              // The rest of the entry is read only when both date strings are
                              // non-blank. Any exception in this block skips just this entry, and
                              // the loop goes on.
                              if (wJob.strBegin.Trim() != "" && wJob.strEnd.Trim() != "")
                              {
                                  // School name: the longest run of Latin letters, CJK characters
                                  // and parentheses that ends in two characters from 大, 学 and 院.
                                  // Digits break the run, so for "2005.9-2009.7清华大学计算机系本科" the
                                  // greedy run backs off to "清华大学".
                                  reg = new Regex("[a-zA-Z\u4e00-\u9fa5（）\\(\\)]+[大学院]{2}");
                                  jm = reg.Match(timeBeginStr);
                                  gp = jm.Groups;

                                  if (gp[0].Value != "")
                                  {
                                      wJob.strCompany = gp[0].Value;
                                  }
                                  else
                                  {
                                      // The fallback also allows 中 among the two closing
                                      // characters, so names ending in 中学 are found.
                                      reg = new Regex("[a-zA-Z\u4e00-\u9fa5（）\\(\\)]+[大学中院]{2}");

                                      jm = reg.Match(timeBeginStr);
                                      gp = jm.Groups;

                                      if (gp[0].Value != "")
                                      {
                                          wJob.strCompany = gp[0].Value;
                                      }
                                  }

                                  // The two helper calls return offsets in the entry text and fill
                                  // wJob.strTitle and wJob.strDept through ref. strDetail becomes
                                  // the text after whichever of the two values was found later,
                                  // and an offset of 0 counts as not found.
                                  int indexEducation = GetEducationalExperienceInfoEducationIndex(timeBeginStr, ref wJob.strTitle);
                                  int indexMajor = GetEducationalExperienceInfoMajorIndex(timeBeginStr, ref wJob.strDept);
                                  if (indexEducation > 0 && indexEducation > indexMajor)
                                  {
                                      if (timeBeginStr.Length - indexEducation - wJob.strTitle.Length > 0)
                                      {
                                          wJob.strDetail = timeBeginStr.Substring(indexEducation + wJob.strTitle.Length, timeBeginStr.Length - indexEducation - wJob.strTitle.Length);
                                      }
                                  }
                                  else if (indexMajor > 0 && indexMajor > indexEducation)
                                  {
                                      if (timeBeginStr.Length - indexMajor - wJob.strDept.Length > 0)
                                      {
                                          wJob.strDetail = timeBeginStr.Substring(indexMajor + wJob.strDept.Length, timeBeginStr.Length - indexMajor - wJob.strDept.Length);
                                      }
                                  }


                                  // A line break is added after each 。, ； and ;, and before each
                                  // listed label, so every sentence or labelled field starts on
                                  // its own line.
                                  if (wJob.strDetail != "")
                                  {
                                      wJob.strDetail = wJob.strDetail.Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                  }

                                  // The school name, if longer than two characters, is cleaned in
                                  // order. A trailing 大 is dropped unless the name contains 师大,
                                  // then one leading 年 or 月 left from a date, then a leading 至今 or
                                  // 现在. Example: the entry "2005年9月至今北京大学" yields the match
                                  // "月至今北京大学", which becomes "至今北京大学" and then "北京大学".
                                  if (wJob.strCompany != "" && wJob.strCompany.Length > 2)
                                  {
                                      if (wJob.strCompany.Substring(wJob.strCompany.Length - 1, 1) == "大" && wJob.strCompany.IndexOf("师大") < 0)
                                      {
                                          wJob.strCompany = wJob.strCompany.Substring(0, wJob.strCompany.Length - 1);
                                      }
                                      if (wJob.strCompany.Substring(0, 1) == "月" || wJob.strCompany.Substring(0, 1) == "年")
                                      {
                                          wJob.strCompany = wJob.strCompany.Substring(1, wJob.strCompany.Length - 1);
                                      }

                                      if (wJob.strCompany.Length > 2)
                                      {
                                          if (wJob.strCompany.Substring(0, 2) == "至今" || wJob.strCompany.Substring(0, 2) == "现在")
                                          {
                                              wJob.strCompany = wJob.strCompany.Substring(2, wJob.strCompany.Length - 2);
                                          }
                                      }
                                  }


                                  // 统招 answer: "统招：是", "统招:否" or "统招是" all leave only 是 or 否 in
                                  // strIndustry.
                                  reg = new Regex("统招[\\:：]{0,1}[是否]{1}");

                                  jm = reg.Match(timeBeginStr);

                                  gp = jm.Groups;

                                  if (gp[0].Value != "")
                                  {
                                      wJob.strIndustry = Regex.Replace(gp[0].Value, "统招[\\:：]{0,1}", "");
                                  }

                                  // Only entries with a non-blank school name are added to the
                                  // list.
                                  if (wJob.strCompany.Trim() != "")
                                  {
                                      alEducation.Add(wJob);
                                  }
                              }
                          }
                          catch (System.Exception ex)
                          {

                          }

                          // An empty edStr means the last entry has been handled, so the loop
                          // stops even if fewer than 20 passes ran.
                          if (edStr == "")
                          {
                              break;
                          }
                      }
                      catch (System.Exception ex)
                      {
                          // Any exception during a pass ends parsing, and entries already added
                          // stay in the list.
                          break;
                      }
                  }

                  // The returned list is the same object held in alEducation, so the field and the
                  // result refer to one list.
                  return alEducation;

              }
              catch (System.Exception ex)
              {
                  // On a failure outside the loop, the field is returned as it stands at that
                  // moment.
                  return alEducation;

              }

          }

    }
}
