/*
 * Sends one resume, given as source markup and extracted text, to a parser chosen by a numeric
 * route code, and returns the final code. AnanlyResumeForNewWWW gets a code from
 * CheckFromWhereForDocForNewWWW, changes it based on markers in the filename and text, then calls
 * one FlagFoxmailInfo* method. Some branches then fill alWork, alEducation and the P* fields from
 * an English profile parser, either after that call or instead of it. All parsers write to fields
 * shared across the partial class, so a later write in a branch replaces an earlier one.
 * AnanlyResume is a simpler dispatcher without overrides; Get51jobA0206 and parsehtml are
 * standalone text helpers.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using BelteRix;
using HtmlAgilityPack;


namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// The parsers return nothing; callers read the results from the class fields. The return
        /// value is the route after every override, not the raw detection code. filename and getTxt
        /// must be non-null, because ToLower, Trim and IndexOf are called on them without checks.
        /// sourceHtml is used the same way in several branches.
        /// </summary>
        public int AnanlyResumeForNewWWW(string sourceHtml, string getTxt, string getUser, string filename, bool blAnanlyProject, bool blReg)
        {
            // Detection sees the untouched inputs. Every override below only reassigns this value,
            // so the order of the checks decides which rule wins.
            int checkWhere = CheckFromWhereForDocForNewWWW(sourceHtml, getTxt);

            // A .doc name with this marker is forced to route 4 before any other check. The test
            // requires an index greater than zero, so a name that starts with the marker does not
            // match here.
            if (filename.ToLower().IndexOf("猎聘网简历.doc") > 0)
            {
                checkWhere = 4;
            }
            // A PDF detected as 1114 whose text still has a Chinese work or education heading is
            // moved to 20. The filename checks below then choose its route.
            if (checkWhere == 1114 && filename.Trim() != "" && filename.IndexOf(".pdf") > 0)
            {
                if (getTxt.IndexOf("工作经历") >= 0 || getTxt.IndexOf("教育经历") >= 0)
                {
                    checkWhere = 20;
                }
            }
            // Route 20 is refined by filename and text markers, tested top to bottom, and the
            // first match wins. If nothing matches, the code stays 20 and the resume reaches the
            // final else branch and the generic parser.
            if (checkWhere == 20)
            {
                if (filename.Trim() != "")
                {
                    // Only a name that starts with this marker, at index zero, matches.
                    if (filename.IndexOf("51job") == 0)
                    {
                        checkWhere = 2;
                    }
                    else if (filename.IndexOf("猎聘网简历") > 0 || filename.IndexOf("猎聘简历") > 0)
                    {
                        checkWhere = 4;
                    }
                    else if ((filename.ToLower().IndexOf(".doc") > 0 && getTxt.IndexOf("搜索同事") > 0 && getTxt.IndexOf("勿推荐企业") > 0))
                    {
                        // A .doc whose text contains both marker phrases goes to route 4 even
                        // without a filename marker.
                        checkWhere = 4;
                    }
                    else if ((filename.ToLower().IndexOf(".pdf") > 0 && filename.IndexOf("智联招聘") >= 0) || (filename.IndexOf("智联招聘_") >= 0 || filename.IndexOf("智联简历_") >= 0))
                    {
                        // The second half of this condition has no extension test, so a name
                        // containing either underscore-suffixed marker goes to route 1 whatever
                        // its file type.
                        checkWhere = 1;
                    }
                    else if (filename.ToLower().IndexOf(".pdf") > 0 && getTxt.IndexOf("智联App") > 0)
                    {
                        // A PDF whose text contains the app marker goes to route 1 even without a
                        // filename marker.
                        checkWhere = 1;
                    }
                    else if ((filename.ToLower().IndexOf(".doc") > 0 || filename.ToLower().IndexOf(".pdf") > 0) && filename.IndexOf("无忧精英网_") == 0)
                    {
                        // A Word or PDF name that starts with this marker goes to route 2.
                        checkWhere = 2;
                    }
                    else if (getTxt.IndexOf("俊驰引智") >= 0)
                    {
                        // This text marker selects 20220505, which has its own PDF pre-step and
                        // parser further down.
                        checkWhere = 20220505;
                    }
                    else if (filename.IndexOf(".pdf") > 0 || getTxt.IndexOf("简历来自：猎聘") > 0)
                    {
                        getTxt = getTxt.Replace("简历来自：猎聘", "");
                    }
                }
            }
            // A Word resume on route 1 whose text contains this domain is sent back to 20. The
            // refinement block has already run, so it goes straight to the default branch.
            if (checkWhere == 1 && filename.ToLower().IndexOf(".doc") > 0 && getTxt.IndexOf("ymzhaopin.com") > 0)
            {
                checkWhere = 20;
            }
            if (checkWhere == 1)
            {
                
                // The doubled-character work heading is passed through FormatDobuleCotentTemp
                // before the heading test below, which looks for the single-character headings.
                if (filename.ToLower().IndexOf(".pdf") > 0 && filename.IndexOf("智联招聘") >= 0 && getTxt.IndexOf("工工作作经经历历") > 0)
                {
                    getTxt = FormatDobuleCotentTemp(getTxt);
                }
                // Each test needs an index above zero, so a heading at the very start of the text
                // does not count. With none of these headings the resume goes to the generic
                // FlagFoxmailInfo.
                if (getTxt.IndexOf("工作经历") > 0 || getTxt.IndexOf("教育经历") > 0 || getTxt.IndexOf("WorkExperience") > 0)
                {
                    FlagFoxmailInfoZhaoPin(sourceHtml, getTxt, getUser, filename, blAnanlyProject);

                    // Text with the English heading but no Chinese one is parsed a second time by
                    // the English profile parser. Its results replace what FlagFoxmailInfoZhaoPin
                    // wrote, field by field, only where the profile has a value.
                    if (getTxt.IndexOf("WorkExperience") > 0 && getTxt.IndexOf("工作经历") < 0)
                    {
                        // Any exception in the profile block is swallowed. Fields assigned before
                        // the failure keep their new values; the rest keep what the first parser
                        // wrote.
                        try
                        {
                            #region 国外简历

                            // The education level is cleared first so that the degree and
                            // attainment checks below decide it. If the profile comes back null,
                            // the level stays empty.
                            Pxueli = "";
                            
                            BelteRix.linkedin.Form1 aform1 = new BelteRix.linkedin.Form1();
                            // aform1 is kept because its strPorject method formats the project
                            // list later in this block.
                            BelteRix.linkedin.Profile aprofile = aform1.ZhaopinAnalysis(sourceHtml);
                            if (aprofile != null)
                            {
                                if (aprofile.positions != null)
                                {
                                    // The list is cleared only when positions exist, so a profile
                                    // without positions leaves the first parser's work entries in
                                    // place.
                                    alWork.Clear();
                                    foreach (BelteRix.linkedin.Positions cp in aprofile.positions)
                                    {
                                        // Each entry has its own try. A null companyName or title
                                        // makes Replace throw, which drops only that entry.
                                        try
                                        {
                                            TWork _tWork = new TWork();

                                            // Start and end years go through FormatMY here; the
                                            // block for routes 2 and 20210630 uses FormatEnglishYM
                                            // instead.
                                            _tWork.strBegin = FormatMY(cp.startDateYear);
                                            _tWork.strEnd = FormatMY(cp.endDateYear);
                                            // The only HTML entity decoded here is "&amp;". Any
                                            // other entities stay in the text.
                                            _tWork.strCompany = cp.companyName.Replace("&amp;", "&").Trim();

                                            _tWork.strTitle = cp.title.Replace("&amp;", "&").Trim();

                                            if (cp.description != null)
                                            {
                                                // The chain removes question marks, decodes &amp;,
                                                // turns a newline followed by six or four spaces
                                                // into CRLF, then collapses blank lines. The
                                                // six-space form must be replaced first, or the
                                                // four-space rule would leave two stray spaces. Each
                                                // collapse pass halves a run of CRLFs, so three
                                                // passes reduce up to eight in a row to one: eight
                                                // become four, then two, then one. Any remaining
                                                // four-space runs are deleted last.
                                                _tWork.strDetail = cp.description.Replace("?", "").Replace("&amp;", "&").Replace("\n      ", "\r\n").Replace("\n    ", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("    ", "");
                                            }

                                            alWork.Add(_tWork);
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }
                                if (aprofile.educations != null)
                                {
                                    // As with work entries, education is replaced only when the
                                    // profile has an educations list.
                                    alEducation.Clear();
                                    foreach (BelteRix.linkedin.Educations cp in aprofile.educations)
                                    {
                                        try
                                        {
                                            TWork _tWork = new TWork();

                                            _tWork.strBegin = FormatMY(cp.startDateYear);
                                            _tWork.strEnd = FormatMY(cp.endDateYear);
                                            _tWork.strCompany = cp.schoolName.Replace("&amp;", "&").Trim();

                                            if (cp.degreeName != null)
                                            {
                                                _tWork.strTitle = cp.degreeName;
                                                // A degree name containing Bachelor sets the level
                                                // to the Chinese term for a bachelor's degree. A
                                                // non-null educationalAttainment later overrides it.
                                                if (cp.degreeName.IndexOf("Bachelor") >= 0)
                                                {
                                                    Pxueli = "本科";
                                                }
                                            }
                                            if (cp.fieldOfStudy != null)
                                            {
                                                // In the field of study, "&amp;" becomes a space
                                                // rather than "&", unlike the other fields.
                                                _tWork.strDept = cp.fieldOfStudy.Replace("&amp;", " ");
                                            }
                                            alEducation.Add(_tWork);
                                        }
                                        catch (Exception)
                                        {

                                        }
                                    }
                                }
                                // Summary, location, familiar name and projects each overwrite
                                // their field only when the profile has that value.
                                if (aprofile.summary != null)
                                {
                                    PAdvantage = aprofile.summary;
                                }
                                if (aprofile.expectedLocation != null)
                                {
                                    PjuzhuAdd = PinyinCityToChineseCity(aprofile.expectedLocation);
                                }
                                if (aprofile.familiarName != null)
                                {
                                    Pusernamejob = aprofile.familiarName;
                                }
                                if (aprofile.ProjectExp != null)
                                {
                                    PPX1 = aform1.strPorject(aprofile.ProjectExp);
                                    // Project text gets the same whitespace cleanup as job
                                    // descriptions, except that question marks are kept.
                                    PPX1 = PPX1.Replace("&amp;", "&").Replace("\n      ", "\r\n").Replace("\n    ", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("    ", "");
                                }
                                // The age is turned into a birth-year string. For Age35 the regex
                                // matches Age35, removing Age leaves 35, and the stored value is
                                // the current year minus 35. A bare two-digit value converts the
                                // same way; anything else stays as the trimmed raw text.
                                if (aprofile.age != null)
                                {
                                    PbirthDay = aprofile.age.Trim();
                                    // The pattern needs Age followed directly by two digits, so
                                    // Age 35 with a space does not match.
                                    Regex regURL = new Regex("Age[0-9]{2}");
                                    Match mURL = regURL.Match(PbirthDay);
                                    GroupCollection gURL = mURL.Groups;
                                    if (gURL[0].Value != "")
                                    {
                                        PbirthDay = gURL[0].Value.Replace("Age", "");
                                    }
                                    if (PbirthDay != null && PbirthDay != "" && PbirthDay.Trim().Length == 2 && GetBaseInfo.IsNum(PbirthDay))
                                    {
                                        PbirthDay = Convert.ToString(DateTime.Now.Year - int.Parse(PbirthDay));
                                    }
                                }
                                // Assigned last, so when present it replaces both the empty reset
                                // and a Bachelor match. Colons are removed.
                                if (aprofile.educationalAttainment != null)
                                {
                                    Pxueli = aprofile.educationalAttainment.Trim().Replace(":", "");
                                }
                            }
                            #endregion
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                else
                {
                    FlagFoxmailInfo(sourceHtml, getTxt, getUser, checkWhere, filename);
                }
            }
            else if (checkWhere == 1111)
            {
                // With an empty filename, route 1111 goes to the parser used for route 1; with a
                // filename it goes to FlagFoxmailInfoForhighpin.
                if (filename.Trim() == "")
                {
                    FlagFoxmailInfoZhaoPin(sourceHtml, getTxt, getUser, filename, blAnanlyProject);
                }
                else
                {
                    FlagFoxmailInfoForhighpin(sourceHtml, getTxt, getUser, checkWhere, blAnanlyProject);
                }

            }
            else if (checkWhere == 4)
            {
                // When the text has only English headings, the incoming text is discarded and
                // rebuilt from sourceHtml with parsehtmlEnglish before the English parser runs.
                if (getTxt.IndexOf("WorkExperience") > 0 && getTxt.IndexOf("工作经历") < 0 && getTxt.IndexOf("EducationalExperience") > 0 && getTxt.IndexOf("教育经历") < 0)
                {
                    ClearHtml chtml = new ClearHtml();
                    getTxt = chtml.parsehtmlEnglish(sourceHtml);
                    FlagFoxmailInfoForLiePinForEnglishNew(sourceHtml, getTxt, getUser, checkWhere, filename, blAnanlyProject);
                }
                else
                {
                    // A Word file with the filename marker but none of the three section phrases
                    // goes to the generic parser.
                    if (filename.IndexOf("猎聘网简历") > 0 && filename.ToLower().IndexOf(".doc") > 0 && getTxt.IndexOf("勿推企业") < 0 && getTxt.IndexOf("职业发展意向") < 0 && getTxt.IndexOf("个人信息") < 0)
                    {
                        FlagFoxmailInfo(sourceHtml, getTxt, getUser, checkWhere, filename);
                    }
                    else if (filename.IndexOf("猎聘企业版Hr.html") == 0 || (getTxt.IndexOf("候选人") > 0 && getTxt.IndexOf("当前概况") > 0 && getTxt.IndexOf("教育信息") > 0))
                    {
                        // Chosen when the filename starts with the HR-page marker, or when the
                        // text contains all three candidate-summary headings.
                        FlagFoxmailInfoForLiePinByHr(sourceHtml, getTxt, getUser, checkWhere, filename, blAnanlyProject);
                    }
                    else
                    {
                        FlagFoxmailInfoForLiePin(sourceHtml, getTxt, getUser, checkWhere, filename, blAnanlyProject);
                        // Fallback: if the Chinese parser found no work entries and the HTML has
                        // both English headings, the English parser runs on rebuilt text. Project
                        // analysis is always on here, whatever the caller passed.
                        if (alWork.Count == 0 && sourceHtml.IndexOf("Work Experience") > 0 && sourceHtml.IndexOf("Educational Experience") > 0)
                        {
                            ClearHtml chtml = new ClearHtml();
                            getTxt = chtml.parsehtmlEnglish(sourceHtml);
                            FlagFoxmailInfoForLiePinForEnglishNew(sourceHtml, getTxt, getUser, checkWhere, filename, true);
                        }
                    }
                }
            }
            else if (checkWhere == 2 || checkWhere == 20210630)
            {
                // The "&#x20;" entity is removed from the text before any other check.
                getTxt = getTxt.Replace("&#x20;", "");
                // Texts with doubled-character headings are normalized by
                // FormatDobuleCotentFor51job. The two conditions form an if/else chain, so the
                // method is called at most once.
                if (filename.ToLower().IndexOf(".pdf") > 0 && filename.IndexOf("51job") >= 0 && getTxt.IndexOf("工工作作经经验验") > 0)
                {
                    getTxt = FormatDobuleCotentFor51job(getTxt);
                }
                else if ((filename.ToLower().IndexOf(".doc") > 0 || filename.ToLower().IndexOf(".pdf") > 0) && filename.IndexOf("无忧精英网_") == 0 && getTxt.IndexOf("代代代代") > 0)
                {
                    getTxt = FormatDobuleCotentFor51job(getTxt);
                }
                // Text with English work and education headings, but no Chinese work or
                // self-assessment heading, is parsed twice. FlagFoxmailInfoFor51Job runs first
                // with project analysis forced on, then the English profile parser overwrites
                // whatever it can.
                if (getTxt.IndexOf("WorkExperience") > 0 && getTxt.IndexOf("工作经验") < 0 && getTxt.IndexOf("自我评价") < 0 && getTxt.IndexOf("Education") > 0)
                {
                    FlagFoxmailInfoFor51Job(sourceHtml, getTxt, getUser, checkWhere, filename, true);
                    try
                    {
                        #region 国外简历

                        Pxueli = "";
                        
                        BelteRix.linkedin.Form1 aform1 = new BelteRix.linkedin.Form1();
                        // This block differs from the route 1 block in three ways: dates go
                        // through FormatEnglishYM, location comes from locationName, and age has
                        // no Age-prefix regex.
                        BelteRix.linkedin.Profile aprofile = aform1.Job51Analysis(sourceHtml);
                        if (aprofile != null)
                        {
                            if (aprofile.positions != null)
                            {
                                // The same rules apply as before: entries are replaced only when
                                // positions exist, and a bad entry is skipped by its own catch.
                                alWork.Clear();
                                foreach (BelteRix.linkedin.Positions cp in aprofile.positions)
                                {
                                    try
                                    {
                                        TWork _tWork = new TWork();

                                        _tWork.strBegin = FormatEnglishYM(cp.startDateYear);
                                        _tWork.strEnd = FormatEnglishYM(cp.endDateYear);
                                        _tWork.strCompany = cp.companyName.Replace("&amp;", "&").Trim();

                                        _tWork.strTitle = cp.title.Replace("&amp;", "&").Trim();

                                        if (cp.description != null)
                                        {
                                            _tWork.strDetail = cp.description.Replace("?", "").Replace("&amp;", "&").Replace("\n      ", "\r\n").Replace("\n    ", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("    ", "");
                                        }

                                        alWork.Add(_tWork);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                            if (aprofile.educations != null)
                            {
                                alEducation.Clear();
                                foreach (BelteRix.linkedin.Educations cp in aprofile.educations)
                                {
                                    try
                                    {
                                        TWork _tWork = new TWork();

                                        _tWork.strBegin = FormatEnglishYM(cp.startDateYear);
                                        _tWork.strEnd = FormatEnglishYM(cp.endDateYear);
                                        _tWork.strCompany = cp.schoolName.Replace("&amp;", "&").Trim();

                                        if (cp.degreeName != null)
                                        {
                                            _tWork.strTitle = cp.degreeName;
                                            if (cp.degreeName.IndexOf("Bachelor") >= 0)
                                            {
                                                Pxueli = "本科";
                                            }
                                        }
                                        if (cp.fieldOfStudy != null)
                                        {
                                            _tWork.strDept = cp.fieldOfStudy.Replace("&amp;", " ");
                                        }
                                        alEducation.Add(_tWork);
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }
                            }
                            if (aprofile.summary != null)
                            {
                                PAdvantage = aprofile.summary;
                            }
                            if (aprofile.locationName != null)
                            {
                                PjuzhuAdd = PinyinCityToChineseCity(aprofile.locationName);
                            }
                            if (aprofile.familiarName != null)
                            {
                                Pusernamejob = aprofile.familiarName;
                            }
                            if (aprofile.ProjectExp != null)
                            {
                                PPX1 = aform1.strPorject(aprofile.ProjectExp);
                                PPX1 = PPX1.Replace("&amp;", "&").Replace("\n      ", "\r\n").Replace("\n    ", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("    ", "");
                            }
                            if (aprofile.age != null)
                            {
                                PbirthDay = aprofile.age.Trim();
                                // Only a trimmed two-digit number becomes a birth year; for
                                // example, 40 gives the current year minus 40. Text such as Age40
                                // stays unchanged.
                                if (PbirthDay != null && PbirthDay != "" && PbirthDay.Trim().Length == 2 && GetBaseInfo.IsNum(PbirthDay))
                                {
                                    PbirthDay = Convert.ToString(DateTime.Now.Year - int.Parse(PbirthDay));
                                }
                            }
                            if (aprofile.educationalAttainment != null)
                            {
                                Pxueli = aprofile.educationalAttainment.Trim().Replace(":", "");
                            }
                        }
                        #endregion
                    }
                    catch (Exception)
                    {

                    }
                }
                else
                {
                    // Other texts on this route use the caller's blAnanlyProject value.
                    FlagFoxmailInfoFor51Job(sourceHtml, getTxt, getUser, checkWhere, filename, blAnanlyProject);
                }
            }
            else if (checkWhere == 201)
            {
                FlagFoxmailInfoForNewCJ(sourceHtml, getTxt, getUser, checkWhere);
            }
            else if (checkWhere == 3)
            {
                // Codes 3 and 333 call the same parser, and the code is passed along. The same
                // pattern appears later for 201606 and 2016061.
                FlagFoxmailInfoForChinaHRNew(sourceHtml, getTxt, getUser, checkWhere);
            }
            else if (checkWhere == 333)
            {
                FlagFoxmailInfoForChinaHRNew(sourceHtml, getTxt, getUser, checkWhere);
            }
            else if (checkWhere == 27)
            {
                FlagFoxmailInfoJobcnNew(sourceHtml, getTxt, getUser, checkWhere);
            }
            else if (checkWhere == 201602)
            {
                // Codes 201602, 201601, 1115 and 20191028 all go to the generic FlagFoxmailInfo,
                // which also receives the filename.
                FlagFoxmailInfo(sourceHtml, getTxt, getUser, checkWhere, filename);
            }
            else if (checkWhere == 201603)
            {
                FlagFoxmailInfoForJV(sourceHtml, getTxt, getUser, checkWhere);
            }
            else if (checkWhere == 11111)
            {
                FlagFoxmailInfoForjob5156New(sourceHtml, getTxt, getUser, checkWhere, filename);
            }
            else if (checkWhere == 22222)
            {
                FlagFoxmailInfoForbuildhr(sourceHtml, getTxt, getUser, checkWhere, filename, blAnanlyProject);
            }
            else if (checkWhere == 201601)
            {
                FlagFoxmailInfo(sourceHtml, getTxt, getUser, checkWhere, filename);
            }
            else if (checkWhere == 28)
            {
                try
                {
                    // Markup is converted to text only when the literal lowercase html tag is
                    // present; an uppercase tag does not match.
                    if (sourceHtml.IndexOf("<html>") >= 0)
                    {
                        ClearHtml chtml = new ClearHtml();
                        sourceHtml = chtml.parsehtml1forenglish(sourceHtml);
                    }

                    // Route 28 parses nothing unless the analysis flag is 5. Otherwise the method
                    // still returns 28 and leaves the fields untouched.
                    if (GetBaseInfo.GetAnalysisFlagParam() == "5")
                    {
                        // The Chinese word for the present is replaced with Now before parsing.
                        // End dates exactly equal to lowercase now are cleared to empty further
                        // down.
                        sourceHtml = sourceHtml.Replace("至今", "Now");
                        jiexiPersumeNew test = jiexiyuyiEnuword.test(sourceHtml);

                        // These values overwrite the current fields even when the parser returned
                        // null or empty.
                        PA0202 = test.city;
                        PannualSalary = test.xinzi;
                        PjuzhuAdd = test.location;
                        PSchool = test.school;
                        if (!System.Convert.IsDBNull(test.phone) && test.phone != null)
                        {
                            // Spaces, colons and dots are removed, so 12 34.56 becomes 123456.
                            Pphone51job = test.phone.Replace(" ", "").Replace(":", "").Replace(".", "");
                        }
                        if (!System.Convert.IsDBNull(test.email) && test.email != null)
                        {
                            Pemail = test.email.Trim();
                        }
                        Pxueli = test.degree;
                        PbirthDay = test.dateOfBirth;
                        // A null sex throws here. The outer catch then skips every assignment
                        // after this point, including the work and education lists. Any value
                        // other than the two compared leaves PjobuseSex unchanged.
                        if (test.sex.ToLower().Trim() == "male")
                        {
                            PjobuseSex = "男";
                        }
                        else if (test.sex.ToLower().Trim() == "womale")
                        {
                            PjobuseSex = "女";
                        }
                        Pusernamejob = test.chineseName;
                        PPX1 = test.projectexperience;
                        // Work entries are appended without clearing alWork, so entries already in
                        // the list stay ahead of them.
                        if (test.alWork != null)
                        {
                            foreach (TWorkNew _tWorktemp in test.alWork)
                            {
                                TWork _tWork = new TWork();
                                _tWork.strBegin = _tWorktemp.strBegin;
                                _tWork.strEnd = _tWorktemp.strEnd;
                                if (_tWork.strEnd == "now") _tWork.strEnd = "";

                                // Company suffixes are normalized: ABC CoLtd. and ABC Co Ltd. both
                                // become ABC Co.,Ltd.
                                _tWork.strCompany = _tWorktemp.strCompany.Replace("CoLtd.", "Co.,Ltd.").Replace("Co Ltd.", "Co.,Ltd.").Replace("CoLtd", "Co.,Ltd");
                                _tWork.strTitle = _tWorktemp.strTitle;
                                _tWork.strCity = _tWorktemp.strCity;
                                _tWork.strGZ = _tWorktemp.strGZ;
                                _tWork.strIndustry = _tWorktemp.strIndustry;
                                _tWork.strDept = _tWorktemp.strDept;
                                // Details go through FormatCompanyDetailEnglish. Education entries
                                // below are copied the same way, without the company-name rewrite.
                                _tWork.strDetail = FormatCompanyDetailEnglish(_tWorktemp.strDetail);
                                alWork.Add(_tWork);
                            }
                        }
                        if (test.alEducation != null)
                        {
                            foreach (TWorkNew _tWorktemp in test.alEducation)
                            {
                                TWork _tWork = new TWork();
                                _tWork.strBegin = _tWorktemp.strBegin;
                                _tWork.strEnd = _tWorktemp.strEnd;
                                if (_tWork.strEnd == "now") _tWork.strEnd = "";

                                _tWork.strCompany = _tWorktemp.strCompany;
                                _tWork.strTitle = _tWorktemp.strTitle;
                                _tWork.strCity = _tWorktemp.strCity;
                                _tWork.strGZ = _tWorktemp.strGZ;
                                _tWork.strIndustry = _tWorktemp.strIndustry;
                                _tWork.strDept = _tWorktemp.strDept;
                                _tWork.strDetail = FormatCompanyDetailEnglish(_tWorktemp.strDetail);
                                alEducation.Add(_tWork);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            else if (checkWhere == 1114)
            {
                // Route 1114 without Chinese headings goes to an English parser. PDF files are
                // checked first, then the exact hire-page URL, and everything else uses the
                // default English parser.
                if (getTxt.IndexOf("工作经历") < 0 && getTxt.IndexOf("教育经历") < 0)
                {
                    if (filename.IndexOf(".pdf") > 0)
                    {
                        FlagFoxmailInfoForLinkedInNewForEnglishPDF(sourceHtml, getTxt, getUser, checkWhere, filename, blAnanlyProject);
                    }
                    else if (filename == "https://www.linkedin.com/talent/hire/")
                    {
                        FlagFoxmailInfoForLinkedInNewTalentHire(sourceHtml, getTxt, getUser, checkWhere, blAnanlyProject);
                    }
                    else
                    {
                        FlagFoxmailInfoForLinkedInNewForEnglish(sourceHtml, getTxt, getUser, checkWhere, filename, blAnanlyProject);
                    }
                }
                else
                {
                    if (filename == "https://www.linkedin.com/talent/hire/")
                    {
                        // When Chinese headings are present, only the exact hire-page URL changes
                        // which parser is used.
                        FlagFoxmailInfoForLinkedInNewTalentHire(sourceHtml, getTxt, getUser, checkWhere, blAnanlyProject);
                    }
                    else
                    {
                        FlagFoxmailInfoForLinkedInNew(sourceHtml, getTxt, getUser, checkWhere, blAnanlyProject);
                    }
                }
            }
            else if (checkWhere == 1115)
            {
                FlagFoxmailInfo(sourceHtml, getTxt, getUser, checkWhere, filename);
            }
            else if (checkWhere == 20601)
            {
                FlagFoxmailInfoForlagou(sourceHtml, getTxt, getUser, checkWhere, blAnanlyProject);
            }
            else if (checkWhere == 201604)
            {
                FlagFoxmailInfoForveryeast(sourceHtml, getTxt, getUser, checkWhere);
            }
            else if (checkWhere == 201605)
            {
                FlagFoxmailInfoFor58Com20180706(sourceHtml, getTxt, getUser, checkWhere, filename);
            }
            else if (checkWhere == 201606)
            {
                FlagFoxmailInfoTW(sourceHtml, getTxt, getUser, checkWhere, filename);
            }
            else if (checkWhere == 2016061)
            {
                FlagFoxmailInfoTW(sourceHtml, getTxt, getUser, checkWhere, filename);
            }
            else if (checkWhere == 201711)
            {
                FlagFoxmailInfoForFast(sourceHtml, getTxt, getUser, checkWhere);
            }
            else if (checkWhere == 201712)
            {
                FlagFoxmailInfoForXMRC(sourceHtml, getTxt, getUser, checkWhere);
            }
            else if (checkWhere == 20180119)
            {
                FlagFoxmailInfoForMaiMai(sourceHtml, getTxt, getUser, checkWhere, filename, blAnanlyProject);
            }
            else if (checkWhere == 2066)//20191201 广西人才网
            {
                FlagFoxmailInfoGXRC(sourceHtml, getTxt, getUser, checkWhere);
            }
            else if (checkWhere == 201808)//20181227 青海人才网
            {
                FlagFoxmailInfoQHRC(sourceHtml, getTxt, getUser, checkWhere, filename);
            }
            else if (checkWhere == 20181123)
            {
                FlagFoxmailInfoJobMD(sourceHtml, getTxt, getUser, checkWhere, filename);
            }
            else if (checkWhere == 20190406)//20190406 0577人才网
            {
                FlagFoxmailInfoFor0577hr(sourceHtml, getTxt, getUser, checkWhere, filename);
            }
            else if (checkWhere == 201904061)
            {
                FlagFoxmailInfoForzfsc(sourceHtml, getTxt, getUser, checkWhere, filename);
            }
            else if (checkWhere == 20191028)
            {
                FlagFoxmailInfo(sourceHtml, getTxt, getUser, checkWhere, filename);
            }
            else if (checkWhere == 20200112)//20200112 boss-html
            {
                FlagFoxmailInfoForBoss(sourceHtml, getTxt, getUser, checkWhere, filename, blAnanlyProject);
            }
            else if (checkWhere == 20200723)//20200723 慧博
            {
                FlagFoxmailInfoForhuibo(sourceHtml, getTxt, getUser, checkWhere, filename);
            }
            else if (checkWhere == 20210901)
            {
                FlagFoxmailInfoForjsrcsc(sourceHtml, getTxt, getUser, checkWhere, filename);
            }
            else if (checkWhere == 20220505)
            {
                // Routes 20220505 and 20220506 and the default branch all repeat the same PDF
                // pre-step before calling their parser.
                if (filename.ToLower().IndexOf(".pdf") > 0)
                {
                    // The pre-step runs only for PDFs whose text shows a doubled-character
                    // heading.
                    if ((getTxt.IndexOf("工工作作") > 0 || getTxt.IndexOf("简简历历") > 0 || getTxt.IndexOf("至至今今") > 0 || getTxt.IndexOf("教教育育") > 0))
                    {
                        // If the doubled work heading appears without its leading doubled
                        // character, the full doubled heading is written back. The doubled project
                        // heading without its middle pair is rebuilt the same way, before
                        // FormatDobuleCotentTemp runs.
                        if (getTxt.IndexOf("作作经经历历") > 0 && getTxt.IndexOf("工工作作经经历历") < 0)
                        {
                            getTxt = getTxt.Replace("作作经经历历", "工工作作经经历历").Replace("项项经经历历", "项项目目经经历历");
                        }
                        // Both sourceHtml and getTxt are normalized; the text is normalized only
                        // after its heading repair.
                        sourceHtml = FormatDobuleCotentTemp(sourceHtml);
                        getTxt = FormatDobuleCotentTemp(getTxt);
                    }
                }
                FlagFoxmailInfo20220505(sourceHtml, getTxt, getUser, checkWhere, filename);
            }
            else if (checkWhere == 20220506)
            {
                if (filename.ToLower().IndexOf(".pdf") > 0)
                {
                    if ((getTxt.IndexOf("工工作作") > 0 || getTxt.IndexOf("简简历历") > 0 || getTxt.IndexOf("至至今今") > 0 || getTxt.IndexOf("教教育育") > 0))
                    {
                        if (getTxt.IndexOf("作作经经历历") > 0 && getTxt.IndexOf("工工作作经经历历") < 0)
                        {
                            getTxt = getTxt.Replace("作作经经历历", "工工作作经经历历").Replace("项项经经历历", "项项目目经经历历");
                        }
                        sourceHtml = FormatDobuleCotentTemp(sourceHtml);
                        getTxt = FormatDobuleCotentTemp(getTxt);
                    }
                }
                FlagFoxmailInfo20220506(sourceHtml, getTxt, getUser, checkWhere, filename);
            }
            else
            {
                // Default for any other code, including a 20 left over from refinement: the same
                // PDF pre-step, then FlagFoxmailInfo.
                if (filename.ToLower().IndexOf(".pdf") > 0)
                {
                    if ((getTxt.IndexOf("工工作作") > 0 || getTxt.IndexOf("简简历历") > 0 || getTxt.IndexOf("至至今今") > 0 || getTxt.IndexOf("教教育育") > 0))
                    {
                        if (getTxt.IndexOf("作作经经历历") > 0 && getTxt.IndexOf("工工作作经经历历") < 0)
                        {
                            getTxt = getTxt.Replace("作作经经历历", "工工作作经经历历").Replace("项项经经历历", "项项目目经经历历");
                        }
                        sourceHtml = FormatDobuleCotentTemp(sourceHtml);
                        getTxt = FormatDobuleCotentTemp(getTxt);
                    }
                }
                FlagFoxmailInfo(sourceHtml, getTxt, getUser, checkWhere, filename);
            }
            return checkWhere;
        }
        /// <summary>
        /// This is an older dispatch path with no filename, no overrides and no text cleanup. It
        /// passes an empty filename and always requests project analysis. Codes 1112 and 1113 are
        /// handled only here. Codes 3, 27 and 1114 use different parser methods than the newer
        /// path, and anything else goes to FlagFoxmailInfo.
        /// </summary>
        public void AnanlyResume(string sourceHtml, string getTxt, string getUser)
        {
            int checkWhere = CheckFromWhereForDoc(sourceHtml, getTxt);
            if (checkWhere == 1)
            {
                FlagFoxmailInfoZhaoPin(sourceHtml, getTxt, getUser, "", true);
            }
            else if (checkWhere == 1111)
            {
                FlagFoxmailInfoForhighpin(sourceHtml, getTxt, getUser, checkWhere, true);

            }
            else if (checkWhere == 4)
            {
                FlagFoxmailInfoForLiePin(sourceHtml, getTxt, getUser, checkWhere, "", true);
            }
            else if (checkWhere == 2)
            {
                FlagFoxmailInfoFor51Job(sourceHtml, getTxt, getUser, checkWhere, "", true);
            }
            else if (checkWhere == 3)
            {
                FlagFoxmailInfoForChinaHR(sourceHtml, getTxt, getUser, checkWhere);
            }
            else if (checkWhere == 1112)
            {
                FlagFoxmailInfoFor58Com(sourceHtml, getTxt, getUser, checkWhere);
            }
            else if (checkWhere == 1113)
            {
                FlagFoxmailInfoForganji(sourceHtml, getTxt, getUser, checkWhere);
            }
            else if (checkWhere == 1114)
            {
                FlagFoxmailInfoForLinkedInNew(sourceHtml, getTxt, getUser, checkWhere, true);
            }
            else if (checkWhere == 27)
            {
                FlagFoxmailInfoForJobcn(sourceHtml, getTxt, getUser, checkWhere);
            }
            else
                FlagFoxmailInfo(sourceHtml, getTxt, getUser, checkWhere, "");
        }

        /// <summary>
        /// Finds the first two adjacent strong elements in the markup and returns their texts
        /// through str1 and str2. If nothing matches or anything throws, both ref values keep what
        /// the caller passed in.
        /// </summary>
        public void Get51jobA0206(string sourceHtml, ref string str1, ref string str2)
        {
            try
            {
                // Whitespace is removed first, so two strong elements separated only by spaces or
                // line breaks become adjacent for the pattern. Lowercasing comes afterwards, so
                // uppercase STRONG tags also match, and Latin letters in the results come out
                // lowercase.
                sourceHtml = Regex.Replace(sourceHtml, " ", "");
                sourceHtml = Regex.Replace(sourceHtml, "　", "");
                sourceHtml = Regex.Replace(sourceHtml, "\uE5E5", "");
                sourceHtml = Regex.Replace(sourceHtml, "&nbsp;", "");
                sourceHtml = Regex.Replace(sourceHtml, @"\r", "");
                sourceHtml = Regex.Replace(sourceHtml, @"\n", "");
                sourceHtml = Regex.Replace(sourceHtml, @"\t", "");
                sourceHtml = sourceHtml.ToLower();
                string strTemp = "";
                // Each element's text must be 2 to 50 characters from the listed set: digits,
                // Latin letters, the common CJK ideograph range and some punctuation. Any other
                // character, such as a nested tag, breaks the match.
                string p = "<strong>[\\]~:：0-9a-zA-Z\\u4e00-\\u9fa5\\（\\）\\-\\/、.\\(\\)，]{2,50}</strong><strong>[\\]~:：0-9a-zA-Z\\u4e00-\\u9fa5\\（\\）\\-\\/、.\\(\\)，]{2,50}</strong>";

                Regex regURL = new Regex(p);
                Match mURL = regURL.Match(sourceHtml);
                GroupCollection gURL = mURL.Groups;
                strTemp = gURL[0].Value;
                if (strTemp.Trim() != "")
                {
                    // The split is at the first closing tag. For
                    // <strong>abc</strong><strong>def</strong>, n1 is 11, so after tag removal
                    // str1 is abc and str2 is def.
                    int n1 = strTemp.IndexOf("</strong>");
                    if (n1 > 0)
                    {
                        str1 = strTemp.Substring(0, n1).Replace("</strong>", "").Replace("<strong>", "");
                        str2 = strTemp.Substring(n1, strTemp.Length - n1).Replace("</strong>", "").Replace("<strong>", "");
                    }
                }
            }
            catch (Exception) { }
        }
        public string parsehtml(string html)
        {
            string b = Regex.Replace(html, @"<[^>]*>", "");
            b = Regex.Replace(b, @"\r", "");
            b = Regex.Replace(b, @"\n", "");
            b = Regex.Replace(b, @"\t", "");
            b = Regex.Replace(b, @"&nbsp;", "");
            b = Regex.Replace(b, @"{[^}]*}", "");
            b = Regex.Replace(b, @" ", "");
            b = Regex.Replace(b, @"　", "");
            b = Regex.Replace(b, "\uE5E5", "");
            b = Regex.Replace(b, @"【", "");
            b = Regex.Replace(b, @"】", "");
            return b;
        }
    }
}
