using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using SelsaRio.Logic.ParsingResume;

namespace SelsaRio.Logic.Util
{
    /// <summary>
    /// Date and school rules of the résumé risk/highlight check (ParsingResumeHighlights). Dates come
    /// normalised as "yyyy-M" or "yyyy"; an empty end date means "until now".
    /// </summary>
    public static class Util
    {
        private static readonly Regex YearMonth = new Regex(@"((?:19|20)\d{2})(?:\D{1,3}(\d{1,2}))?");

        /// <summary>Years from the year in the text to now (an age from a birth date, years since a graduation); 0 when no year is found.</summary>
        public static int ageMatch(string text)
        {
            Match m = YearMonth.Match(text ?? "");
            if (m.Success)
            {
                return DateTime.Now.Year - int.Parse(m.Groups[1].Value);
            }
            // an age written as a number ("35岁")
            m = Regex.Match(text ?? "", @"^\s*(\d{1,2})\s*岁?\s*$");
            return m.Success ? int.Parse(m.Groups[1].Value) : 0;
        }

        /// <summary>The year of a date; an empty date (still ongoing) is the current year.</summary>
        public static int Date2Year(string date)
        {
            Match m = YearMonth.Match(date ?? "");
            return m.Success ? int.Parse(m.Groups[1].Value) : DateTime.Now.Year;
        }

        /// <summary>{year, month} of a date (month 1 when only the year is given); null when there is no year.</summary>
        public static int[] dataYear2Int(string date)
        {
            Match m = YearMonth.Match(date ?? "");
            if (!m.Success)
            {
                return null;
            }
            int month = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 1;
            return new int[] { int.Parse(m.Groups[1].Value), month < 1 || month > 12 ? 1 : month };
        }

        /// <summary>The first bachelor (本科) education, or null.</summary>
        public static Education eduBachelor(List<Education> edus)
        {
            return edus.Find(e => e.F2 != null && e.F2.Contains("本科"));
        }

        /// <summary>
        /// The last education of the chain that starts with the first one and goes on without a
        /// break (each begins at most one year after the previous ends): the study that led into work.
        /// </summary>
        public static Education eduSuccession(List<Education> edus)
        {
            Education last = edus[0];
            for (int i = 1; i < edus.Count; i++)
            {
                if (string.IsNullOrEmpty(last.YearE) || Date2Year(edus[i].YearB) - Date2Year(last.YearE) > 1)
                {
                    break;
                }
                last = edus[i];
            }
            return last;
        }

        public static List<T> RemoveNull<T>(List<T> list)
        {
            list.RemoveAll(x => x == null);
            return list;
        }

        public static int School985(string school)
        {
            return new PribeTor.FlagFoxmailResumeAnanly().School985(school);
        }

        public static int School211(string school)
        {
            return new PribeTor.FlagFoxmailResumeAnanly().School211(school);
        }

        // Chinese school names tell the kind of school (教育部 naming rules): vocational colleges
        // (专科) are 职业(技术)学院/高等专科学校, adult schools are 广播电视大学/开放大学/职工大学/
        // 业余大学/管理干部学院/教育学院/函授, regular universities (本科) are the other 大学/学院.
        private static readonly string[] CollegeMarks = { "职业技术学院", "职业学院", "高等专科学校", "专科学校", "高职", "职业大学" };
        private static readonly string[] AdultMarks = { "广播电视大学", "开放大学", "职工大学", "业余大学", "管理干部学院", "教育学院", "函授", "成人", "自考", "继续教育" };

        private static bool Has(string school, string[] marks)
        {
            return school != null && Array.Exists(marks, m => school.Contains(m));
        }

        /// <summary>1 when the school is a vocational college (专科).</summary>
        public static int SchoolCollege(string school)
        {
            return Has(school, CollegeMarks) ? 1 : 0;
        }

        /// <summary>1 when the school is an adult-education school (成人高校).</summary>
        public static int ChengRenColle(string school)
        {
            return Has(school, AdultMarks) ? 1 : 0;
        }

        /// <summary>1 when the school is a regular university or college (本科).</summary>
        public static int SchoolBachelor(string school)
        {
            if (school == null || Has(school, CollegeMarks) || Has(school, AdultMarks))
            {
                return 0;
            }
            return school.Contains("大学") || school.EndsWith("学院") ? 1 : 0;
        }
    }
}
