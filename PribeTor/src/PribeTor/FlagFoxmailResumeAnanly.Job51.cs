/*
 * Parses the plain text of one job-site resume into candidate fields and writes them to this
 * class's properties. It first records where each known section or field label occurs, as FlagItem
 * entries that pair a position with its label. Most field values are then cut as the text between
 * the end of a label and the nearest later recorded label, with colons removed. When a label is
 * missing, the code falls back to regular expressions, fixed phrase lists, GetBaseInfo extractors,
 * or other methods on this class. Every property is assigned in one block at the end, so an
 * exception raised before that block returns false and changes none of them.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// Reads everything from getTxt. It returns true after the property block runs, and false
        /// if an exception escapes the inner try blocks. A negative marker index means the label
        /// was not found. Each boundary scan below only accepts markers strictly after the field's
        /// own label position, which is zero or more, so negative entries never act as boundaries.
        /// </summary>
        public bool FlagFoxmailInfo51Job(string getTxt, string getUser)
        {
            // This outer try catches any exception that the two inner try blocks do not. Its catch
            // falls through to the final return false.
            try
            {
                // baseInfo provides GetMatchIndex for label positions and the email, birth date,
                // education level, F2 and start-year extractors used further down.
                GetBaseInfo baseInfo = new GetBaseInfo();
                ClearHtml clearHtml = new ClearHtml();
                // The list holds every label marker found below. All field-end scans search it, so
                // adding a label here can shorten any field whose text would otherwise run past
                // that label.
                ArrayList list = new ArrayList();
                // These are the section headings. Their markers are recorded first, and several
                // later searches start from their positions.
                string jobIntentKey = "求职意向";
                string selfAssessKey = "自我评价";
                string workExpKey = "工作经验";
                string projectExpKey = "项目经验";
                string educationKey = "教育经历";
                string certificateKey = "证书";
                string languageKey = "语言能力";
                string itSkillKey = "IT技能";
                string trainingKey = "培训经历";
                // -1 marks "not found", the value string.IndexOf also returns. The later tests use
                // > 0 and < 0, so a label at position 0 is treated the same as an absent one.
                int jobIntentIndex = -1;
                int selfAssessIndex = -1;
                int workExpIndex = -1;
                int projectExpIndex = -1;
                int educationIndex = -1;
                int certificateIndex = -1;
                int languageIndex = -1;
                int itSkillIndex = -1;
                int trainingIndex = -1;
                // Each marker is added whether or not its label was found. A negative index simply
                // never wins a boundary scan.
                jobIntentIndex = baseInfo.GetMatchIndex(jobIntentKey, getTxt);
                list.Add(new FlagItem(jobIntentIndex, jobIntentKey));
                selfAssessIndex = baseInfo.GetMatchIndex(selfAssessKey, getTxt);
                list.Add(new FlagItem(selfAssessIndex, selfAssessKey));
                projectExpIndex = baseInfo.GetMatchIndex(projectExpKey, getTxt);
                list.Add(new FlagItem(projectExpIndex, projectExpKey));
                educationIndex = baseInfo.GetMatchIndex(educationKey, getTxt);
                // If the first education heading is absent, the alternate education-background
                // label is tried. Only the label actually searched is recorded, under its own
                // text.
                if (educationIndex < 0)
                {
                    educationKey = "教育背景";
                    educationIndex = baseInfo.GetMatchIndex(educationKey, getTxt);
                    list.Add(new FlagItem(educationIndex, educationKey));
                }
                else
                {
                    list.Add(new FlagItem(educationIndex, educationKey));
                }
                certificateIndex = baseInfo.GetMatchIndex(certificateKey, getTxt);
                list.Add(new FlagItem(certificateIndex, certificateKey));
                // The language section is searched forward from the education heading, so an
                // earlier mention of the language label is skipped. For example, with education at
                // 300 and the language label at 50 and 420, IndexOf from 300 returns 420.
                if (educationIndex > 0)
                {
                    languageIndex = getTxt.IndexOf(languageKey, educationIndex);
                    list.Add(new FlagItem(languageIndex, languageKey));
                }
                else if (workExpIndex > 0)
                {
                    languageIndex = getTxt.IndexOf(languageKey, workExpIndex);
                    list.Add(new FlagItem(languageIndex, languageKey));
                }
                else
                {
                    languageIndex = baseInfo.GetMatchIndex(languageKey, getTxt);
                    list.Add(new FlagItem(languageIndex, languageKey));
                }
                // LastIndexOf takes the final occurrence of the IT-skill label, so an earlier
                // passing mention does not become its marker.
                itSkillIndex = getTxt.LastIndexOf(itSkillKey);
                list.Add(new FlagItem(itSkillIndex, itSkillKey));
                trainingIndex = baseInfo.GetMatchIndex(trainingKey, getTxt);
                list.Add(new FlagItem(trainingIndex, trainingKey));
                // If the job-intent heading sits past position 0, work experience is searched from
                // there onward. Otherwise the first match anywhere in the text is used.
                if (jobIntentIndex > 0)
                {
                    workExpIndex = getTxt.IndexOf(workExpKey, jobIntentIndex);
                    list.Add(new FlagItem(workExpIndex, workExpKey));
                }
                else
                {
                    workExpIndex = baseInfo.GetMatchIndex(workExpKey, getTxt);
                    list.Add(new FlagItem(workExpIndex, workExpKey));
                }
                // These are field labels. Some repeat the section labels (job intent, education
                // background, education history, work experience), so the list can hold two
                // markers at the same position. Duplicates do not change which marker is nearest.
                string nameKey = "姓名";
                string sexKey = "性别";
                string residenceKey = "居住地";
                string workYearsKey = "工作年限";
                string hukouKey = "户口";
                string currentSalaryKey = "目前年薪";
                string addressKey = "地址";
                string postcodeKey = "邮编";
                string homePhoneKey = "家庭电话";
                string mobileKey = "移动电话";
                string homepageKey = "个人主页";
                string companyPhoneKey = "公司电话";
                string idTypeKey = "证件类型";
                string idNumberKey = "证件号";
                string schoolKey = "毕业学校";
                string degreeKey = "学历";
                string contactPhoneKey = "联系电话";
                string jobTypeKey = "工作类型";
                string educationLevelKey = "教育程度";
                string expectedPositionKey = "期望职位";
                string expectedSalaryKey = "期望薪资";
                string expectedLocationKey = "期望工作地点";
                string expectedIndustryKey = "期望行业";
                string specialtyKey = "职业专长";
                string emailBoxKey = "电子邮箱";
                string phoneKey = "电话";
                // This is the same text as jobIntentKey. It is looked up again here to anchor the
                // second work-experience marker further down.
                string jobIntentKey2 = "求职意向";
                string arrivalTimeKey = "到岗所需时间";
                string birthDateKey = "出生日期";
                string workExpKey2 = "工作经验";
                string politicsKey = "政治面貌";
                string nationKey = "民族";
                string eduBackgroundKey = "教育背景";
                string eduHistoryKey = "教育经历";
                string emailKey = "电子邮件";
                string skillsKey = "特长技能";
                string desiredIndustryKey = "希望行业";
                string targetLocationKey = "目标地点";
                string expectedWageKey = "期望工资";
                string targetFunctionKey = "目标职能";
                string expectedPayKey = "期望薪金";
                string techSkillKey = "技术特长";
                string workHistoryKey = "工作经历";
                string nationalityKey = "国籍";
                string maritalKey = "婚姻状况";
                string marriedKey = "婚否";
                string heightKey = "身高";
                string desiredFunctionKey = "希望职能";
                string cellKey = "手机";
                string resumeInfoKey = "简历个人信息";
                // Both of these labels include punctuation: a trailing full-width colon for
                // industry and a leading bracket for company. Their markers only match when that
                // punctuation is present.
                string industryKey = "所属行业：";
                string companyKey = "]公司：";
                // Name and sex use plain IndexOf rather than GetMatchIndex, so each marker is the
                // label's first occurrence.
                int nameIndex = getTxt.IndexOf(nameKey);
                list.Add(new FlagItem(nameIndex, nameKey));
                int sexIndex = getTxt.IndexOf(sexKey);
                list.Add(new FlagItem(sexIndex, sexKey));
                int residenceIndex = baseInfo.GetMatchIndex(residenceKey, getTxt);
                list.Add(new FlagItem(residenceIndex, residenceKey));
                int workYearsIndex = baseInfo.GetMatchIndex(workYearsKey, getTxt);
                list.Add(new FlagItem(workYearsIndex, workYearsKey));
                int hukouIndex = baseInfo.GetMatchIndex(hukouKey, getTxt);
                list.Add(new FlagItem(hukouIndex, hukouKey));
                int currentSalaryIndex = baseInfo.GetMatchIndex(currentSalaryKey, getTxt);
                list.Add(new FlagItem(currentSalaryIndex, currentSalaryKey));
                int addressIndex = baseInfo.GetMatchIndex(addressKey, getTxt);
                list.Add(new FlagItem(addressIndex, addressKey));
                int postcodeIndex = baseInfo.GetMatchIndex(postcodeKey, getTxt);
                list.Add(new FlagItem(postcodeIndex, postcodeKey));
                int mobileIndex = baseInfo.GetMatchIndex(mobileKey, getTxt);
                list.Add(new FlagItem(mobileIndex, mobileKey));
                int homePhoneIndex = baseInfo.GetMatchIndex(homePhoneKey, getTxt);
                list.Add(new FlagItem(homePhoneIndex, homePhoneKey));
                int homepageIndex = baseInfo.GetMatchIndex(homepageKey, getTxt);
                list.Add(new FlagItem(homepageIndex, homepageKey));
                int companyPhoneIndex = baseInfo.GetMatchIndex(companyPhoneKey, getTxt);
                list.Add(new FlagItem(companyPhoneIndex, companyPhoneKey));
                int idTypeIndex = baseInfo.GetMatchIndex(idTypeKey, getTxt);
                list.Add(new FlagItem(idTypeIndex, idTypeKey));
                int idNumberIndex = baseInfo.GetMatchIndex(idNumberKey, getTxt);
                list.Add(new FlagItem(idNumberIndex, idNumberKey));
                int schoolIndex = baseInfo.GetMatchIndex(schoolKey, getTxt);
                list.Add(new FlagItem(schoolIndex, schoolKey));
                int degreeIndex = baseInfo.GetMatchIndex(degreeKey, getTxt);
                list.Add(new FlagItem(degreeIndex, degreeKey));
                int contactPhoneIndex = baseInfo.GetMatchIndex(contactPhoneKey, getTxt);
                list.Add(new FlagItem(contactPhoneIndex, contactPhoneKey));
                int jobTypeIndex = baseInfo.GetMatchIndex(jobTypeKey, getTxt);
                list.Add(new FlagItem(jobTypeIndex, jobTypeKey));
                int educationLevelIndex = baseInfo.GetMatchIndex(educationLevelKey, getTxt);
                list.Add(new FlagItem(educationLevelIndex, educationLevelKey));
                int expectedPositionIndex = baseInfo.GetMatchIndex(expectedPositionKey, getTxt);
                list.Add(new FlagItem(expectedPositionIndex, expectedPositionKey));
                int expectedSalaryIndex = baseInfo.GetMatchIndex(expectedSalaryKey, getTxt);
                list.Add(new FlagItem(expectedSalaryIndex, expectedSalaryKey));
                int expectedLocationIndex = baseInfo.GetMatchIndex(expectedLocationKey, getTxt);
                list.Add(new FlagItem(expectedLocationIndex, expectedLocationKey));
                int expectedIndustryIndex = baseInfo.GetMatchIndex(expectedIndustryKey, getTxt);
                list.Add(new FlagItem(expectedIndustryIndex, expectedIndustryKey));
                int specialtyIndex = baseInfo.GetMatchIndex(specialtyKey, getTxt);
                list.Add(new FlagItem(specialtyIndex, specialtyKey));
                int emailBoxIndex = baseInfo.GetMatchIndex(emailBoxKey, getTxt);
                list.Add(new FlagItem(emailBoxIndex, emailBoxKey));
                int phoneIndex = baseInfo.GetMatchIndex(phoneKey, getTxt);
                list.Add(new FlagItem(phoneIndex, phoneKey));
                // jobIntentIndex2 is only read when placing the second work-experience marker. All
                // other job-intent logic uses jobIntentIndex.
                int jobIntentIndex2 = baseInfo.GetMatchIndex(jobIntentKey2, getTxt);
                list.Add(new FlagItem(jobIntentIndex2, jobIntentKey2));
                int arrivalTimeIndex = baseInfo.GetMatchIndex(arrivalTimeKey, getTxt);
                list.Add(new FlagItem(arrivalTimeIndex, arrivalTimeKey));
                int birthDateIndex = baseInfo.GetMatchIndex(birthDateKey, getTxt);
                list.Add(new FlagItem(birthDateIndex, birthDateKey));
                int politicsIndex = baseInfo.GetMatchIndex(politicsKey, getTxt);
                list.Add(new FlagItem(politicsIndex, politicsKey));
                int nationIndex = baseInfo.GetMatchIndex(nationKey, getTxt);
                list.Add(new FlagItem(nationIndex, nationKey));
                int eduBackgroundIndex = baseInfo.GetMatchIndex(eduBackgroundKey, getTxt);
                list.Add(new FlagItem(eduBackgroundIndex, eduBackgroundKey));
                int eduHistoryIndex = baseInfo.GetMatchIndex(eduHistoryKey, getTxt);
                list.Add(new FlagItem(eduHistoryIndex, eduHistoryKey));
                int emailIndex = baseInfo.GetMatchIndex(emailKey, getTxt);
                list.Add(new FlagItem(emailIndex, emailKey));
                int skillsIndex = baseInfo.GetMatchIndex(skillsKey, getTxt);
                list.Add(new FlagItem(skillsIndex, skillsKey));
                int desiredIndustryIndex = baseInfo.GetMatchIndex(desiredIndustryKey, getTxt);
                list.Add(new FlagItem(desiredIndustryIndex, desiredIndustryKey));
                int targetLocationIndex = baseInfo.GetMatchIndex(targetLocationKey, getTxt);
                list.Add(new FlagItem(targetLocationIndex, targetLocationKey));
                int expectedWageIndex = baseInfo.GetMatchIndex(expectedWageKey, getTxt);
                list.Add(new FlagItem(expectedWageIndex, expectedWageKey));
                int targetFunctionIndex = baseInfo.GetMatchIndex(targetFunctionKey, getTxt);
                list.Add(new FlagItem(targetFunctionIndex, targetFunctionKey));
                int expectedPayIndex = baseInfo.GetMatchIndex(expectedPayKey, getTxt);
                list.Add(new FlagItem(expectedPayIndex, expectedPayKey));
                int techSkillIndex = baseInfo.GetMatchIndex(techSkillKey, getTxt);
                list.Add(new FlagItem(techSkillIndex, techSkillKey));
                int workHistoryIndex = baseInfo.GetMatchIndex(workHistoryKey, getTxt);
                list.Add(new FlagItem(workHistoryIndex, workHistoryKey));
                int nationalityIndex = baseInfo.GetMatchIndex(nationalityKey, getTxt);
                list.Add(new FlagItem(nationalityIndex, nationalityKey));
                int maritalIndex = baseInfo.GetMatchIndex(maritalKey, getTxt);
                list.Add(new FlagItem(maritalIndex, maritalKey));
                int marriedIndex = baseInfo.GetMatchIndex(marriedKey, getTxt);
                list.Add(new FlagItem(marriedIndex, marriedKey));
                int heightIndex = baseInfo.GetMatchIndex(heightKey, getTxt);
                list.Add(new FlagItem(heightIndex, heightKey));
                int desiredFunctionIndex = baseInfo.GetMatchIndex(desiredFunctionKey, getTxt);
                list.Add(new FlagItem(desiredFunctionIndex, desiredFunctionKey));
                // The mobile-phone and cell-phone labels both get markers, so either one ends a
                // preceding field such as the address or name.
                int cellIndex = baseInfo.GetMatchIndex(cellKey, getTxt);
                list.Add(new FlagItem(cellIndex, cellKey));
                int resumeInfoIndex = baseInfo.GetMatchIndex(resumeInfoKey, getTxt);
                list.Add(new FlagItem(resumeInfoIndex, resumeInfoKey));
                int industryIndex = baseInfo.GetMatchIndex(industryKey, getTxt);
                list.Add(new FlagItem(industryIndex, industryKey));
                // The company label marker exists only to bound other fields. No value is
                // extracted after it in this method.
                int companyIndex = baseInfo.GetMatchIndex(companyKey, getTxt);
                list.Add(new FlagItem(companyIndex, companyKey));
                // A second work-experience marker is recorded. It is placed after the second
                // job-intent match when that match is past position 0, otherwise at the last
                // occurrence of the label. workExpIndex2 is only used as this marker.
                int workExpIndex2 = -1;
                if (jobIntentIndex2 > 0)
                {
                    workExpIndex2 = getTxt.IndexOf(workExpKey2, jobIntentIndex2);
                    list.Add(new FlagItem(workExpIndex2, workExpKey2));
                }
                else
                {
                    workExpIndex2 = getTxt.LastIndexOf(workExpKey2);
                    list.Add(new FlagItem(workExpIndex2, workExpKey2));
                }
                // Sex is inferred from the first positions of the male and female characters.
                // These two positions are not added to the list, so they never bound a field.
                string maleKey = "男";
                string femaleKey = "女";
                int maleIndex = baseInfo.GetMatchIndex(maleKey, getTxt);
                int femaleIndex = baseInfo.GetMatchIndex(femaleKey, getTxt);
                string sex = "";
                // Male wins when it is found past position 0 and female is either absent or
                // appears later. For example, male at 40 and female at 90 gives male. If neither
                // is found, the honorifics for Mr. and Miss decide, in that order.
                if (maleIndex > 0 && (femaleIndex <= 0 || maleIndex < femaleIndex))
                {
                    sex = maleKey;
                    // sexIndex is moved back by the sex label's length from the matched character,
                    // as if the label sat directly before it.
                    sexIndex = maleIndex - sexKey.Length;
                }
                else if (femaleIndex > 0)
                {
                    sex = femaleKey;
                    sexIndex = femaleIndex - sexKey.Length;
                }
                else if (baseInfo.GetMatchIndex("先生", getTxt) > 0)
                {
                    sex = "男";
                }
                else if (baseInfo.GetMatchIndex("小姐", getTxt) > 0)
                {
                    sex = "女";
                }
                // The name is taken by the first route that applies: the text after the name
                // label; else the span between the resume-info and work-years labels; else a regex
                // around the work-experience|sex| pattern. The later fallbacks run only while the
                // name is still blank.
                string userName = "";
                if (nameIndex >= 0)
                {
                    // 1000000 is a sentinel meaning "no later marker". The length guards below
                    // compare against it, so when no marker follows the label, those guards fail
                    // on ordinary-sized text and the value stays empty.
                    int nextIndex = 1000000;
                    string nextKey = "";
                    foreach (FlagItem item in list)
                    {
                        // Finds the nearest marker strictly after the name label and remembers
                        // that marker's label, because the truncation rules below depend on which
                        // label follows.
                        if (item.Index > nameIndex && item.Index < nextIndex)
                        {
                            nextIndex = item.Index;
                            nextKey = item.Value;
                        }
                    }
                    // Worked example: the name label is at 10 and is two characters long, and the
                    // nearest marker is at 15. The span length is 15 − 10 − 2 = 3, so the value is
                    // Substring(12, 3).
                    if (getTxt.Length > nextIndex - nameIndex - nameKey.Length)
                    {
                        // Both full-width and ASCII colons are removed wherever they appear in the
                        // slice, not only at its start.
                        userName = getTxt.Substring(nameIndex + nameKey.Length, nextIndex - nameIndex - nameKey.Length).Replace("：", "").Replace(":", "");
                    }
                    // A value over three characters is cut to three, unless the next label is the
                    // sex label. In that case, only a value longer than 30 characters is reparsed
                    // with the regex.
                    if (userName.Length > 3 && nextKey != "性别")
                    {
                        userName = userName.Substring(0, 3);
                    }
                    else if (nextKey == "性别" && userName.Length > 30)
                    {
                        // The pattern is: name label, an optional full-width colon, two or three
                        // CJK characters, the sex label, an optional full-width colon, then one
                        // male or female character. Groups[0] is the whole match. It is empty when
                        // nothing matches, so the Trim check skips the cut.
                        Regex regex = new Regex("姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        Match match = regex.Match(getTxt);
                        GroupCollection groups = match.Groups;
                        userName = groups[0].Value;
                        if (userName.Trim() != "")
                        {
                            // Keeps the text before the sex label and removes the name label and
                            // colon, leaving the two or three characters between them.
                            userName = userName.Substring(0, userName.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }
                else if (resumeInfoIndex >= 0 && workYearsIndex > 0 && workYearsIndex > resumeInfoIndex + 6)
                {
                    // 6 is the length of resumeInfoKey, so the name is everything between the end
                    // of that label and the work-years label. For example, the label at 100 and
                    // work years at 109 gives Substring(106, 3). The guard requires workYearsIndex
                    // to exceed resumeInfoIndex + 6, so the length is positive.
                    userName = getTxt.Substring(resumeInfoIndex + 6, workYearsIndex - 6 - resumeInfoIndex);
                    // A span over 20 characters has captured more than a name, so only its first
                    // three characters are kept.
                    if (userName.Length > 20)
                    {
                        userName = userName.Substring(0, 3);
                    }
                }
                else
                {
                    // Matches a run of CJK characters directly before the work-experience label,
                    // then a pipe, then male or female characters (the class also admits a comma),
                    // then a pipe. The name is the first three characters of the match.
                    Regex regex = new Regex("[\\u4e00-\\u9fa5]+工作经验\\|[男,女]+\\|");
                    Match match = regex.Match(getTxt);
                    GroupCollection groups = match.Groups;
                    string value = groups[0].Value;
                    // The length check of over 5 guarantees that Substring(0, 3) has enough
                    // characters to take.
                    if (value.Trim() != "" && value.Length > 5)
                    {
                        userName = value.Substring(0, 3);
                    }
                }
                // While the name is still blank, further patterns are tried in order. First, a run
                // of six or seven CJK characters before the same work-experience|sex| pattern.
                // Next, a run of nine or ten that may include commas and full-width colons. Next,
                // the resume-info and work-years labels. Finally, a graduate|sex| pattern.
                if (userName.Trim() == "")
                {
                    Regex regex = new Regex("[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                    Match match = regex.Match(getTxt);
                    GroupCollection groups = match.Groups;
                    string value = groups[0].Value;
                    if (value.Trim() != "" && value.Length > 5)
                    {
                        userName = value.Substring(0, 3);
                    }
                    else
                    {
                        // This run also admits commas and full-width colons, so it tolerates a
                        // name followed by separators before the work-experience label. As before,
                        // only the first three characters are kept.
                        regex = new Regex("[\\u4e00-\\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        value = groups[0].Value;
                        if (value.Trim() != "" && value.Length > 5)
                        {
                            userName = value.Substring(0, 3);
                        }
                        else
                        {
                            // This version requires the work-years label with a full-width colon
                            // directly after two or three CJK characters. The name is isolated by
                            // deleting both surrounding labels.
                            regex = new Regex("简历个人信息[\\u4e00-\\u9fa5]{2,3}工作年限：");
                            match = regex.Match(getTxt);
                            groups = match.Groups;
                            userName = groups[0].Value;
                            if (userName.Trim() != "")
                            {
                                userName = userName.Replace("简历个人信息", "").Replace("工作年限：", "");
                            }
                            if (userName.Trim() == "")
                            {
                                // Two or three CJK characters directly before the fresh-graduate
                                // label, a pipe, male or female, and a pipe.
                                regex = new Regex("[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                                match = regex.Match(getTxt);
                                groups = match.Groups;
                                value = groups[0].Value;
                                if (value.Trim() != "" && value.Length > 5)
                                {
                                    // Removing the graduate label together with either sex
                                    // character and both pipes leaves only the leading characters.
                                    userName = value.Replace("应届毕业生|男|", "").Replace("应届毕业生|女|", "");
                                }
                            }
                        }
                    }
                }
                if (userName.Trim() == "")
                {
                    // Last resort: two or three CJK characters right before the match-degree label
                    // with its full-width colon. If nothing matches, the name stays empty.
                    Regex regex = new Regex("[\\u4e00-\\u9fa5]{2,3}匹配度：");
                    Match match = regex.Match(getTxt);
                    GroupCollection groups = match.Groups;
                    userName = groups[0].Value.Replace("匹配度：", "");
                }
                // For a three-character name, every occurrence of the sex label's first character
                // is removed. This shortens a two-character name that was captured together with
                // the start of that label.
                if (userName.Length == 3)
                {
                    userName = userName.Replace("性", "");
                }
                string namePYDM = "";
                string birthDay = "";
                // The birth date is the text after its label up to the nearest later marker, with
                // colons removed. If the label is absent or at position 0,
                // baseInfo.getBirthForOther scans the whole text instead.
                if (birthDateIndex > 0)
                {
                    int nextIndex = 1000000;
                    foreach (FlagItem item in list)
                    {
                        if (item.Index > birthDateIndex && item.Index < nextIndex)
                        {
                            nextIndex = item.Index;
                        }
                    }
                    // Same guard as for the name: with no later marker, the required length is
                    // about a million and the date stays empty.
                    if (getTxt.Length > nextIndex - birthDateIndex - birthDateKey.Length)
                    {
                        birthDay = getTxt.Substring(birthDateIndex + birthDateKey.Length, nextIndex - birthDateIndex - birthDateKey.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    birthDay = baseInfo.getBirthForOther(getTxt);
                }
                // A capture over 20 characters is cut to its first 10. The property block further
                // cuts anything over 15 characters to 12.
                if (birthDay.Length > 20)
                {
                    birthDay = birthDay.Substring(0, 10);
                }
                string email = "";
                // When the name label lies past position 0, the email search starts there, so text
                // before the candidate's details is not scanned.
                if (nameIndex > 0)
                {
                    email = baseInfo.getEmail(getTxt.Substring(nameIndex, getTxt.Length - nameIndex));
                }
                else
                {
                    email = baseInfo.getEmail(getTxt);
                }
                // A found address is lowercased, and everything up to and including an email label
                // inside it is dropped. The offsets 4, 5 and 6 are the lengths of the three
                // labels. For example, "email:abc" gives keyPos 0 and Substring(5), which leaves
                // ":abc".
                if (email != "")
                {
                    email = email.ToLower();
                    if (email.IndexOf("电子邮件") >= 0)
                    {
                        int keyPos = email.IndexOf("电子邮件");
                        email = email.Substring(keyPos + 4, email.Length - keyPos - 4);
                    }
                    else if (email.IndexOf("email") >= 0)
                    {
                        int keyPos = email.IndexOf("email");
                        email = email.Substring(keyPos + 5, email.Length - keyPos - 5);
                    }
                    else if (email.IndexOf("e-mail") >= 0)
                    {
                        int keyPos = email.IndexOf("e-mail");
                        email = email.Substring(keyPos + 6, email.Length - keyPos - 6);
                    }
                }
                string juzhuAdd = "";
                // The residence value runs to the nearest later marker, but markers labelled with
                // the address key are ignored. A following address label therefore does not end
                // the residence value.
                if (residenceIndex > 0)
                {
                    int nextIndex = 1000000;
                    foreach (FlagItem item in list)
                    {
                        if (item.Index > residenceIndex && item.Index < nextIndex && !(item.Value == "地址"))
                        {
                            nextIndex = item.Index;
                        }
                    }
                    if (getTxt.Length > nextIndex - residenceIndex - residenceKey.Length)
                    {
                        juzhuAdd = getTxt.Substring(residenceIndex + residenceKey.Length, nextIndex - residenceIndex - residenceKey.Length).Replace("：", "").Replace(":", "");
                    }
                }
                string maritalStatus = "";
                // Marital status checks the unmarried term first, so it wins even when the married
                // term also appears. A match at position 0 is ignored by both tests.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    maritalStatus = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    maritalStatus = "已婚";
                }
                string nianxian = "";
                // Work years are the text between the label and the nearest later marker. Here the
                // guard is nextIndex != 1000000, so a label with no later marker yields nothing
                // instead of the rest of the text.
                if (nianxian.Trim() == "" && workYearsIndex > 0)
                {
                    int nextIndex = 1000000;
                    foreach (FlagItem item in list)
                    {
                        if (item.Index > workYearsIndex && item.Index < nextIndex)
                        {
                            nextIndex = item.Index;
                        }
                    }
                    if (nextIndex != 1000000)
                    {
                        nianxian = getTxt.Substring(workYearsIndex + workYearsKey.Length, nextIndex - workYearsIndex - workYearsKey.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // If that leaves nothing, the first phrase from the list below that is found past
                // position 0 is used.
                if (nianxian.Trim() == "")
                {
                    // Order matters because the loop stops at the first hit. Each half-year phrase
                    // comes before its whole-year prefix, and each "or more" phrase comes before
                    // the bare year. So text containing the one-and-a-half-year phrase is not
                    // reported as one year.
                    string[] yearTexts = new string[]
                    {
                        "在读学生",
                        "应届毕业生",
                        "一年以上",
                        "二年以上",
                        "三年以上",
                        "五年以上",
                        "八年以上",
                        "十年以上",
                        "一年半",
                        "一年",
                        "二年半",
                        "二年",
                        "三年半",
                        "三年",
                        "四年半",
                        "四年",
                        "五年半",
                        "五年",
                        "半年",
                        "1年以上",
                        "2年以上",
                        "3年以上"
                    };
                    for (int i = 0; i < yearTexts.Length; i++)
                    {
                        string yearText = yearTexts[i];
                        if (baseInfo.GetMatchIndex(yearText.ToString(), getTxt) > 0)
                        {
                            nianxian = yearText.Trim().ToString();
                            break;
                        }
                    }
                }
                // GetnianxianJob on this class is the final fallback for work years.
                if (nianxian.Trim() == "")
                {
                    nianxian = this.GetnianxianJob(getTxt);
                }
                string nianxin = "";
                string bizhong = "";
                // Current salary uses a different guard: the span length must be below the text
                // length. With the sentinel in place, the span is roughly 1000000 − index − 4, so
                // the value stays empty unless a later marker exists.
                if (currentSalaryIndex > 0)
                {
                    int nextIndex = 1000000;
                    foreach (FlagItem item in list)
                    {
                        if (item.Index > currentSalaryIndex && item.Index < nextIndex)
                        {
                            nextIndex = item.Index;
                        }
                    }
                    // Worked example: the salary label at 200 and the next marker at 215 gives a
                    // span of 215 − 200 − 4 = 11, so Substring(204, 11) is taken.
                    if (nextIndex - currentSalaryIndex - currentSalaryKey.Length < getTxt.Length)
                    {
                        nianxin = getTxt.Substring(currentSalaryIndex + currentSalaryKey.Length, nextIndex - currentSalaryIndex - currentSalaryKey.Length).Replace("：", "").Replace(":", "");
                    }
                }
                bizhong = "";
                // Education text comes from the background label, or from the history label when
                // background is absent. It runs to the nearest later marker.
                if (eduBackgroundIndex > 0)
                {
                    int nextIndex = 1000000;
                    foreach (FlagItem item in list)
                    {
                        if (item.Index > eduBackgroundIndex && item.Index < nextIndex && !(item.Value == "专业") && !(item.Value == "毕业院校"))
                        {
                            nextIndex = item.Index;
                        }
                    }
                    if (nextIndex - eduBackgroundIndex - eduBackgroundKey.Length < getTxt.Length)
                    {
                        bizhong = getTxt.Substring(eduBackgroundIndex + eduBackgroundKey.Length, nextIndex - eduBackgroundIndex - eduBackgroundKey.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (nextIndex == 1000000)
                    {
                        // When no marker follows, the rest of the text is taken, single quotes are
                        // doubled, and the result is capped at 400 characters.
                        bizhong = getTxt.Substring(eduBackgroundIndex + eduBackgroundKey.Length, getTxt.Length - eduBackgroundIndex - eduBackgroundKey.Length).Replace("'", "''");
                        if (bizhong.Length > 400)
                        {
                            bizhong = bizhong.Substring(0, 400);
                        }
                    }
                }
                else if (eduHistoryIndex > 0)
                {
                    int nextIndex = 1000000;
                    foreach (FlagItem item in list)
                    {
                        if (item.Index > eduHistoryIndex && item.Index < nextIndex && !(item.Value == "专业"))
                        {
                            nextIndex = item.Index;
                        }
                    }
                    if (nextIndex - eduHistoryIndex - eduHistoryKey.Length < getTxt.Length)
                    {
                        bizhong = getTxt.Substring(eduHistoryIndex + eduHistoryKey.Length, nextIndex - eduHistoryIndex - eduHistoryKey.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (nextIndex == 1000000)
                    {
                        bizhong = getTxt.Substring(eduHistoryIndex + eduHistoryKey.Length, getTxt.Length - eduHistoryIndex - eduHistoryKey.Length).Replace("'", "''");
                        if (bizhong.Length > 400)
                        {
                            bizhong = bizhong.Substring(0, 400);
                        }
                    }
                }
                // Every single quote is doubled here, including text already doubled on the
                // rest-of-text path above.
                bizhong = bizhong.Replace("'", "''");
                string xueli = "";
                // Education level is read from the education text first. If that gives nothing or
                // the not-filled placeholder, the whole text is used.
                if (bizhong.Trim() != "")
                {
                    xueli = baseInfo.getXueLiWgx2(bizhong);
                }
                if (xueli == "" || xueli == "未填写")
                {
                    xueli = baseInfo.getXueLiWgx2(getTxt);
                }
                string mobile = "";
                string homePhone = "";
                // Getphone51job on this class extracts the mobile number from the whole text. It
                // is cleaned further below.
                mobile = this.Getphone51job(getTxt);
                // The current local time, formatted to the second, is what is stored in
                // Pworkphone51job.
                string str = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (homePhoneIndex > 0)
                {
                    int nextIndex = 1000000;
                    foreach (FlagItem item in list)
                    {
                        // Markers labelled with the bare phone key are skipped. That key is the
                        // tail of the home-phone key, so a match on it can fall inside this very
                        // label and would otherwise end the field before it begins.
                        if (item.Index > homePhoneIndex && item.Index < nextIndex && !(item.Value == "电话"))
                        {
                            nextIndex = item.Index;
                        }
                    }
                    if (nextIndex - homePhoneIndex - homePhoneKey.Length < getTxt.Length)
                    {
                        homePhone = getTxt.Substring(homePhoneIndex + homePhoneKey.Length, nextIndex - homePhoneIndex - homePhoneKey.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (nextIndex == 1000000)
                    {
                        // With no later marker, the home phone is the entire rest of the text,
                        // with colons removed and no length cap.
                        homePhone = getTxt.Substring(homePhoneIndex + homePhoneKey.Length, getTxt.Length - homePhoneIndex - homePhoneKey.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Each match is at most one character outside 0–255 followed by at most one ASCII
                // letter. So every such character and every letter is removed, while digits,
                // spaces and ASCII punctuation stay. For example, a CJK label, a colon and "138
                // 0000" become ":138 0000". A result over 20 characters keeps its first 18.
                mobile = Regex.Replace(mobile, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                if (mobile.Length > 20)
                {
                    mobile = mobile.Substring(0, 18);
                }
                string hukouAdd = "";
                // The household-registration value runs to the nearest later marker and is empty
                // when none follows.
                if (hukouIndex > 0)
                {
                    int nextIndex = 1000000;
                    foreach (FlagItem item in list)
                    {
                        if (item.Index > hukouIndex && item.Index < nextIndex)
                        {
                            nextIndex = item.Index;
                        }
                    }
                    if (nextIndex != 1000000)
                    {
                        hukouAdd = getTxt.Substring(hukouIndex + hukouKey.Length, nextIndex - hukouIndex - hukouKey.Length).Replace("：", "").Replace(":", "");
                    }
                    // A capture over 50 characters is treated as overrun, and only its first three
                    // characters are kept.
                    if (hukouAdd.Length > 50)
                    {
                        hukouAdd = hukouAdd.Substring(0, 3);
                    }
                }
                string beginWorkYear = "";
                // If there is no target-function label, the seeking-position label is tried. It is
                // not in the list, so it only provides a start position and never bounds other
                // fields.
                if (targetFunctionIndex < 0)
                {
                    targetFunctionIndex = baseInfo.GetMatchIndex("寻求职位", getTxt);
                }
                string expectedAddress = "";
                string expectedSalary = "";
                string expectedIndustry = "";
                string expectedFunction = "";
                string a0206 = "";
                string beforeIndustry = "";
                // The industry route runs only when the industry label is past position 50, which
                // keeps industryIndex − 40 inside the text. The inner catch discards any failure
                // and keeps whatever values were already set.
                if (industryIndex > 50)
                {
                    try
                    {
                        // beforeIndustry is the 40 characters before the label. It is trimmed to
                        // what follows its last full-width colon, unless that colon is at index 0.
                        // It ends up in PF4.
                        beforeIndustry = getTxt.Substring(industryIndex - 40, 40);
                        int colonPos = beforeIndustry.LastIndexOf("：");
                        if (colonPos > 0)
                        {
                            beforeIndustry = beforeIndustry.Substring(colonPos + 1, beforeIndustry.Length - colonPos - 1);
                        }
                        // Requiring more than 50 characters from the label onward guarantees that
                        // the 38-character window below fits.
                        if (getTxt.Length > industryIndex + 50)
                        {
                            string industryName = "";
                            string industryText = getTxt.Substring(industryIndex, 38);
                            // GetA0203 returns a position and sets industryName through ref. If
                            // the position is past 0 and inside the window, the window is split
                            // into the industry name and the text after it.
                            int industryPos = this.GetA0203(industryText, ref industryName);
                            if (industryPos > 0 && industryPos < industryText.Length)
                            {
                                expectedIndustry = industryName;
                                // For example, position 5 with a four-character name in a
                                // 38-character window gives Substring(9, 29) as the function text.
                                expectedFunction = industryText.Substring(industryPos + industryName.Length, industryText.Length - industryPos - industryName.Length);
                                a0206 = expectedFunction;
                            }
                            else
                            {
                                // If GetA0203 gives no usable position, the whole window,
                                // including the industry label itself, becomes the industry,
                                // function and a0206 value.
                                expectedIndustry = industryText;
                                expectedFunction = industryText;
                                a0206 = industryText;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // Without the industry label, industry comes from the desired-industry label
                    // and function from the target-function label. The expected-industry and
                    // expected-position labels are used only when the corresponding preferred
                    // label is absent.
                    if (desiredIndustryIndex > 0)
                    {
                        int nextIndex = 1000000;
                        foreach (FlagItem item in list)
                        {
                            if (item.Index > desiredIndustryIndex && item.Index < nextIndex)
                            {
                                nextIndex = item.Index;
                            }
                        }
                        if (nextIndex != 1000000)
                        {
                            expectedIndustry = getTxt.Substring(desiredIndustryIndex + desiredIndustryKey.Length, nextIndex - desiredIndustryIndex - desiredIndustryKey.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (targetFunctionIndex > 0)
                    {
                        int nextIndex = 1000000;
                        foreach (FlagItem item in list)
                        {
                            if (item.Index > targetFunctionIndex && item.Index < nextIndex)
                            {
                                nextIndex = item.Index;
                            }
                        }
                        // Same length-below-text guard as current salary: with no later marker,
                        // the function stays empty on ordinary input.
                        if (nextIndex - targetFunctionIndex - targetFunctionKey.Length < getTxt.Length)
                        {
                            expectedFunction = getTxt.Substring(targetFunctionIndex + targetFunctionKey.Length, nextIndex - targetFunctionIndex - targetFunctionKey.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    // Expected industry is consulted only when the desired-industry label was not
                    // found at all. A desired-industry label at position 0 blocks both routes.
                    if (desiredIndustryIndex < 0 && expectedIndustryIndex > 0)
                    {
                        int nextIndex = 1000000;
                        foreach (FlagItem item in list)
                        {
                            if (item.Index > expectedIndustryIndex && item.Index < nextIndex)
                            {
                                nextIndex = item.Index;
                            }
                        }
                        if (nextIndex != 1000000)
                        {
                            expectedIndustry = getTxt.Substring(expectedIndustryIndex + expectedIndustryKey.Length, nextIndex - expectedIndustryIndex - expectedIndustryKey.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (targetFunctionIndex < 0 && expectedPositionIndex > 0)
                    {
                        int nextIndex = 1000000;
                        foreach (FlagItem item in list)
                        {
                            if (item.Index > expectedPositionIndex && item.Index < nextIndex)
                            {
                                nextIndex = item.Index;
                            }
                        }
                        if (nextIndex != 1000000)
                        {
                            expectedFunction = getTxt.Substring(expectedPositionIndex + expectedPositionKey.Length, nextIndex - expectedPositionIndex - expectedPositionKey.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // Target location has priority. The expected-location label is used only when the
                // target label is missing. Either value over four characters is later cut to two.
                if (targetLocationIndex > 0)
                {
                    int nextIndex = 1000000;
                    foreach (FlagItem item in list)
                    {
                        if (item.Index > targetLocationIndex && item.Index < nextIndex)
                        {
                            nextIndex = item.Index;
                        }
                    }
                    if (nextIndex != 1000000)
                    {
                        expectedAddress = getTxt.Substring(targetLocationIndex + targetLocationKey.Length, nextIndex - targetLocationIndex - targetLocationKey.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (targetLocationIndex < 0 && expectedLocationIndex > 0)
                {
                    int nextIndex = 1000000;
                    foreach (FlagItem item in list)
                    {
                        if (item.Index > expectedLocationIndex && item.Index < nextIndex)
                        {
                            nextIndex = item.Index;
                        }
                    }
                    if (nextIndex != 1000000)
                    {
                        expectedAddress = getTxt.Substring(expectedLocationIndex + expectedLocationKey.Length, nextIndex - expectedLocationIndex - expectedLocationKey.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Salary uses the expected-wage label first. Without it, up to 20 characters after
                // the resume-info label are taken.
                if (expectedWageIndex > 0)
                {
                    int nextIndex = 1000000;
                    foreach (FlagItem item in list)
                    {
                        if (item.Index > expectedWageIndex && item.Index < nextIndex)
                        {
                            nextIndex = item.Index;
                        }
                    }
                    if (nextIndex != 1000000)
                    {
                        expectedSalary = getTxt.Substring(expectedWageIndex + expectedWageKey.Length, nextIndex - expectedWageIndex - expectedWageKey.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (resumeInfoIndex > 0)
                {
                    int nextIndex = 1000000;
                    foreach (FlagItem item in list)
                    {
                        if (item.Index > resumeInfoIndex && item.Index < nextIndex)
                        {
                            nextIndex = item.Index;
                        }
                    }
                    if (getTxt.Length > nextIndex - resumeInfoIndex - resumeInfoKey.Length)
                    {
                        // The slice is capped at 20 characters. For example, resume info at 100
                        // with the next marker at 140 gives a span of 140 − 100 − 6 = 34, so
                        // Substring(106, 20) is taken.
                        if (nextIndex - resumeInfoIndex - resumeInfoKey.Length > 20)
                        {
                            expectedSalary = getTxt.Substring(resumeInfoIndex + resumeInfoKey.Length, 20).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            expectedSalary = getTxt.Substring(resumeInfoIndex + resumeInfoKey.Length, nextIndex - resumeInfoIndex - resumeInfoKey.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // When the expected-wage label is absent, an expected-salary label, or failing
                // that an expected-pay label, overwrites any value taken from the resume-info
                // route.
                if (expectedWageIndex < 0)
                {
                    if (expectedSalaryIndex > 0)
                    {
                        int nextIndex = 1000000;
                        foreach (FlagItem item in list)
                        {
                            if (item.Index > expectedSalaryIndex && item.Index < nextIndex)
                            {
                                nextIndex = item.Index;
                            }
                        }
                        if (nextIndex - expectedSalaryIndex - expectedSalaryKey.Length < getTxt.Length)
                        {
                            expectedSalary = getTxt.Substring(expectedSalaryIndex + expectedSalaryKey.Length, nextIndex - expectedSalaryIndex - expectedSalaryKey.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (expectedPayIndex > 0)
                    {
                        int nextIndex = 1000000;
                        foreach (FlagItem item in list)
                        {
                            if (item.Index > expectedPayIndex && item.Index < nextIndex)
                            {
                                nextIndex = item.Index;
                            }
                        }
                        if (nextIndex - expectedPayIndex - expectedPayKey.Length < getTxt.Length)
                        {
                            expectedSalary = getTxt.Substring(expectedPayIndex + expectedPayKey.Length, nextIndex - expectedPayIndex - expectedPayKey.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // Work experience, language and start year are computed in their own try. A
                // failure there keeps whatever was already set, and the method still finishes and
                // returns true.
                string workExperience = "";
                string languageText = "";
                // flag is never changed, so reaching the final return in the try always yields
                // true.
                bool flag = true;
                try
                {
                    if (workExpIndex > 0)
                    {
                        int nextIndex = 1000000;
                        foreach (FlagItem item in list)
                        {
                            // Markers for residence and for the industry label are skipped, so
                            // those labels do not cut the work-experience section short.
                            if (item.Index > workExpIndex && item.Index < nextIndex && !(item.Value == residenceKey) && !(item.Value == "所属行业："))
                            {
                                nextIndex = item.Index;
                            }
                        }
                        if (nextIndex != 1000000 && nextIndex - workExpIndex - workExpKey.Length < getTxt.Length)
                        {
                            workExperience = getTxt.Substring(workExpIndex + workExpKey.Length, nextIndex - workExpIndex - workExpKey.Length).Replace("'", "''");
                        }
                        else if (nextIndex == 1000000)
                        {
                            // With no later marker, the rest of the text is taken, its quotes
                            // doubled, and the result capped at 800 characters. The work-history
                            // branch below applies the same rules but only skips residence
                            // markers.
                            workExperience = getTxt.Substring(workExpIndex + workExpKey.Length, getTxt.Length - workExpIndex - workExpKey.Length).Replace("'", "''");
                            if (workExperience.Length > 800)
                            {
                                workExperience = workExperience.Substring(0, 800);
                            }
                        }
                    }
                    else if (workHistoryIndex > 0)
                    {
                        int nextIndex = 1000000;
                        foreach (FlagItem item in list)
                        {
                            if (item.Index > workHistoryIndex && item.Index < nextIndex && !(item.Value == residenceKey))
                            {
                                nextIndex = item.Index;
                            }
                        }
                        if (nextIndex != 1000000 && nextIndex - workHistoryIndex - workHistoryKey.Length < getTxt.Length)
                        {
                            workExperience = getTxt.Substring(workHistoryIndex + workHistoryKey.Length, nextIndex - workHistoryIndex - workHistoryKey.Length).Replace("'", "''");
                        }
                        else if (nextIndex == 1000000)
                        {
                            workExperience = getTxt.Substring(workHistoryIndex + workHistoryKey.Length, getTxt.Length - workHistoryIndex - workHistoryKey.Length).Replace("'", "''");
                            if (workExperience.Length > 800)
                            {
                                workExperience = workExperience.Substring(0, 800);
                            }
                        }
                    }
                    // The extra-info marker is added only now. It can bound the language section,
                    // but it never bounds any field cut earlier.
                    string extraInfoKey = "附加信息";
                    int extraInfoIndex = baseInfo.GetMatchIndex(extraInfoKey, getTxt);
                    list.Add(new FlagItem(extraInfoIndex, extraInfoKey));
                    // The language section ends at the nearest later marker other than residence.
                    // If none follows, the rest of the text is taken and capped at 100 characters.
                    if (languageIndex > 0)
                    {
                        int nextIndex = 1000000;
                        foreach (FlagItem item in list)
                        {
                            if (item.Index > languageIndex && item.Index < nextIndex && !(item.Value == residenceKey))
                            {
                                nextIndex = item.Index;
                            }
                        }
                        if (nextIndex != 1000000 && nextIndex - languageIndex - languageKey.Length < getTxt.Length)
                        {
                            languageText = getTxt.Substring(languageIndex + languageKey.Length, nextIndex - languageIndex - languageKey.Length).Replace("'", "''");
                        }
                        else if (nextIndex == 1000000)
                        {
                            languageText = getTxt.Substring(languageIndex + languageKey.Length, getTxt.Length - languageIndex - languageKey.Length).Replace("'", "''");
                            if (languageText.Length > 100)
                            {
                                languageText = languageText.Substring(0, 100);
                            }
                        }
                    }
                    // The first work year is derived from the work-experience text only when that
                    // text is non-blank. The result is stored in PjobXingzhi.
                    if (workExperience.Trim() != "")
                    {
                        beginWorkYear = baseInfo.GetBeginWorkYearForBZ(workExperience);
                    }
                }
                catch (Exception)
                {
                }
                // All results are written in this block. PF1 and PbizhongJob receive the same
                // education text, and PF2 gets the work experience with its quotes doubled once
                // more.
                this.PF1 = bizhong;
                this.PF2 = workExperience.Replace("'", "''");
                // PF3 is computed by baseInfo.GetF2 from the whole resume text.
                this.PF3 = baseInfo.GetF2(getTxt);
                this.Pusernamejob = userName;
                this.PjobuseSex = sex;
                // A birth date over 15 characters is cut to its first 12.
                if (birthDay.Length > 15)
                {
                    birthDay = birthDay.Substring(0, 12);
                }
                this.PbirthDay = birthDay;
                this.PjuzhuAdd = juzhuAdd;
                // A current salary over 20 characters keeps its first 19.
                if (nianxin.Length > 20)
                {
                    nianxin = nianxin.Substring(0, 19);
                }
                this.PnianxinJob = nianxin;
                this.PbizhongJob = bizhong;
                this.Pemail = email;
                this.Phomephone51job = homePhone;
                // The value stored here is the timestamp taken earlier, not a phone number parsed
                // from the text.
                this.Pworkphone51job = str;
                if (mobile.Length > 20)
                {
                    mobile = mobile.Substring(0, 19);
                }
                this.Pphone51job = mobile.Replace("'", "''");
                this.PnianxianJob = nianxian;
                this.PhukouAdd = hukouAdd;
                this.PnamePYDM = namePYDM;
                this.Pxueli = xueli;
                this.PjobXingzhi = beginWorkYear;
                // An expected work location over four characters is cut to its first two.
                if (expectedAddress.Length > 4)
                {
                    expectedAddress = expectedAddress.Substring(0, 2);
                }
                this.PqiwangWorkAddress = expectedAddress;
                this.PqiwangWorkJob = expectedIndustry;
                this.PqiwangZhineng = expectedFunction;
                // An expected salary over 20 characters keeps its first 19.
                if (expectedSalary.Length > 20)
                {
                    expectedSalary = expectedSalary.Substring(0, 19);
                }
                this.PqiwangGZ = expectedSalary;
                this.PA0105 = maritalStatus;
                this.PA0206 = a0206;
                this.PF4 = beforeIndustry;
                return flag;
            }
            catch (Exception)
            {
            }
            // This is reached only through the outer catch, so false means an exception escaped
            // the main steps.
            return false;
        }
    }
}
