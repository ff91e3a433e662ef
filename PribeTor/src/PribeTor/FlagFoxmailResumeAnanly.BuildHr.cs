/*
 * Builds a candidate profile from one resume. The flattened text in getTxt drives almost every
 * step, and the raw sourceHtml is read only for some name and current-position fallbacks.
 * FlagFoxmailInfoForbuildhr first records where each of many field labels sits, storing
 * position–label pairs in one list. A field's value is then the text between its own label and the
 * nearest recorded label after it. Work history is cut into dated entries appended to the shared
 * alWork list, and education and project text go to their own fields. Every other value is written
 * into instance fields of the partial class rather than returned, and the last step can overwrite
 * the work begin and end set just before it, depending on fromFlag.
 */
namespace PribeTor{
    using System;
    using System.Collections;
    using System.Data;
    using System.Text.RegularExpressions;

    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// Returns true when the whole pass reaches the end and false when an exception escapes the
        /// inner handlers; in both cases fields assigned before the failure keep their new values.
        /// When blAnanlyProject is false the project, name, email, work-years, phone, hukou and
        /// degree steps are skipped and their fields receive empty strings, while residence still
        /// gets the fallbacks applied near the end. fromFlag only matters in the final step, and
        /// strFileName is only passed on to GetProjectExperienceForOtherAll and GetNameIndex.
        /// </summary>
        public bool FlagFoxmailInfoForbuildhr(string sourceHtml, string getTxt, string getUser, int fromFlag, string strFileName, bool blAnanlyProject)
        {
            // This outer try turns any unhandled exception into a false result. Inner try blocks
            // around the work split, education, project and several name and phone steps swallow
            // their own exceptions, so one badly shaped section does not stop the fields read
            // after it.
            try
            {
                // Stock self-praise phrases are deleted before any position is taken, so they
                // cannot supply label hits. For example 专业知识广阔 contains 专业, which would otherwise
                // put the major label inside a self-description and cut a neighbouring field
                // there. Every later position in this method refers to this edited text, not to
                // the text the caller passed in.
                getTxt = getTxt.Replace("认真负责", "").Replace("沟通协调能力强", "").Replace("适应能力强", "").Replace("组织能力强", "").Replace("办事积极认真", "").Replace("对工作充满激情", "").Replace("专业知识广阔", "").Replace("想象力丰富", "").Replace("富有团队精神", "");
                // info supplies the pattern search GetMatchIndex and most of the field fallbacks;
                // html is only used to strip tags from a heading taken from sourceHtml during the
                // name search.
                GetBaseInfo info = new GetBaseInfo();
                ClearHtml html = new ClearHtml();
                // list collects one FlagItem per label with its position in getTxt, including
                // labels that were not found and so carry a negative position. Every later field
                // read scans this list for the smallest position greater than the field's own
                // label position, so adding, removing or moving a label changes where other fields
                // end.
                ArrayList list = new ArrayList();
                // Each of these strings serves twice: as the search key that finds its position,
                // and as the FlagItem value that some boundary scans compare against when they
                // must skip a label. Labels ending in a full-width colon only match where the
                // colon follows, which keeps them from hitting the same words in running prose.
                string nameLabel = "姓名";
                string sexLabel = "性别";
                string residenceLabel = "现居住地：";
                string workYearsLabel = "工作年限";
                string hukouLabel = "户口";
                string annualSalaryLabel = "目前年薪";
                string addressLabel = "地址";
                string postcodeLabel = "邮编";
                string homePhoneLabel = "家庭电话";
                string mobilePhoneLabel = "移动电话";
                string homepageLabel = "个人主页";
                string companyPhoneLabel = "公司电话";
                string pagerLabel = "传呼机";
                string idTypeLabel = "证件类型";
                string idNumberLabel = "证件号";
                string graduateSchoolLabel = "毕业学校";
                string degreeLabel = "学历";
                string contactPhoneLabel = "联系电话";
                string ageLabel = "年龄";
                string jobTypeLabel = "工作类型";
                string educationLevelLabel = "教育程度";
                string expectedPositionLabel = "期望职位";
                string expectedSalaryLabel = "期望薪资";
                string expectedPlaceLabel = "期望工作地点";
                string expectedIndustryLabel = "期望行业";
                // The trailing full-width colon is part of the label, so its length of five
                // characters is what later reads skip past.
                string titleLabel = "现有职称：";
                string emailBoxLabel = "电子邮箱";
                string phoneLabel = "电话";
                string intentLabel = "求职意向";
                string arrivalLabel = "到岗所需时间";
                string birthDateLabel = "出生日期";
                string currentAddressLabel = "现住址";
                string majorLabel = "专业";
                string birthMonthLabel = "出生年月";
                string birthMonthAltLabel = "出身年月";
                string workExperienceLabel = "工作经验";
                string degreeMajorLabel = "学历以及专业";
                string eMailLabel = "E-mail";
                string originLabel = "原籍";
                string politicalLabel = "政治面貌";
                string ethnicLabel = "民族";
                string collegeLabel = "毕业院校";
                string selfEvaluationLabel = "自我评价";
                string educationBackgroundLabel = "教育背景";
                string educationHistoryLabel = "教育经历";
                string projectExperienceLabel = "项目经验";
                string languageLabel = "语言能力";
                string cellphoneLabel = "手机";
                string emailLabel = "Email";
                string itSkillsLabel = "IT技能";
                string emailAltLabel = "电子邮件";
                string specialtyLabel = "特长技能";
                string nativePlaceLabel = "籍贯";
                string desiredIndustryLabel = "希望行业";
                string targetPlaceLabel = "目标地点";
                string expectedWageLabel = "期望工资";
                string targetFunctionLabel = "目标职能";
                string expectedPayLabel = "期望薪金";
                string englishLabel = "英语水平";
                string techSkillsLabel = "技术特长";
                string workHistoryLabel = "工作经历";
                string birthPlaceLabel = "出生地";
                string dormPhoneLabel = "宿舍电话";
                string hukouPlaceLabel = "户口所在地";
                string expectedRegionLabel = "期望工作地区";
                string currentEmployerLabel = "目前单位";
                string personalEvaluationLabel = "个人评价";
                string trainingLabel = "培训经历";
                string projectHistoryLabel = "项目经历";
                string nationalityLabel = "国籍";
                string qqLabel = "QQ";
                string expectedOccupationLabel = "期望从事职业";
                // The same text is stored again as trainingEducationLabel further down; both get a
                // FlagItem with the same position, which does no harm because boundary scans only
                // accept positions strictly greater than the field's own.
                string educationTrainingLabel = "教育培训";
                string languageLevelLabel = "语言水平";
                string currentStatusLabel = "目前状况";
                string startTimeLabel = "到岗时间";
                string maritalLabel = "婚姻状况";
                string expectedAnnualLabel = "期望年薪";
                string homeAddressLabel = "家庭地址";
                // Like every label here, this phrase only acts as a boundary: any field whose text
                // runs up to it is cut where it begins.
                string complaintLabel = "举报此份简历为保障简历质量";
                string expectedTradeLabel = "期望从事行业";
                string expectedMonthlyLabel = "期望月薪";
                string sexAltLabel = "性別";
                string heightLabel = "身高";
                string companyNatureLabel = "公司性质";
                string workNatureLabel = "工作性质";
                string expectedWagesLabel = "期望薪水";
                string idCardLabel = "身份证号";
                string payRequirementLabel = "薪酬要求";
                string currentWorkLabel = "目前从事工作情况";
                string workResumeLabel = "工作简历";
                string personalSkillsLabel = "个人技能及特长";
                string studyResumeLabel = "学习简历";
                // Not a resume field: registering where this script fragment occurs in the
                // flattened text makes whatever field precedes it stop there instead of running
                // into script text.
                string scriptLabel = "$(function()";
                string currentPositionLabel = "目前从事岗位";
                string registeredPlaceLabel = "户籍所在地";
                string positionTimeLabel = "从事现岗位时间";
                // This and the following colon labels come from structured blocks such as a
                // current-job summary; they feed the current company, current position and current
                // salary reads near the end.
                string companyNameLabel = "公司名称：";
                string heldPositionLabel = "所任职位：";
                string currentPayLabel = "目前薪金：";
                string careerIntentLabel = "职业发展意向：";
                string expectedSiteLabel = "期望地点：";
                string expectedMonthlyPayLabel = "期望月薪：";
                string locationLabel = "所在地：";
                string personalInfoLabel = "个人信息";
                string industryLabel = "所属行业";
                string positionLabel = "职位：";
                string currentPostLabel = "目前岗位：";
                string currentSalaryLabel = "目前薪资：";
                string companyLabel = "公司：";
                string tradeLabel = "行业：";
                string bracketCompanyLabel = "]公司：";
                string workingCompanyLabel = "所在公司：";
                string workDescriptionLabel = "工作描叙：";
                string workPositionLabel = "工作职位：";
                string recentWorkLabel = "最近工作";
                string recommendedLabel = "推荐职位：";
                string workingPlaceLabel = "CurrentWorkingPlace:";
                string dateOfBirthLabel = "DateofBirth：";
                string chineseNameLabel = "中文名：";
                string schoolLabel = "学校：";
                string reportToLabel = "汇报对象";
                string trainingEducationLabel = "教育培训";
                // Finds the first date range made of a year starting with 1 or 2, an optional
                // separator and month, one to three dash-like characters or 至, then a second year
                // and month, such as YYYY.MM-YYYY.MM or YYYY年MM月至YYYY年MM月. Its only use is
                // choosing which 工作经历 heading counts as the start of the work history.
                int dateRangeIndex = info.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);
                // Each label's position is paired with the label in list. The pair is stored even
                // when the label is absent; a negative position never becomes a boundary for a
                // found label, because every scan requires a position greater than the field's
                // own.
                int nameIndex = info.GetMatchIndex(nameLabel, getTxt);
                list.Add(new FlagItem(nameIndex, nameLabel));
                int sexIndex = info.GetMatchIndex(sexLabel, getTxt);
                list.Add(new FlagItem(sexIndex, sexLabel));
                int residenceIndex = info.GetMatchIndex(residenceLabel, getTxt);
                list.Add(new FlagItem(residenceIndex, residenceLabel));
                int workYearsIndex = info.GetMatchIndex(workYearsLabel, getTxt);
                list.Add(new FlagItem(workYearsIndex, workYearsLabel));
                int hukouIndex = info.GetMatchIndex(hukouLabel, getTxt);
                list.Add(new FlagItem(hukouIndex, hukouLabel));
                int annualSalaryIndex = info.GetMatchIndex(annualSalaryLabel, getTxt);
                list.Add(new FlagItem(annualSalaryIndex, annualSalaryLabel));
                int addressIndex = info.GetMatchIndex(addressLabel, getTxt);
                list.Add(new FlagItem(addressIndex, addressLabel));
                int postcodeIndex = info.GetMatchIndex(postcodeLabel, getTxt);
                list.Add(new FlagItem(postcodeIndex, postcodeLabel));
                int mobilePhoneIndex = info.GetMatchIndex(mobilePhoneLabel, getTxt);
                list.Add(new FlagItem(mobilePhoneIndex, mobilePhoneLabel));
                int homePhoneIndex = info.GetMatchIndex(homePhoneLabel, getTxt);
                list.Add(new FlagItem(homePhoneIndex, homePhoneLabel));
                int homepageIndex = info.GetMatchIndex(homepageLabel, getTxt);
                list.Add(new FlagItem(homepageIndex, homepageLabel));
                int companyPhoneIndex = info.GetMatchIndex(companyPhoneLabel, getTxt);
                list.Add(new FlagItem(companyPhoneIndex, companyPhoneLabel));
                int pagerIndex = info.GetMatchIndex(pagerLabel, getTxt);
                list.Add(new FlagItem(pagerIndex, pagerLabel));
                int idTypeIndex = info.GetMatchIndex(idTypeLabel, getTxt);
                list.Add(new FlagItem(idTypeIndex, idTypeLabel));
                int idNumberIndex = info.GetMatchIndex(idNumberLabel, getTxt);
                list.Add(new FlagItem(idNumberIndex, idNumberLabel));
                int graduateSchoolIndex = info.GetMatchIndex(graduateSchoolLabel, getTxt);
                list.Add(new FlagItem(graduateSchoolIndex, graduateSchoolLabel));
                int degreeIndex = info.GetMatchIndex(degreeLabel, getTxt);
                list.Add(new FlagItem(degreeIndex, degreeLabel));
                int contactPhoneIndex = info.GetMatchIndex(contactPhoneLabel, getTxt);
                list.Add(new FlagItem(contactPhoneIndex, contactPhoneLabel));
                int ageIndex = info.GetMatchIndex(ageLabel, getTxt);
                list.Add(new FlagItem(ageIndex, ageLabel));
                int jobTypeIndex = info.GetMatchIndex(jobTypeLabel, getTxt);
                list.Add(new FlagItem(jobTypeIndex, jobTypeLabel));
                int educationLevelIndex = info.GetMatchIndex(educationLevelLabel, getTxt);
                list.Add(new FlagItem(educationLevelIndex, educationLevelLabel));
                int expectedPositionIndex = info.GetMatchIndex(expectedPositionLabel, getTxt);
                list.Add(new FlagItem(expectedPositionIndex, expectedPositionLabel));
                int expectedSalaryIndex = info.GetMatchIndex(expectedSalaryLabel, getTxt);
                list.Add(new FlagItem(expectedSalaryIndex, expectedSalaryLabel));
                int expectedPlaceIndex = info.GetMatchIndex(expectedPlaceLabel, getTxt);
                // When 期望工作地点 is absent, 工作地点： is tried instead and the label variable itself is
                // replaced, so the later read of the expected location skips the five characters
                // of the new label rather than the six of the old one.
                if (expectedPlaceIndex < 0)
                {
                    expectedPlaceLabel = "工作地点：";
                    expectedPlaceIndex = info.GetMatchIndex(expectedPlaceLabel, getTxt);
                }
                list.Add(new FlagItem(expectedPlaceIndex, expectedPlaceLabel));
                int expectedIndustryIndex = info.GetMatchIndex(expectedIndustryLabel, getTxt);
                list.Add(new FlagItem(expectedIndustryIndex, expectedIndustryLabel));
                int titleIndex = info.GetMatchIndex(titleLabel, getTxt);
                list.Add(new FlagItem(titleIndex, titleLabel));
                int emailBoxIndex = info.GetMatchIndex(emailBoxLabel, getTxt);
                list.Add(new FlagItem(emailBoxIndex, emailBoxLabel));
                int phoneIndex = info.GetMatchIndex(phoneLabel, getTxt);
                list.Add(new FlagItem(phoneIndex, phoneLabel));
                int intentIndex = info.GetMatchIndex(intentLabel, getTxt);
                list.Add(new FlagItem(intentIndex, intentLabel));
                int arrivalIndex = info.GetMatchIndex(arrivalLabel, getTxt);
                list.Add(new FlagItem(arrivalIndex, arrivalLabel));
                int birthDateIndex = info.GetMatchIndex(birthDateLabel, getTxt);
                list.Add(new FlagItem(birthDateIndex, birthDateLabel));
                int currentAddressIndex = info.GetMatchIndex(currentAddressLabel, getTxt);
                list.Add(new FlagItem(currentAddressIndex, currentAddressLabel));
                int majorIndex = info.GetMatchIndex(majorLabel, getTxt);
                list.Add(new FlagItem(majorIndex, majorLabel));
                int birthMonthIndex = info.GetMatchIndex(birthMonthLabel, getTxt);
                list.Add(new FlagItem(birthMonthIndex, birthMonthLabel));
                int birthMonthAltIndex = info.GetMatchIndex(birthMonthAltLabel, getTxt);
                list.Add(new FlagItem(birthMonthAltIndex, birthMonthAltLabel));
                // Unlike most labels, 工作经验 is located by its last occurrence, so its boundary
                // entry and the later work-years and work-detail reads all use the final such
                // heading in the text.
                int workExperienceIndex = getTxt.LastIndexOf(workExperienceLabel);
                list.Add(new FlagItem(workExperienceIndex, workExperienceLabel));
                int degreeMajorIndex = info.GetMatchIndex(degreeMajorLabel, getTxt);
                list.Add(new FlagItem(degreeMajorIndex, degreeMajorLabel));
                int eMailIndex = info.GetMatchIndex(eMailLabel, getTxt);
                list.Add(new FlagItem(eMailIndex, eMailLabel));
                int originIndex = info.GetMatchIndex(originLabel, getTxt);
                list.Add(new FlagItem(originIndex, originLabel));
                int politicalIndex = info.GetMatchIndex(politicalLabel, getTxt);
                list.Add(new FlagItem(politicalIndex, politicalLabel));
                int ethnicIndex = info.GetMatchIndex(ethnicLabel, getTxt);
                list.Add(new FlagItem(ethnicIndex, ethnicLabel));
                int collegeIndex = info.GetMatchIndex(collegeLabel, getTxt);
                list.Add(new FlagItem(collegeIndex, collegeLabel));
                int selfEvaluationIndex = info.GetMatchIndex(selfEvaluationLabel, getTxt);
                list.Add(new FlagItem(selfEvaluationIndex, selfEvaluationLabel));
                int educationBackgroundIndex = info.GetMatchIndex(educationBackgroundLabel, getTxt);
                list.Add(new FlagItem(educationBackgroundIndex, educationBackgroundLabel));
                int educationHistoryIndex = info.GetMatchIndex(educationHistoryLabel, getTxt);
                list.Add(new FlagItem(educationHistoryIndex, educationHistoryLabel));
                int projectExperienceIndex = info.GetMatchIndex(projectExperienceLabel, getTxt);
                list.Add(new FlagItem(projectExperienceIndex, projectExperienceLabel));
                int languageIndex = info.GetMatchIndex(languageLabel, getTxt);
                list.Add(new FlagItem(languageIndex, languageLabel));
                int cellphoneIndex = info.GetMatchIndex(cellphoneLabel, getTxt);
                list.Add(new FlagItem(cellphoneIndex, cellphoneLabel));
                // Lowercasing the text lets one search match Email, EMAIL or email; the stored
                // FlagItem value is still the mixed-case Email string, so scans that compare
                // values see that form.
                int emailIndex = getTxt.ToLower().IndexOf("email");
                list.Add(new FlagItem(emailIndex, emailLabel));
                // The same trick finds IT技能 in any letter case.
                int itSkillsIndex = getTxt.ToLower().IndexOf("it技能");
                list.Add(new FlagItem(itSkillsIndex, itSkillsLabel));
                int emailAltIndex = info.GetMatchIndex(emailAltLabel, getTxt);
                list.Add(new FlagItem(emailAltIndex, emailAltLabel));
                int specialtyIndex = info.GetMatchIndex(specialtyLabel, getTxt);
                list.Add(new FlagItem(specialtyIndex, specialtyLabel));
                int nativePlaceIndex = info.GetMatchIndex(nativePlaceLabel, getTxt);
                list.Add(new FlagItem(nativePlaceIndex, nativePlaceLabel));
                int desiredIndustryIndex = info.GetMatchIndex(desiredIndustryLabel, getTxt);
                list.Add(new FlagItem(desiredIndustryIndex, desiredIndustryLabel));
                int targetPlaceIndex = info.GetMatchIndex(targetPlaceLabel, getTxt);
                list.Add(new FlagItem(targetPlaceIndex, targetPlaceLabel));
                int expectedWageIndex = info.GetMatchIndex(expectedWageLabel, getTxt);
                list.Add(new FlagItem(expectedWageIndex, expectedWageLabel));
                int targetFunctionIndex = info.GetMatchIndex(targetFunctionLabel, getTxt);
                list.Add(new FlagItem(targetFunctionIndex, targetFunctionLabel));
                int expectedPayIndex = info.GetMatchIndex(expectedPayLabel, getTxt);
                list.Add(new FlagItem(expectedPayIndex, expectedPayLabel));
                int englishIndex = info.GetMatchIndex(englishLabel, getTxt);
                list.Add(new FlagItem(englishIndex, englishLabel));
                int techSkillsIndex = info.GetMatchIndex(techSkillsLabel, getTxt);
                list.Add(new FlagItem(techSkillsIndex, techSkillsLabel));
                // The work history heading is taken as the last 工作经历 before the first date range,
                // so a heading that directly precedes dated entries wins over an earlier mention.
                // For example, with 工作经历 at 30 and at 120 and the first range at 126, the search
                // in the first 126 characters returns 120. If there is no range, the range sits at
                // position 0, or no heading precedes it, the first match in the whole text is
                // used.
                int workHistoryIndex = -1;
                if (dateRangeIndex > 0)
                {
                    workHistoryIndex = getTxt.Substring(0, dateRangeIndex).LastIndexOf(workHistoryLabel);
                }
                if (workHistoryIndex == -1)
                {
                    workHistoryIndex = info.GetMatchIndex(workHistoryLabel, getTxt);
                }
                list.Add(new FlagItem(workHistoryIndex, workHistoryLabel));
                int birthPlaceIndex = info.GetMatchIndex(birthPlaceLabel, getTxt);
                list.Add(new FlagItem(birthPlaceIndex, birthPlaceLabel));
                int dormPhoneIndex = info.GetMatchIndex(dormPhoneLabel, getTxt);
                list.Add(new FlagItem(dormPhoneIndex, dormPhoneLabel));
                int hukouPlaceIndex = info.GetMatchIndex(hukouPlaceLabel, getTxt);
                list.Add(new FlagItem(hukouPlaceIndex, hukouPlaceLabel));
                int expectedRegionIndex = info.GetMatchIndex(expectedRegionLabel, getTxt);
                list.Add(new FlagItem(expectedRegionIndex, expectedRegionLabel));
                int currentEmployerIndex = info.GetMatchIndex(currentEmployerLabel, getTxt);
                list.Add(new FlagItem(currentEmployerIndex, currentEmployerLabel));
                int personalEvaluationIndex = info.GetMatchIndex(personalEvaluationLabel, getTxt);
                list.Add(new FlagItem(personalEvaluationIndex, personalEvaluationLabel));
                int trainingIndex = info.GetMatchIndex(trainingLabel, getTxt);
                list.Add(new FlagItem(trainingIndex, trainingLabel));
                int projectHistoryIndex = info.GetMatchIndex(projectHistoryLabel, getTxt);
                list.Add(new FlagItem(projectHistoryIndex, projectHistoryLabel));
                int nationalityIndex = info.GetMatchIndex(nationalityLabel, getTxt);
                list.Add(new FlagItem(nationalityIndex, nationalityLabel));
                int qqIndex = info.GetMatchIndex(qqLabel, getTxt);
                list.Add(new FlagItem(qqIndex, qqLabel));
                int expectedOccupationIndex = info.GetMatchIndex(expectedOccupationLabel, getTxt);
                list.Add(new FlagItem(expectedOccupationIndex, expectedOccupationLabel));
                int educationTrainingIndex = info.GetMatchIndex(educationTrainingLabel, getTxt);
                list.Add(new FlagItem(educationTrainingIndex, educationTrainingLabel));
                int languageLevelIndex = info.GetMatchIndex(languageLevelLabel, getTxt);
                list.Add(new FlagItem(languageLevelIndex, languageLevelLabel));
                int currentStatusIndex = info.GetMatchIndex(currentStatusLabel, getTxt);
                list.Add(new FlagItem(currentStatusIndex, currentStatusLabel));
                int startTimeIndex = info.GetMatchIndex(startTimeLabel, getTxt);
                list.Add(new FlagItem(startTimeIndex, startTimeLabel));
                int maritalIndex = info.GetMatchIndex(maritalLabel, getTxt);
                list.Add(new FlagItem(maritalIndex, maritalLabel));
                int expectedAnnualIndex = info.GetMatchIndex(expectedAnnualLabel, getTxt);
                list.Add(new FlagItem(expectedAnnualIndex, expectedAnnualLabel));
                int homeAddressIndex = info.GetMatchIndex(homeAddressLabel, getTxt);
                list.Add(new FlagItem(homeAddressIndex, homeAddressLabel));
                int complaintIndex = info.GetMatchIndex(complaintLabel, getTxt);
                list.Add(new FlagItem(complaintIndex, complaintLabel));
                int expectedTradeIndex = info.GetMatchIndex(expectedTradeLabel, getTxt);
                list.Add(new FlagItem(expectedTradeIndex, expectedTradeLabel));
                int expectedMonthlyIndex = info.GetMatchIndex(expectedMonthlyLabel, getTxt);
                list.Add(new FlagItem(expectedMonthlyIndex, expectedMonthlyLabel));
                int sexAltIndex = info.GetMatchIndex(sexAltLabel, getTxt);
                list.Add(new FlagItem(sexAltIndex, sexAltLabel));
                int heightIndex = info.GetMatchIndex(heightLabel, getTxt);
                list.Add(new FlagItem(heightIndex, heightLabel));
                int companyNatureIndex = info.GetMatchIndex(companyNatureLabel, getTxt);
                list.Add(new FlagItem(companyNatureIndex, companyNatureLabel));
                int workNatureIndex = info.GetMatchIndex(workNatureLabel, getTxt);
                list.Add(new FlagItem(workNatureIndex, workNatureLabel));
                int expectedWagesIndex = info.GetMatchIndex(expectedWagesLabel, getTxt);
                list.Add(new FlagItem(expectedWagesIndex, expectedWagesLabel));
                int idCardIndex = info.GetMatchIndex(idCardLabel, getTxt);
                list.Add(new FlagItem(idCardIndex, idCardLabel));
                int payRequirementIndex = info.GetMatchIndex(payRequirementLabel, getTxt);
                list.Add(new FlagItem(payRequirementIndex, payRequirementLabel));
                int currentWorkIndex = info.GetMatchIndex(currentWorkLabel, getTxt);
                list.Add(new FlagItem(currentWorkIndex, currentWorkLabel));
                int workResumeIndex = info.GetMatchIndex(workResumeLabel, getTxt);
                list.Add(new FlagItem(workResumeIndex, workResumeLabel));
                int personalSkillsIndex = info.GetMatchIndex(personalSkillsLabel, getTxt);
                list.Add(new FlagItem(personalSkillsIndex, personalSkillsLabel));
                int studyResumeIndex = info.GetMatchIndex(studyResumeLabel, getTxt);
                list.Add(new FlagItem(studyResumeIndex, studyResumeLabel));
                // Plain IndexOf is used here because the label's $ and ( would be read as pattern
                // syntax by GetMatchIndex, which receives regular expressions elsewhere in this
                // method.
                int scriptIndex = getTxt.IndexOf(scriptLabel);
                list.Add(new FlagItem(scriptIndex, scriptLabel));
                int currentPositionIndex = info.GetMatchIndex(currentPositionLabel, getTxt);
                list.Add(new FlagItem(currentPositionIndex, currentPositionLabel));
                int registeredPlaceIndex = info.GetMatchIndex(registeredPlaceLabel, getTxt);
                list.Add(new FlagItem(registeredPlaceIndex, registeredPlaceLabel));
                int positionTimeIndex = info.GetMatchIndex(positionTimeLabel, getTxt);
                list.Add(new FlagItem(positionTimeIndex, positionTimeLabel));
                int companyNameIndex = info.GetMatchIndex(companyNameLabel, getTxt);
                list.Add(new FlagItem(companyNameIndex, companyNameLabel));
                int heldPositionIndex = info.GetMatchIndex(heldPositionLabel, getTxt);
                list.Add(new FlagItem(heldPositionIndex, heldPositionLabel));
                int currentPayIndex = info.GetMatchIndex(currentPayLabel, getTxt);
                list.Add(new FlagItem(currentPayIndex, currentPayLabel));
                int careerIntentIndex = info.GetMatchIndex(careerIntentLabel, getTxt);
                list.Add(new FlagItem(careerIntentIndex, careerIntentLabel));
                int expectedSiteIndex = info.GetMatchIndex(expectedSiteLabel, getTxt);
                list.Add(new FlagItem(expectedSiteIndex, expectedSiteLabel));
                int expectedMonthlyPayIndex = info.GetMatchIndex(expectedMonthlyPayLabel, getTxt);
                list.Add(new FlagItem(expectedMonthlyPayIndex, expectedMonthlyPayLabel));
                int locationIndex = info.GetMatchIndex(locationLabel, getTxt);
                list.Add(new FlagItem(locationIndex, locationLabel));
                int personalInfoIndex = info.GetMatchIndex(personalInfoLabel, getTxt);
                list.Add(new FlagItem(personalInfoIndex, personalInfoLabel));
                int industryIndex = info.GetMatchIndex(industryLabel, getTxt);
                list.Add(new FlagItem(industryIndex, industryLabel));
                int currentPostIndex = info.GetMatchIndex(currentPostLabel, getTxt);
                list.Add(new FlagItem(currentPostIndex, currentPostLabel));
                int currentSalaryIndex = info.GetMatchIndex(currentSalaryLabel, getTxt);
                list.Add(new FlagItem(currentSalaryIndex, currentSalaryLabel));
                int companyIndex = info.GetMatchIndex(companyLabel, getTxt);
                list.Add(new FlagItem(companyIndex, companyLabel));
                // 职位： is preferred when it follows 公司：, so a job label belonging to the current
                // company wins over an earlier one. The search runs on the tail that starts at
                // companyIndex and a positive result is shifted back: with 公司： at 200 and 职位：
                // found 15 characters into the tail, positionIndex becomes 215.
                int positionIndex = 0;
                if ((companyIndex > 0) && (companyIndex < getTxt.Length))
                {
                    positionIndex = info.GetMatchIndex(positionLabel, getTxt.Substring(companyIndex, getTxt.Length - companyIndex));
                    if (positionIndex > 0)
                    {
                        positionIndex += companyIndex;
                    }
                    // This entry is added even when the tail search failed, so list can hold two
                    // 职位： entries; the failed one has a non-positive position and never acts as a
                    // boundary for a found label.
                    list.Add(new FlagItem(positionIndex, positionLabel));
                }
                // Falls back to the first 职位： in the whole text when the tail had none, or when
                // 公司： was absent or at position 0.
                if (positionIndex <= 0)
                {
                    positionIndex = info.GetMatchIndex(positionLabel, getTxt);
                    list.Add(new FlagItem(positionIndex, positionLabel));
                }
                int tradeIndex = info.GetMatchIndex(tradeLabel, getTxt);
                list.Add(new FlagItem(tradeIndex, tradeLabel));
                int bracketCompanyIndex = info.GetMatchIndex(bracketCompanyLabel, getTxt);
                list.Add(new FlagItem(bracketCompanyIndex, bracketCompanyLabel));
                int workingCompanyIndex = info.GetMatchIndex(workingCompanyLabel, getTxt);
                list.Add(new FlagItem(workingCompanyIndex, workingCompanyLabel));
                int workDescriptionIndex = info.GetMatchIndex(workDescriptionLabel, getTxt);
                list.Add(new FlagItem(workDescriptionIndex, workDescriptionLabel));
                int workPositionIndex = info.GetMatchIndex(workPositionLabel, getTxt);
                list.Add(new FlagItem(workPositionIndex, workPositionLabel));
                int recentWorkIndex = info.GetMatchIndex(recentWorkLabel, getTxt);
                list.Add(new FlagItem(recentWorkIndex, recentWorkLabel));
                int recommendedIndex = info.GetMatchIndex(recommendedLabel, getTxt);
                list.Add(new FlagItem(recommendedIndex, recommendedLabel));
                int workingPlaceIndex = info.GetMatchIndex(workingPlaceLabel, getTxt);
                list.Add(new FlagItem(workingPlaceIndex, workingPlaceLabel));
                int dateOfBirthIndex = info.GetMatchIndex(dateOfBirthLabel, getTxt);
                list.Add(new FlagItem(dateOfBirthIndex, dateOfBirthLabel));
                int chineseNameIndex = info.GetMatchIndex(chineseNameLabel, getTxt);
                list.Add(new FlagItem(chineseNameIndex, chineseNameLabel));
                int schoolIndex = info.GetMatchIndex(schoolLabel, getTxt);
                list.Add(new FlagItem(schoolIndex, schoolLabel));
                int reportToIndex = info.GetMatchIndex(reportToLabel, getTxt);
                list.Add(new FlagItem(reportToIndex, reportToLabel));
                int trainingEducationIndex = info.GetMatchIndex(trainingEducationLabel, getTxt);
                list.Add(new FlagItem(trainingEducationIndex, trainingEducationLabel));
                // Sex is the first of 男 and 女 past position 0. 先生 and 小姐 are checked only when
                // neither character is present.
                string maleLabel = "男";
                string femaleLabel = "女";
                int maleIndex = info.GetMatchIndex(maleLabel, getTxt);
                int femaleIndex = info.GetMatchIndex(femaleLabel, getTxt);
                string sex = "";
                // For example, 男 at 40 and 女 at 95 give 男; 男 at 0 and 女 at 95 give 女, because a
                // hit at position 0 does not count.
                if (maleIndex > 0 && (femaleIndex <= 0 || maleIndex < femaleIndex))
                {
                    sex = maleLabel;
                }
                else if (femaleIndex > 0)
                {
                    sex = femaleLabel;
                }
                else if (info.GetMatchIndex("先生", getTxt) > 0)
                {
                    sex = "男";
                }
                else if (info.GetMatchIndex("小姐", getTxt) > 0)
                {
                    sex = "女";
                }
                // These three variables are reused by every pattern match below, and each match
                // overwrites them, so a value read from groups always belongs to the most recent
                // Match call. A failed match yields an empty groups[0].Value, which is the miss
                // test used throughout.
                Regex regex = null;
                Match match = null;
                GroupCollection groups = null;
                // workText is the remaining work section, consumed one entry at a time by the loop
                // below; allWorkText keeps the whole section for the current-company fallback near
                // the end.
                string workText = "";
                string allWorkText = "";
                // The whole work-history split sits in this try, so an exception while locating
                // sections leaves alWork as it stood and the method carries on with education.
                try
                {
                    // The start of the work section comes from a chain of heading forms, each
                    // tried only when the earlier ones missed: the heading followed directly by a
                    // year, an English subheading, a colon and a year, any text and then a year,
                    // and finally any YYYY-至今 range. The section is only used below when its start
                    // is greater than zero.
                    int workSectionIndex = info.GetMatchIndex("工作经验[0-9]{4}", getTxt);
                    if (workSectionIndex < 0)
                    {
                        workSectionIndex = info.GetMatchIndex("工作经历[0-9]{4}", getTxt);
                        if (workSectionIndex < 1)
                        {
                            workSectionIndex = info.GetMatchIndex("工作经验WorkingExperience", getTxt);
                        }
                    }
                    if (workSectionIndex < 0)
                    {
                        workSectionIndex = info.GetMatchIndex("工作经历：[0-9]{4}", getTxt);
                        if (workSectionIndex < 1)
                        {
                            workSectionIndex = info.GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                        }
                    }
                    if (workSectionIndex < 0)
                    {
                        workSectionIndex = info.GetMatchIndex("[0-9]{4}\\-至今", getTxt);
                    }
                    // The project section start only serves as a possible end of the work section.
                    // Forms tried are the heading plus a year, an English subheading, the heading
                    // plus a character, a dash and a character, a 时间： field, and 项目经历： plus a
                    // year.
                    int projectSectionIndex = info.GetMatchIndex("项目经验[0-9]{4}", getTxt);
                    if (projectSectionIndex < 0)
                    {
                        projectSectionIndex = info.GetMatchIndex("项目经验ProjectExperience", getTxt);
                        if (projectSectionIndex < 0)
                        {
                            projectSectionIndex = info.GetMatchIndex("项目经验.-.", getTxt);
                        }
                        if (projectSectionIndex < 0)
                        {
                            projectSectionIndex = info.GetMatchIndex("项目经验时间：[0-9]{4}", getTxt);
                        }
                        if (projectSectionIndex < 0)
                        {
                            projectSectionIndex = info.GetMatchIndex("项目经历：[0-9]{4}", getTxt);
                        }
                    }
                    // The education section start serves the same purpose. A bare 教育经历 is accepted
                    // as the third form, and 教育及培训 or 教育培训： followed by a year are tried after
                    // that.
                    int educationSectionIndex = info.GetMatchIndex("教育背景[0-9]{4}", getTxt);
                    if (educationSectionIndex < 0)
                    {
                        educationSectionIndex = info.GetMatchIndex("教育经历[0-9]{4}", getTxt);
                        if (educationSectionIndex < 0)
                        {
                            educationSectionIndex = info.GetMatchIndex("教育经历", getTxt);
                        }
                    }
                    if (educationSectionIndex < 0)
                    {
                        educationSectionIndex = info.GetMatchIndex("教育经历：[0-9]{4}", getTxt);
                        if (educationSectionIndex < 0)
                        {
                            educationSectionIndex = info.GetMatchIndex("教育及培训[0-9]{4}", getTxt);
                        }
                        if (educationSectionIndex < 0)
                        {
                            educationSectionIndex = info.GetMatchIndex("教育培训：[0-9]{4}", getTxt);
                        }
                    }
                    // These two headings are the last section ends considered, and only when they
                    // lie after the work start.
                    int languageSectionIndex = info.GetMatchIndex("语言能力", getTxt);
                    int evaluationSectionIndex = info.GetMatchIndex("自我评价", getTxt);
                    // The work text starts four characters past the section start, which skips a
                    // four-character heading such as 工作经验, and ends at the first following section
                    // in the order project, education, language, self-evaluation. For example, a
                    // work start at 100 and a project start at 400 give Substring(104, 296). A gap
                    // of more than four characters is required so the slice is never empty or
                    // negative.
                    if ((workSectionIndex > 0) && (projectSectionIndex > 0) && ((projectSectionIndex - workSectionIndex) > 4))
                    {
                        workText = getTxt.Substring(workSectionIndex + 4, (projectSectionIndex - workSectionIndex) - 4);
                    }
                    else if ((workSectionIndex > 0) && (educationSectionIndex > 0) && ((educationSectionIndex - workSectionIndex) > 4))
                    {
                        workText = getTxt.Substring(workSectionIndex + 4, (educationSectionIndex - workSectionIndex) - 4);
                    }
                    else if ((workSectionIndex > 0) && (languageSectionIndex > 0) && (languageSectionIndex > workSectionIndex) && ((languageSectionIndex - workSectionIndex) > 4))
                    {
                        workText = getTxt.Substring(workSectionIndex + 4, (languageSectionIndex - workSectionIndex) - 4);
                    }
                    else if ((workSectionIndex > 0) && (evaluationSectionIndex > 0) && (evaluationSectionIndex > workSectionIndex) && ((evaluationSectionIndex - workSectionIndex) > 4))
                    {
                        workText = getTxt.Substring(workSectionIndex + 4, (evaluationSectionIndex - workSectionIndex) - 4);
                    }
                    else if ((workSectionIndex > 0) && (getTxt.Length > (workSectionIndex + 10)))
                    {
                        // With no later section, the rest of the text is taken, but only when more
                        // than ten characters follow the start.
                        workText = getTxt.Substring(workSectionIndex + 4, getTxt.Length - workSectionIndex - 4);
                    }
                    // A leading half- or full-width colon left behind the heading is dropped, so
                    // the first entry begins with its date.
                    if (workText.Trim() != "")
                    {
                        workText = workText.Trim();
                        if ((workText.Trim().IndexOf("：") == 0) || (workText.Trim().IndexOf(":") == 0))
                        {
                            workText = workText.Substring(1, workText.Length - 1);
                        }
                    }
                    // Saved before the loop consumes workText, so the current-company fallback can
                    // still search the full section.
                    allWorkText = workText;
                    // alWork is an instance list that other methods of the class also read; it is
                    // replaced here, so entries from an earlier call are discarded only once
                    // execution reaches this line.
                    alWork = new ArrayList();
                    int loopCount = 0;
                    // Each pass cuts one entry off the front of workText, from its start to just
                    // before the next date that opens an entry, and turns that chunk into a TWork.
                    // The loop ends when no text remains, after twenty passes, or on any
                    // exception.
                    while ((workSectionIndex > 0) && (workText.Length > 0))
                    {
                        try
                        {
                            loopCount++;
                            if (loopCount > 20)
                            {
                                break;
                            }
                            string dateText = "";
                            ArrayList itemFlags = new ArrayList();
                            TWork item = new TWork();
                            // The search skips the first character of workText so the date that
                            // opens the current entry is not found again; the returned position is
                            // relative to that shorter string, hence the +1 when cutting. Formats
                            // run from the most specific, such as YYYY年M月--, down to the loose
                            // YYYY-YYYY.
                            int nextDateIndex = info.GetMatchIndex("[0-9]{4}年[0-9]{1,2}月\\-\\-", workText.Substring(1, workText.Length - 1));
                            if (nextDateIndex < 0)
                            {
                                nextDateIndex = info.GetMatchIndex("[0-9]{4}\\.[0-9]{1,2}\\-", workText.Substring(1, workText.Length - 1));
                            }
                            if (nextDateIndex < 0)
                            {
                                nextDateIndex = info.GetMatchIndex("[0-9]{4}\\/[0-9]{1,2}\\-\\-", workText.Substring(1, workText.Length - 1));
                            }
                            if (nextDateIndex < 0)
                            {
                                nextDateIndex = info.GetMatchIndex("[0-9]{4}\\/[0-9]{1,2}\\-", workText.Substring(1, workText.Length - 1));
                            }
                            if (nextDateIndex < 0)
                            {
                                nextDateIndex = info.GetMatchIndex("[0-9]{4}年[0-9]{1,2}月\\-", workText.Substring(1, workText.Length - 1));
                            }
                            if (nextDateIndex < 0)
                            {
                                nextDateIndex = info.GetMatchIndex("[0-9]{4}年[0-9]{1,2}月–", workText.Substring(1, workText.Length - 1));
                            }
                            if (nextDateIndex < 0)
                            {
                                nextDateIndex = info.GetMatchIndex("[0-9]{4}年[0-9]{1,2}月—", workText.Substring(1, workText.Length - 1));
                            }
                            if (nextDateIndex < 0)
                            {
                                nextDateIndex = info.GetMatchIndex("[0-9]{4}\\.[0-9]{1,2}—", workText.Substring(1, workText.Length - 1));
                            }
                            if (nextDateIndex < 0)
                            {
                                nextDateIndex = info.GetMatchIndex("[0-9]{4}年[0-9]{1,2}月至", workText.Substring(1, workText.Length - 1));
                            }
                            if (nextDateIndex < 0)
                            {
                                nextDateIndex = info.GetMatchIndex("[0-9]{4}\\-[0-9]{4}", workText.Substring(1, workText.Length - 1));
                            }
                            string strsourceWork = "";
                            // For example, if the next date is found at 149 in the shortened
                            // string, the current chunk is the first 150 characters and workText
                            // continues from character 150. A result of 0 counts as no next date,
                            // and the whole remainder becomes the last entry.
                            if (nextDateIndex > 0)
                            {
                                strsourceWork = workText.Substring(0, nextDateIndex + 1);
                                workText = workText.Substring(nextDateIndex + 1, (workText.Length - nextDateIndex) - 1);
                            }
                            else
                            {
                                strsourceWork = workText;
                                workText = "";
                            }
                            // Open-ended ranges that end in 至今 are tried first, one separator
                            // style at a time, each only when the previous pattern missed, so an
                            // entry still in progress gets 至今 as its end.
                            regex = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今");
                            match = regex.Match(strsourceWork);
                            groups = match.Groups;
                            if (groups[0].Value == "")
                            {
                                regex = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今");
                                match = regex.Match(strsourceWork);
                                groups = match.Groups;
                                if (groups[0].Value == "")
                                {
                                    regex = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今");
                                    match = regex.Match(strsourceWork);
                                    groups = match.Groups;
                                    if (groups[0].Value == "")
                                    {
                                        regex = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-至今");
                                        match = regex.Match(strsourceWork);
                                        groups = match.Groups;
                                        if (groups[0].Value == "")
                                        {
                                            regex = new Regex("[0-9]{4}\\.[0-9]{1,2}–至今");
                                            match = regex.Match(strsourceWork);
                                            groups = match.Groups;
                                            if (groups[0].Value == "")
                                            {
                                                regex = new Regex("[0-9]{4}年[0-9]{1,2}月\\-至今");
                                                match = regex.Match(strsourceWork);
                                                groups = match.Groups;
                                                if (groups[0].Value == "")
                                                {
                                                    regex = new Regex("[0-9]{4}年[0-9]{1,2}月–至今");
                                                    match = regex.Match(strsourceWork);
                                                    groups = match.Groups;
                                                    if (groups[0].Value == "")
                                                    {
                                                        regex = new Regex("[0-9]{4}\\.[0-9]{1,2}—至今");
                                                        match = regex.Match(strsourceWork);
                                                        groups = match.Groups;
                                                        if (groups[0].Value == "")
                                                        {
                                                            regex = new Regex("[0-9]{4}年[0-9]{1,2}月–至今");
                                                            match = regex.Match(strsourceWork);
                                                            groups = match.Groups;
                                                            if (groups[0].Value == "")
                                                            {
                                                                regex = new Regex("[0-9]{4}年[0-9]{1,2}月—至今");
                                                                match = regex.Match(strsourceWork);
                                                                groups = match.Groups;
                                                                if (groups[0].Value == "")
                                                                {
                                                                    regex = new Regex("[0-9]{4}年[0-9]{1,2}月——至今");
                                                                    match = regex.Match(strsourceWork);
                                                                    groups = match.Groups;
                                                                    if (groups[0].Value == "")
                                                                    {
                                                                        regex = new Regex("[0-9]{4}年[0-9]{1,2}月至今");
                                                                        match = regex.Match(strsourceWork);
                                                                        groups = match.Groups;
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
                            // datePlaceholder and dateIndex record where the matched date sits in
                            // the chunk and how long it is, so the company header can be read from
                            // just after it. dateIndex stays 0 when no date matched.
                            string datePlaceholder = "";
                            int dateIndex = 0;
                            // Without a 至今 match, closed ranges are tried with the same separator
                            // styles, ending with the bare YYYY-YYYY form.
                            if (groups[0].Value == "")
                            {
                                regex = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月");
                                match = regex.Match(strsourceWork);
                                groups = match.Groups;
                                if (groups[0].Value == "")
                                {
                                    regex = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-[0-9]{4}\\.[0-9]{1,2}");
                                    match = regex.Match(strsourceWork);
                                    groups = match.Groups;
                                    if (groups[0].Value == "")
                                    {
                                        regex = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-[0-9]{4}\\/[0-9]{1,2}");
                                        match = regex.Match(strsourceWork);
                                        groups = match.Groups;
                                        if (groups[0].Value == "")
                                        {
                                            regex = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-[0-9]{4}\\/[0-9]{1,2}");
                                            match = regex.Match(strsourceWork);
                                            groups = match.Groups;
                                            if (groups[0].Value == "")
                                            {
                                                regex = new Regex("[0-9]{4}年[0-9]{1,2}月\\-[0-9]{4}年[0-9]{1,2}月");
                                                match = regex.Match(strsourceWork);
                                                groups = match.Groups;
                                                if (groups[0].Value == "")
                                                {
                                                    regex = new Regex("[0-9]{4}\\.[0-9]{1,2}—[0-9]{4}\\.[0-9]{1,2}");
                                                    match = regex.Match(strsourceWork);
                                                    groups = match.Groups;
                                                    if (groups[0].Value == "")
                                                    {
                                                        regex = new Regex("[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月");
                                                        match = regex.Match(strsourceWork);
                                                        groups = match.Groups;
                                                        if (groups[0].Value == "")
                                                        {
                                                            regex = new Regex("[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月");
                                                            match = regex.Match(strsourceWork);
                                                            groups = match.Groups;
                                                            if (groups[0].Value == "")
                                                            {
                                                                regex = new Regex("[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月");
                                                                match = regex.Match(strsourceWork);
                                                                groups = match.Groups;
                                                                if (groups[0].Value == "")
                                                                {
                                                                    regex = new Regex("[0-9]{4}年[0-9]{1,2}月至[0-9]{4}年[0-9]{1,2}月");
                                                                    match = regex.Match(strsourceWork);
                                                                    groups = match.Groups;
                                                                    if (groups[0].Value == "")
                                                                    {
                                                                        regex = new Regex("[0-9]{4}\\-[0-9]{4}");
                                                                        match = regex.Match(strsourceWork);
                                                                        groups = match.Groups;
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
                                if (groups[0].Value != "")
                                {
                                    // The separator is located with -- ahead of -, so a double
                                    // dash is split as one separator, then the long and short
                                    // dashes. For YYYY.MM-YYYY.MM the dash is at 7, strBegin is
                                    // the first seven characters and strEnd is the rest with every
                                    // dash form removed.
                                    int separatorIndex = groups[0].Value.IndexOf("--");
                                    if (separatorIndex < 0)
                                    {
                                        separatorIndex = groups[0].Value.IndexOf("-");
                                    }
                                    if (separatorIndex < 0)
                                    {
                                        separatorIndex = groups[0].Value.IndexOf("—");
                                    }
                                    if (separatorIndex < 0)
                                    {
                                        separatorIndex = groups[0].Value.IndexOf("–");
                                    }
                                    // 至 only serves as a separator when the match has no 至今, so an
                                    // open-ended date is not split inside that word.
                                    if ((separatorIndex < 0) && (groups[0].Value.IndexOf("至今") < 0))
                                    {
                                        separatorIndex = groups[0].Value.IndexOf("至");
                                    }
                                    item.strBegin = groups[0].Value.Substring(0, separatorIndex);
                                    item.strEnd = groups[0].Value.Substring(separatorIndex, groups[0].Value.Length - separatorIndex).Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "");
                                    // A 至 left in the end date is removed, unless the end is 至今.
                                    if ((item.strEnd.Trim() != "") && (item.strEnd.IndexOf("至今") < 0))
                                    {
                                        item.strEnd = item.strEnd.Replace("至", "");
                                    }
                                    // Only the length of this string matters: it is the skip width
                                    // past the date, and it also becomes the FlagItem value.
                                    // Substring truncates it to the length of the matched date, so
                                    // the skip equals that length.
                                    datePlaceholder = "2011年04月--2011年04月----".Substring(0, groups[0].Value.Length);
                                    dateIndex = groups[0].Index;
                                    // The date is registered among the entry's labels, so it also
                                    // ends any entry-label value that precedes it in the chunk.
                                    itemFlags.Add(new FlagItem(dateIndex, datePlaceholder));
                                }
                            }
                            else
                            {
                                // For an open-ended match the begin is everything before the
                                // separator and the end is fixed to 至今; when no separator is found
                                // past position 0, strBegin and strEnd keep the values TWork
                                // started them with.
                                int separatorIndex = groups[0].Value.IndexOf("--");
                                if (separatorIndex < 0)
                                {
                                    separatorIndex = groups[0].Value.IndexOf("-");
                                }
                                if (separatorIndex < 0)
                                {
                                    separatorIndex = groups[0].Value.IndexOf("–");
                                }
                                if (separatorIndex < 0)
                                {
                                    separatorIndex = groups[0].Value.IndexOf("—");
                                }
                                if (separatorIndex < 0)
                                {
                                    separatorIndex = groups[0].Value.IndexOf("至");
                                }
                                if (separatorIndex > 0)
                                {
                                    item.strBegin = groups[0].Value.Substring(0, separatorIndex);
                                    item.strEnd = "至今";
                                }
                                datePlaceholder = "2011年04月--至今-----".Substring(0, groups[0].Value.Length);
                                dateIndex = groups[0].Index;
                                itemFlags.Add(new FlagItem(dateIndex, datePlaceholder));
                            }
                            try
                            {
                                // dateText keeps the matched range so it can be removed from a
                                // short company header further down.
                                if (!Convert.IsDBNull(groups[0].Value) && (groups[0].Value != null))
                                {
                                    dateText = groups[0].Value;
                                }
                            }
                            catch (Exception)
                            {
                            }
                            try
                            {
                                // When this chunk has the same begin and end as an entry already
                                // in alWork, its text is appended to that entry's detail and the
                                // entry is moved to the end of the list; only the first such entry
                                // is touched. The current chunk itself still goes through every
                                // step below, so it may be added as well.
                                if ((item.strBegin.Trim() != "") && (item.strEnd.Trim() != ""))
                                {
                                    for (int i = 0; i < alWork.Count; i++)
                                    {
                                        TWork existing = (TWork) alWork[i];
                                        if ((existing.strBegin == item.strBegin) && (existing.strEnd == item.strEnd))
                                        {
                                            alWork.RemoveAt(i);
                                            // Line breaks go after sentence ends and semicolons
                                            // and around field labels, so the appended detail
                                            // reads as separate lines.
                                            existing.strDetail = existing.strDetail + strsourceWork.Replace("。", "。\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司介绍：", "公司介绍：\r\n").Replace("所属行业：", "所属行业：\r\n").Replace("公司性质：", "公司性质：\r\n").Replace("公司规模：", "公司规模：\r\n").Replace("职位类别：", "职位类别：\r\n").Replace("汇报对象：", "汇报对象：\r\n").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "职位月薪（税前）：\r\n").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "职责描述：\r\n").Replace("工作业绩及成果：", "工作业绩及成果：\r\n");
                                            // An entry without a title gets one from its detail:
                                            // the first run of letters or CJK characters ending in
                                            // a YYYY.M date, with the date and 未填写 removed.
                                            if ((existing.strTitle.Trim() == "") && (existing.strDetail.Trim() != ""))
                                            {
                                                regex = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[0-9]{4}\\.[0-9]{1,2}");
                                                match = regex.Match(existing.strDetail.Trim());
                                                groups = match.Groups;
                                                if (groups[0].Value != "")
                                                {
                                                    existing.strTitle = groups[0].Value;
                                                    regex = new Regex("[0-9]{4}\\.[0-9]{1,2}");
                                                    match = regex.Match(existing.strTitle.Trim());
                                                    groups = match.Groups;
                                                    if (groups[0].Value.Trim() != "")
                                                    {
                                                        existing.strTitle = existing.strTitle.Replace(groups[0].Value.Trim(), "").Replace("未填写", "");
                                                        if (existing.strTitle.Trim() != "")
                                                        {
                                                            // When a known title appears after position 0 of
                                                            // that run, the title is reduced to it. Longer forms
                                                            // are checked before shorter ones they contain, such
                                                            // as 集团副总裁 before 副总裁 before 总裁 and 副总工程师 before
                                                            // 总工程师 before 工程师, so the most specific one wins; a
                                                            // title starting at position 0 is left as it is.
                                                            if (existing.strTitle.IndexOf("集团副总裁") > 0)
                                                            {
                                                                existing.strTitle = "集团副总裁";
                                                            }
                                                            else if (existing.strTitle.IndexOf("副总经理") > 0)
                                                            {
                                                                existing.strTitle = "副总经理";
                                                            }
                                                            else if (existing.strTitle.IndexOf("高级财务经理") > 0)
                                                            {
                                                                existing.strTitle = "高级财务经理";
                                                            }
                                                            else if (existing.strTitle.IndexOf("财务经理") > 0)
                                                            {
                                                                existing.strTitle = "财务经理";
                                                            }
                                                            else if (existing.strTitle.IndexOf("财务总监") > 0)
                                                            {
                                                                existing.strTitle = "财务总监";
                                                            }
                                                            else if (existing.strTitle.IndexOf("首席财务官") > 0)
                                                            {
                                                                existing.strTitle = "首席财务官";
                                                            }
                                                            else if (existing.strTitle.IndexOf("执行董事") > 0)
                                                            {
                                                                existing.strTitle = "执行董事";
                                                            }
                                                            else if (existing.strTitle.IndexOf("院长") > 0)
                                                            {
                                                                existing.strTitle = "院长";
                                                            }
                                                            else if (existing.strTitle.IndexOf("总经理") > 0)
                                                            {
                                                                existing.strTitle = "总经理";
                                                            }
                                                            else if (existing.strTitle.IndexOf("部长") > 0)
                                                            {
                                                                existing.strTitle = "部长";
                                                            }
                                                            else if (existing.strTitle.IndexOf("副总工程师") > 0)
                                                            {
                                                                existing.strTitle = "副总工程师";
                                                            }
                                                            else if (existing.strTitle.IndexOf("总工程师") > 0)
                                                            {
                                                                existing.strTitle = "总工程师";
                                                            }
                                                            else if (existing.strTitle.IndexOf("工程师") > 0)
                                                            {
                                                                existing.strTitle = "工程师";
                                                            }
                                                            else if (existing.strTitle.IndexOf("总监") > 0)
                                                            {
                                                                existing.strTitle = "总监";
                                                            }
                                                            else if (existing.strTitle.IndexOf("经理") > 0)
                                                            {
                                                                existing.strTitle = "经理";
                                                            }
                                                            else if (existing.strTitle.IndexOf("副总裁") > 0)
                                                            {
                                                                existing.strTitle = "副总裁";
                                                            }
                                                            else if (existing.strTitle.IndexOf("总裁") > 0)
                                                            {
                                                                existing.strTitle = "总裁";
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // The merged entry is re-added at the end of alWork
                                            // and the search stops, so later duplicates of the
                                            // same range are not touched by this chunk.
                                            alWork.Add(existing);
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                            // Entry-level labels are found with plain IndexOf in the chunk, not in
                            // getTxt, so their positions are relative to strsourceWork. Each is
                            // recorded in itemFlags, even when absent, and itemFlags plays the
                            // role list plays for the whole text: a value runs from its label to
                            // the next recorded entry label.
                            string entryIntroLabel = "公司介绍：";
                            int entryIntroIndex = strsourceWork.IndexOf(entryIntroLabel);
                            itemFlags.Add(new FlagItem(entryIntroIndex, entryIntroLabel));
                            string entrySectorLabel = "所属行业：";
                            int entrySectorIndex = strsourceWork.IndexOf(entrySectorLabel);
                            itemFlags.Add(new FlagItem(entrySectorIndex, entrySectorLabel));
                            string entryNatureLabel = "公司性质：";
                            int entryNatureIndex = strsourceWork.IndexOf(entryNatureLabel);
                            itemFlags.Add(new FlagItem(entryNatureIndex, entryNatureLabel));
                            string entryScaleLabel = "公司规模：";
                            int entryScaleIndex = strsourceWork.IndexOf(entryScaleLabel);
                            itemFlags.Add(new FlagItem(entryScaleIndex, entryScaleLabel));
                            string entryCategoryLabel = "职位类别：";
                            int entryCategoryIndex = strsourceWork.IndexOf(entryCategoryLabel);
                            itemFlags.Add(new FlagItem(entryCategoryIndex, entryCategoryLabel));
                            string entryReportLabel = "汇报对象：";
                            int entryReportIndex = strsourceWork.IndexOf(entryReportLabel);
                            itemFlags.Add(new FlagItem(entryReportIndex, entryReportLabel));
                            string entryStaffLabel = "下属人数：";
                            int entryStaffIndex = strsourceWork.IndexOf(entryStaffLabel);
                            itemFlags.Add(new FlagItem(entryStaffIndex, entryStaffLabel));
                            // The pre-tax salary label falls back to 税前月薪： when the longer form is
                            // absent, and the variable keeps whichever label was used, so the
                            // registered entry matches the text.
                            string entrySalaryLabel = "职位月薪（税前）：";
                            int entrySalaryIndex = strsourceWork.IndexOf(entrySalaryLabel);
                            if (entrySalaryIndex < 0)
                            {
                                entrySalaryLabel = "税前月薪：";
                                entrySalaryIndex = strsourceWork.IndexOf(entrySalaryLabel);
                            }
                            itemFlags.Add(new FlagItem(entrySalaryIndex, entrySalaryLabel));
                            string entryPlaceLabel = "工作地点：";
                            int entryPlaceIndex = strsourceWork.IndexOf(entryPlaceLabel);
                            itemFlags.Add(new FlagItem(entryPlaceIndex, entryPlaceLabel));
                            // The duty description label falls back to 职位描述： in the same way.
                            string entryDutyLabel = "职责描述：";
                            int entryDutyIndex = strsourceWork.IndexOf(entryDutyLabel);
                            if (entryDutyIndex < 0)
                            {
                                entryDutyLabel = "职位描述：";
                                entryDutyIndex = strsourceWork.IndexOf(entryDutyLabel);
                            }
                            itemFlags.Add(new FlagItem(entryDutyIndex, entryDutyLabel));
                            string entryAchievementLabel = "工作业绩及成果：";
                            int entryAchievementIndex = strsourceWork.IndexOf(entryAchievementLabel);
                            itemFlags.Add(new FlagItem(entryAchievementIndex, entryAchievementLabel));
                            string entryMonthlyLabel = "月薪：";
                            int entryMonthlyIndex = strsourceWork.IndexOf(entryMonthlyLabel);
                            itemFlags.Add(new FlagItem(entryMonthlyIndex, entryMonthlyLabel));
                            string entryEnterpriseLabel = "企业性质：";
                            int entryEnterpriseIndex = strsourceWork.IndexOf(entryEnterpriseLabel);
                            itemFlags.Add(new FlagItem(entryEnterpriseIndex, entryEnterpriseLabel));
                            string entryDescLabel = "工作描述：";
                            int entryDescIndex = strsourceWork.IndexOf(entryDescLabel);
                            itemFlags.Add(new FlagItem(entryDescIndex, entryDescLabel));
                            string entryCompanyDescLabel = "公司描述：";
                            int entryCompanyDescIndex = strsourceWork.IndexOf(entryCompanyDescLabel);
                            itemFlags.Add(new FlagItem(entryCompanyDescIndex, entryCompanyDescLabel));
                            string entryCompanyTradeLabel = "公司行业：";
                            int entryCompanyTradeIndex = strsourceWork.IndexOf(entryCompanyTradeLabel);
                            itemFlags.Add(new FlagItem(entryCompanyTradeIndex, entryCompanyTradeLabel));
                            string entryResponsibilityLabel = "工作职责：";
                            int entryResponsibilityIndex = strsourceWork.IndexOf(entryResponsibilityLabel);
                            itemFlags.Add(new FlagItem(entryResponsibilityIndex, entryResponsibilityLabel));
                            // 担任职务： is preferred when it occurs past position 0. 职务： is its tail,
                            // so the plain search would otherwise land two characters inside it
                            // and the value would be read from the wrong place.
                            string entryOfficeLabel = "职务：";
                            int entryOfficeIndex = strsourceWork.IndexOf(entryOfficeLabel);
                            if (strsourceWork.IndexOf("担任职务：") > 0)
                            {
                                entryOfficeLabel = "担任职务：";
                                entryOfficeIndex = strsourceWork.IndexOf(entryOfficeLabel);
                            }
                            itemFlags.Add(new FlagItem(entryOfficeIndex, entryOfficeLabel));
                            // 所任职位： is tried first because 职位： is its tail; only when it is absent
                            // does the shorter label take its place.
                            string entryPositionLabel = "所任职位：";
                            int entryPositionIndex = strsourceWork.IndexOf(entryPositionLabel);
                            if (entryPositionIndex < 0)
                            {
                                entryPositionLabel = "职位：";
                                entryPositionIndex = strsourceWork.IndexOf(entryPositionLabel);
                            }
                            itemFlags.Add(new FlagItem(entryPositionIndex, entryPositionLabel));
                            // The short 规模: form with an ASCII colon is only looked for and
                            // registered when 公司规模： is absent.
                            if (entryScaleIndex < 0)
                            {
                                string entryScaleAltLabel = "规模:";
                                int entryScaleAltIndex = strsourceWork.IndexOf(entryScaleAltLabel);
                                itemFlags.Add(new FlagItem(entryScaleAltIndex, entryScaleAltLabel));
                            }
                            // 所属部门： is registered when found past position 0; otherwise 部门：, which
                            // is its tail, is registered whether found or not.
                            string entryDepartmentLabel = "所属部门：";
                            int entryDepartmentIndex = strsourceWork.IndexOf(entryDepartmentLabel);
                            if (entryDepartmentIndex > 0)
                            {
                                itemFlags.Add(new FlagItem(entryDepartmentIndex, entryDepartmentLabel));
                            }
                            else
                            {
                                entryDepartmentLabel = "部门：";
                                entryDepartmentIndex = strsourceWork.IndexOf(entryDepartmentLabel);
                                itemFlags.Add(new FlagItem(entryDepartmentIndex, entryDepartmentLabel));
                            }
                            string entryBriefLabel = "简介：";
                            int entryBriefIndex = strsourceWork.IndexOf(entryBriefLabel);
                            itemFlags.Add(new FlagItem(entryBriefIndex, entryBriefLabel));
                            string entryMainDutyLabel = "主要职责：";
                            int entryMainDutyIndex = strsourceWork.IndexOf(entryMainDutyLabel);
                            itemFlags.Add(new FlagItem(entryMainDutyIndex, entryMainDutyLabel));
                            string entryClassLabel = "职位分类：";
                            int entryClassIndex = strsourceWork.IndexOf(entryClassLabel);
                            itemFlags.Add(new FlagItem(entryClassIndex, entryClassLabel));
                            string entryLeaveLabel = "离职原因：";
                            int entryLeaveIndex = strsourceWork.IndexOf(entryLeaveLabel);
                            itemFlags.Add(new FlagItem(entryLeaveIndex, entryLeaveLabel));
                            // dateIndex is 0 or more here, so this block runs for every chunk;
                            // with no date matched it reads from position 0 with a zero skip. The
                            // header is the text after the date up to the nearest entry label.
                            if (dateIndex >= 0)
                            {
                                // 1,000,000 marks that no label has been found after the date yet;
                                // every scan in this method uses the same marker.
                                int nextIndex = 0xf4240;
                                foreach (FlagItem flag in itemFlags)
                                {
                                    if ((flag.Index > dateIndex) && (flag.Index < nextIndex))
                                    {
                                        nextIndex = flag.Index;
                                    }
                                }
                                // When no entry label follows the date, nextIndex stays at
                                // 1,000,000 and the computed length exceeds any chunk shorter than
                                // that, so no header is read.
                                if (((nextIndex - dateIndex) - datePlaceholder.Length) < strsourceWork.Length)
                                {
                                    // Colons and 公司名称 are removed from the header. If it holds a
                                    // pipe, the part before it is the company and the part after,
                                    // cut at its last full-width opening bracket, is the title.
                                    // For example, ABC公司|销售经理（3年） gives company ABC公司 and, after
                                    // the cut at index 4, title 销售经理.
                                    string headText = strsourceWork.Substring(dateIndex + datePlaceholder.Length, (nextIndex - dateIndex) - datePlaceholder.Length).Replace("：", "").Replace(":", "").Replace("公司名称", "");
                                    int pipeIndex = headText.IndexOf("|");
                                    if (pipeIndex > 0)
                                    {
                                        item.strCompany = headText.Substring(0, pipeIndex);
                                        headText = headText.Substring(pipeIndex + 1, (headText.Length - pipeIndex) - 1);
                                        pipeIndex = headText.LastIndexOf("（");
                                        if (pipeIndex > 0)
                                        {
                                            headText = headText.Substring(0, pipeIndex);
                                            pipeIndex = headText.IndexOf("|");
                                            // A second pipe before the bracket means the title is
                                            // only the part after that pipe.
                                            if (pipeIndex > 0)
                                            {
                                                item.strTitle = headText.Substring(pipeIndex + 1, (headText.Length - pipeIndex) - 1);
                                            }
                                            else
                                            {
                                                item.strTitle = headText;
                                            }
                                        }
                                        else
                                        {
                                            item.strTitle = headText;
                                        }
                                    }
                                    else if ((headText.Length < 40) && (dateText.Trim() != ""))
                                    {
                                        // Without a pipe, a header shorter than 40 characters is
                                        // taken as the company once the matched date text is
                                        // removed.
                                        item.strCompany = headText.Replace(dateText, "");
                                    }
                                    // When only a company was found, the title is sought in salary
                                    // fragments: a word followed by an amount in 元/月 with the
                                    // amount removed, then a word between pipes before 月薪：, then a
                                    // word after 公司 before |月薪：. A pipe left by the last form is
                                    // stripped when the entry is saved.
                                    if ((item.strCompany.Trim() != "") && (item.strTitle.Trim() == ""))
                                    {
                                        regex = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[0-9]+元\\/月");
                                        match = regex.Match(strsourceWork);
                                        groups = match.Groups;
                                        if (groups[0].Value != "")
                                        {
                                            item.strTitle = groups[0].Value;
                                            regex = new Regex("[0-9]+元\\/月");
                                            match = regex.Match(strsourceWork);
                                            groups = match.Groups;
                                            if (groups[0].Value != "")
                                            {
                                                item.strTitle = item.strTitle.Replace(groups[0].Value, "").Replace("未填写", "");
                                            }
                                        }
                                        else
                                        {
                                            regex = new Regex("\\|[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：");
                                            match = regex.Match(strsourceWork);
                                            groups = match.Groups;
                                            if (groups[0].Value != "")
                                            {
                                                item.strTitle = groups[0].Value.Replace("|", "").Replace("月薪：", "");
                                            }
                                            else
                                            {
                                                regex = new Regex("公司[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：");
                                                match = regex.Match(strsourceWork);
                                                groups = match.Groups;
                                                if (groups[0].Value != "")
                                                {
                                                    item.strTitle = groups[0].Value.Replace("公司", "").Replace("月薪：", "");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The text after 公司性质： up to the next entry label, with colons and
                            // pipes removed, is stored in strCity.
                            if (entryNatureIndex >= 0)
                            {
                                int nextIndex = 0xf4240;
                                foreach (FlagItem flag in itemFlags)
                                {
                                    if ((flag.Index > entryNatureIndex) && (flag.Index < nextIndex))
                                    {
                                        nextIndex = flag.Index;
                                    }
                                }
                                if (((nextIndex - entryNatureIndex) - entryNatureLabel.Length) < strsourceWork.Length)
                                {
                                    item.strCity = strsourceWork.Substring(entryNatureIndex + entryNatureLabel.Length, (nextIndex - entryNatureIndex) - entryNatureLabel.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                }
                            }
                            // A 所任职位： or 职位： value overrides any title taken from the header, but
                            // only when its slice has a positive length.
                            if (entryPositionIndex >= 0)
                            {
                                int nextIndex = 0xf4240;
                                foreach (FlagItem flag in itemFlags)
                                {
                                    if ((flag.Index > entryPositionIndex) && (flag.Index < nextIndex))
                                    {
                                        nextIndex = flag.Index;
                                    }
                                }
                                // Both bounds are checked here: the upper one rejects the
                                // 1,000,000 marker and the lower one rejects an empty or negative
                                // slice.
                                if ((((nextIndex - entryPositionIndex) - entryPositionLabel.Length) < strsourceWork.Length) && (((nextIndex - entryPositionIndex) - entryPositionLabel.Length) > 0))
                                {
                                    item.strTitle = strsourceWork.Substring(entryPositionIndex + entryPositionLabel.Length, (nextIndex - entryPositionIndex) - entryPositionLabel.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                }
                            }
                            // The detail is everything in the chunk after the first occurrence of
                            // the company name past position 0, with line breaks before field
                            // labels.
                            if (item.strCompany.Trim() != "")
                            {
                                int companyPos = strsourceWork.IndexOf(item.strCompany);
                                if (companyPos > 0)
                                {
                                    item.strDetail = strsourceWork.Substring(companyPos + item.strCompany.Length, (strsourceWork.Length - companyPos) - item.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                    // If a full-width closing bracket appears within the first ten
                                    // characters of the detail, text up to it is dropped, so a
                                    // duration such as （3年） right after the company does not open
                                    // the detail.
                                    companyPos = item.strDetail.IndexOf("）");
                                    if ((companyPos > 0) && (companyPos < 10))
                                    {
                                        item.strDetail = item.strDetail.Substring(companyPos + 1, (item.strDetail.Length - companyPos) - 1);
                                    }
                                }
                            }
                            // Only chunks that yielded a company or a title become entries. The
                            // company is normalised by GetBaseInfo.FormatCompanyName and any copy
                            // of the title inside it is removed.
                            if ((item.strCompany.Trim() != "") || (item.strTitle.Trim() != ""))
                            {
                                item.strTitle = item.strTitle.Trim().Replace("|", "");
                                item.strCompany = GetBaseInfo.FormatCompanyName(item.strCompany.Trim());
                                if (item.strTitle.Trim() != "")
                                {
                                    item.strCompany = item.strCompany.Trim().Replace(item.strTitle, "");
                                }
                                // With no title yet, the 职务 label is read first and then the
                                // position label, each needing a following entry label and a
                                // positive length.
                                if (item.strTitle.Trim() == "")
                                {
                                    try
                                    {
                                        if (entryOfficeIndex >= 0)
                                        {
                                            int nextIndex = 0xf4240;
                                            foreach (FlagItem flag in itemFlags)
                                            {
                                                if ((flag.Index > entryOfficeIndex) && (flag.Index < nextIndex) && (flag.Value != "任职"))
                                                {
                                                    nextIndex = flag.Index;
                                                }
                                            }
                                            if ((((nextIndex - entryOfficeIndex) - entryOfficeLabel.Length) < strsourceWork.Length) && (((nextIndex - entryOfficeIndex) - entryOfficeLabel.Length) > 0))
                                            {
                                                item.strTitle = strsourceWork.Substring(entryOfficeIndex + entryOfficeLabel.Length, (nextIndex - entryOfficeIndex) - entryOfficeLabel.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }
                                        }
                                        else if (entryPositionIndex >= 0)
                                        {
                                            int nextIndex = 0xf4240;
                                            foreach (FlagItem flag in itemFlags)
                                            {
                                                if ((flag.Index > entryPositionIndex) && (flag.Index < nextIndex))
                                                {
                                                    nextIndex = flag.Index;
                                                }
                                            }
                                            if ((((nextIndex - entryPositionIndex) - entryPositionLabel.Length) < strsourceWork.Length) && (((nextIndex - entryPositionIndex) - entryPositionLabel.Length) > 0))
                                            {
                                                item.strTitle = strsourceWork.Substring(entryPositionIndex + entryPositionLabel.Length, (nextIndex - entryPositionIndex) - entryPositionLabel.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }
                                        }
                                        // A title longer than 30 characters is reduced to the job
                                        // found by GetWorkInfoTitleIndex, or else to its first ten
                                        // characters.
                                        if ((item.strTitle.Trim() != "") && (item.strTitle.Length > 30))
                                        {
                                            string titleJob = "";
                                            GetWorkInfoTitleIndex(item.strTitle, ref titleJob);
                                            if (titleJob.Trim() != "")
                                            {
                                                item.strTitle = titleJob;
                                            }
                                            else
                                            {
                                                item.strTitle = item.strTitle.Substring(0, 10);
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                // A company followed by a duration in full-width brackets, such as
                                // ABC公司（3年）销售经理, is split: the company becomes the text before the
                                // bracket, here ABC公司, and the title becomes whatever follows the
                                // last closing bracket at 8, here 销售经理. The title is only replaced
                                // when text follows that bracket.
                                try
                                {
                                    regex = new Regex("（[0-9]+年");
                                    match = regex.Match(item.strCompany);
                                    groups = match.Groups;
                                    if (groups[0].Value != "")
                                    {
                                        string companyPart = item.strCompany.Substring(0, groups[0].Index);
                                        int bracketIndex = item.strCompany.LastIndexOf("）");
                                        if ((bracketIndex > 0) && (((item.strCompany.Length - bracketIndex) - 1) > 0))
                                        {
                                            item.strTitle = item.strCompany.Substring(bracketIndex + 1, (item.strCompany.Length - bracketIndex) - 1);
                                        }
                                        item.strCompany = companyPart;
                                    }
                                    else
                                    {
                                        // A duration in months, such as （8个月）, is handled the same
                                        // way when no year duration matched.
                                        regex = new Regex("（[0-9]+个月");
                                        match = regex.Match(item.strCompany);
                                        groups = match.Groups;
                                        if (groups[0].Value != "")
                                        {
                                            string companyPart = item.strCompany.Substring(0, groups[0].Index);
                                            int bracketIndex = item.strCompany.LastIndexOf("）");
                                            if ((bracketIndex > 0) && (((item.strCompany.Length - bracketIndex) - 1) > 0))
                                            {
                                                item.strTitle = item.strCompany.Substring(bracketIndex + 1, (item.strCompany.Length - bracketIndex) - 1);
                                            }
                                            item.strCompany = companyPart;
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                                try
                                {
                                    // When TitleCityIndex returns a position greater than zero for
                                    // the title, title and company swap roles: the old company
                                    // becomes the title, and the title from that position on, cut
                                    // at any [, becomes the company.
                                    if (TitleCityIndex(item.strTitle) > 0)
                                    {
                                        string cityText = item.strTitle;
                                        int cityIndex = TitleCityIndex(item.strTitle);
                                        cityText = cityText.Substring(cityIndex, cityText.Length - cityIndex);
                                        item.strTitle = item.strCompany;
                                        cityIndex = cityText.IndexOf("[");
                                        if (cityIndex > 0)
                                        {
                                            cityText = cityText.Substring(0, cityIndex);
                                        }
                                        item.strCompany = cityText;
                                    }
                                    else if ((item.strTitle.Trim() == "") && (TitleCityIndex(item.strCompany) > 0))
                                    {
                                        // With no title, a company holding a position from
                                        // TitleCityIndex is split there when the remainder is
                                        // longer than the prefix and the city name does not appear
                                        // in round, full-width or square brackets; the prefix
                                        // becomes the title and is removed from the company.
                                        string cityName = "";
                                        int cityPosition = TitleCityIndex(item.strCompany, ref cityName);
                                        string titlePart = "";
                                        string restPart = "";
                                        titlePart = item.strCompany.Substring(0, cityPosition);
                                        restPart = item.strCompany.Replace(titlePart, "");
                                        if ((restPart.Length > titlePart.Length) && (item.strCompany.IndexOf("(" + cityName + ")") < 0) && (item.strCompany.IndexOf("（" + cityName + "）") < 0) && (item.strCompany.IndexOf("[" + cityName + "]") < 0))
                                        {
                                            item.strTitle = item.strCompany.Substring(0, cityPosition);
                                            item.strCompany = item.strCompany.Replace(item.strTitle, "");
                                        }
                                    }
                                    // As a further source, a known title found past position 0 of
                                    // the company is moved out of it. Longer forms come first, for
                                    // example 副总经理 before 总经理 before 经理 and 副总监 before 总监, so the
                                    // shorter word is not cut out of a longer title.
                                    if ((item.strCompany.Trim() != "") && (item.strTitle.Trim() == ""))
                                    {
                                        if (item.strCompany.IndexOf("集团副总裁") > 0)
                                        {
                                            item.strTitle = "集团副总裁";
                                            item.strCompany = item.strCompany.Replace("集团副总裁", "");
                                        }
                                        else if (item.strCompany.IndexOf("副总经理") > 0)
                                        {
                                            item.strTitle = "副总经理";
                                            item.strCompany = item.strCompany.Replace("副总经理", "");
                                        }
                                        else if (item.strCompany.IndexOf("财务副总监") > 0)
                                        {
                                            item.strTitle = "财务副总监";
                                            item.strCompany = item.strCompany.Replace("财务副总监", "");
                                        }
                                        else if (item.strCompany.IndexOf("首席财务官") > 0)
                                        {
                                            item.strTitle = "首席财务官";
                                            item.strCompany = item.strCompany.Replace("首席财务官", "");
                                        }
                                        else if (item.strCompany.IndexOf("执行董事") > 0)
                                        {
                                            item.strTitle = "执行董事";
                                            item.strCompany = item.strCompany.Replace("执行董事", "");
                                        }
                                        else if (item.strCompany.IndexOf("院长") > 0)
                                        {
                                            item.strTitle = "院长";
                                            item.strCompany = item.strCompany.Replace("院长", "");
                                        }
                                        else if (item.strCompany.IndexOf("总经理") > 0)
                                        {
                                            item.strTitle = "总经理";
                                            item.strCompany = item.strCompany.Replace("总经理", "");
                                        }
                                        else if (item.strCompany.IndexOf("部长") > 0)
                                        {
                                            item.strTitle = "部长";
                                            item.strCompany = item.strCompany.Replace("部长", "");
                                        }
                                        else if (item.strCompany.IndexOf("副总工程师") > 0)
                                        {
                                            item.strTitle = "副总工程师";
                                            item.strCompany = item.strCompany.Replace("副总工程师", "");
                                        }
                                        else if (item.strCompany.IndexOf("总工程师") > 0)
                                        {
                                            item.strTitle = "总工程师";
                                            item.strCompany = item.strCompany.Replace("总工程师", "");
                                        }
                                        else if (item.strCompany.IndexOf("工程师") > 0)
                                        {
                                            item.strTitle = "工程师";
                                            item.strCompany = item.strCompany.Replace("工程师", "");
                                        }
                                        else if (item.strCompany.IndexOf("副总裁") > 0)
                                        {
                                            item.strTitle = "副总裁";
                                            item.strCompany = item.strCompany.Replace("副总裁", "");
                                        }
                                        else if (item.strCompany.IndexOf("总裁") > 0)
                                        {
                                            item.strTitle = "总裁";
                                            item.strCompany = item.strCompany.Replace("总裁", "");
                                        }
                                        else if (item.strCompany.IndexOf("副总监") > 0)
                                        {
                                            item.strTitle = "副总监";
                                            item.strCompany = item.strCompany.Replace("副总监", "");
                                        }
                                        else if (item.strCompany.IndexOf("总监") > 0)
                                        {
                                            item.strTitle = "总监";
                                            item.strCompany = item.strCompany.Replace("总监", "");
                                        }
                                        else if (item.strCompany.IndexOf("高级经理") > 0)
                                        {
                                            item.strTitle = "高级经理";
                                            item.strCompany = item.strCompany.Replace("高级经理", "");
                                        }
                                        else if (item.strCompany.IndexOf("经理") > 0)
                                        {
                                            item.strTitle = "经理";
                                            item.strCompany = item.strCompany.Replace("经理", "");
                                        }
                                        // Failing that, anything after 有限公司 becomes the title. For
                                        // ABC有限公司销售部, 有限公司 is at 3, the tail 有限公司销售部 loses the
                                        // label and leaves 销售部, and the company becomes ABC有限公司.
                                        if (item.strTitle.Trim() == "")
                                        {
                                            int limitedIndex = item.strCompany.IndexOf("有限公司");
                                            if ((limitedIndex > 0) && (item.strCompany.Length > (limitedIndex + 1)))
                                            {
                                                item.strTitle = item.strCompany.Substring(limitedIndex, item.strCompany.Length - limitedIndex).Replace("有限公司", "");
                                                if (item.strTitle.Trim() != "")
                                                {
                                                    item.strCompany = item.strCompany.Replace(item.strTitle, "");
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                                // Anything from a square bracket past position 0 onward is cut
                                // from the company.
                                if (item.strCompany != "")
                                {
                                    int bracketPos = item.strCompany.IndexOf("[");
                                    if (bracketPos > 0)
                                    {
                                        item.strCompany = item.strCompany.Substring(0, bracketPos);
                                    }
                                }
                                // Line breaks are added before numbered points such as 1、 and （1）,
                                // and two passes collapse doubled line breaks that the earlier
                                // insertions can create.
                                if (item.strDetail.Trim() != "")
                                {
                                    item.strDetail = item.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                }
                                if (item.strDetail.Trim() != "")
                                {
                                    // FormatCompanyDetail gives the detail its final shape before
                                    // the entry is stored.
                                    item.strDetail = FormatCompanyDetail(item.strDetail);
                                }
                                alWork.Add(item);
                            }
                            else if ((item.strCompany.Trim() == "") && (item.strTitle.Trim() == "") && (item.strDetail == "") && (strsourceWork.Trim() != ""))
                            {
                                try
                                {
                                    // When a chunk yields no company, title or detail but still
                                    // has text, GetWorkInfoTitleIndex locates a job title in it,
                                    // and the entry is built around that title's position.
                                    string getJob = "";
                                    int jobIndex = GetWorkInfoTitleIndex(strsourceWork, ref getJob);
                                    if ((getJob.Trim() != "") && (jobIndex > 0))
                                    {
                                        item.strTitle = getJob;
                                        item.strCompany = strsourceWork.Substring(0, jobIndex);
                                        // The text before the title is cut at its first full- or
                                        // half-width comma and cleared of 至今, the begin and end
                                        // dates and dashes, and what remains is the company.
                                        if (item.strCompany.IndexOf("，") > 0)
                                        {
                                            int commaIndex = item.strCompany.IndexOf("，");
                                            item.strCompany = item.strCompany.Substring(0, commaIndex).Replace("至今", "");
                                        }
                                        else if (item.strCompany.IndexOf(",") > 0)
                                        {
                                            int commaIndex = item.strCompany.IndexOf(",");
                                            item.strCompany = item.strCompany.Substring(0, commaIndex).Replace("至今", "");
                                        }
                                        if (item.strBegin.Trim() != "")
                                        {
                                            item.strCompany = item.strCompany.Replace(item.strBegin.Trim(), "");
                                        }
                                        if (item.strEnd.Trim() != "")
                                        {
                                            item.strCompany = item.strCompany.Replace(item.strEnd.Trim(), "");
                                        }
                                        item.strCompany = item.strCompany.Replace("-", "");
                                        // The text after the title becomes the detail, with the
                                        // same line breaks around labels and numbered points as
                                        // above.
                                        item.strDetail = strsourceWork.Substring(jobIndex + getJob.Length, (strsourceWork.Length - jobIndex) - getJob.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                        if (item.strDetail.Trim() != "")
                                        {
                                            item.strDetail = item.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                        }
                                        alWork.Add(item);
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                            // An empty workText means the last chunk has been handled.
                            if (workText == "")
                            {
                                break;
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception inside a pass ends the loop; entries already in alWork
                            // are kept.
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                }
                // The education block text goes to PA0110. Its first label in the order 教育背景,
                // 教育经历, 教育培训 decides the slice.
                string educationText = "";
                try
                {
                    if (educationBackgroundIndex > 0)
                    {
                        // As elsewhere, 1,000,000 marks that no later label has been found;
                        // nextValue records which label ends the block.
                        int nextIndex = 0xf4240;
                        string nextValue = "";
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > educationBackgroundIndex) && (flag.Index < nextIndex))
                            {
                                nextIndex = flag.Index;
                                nextValue = flag.Value;
                            }
                        }
                        if (((nextIndex - educationBackgroundIndex) - educationBackgroundLabel.Length) < getTxt.Length)
                        {
                            // Starting four characters before the label end lands on the label
                            // itself, since 教育背景 has four characters, and Replace then removes it.
                            // For example, 教育背景 at 200 with the next label at 260 gives
                            // Substring(200, 60).
                            educationText = getTxt.Substring((educationBackgroundIndex + educationBackgroundLabel.Length) - 4, ((nextIndex - educationBackgroundIndex) - educationBackgroundLabel.Length) + 4).Replace("教育经历", "").Replace("教育背景", "");
                            // A line break follows each 是否统招 answer, and a tab precedes 专业：, 学历：
                            // and 是否统招：, laying each school out as one tab-separated line.
                            educationText = educationText.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            educationText = educationText.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            PA0110 = educationText;
                        }
                        else if ((nextIndex == 0xf4240) && (nextValue == "") && (getTxt.Length > educationBackgroundIndex))
                        {
                            // When no label follows, nextIndex keeps its marker and nextValue
                            // stays empty, so the rest of the text from the label onward is taken.
                            educationText = getTxt.Substring(educationBackgroundIndex, getTxt.Length - educationBackgroundIndex).Replace("教育经历", "").Replace("教育背景", "");
                            educationText = educationText.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            educationText = educationText.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            PA0110 = educationText;
                        }
                    }
                    else if (educationHistoryIndex > 0)
                    {
                        // The same extraction for 教育经历, without the read-to-end fallback.
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > educationHistoryIndex) && (flag.Index < nextIndex))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if (((nextIndex - educationHistoryIndex) - educationHistoryLabel.Length) < getTxt.Length)
                        {
                            educationText = getTxt.Substring((educationHistoryIndex + educationHistoryLabel.Length) - 4, ((nextIndex - educationHistoryIndex) - educationHistoryLabel.Length) + 4).Replace("教育经历", "");
                            educationText = educationText.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            educationText = educationText.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            PA0110 = educationText;
                        }
                    }
                    else if (trainingEducationIndex > 0)
                    {
                        // And for 教育培训 when neither earlier heading exists.
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > trainingEducationIndex) && (flag.Index < nextIndex))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if (((nextIndex - trainingEducationIndex) - trainingEducationLabel.Length) < getTxt.Length)
                        {
                            educationText = getTxt.Substring((trainingEducationIndex + trainingEducationLabel.Length) - 4, ((nextIndex - trainingEducationIndex) - trainingEducationLabel.Length) + 4).Replace("教育培训", "");
                            educationText = educationText.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            educationText = educationText.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            PA0110 = educationText;
                        }
                    }
                    // GetEducationalExperience parses education from the whole text on every call,
                    // whether or not a block was found above.
                    GetEducationalExperience(getTxt, 0);
                }
                catch (Exception)
                {
                }
                string projectText = "";
                try
                {
                    // Project text is cut like the education block but only when blAnanlyProject
                    // is set.
                    if (blAnanlyProject && (projectExperienceIndex > 0))
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            // Flags with values such as 手机, 公司： or 所在公司： are not allowed to end
                            // the project section, so these labels, which can appear inside a
                            // project entry, do not cut it short.
                            if ((flag.Index > projectExperienceIndex) && (flag.Index < nextIndex) && (flag.Value != "手机") && (flag.Value != "公司：") && (flag.Value != "项目职务：") && (flag.Value != "所在公司：") && (flag.Value != "项目简介：") && (flag.Value != "项目职责：") && (flag.Value != "项目业绩：") && (flag.Value != "职务："))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if (((nextIndex - projectExperienceIndex) - projectExperienceLabel.Length) < getTxt.Length)
                        {
                            projectText = getTxt.Substring((projectExperienceIndex + projectExperienceLabel.Length) - 4, ((nextIndex - projectExperienceIndex) - projectExperienceLabel.Length) + 4).Replace("项目经历", "").Replace("项目经验", "");
                        }
                        if (projectText.Trim() != "")
                        {
                            // GetProjectExperienceForOtherAll receives the raw slice; PPX1 then
                            // gets a copy with line breaks around project fields and after
                            // sentences.
                            GetProjectExperienceForOtherAll(projectText, 0, strFileName, getTxt);
                            projectText = projectText.Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                            PPX1 = projectText;
                        }
                    }
                }
                catch (Exception)
                {
                }
                // name and birthDay are filled by a chain of sources, each running only while the
                // name is still empty. birthDay may also be set from an age or birth date found
                // next to the name, and the birth-label reads further down can replace it.
                string name = "";
                string birthDay = "";
                if (blAnanlyProject)
                {
                    // The name runs from 姓名 to the next label, with colons removed.
                    if (nameIndex >= 0)
                    {
                        int nextIndex = 0xf4240;
                        string nextValue = "";
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > nameIndex) && (flag.Index < nextIndex))
                            {
                                nextIndex = flag.Index;
                                nextValue = flag.Value;
                            }
                        }
                        if (((nextIndex - nameIndex) - nameLabel.Length) < getTxt.Length)
                        {
                            name = getTxt.Substring(nameIndex + nameLabel.Length, (nextIndex - nameIndex) - nameLabel.Length).Replace("：", "").Replace(":", "");
                        }
                        // A value that begins with CandidateName and contains 推荐日期 is cut before
                        // that word and loses the prefix.
                        if ((name.IndexOf("CandidateName") == 0) && (name.IndexOf("推荐日期") > 0))
                        {
                            name = name.Substring(0, name.IndexOf("推荐日期")).Replace("CandidateName", "").Trim();
                        }
                        // When the next label is not 性别, the name is cut to three characters. When
                        // it is 性别 but the slice exceeds 30 characters, a 姓名…性别… pattern with a
                        // two- or three-character name and a sex character is used instead.
                        if ((name.Length > 3) && (nextValue != "性别"))
                        {
                            name = name.Substring(0, 3);
                        }
                        else if ((nextValue == "性别") && (name.Length > 30))
                        {
                            regex = new Regex("姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                            match = regex.Match(getTxt);
                            groups = match.Groups;
                            name = groups[0].Value;
                            if (name.Trim() != "")
                            {
                                name = name.Substring(0, name.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                            }
                        }
                    }
                    else if (chineseNameIndex > 0)
                    {
                        // Next source: the text after 中文名：, trimmed and cut to three characters.
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > chineseNameIndex) && (flag.Index < nextIndex))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if ((((nextIndex - chineseNameIndex) - chineseNameLabel.Length) < getTxt.Length) && (((nextIndex - chineseNameIndex) - chineseNameLabel.Length) > 0))
                        {
                            name = getTxt.Substring(chineseNameIndex + chineseNameLabel.Length, (nextIndex - chineseNameIndex) - chineseNameLabel.Length).Replace("：", "").Replace(":", "").Trim();
                        }
                        if (name.Trim().Length > 3)
                        {
                            name = name.Substring(0, 3);
                        }
                    }
                    else if ((personalInfoIndex >= 0) && (workYearsIndex > 0) && (workYearsIndex > (personalInfoIndex + 6)))
                    {
                        // Next: the text from six characters past 个人信息 up to 工作年限; anything over
                        // 20 characters is cut to three.
                        name = getTxt.Substring(personalInfoIndex + 6, (workYearsIndex - 6) - personalInfoIndex);
                        if (name.Length > 20)
                        {
                            name = name.Substring(0, 3);
                        }
                    }
                    else
                    {
                        // Without a name label, an h1 or h2 heading in the HTML that ends at a
                        // span is tried, then looser heading forms, then an h1 with a style
                        // attribute.
                        string input = "";
                        regex = new Regex("<H1>.*<SPAN class=bas>|<H1>.*<SPAN|<h1>.*<span class=bas>|<h1>.*<span|<H2>.*<SPAN class=bas>|<H2>.*<SPAN|<h2>.*<span class=bas>|<h2>.*<span");
                        match = regex.Match(sourceHtml);
                        groups = match.Groups;
                        input = groups[0].Value;
                        if (input.Trim() == "")
                        {
                            regex = new Regex("<H1.*<SPAN class=bas>|<H1.*<SPAN|<h1>.*<span class=bas>|<h1.*<span|<H2.*<SPAN class=bas>|<H2>.*<SPAN|<h2.*<span class=bas>|<h2.*<span");
                            match = regex.Match(sourceHtml);
                            groups = match.Groups;
                            input = groups[0].Value;
                            if (input.Trim() == "")
                            {
                                regex = new Regex("<H1 style=.*|<h1 style=.*");
                                match = regex.Match(sourceHtml);
                                groups = match.Groups;
                                input = groups[0].Value;
                            }
                        }
                        // Tags are stripped, carriage returns removed and the text uppercased, and
                        // a result over 20 characters is discarded as not a name.
                        input = html.parsehtml(input);
                        input = Regex.Replace(input, "\\r", "");
                        input = input.ToUpper().Replace("<SPAN", "");
                        if (input.Trim().Length > 20)
                        {
                            input = "";
                        }
                        // Without a usable heading, the name is taken from forms such as
                        // name男|30岁, name(…)(男,30岁) and name（男30岁）, keeping only the part before
                        // the sex marker or bracket.
                        if (input.Trim() == "")
                        {
                            regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}\\|[0-9]{2}岁");
                            match = regex.Match(getTxt);
                            groups = match.Groups;
                            input = groups[0].Value;
                            if (input.Trim() != "")
                            {
                                input = Regex.Replace(input, "[男女]{1}\\|[0-9]{2}岁", "");
                            }
                            else
                            {
                                regex = new Regex("[\\u4e00-\\u9fa5]{2,3}\\(.*\\)\\([男女]{1},[0-9]{2}岁\\)");
                                match = regex.Match(getTxt);
                                groups = match.Groups;
                                input = groups[0].Value;
                                if (input.Trim() != "")
                                {
                                    input = input.Substring(0, input.IndexOf("("));
                                }
                                else
                                {
                                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}（[男女]{1}[0-9]{2}岁）");
                                    match = regex.Match(getTxt);
                                    groups = match.Groups;
                                    input = groups[0].Value;
                                    if (input.Trim() != "")
                                    {
                                        input = input.Substring(0, input.IndexOf("（"));
                                    }
                                }
                            }
                            // An age followed by a bracketed full date gives birthDay as the date
                            // inside the brackets.
                            regex = new Regex("[1-9]{1}[0-9]{1}岁（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日）");
                            match = regex.Match(getTxt);
                            groups = match.Groups;
                            birthDay = groups[0].Value;
                            if (birthDay.Trim() != "")
                            {
                                int bracketIndex = birthDay.IndexOf("（");
                                birthDay = birthDay.Substring(bracketIndex + 1, (birthDay.Length - bracketIndex) - 1).Replace("）", "");
                            }
                            // When no birth label exists at all, a bare age such as 30岁 becomes a
                            // year: it must be three characters, digits only once 岁 is removed,
                            // and then becomes the current year minus 30.
                            if ((birthDateIndex < 0) && (birthMonthIndex < 0) && (birthMonthAltIndex < 0) && (birthDay.Trim() == ""))
                            {
                                regex = new Regex("[1-9]{1}[0-9]{1}岁");
                                match = regex.Match(getTxt);
                                groups = match.Groups;
                                birthDay = groups[0].Value;
                                if (birthDay.Length == 3)
                                {
                                    birthDay = birthDay.Replace("岁", "");
                                    if (GetBaseInfo.IsNum(birthDay))
                                    {
                                        birthDay = Convert.ToString(DateTime.Now.Year - int.Parse(birthDay));
                                    }
                                }
                            }
                            // Still without a birthday, a run of sex|two digits|marital character|
                            // is reduced by Replace, and the result is converted to a year the
                            // same way when it is numeric.
                            if (birthDay.Trim() == "")
                            {
                                regex = new Regex("[男女]{1}\\|[0-9]{2}\\|[未已婚]\\|");
                                match = regex.Match(getTxt);
                                groups = match.Groups;
                                birthDay = groups[0].Value;
                                if (birthDay.Trim() != "")
                                {
                                    birthDay = birthDay.Replace("男", "").Replace("女", "").Replace("未婚", "").Replace("已婚", "").Replace("|", "");
                                    if (GetBaseInfo.IsNum(birthDay))
                                    {
                                        birthDay = Convert.ToString(DateTime.Now.Year - int.Parse(birthDay));
                                    }
                                }
                            }
                        }
                        name = input;
                    }
                    // Later fallbacks read forms seen in listing pages, starting with 添加备注
                    // followed by name, sex and age; the marker and the sex|age part are removed.
                    if (name.Trim() == "")
                    {
                        regex = new Regex("添加备注[\\u4e00-\\u9fa5]{2,3}[男女]{1}\\|[0-9]{2}");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        name = groups[0].Value;
                        if (name.Trim() != "")
                        {
                            name = name.Replace("添加备注", "");
                            name = Regex.Replace(name, "[男女]{1}\\|[0-9]{2}", "");
                        }
                    }
                    if (name.Trim() == "")
                    {
                        string matchText = "";
                        // Several name-plus-work-experience forms follow, and from each match the
                        // first three characters are taken as the name.
                        regex = new Regex("[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        matchText = groups[0].Value;
                        if ((matchText.Trim() != "") && (matchText.Length > 5))
                        {
                            name = matchText.Substring(0, 3);
                        }
                        else
                        {
                            regex = new Regex("[\\u4e00-\\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|");
                            match = regex.Match(getTxt);
                            groups = match.Groups;
                            matchText = groups[0].Value;
                            if ((matchText.Trim() != "") && (matchText.Length > 5))
                            {
                                name = matchText.Substring(0, 3);
                            }
                            else
                            {
                                // Digits 1 to 9 are stripped from this three-character cut because
                                // a two-character name can be followed directly by a digit of the
                                // year count.
                                regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
                                match = regex.Match(getTxt);
                                groups = match.Groups;
                                matchText = groups[0].Value;
                                if ((matchText.Trim() != "") && (matchText.Length > 5))
                                {
                                    name = matchText.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                                }
                                else
                                {
                                    regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|[男,女]+\\|");
                                    match = regex.Match(getTxt);
                                    groups = match.Groups;
                                    matchText = groups[0].Value;
                                    if ((matchText.Trim() != "") && (matchText.Length > 5))
                                    {
                                        name = matchText.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                                    }
                                    else
                                    {
                                        regex = new Regex("[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                                        match = regex.Match(getTxt);
                                        groups = match.Groups;
                                        matchText = groups[0].Value;
                                        if ((matchText.Trim() != "") && (matchText.Length > 5))
                                        {
                                            name = matchText.Substring(0, 3);
                                        }
                                        else
                                        {
                                            regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年工作经验\\|");
                                            match = regex.Match(getTxt);
                                            groups = match.Groups;
                                            matchText = groups[0].Value;
                                            if ((matchText.Trim() != "") && (matchText.Length > 5))
                                            {
                                                name = matchText.Substring(0, 3);
                                            }
                                            else
                                            {
                                                regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|");
                                                match = regex.Match(getTxt);
                                                groups = match.Groups;
                                                matchText = groups[0].Value;
                                                if ((matchText.Trim() != "") && (matchText.Length > 5))
                                                {
                                                    name = matchText.Substring(0, 3);
                                                }
                                                else
                                                {
                                                    // The last form in this chain is a name between %
                                                    // and 流程状态：.
                                                    regex = new Regex("\\%[\\u4e00-\\u9fa5]{2,3}流程状态：");
                                                    match = regex.Match(getTxt);
                                                    groups = match.Groups;
                                                    name = groups[0].Value;
                                                    name = name.Replace("流程状态：", "").Replace("%", "");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // A two-character name directly before N-N年工作经验| keeps just its first two
                    // characters.
                    if (name.Trim() == "")
                    {
                        regex = new Regex("[\\u4e00-\\u9fa5]{2}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        name = groups[0].Value;
                        if (name.Trim().Length > 4)
                        {
                            name = name.Substring(0, 2);
                        }
                    }
                    // A name followed by a sex character and 目前公司： is cut before the last 男, or
                    // else the last 女.
                    if (name.Trim() == "")
                    {
                        regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}目前公司：");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        name = groups[0].Value;
                        if (name.Length > 4)
                        {
                            int sexPos = name.LastIndexOf("男");
                            if (sexPos > 0)
                            {
                                name = name.Substring(0, sexPos);
                            }
                            else
                            {
                                sexPos = name.LastIndexOf("女");
                                if (sexPos > 0)
                                {
                                    name = name.Substring(0, sexPos);
                                }
                            }
                        }
                    }
                    // A digit, a name and 流程状态：标签：ID: are matched together, and the label and all
                    // digits 0 to 9 are removed.
                    if (name.Trim() == "")
                    {
                        regex = new Regex("[0-9]{1}[\\u4e00-\\u9fa5]{2,3}流程状态：标签：ID\\:");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        name = groups[0].Value;
                        if (name.Trim() != "")
                        {
                            name = name.Replace("流程状态：标签：ID:", "").Replace("0", "").Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                        }
                    }
                    // GetBaseInfo.getName is consulted before the remaining patterns.
                    if (name.Trim() == "")
                    {
                        name = info.getName(sourceHtml, getTxt);
                    }
                    // Next, a name before 简历编号：.
                    if (name.Trim() == "")
                    {
                        regex = new Regex("[\\u4e00-\\u9fa5]{2,3}简历编号：");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        name = groups[0].Value;
                        if (name.Trim() != "")
                        {
                            name = name.Substring(0, name.IndexOf("简历编号："));
                        }
                        else if (name.Trim() == "")
                        {
                            // Or a name followed by （男，30岁）: the part before the bracket, without
                            // 出, is the name, and the bracket's digits become birthDay, which the
                            // two-digit rule further down turns into a year unless a birth label
                            // replaces it.
                            regex = new Regex("[\\u4e00-\\u9fa5]{2,3}（[男女]{1}，[0-9]{2}岁）");
                            match = regex.Match(getTxt);
                            groups = match.Groups;
                            name = groups[0].Value;
                            if (name.Trim() != "")
                            {
                                string ageText = name;
                                int bracketIndex = ageText.IndexOf("（");
                                if (bracketIndex > 0)
                                {
                                    name = ageText.Substring(0, bracketIndex).Replace("出", "");
                                    ageText = ageText.Substring(bracketIndex + 1, (ageText.Length - bracketIndex) - 1);
                                    birthDay = ageText.Replace("男", "").Replace("女", "").Replace("，", "").Replace("岁", "").Replace("）", "");
                                }
                            }
                        }
                    }
                    // A name followed by sex, age and (YYYY年M月) is cut at the sex character.
                    if (name.Trim() == "")
                    {
                        regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女][0-9]{2}岁\\([0-9]{4}年[0-9]{1,2}月\\)");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        name = groups[0].Value;
                        if (name.Trim() != "")
                        {
                            int sexPos = name.IndexOf("男");
                            if (sexPos > 0)
                            {
                                name = name.Substring(0, sexPos);
                            }
                            else
                            {
                                sexPos = name.IndexOf("女");
                                if (sexPos > 0)
                                {
                                    name = name.Substring(0, sexPos);
                                }
                            }
                        }
                    }
                    // A name directly before 性别: with an ASCII colon.
                    if (name.Trim() == "")
                    {
                        regex = new Regex("[\\u4e00-\\u9fa5]{2,3}性别\\:");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        name = groups[0].Value;
                        if (name.Trim() != "")
                        {
                            name = name.Replace("性别:", "");
                        }
                    }
                    // For the name男30岁（ form three characters are kept, then cut to two when the
                    // third is the sex character.
                    if (name.Trim() == "")
                    {
                        regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}[0-9]{2}岁（");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        name = groups[0].Value;
                        if (name.Trim() != "")
                        {
                            name = name.Trim().Substring(0, 3);
                            if ((name.Substring(2, 1) == "男") || (name.Substring(2, 1) == "女"))
                            {
                                name = name.Substring(0, 2);
                            }
                        }
                    }
                    // A name before 手机： and an eleven-digit number starting with 1 is cut at the
                    // first 1, which is the first digit of that number.
                    if (name.Trim() == "")
                    {
                        regex = new Regex("[\\u4e00-\\u9fa5]{2,3}手机：1[0-9]{10}[男女]{1}");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        name = groups[0].Value;
                        if (name.Trim() != "")
                        {
                            int digitIndex = name.IndexOf("1");
                            if (digitIndex > 0)
                            {
                                name = name.Substring(0, digitIndex).Replace("手机：", "");
                            }
                        }
                    }
                    // A Latin name before 性别：. MsoNormalTable is removed, and if more than 12
                    // characters remain, the first pair of capitalised words is kept.
                    if (name.Trim() == "")
                    {
                        try
                        {
                            regex = new Regex("[A-Z]{1}[a-zA-Z]+性别：[男女]{1}");
                            match = regex.Match(getTxt);
                            groups = match.Groups;
                            name = groups[0].Value;
                            if (name.Trim() != "")
                            {
                                name = Regex.Replace(name, "性别：[男女]{1}", "").Replace("MsoNormalTable", "");
                                if (name.Length > 12)
                                {
                                    regex = new Regex("[A-Z]{1}[a-z]+[A-Z]{1}[a-z]+");
                                    match = regex.Match(name);
                                    groups = match.Groups;
                                    name = groups[0].Value;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // A listing form 匹配度：NN% name ID:NNNNN, first with a CJK name and then with
                    // anything between; the looser result is discarded when longer than 20
                    // characters.
                    if (name.Trim() == "")
                    {
                        regex = new Regex("匹配度：[0-9]{2,3}%[\\u4e00-\\u9fa5]{2,3}ID\\:[0-9]{5}");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        name = groups[0].Value;
                        if (name.Trim() != "")
                        {
                            name = Regex.Replace(name, "匹配度：[0-9]{2,3}%", "");
                            name = Regex.Replace(name, "ID\\:[0-9]{5}", "");
                        }
                        else
                        {
                            regex = new Regex("匹配度：[0-9]{2,3}%.+ID\\:[0-9]{5}");
                            match = regex.Match(getTxt);
                            groups = match.Groups;
                            name = groups[0].Value;
                            if (name.Trim() != "")
                            {
                                name = Regex.Replace(name, "匹配度：[0-9]{2,3}%", "");
                                name = Regex.Replace(name, "ID\\:[0-9]{5}", "");
                                if (name.Length > 20)
                                {
                                    name = "";
                                }
                            }
                        }
                    }
                    // A CJK name right after CandidateName.
                    if (name.Trim() == "")
                    {
                        regex = new Regex("CandidateName[\\u4e00-\\u9fa5]{2,3}");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        name = groups[0].Value;
                        if (name.Trim() != "")
                        {
                            name = Regex.Replace(name, "CandidateName", "");
                        }
                    }
                    // Only for sources whose HTML contains one particular domain string: a name
                    // followed by two characters from the set 先生女士小姐, which are then removed.
                    if ((name.Trim() == "") && (sourceHtml.IndexOf("csrc91.com") > 0))
                    {
                        regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[先生女士小姐]{2}");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        name = groups[0].Value;
                        if (name.Trim() != "")
                        {
                            name = Regex.Replace(name, "[先生女士小姐]{2}", "");
                        }
                    }
                    // A name followed by (离职,正在找工作).
                    if (name.Trim() == "")
                    {
                        regex = new Regex("[\\u4e00-\\u9fa5]{2,3}\\(离职\\,正在找工作\\)");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        name = groups[0].Value;
                        if (name.Trim() != "")
                        {
                            name = Regex.Replace(name, "\\(离职\\,正在找工作\\)", "");
                        }
                    }
                    // The name男|30岁(YYYY-M)| form, keeping the part before the sex character.
                    if (name.Trim() == "")
                    {
                        regex = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}\\|[0-9]{2}岁\\([0-9]{4}\\-[0-9]{1,2}\\)\\|");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        name = groups[0].Value;
                        if (name.Trim() != "")
                        {
                            name = Regex.Replace(name, "[男女]{1}\\|[0-9]{2}岁\\([0-9]{4}\\-[0-9]{1,2}\\)\\|", "");
                        }
                    }
                    // The literal 白领 is treated as no name and replaced by a name from an h5 tag
                    // in the HTML that is preceded by a space.
                    if (name == "白领")
                    {
                        name = "";
                        regex = new Regex("\\<h5\\>\\ [\\u4e00-\\u9fa5]{2,3}");
                        match = regex.Match(sourceHtml);
                        groups = match.Groups;
                        name = groups[0].Value;
                        name = name.Replace("<h5>", "").Trim();
                    }
                    // GetNameIndex is the last resort.
                    if (name.Trim() == "")
                    {
                        GetNameIndex(getTxt, ref name, strFileName);
                    }
                    if (name.Trim() != "")
                    {
                        // Any name found is passed through FormatName before use.
                        name = FormatName(name.Trim());
                    }
                    if (name.Trim() != "")
                    {
                        // PPYDM gets GetBaseInfo.Convert of the formatted name.
                        PPYDM = GetBaseInfo.Convert(name, false);
                    }
                }
                string namePinyin = "";
                string residence = "";
                // Residence is read from the first present label in the order 现居住地：, 家庭地址,
                // CurrentWorkingPlace:, 现住址.
                if (blAnanlyProject)
                {
                    if (residenceIndex > 0)
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            // 地址 is skipped as a boundary because it is the tail of 家庭地址: with
                            // 家庭地址 at 40 the 地址 entry can sit at 42, and a read ending there would
                            // have length 42 − 40 − 4 = −2.
                            if ((flag.Index > residenceIndex) && (flag.Index < nextIndex) && (flag.Value != "地址"))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if ((((nextIndex - residenceIndex) - residenceLabel.Length) < getTxt.Length) && (((nextIndex - residenceIndex) - residenceLabel.Length) > 0))
                        {
                            residence = getTxt.Substring(residenceIndex + residenceLabel.Length, (nextIndex - residenceIndex) - residenceLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (homeAddressIndex > 0)
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > homeAddressIndex) && (flag.Index < nextIndex) && (flag.Value != "地址"))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if (((nextIndex - homeAddressIndex) - homeAddressLabel.Length) < getTxt.Length)
                        {
                            residence = getTxt.Substring(homeAddressIndex + homeAddressLabel.Length, (nextIndex - homeAddressIndex) - homeAddressLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (workingPlaceIndex > 0)
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > workingPlaceIndex) && (flag.Index < nextIndex) && (flag.Value != "地址"))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if ((((nextIndex - workingPlaceIndex) - workingPlaceLabel.Length) < getTxt.Length) && (((nextIndex - workingPlaceIndex) - workingPlaceLabel.Length) > 0))
                        {
                            residence = getTxt.Substring(workingPlaceIndex + workingPlaceLabel.Length, (nextIndex - workingPlaceIndex) - workingPlaceLabel.Length).Replace("：", "").Replace(":", "").Trim();
                        }
                    }
                    else if (currentAddressIndex > 0)
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > currentAddressIndex) && (flag.Index < nextIndex))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if (((nextIndex - currentAddressIndex) - currentAddressLabel.Length) < getTxt.Length)
                        {
                            residence = getTxt.Substring(currentAddressIndex + currentAddressLabel.Length, (nextIndex - currentAddressIndex) - currentAddressLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    // 现居住于 gives the next two characters.
                    if (residence.Trim() == "")
                    {
                        string livingLabel = "现居住于";
                        int livingIndex = info.GetMatchIndex(livingLabel, getTxt);
                        if (livingIndex > 0)
                        {
                            residence = getTxt.Substring(livingIndex + livingLabel.Length, 2).Trim();
                        }
                    }
                    // GetA0112 replaces an empty value or one longer than 20 characters.
                    if ((residence.Trim() == "") || (residence.Length > 20))
                    {
                        residence = info.GetA0112(getTxt);
                    }
                    // Province names are removed and only two characters kept, so 广东省深圳市 becomes
                    // 深圳市 and then 深圳.
                    if (residence.Length > 2)
                    {
                        residence = residence.Replace("-", "").Replace("广东省", "").Replace("广东", "").Replace("福建省", "").Replace("福建", "").Replace("江西省", "").Replace("江西", "").Replace("浙江省", "").Replace("浙江", "").Replace("江苏省", "").Replace("江苏", "").Replace("山东省", "").Replace("山东", "").Replace("河南省", "").Replace("河南", "").Replace("河北省", "").Replace("河北", "").Replace("辽宁省", "").Replace("辽宁", "").Replace("海南省", "").Replace("海南", "");
                        if (residence.Length > 2)
                        {
                            residence = residence.Substring(0, 2);
                        }
                    }
                }
                // The birth date is read from the first present label in the order DateofBirth：,
                // 出生日期, 出生年月, 出身年月, 年龄, replacing anything found during the name search.
                if (dateOfBirthIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > dateOfBirthIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if ((((nextIndex - dateOfBirthIndex) - dateOfBirthLabel.Length) < getTxt.Length) && (((nextIndex - dateOfBirthIndex) - dateOfBirthLabel.Length) > 0))
                    {
                        birthDay = getTxt.Substring(dateOfBirthIndex + dateOfBirthLabel.Length, (nextIndex - dateOfBirthIndex) - dateOfBirthLabel.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                    // A DateofBirth value over 15 characters is cut to its first four.
                    if (birthDay.Length > 15)
                    {
                        birthDay = birthDay.Substring(0, 4);
                    }
                }
                else if (birthDateIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > birthDateIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if (getTxt.Length > ((nextIndex - birthDateIndex) - birthDateLabel.Length))
                    {
                        // When the slice exceeds 12 characters, only the first ten after the label
                        // are taken; otherwise the whole slice is used.
                        if (((nextIndex - birthDateIndex) - birthDateLabel.Length) > 12)
                        {
                            birthDay = getTxt.Substring(birthDateIndex + birthDateLabel.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            birthDay = getTxt.Substring(birthDateIndex + birthDateLabel.Length, (nextIndex - birthDateIndex) - birthDateLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (birthMonthIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > birthMonthIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if (getTxt.Length > ((nextIndex - birthMonthIndex) - birthMonthLabel.Length))
                    {
                        if (((nextIndex - birthMonthIndex) - birthMonthLabel.Length) > 12)
                        {
                            birthDay = getTxt.Substring(birthMonthIndex + birthMonthLabel.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            birthDay = getTxt.Substring(birthMonthIndex + birthMonthLabel.Length, (nextIndex - birthMonthIndex) - birthMonthLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (birthMonthAltIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > birthMonthAltIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if (getTxt.Length > ((nextIndex - birthMonthAltIndex) - birthMonthAltLabel.Length))
                    {
                        if (((nextIndex - birthMonthAltIndex) - birthMonthAltLabel.Length) > 12)
                        {
                            birthDay = getTxt.Substring(birthMonthAltIndex + birthMonthAltLabel.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            birthDay = getTxt.Substring(birthMonthAltIndex + birthMonthAltLabel.Length, (nextIndex - birthMonthAltIndex) - birthMonthAltLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (ageIndex > 0)
                {
                    // The age label is read as 年龄, an optional colon and two digits, keeping the
                    // digits; without that shape the label slice is taken.
                    regex = new Regex("年龄[：:]{0,1}[0-9]{2}");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    birthDay = groups[0].Value;
                    if (birthDay.Trim() != "")
                    {
                        birthDay = birthDay.Substring(birthDay.Length - 2, 2);
                    }
                    else
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > ageIndex) && (flag.Index < nextIndex))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if (getTxt.Length > ((nextIndex - ageIndex) - ageLabel.Length))
                        {
                            birthDay = getTxt.Substring(ageIndex + ageLabel.Length, (nextIndex - ageIndex) - ageLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // getBirthForZhiLian fills an empty birthday.
                if (birthDay.Trim() == "")
                {
                    birthDay = info.getBirthForZhiLian(getTxt).ToString();
                }
                // 工作 is removed, and a two-digit number is treated as an age: 35 becomes the
                // current year minus 35.
                birthDay = birthDay.Trim().Replace("工作", "");
                if ((birthDay.Length == 2) && GetBaseInfo.IsNum(birthDay))
                {
                    birthDay = Convert.ToString(DateTime.Now.Year - int.Parse(birthDay));
                }
                // Marital status is the first of 未婚 or 已婚 found past position 0, checked in that
                // order.
                string marital = "";
                if (getTxt.IndexOf("未婚") > 0)
                {
                    marital = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    marital = "已婚";
                }
                string email = "";
                if (blAnanlyProject)
                {
                    // The email from getEmail is lowercased, and anything up to and including the
                    // first 电子邮件, email or e-mail keyword is dropped.
                    email = info.getEmail(getTxt).ToString();
                    if (email != "")
                    {
                        email = email.ToLower();
                        if (email.IndexOf("电子邮件") >= 0)
                        {
                            int keyIndex = email.IndexOf("电子邮件");
                            email = email.Substring(keyIndex + 4, (email.Length - keyIndex) - 4);
                        }
                        else if (email.IndexOf("email") >= 0)
                        {
                            int keyIndex = email.IndexOf("email");
                            email = email.Substring(keyIndex + 5, (email.Length - keyIndex) - 5);
                        }
                        else if (email.IndexOf("e-mail") >= 0)
                        {
                            int keyIndex = email.IndexOf("e-mail");
                            email = email.Substring(keyIndex + 6, (email.Length - keyIndex) - 6);
                        }
                    }
                    // A result over 80 characters is replaced by getEmailFor51job, or emptied when
                    // that is also too long.
                    if (email.Length > 80)
                    {
                        email = info.getEmailFor51job(getTxt);
                        if (email.Length > 80)
                        {
                            email = "";
                        }
                    }
                }
                string workYears = "";
                if (blAnanlyProject)
                {
                    // Work years come from GetnianxianJob, then from the first keyword found past
                    // position 0.
                    workYears = this.GetnianxianJob(getTxt);
                    if (workYears == "")
                    {
                        // Longer phrases come before shorter ones they contain, such as 一年以上 and
                        // 一年半 before 一年, so the most specific phrase wins.
                        string[] workYearKeys = new string[] { "在读学生", "应届毕业生", "一年以上", "二年以上", "三年以上", "五年以上", "八年以上", "十年以上", "一年半", "一年", "二年半", "二年", "三年半", "三年", "四年半", "四年", "五年半", "五年", "半年", "1年工作经验", "2年工作经验", "3年工作经验", "4年工作经验", "5年工作经验", "6年工作经验", "7年工作经验", "8年工作经验", "9年工作经验", "10年工作经验" };
                        foreach (string key in workYearKeys)
                        {
                            if (info.GetMatchIndex(key, getTxt) > 0)
                            {
                                workYears = key.Trim();
                                break;
                            }
                        }
                    }
                    // Failing both, the 工作年限 slice is used, or the slice after the last 工作经验 when
                    // 自我评价 follows it.
                    if (workYears.Trim() == "")
                    {
                        workYears = "";
                        if (workYearsIndex > 0)
                        {
                            int nextIndex = 0xf4240;
                            foreach (FlagItem flag in list)
                            {
                                if ((flag.Index > workYearsIndex) && (flag.Index < nextIndex))
                                {
                                    nextIndex = flag.Index;
                                }
                            }
                            if (getTxt.Length > ((nextIndex - workYearsIndex) - workYearsLabel.Length))
                            {
                                workYears = getTxt.Substring(workYearsIndex + workYearsLabel.Length, (nextIndex - workYearsIndex) - workYearsLabel.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                        else if ((workExperienceIndex > 0) && (selfEvaluationIndex > workExperienceIndex))
                        {
                            int nextIndex = 0xf4240;
                            foreach (FlagItem flag in list)
                            {
                                // 所属行业 is skipped as a boundary here, so an industry line inside
                                // the section does not end the read; slices over 15 characters are
                                // discarded below.
                                if ((flag.Value != "所属行业") && (flag.Index > workExperienceIndex) && (flag.Index < nextIndex))
                                {
                                    nextIndex = flag.Index;
                                }
                            }
                            if (getTxt.Length > ((nextIndex - workExperienceIndex) - workExperienceLabel.Length))
                            {
                                workYears = getTxt.Substring(workExperienceIndex + workExperienceLabel.Length, (nextIndex - workExperienceIndex) - workExperienceLabel.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                        if (workYears.Length > 15)
                        {
                            workYears = "";
                        }
                    }
                }
                // When 目前年薪 exists, currentSalary and currency start as two single quotes;
                // currentSalary is replaced only if a following label gives a slice, and currency
                // keeps the quotes. Without the label both start empty, and an empty salary is
                // filled later by GetNianXinW.
                string currentSalary = "''";
                string currency = "''";
                if (annualSalaryIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > annualSalaryIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if (getTxt.Length > ((nextIndex - annualSalaryIndex) - annualSalaryLabel.Length))
                    {
                        currentSalary = getTxt.Substring(annualSalaryIndex + annualSalaryLabel.Length, (nextIndex - annualSalaryIndex) - annualSalaryLabel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    currentSalary = "";
                    currency = "";
                }
                string mobile = "";
                string homePhone = "";
                string workPhone = "";
                if (blAnanlyProject)
                {
                    try
                    {
                        // GetphoneZhaoPin1 is tried first, then Getphone51job on the text from 姓名
                        // onward, then on the whole text.
                        mobile = this.GetphoneZhaoPin1(getTxt);
                        if (mobile.Trim() == "")
                        {
                            if (nameIndex > 0)
                            {
                                mobile = this.Getphone51job(getTxt.Substring(nameIndex, getTxt.Length - nameIndex));
                            }
                            if (mobile.Trim() == "")
                            {
                                mobile = this.Getphone51job(getTxt);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // The home phone runs from 家庭电话 to the next label.
                    if (homePhoneIndex > 0)
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            // 电话 is skipped as a boundary because it is the tail of 家庭电话: with
                            // 家庭电话 at 50, 电话 can sit at 52, giving a length of 52 − 50 − 4 = −2
                            // and no value.
                            if ((flag.Index > homePhoneIndex) && (flag.Index < nextIndex) && (flag.Value != "电话"))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if ((getTxt.Length > ((nextIndex - homePhoneIndex) - homePhoneLabel.Length)) && (((nextIndex - homePhoneIndex) - homePhoneLabel.Length) > 0))
                        {
                            homePhone = getTxt.Substring(homePhoneIndex + homePhoneLabel.Length, (nextIndex - homePhoneIndex) - homePhoneLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (companyPhoneIndex > 0)
                    {
                        // Takes up to 16 characters after 公司电话.
                        workPhone = getTxt.Substring(companyPhoneIndex + companyPhoneLabel.Length, Math.Min(0x10, getTxt.Length - companyPhoneIndex - companyPhoneLabel.Length)).Trim().Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        workPhone = "";
                    }
                    // Characters outside the \x00–\xff range and ASCII letters are removed from
                    // the mobile number, leaving digits and punctuation.
                    mobile = Regex.Replace(mobile, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                    // When the email starts with the mobile number and its local part exceeds 15
                    // characters, the number is removed and .coml is changed to .com.
                    if ((email.Trim() != "") && (mobile.Trim() != "") && (email.IndexOf(mobile) == 0))
                    {
                        int atIndex = email.IndexOf("@");
                        if ((atIndex > 0) && (email.Substring(0, atIndex).Length > 15))
                        {
                            email = email.Replace(mobile, "").Replace(".coml", ".com");
                        }
                    }
                    else if ((email.Trim() != "") && (mobile.Trim() != "") && (email.IndexOf(mobile) > 0))
                    {
                        // When the number occurs later in the email and before the @, the email is
                        // cut to start at the number and the number is removed.
                        int mobilePos = email.IndexOf(mobile);
                        if ((mobilePos > 0) && (email.Length > mobilePos) && (email.IndexOf("@") > mobilePos + mobile.Length))
                        {
                            email = email.Substring(mobilePos, email.Length - mobilePos).Replace(mobile.Trim(), "");
                        }
                    }
                }
                string hukou = "";
                if (blAnanlyProject)
                {
                    // Hukou comes from the first present label in the order 户口所在地, 户口, 原籍, 籍贯,
                    // 出生地, 户籍所在地.
                    if (hukouPlaceIndex > 0)
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            // 户口 entries are skipped as boundaries here, since the shorter label
                            // also matches at the start of 户口所在地 and could otherwise end the read.
                            if ((flag.Index > hukouPlaceIndex) && (flag.Index < nextIndex) && (flag.Value != "户口"))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if ((getTxt.Length > ((nextIndex - hukouPlaceIndex) - hukouPlaceLabel.Length)) && (((nextIndex - hukouPlaceIndex) - hukouPlaceLabel.Length) > 0))
                        {
                            hukou = getTxt.Substring(hukouPlaceIndex + hukouPlaceLabel.Length, (nextIndex - hukouPlaceIndex) - hukouPlaceLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (hukouIndex > 0)
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > hukouIndex) && (flag.Index < nextIndex))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if (getTxt.Length > ((nextIndex - hukouIndex) - hukouLabel.Length))
                        {
                            hukou = getTxt.Substring(hukouIndex + hukouLabel.Length, (nextIndex - hukouIndex) - hukouLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (originIndex > 0)
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > originIndex) && (flag.Index < nextIndex))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if (getTxt.Length > ((nextIndex - originIndex) - originLabel.Length))
                        {
                            hukou = getTxt.Substring(originIndex + originLabel.Length, (nextIndex - originIndex) - originLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (nativePlaceIndex > 0)
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > nativePlaceIndex) && (flag.Index < nextIndex))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if (getTxt.Length > ((nextIndex - nativePlaceIndex) - nativePlaceLabel.Length))
                        {
                            // A 籍贯 slice over 20 characters is reduced to the three characters
                            // after the label.
                            if (((nextIndex - nativePlaceIndex) - nativePlaceLabel.Length) > 20)
                            {
                                hukou = getTxt.Substring(nativePlaceIndex + nativePlaceLabel.Length, 3).Replace("：", "").Replace(":", "");
                            }
                            else
                            {
                                hukou = getTxt.Substring(nativePlaceIndex + nativePlaceLabel.Length, (nextIndex - nativePlaceIndex) - nativePlaceLabel.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                    else if (birthPlaceIndex > 0)
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > birthPlaceIndex) && (flag.Index < nextIndex))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if (getTxt.Length > ((nextIndex - birthPlaceIndex) - birthPlaceLabel.Length))
                        {
                            hukou = getTxt.Substring(birthPlaceIndex + birthPlaceLabel.Length, (nextIndex - birthPlaceIndex) - birthPlaceLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (registeredPlaceIndex > 0)
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > registeredPlaceIndex) && (flag.Index < nextIndex))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if ((getTxt.Length > ((nextIndex - registeredPlaceIndex) - registeredPlaceLabel.Length)) && (((nextIndex - registeredPlaceIndex) - registeredPlaceLabel.Length) > 0))
                        {
                            hukou = getTxt.Substring(registeredPlaceIndex + registeredPlaceLabel.Length, (nextIndex - registeredPlaceIndex) - registeredPlaceLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    // Any hukou over 20 characters keeps its first two.
                    if (hukou.Length > 20)
                    {
                        hukou = hukou.Substring(0, 2);
                    }
                    // An empty hukou takes the two characters after 户口：.
                    if (hukou.Trim() == "")
                    {
                        string hukouColonLabel = "户口：";
                        int hukouColonIndex = info.GetMatchIndex(hukouColonLabel, getTxt);
                        if (hukouColonIndex > 0)
                        {
                            hukou = getTxt.Substring(hukouColonIndex + hukouColonLabel.Length, 2).Trim();
                        }
                    }
                }
                string degree = "";
                string educationLabel = "教育经历";
                if (blAnanlyProject)
                {
                    // getXueLi gives the degree; when it returns empty or 未填写, a 学历 or 学历以及专业
                    // slice shorter than 20 characters is used.
                    degree = info.getXueLi(getTxt, educationLabel);
                    if ((degree == "未填写") || (degree == ""))
                    {
                        if (degreeIndex > 0)
                        {
                            int nextIndex = 0xf4240;
                            foreach (FlagItem flag in list)
                            {
                                if ((flag.Index > degreeIndex) && (flag.Index < nextIndex))
                                {
                                    nextIndex = flag.Index;
                                }
                            }
                            if ((((nextIndex - degreeIndex) - degreeLabel.Length) < getTxt.Length) && (((nextIndex - degreeIndex) - degreeLabel.Length) < 20))
                            {
                                degree = getTxt.Substring(degreeIndex + degreeLabel.Length, (nextIndex - degreeIndex) - degreeLabel.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                        else if (degreeMajorIndex > 0)
                        {
                            int nextIndex = 0xf4240;
                            foreach (FlagItem flag in list)
                            {
                                // 专业 is skipped as a boundary because it is the tail of 学历以及专业 and
                                // would otherwise end the read at once.
                                if ((flag.Index > degreeMajorIndex) && (flag.Index < nextIndex) && (flag.Value != majorLabel))
                                {
                                    nextIndex = flag.Index;
                                }
                            }
                            if ((getTxt.Length > ((nextIndex - degreeMajorIndex) - degreeMajorLabel.Length)) && (((nextIndex - degreeMajorIndex) - degreeMajorLabel.Length) < 20))
                            {
                                degree = getTxt.Substring(degreeMajorIndex + degreeMajorLabel.Length, (nextIndex - degreeMajorIndex) - degreeMajorLabel.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                    if (degree.Trim() == "")
                    {
                        string educationKey = "教育经历";
                        degree = info.getXueLi(getTxt, educationKey);
                    }
                }
                string jobNature = "";
                // 寻求职位 stands in when 目标职能 is absent; both have four characters, so the later read
                // using the original label's length still skips the right amount.
                if (targetFunctionIndex < 0)
                {
                    targetFunctionIndex = info.GetMatchIndex("寻求职位", getTxt);
                }
                string expectedIndustry = "";
                string expectedLocation = "";
                string expectedSalary = "";
                string expectedFunction = "";
                // Expected industry prefers 希望行业, then 期望从事行业.
                if (desiredIndustryIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > desiredIndustryIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if ((getTxt.Length > ((nextIndex - desiredIndustryIndex) - desiredIndustryLabel.Length)) && (((nextIndex - desiredIndustryIndex) - desiredIndustryLabel.Length) > 0))
                    {
                        expectedIndustry = getTxt.Substring(desiredIndustryIndex + desiredIndustryLabel.Length, (nextIndex - desiredIndustryIndex) - desiredIndustryLabel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (expectedTradeIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > expectedTradeIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if ((getTxt.Length > ((nextIndex - expectedTradeIndex) - expectedTradeLabel.Length)) && (((nextIndex - expectedTradeIndex) - expectedTradeLabel.Length) > 0))
                    {
                        expectedIndustry = getTxt.Substring(expectedTradeIndex + expectedTradeLabel.Length, (nextIndex - expectedTradeIndex) - expectedTradeLabel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Expected location from 目标地点.
                if (targetPlaceIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > targetPlaceIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if ((getTxt.Length > ((nextIndex - targetPlaceIndex) - targetPlaceLabel.Length)) && (((nextIndex - targetPlaceIndex) - targetPlaceLabel.Length) > 0))
                    {
                        expectedLocation = getTxt.Substring(targetPlaceIndex + targetPlaceLabel.Length, (nextIndex - targetPlaceIndex) - targetPlaceLabel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Expected salary from 期望工资, else from 期望年薪 with 年薪 appended to mark the figure as
                // annual.
                if (expectedWageIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > expectedWageIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if ((getTxt.Length > ((nextIndex - expectedWageIndex) - expectedWageLabel.Length)) && (((nextIndex - expectedWageIndex) - expectedWageLabel.Length) > 0))
                    {
                        expectedSalary = getTxt.Substring(expectedWageIndex + expectedWageLabel.Length, (nextIndex - expectedWageIndex) - expectedWageLabel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (expectedAnnualIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > expectedAnnualIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if ((getTxt.Length > ((nextIndex - expectedAnnualIndex) - expectedAnnualLabel.Length)) && (((nextIndex - expectedAnnualIndex) - expectedAnnualLabel.Length) > 0))
                    {
                        expectedSalary = getTxt.Substring(expectedAnnualIndex + expectedAnnualLabel.Length, (nextIndex - expectedAnnualIndex) - expectedAnnualLabel.Length).Replace("：", "").Replace(":", "") + "年薪";
                    }
                }
                // Expected function from 目标职能 or 寻求职位, else from 目前从事岗位.
                if (targetFunctionIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > targetFunctionIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if (((nextIndex - targetFunctionIndex) - targetFunctionLabel.Length) < getTxt.Length)
                    {
                        // A slice over 100 characters is capped at the first 99 after the label.
                        if (((nextIndex - targetFunctionIndex) - targetFunctionLabel.Length) > 100)
                        {
                            expectedFunction = getTxt.Substring(targetFunctionIndex + targetFunctionLabel.Length, 99).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            expectedFunction = getTxt.Substring(targetFunctionIndex + targetFunctionLabel.Length, (nextIndex - targetFunctionIndex) - targetFunctionLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (currentPositionIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > currentPositionIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if ((getTxt.Length > ((nextIndex - currentPositionIndex) - currentPositionLabel.Length)) && (((nextIndex - currentPositionIndex) - currentPositionLabel.Length) > 0))
                    {
                        expectedFunction = getTxt.Substring(currentPositionIndex + currentPositionLabel.Length, (nextIndex - currentPositionIndex) - currentPositionLabel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // When 希望行业 is absent, 期望行业 overwrites any value read from 期望从事行业.
                if ((desiredIndustryIndex < 0) && (expectedIndustryIndex > 0))
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > expectedIndustryIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if ((getTxt.Length > ((nextIndex - expectedIndustryIndex) - expectedIndustryLabel.Length)) && (((nextIndex - expectedIndustryIndex) - expectedIndustryLabel.Length) > 0))
                    {
                        expectedIndustry = getTxt.Substring(expectedIndustryIndex + expectedIndustryLabel.Length, (nextIndex - expectedIndustryIndex) - expectedIndustryLabel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Without 目标地点, 期望工作地点 or its 工作地点： substitute, and then 期望工作地区, supply the
                // location.
                if (targetPlaceIndex < 0)
                {
                    if (expectedPlaceIndex > 0)
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > expectedPlaceIndex) && (flag.Index < nextIndex))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if ((getTxt.Length > ((nextIndex - expectedPlaceIndex) - expectedPlaceLabel.Length)) && (((nextIndex - expectedPlaceIndex) - expectedPlaceLabel.Length) > 0))
                        {
                            expectedLocation = getTxt.Substring(expectedPlaceIndex + expectedPlaceLabel.Length, (nextIndex - expectedPlaceIndex) - expectedPlaceLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (expectedRegionIndex > 0)
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > expectedRegionIndex) && (flag.Index < nextIndex))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if (((nextIndex - expectedRegionIndex) - expectedRegionLabel.Length) < getTxt.Length)
                        {
                            expectedLocation = getTxt.Substring(expectedRegionIndex + expectedRegionLabel.Length, (nextIndex - expectedRegionIndex) - expectedRegionLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // Without 期望工资, the salary comes from 期望薪资, 期望薪金 or 期望月薪, replacing any 期望年薪
                // value.
                if (expectedWageIndex < 0)
                {
                    if (expectedSalaryIndex > 0)
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > expectedSalaryIndex) && (flag.Index < nextIndex))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if ((getTxt.Length > ((nextIndex - expectedSalaryIndex) - expectedSalaryLabel.Length)) && (((nextIndex - expectedSalaryIndex) - expectedSalaryLabel.Length) > 0))
                        {
                            expectedSalary = getTxt.Substring(expectedSalaryIndex + expectedSalaryLabel.Length, (nextIndex - expectedSalaryIndex) - expectedSalaryLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (expectedPayIndex > 0)
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > expectedPayIndex) && (flag.Index < nextIndex))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if (getTxt.Length > ((nextIndex - expectedPayIndex) - expectedPayLabel.Length))
                        {
                            expectedSalary = getTxt.Substring(expectedPayIndex + expectedPayLabel.Length, (nextIndex - expectedPayIndex) - expectedPayLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (expectedMonthlyIndex > 0)
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > expectedMonthlyIndex) && (flag.Index < nextIndex))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if (getTxt.Length > ((nextIndex - expectedMonthlyIndex) - expectedMonthlyLabel.Length))
                        {
                            expectedSalary = getTxt.Substring(expectedMonthlyIndex + expectedMonthlyLabel.Length, (nextIndex - expectedMonthlyIndex) - expectedMonthlyLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // Without a target function, 期望职位 and then 期望从事职业 supply it.
                if (targetFunctionIndex < 0)
                {
                    if (expectedPositionIndex > 0)
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > expectedPositionIndex) && (flag.Index < nextIndex))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if ((getTxt.Length > ((nextIndex - expectedPositionIndex) - expectedPositionLabel.Length)) && (((nextIndex - expectedPositionIndex) - expectedPositionLabel.Length) > 0))
                        {
                            expectedFunction = getTxt.Substring(expectedPositionIndex + expectedPositionLabel.Length, (nextIndex - expectedPositionIndex) - expectedPositionLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (expectedOccupationIndex > 0)
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > expectedOccupationIndex) && (flag.Index < nextIndex))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if (getTxt.Length > ((nextIndex - expectedOccupationIndex) - expectedOccupationLabel.Length))
                        {
                            expectedFunction = getTxt.Substring(expectedOccupationIndex + expectedOccupationLabel.Length, (nextIndex - expectedOccupationIndex) - expectedOccupationLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // educationDetail and workDetail are plain slices with colons removed, later
                // stored in PF1 and PF2. Education prefers 教育经历, then 教育背景, 教育培训 and 学习简历.
                string educationDetail = "";
                string workDetail = "";
                if (educationHistoryIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > educationHistoryIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if (((nextIndex - educationHistoryIndex) - educationHistoryLabel.Length) < getTxt.Length)
                    {
                        educationDetail = getTxt.Substring(educationHistoryIndex + educationHistoryLabel.Length, (nextIndex - educationHistoryIndex) - educationHistoryLabel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (educationBackgroundIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > educationBackgroundIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if (((nextIndex - educationBackgroundIndex) - educationBackgroundLabel.Length) < getTxt.Length)
                    {
                        educationDetail = getTxt.Substring(educationBackgroundIndex + educationBackgroundLabel.Length, (nextIndex - educationBackgroundIndex) - educationBackgroundLabel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (educationTrainingIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > educationTrainingIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if ((((nextIndex - educationTrainingIndex) - educationTrainingLabel.Length) < getTxt.Length) && (((nextIndex - educationTrainingIndex) - educationTrainingLabel.Length) > 0))
                    {
                        educationDetail = getTxt.Substring(educationTrainingIndex + educationTrainingLabel.Length, (nextIndex - educationTrainingIndex) - educationTrainingLabel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (studyResumeIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > studyResumeIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if (((nextIndex - studyResumeIndex) - studyResumeLabel.Length) < getTxt.Length)
                    {
                        educationDetail = getTxt.Substring(studyResumeIndex + studyResumeLabel.Length, (nextIndex - studyResumeIndex) - studyResumeLabel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Work prefers the 工作经历 heading chosen at the top, then the last 工作经验 with 所属行业
                // skipped as a boundary, then 工作简历.
                if (workHistoryIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > workHistoryIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if (((nextIndex - workHistoryIndex) - workHistoryLabel.Length) < getTxt.Length)
                    {
                        workDetail = getTxt.Substring(workHistoryIndex + workHistoryLabel.Length, (nextIndex - workHistoryIndex) - workHistoryLabel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (workExperienceIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > workExperienceIndex) && (flag.Index < nextIndex) && (flag.Value != "所属行业"))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if (((nextIndex - workExperienceIndex) - workExperienceLabel.Length) < getTxt.Length)
                    {
                        workDetail = getTxt.Substring(workExperienceIndex + workExperienceLabel.Length, (nextIndex - workExperienceIndex) - workExperienceLabel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (workResumeIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > workResumeIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if (((nextIndex - workResumeIndex) - workResumeLabel.Length) < getTxt.Length)
                    {
                        workDetail = getTxt.Substring(workResumeIndex + workResumeLabel.Length, (nextIndex - workResumeIndex) - workResumeLabel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                string otherInfo = "";
                // PA0206 is taken from the HTML by Get51jobA0206 and then GetZhaopinA0206; only if
                // both leave it empty is a label read.
                Get51jobA0206(sourceHtml, ref otherInfo, ref PA0206);
                if (PA0206.Trim() == "")
                {
                    GetZhaopinA0206(sourceHtml, ref otherInfo, ref PA0206, "");
                }
                // The label reads use 目前岗位：, 所任职位： or 职位：, each needing a real following label
                // rather than the 1,000,000 marker, and 最高 is removed.
                if ((PA0206 == "") && (currentPostIndex > 0))
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > currentPostIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if ((nextIndex != 0xf4240) && (((nextIndex - currentPostIndex) - currentPostLabel.Length) > 0))
                    {
                        PA0206 = getTxt.Substring(currentPostIndex + currentPostLabel.Length, (nextIndex - currentPostIndex) - currentPostLabel.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if ((PA0206 == "") && (heldPositionIndex > 0))
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > heldPositionIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if ((nextIndex != 0xf4240) && (((nextIndex - heldPositionIndex) - heldPositionLabel.Length) > 0))
                    {
                        PA0206 = getTxt.Substring(heldPositionIndex + heldPositionLabel.Length, (nextIndex - heldPositionIndex) - heldPositionLabel.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if ((PA0206 == "") && (positionIndex > 0))
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > positionIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if ((nextIndex != 0xf4240) && (((nextIndex - positionIndex) - positionLabel.Length) > 0))
                    {
                        PA0206 = getTxt.Substring(positionIndex + positionLabel.Length, (nextIndex - positionIndex) - positionLabel.Length).Replace("：", "").Replace(":", "").Replace("最高", "").Trim();
                        // A 职位： value is also cut before 最近工作.
                        if (PA0206.IndexOf("最近工作") > 0)
                        {
                            PA0206 = PA0206.Substring(0, PA0206.IndexOf("最近工作"));
                        }
                    }
                    PA0206 = PA0206.Replace("最高", "");
                }
                // PA0206 over 150 characters keeps its first 149.
                if (PA0206.Length > 150)
                {
                    PA0206 = PA0206.Substring(0, 0x95);
                }
                // GetWorkBeginEndDateFor51Job sets WorkBegin1 and WorkEnd1 from the text; the
                // fromFlag block at the end may replace them.
                this.GetWorkBeginEndDateFor51Job(getTxt, ref WorkBegin1, ref WorkEnd1);
                // With no work detail, 简历 is added to list and its slice used. The new entry stays
                // in list, so every boundary scan after this point, such as the company and salary
                // reads, can also stop at 简历.
                if (workDetail.Trim() == "")
                {
                    string resumeLabel = "简历";
                    int resumeIndex = info.GetMatchIndex(resumeLabel, getTxt);
                    list.Add(new FlagItem(resumeIndex, resumeLabel));
                    if (resumeIndex > 0)
                    {
                        int nextIndex = 0xf4240;
                        foreach (FlagItem flag in list)
                        {
                            if ((flag.Index > resumeIndex) && (flag.Index < nextIndex))
                            {
                                nextIndex = flag.Index;
                            }
                        }
                        if (((nextIndex - resumeIndex) - resumeLabel.Length) < getTxt.Length)
                        {
                            workDetail = getTxt.Substring(resumeIndex + resumeLabel.Length, (nextIndex - resumeIndex) - resumeLabel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (workDetail.Trim() != "")
                {
                    // GetBeginWorkYearForBZ derives jobNature from the work detail.
                    jobNature = info.GetBeginWorkYearForBZ(workDetail);
                }
                // Single quotes are doubled in PF1 and PF2, as they are in the mobile number
                // below.
                PF1 = educationDetail.Replace("'", "''");
                PF2 = workDetail.Replace("'", "''");
                // PF3 comes from GetF2 on the whole text.
                PF3 = info.GetF2(getTxt);
                Pusernamejob = name;
                PjobuseSex = sex;
                // A birthday over 15 characters keeps its first 12.
                if (birthDay.Length > 15)
                {
                    birthDay = birthDay.Substring(0, 12);
                }
                PbirthDay = birthDay;
                // Residence fallbacks: GetA0112ChinaHr, then GetA0112; these run even when
                // blAnanlyProject is false.
                if (residence.Trim() == "")
                {
                    residence = info.GetA0112ChinaHr(getTxt);
                }
                if (residence.Trim() == "")
                {
                    residence = info.GetA0112(getTxt);
                }
                PjuzhuAdd = residence;
                // PF4, the current company, comes from 所在公司：, 公司名称：, ]公司： or 公司：, each needing a
                // following label.
                if (workingCompanyIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        // 公司： is skipped as a boundary for 所在公司： and ]公司： because it is their tail
                        // and sits two characters or one character inside them.
                        if ((flag.Index > workingCompanyIndex) && (flag.Index < nextIndex) && (flag.Value != companyLabel))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if ((nextIndex != 0xf4240) && (((nextIndex - workingCompanyIndex) - workingCompanyLabel.Length) > 0))
                    {
                        PF4 = getTxt.Substring(workingCompanyIndex + workingCompanyLabel.Length, (nextIndex - workingCompanyIndex) - workingCompanyLabel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (companyNameIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > companyNameIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if ((nextIndex != 0xf4240) && (((nextIndex - companyNameIndex) - companyNameLabel.Length) > 0))
                    {
                        PF4 = getTxt.Substring(companyNameIndex + companyNameLabel.Length, (nextIndex - companyNameIndex) - companyNameLabel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (bracketCompanyIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > bracketCompanyIndex) && (flag.Index < nextIndex) && (flag.Value != companyLabel))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if ((nextIndex != 0xf4240) && (((nextIndex - bracketCompanyIndex) - bracketCompanyLabel.Length) > 0))
                    {
                        PF4 = getTxt.Substring(bracketCompanyIndex + bracketCompanyLabel.Length, (nextIndex - bracketCompanyIndex) - bracketCompanyLabel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (companyIndex > 0)
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > companyIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if ((nextIndex != 0xf4240) && (((nextIndex - companyIndex) - companyLabel.Length) > 0))
                    {
                        PF4 = getTxt.Substring(companyIndex + companyLabel.Length, (nextIndex - companyIndex) - companyLabel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // An empty PF4 is tried with GetF4ForChinaHR on the saved work section, then GetF4
                // on the whole text.
                if (PF4 == "")
                {
                    GetBaseInfo info2 = new GetBaseInfo();
                    if (allWorkText != "")
                    {
                        PF4 = info2.GetF4ForChinaHR(allWorkText);
                    }
                    if (PF4 == "")
                    {
                        PF4 = info2.GetF4(getTxt);
                        if (PF4.Trim() == "")
                        {
                            // Then a range still in progress followed by a name is sought; for
                            // YYYY年M月--至今ABC公司 the part after 至今 gives ABC公司. GetF4ForChinaHR on
                            // the whole text is the final fallback.
                            regex = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                            match = regex.Match(getTxt);
                            groups = match.Groups;
                            if (groups[0].Value == "")
                            {
                                regex = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                match = regex.Match(getTxt);
                                groups = match.Groups;
                                if (groups[0].Value == "")
                                {
                                    regex = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                    match = regex.Match(getTxt);
                                    groups = match.Groups;
                                    if (groups[0].Value == "")
                                    {
                                        regex = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                        match = regex.Match(getTxt);
                                        groups = match.Groups;
                                        if (groups[0].Value == "")
                                        {
                                            regex = new Regex("[0-9]{4}\\.[0-9]{1,2}–至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                            match = regex.Match(getTxt);
                                            groups = match.Groups;
                                            if (groups[0].Value == "")
                                            {
                                                regex = new Regex("[0-9]{4}年[0-9]{1,2}月\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                match = regex.Match(getTxt);
                                                groups = match.Groups;
                                                if (groups[0].Value == "")
                                                {
                                                    regex = new Regex("[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                    match = regex.Match(getTxt);
                                                    groups = match.Groups;
                                                    if (groups[0].Value == "")
                                                    {
                                                        regex = new Regex("[0-9]{4}\\.[0-9]{1,2}—至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                        match = regex.Match(getTxt);
                                                        groups = match.Groups;
                                                        if (groups[0].Value == "")
                                                        {
                                                            regex = new Regex("[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                            match = regex.Match(getTxt);
                                                            groups = match.Groups;
                                                            if (groups[0].Value == "")
                                                            {
                                                                regex = new Regex("[0-9]{4}年[0-9]{1,2}月—至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                                match = regex.Match(getTxt);
                                                                groups = match.Groups;
                                                                if (groups[0].Value == "")
                                                                {
                                                                    regex = new Regex("[0-9]{4}年[0-9]{1,2}月——至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                                    match = regex.Match(getTxt);
                                                                    groups = match.Groups;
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
                            if (groups[0].Value != "")
                            {
                                string currentJobText = groups[0].Value;
                                int nowIndex = currentJobText.IndexOf("至今");
                                if (nowIndex > 0)
                                {
                                    PF4 = currentJobText.Substring(nowIndex, currentJobText.Length - nowIndex).Replace("至今", "");
                                }
                            }
                            if (PF4.Trim() == "")
                            {
                                PF4 = info2.GetF4ForChinaHR(getTxt);
                            }
                        }
                    }
                }
                // 所在地： fills an empty residence; more than five characters are cut to four.
                if ((PjuzhuAdd.Trim() == "") && (locationIndex > 0))
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > locationIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if (((nextIndex - locationIndex) - locationLabel.Length) < getTxt.Length)
                    {
                        PjuzhuAdd = getTxt.Substring(locationIndex + locationLabel.Length, (nextIndex - locationIndex) - locationLabel.Length).Replace("：", "").Replace(":", "");
                    }
                    if (PjuzhuAdd.Length > 5)
                    {
                        PjuzhuAdd = PjuzhuAdd.Substring(0, 4);
                    }
                }
                // currentSalary over 20 characters keeps its first 19.
                if (currentSalary.Length > 20)
                {
                    currentSalary = currentSalary.Substring(0, 0x13);
                }
                if (currentSalary == "")
                {
                    currentSalary = info.GetNianXinW(getTxt);
                }
                PnianxinJob = currentSalary;
                // An empty salary falls back to 目前薪金：, then to 目前薪资：, the latter cut to two
                // characters.
                if ((PnianxinJob.Trim() == "") && (currentPayIndex > 0))
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > currentPayIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if (((nextIndex - currentPayIndex) - currentPayLabel.Length) < getTxt.Length)
                    {
                        PnianxinJob = getTxt.Substring(currentPayIndex + currentPayLabel.Length, (nextIndex - currentPayIndex) - currentPayLabel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if ((PnianxinJob.Trim() == "") && (currentSalaryIndex > 0))
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > currentSalaryIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if (((nextIndex - currentSalaryIndex) - currentSalaryLabel.Length) < getTxt.Length)
                    {
                        PnianxinJob = getTxt.Substring(currentSalaryIndex + currentSalaryLabel.Length, (nextIndex - currentSalaryIndex) - currentSalaryLabel.Length).Replace("：", "").Replace(":", "");
                        if (PnianxinJob.Length > 2)
                        {
                            PnianxinJob = PnianxinJob.Substring(0, 2);
                        }
                    }
                }
                // From here the locals are copied into the output fields.
                PbizhongJob = currency;
                Pemail = email;
                Phomephone51job = homePhone;
                Pworkphone51job = workPhone;
                if (mobile.Length > 20)
                {
                    mobile = mobile.Substring(0, 0x13);
                }
                Pphone51job = mobile.Replace("'", "''");
                PnianxianJob = workYears;
                PhukouAdd = hukou;
                PnamePYDM = namePinyin;
                Pxueli = degree;
                PjobXingzhi = jobNature;
                // Expected location over 100 characters keeps its first 99; an empty one falls
                // back to 期望地点：.
                if (expectedLocation.Length > 100)
                {
                    expectedLocation = expectedLocation.Substring(0, 0x63);
                }
                PqiwangWorkAddress = expectedLocation;
                if ((PqiwangWorkAddress.Trim() == "") && (expectedSiteIndex > 0))
                {
                    int nextIndex = 0xf4240;
                    foreach (FlagItem flag in list)
                    {
                        if ((flag.Index > expectedSiteIndex) && (flag.Index < nextIndex))
                        {
                            nextIndex = flag.Index;
                        }
                    }
                    if (((nextIndex - expectedSiteIndex) - expectedSiteLabel.Length) < getTxt.Length)
                    {
                        PqiwangWorkAddress = getTxt.Substring(expectedSiteIndex + expectedSiteLabel.Length, (nextIndex - expectedSiteIndex) - expectedSiteLabel.Length).Replace("：", "").Replace(":", "");
                    }
                }
                PqiwangWorkJob = expectedIndustry;
                PqiwangZhineng = expectedFunction;
                // Expected salary over 20 characters keeps its first 19.
                if (expectedSalary.Length > 20)
                {
                    expectedSalary = expectedSalary.Substring(0, 0x13);
                }
                PqiwangGZ = expectedSalary;
                PA0105 = marital;
                // fromFlag 4 and 2 replace the work begin and end set by
                // GetWorkBeginEndDateFor51Job just above. For 4, "工作经历：2008.03-至今" is split at the
                // first "-". A range after the heading may also start with a month, as in
                // "工作经历08/2003-09/2005".
                if (fromFlag == 4)
                {
                    // Nothing is changed when the matched text has no dash past position 0.
                    regex = new Regex("工作经历[：]{0,1}[0-9]{4}[\\.0-9\\/\\-至今]{2,30}");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    string periodText = groups[0].Value;
                    if (periodText.Trim() != "")
                    {
                        periodText = periodText.Replace("工作经历", "").Replace("：", "");
                        int dashIndex = periodText.IndexOf("-");
                        if (dashIndex > 0)
                        {
                            WorkBegin1 = periodText.Substring(0, dashIndex);
                            WorkEnd1 = periodText.Substring(dashIndex + 1, (periodText.Length - dashIndex) - 1);
                        }
                    }
                    else
                    {
                        regex = new Regex("工作经历[：]{0,1}[\\.0-9\\/\\-至今]{2,30}");
                        match = regex.Match(getTxt);
                        groups = match.Groups;
                        periodText = groups[0].Value;
                        if (periodText.Trim() != "")
                        {
                            periodText = periodText.Replace("工作经历", "").Replace("：", "");
                            int dashIndex = periodText.IndexOf("-");
                            if (dashIndex > 0)
                            {
                                WorkBegin1 = periodText.Substring(0, dashIndex);
                                WorkEnd1 = periodText.Substring(dashIndex + 1, (periodText.Length - dashIndex) - 1);
                            }
                        }
                    }
                }
                else if (fromFlag == 2)
                {
                    // With fromFlag 2, 工作经验 followed by date characters and a full-width colon is
                    // split at --: for 工作经验YYYY/MM--至今： the heading is removed, -- sits at 7,
                    // WorkBegin1 is YYYY/MM and WorkEnd1 keeps 至今 with its colon.
                    regex = new Regex("工作经验[0-9\\/\\-至今]{2,30}：");
                    match = regex.Match(getTxt);
                    groups = match.Groups;
                    string periodText = groups[0].Value;
                    if (periodText.Trim() != "")
                    {
                        periodText = periodText.Replace("工作经验", "");
                        int dashIndex = periodText.IndexOf("--");
                        if (dashIndex > 0)
                        {
                            WorkBegin1 = periodText.Substring(0, dashIndex);
                            WorkEnd1 = periodText.Substring(dashIndex + 2, (periodText.Length - dashIndex) - 2);
                        }
                    }
                }
                // true means the pass reached the end; the results are in the fields, not in the
                // return value.
                return true;
            }
            catch (Exception)
            {
            }
            // Reached only after an exception escaped; fields set before it keep their values.
            return false;
        }
    }
}
