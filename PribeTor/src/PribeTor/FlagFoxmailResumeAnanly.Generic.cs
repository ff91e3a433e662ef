/*
 * Extracts personal data, work and education lists and project text from a plain-text résumé into
 * the fields of the partial class, and routes many site-named entry points onto that one generic
 * path. GetSection cuts a headed block out of the text, ending at the next line that starts with
 * any heading in SectionHeads. GetSections and FlagFoxmailInfo feed those blocks to the list
 * builders, where DateRange marks the line that opens each work or project entry. The site
 * variants run the generic parse, or the class's own site parser with the generic parse as
 * fallback, and let site splitters replace the education list only when they find entries. Results
 * live in shared instance fields (alWork, alEducation, alProject and the P* values), so a field a
 * call does not reach keeps what an earlier parse on the same instance left.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace PribeTor
{
    /// <summary>
    /// Members the dispatcher (AnanlyResumeForNewWWW) and 004 call that no other piece holds: the
    /// generic plain-text parser FlagFoxmailInfo, the site branches without a layout parser of
    /// their own (they run the generic parser, or the 51job/LinkedIn parser of the class), and the
    /// city/section helpers.
    /// </summary>
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// Headings that close a section: GetSection stops at the first later line that starts,
        /// after optional spaces, with any of these. A heading word must be listed here, or the
        /// section before it runs on into the next block.
        /// </summary>
        private const string SectionHeads = "工作经历|工作经验|教育经历|教育背景|项目经历|项目经验|自我评价|自我描述|个人评价|培训经历|语言能力|证书|求职意向";

        /// <summary>
        /// Defaults for the short overload: project parsing on and the last flag false. Both short
        /// overloads forward to the six-argument form.
        /// </summary>
        public int AnanlyResumeForNewWWW(string sourceHtml, string getTxt, string getUser, string filename)
        {
            return AnanlyResumeForNewWWW(sourceHtml, getTxt, getUser, filename, true, false);
        }

        /// <summary>
        /// As above, with the caller choosing whether projects are parsed.
        /// </summary>
        public int AnanlyResumeForNewWWW(string sourceHtml, string getTxt, string getUser, string filename, bool blAnanlyProject)
        {
            return AnanlyResumeForNewWWW(sourceHtml, getTxt, getUser, filename, blAnanlyProject, false);
        }

        /// <summary>Text of the section that starts with one of the headings, up to the next heading.</summary>
        private static string GetSection(string getTxt, string heads)
        {
            // The opening heading may sit anywhere in the text, followed by optional spaces and an
            // optional ASCII or full-width colon. heads is spliced in as a regex alternation, so
            // its entries must be valid patterns. Null text becomes empty and yields "".
            Match m = Regex.Match(getTxt ?? "", "(?:" + heads + ")[ ]*[:：]?");
            if (!m.Success)
            {
                return "";
            }
            // The section starts right after the heading, so any text on the heading's own line
            // belongs to it.
            string rest = getTxt.Substring(m.Index + m.Length);
            // Without the Multiline option, ^ matches only at the start of rest, so the end is the
            // first heading that opens rest or follows a line feed. Example: rest "踏实\r\n工作经历..."
            // matches at the \n (index 3). That gives "踏实\r", which is trimmed to "踏实".
            Match next = Regex.Match(rest, "(?:^|\n)[ ]*(?:" + SectionHeads + ")");
            // If no later heading exists, the section runs to the end of the text.
            return (next.Success ? rest.Substring(0, next.Index) : rest).Trim();
        }

        /// <summary>Self-evaluation text (自我评价 and similar headings).</summary>
        public string GetSelfEvaluation(string getTxt)
        {
            return GetSection(getTxt, "自我评价|自我描述|个人评价");
        }

        /// <summary>
        /// Generic Chinese plain-text résumé: labelled personal data, then the work, education
        /// and project sections.
        /// </summary>
        public bool FlagFoxmailInfo(string sourceHtml, string getTxt, string getUser, int fromFlag, string strFileName)
        {
            // Any exception from a helper ends the parse with false. Fields assigned before it
            // stay set.
            try
            {
                GetBaseInfo info = new GetBaseInfo();
                PCVSource = fromFlag;
                Pusernamejob = info.getName(sourceHtml, getTxt);
                // These are the pinyin initials of the name; false asks for upper case.
                PPYDM = GetBaseInfo.Convert(Pusernamejob, false);
                // There are two ways to match: a 性别 label followed by 男/女, or a lone 男/女 with no
                // Chinese character on either side (e.g. "| 男 |"). Only one group takes part, so
                // joining both groups gives the single character.
                Match sex = Regex.Match(getTxt, "性\\s*别[:：]?\\s*([男女])|(?<![\u4e00-\u9fa5])([男女])(?![\u4e00-\u9fa5])");
                PjobuseSex = sex.Success ? sex.Groups[1].Value + sex.Groups[2].Value : "";
                PbirthDay = info.getBirthForOther(getTxt);
                Pphone51job = info.getPhone(getTxt);
                Pemail = info.getEmail(getTxt);
                PjuzhuAdd = info.GetA0112(getTxt);
                PnianxianJob = GetnianxianJob(getTxt);
                PAdvantage = GetSelfEvaluation(getTxt);

                GetSections(getTxt);
                string edu = GetSection(getTxt, "教育经历|教育背景");
                // The level comes from the education section when there is one, else from the
                // whole text. A degree word elsewhere, such as in a job description, only counts
                // when no education heading exists.
                Pxueli = info.getXueLiWgx2(edu != "" ? edu : getTxt);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Work and education lists of a plain-text résumé, the current company (PF4)/title (PA0206) and school from them, and the project text.</summary>
        private void GetSections(string getTxt)
        {
            string work = GetSection(getTxt, "工作经历|工作经验");
            if (work != "")
            {
                // alWork is replaced only when a work section exists. Otherwise it keeps its
                // earlier value.
                alWork = GetWorkEntries(work);
                if (alWork.Count > 0)
                {
                    // The first-listed entry supplies the current company (PF4) and title
                    // (PA0206).
                    TWork last = (TWork)alWork[0];
                    PF4 = last.strCompany;
                    PA0206 = last.strTitle;
                }
            }
            string edu = GetSection(getTxt, "教育经历|教育背景");
            if (edu != "")
            {
                // GetEducationalExperience receives the whole text rather than the cut section,
                // and runs only when an education heading is present.
                GetEducationalExperience(getTxt, 0);
                if (alEducation.Count > 0)
                {
                    // As with work, the first education entry gives the school and department.
                    TWork school = (TWork)alEducation[0];
                    PSchool = school.strCompany;
                    PDept = school.strDept;
                }
            }
            // This is always assigned: it is "" when there is no project heading. The site
            // variants test this before running a project splitter.
            PA0110 = GetSection(getTxt, "项目经历|项目经验");
        }

        /// <summary>
        /// Each date is a year 1x/2x with 0 or 9 as second digit (19xx, 20xx), a 年 . - / separator,
        /// 1–2 month digits and an optional 月. Between the dates comes a run of dashes, tildes, 至
        /// or 到, then a closing date or 至今/现在. Example: "2018.03 - 2021.06" gives "2018.03" and
        /// "2021.06". "2019.03 - 至今" gives "2019.03" and "至今". The run needs one character besides
        /// the ongoing word, so "2019年3月至今" does not match while "2019年3月-至今" does.
        /// </summary>
        private static readonly Regex DateRange = new Regex("([12][09][0-9]{2}[年\\.\\-/][0-9]{1,2}月?)\\s*[\\-–—~至到]+\\s*([12][09][0-9]{2}[年\\.\\-/][0-9]{1,2}月?|至今|现在)");

        /// <summary>
        /// Work section: a line with a date range opens an entry; the rest of that line gives the
        /// company and the title (or the next lines do), labelled or further lines the detail.
        /// </summary>
        private static ArrayList GetWorkEntries(string work)
        {
            ArrayList list = new ArrayList();
            TWork tw = null;
            // Both CRLF and bare LF line ends are split, and blank lines are dropped.
            foreach (string line in work.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                Match m = DateRange.Match(line);
                if (m.Success)
                {
                    tw = new TWork();
                    tw.strBegin = m.Groups[1].Value;
                    tw.strEnd = m.Groups[2].Value;
                    // Removing the matched range leaves company and title on the line. After
                    // splitting on spaces and ASCII or full-width bars, the first token is the
                    // company and the rest, space-joined, is the title. Example: "2018.03 -
                    // 2021.06 某公司 | 工程师" gives "某公司" and "工程师".
                    string[] parts = line.Remove(m.Index, m.Length).Split(new[] { ' ', '|', '｜' }, StringSplitOptions.RemoveEmptyEntries);
                    tw.strCompany = parts.Length > 0 ? parts[0] : "";
                    tw.strTitle = parts.Length > 1 ? string.Join(" ", parts, 1, parts.Length - 1) : "";
                    list.Add(tw);
                }
                else if (tw == null)
                {
                    // Lines before the first dated line are ignored.
                    continue;
                }
                else if (tw.strCompany == "")
                {
                    // When the date line carried nothing else, the company comes from the next
                    // line. The line after that becomes the title if it has no colon.
                    tw.strCompany = line.Trim();
                }
                else if (tw.strTitle == "" && !Regex.IsMatch(line, "[:：]"))
                {
                    tw.strTitle = line.Trim();
                }
                else
                {
                    // Everything else is appended to the detail with CRLF. This includes labelled
                    // lines and any line once company and title are both set.
                    tw.strDetail += line.Trim() + "\r\n";
                }
            }
            return list;
        }

        public bool FlagFoxmailInfoFor51Job(string sourceHtml, string getTxt, string getUser, int fromFlag, string strFileName, bool blAnanlyProject)
        {
            // Personal data from the class's 51job parser (it fills no lists), the lists as in the
            // generic parser, then its 51job education and project splitters where they find entries.
            if (!FlagFoxmailInfo51Job(getTxt, getUser) || Pusernamejob == "")
            {
                // The generic parse takes over when the site parser reports failure or finds no
                // name.
                return FlagFoxmailInfo(sourceHtml, getTxt, getUser, fromFlag, strFileName);
            }
            try
            {
                // Its values run up to the next label, line break included.
                Pusernamejob = Pusernamejob.Trim();
                PbirthDay = PbirthDay.Trim();
                PCVSource = fromFlag;
                // The work list and current company/title come from the generic section split.
                GetSections(getTxt);
                // A reference to the generic education list is kept so it can be put back when the
                // site splitter returns no entries.
                ArrayList edu = alEducation;
                if (GetEducationalExperienceForAll51job(GetSection(getTxt, "教育经历|教育背景"), false, 0).Count == 0)
                {
                    alEducation = edu;
                }
                if (blAnanlyProject && PA0110 != "")
                {
                    // Projects are parsed only when asked for and a project heading produced text.
                    GetProjectExperienceFor51job(PA0110, 0, strFileName, getTxt, sourceHtml, false);
                }
                return true;
            }
            catch (Exception)
            {
                // A failure here returns false without trying the generic parse, even though the
                // site parser succeeded.
                return false;
            }
        }

        public bool FlagFoxmailInfoForLinkedInNew(string sourceHtml, string getTxt, string getUser, int fromFlag, bool blAnanlyProject)
        {
            // This and the next entry point both run FlagFoxmailInfoForLinkedInNewForEnglish with
            // an empty file name.
            return FlagFoxmailInfoForLinkedInNewForEnglish(sourceHtml, getTxt, getUser, fromFlag, "", blAnanlyProject);
        }

        public bool FlagFoxmailInfoForLinkedInNewTalentHire(string sourceHtml, string getTxt, string getUser, int fromFlag, bool blAnanlyProject)
        {
            return FlagFoxmailInfoForLinkedInNewForEnglish(sourceHtml, getTxt, getUser, fromFlag, "", blAnanlyProject);
        }

        /// <summary>Boss (zhipin): the generic parse, then the class's Boss education and project splitters where they find entries.</summary>
        public bool FlagFoxmailInfoForBoss(string sourceHtml, string getTxt, string getUser, int fromFlag, string strFileName, bool blAnanlyProject)
        {
            // The generic result is returned as is. The education and project splitters still run
            // after a failed generic parse.
            bool ret = FlagFoxmailInfo(sourceHtml, getTxt, getUser, fromFlag, strFileName);
            ArrayList edu = alEducation;
            // An empty result from the splitter puts the generic education list back.
            if (GetEducationalExperienceForAllForBoss(GetSection(getTxt, "教育经历|教育背景"), blAnanlyProject).Count == 0)
            {
                alEducation = edu;
            }
            if (blAnanlyProject && PA0110 != "")
            {
                GetProjectExperienceForBoss(PA0110, 0, strFileName, getTxt);
            }
            return ret;
        }
        /// <summary>
        /// These site-named entry points share the generic parse. Those without a file-name
        /// argument pass "".
        /// </summary>
        public bool FlagFoxmailInfoForJV(string sourceHtml, string getTxt, string getUser, int fromFlag) { return FlagFoxmailInfo(sourceHtml, getTxt, getUser, fromFlag, ""); }
        public bool FlagFoxmailInfoForXMRC(string sourceHtml, string getTxt, string getUser, int fromFlag) { return FlagFoxmailInfo(sourceHtml, getTxt, getUser, fromFlag, ""); }
        public bool FlagFoxmailInfoGXRC(string sourceHtml, string getTxt, string getUser, int fromFlag) { return FlagFoxmailInfo(sourceHtml, getTxt, getUser, fromFlag, ""); }
        public bool FlagFoxmailInfoTW(string sourceHtml, string getTxt, string getUser, int fromFlag, string strFileName) { return FlagFoxmailInfo(sourceHtml, getTxt, getUser, fromFlag, strFileName); }
        public bool FlagFoxmailInfoForjob5156New(string sourceHtml, string getTxt, string getUser, int fromFlag, string strFileName) { return FlagFoxmailInfo(sourceHtml, getTxt, getUser, fromFlag, strFileName); }
        public bool FlagFoxmailInfoQHRC(string sourceHtml, string getTxt, string getUser, int fromFlag, string strFileName) { return FlagFoxmailInfo(sourceHtml, getTxt, getUser, fromFlag, strFileName); }
        public bool FlagFoxmailInfoJobMD(string sourceHtml, string getTxt, string getUser, int fromFlag, string strFileName) { return FlagFoxmailInfo(sourceHtml, getTxt, getUser, fromFlag, strFileName); }
        public bool FlagFoxmailInfoFor0577hr(string sourceHtml, string getTxt, string getUser, int fromFlag, string strFileName) { return FlagFoxmailInfo(sourceHtml, getTxt, getUser, fromFlag, strFileName); }
        public bool FlagFoxmailInfoForzfsc(string sourceHtml, string getTxt, string getUser, int fromFlag, string strFileName) { return FlagFoxmailInfo(sourceHtml, getTxt, getUser, fromFlag, strFileName); }
        public bool FlagFoxmailInfoForhuibo(string sourceHtml, string getTxt, string getUser, int fromFlag, string strFileName) { return FlagFoxmailInfo(sourceHtml, getTxt, getUser, fromFlag, strFileName); }
        public bool FlagFoxmailInfoForjsrcsc(string sourceHtml, string getTxt, string getUser, int fromFlag, string strFileName) { return FlagFoxmailInfo(sourceHtml, getTxt, getUser, fromFlag, strFileName); }
        public bool FlagFoxmailInfo20220505(string sourceHtml, string getTxt, string getUser, int fromFlag, string strFileName) { return FlagFoxmailInfo(sourceHtml, getTxt, getUser, fromFlag, strFileName); }
        public bool FlagFoxmailInfo20220506(string sourceHtml, string getTxt, string getUser, int fromFlag, string strFileName) { return FlagFoxmailInfo(sourceHtml, getTxt, getUser, fromFlag, strFileName); }

        /// <summary>Position (> 0) of the first listed city in the text, or -1.</summary>
        private int TitleCityIndex(string strTitle)
        {
            // Starting at -1 means -1 is returned whenever CityIndex leaves the index unchanged.
            int index = -1;
            CityIndex(strTitle, ref index);
            return index;
        }

        /// <summary>As TitleCityIndex; strCity receives the city found.</summary>
        private int TitleCityIndex(string strTitle, ref string strCity)
        {
            int index = TitleCityIndex(strTitle);
            // Only a positive index yields a city. The text from one character before that index
            // goes to AddressBigCityIndex, so index 4 passes the text from position 3 on. Both 0
            // and -1 give "".
            strCity = index > 0 ? AddressBigCityIndex(strTitle.Substring(index - 1)) : "";
            return index;
        }

        /// <summary>Where the city part of a school line starts (iIndex unchanged when none).</summary>
        private void SchoolCityIndex(string strSchool, ref int iIndex)
        {
            CityIndex(strSchool, ref iIndex);
        }

        private string AddressCityIndex(string strAddress)
        {
            return AddressBigCityIndex(strAddress);
        }

        private void GetEducationalExperienceForMaiMai(string strEducation, int iFlag)
        {
            GetEducationalExperience(strEducation, iFlag);
        }

        /// <summary>
        /// blAnanlyProject and strFileName are not passed on; the section goes to the common
        /// GetEducationalExperience with flag 0.
        /// </summary>
        private void GetEducationalExperienceForAll(string strEducation, bool blAnanlyProject, string strFileName)
        {
            GetEducationalExperience(strEducation, 0);
        }

        private void GetEducationalExperienceForAllZhaoPin(string strEducation)
        {
            GetEducationalExperience(strEducation, 0);
        }

        /// <summary>Project section: a line with a date range opens an entry (begin, end, name from that line or the next one, detail).</summary>
        private void GetProjectExperienceForOtherAll(string strProject, int iFlag, string strFileName, string getTxt)
        {
            // Each call starts a new list, so earlier project entries are dropped even when
            // strProject is null or empty.
            alProject = new ArrayList();
            TWork tw = null;
            foreach (string line in (strProject ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                Match m = DateRange.Match(line);
                if (m.Success)
                {
                    tw = new TWork();
                    tw.strBegin = m.Groups[1].Value;
                    // An open-ended range (至今/现在) stores an empty end, whereas work entries keep
                    // the word.
                    tw.strEnd = Regex.IsMatch(m.Groups[2].Value, "至今|现在") ? "" : m.Groups[2].Value;
                    // Whatever remains on the date line, trimmed of spaces and bars, is the
                    // project name. Example: "2019.03 - 2020.01 | 系统开发" gives "系统开发".
                    tw.strCompany = line.Remove(m.Index, m.Length).Trim(' ', '|', '｜');
                    alProject.Add(tw);
                }
                else if (tw != null && tw.strCompany == "")
                {
                    // A date line without a name takes the next line as its name. Lines before the
                    // first date line are skipped.
                    tw.strCompany = line.Trim();
                }
                else if (tw != null)
                {
                    // Later lines go to the detail, each ending in CRLF. A null detail starts from
                    // empty.
                    tw.strDetail = (tw.strDetail ?? "") + line.Trim() + "\r\n";
                }
            }
        }
    }
}
