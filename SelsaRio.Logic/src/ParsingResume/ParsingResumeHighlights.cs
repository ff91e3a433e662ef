/*
 * Builds a two-list verdict on a parsed resume: highlight messages and risk messages, all in
 * Chinese. parsingResumeMain first rewrites the education and work date strings in place into a
 * dash-separated form, and only then runs the date-based checks on them. Education checks treat
 * edu[0] as the first education; together they cover age at graduation, bachelor length, the gap
 * before the first job, school tier, degree level and school existence. Work checks cover
 * overlaps, short stays, gaps and notable employers. Checks that find nothing add null, and those
 * entries go through Util.RemoveNull before the result is built.
 */
using System;
using System.Collections.Generic;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Logic.ParsingResume;
using SelsaRio.Logic.Util;

namespace SelsaRio.Logic.ParsingResume
{
    /// <summary>
    /// Has no fields, so every call depends only on the resume passed in; the resume's edu and work
    /// entries are changed in place.
    /// </summary>
    public class ParsingResumeHighlights
    {

        /// <summary>
        /// Never returns null; it returns a ParseResutle with badInfo and goodInfo filled. The edu
        /// and work lists are read for Count without null checks, so both must exist even when
        /// empty.
        /// </summary>
        public   ParseResutle parsingResumeMain(ZPResumeInfo resume)
        {


            //亮点
            List<String> goodInfo = new List<string>();
            //风险
            List<String> badInfo = new List<string>();


            //年龄
            int age = Util.Util.ageMatch(resume.A0103);

            // An empty education list produces only the single "no education" message, and every
            // education check below is skipped.
            if (resume.edu.Count != 0)
            {
                //日期清洗
                resume.edu=date2EduInfo(resume.edu);

                //统计年龄和教育的关系
                if (age != 0)
                {
                    // ageWithEdu may return null; the null stays in badInfo until RemoveNull runs
                    // at the end.
                    badInfo.Add(ageWithEdu(resume.edu[0], age));

                }
                //判断本科时间是否正常
                if (eduNormal(Util.Util.eduBachelor(resume.edu)) != null)
                {
                    // eduNormal is called twice on the same bachelor entry; when Util.eduBachelor
                    // finds none, it returns null and nothing is added.
                    badInfo.Add(eduNormal(Util.Util.eduBachelor(resume.edu)));
                }


                //判断是否有教育背景的跳跃
                if (resume.edu.Count > 1)
                {
                    //教育的衔接
                    Education education = Util.Util.eduSuccession(resume.edu);
                    
                    // Work dates must be cleaned before eduWithWork parses work[0].YearB, so
                    // date2WorkInfo runs here ahead of the later work section.
                    if (resume.work.Count > 0)
                    {
                        resume.work=date2WorkInfo(resume.work);
                        if (eduWithWork(education, resume.work[0]) != null)
                        {
                            badInfo.Add(eduWithWork(education, resume.work[0]));
                        }
                    }
                }
                else
                {//判断学历再进入工作的时间和学校毕业是否太远                   
                    // Runs even when work is empty, where the loop simply does nothing; the Count
                    // test on the next line guards the work[0] access.
                    resume.work=date2WorkInfo(resume.work);
                    if (resume.work.Count > 0 && eduWithWork(resume.edu[0], resume.work[0]) != null)
                    {
                        badInfo.Add(eduWithWork(resume.edu[0], resume.work[0]));
                    }

                }


                //判断第一学历是否为985或者211
                if (resume.edu[0].School != null)
                    if ((Util.Util.School211(resume.edu[0].School) == 1) && (Util.Util.School985(resume.edu[0].School) == 1))
                    {
                        // A school found by both lookups gets one combined message; one found by
                        // only one gets the matching single message; a school found by neither
                        // adds nothing.
                        goodInfo.Add("候选人第一学历" + resume.edu[0].School + "为985和211名校");
                    }
                    else
                    {
                        if (Util.Util.School985(resume.edu[0].School) == 1)
                        {
                            goodInfo.Add("候选人第一学历" + resume.edu[0].School + "为985名校");
                        }
                        else if (Util.Util.School211(resume.edu[0].School) == 1)
                        {
                            goodInfo.Add("候选人第一学历" + resume.edu[0].School + "为211名校");
                        }
                    }

                //判断第一学历层次
                if (firstEdulowBachelor(resume.edu[0]) != null)
                {
                    badInfo.Add(firstEdulowBachelor(resume.edu[0]));
                }

               // educationExists always returns a list, possibly empty, so no null check is needed
               // here.
               badInfo.AddRange( educationExists(resume.edu));


            }
            else
            {
                badInfo.Add("该候选人没有教育经历或未填写，请与候选人确认");
       
            }
            // date2WorkInfo may already have run on these entries; a second pass leaves a cleaned
            // value such as "2015-9" as it is.
            if (resume.work.Count != 0)
            {
                //工作日期清洗
                resume.work =date2WorkInfo( resume.work);

                List<String> workrepeatinfo = workRepeat(resume.work);
                badInfo.AddRange(workrepeatinfo);


                // Both calls return new lists that are never null; the null checks below only
                // guard against that case.
                List<String> strs = workTimeCan(resume.work);
                List<String> styles = workOneCompany(resume.work);
                  if (styles != null)
                {
                    badInfo.AddRange(styles);
                }      
 
                  if (strs != null)
                  {
                      badInfo.AddRange(strs);
                  }
                
                
            }
            else
            {
                badInfo.Add("该候选人没有工作经历或未填写，请与候选人确认");
            }                     //匹配工作和亮点

            // Runs even when work is empty; companyGood then returns an empty list.
            List<String> companygood = companyGood(resume.work);
            goodInfo.AddRange(companygood);


            // Both lists are passed through Util.RemoveNull, so the nulls added by checks that
            // found nothing are not returned as messages.
            return new ParseResutle() { badInfo = Util.Util.RemoveNull<String>(badInfo), goodInfo = Util.Util.RemoveNull<String>(goodInfo) };
        }

 
        //年龄和教育的关系
        private String ageWithEdu(Education edu,int age)
        {
            //毕业时间
            int startTime = Util.Util.ageMatch(edu.YearE);
            // age is 0 when the caller got no age from A0103; no comparison is made then.
            if (age == 0)
            {
                return null;
            }
            else
            {
                // Postgraduate degrees as a first education return before the age comparison.
                if ("硕士".Equals(edu.F2) || "MBA".Equals(edu.F2) || "博士".Equals(edu.F2) || "研究生".Equals(edu.F2))
                {
                    return "候选人第一学历为硕士研究生以上学历，请与候选人确认教育情况";
                }
                // Worked numbers: a difference of 25 gives the first message and 19 gives the
                // second; any difference from 20 to 24 returns null.
                if (age - startTime > 24)
                {
                    return "候选人" + edu.F2 + "毕业年龄大于24岁,建议与候选人确认该阶段教育情况";
                }
                else if (age - startTime < 20)
                {
                    return "候选人" + edu.F2 + "毕业年龄小于21岁,建议与候选人确认该阶段教育情况";
                }
            }

            return null;
        }

        //第一学历和工作时间的关系
        private String eduWithWork(Education edu, Work work)
        {
            // Compares whole years only. For example, graduation in 2015 with a first job in 2017
            // gives 2, which is over 1, so the gap message is returned. A first job in 2015 or
            // 2016 gives 0 or 1 and returns null.
            if ((Convert.ToInt32(Util.Util.Date2Year(work.YearB)) - Convert.ToInt32(Util.Util.Date2Year(edu.YearE))) > 1)
            {
                return "候选人毕业时间和开始工作时间间隔较长，建议与候选人确认情况";
            }
            // A negative difference means the first job began in an earlier year than graduation.
            if ((Convert.ToInt32(Util.Util.Date2Year(work.YearB)) - Convert.ToInt32(Util.Util.Date2Year(edu.YearE))) < 0)
            {
                return "候选人开始工作时间早于毕业时间，可能有实习经历充当工作经验";
            }
            return null;
        }

        //判断本科年限是否正常
        private String eduNormal(Education edu)
        {
            // Null comes from Util.eduBachelor finding no bachelor entry, and no message is
            // produced.
            if (edu == null)
            {
                return null;
            }
            // Whole years only: 2011 to 2015 gives 4, and 4 or 5 years return null. 2012 to 2015
            // gives 3, which produces the too-short message.
            int buketime = Util.Util.Date2Year(edu.YearE) - Util.Util.Date2Year(edu.YearB);
            if (buketime < 4)
            {
                return "本科阶段短于国家要求学制,为" + buketime + "年，建议再次确认候选人的教育经历和学历证书";
            }
            if (buketime > 5)
            {
                return "本科阶段长于国家要求学制,为" + buketime + "年，建议再次确认候选人的教育经历和学历证书";
            }
            return null;
        }



        //工作经历重叠
        private List<String> workRepeat(List<Work> list)
        {
            List<String> info = new List<string>();
            //6年内频繁跳槽
            bool jump = false;
            // Each entry i is compared with itself and every later entry j, so each pair is
            // examined once.
            for (int i = 0; i < list.Count; i++)
            {
                int beginYear = Util.Util.Date2Year(list[i].YearB);
                int endYear = Util.Util.Date2Year(list[i].YearE);
                for (int j = i; j < list.Count; j++)
                {
                    int beginYearInner = Util.Util.Date2Year(list[j].YearB);
                    int endYearInner = Util.Util.Date2Year(list[j].YearE);
                    // Also true when j equals i, so an entry that ends in an earlier year than it
                    // begins is reported against itself.
                    if (endYearInner < beginYear)
                    {
                        String inf = "工作经历部分有重叠:" + list[j].Company + "工作结束时间早于" + list[i].Company + "工作开始时间";
                        info.Add(inf);
                    }
                    // Skips j equal to i; reports a later entry whose start year is before entry
                    // i's end year.
                    if (j != i && beginYearInner < endYear)
                    {
                        String inf = "工作经历部分有重叠:" + list[j].Company + "工作开始时间早于" + list[i].Company + "工作结束时间";
                        info.Add(inf);
                    }
                }
                // jump keeps the frequent-change message to one. It fires for the first entry that
                // began within the last 6 years and has at least 3 entries from it to the end. For
                // example, with 5 entries and i = 2, 5 - 2 = 3 qualifies.
                if (beginYear >= DateTime.Now.Year - 6)
                {
                    if (jump == false)
                    {
                        if (list.Count - i >= 3)
                        {
                            jump = true;
                            info.Add("最近5年供职过3家公司以上");
                        }
                    }
                }
                // An entry whose F5 is null gets the blank-duties message.
                if(list[i].F5==null||list[i].F5.Length<0){
                    info.Add(list[i].Company+"工作职责空白,建议与候选人确认");
                }
            }
            return info;
        }

        //工作经历少于1年
        private List<string> workOneCompany(List<Work> works) {
            List<String> info = new List<String>();
            Work worktest = new Work();
            for (int i = 0; i < works.Count; i++)
            {
                int beginYear = Util.Util.Date2Year(works[i].YearB);
                int endYear = Util.Util.Date2Year(works[i].YearE);
                // Only entries whose start and end years differ by at most 1 are looked at
                // further.
                if (endYear - beginYear <= 1)
                {
                    // When the same company appears later, the stint is stretched to the end year
                    // of its last occurrence. It is still reported only if that combined span is
                    // at most 1 year.
                    List<int> other = Samecompany(works, works[i], i);
                    if (other != null && other.Count > 0)
                    {
                        endYear = Util.Util.Date2Year(works[other[other.Count - 1]].YearE);
                        if (endYear - beginYear <= 1)
                        {
                            worktest.YearB = beginYear.ToString();
                            worktest.YearE = endYear.ToString();
                            worktest.Company = works[i].Company;

                            //判断是否有一年以内的工作经历
                            int shortime = workDateshort(works[i]);
                            // The classification uses works[i]'s own month count. For example,
                            // 2018-3 to 2018-5 gives 2, reported as under 3 months, while 2018-3
                            // to 2018-11 gives 8, reported as under a year.
                            if (shortime <= 3)
                            {
                                info.Add(works[i].Company + "工作时间小于3个月");
                            }
                            else if (shortime <= 12)
                            {
                                info.Add(works[i].Company + "工作时间小于1年");
                            }
                        }
                        // Jumps to the last matching index; the loop's i++ then moves past it, so
                        // entries in between are not checked as short jobs.
                        i = other[other.Count - 1];
                    }
                    else
                    {
                        // A result of 0 adds nothing here; that happens with an empty YearB or a
                        // start and end in the same month.
                        if (workDateshort(works[i]) != 0)
                        {
                            int shortime = workDateshort(works[i]);
                            if (shortime <= 3)
                            {
                                info.Add(works[i].Company + "工作时间小于3个月");
                            }
                            else if (shortime <= 12)
                            {
                                info.Add(works[i].Company + "工作时间小于1年");
                            }
                        }
                    }
                }
            }
            return info;
        }
        //工作经历中的相同的工作单位
        private List<int> Samecompany(List<Work> works, Work work, int j)
        {
            // Returns later indices, in ascending order, whose Company equals entry j's by string
            // value. A null Company at or after j makes the whole result null, and the caller
            // treats that like no match.
            List<int> same = new List<int>();
            for (int i = j; i < works.Count; i++)
            {
                if (works[i].Company == null)
                {
                    return null;
                }
                if (works[i].Company.Length < 0)
                {
                    return null;
                }
                if (works[i].Company == works[j].Company && i != j)
                {
                    same.Add(i);
                }
            }
            return same;
        }
        //判断第一学历
        private String firstEdulowBachelor(Education edu)
        {
            // A null school returns null. Otherwise the rules are tried in order and the first
            // match gives the message.
            if (edu.School != null)
            {
                // F2 may be null, so each F2 check tests it first.
                if ((Util.Util.SchoolCollege(edu.School) == 1) || (edu.F2 != null && (edu.F2.Contains("中专") || edu.F2.Contains("高中"))))
                {
                    return "候选人第一学历" + edu.School + "为大专及以下不甚理想";
                }
                // This needs both school lookups to agree and an F2 containing "大专" or "专科".
                if (Util.Util.SchoolCollege(edu.School) == 0 && Util.Util.SchoolBachelor(edu.School) == 1 && edu.F2 != null && (edu.F2.Contains("大专") || edu.F2.Contains("专科")))
                {
                    return "候选人第一学历" + edu.School + "在教育部公开资料显示为本科,候选人显示为专科,请与候选人确认学历情况";
                }

                // Reached only when the school is not in the college list and does not hit the
                // bachelor-versus-F2 conflict.
                if (Util.Util.ChengRenColle(edu.School) == 1)
                {
                    return "候选人第一学历" + edu.School + "在教育部公开资料显示为成人高等教育学校,不甚理想";
                }

            }

            return null;

        }

        //判断教育背景是否真实
        private List<String> educationExists(List<Education> edus) 
        {
            List<String> infos = new List<string>();
            int travel = 0;
            foreach (Education edu in edus)
            {
                // A null or blank school is counted in travel so the message appears only once.
                if (string.IsNullOrEmpty(edu.School))
                {
                    if (travel == 0)
                    {
                        infos.Add("候选人部分教育经历学校未填写，请与候选人确认");
                    }
                    travel++;
                }
                else if (edu.F2 != null && edu.F2.Length > 0)
                {
                    // Only entries whose F2 names one of these degree levels are looked up;
                    // entries with a null or empty F2 are not checked.
                    if (edu.F2.Contains("大专") || edu.F2.Contains("本科") || edu.F2.Contains("硕士") || edu.F2.Contains("博士"))
                    {


                        // The school is reported only when all three lookups return 0.
                        if ((Util.Util.SchoolBachelor(edu.School) == 0) && (Util.Util.SchoolCollege(edu.School) == 0) && Util.Util.ChengRenColle(edu.School) == 0)
                        {
                            infos.Add("候选人" + edu.School + "在教育部认证高校中不存在");
                        }
                    }
                }
            }
            return infos;
        }

        //工作空窗期大于1年
        private List<String> workTimeCan(List<Work> worklist)
        {
            List<String> infos = new List<String>();

            // Walks from the last entry down to index 1. It compares entry i's start with entry
            // i-1's end, so index 0 is never a start point.
            for (int i = worklist.Count - 1; i > 0; i--)
            {
                //开始时间
                int[] worldBegin = null;
                //结束时间
                int[] workEnd = null;

                // dataYear2Int results are read with index 0 as year and index 1 as month, the
                // same shape the fallback at 404 builds.
                if (worklist[i].YearB.Length > 0)
                {
                    worldBegin = Util.Util.dataYear2Int(worklist[i].YearB);

                    // If i-1 has no end, entry i's own end is used; if that is empty too, the
                    // current year and month stand in.
                    if (worklist[i - 1].YearE.Length > 0)
                    {
                        workEnd = Util.Util.dataYear2Int(worklist[i - 1].YearE);
                    }
                    else if (worklist[i].YearE.Length > 0)
                    {
                        workEnd = Util.Util.dataYear2Int(worklist[i].YearE);
                    }
                    else
                    {
                        workEnd = new int[2];
                        workEnd[0] = DateTime.Now.Year;
                        workEnd[1] = DateTime.Now.Month;
                    }

                    if (worldBegin != null && workEnd != null)
                    {
                        // Only gaps whose end year is within 6 years of the current year are
                        // reported.
                        if ((DateTime.Now.Year - workEnd[0]) <= 6)
                        {
                            if ((worldBegin[0] - workEnd[0]) == 0)
                            {
                                // Same year: for example, an end of 2020-2 and a start of 2020-9
                                // give 7, which is at least 6 and is reported.
                                int  overtime= worldBegin[1] - workEnd[1];
                                if (overtime >= 6)
                                {
                                    infos.Add(workEnd[0] + "-" + workEnd[1] + "到" + worldBegin[0] + "-" + worldBegin[1] + "工作经历之间有超过6个月的空窗期");
                                }
                            }
                            else if ((worldBegin[0] - workEnd[0]) == 1)
                            {
                                // Adjacent years: an end of 2019-10 and a start of 2020-11 give
                                // (12 - 10) + 11 = 13, reported as over a year. A start of 2020-5
                                // gives 7, reported as over 6 months.
                                int overtime=12-workEnd[1];
                                overtime += worldBegin[1];
                                if (overtime > 12)
                                {
                                    infos.Add(workEnd[0] + "-" + workEnd[1] + "到" + worldBegin[0] + "-" + worldBegin[1] + "工作经历之间有超过一年的空窗期");
                                }
                                else if (overtime >= 6)
                                {
                                    infos.Add(workEnd[0] + "-" + workEnd[1] + "到" + worldBegin[0] + "-" + worldBegin[1] + "工作经历之间有超过6个月的空窗期");
                                }
                            }
                            else if ((worldBegin[0] - workEnd[0]) > 1)
                            {
                                // Two or more years apart is always reported as over a year. A
                                // start year earlier than the end year matches no branch and adds
                                // nothing.
                                infos.Add(workEnd[0] + "-" + workEnd[1] + "到" + worldBegin[0] + "-" + worldBegin[1] + "工作经历之间有超过一年的空窗期");
                            }
                        }
                    }
                }

            }
            return infos;
        }

        //判断一份工作的实际工作时长
        private int workDateshort(Work work)
        {
            //开始时间
            int[] beginyear = null;
            //结束时间
            int[] endYear = null;
            // Returns months, or 0 when YearB is empty.
            if (work.YearB.Length > 0)
            {
                beginyear = Util.Util.dataYear2Int(work.YearB);
            }
            else
            {
                return 0;
            }
            if (work.YearE.Length > 0)
            {
                endYear = Util.Util.dataYear2Int(work.YearE);
            }

            else
            {

                DateTime time = DateTime.Now;
                // An empty end date, which includes one cleaned from "至今", is measured up to the
                // current month.
                endYear = Util.Util.dataYear2Int(time.Year + "-" + DateTime.Now.Month);
            }

            int worktime = 0;

            if (beginyear != null && endYear != null)
            {
                // For example, 2017-8 to 2018-2 gives (12 - 8) + 2 = 6. Dates two or more years
                // apart match neither branch and return 0.
                if ((endYear[0] - beginyear[0]) == 0)
                {
                    worktime = endYear[1] - beginyear[1];
                    return worktime;
                }
                else if ((endYear[0] - beginyear[0]) == 1)
                {
                    worktime = (12 - beginyear[1]) + endYear[1];
                    return worktime;
                }

            }
            return worktime;
        }

        //判断工作是否小于1年
        private bool workDateShortYear(Work work) 
        {
            //开始时间
            int[] beginyear = null;
            //结束时间
            int[] endYear = null;
            // Uses the same month arithmetic as workDateshort, but returns true at 12 months or
            // fewer. An empty YearB, or years two or more apart, returns false.
            if (work.YearB.Length > 0)
            {

                beginyear = Util.Util.dataYear2Int(work.YearB);
            }
            else
            {
                return false;
            }
            if (work.YearE.Length > 0)
            {
                endYear = Util.Util.dataYear2Int(work.YearE);
            }

            else
            {

                DateTime time = DateTime.Now;
                endYear = Util.Util.dataYear2Int(time.Year + "-" + DateTime.Now.Month);
            }

            if (beginyear != null && endYear != null)
            {
                int worktime;

                if ((endYear[0] - beginyear[0]) == 0)
                {
                    worktime = endYear[1] - beginyear[1];
                    if (worktime <= 12)
                    {

                        return true;
                    }
                }
                else if ((endYear[0] - beginyear[0]) == 1)
                {
                    worktime = (12 - beginyear[1]) + endYear[1];
                    if (worktime <= 12)
                    {

                        return true;
                    }
                }
            }
            return false;
        }


        //教育日期规范化
        private List<Education> date2EduInfo(List<Education> edus)
        {
            foreach (Education edu in edus)
            {

                // For example, "2015年9月" becomes "2015-9-" and then "2015-9" once the trailing
                // dash is cut. An empty YearB is left empty.
                edu.YearB = edu.YearB.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-").Replace("．", "-").Trim();
                // For example, "2015年9月" becomes "2015-9-" and then "2015-9" once the trailing
                // dash is cut. An empty YearB is left empty.
                if (edu.YearB.Length > 0 && edu.YearB.Substring(edu.YearB.Length - 1, 1) == "-")
                {
                    edu.YearB = edu.YearB.Substring(0, edu.YearB.Length - 1);
                }

                String temp = edu.YearE;
                // A leading dash is dropped only from values longer than 3 characters, so
                // "-2015.7" becomes "2015.7" before the replacements turn it into "2015-7".
                if (temp.IndexOf("-") == 0 && temp.Length > 3)
                {
                    temp = temp.Substring(1, temp.Length - 1);
                }

                edu.YearE = temp.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-").Replace("．", "-").Trim();

                // "至今" has already lost "至", so it reaches here as "今" and is emptied, marking the
                // education as having no end date.
                if (edu.YearE.IndexOf("至") >= 0 || edu.YearE.IndexOf("今") >= 0)
                {
                    edu.YearE = "";
                }
            }

            return edus;
        }
        //工作日期规范化
        private List<Work> date2WorkInfo(List<Work> works)
        {
            foreach (Work work in works)
            {

                // Same cleaning as date2EduInfo: for example, "2016年3月" becomes "2016-3". Values
                // are trimmed, and a trailing dash is cut from YearB only.
                work.YearB = work.YearB.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-").Replace("．", "-").Trim();
                if (work.YearB.Length > 0 && work.YearB.Substring(work.YearB.Length - 1, 1)=="-")
                {
                    work.YearB = work.YearB.Substring(0, work.YearB.Length - 1);
                }

                String temp = work.YearE;
                if (temp.IndexOf("-") == 0 && temp.Length > 3)
                {
                    temp = temp.Substring(1, temp.Length - 1);
                }

                work.YearE = temp.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-").Replace("．", "-").Trim();

                // An ongoing job such as "至今" ends up with an empty YearE, which workDateshort and
                // workTimeCan treat as running to the current month.
                if (work.YearE.IndexOf("至") >= 0 || work.YearE.IndexOf("今") >= 0)
                {
                    work.YearE = "";
                }
            }
            return works;
        }
        private  List<string> companyGood(List<Work> works)
        {
            List<String> info = new List<string>();
            foreach (Work work in works)
            {

                // The industry lists are tried in this order and only the first match is used.
                // Each industry message is combined with the 500 list when the company is on both.
                // A company on no industry list can still get the plain 500 message.
                if (CompanyInfo.DiChan100(work.Company))
                {
                    if (CompanyInfo.ChinaFamousCompany500(work.Company))
                    {
                        info.Add("候选人工作经历" + work.Company + "为中国500强企业和地产100强企业");
                    }
                    else
                    {
                        info.Add("候选人工作经历" + work.Company + "为地产100强企业");
                    }
                }
                else if (CompanyInfo.YiYao100(work.Company))
                {
                    if (CompanyInfo.ChinaFamousCompany500(work.Company))
                    {
                        info.Add("候选人工作经历" + work.Company + "为中国500强企业和医药100强企业");
                    }
                    else
                    {
                        info.Add("候选人工作经历" + work.Company + "为医药100强企业");
                    }
                }
                else if (CompanyInfo.Internet100(work.Company))
                {
                    if (CompanyInfo.ChinaFamousCompany500(work.Company))
                    {
                        info.Add("候选人工作经历" + work.Company + "为中国500强企业和互联网100强企业");
                    }
                    else
                    {
                        info.Add("候选人工作经历" + work.Company + "为互联网100强企业");
                    }
                }

                else if (CompanyInfo.XinNengYuan(work.Company))
                {
                    if (CompanyInfo.ChinaFamousCompany500(work.Company))
                    {
                        info.Add("候选人工作经历" + work.Company + "为中国500强企业和著名新能源企业");
                    }
                    else
                    {
                        info.Add("候选人工作经历" + work.Company + "为著名新能源企业");
                    }
                }


                else if (CompanyInfo.ChinaFamousCompany500(work.Company))
                {
                    info.Add("候选人工作经历" + work.Company + "为中国500强企业");
                }
            }
            //去除工作经历相同的亮点
            for (int i = info.Count - 1; i > 0; i--)
            {
                // Drops a message that contains the one just before it. This removes repeats for
                // the same company when its entries are adjacent; repeats that are not next to
                // each other stay.
                if (info[i].IndexOf(info[i - 1]) >= 0)
                {
                    info.RemoveAt(i);
                }
            }
            return info;
        }



             }
}
