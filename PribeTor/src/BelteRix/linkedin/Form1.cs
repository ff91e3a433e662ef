using HtmlAgilityPack;
using LsDataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BelteRix.linkedin
{
    /// <summary>
    /// Declares no fields. Every method works only on its arguments and on objects it creates, so
    /// one instance can parse any number of pages in turn.
    /// </summary>
    public class Form1
    {
        /// <summary>
        /// Picks a layout by element id. A page with primary-content goes to
        /// primarycontentLinkedIn; otherwise a page with profile-wrapper goes to
        /// profilewrapperLinkedIn. primarycontentLinkedIn never returns null, so null comes back
        /// here only when profilewrapperLinkedIn cannot find its core-rail container.
        /// </summary>
        public Profile LinkedinAnalysis(string content) {
            Profile info = new Profile();
            TDataAccess data = new TDataAccess();

            // LoadHtml accepts malformed markup, so a fragment still yields a document; if neither
            // id is found, the empty Profile at the end is returned.
            HtmlDocument document = new HtmlDocument();
            document.LoadHtml(content);
           
            
            // primary-content is tested first, so a page that carries both ids is always read with
            // the primary-content layout.
            if (document.GetElementbyId("primary-content") != null)
            {
                // The node stays in the original document, so the // paths used inside the layout
                // readers search the whole page until those readers make their own copies.
                HtmlNode node = document.GetElementbyId("primary-content");
                Profile infos = this.primarycontentLinkedIn(node);
                if (infos == null)
                {
                    return null;
                }
                else
                {
                    return infos;
                }  

            }else if (document.GetElementbyId("profile-wrapper") != null)
            {
                HtmlNode node = document.GetElementbyId("profile-wrapper");
                Profile infos = this.profilewrapperLinkedIn(node);
                if (infos == null)
                {
                    return null;
                }
                else
                {
                    return infos;
                }

            }
            else
            {
                // A fresh Profile with nothing set. Callers cannot treat a non-null result as
                // proof that any field was parsed.
                return info;
            }
          
                 
        }

        /// <summary>
        /// The whole page is handed to _51jobHtml.html2Infro. The Profile created first is
        /// overwritten, so whatever that call returns is returned unchanged.
        /// </summary>
        public Profile Job51Analysis(string content) { 
            Profile info = new Profile();
            _51jobHtml jobHtml = new _51jobHtml();
            info = jobHtml.html2Infro(content);
            return info;
        }



        /// <summary>
        /// Each résumé section is found by a class name or a literal data-bind expression and
        /// passed to its own ZLHtml2* reader. An absent section leaves the matching Profile field
        /// as a new Profile has it. htmlContent is the document root, so every // query here
        /// searches the whole page and the first match wins.
        /// </summary>
        public Profile ZhaopinAnalysis(string content) {

            // contentNode gives the parsed document's root, not a copy, so the section nodes below
            // keep their place in the full page.
            HtmlNode htmlContent = contentNode(content);
            if (htmlContent == null)
            {
                return null;
            }
            // Starts as an empty Profile so the later sections can still be filled when the
            // candidate-basic block is missing.
            Profile infos = new Profile();

            if (htmlContent.SelectSingleNode("//*[@class=\"resume-content__candidate-basic\"]") != null)
            {
                HtmlNode nodes = htmlContent.SelectSingleNode("//*[@class=\"resume-content__candidate-basic\"]");

                // Replaces the placeholder Profile outright. This block must stay before every
                // section that sets fields on infos, or those fields would be lost.
                infos = ZLHtml2Profile(nodes);
            }

            if (htmlContent.SelectSingleNode("//*[@class=\"resume-content__section is-career-objective\"]") != null)
            {
                HtmlNode nodes1 = htmlContent.SelectSingleNode("//*[@class=\"resume-content__section is-career-objective\"]");

                // The career block is read into a separate Profile and only its five expectation
                // and income fields are copied, so the name, gender and other basics read above
                // are kept.
                Profile temps = ZLHtml2ProfileCareer(nodes1);

                // If the career dl is missing, temps is a new Profile, and these five copies reset
                // the targets to what a new Profile holds.
                infos.expectedLocation = temps.expectedLocation;
                infos.expectedSalary = temps.expectedSalary;
                infos.currentIncome = temps.currentIncome;
                infos.expectedPosition = temps.expectedPosition;
                infos.expectedIndustry = temps.expectedIndustry;
            }

            // The data-bind text must match the page character for character. If it differs, the
            // section is skipped without error and the field stays unset.
            if (htmlContent.SelectSingleNode("//*[@data-bind=\"if: educationExperience().length\"]") != null)
            {
                HtmlNode nodes2 = htmlContent.SelectSingleNode("//*[@data-bind=\"if: educationExperience().length\"]");
                // ZLHtml2Education reads only the first ul inside this section copy, one entry per
                // li.
                infos.educations = ZLHtml2Education(nodes2);
            }

            if (htmlContent.SelectSingleNode("//*[@data-bind=\"if: workExperience().length\"]") != null)
            {
                HtmlNode nodes3 = htmlContent.SelectSingleNode("//*[@data-bind=\"if: workExperience().length\"]");
                // Positions come from the work-experience list, one per li, with ZLHtml2Position
                // requiring most of its spans to exist.
                infos.positions = ZLHtml2Position(nodes3);
            }

            if (htmlContent.SelectSingleNode("//*[@data-bind=\"if: evaluate.content\"]/div") != null)
            {
                // Only the first div directly under the evaluate block is used.
                HtmlNode nodes5 = htmlContent.SelectSingleNode("//*[@data-bind=\"if: evaluate.content\"]/div");
                // Tabs and newlines are removed, not turned into spaces, so lines run together.
                // For example "Line one\nLine two" becomes "Line oneLine two".
                string strTemp = nodes5.InnerText.Replace("\t", "").Replace("\n", "");
                infos.summary = strTemp;
            }

            if (htmlContent.SelectSingleNode("//*[@data-bind=\"if: achieveCertificate().length\"]") != null)
            {
                HtmlNode nodes6 = htmlContent.SelectSingleNode("//*[@data-bind=\"if: achieveCertificate().length\"]");
                // Certificates fill honors, which is the same field the older layout fills from
                // its certifications section.
                infos.honors = ZLHtml2Certificate(nodes6);
            }

            if (htmlContent.SelectSingleNode("//*[@data-bind=\"if: languageSkill().length\"]") != null)
            {
                HtmlNode nodes7 = htmlContent.SelectSingleNode("//*[@data-bind=\"if: languageSkill().length\"]");
                // Languages are collected only from li items that carry a name paragraph.
                infos.languages = ZLHtml2Language(nodes7);
            }

            if (htmlContent.SelectSingleNode("//*[@data-bind=\"if: projectExperience().length\"]") != null)
            {
                HtmlNode nodes8 = htmlContent.SelectSingleNode("//*[@data-bind=\"if: projectExperience().length\"]");
                // ProjectExp gets one Project per li, with every field optional.
                infos.ProjectExp = ZLHtml2Project(nodes8);
            }

            if (htmlContent.SelectSingleNode("//*[@data-bind=\"if: professionalSkill().length\"]") != null)
            {
                HtmlNode nodes9 = htmlContent.SelectSingleNode("//*[@data-bind=\"if: professionalSkill().length\"]");
                // Skills come back as an array with one entry per li, empty strings included.
                infos.skills = ZLHtml2Skill(nodes9);
            }

            if (htmlContent.SelectSingleNode("//*[@data-bind=\"if: trainingExperience().length\"]") != null)
            {
                HtmlNode nodes10 = htmlContent.SelectSingleNode("//*[@data-bind=\"if: trainingExperience().length\"]");
                // Trainings use the same per-li pattern, with dates and name required.
                infos.trainings = ZLHtml2Traning(nodes10);
            }

            return infos;
        }


        /// <summary>
        /// 猎聘网简历解析
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public Profile LiepinAnalysis(string content) {
            HtmlDocument document = new HtmlDocument();
            document.LoadHtml(content);

            // Everything is read from the first element whose class attribute is exactly content.
            // Without it the method returns null instead of an empty Profile.
            HtmlNode htmlContent = document.DocumentNode.SelectSingleNode("//*[@class=\"content\"]");
            if (htmlContent == null)
            {
                return null;
            }

            Profile info = new Profile();
            // The content element is copied into its own document, so each // query below searches
            // only that element and not the rest of the page.
            HtmlNode htmlNode = HtmlNode.CreateNode(htmlContent.OuterHtml);
            if (htmlNode.SelectSingleNode("//*[@class=\"resume-basic\"]") != null)
            {
                HtmlNode nodes = htmlNode.SelectSingleNode("//*[@class=\"resume-basic\"]");

                // This assignment replaces the Profile, so it must run before the sections that
                // fill info's list fields.
                info = LPHtml2Profile(nodes);
            }

            if (htmlNode.SelectSingleNode("//*[@class=\"resume-work\"]") != null)
            {
                HtmlNode nodes1 = htmlNode.SelectSingleNode("//*[@class=\"resume-work\"]");
                // Only children classed resume-job-title that are followed by a resume-indent
                // block become positions.
                info.positions = LPHtml2Work(nodes1);
            }

            if (htmlNode.SelectSingleNode("//*[@class=\"resume-project\"]") != null)
            {
                HtmlNode nodes1 = htmlNode.SelectSingleNode("//*[@class=\"resume-project\"]");
                info.ProjectExp = LPHtml2Project(nodes1);
            }

            if (htmlNode.SelectSingleNode("//*[@class=\"resume-education\"]") != null)
            {
                HtmlNode nodes1 = htmlNode.SelectSingleNode("//*[@class=\"resume-education\"]");
                // Degree and field are split out of a '|'-separated line inside LPHtml2Education.
                info.educations = LPHtml2Education(nodes1);
            }

            if (htmlNode.SelectSingleNode("//*[@class=\"resume-language\"]") != null)
            {
                HtmlNode nodes1 = htmlNode.SelectSingleNode("//*[@class=\"resume-language\"]");
                // The whole language cell becomes a single Languages entry.
                info.languages = LPHtml2LangyageName(nodes1);
            }


            if (htmlNode.SelectSingleNode("//*[@class=\"resume-comments\"]") != null)
            {
                HtmlNode nodes1 = htmlNode.SelectSingleNode("//*[@class=\"resume-comments\"]");
                // The self-evaluation is set first, so the others block below can be appended to
                // it.
                info.summary = LPHtml2Selfevaluatione(nodes1);
            }

            if (htmlNode.SelectSingleNode("//*[@class=\"resume-others\"]") != null)
            {
                HtmlNode nodes1 = htmlNode.SelectSingleNode("//*[@class=\"resume-others\"]");
                // If a self-evaluation was found, the others text is appended after a newline;
                // otherwise it becomes the summary. For example, "A" and "B" give "A\nB".
                info.summary = string.IsNullOrEmpty(info.summary) ? LPHtml2OthersInfo(nodes1) : info.summary + "\n" + LPHtml2OthersInfo(nodes1);
            }


            return info;
        }

        public string parsehtml(string html) {
            // Every '#' and every literal "&quot;" entity is removed. Other entities and
            // characters pass through unchanged.
            string parGoatId = html.Replace("#", "");
            // Runs on the raw string. Whether any markup is still present does not matter here.
            parGoatId = parGoatId.Replace("&quot;", "");
            return parGoatId;
        }

        //######################################################## 下面是各个格式
        private string strHonors(List<Honors> honors)
        {
            // Writes one line per honor as date, title and organization separated by commas. A
            // null list gives an empty string, and a null field adds nothing because C#
            // concatenation treats null as empty.
            string strHonor = "";
            if (honors == null)
            {
                return strHonor;
            }
            foreach (Honors item in honors)
            {
                strHonor = strHonor + item.i18nIssueDate + "," + item.title + "," + item.organization + "\n";
            }

            return strHonor;
        }

        /// <summary>
        /// Each publication takes three lines: title and summary joined by a comma, then the date,
        /// then the award text.
        /// </summary>
        private string strPublications(List<Publications> publications)
        {
            string strPubli = "";
            if (publications == null)
            {
                return strPubli;
            }
            foreach (Publications item in publications)
            {
                strPubli = strPubli + item.title + "," + item.summary + "\n" + item.pubdate + "\n" + item.award + "\n";
            }

            return strPubli;
        }

        private string strLanguage(List<Languages> langs)
        {
            // Every language name is followed by a comma. A null list gives an empty string.
            string langList = "";
            if (langs == null)
            {
                return langList;
            }
            foreach (Languages item in langs)
            {
                langList = langList + item.languageName + ",";
            }
            langList = langList.Substring(0, langList.Length);
            return langList;
        }

        private string strPositions(List<Positions> pos)
        {
            // Each position becomes a block of labeled lines: company, title, start-end years,
            // city and duties, closed by a ========= line. The labels are literal text in the
            // output.
            string poslist = "";
            if (pos == null)
            {
                return poslist;
            }
            foreach (Positions pois in pos)
            {
                poslist = poslist + "公司名:" + pois.companyName + "\n职位:" + pois.title + "\n 工作时间:" + pois.startDateYear + "-" + pois.endDateYear + "\n城市:" + pois.location + "\n职责:" + pois.description + "\n=========\n";
            }

            return poslist;
        }

        public string strPorject(List<Project> pos)
        {
            // Uses the same block layout as strPositions for projects: name, role, time, company,
            // duties and achievement, each block ending in =========.
            string poslist = "";
            if (pos == null)
            {
                return poslist;
            }

            foreach (Project pois in pos)
            {
                poslist = poslist + "项目名:" + pois.projectTitle + "\n角色职位:" + pois.positionsHeld + "\n项目时间:" + pois.projectTime + "\n公司:" + pois.company + "\n职责:" + pois.responsibilities + "\n荣誉:" + pois.achievement + "\n=========\n";
            }
            return poslist;
        }
        public string strEducation(List<Educations> edu)
        {
            // Each block opens with the start-end years, then school, degree, field and
            // description, and closes with ====. A null list gives an empty string.
            string edulist = "";
            if (edu == null)
            {
                return edulist;
            }

            foreach (Educations pois in edu)
            {
                edulist = edulist + pois.startDateYear + "-" + pois.endDateYear + "\n学校:" + pois.schoolName + "\n学历:" + pois.degreeName + "\n专业:" + pois.fieldOfStudy + "\n 教育经历或活动描述:" + pois.studyContent + "\n====\n";
            }
            return edulist;
        }

        public string strSkill(string[] skills)
        {
            // Joins skills with commas. The final Substring drops the comma after the last skill,
            // so {"C#","SQL"} gives "C#,SQL".
            string skilllist = "";
            if (skills == null)
            {
                return skilllist;
            }

            // The length check keeps an empty array from reaching Substring(0, -1), which would
            // throw. An empty array gives an empty string, as null does.
            if (skills.Length > 0)
            {
                foreach (string pois in skills)
                {
                    skilllist = skilllist + pois + ",";
                }
                skilllist = skilllist.Substring(0, skilllist.Length - 1);
            }
            return skilllist;
        }

        private string strTraining(List<Training> trainings)
        {
            string trainlist = "";
            // A null or empty list returns early, which also keeps the Substring below from
            // running on an empty string.
            if (trainings == null || trainings.Count <= 0)
            {
                return trainlist;
            }

            foreach (Training poss in trainings)
            {
                // The ===========\n separator follows the description on the same line. Each entry
                // contributes six labeled fields.
                trainlist = trainlist + "开始时间:" + poss.beginDate + "\n结束时间:" + poss.endDate + "\n培训名称:" + poss.trainingName + "\n培训机构:" + poss.machinery
                    + "\n培训地点:" + poss.location + "\n培训内容:" + poss.description + "===========\n";
            }
            // Removes only the last character, which is the newline of the final separator. For
            // example "...===========\n" ends as "...===========".
            trainlist = trainlist.Substring(0, trainlist.Length - 1);
            return trainlist;
        }

        private string strVolunteer(string[] volunteers)
        {
            // Each cause is followed by a comma. A null array gives an empty string.
            string volunteerlist = "";
            if (volunteers == null)
            {
                return volunteerlist;
            }
            if (volunteers.Length > 0)
            {
                foreach (string pois in volunteers)
                {
                    volunteerlist = volunteerlist + pois + ",";
                }
                volunteerlist = volunteerlist.Substring(0, volunteerlist.Length);
            }
            return volunteerlist;

        }
        //######################以上是各个字段的拼接、

        private Profile profilewrapperLinkedIn(HtmlNode node) {
            // Reads the newer layout. It finds the core-rail column by exact class strings and
            // walks its direct children: the top card gives name, headline, location and summary,
            // and the profile-detail block gives positions, educations, skills and
            // accomplishments. Fields whose paths are missing stay unset.
            Profile info = new Profile();

            // This path starts with //, so it searches the whole page node belongs to. The class
            // values must match exactly, including the trailing space inside the second class
            // string.
            HtmlNode pcontent = node.SelectSingleNode("//div[@class=\"self-focused ember-view\"]/div[@class=\"pv-content profile-view-grid neptune-grid two-column ghost-animate-in \"]/div[@class=\"core-rail\"]");
            if (pcontent == null)
            {

                // A missing core-rail makes the whole result null, and LinkedinAnalysis passes
                // that null on.
                return null;
            }
            else
            {

                foreach (HtmlNode item in pcontent.ChildNodes)
                {
                    // Only children with a class attribute are examined. Text nodes between
                    // elements carry no attributes and are skipped.
                    if (item.Attributes["class"] != null) {


                        // The copy limits every // query below to this child instead of the full
                        // page.
                        HtmlNode child = HtmlNode.CreateNode(item.OuterHtml);

                        // A child with an id counts as the top card only when its class is exactly
                        // ember-view. A child without an id can still be the profile-detail block.
                        if (item.Attributes["id"] != null)
                        {
                            if ("ember-view".Equals(child.Attributes["class"].Value)) {
                                //看起来可以直接加载内容，实际我们要知道关键节点的位置
                                if (child.SelectSingleNode("//*[@class=\"pv-top-card-v2-section__info mr5\"]/div/h1") != null)
                                {
                                    // Name, headline and location come from the h1, h2 and h3 of
                                    // the info block. Each has its CRLF pairs removed and is
                                    // trimmed at both ends.
                                    info.familiarName = child.SelectSingleNode("//*[@class=\"pv-top-card-v2-section__info mr5\"]/div/h1").InnerText.Replace("\r\n", "").Trim();   
                                }
                                if (child.SelectSingleNode("//*[@class=\"pv-top-card-v2-section__info mr5\"]/h2") != null) {
                                    info.headline = child.SelectSingleNode("//*[@class=\"pv-top-card-v2-section__info mr5\"]/h2").InnerText.Replace("\r\n", "").Trim();
                                }
                                if (child.SelectSingleNode("//*[@class=\"pv-top-card-v2-section__info mr5\"]/h3") != null)
                                {
                                    info.locationName = child.SelectSingleNode("//*[@class=\"pv-top-card-v2-section__info mr5\"]/h3").InnerText.Replace("\r\n", "").Trim();
                                }
                                //简介
                                if (child.SelectSingleNode("//*[@class=\"pv-top-card-section__summary pv-top-card-section__summary--with-content mt4 ember-view\"]/p[@class=\"pv-top-card-section__summary-text mt4 ember-view\"]/span") != null) {
                                    // The summary additionally has literal <!----> text removed
                                    // before trimming.
                                    info.summary= child.SelectSingleNode("//*[@class=\"pv-top-card-section__summary pv-top-card-section__summary--with-content mt4 ember-view\"]/p[@class=\"pv-top-card-section__summary-text mt4 ember-view\"]/span").InnerText.Replace("\r\n", "").Replace("<!---->","").Trim();

                                }

                            }                        

                        }
                        else if ("profile-detail".Equals(child.Attributes["class"].Value)) {
                            // Work and education are both read from this one background section.
                            // When it is absent, neither positions nor educations is set.
                            HtmlNode  work = child.SelectSingleNode("//*[@id=\"oc-background-section\"]/span[@class=\"background-details\"]/section[@class=\"pv-profile-section pv-profile-section--reorder-enabled background-section artdeco-container-card ember-view\"]");

                            //要判断工作经历是否为空
                            if (work != null )
                            {
                                // Htlm2Positions and Html2Educations each copy work and look for
                                // their own section id inside it. Either can return null when its
                                // list is missing.
                                info.positions = Htlm2Positions(work);

                                //还有学习经历
                                info.educations = Html2Educations(work);
                            }

                            //技能
                            HtmlNode skill = child.SelectSingleNode("//*[@class=\"pv-profile-section pv-skill-categories-section artdeco-container-card ember-view\"]/ol");

                            if (skill != null)
                            {
                                 // Html2Skill receives the ol itself and returns only the li
                                 // entries that passed its test.
                                 info.skills = Html2Skill(skill);
                            }

                            //获得的荣誉class="pv-profile-section pv-accomplishments-section artdeco-container-card ember-view"
                            HtmlNode accoms = child.SelectSingleNode("//*[@class=\"pv-profile-section pv-accomplishments-section artdeco-container-card ember-view\"]");

                            if (accoms != null)
                            {
                                // Accomplishments are stored as one newline-separated string, not
                                // as a list.
                                info.achievement = Html2Achieve(accoms);
                            }


                        }                    
                    
                    
                    }
                }

            }

            return info;
        }

        /// <summary>
        /// Joins the text of the accomplishment cards, one line per card. Each direct div child of
        /// the copied section is copied again, and the first element inside it whose class is
        /// exactly ember-view supplies the text, with &lt;!----&gt; markers and triple newlines
        /// removed.
        /// </summary>
        private string Html2Achieve(HtmlNode nodes) {

            string achvs = "";
            HtmlNode nodechild = HtmlNode.CreateNode(nodes.OuterHtml);
            HtmlNodeCollection collection = nodechild.ChildNodes;
            foreach (HtmlNode item in collection)
            {
                HtmlNode child = HtmlNode.CreateNode(item.OuterHtml);

                // The name check skips text and other non-div children, so only card containers
                // contribute a line.
                if ("div".Equals(child.Name) && child.SelectSingleNode("//*[@class=\"ember-view\"]") != null)
                {
                    achvs = achvs + child.SelectSingleNode("//*[@class=\"ember-view\"]").InnerText.Replace("<!---->", "").Replace("\n\n\n", "").Trim() + "\n";
                }

            }
            return achvs;
        }

        /// <summary>
        /// Reads the experience list from the background section. Each li is matched against up to
        /// three layouts in order: a single role with the mb2 class variant, a single role with the
        /// trailing-space variant, and a company group holding several roles. Grouped roles each
        /// become their own Positions sharing the company name. Returns null when the experience ul
        /// is missing, and an empty list when no li matched.
        /// </summary>
        private List<Positions> Htlm2Positions(HtmlNode nodes)
        {
            List<Positions> lists = new List<Positions>();
            HtmlNode nodechild = HtmlNode.CreateNode(nodes.OuterHtml);
            HtmlNode child = nodechild.SelectSingleNode("//*[@id=\"experience-section\"]/ul");

            if (child == null)
            {
                return null;
            }
            HtmlNodeCollection collection = child.ChildNodes;
            foreach (HtmlNode item in collection)
            {
                // Each item is copied so that the // paths below search only this entry.
                HtmlNode child1 = HtmlNode.CreateNode(item.OuterHtml);
                Positions pos = new Positions();

                //先处理工作的格式
                string tempStr = "//*[@class=\"pv-entity__summary-info pv-entity__summary-info--background-section mb2\"]";
                // The two class strings differ only in mb2 versus a trailing space. The first one
                // that matches becomes the XPath prefix for every single-role field below.
                if (child1.SelectSingleNode(tempStr) == null)
                {
                    tempStr = "//*[@class=\"pv-entity__summary-info pv-entity__summary-info--background-section \"]";
                }
                if (child1.SelectSingleNode(tempStr) == null)
                {
                    // When neither single-role variant matches, the entry is tried as a company
                    // with several roles under a position-group list.
                    tempStr = "//*[@class=\"pv-entity__position-group mt2\"]";
                    if (child1.SelectSingleNode(tempStr) != null)
                    {
                        if (child1.SelectSingleNode("//div[@class=\"pv-entity__company-summary-info\"]") != null)
                        {
                            // The company name is the second span of the h3 in the company summary
                            // block.
                            pos.companyName = child1.SelectSingleNode("//div[@class=\"pv-entity__company-summary-info\"]/h3/span[2]").InnerText;
                        }

                        HtmlNode nodechild1 = child1.SelectSingleNode(tempStr);
                        HtmlNodeCollection collection1 = nodechild1.ChildNodes;
                        // Each child of the group is a candidate role. Only those whose copy holds
                        // a v2 summary block are added, so whitespace and other nodes contribute
                        // nothing.
                        foreach (HtmlNode item1 in collection1) {
                            HtmlNode child2 = HtmlNode.CreateNode(item1.OuterHtml);
                            Positions pos1 = new Positions();
                            // Every role in the group inherits the company name read once for the
                            // group.
                            pos1.companyName = pos.companyName;


                            // Grouped roles use the v2 class strings, tried with mb2 first and
                            // then with a trailing space.
                            tempStr = "//*[@class=\"pv-entity__summary-info-v2 pv-entity__summary-info--background-section pv-entity__summary-info-margin-top mb2\"]";
                            if (child2.SelectSingleNode(tempStr) == null)
                            {
                                tempStr = "//*[@class=\"pv-entity__summary-info-v2 pv-entity__summary-info--background-section pv-entity__summary-info-margin-top \"]";
                            }

                            if (child2.SelectSingleNode(tempStr) != null){

                                if (child2.SelectSingleNode(tempStr + "/h3") != null)
                                {
                                    // The title is the second span of the role's h3.
                                    pos1.title = child2.SelectSingleNode(tempStr + "/h3/span[2]").InnerText;
                                }
                                if (child2.SelectSingleNode(tempStr + "/div[@class=\"display-flex\"]/h4/span[2]") != null)
                                {
                                    // The date text is split at the first hyphen, or at the first
                                    // en dash if there is no hyphen, and spaces are kept. For
                                    // example "2015 – 2018" has no hyphen, so the en dash at index
                                    // 5 gives start "2015 " and end " 2018".
                                    string sdate = child2.SelectSingleNode(tempStr + "/div[@class=\"display-flex\"]/h4/span[2]").InnerText;
                                    int intIndex = sdate.IndexOf("-");
                                    if (intIndex != -1)
                                    {
                                        pos1.startDateYear = sdate.Substring(0, intIndex);
                                        pos1.endDateYear = sdate.Substring(intIndex + 1);
                                    }
                                    else 
                                    {
                                        //格式- - –分割开始时间和结束时间
                                        if (sdate.IndexOf("–") != -1)
                                        {
                                            intIndex = sdate.IndexOf("–");
                                            pos1.startDateYear = sdate.Substring(0, intIndex);
                                            pos1.endDateYear = sdate.Substring(intIndex + 1);
                                        }
                                    }
                                    // Location is read only when the date span was found, because
                                    // this check sits inside the date block.
                                    if (child2.SelectSingleNode(tempStr + "/h4/span[2]") != null)
                                    {
                                        pos1.location = child2.SelectSingleNode(tempStr + "/h4/span[2]").InnerText;
                                    }

                                   
                                    // This path starts at the root of the role's copy, not at
                                    // tempStr, so it takes the first extra-details paragraph
                                    // anywhere in the role.
                                    if (child2.SelectSingleNode("//div[@class=\"pv-entity__extra-details ember-view\"]/p") != null)
                                    {
                                        string html = child2.SelectSingleNode("//div[@class=\"pv-entity__extra-details ember-view\"]/p").OuterHtml;
                                        // <br> tags become newlines before the reparse, so
                                        // InnerText keeps the line breaks. After that, <!---->
                                        // markers, "See more" and "..." are removed.
                                        html = html.Replace("<br>", "\n");
                                        HtmlNode node = HtmlNode.CreateNode(html);
                                        pos1.description = node.InnerText.Replace("<!---->", "").Replace("See more","").Replace("...","");
                                    }

                                }

                                // A role is added whenever its summary block existed, even if the
                                // title or dates were missing.
                                lists.Add(pos1);
                            }
                           
                        }

                    }
                }else if(child1.SelectSingleNode(tempStr) != null)
                {
                    if (child1.SelectSingleNode(tempStr + "/h3") != null)
                    {
                        // A single role uses the full h3 text as its title, not the second span as
                        // grouped roles do.
                        pos.title = child1.SelectSingleNode(tempStr + "/h3").InnerText;
                    }
                    if (child1.SelectSingleNode(tempStr + "/h4/span[@class=\"pv-entity__secondary-title\"]") != null)
                    {
                        pos.companyName = child1.SelectSingleNode(tempStr + "/h4/span[@class=\"pv-entity__secondary-title\"]").InnerText;
                    }
                    // Dates are split exactly as for grouped roles: first hyphen, then first en
                    // dash.
                    if (child1.SelectSingleNode(tempStr + "/div[@class=\"display-flex\"]/h4/span[2]") != null) {
                        string sdate = child1.SelectSingleNode(tempStr + "/div[@class=\"display-flex\"]/h4/span[2]").InnerText;
                        int intIndex = sdate.IndexOf("-");
                        if (intIndex != -1)
                        {
                            pos.startDateYear = sdate.Substring(0, intIndex);
                            pos.endDateYear = sdate.Substring(intIndex + 1);
                        }
                        else
                        {
                            if (sdate.IndexOf("–") != -1)
                            {
                                intIndex = sdate.IndexOf("–");
                                pos.startDateYear = sdate.Substring(0, intIndex);
                                pos.endDateYear = sdate.Substring(intIndex + 1);
                            }

                        }

                    }
                    if (child1.SelectSingleNode(tempStr + "/h4[2]/span[2]") != null) {
                        // Location here is the second span of the second h4.
                        pos.location = child1.SelectSingleNode(tempStr + "/h4[2]/span[2]").InnerText;
                    }
                    if (child1.SelectSingleNode("//div[@class=\"pv-entity__extra-details ember-view\"]/p") != null) {
                        // Unlike the grouped path, <br> is not turned into a newline here, so
                        // lines in the description can run together.
                        pos.description = child1.SelectSingleNode("//div[@class=\"pv-entity__extra-details ember-view\"]/p").InnerText.Replace("<!---->", "").Replace("See more", "").Replace("...", "");
                    }
                    // Every li that reached this branch is added with whatever fields were found.
                    lists.Add(pos);
                }
            }
                
            return lists;
        }

        private List<Educations> Html2Educations(HtmlNode node) {
            // Reads the education list from the background section. Each li yields one Educations
            // whose school, degree, field, dates and description are read from the summary-info
            // block under its link. Each field stays unset when its path is missing. Returns null
            // when the education ul is missing.
            List<Educations> lists = new List<Educations>();
            HtmlNode nodechild = HtmlNode.CreateNode(node.OuterHtml);
            HtmlNode child = nodechild.SelectSingleNode("//*[@id=\"education-section\"]/ul");

            if (child == null)
            {
                return null;
            }
            HtmlNodeCollection collection = child.ChildNodes;
            foreach (HtmlNode item in collection)
            {
                HtmlNode child1 = HtmlNode.CreateNode(item.OuterHtml);

                // Only li children produce an entry.
                if ("li".Equals(child1.Name))
                {
                    //这个开始分析节点获得学校名称等字段
                    Educations edu = new Educations();
                    // This class string has neither mb2 nor a trailing space, unlike the position
                    // paths.
                    string tempStr = "//a/div[@class=\"pv-entity__summary-info pv-entity__summary-info--background-section\"]";

                    if (child1.SelectSingleNode(tempStr + "/div[@class=\"pv-entity__degree-info\"]/h3") != null)
                    {
                        edu.schoolName = child1.SelectSingleNode(tempStr + "/div[@class=\"pv-entity__degree-info\"]/h3").InnerText;
                    }

                    // Degree is the second span of the first p, and field of study is the second
                    // span of the second p.
                    if (child1.SelectSingleNode(tempStr + "/div[@class=\"pv-entity__degree-info\"]/p[1]/span[2]") != null)
                    {
                        edu.degreeName= child1.SelectSingleNode(tempStr + "/div[@class=\"pv-entity__degree-info\"]/p[1]/span[2]").InnerText;
                    }

                    if (child1.SelectSingleNode(tempStr + "/div[@class=\"pv-entity__degree-info\"]/p[2]/span[2]") != null)
                    {
                        edu.fieldOfStudy = child1.SelectSingleNode(tempStr + "/div[@class=\"pv-entity__degree-info\"]/p[2]/span[2]").InnerText;
                    }

                    if (child1.SelectSingleNode(tempStr + "/p[@class=\"pv-entity__dates t-14 t-black--light t-normal\"]/span[2]") != null)
                    {
                        string isdate = child1.SelectSingleNode(tempStr + "/p[@class=\"pv-entity__dates t-14 t-black--light t-normal\"]/span[2]").InnerText;
                        // Dates split at the first hyphen, otherwise at the first en dash, with
                        // the same rule and spacing as positions.
                        int intIndex = isdate.IndexOf("-");
                        if (intIndex != -1)
                        {
                            edu.startDateYear = isdate.Substring(0, intIndex);
                            edu.endDateYear = isdate.Substring(intIndex + 1);
                        }
                        else
                        {
                            intIndex = isdate.IndexOf("–");
                            if(intIndex != -1)
                            {
                                edu.startDateYear = isdate.Substring(0, intIndex);
                                edu.endDateYear = isdate.Substring(intIndex + 1);
                            }


                        }

                    }

                    if (child1.SelectSingleNode(tempStr + "/p[@class=\"pv-entity__secondary-title t-14 t-black--light t-normal\"]/span[2]") != null)
                    {
                        // The secondary-title paragraph becomes studyContent, the free description
                        // of the study period.
                        edu.studyContent = child1.SelectSingleNode(tempStr + "/p[@class=\"pv-entity__secondary-title t-14 t-black--light t-normal\"]/span[2]").InnerText;
                    }

                    lists.Add(edu);
                }
            }

            return lists;


        }

        /// <summary>
        /// Returns one trimmed string per skill li. The array is sized by all child nodes, text
        /// nodes included, only li entries fill slots in order, and the Where filter drops the
        /// empty slots. For example, children [space, li, space, li, space] give five slots, of
        /// which 0 and 1 are filled, and a two-element result.
        /// </summary>
        private string[] Html2Skill(HtmlNode node) {
            HtmlNode nodechild = HtmlNode.CreateNode(node.OuterHtml);
            // The copied ol is the first ol in its own document, so this query finds the copy
            // itself.
            HtmlNode child = nodechild.SelectSingleNode("//ol");

            if (child == null)
            {
                return null;
            }
            HtmlNodeCollection collection = child.ChildNodes;
            string[] strArray = new string[collection.Count];

            int index = 0;
            foreach (HtmlNode item in collection)
            {
                if ("li".Equals(item.Name))
                {
                    if (item.SelectSingleNode("//div[@class=\"pv-skill-category-entity__skill-wrapper tooltip-container\"]/p") != null)
                    {
                        // The text of the whole li is used, with newlines and <!----> markers
                        // removed and both ends trimmed.
                        strArray[index] = item.InnerText.Replace("\n", "").Replace("<!---->", "").Trim();
                    }
                    // index advances for every li, even one that failed the test. That leaves a
                    // null slot, which the Where filter removes.
                    index = index + 1;
                }
            }
            strArray = strArray.Where(str => str != null).ToArray();
            return strArray;
        }

        
        private Profile primarycontentLinkedIn(HtmlNode node) {
            // Reads the older layout by walking the direct children of primary-content. The
            // top-card child supplies name, headline, location and industry. Any child whose class
            // is exactly "module primary-module module-container" supplies the sections. The
            // method never returns null, and missing parts leave fields unset.
            Profile info = new Profile();

            foreach (HtmlNode item in node.ChildNodes)
            {
                if (item.Attributes["class"] != null)
                {
                    HtmlNode child = HtmlNode.CreateNode(item.OuterHtml);
                    // A classed child is treated as the top card only when its id is "topcard".
                    if (child.Attributes["id"] != null && "topcard".Equals(child.Attributes["id"].Value))
                    {
                        //先处理topcard
                        if (child.SelectSingleNode("//*[@class=\"searchable\"]") != null)
                        {
                            //familiarName
                            info.familiarName = child.SelectSingleNode("//*[@class=\"searchable\"]").InnerText;
                        }
                        // Headline, location and industry use compound class values that must
                        // match exactly. Location and industry take the text of the link inside
                        // their element.
                        if (child.SelectSingleNode("//*[@class=\"title searchable\"]") != null)
                        {
                            info.headline = child.SelectSingleNode("//*[@class=\"title searchable\"]").InnerText;
                        }
                        if (child.SelectSingleNode("//*[@class=\"location searchable\"]/a[@href]") != null)
                        {
                            info.locationName = child.SelectSingleNode("//*[@class=\"location searchable\"]/a[@href]").InnerText;
                        }
                        if (child.SelectSingleNode("//*[@class=\"industry searchable\"]/a[@href]") != null)
                        {
                            info.industry = child.SelectSingleNode("//*[@class=\"industry searchable\"]/a[@href]").InnerText;
                        }

                    }
                    else if ("module primary-module module-container".Equals(child.Attributes["class"].Value)) {
                        //获取主要工作经历
                        HtmlNode ex = child.SelectSingleNode("//*[@id=\"profile-experience\"]");
                        // Each section is looked up by element id inside this child's copy. A
                        // missing id only leaves the matching field unset.
                        if (ex != null)
                        {
                            info.positions = this.HtmlToPositions(ex);
                        }
                        //获取教育经历
                        HtmlNode edu = child.SelectSingleNode("//*[@id=\"profile-education\"]");
                        if (edu != null)
                        {
                            // HtmlToEducations treats every field as optional, unlike
                            // HtmlToPositions.
                            info.educations = this.HtmlToEducations(edu);
                        }
                        //获取语言
                        HtmlNode lan = child.SelectSingleNode("//*[@id=\"profile-language\"]");
                        if (lan != null)
                        {
                            // Each language li adds one entry named by its first h4.
                            info.languages = this.HtmlToLanguages(lan);
                        }
                        //发表
                        HtmlNode pub = child.SelectSingleNode("//*[@id=\"profile-publications\"]");
                        if (pub != null) {
                            // Publications keep title, summary, date and award text as separate
                            // fields.
                            info.publications = this.HtmlToPublications(pub);
                        }
                        //荣誉
                        HtmlNode hon = child.SelectSingleNode("//*[@id=\"profile-certifications\"]");
                        if (hon != null)
                        {
                           // The certifications section fills honors.
                           info.honors = this.HtmlToHcertifications(hon);
                        }
                        //技能
                        HtmlNode skill = child.SelectSingleNode("//*[@id=\"profile-skills\"]");
                        if (skill != null)
                        {
                            // Skills from this layout take one slot per child node of the list.
                            info.skills = this.HtmlToSkills(skill);
                        }
                        //志愿
                        HtmlNode vol = child.SelectSingleNode("//*[@id=\"profile-volunteer\"]");
                        if (vol != null)
                        {
                            // Volunteer causes come from the causes-support list inside this
                            // section.
                            info.volunteer = this.HtmlToVolunteer(vol);
                        }   

                    }
                }


            }
            
            return info;
        }

        /// <summary>
        /// Reads each li under module-body into a Positions: title from h4, company from h5, dates
        /// and location from the header paragraph, and description when present. Returns null when
        /// the ul is missing.
        /// </summary>
        private List<Positions> HtmlToPositions(HtmlNode node) { 
            List<Positions> lists = new List<Positions>();
            HtmlNode nodechild = HtmlNode.CreateNode(node.OuterHtml);
            HtmlNode child = nodechild.SelectSingleNode("//div[@class=\"module-body\"]/ul");

            if (child == null) {
                return null;
            }
            HtmlNodeCollection collection = child.ChildNodes;
            foreach (HtmlNode item in collection)
            {
                if (!"li".Equals(item.Name))
                {
                    continue;
                }
                HtmlNode child1 = HtmlNode.CreateNode(item.OuterHtml);
                Positions pos = new Positions();

                // The old layout is assumed to give every li a position-header with h4, h5 and p.
                // Whitespace text children of the ul are skipped above.
                pos.title = child1.SelectSingleNode("//div[@class=\"position-header\"]/h4").InnerText;
                    
                pos.companyName = child1.SelectSingleNode("//div[@class=\"position-header\"]/h5").InnerText;
                //需要稍微处理一下时间
                string sdate = child1.SelectSingleNode("//div[@class=\"position-header\"]/p").InnerText;
                // The en dash is tried before the hyphen here, the reverse of the newer-layout
                // readers. For example "2010–2014" splits at index 4 into "2010" and "2014".
                // InnerText covers the whole paragraph, including the location span read below.
                int intIndex = sdate.IndexOf("–");
                if (intIndex != -1)
                {
                    pos.startDateYear = sdate.Substring(0, intIndex);
                    pos.endDateYear = sdate.Substring(intIndex + 1);
                }
                else
                {
                    intIndex = sdate.IndexOf("-");
                    if (intIndex != -1)
                    {
                        pos.startDateYear = sdate.Substring(0, intIndex);
                        pos.endDateYear = sdate.Substring(intIndex + 1);
                    }
                    
                }
                if (child1.SelectSingleNode("//div[@class=\"position-header\"]/p/span[@class=\"location\"]") != null) {
                    // Location is the span classed exactly location inside the header paragraph.
                    pos.location = child1.SelectSingleNode("//div[@class=\"position-header\"]/p/span[@class=\"location\"]").InnerText;
                }

                if (child1.SelectSingleNode("//p[@class=\"description searchable\"]") != null)
                {
                    pos.description = child1.SelectSingleNode("//p[@class=\"description searchable\"]").InnerText;
                }
                // Every li is added, including those without location or description.
                lists.Add(pos);
            }
            return lists;
        }

        private List<Educations> HtmlToEducations(HtmlNode node) {
            // Reads each li under module-body into an Educations: school from h4, field from h5,
            // dates split from the header paragraph. All three are optional. Returns null when the
            // ul is missing.
            List<Educations> lists = new List<Educations>();
            HtmlNode nodechild = HtmlNode.CreateNode(node.OuterHtml);
            if (nodechild == null) { 
                return null;
            }

            // A missing module-body ul gives null, as in the other old-layout parsers.
            HtmlNode child = nodechild.SelectSingleNode("//div[@class=\"module-body\"]/ul");
            if (child == null)
            {
                return null;
            }
            HtmlNodeCollection collection = child.ChildNodes;
            foreach (HtmlNode item in collection)
            {
                if (!"li".Equals(item.Name))
                {
                    continue;
                }
                HtmlNode child1 = HtmlNode.CreateNode(item.OuterHtml);
                Educations edu = new Educations();

                if (child1.SelectSingleNode("//div[@class=\"position-header\"]/h4") != null)
                {
                    edu.schoolName = child1.SelectSingleNode("//div[@class=\"position-header\"]/h4").InnerText;
                }
                if (child1.SelectSingleNode("//div[@class=\"position-header\"]/h5") != null)
                {
                    edu.fieldOfStudy = child1.SelectSingleNode("//div[@class=\"position-header\"]/h5").InnerText;
                }
                //需要稍微处理一下时间
                if (child1.SelectSingleNode("//div[@class=\"position-header\"]/p") != null)
                {
                    string sDate = child1.SelectSingleNode("//div[@class=\"position-header\"]/p").InnerText;
                    // The en dash is tried first, then the hyphen, as in HtmlToPositions.
                    int intIndex = sDate.IndexOf("–");
                    if (intIndex != -1)
                    {
                        edu.startDateYear = sDate.Substring(0, intIndex);
                        edu.endDateYear = sDate.Substring(intIndex + 1);
                    }
                    else
                    {
                        intIndex = sDate.IndexOf("-");
                        if (intIndex != -1)
                        {
                            edu.startDateYear = sDate.Substring(0, intIndex);
                            edu.endDateYear = sDate.Substring(intIndex + 1);
                        }
                    }
                }

                // An li with none of the three paths still adds an empty Educations.
                lists.Add(edu);
            }

            return lists;
        }

        private List<Languages> HtmlToLanguages(HtmlNode node) {
            // Gives one Languages per li, named by the first h4 in that li's copy. Returns null
            // when the ul is missing.
            List<Languages> lists = new List<Languages>();
            HtmlNode nodechild = HtmlNode.CreateNode(node.OuterHtml);
            HtmlNode child = nodechild.SelectSingleNode("//div[@class=\"module-body\"]/ul");

            if (child == null)
            {
                return null;
            }

            HtmlNodeCollection collection = child.ChildNodes;
            int i = collection.Count;
            foreach (HtmlNode item in collection)
            {
                if (!"li".Equals(item.Name))
                {
                    continue;
                }
                HtmlNode child1 = HtmlNode.CreateNode(item.OuterHtml);
                Languages lan = new Languages();

                lan.languageName = child1.SelectSingleNode("//h4").InnerText;
                lists.Add(lan);
            }

            return lists;
        }

        private List<Publications> HtmlToPublications(HtmlNode node)
        {
            // Gives one Publications per li. The h4 title is read directly, while summary (h5),
            // date (header p) and award (description paragraph) are optional.
            List<Publications> lists = new List<Publications>();
            HtmlNode nodechild = HtmlNode.CreateNode(node.OuterHtml);
            HtmlNode child = nodechild.SelectSingleNode("//div[@class=\"module-body\"]/ul");

            if (child == null)
            {
                return null;
            }

            HtmlNodeCollection collection = child.ChildNodes;
            int i = collection.Count;
            foreach (HtmlNode item in collection)
            {
                if (!"li".Equals(item.Name))
                {
                    continue;
                }
                HtmlNode child1 = HtmlNode.CreateNode(item.OuterHtml);
                Publications pub = new Publications();

                pub.title = child1.SelectSingleNode("//div[@class=\"position-header\"]/h4").InnerText;
                if (child1.SelectSingleNode("//div[@class=\"position-header\"]/h5") != null)
                {
                    pub.summary = child1.SelectSingleNode("//div[@class=\"position-header\"]/h5").InnerText;
                }
                if (child1.SelectSingleNode("//div[@class=\"position-header\"]/p") != null)
                {
                    pub.pubdate = child1.SelectSingleNode("//div[@class=\"position-header\"]/p").InnerText;
                }

                Authors auth = new Authors();

                if (child1.SelectSingleNode("//p[@class=\"description searchable\"]") != null)
                {

                    pub.award = child1.SelectSingleNode("//p[@class=\"description searchable\"]").InnerText;
                }

                lists.Add(pub);
            }

            return lists;
        }

        private List<Honors> HtmlToHcertifications(HtmlNode node) {
            // Gives one Honors per li. Title (h4) and date (header p) are read directly, and
            // organization (h5) is optional.
            List<Honors> lists = new List<Honors>();
            HtmlNode nodechild = HtmlNode.CreateNode(node.OuterHtml);
            HtmlNode child = nodechild.SelectSingleNode("//div[@class=\"module-body\"]/ul");

            if (child == null)
            {
                return null;
            }

            HtmlNodeCollection collection = child.ChildNodes;
            foreach (HtmlNode item in collection)
            {
                if (!"li".Equals(item.Name))
                {
                    continue;
                }
                HtmlNode child1 = HtmlNode.CreateNode(item.OuterHtml);
                Honors hon = new Honors();

                hon.title = child1.SelectSingleNode("//div[@class=\"position-header\"]/h4").InnerText;
                if (child1.SelectSingleNode("//div[@class=\"position-header\"]/h5") != null)
                {
                    hon.organization = child1.SelectSingleNode("//div[@class=\"position-header\"]/h5").InnerText;
                }
                hon.i18nIssueDate = child1.SelectSingleNode("//div[@class=\"position-header\"]/p").InnerText;

                lists.Add(hon);
            }

            return lists;
        }

        private string[] HtmlToSkills(HtmlNode node) { 
            // Unlike the other old-layout readers, this one does not filter by li. Every child of
            // the ul, text nodes included, fills one slot with its InnerText, so the array length
            // equals ChildNodes.Count.
            HtmlNode nodechild = HtmlNode.CreateNode(node.OuterHtml);
            HtmlNode child = nodechild.SelectSingleNode("//div[@class=\"module-body\"]/ul");

            if (child == null)
            {
                return null;
            }
            HtmlNodeCollection collection = child.ChildNodes;
            string[] strArray = new string[collection.Count];

            int index = 0;
            foreach (HtmlNode item in collection)
            {
                strArray[index] = item.InnerText;
                index = index + 1;
            }
            return strArray;
        }

        private string[] HtmlToVolunteer(HtmlNode node) {
            // Follows the same pattern as HtmlToSkills for the causes-support list: one slot per
            // child node, holding its InnerText.
            HtmlNode nodechild = HtmlNode.CreateNode(node.OuterHtml);
            HtmlNode child = nodechild.SelectSingleNode("//div[@class=\"causes-support\"]/ul");

            if (child == null)
            {
                return null;
            }
            HtmlNodeCollection collection = child.ChildNodes;
            string[] strArray = new string[collection.Count];

            int index = 0;
            foreach (HtmlNode item in collection)
            {
                strArray[index] = item.InnerText;
                index = index + 1;
            }
            return strArray;
        }

        private Profile LPHtml2Profile(HtmlNode node) {

            // node lives in the copy made in LiepinAnalysis, so this // search covers that whole
            // content copy, not only node.
            HtmlNode nodes = node.SelectSingleNode("//*[@class=\"resume-basic-info\"]/tbody");
            Profile profiles = new Profile();
            // Each cell loses tabs and newlines, and everything up to and including the first
            // ASCII colon is dropped. When there is no colon, IndexOf gives -1, so the whole text
            // is kept. For example "Label:Value" gives "Value".
            if (nodes != null)
            {
                // The tbody is copied so that the tr and td paths count rows within this table
                // only.
                HtmlNode child = HtmlNode.CreateNode(nodes.OuterHtml);
                

                // Positions are fixed: row 1 holds name and gender, row 2 service years and age,
                // and column 2 of rows 3, 4 and 5 holds education, marital status and location.
                // These cells are read without existence checks, so the table must contain all of
                // them.
                string nameArray = child.SelectSingleNode("//tr[1]/td[1]").InnerText.Replace("\t", "").Replace("\n", "");
                profiles.familiarName = nameArray.Substring(nameArray.IndexOf(':') + 1);

                string genderArray = child.SelectSingleNode("//tr[1]/td[2]").InnerText.Replace("\t", "").Replace("\n", "");
                profiles.gender = genderArray.Substring(genderArray.IndexOf(':') + 1);

                string serviceYearArray = child.SelectSingleNode("//tr[2]/td[1]").InnerText.Replace("\t", "").Replace("\n", "");
                profiles.serviceYear = serviceYearArray.Substring(serviceYearArray.IndexOf(':') + 1);

                string ageArray = child.SelectSingleNode("//tr[2]/td[2]").InnerText.Replace("\t", "").Replace("\n", "");
                profiles.age = ageArray.Substring(ageArray.IndexOf(':') + 1);

                string edAttainArray = child.SelectSingleNode("//tr[3]/td[2]").InnerText.Replace("\t", "").Replace("\n", "");
                profiles.educationalAttainment = edAttainArray.Substring(edAttainArray.IndexOf(':') + 1);

                string maritalArray = child.SelectSingleNode("//tr[4]/td[2]").InnerText.Replace("\t", "").Replace("\n", "");
                profiles.marital =maritalArray.Substring(maritalArray.IndexOf(':') + 1);

                string locationArray = child.SelectSingleNode("//tr[5]/td[2]").InnerText.Replace("\t", "").Replace("\n", "");
                profiles.locationName = locationArray.Substring(locationArray.IndexOf(':') + 1);
            }

            //第二部分的：
            if (node.SelectSingleNode("//*[@class=\"resume-basic\"]/table[1]/tbody") != null) {
                // This table supplies current industry and company (row 1) and headline and income
                // (row 2), with the same colon rule.
                HtmlNode nodes2 = node.SelectSingleNode("//*[@class=\"resume-basic\"]/table[1]/tbody");
                HtmlNode child = HtmlNode.CreateNode(nodes2.OuterHtml);

                string strIndArray = child.SelectSingleNode("//tr[1]/td[1]").InnerText.Replace("\t", "").Replace("\n", "");
                profiles.industryName = strIndArray.Substring(strIndArray.IndexOf(':') + 1);

                string strCompArray = child.SelectSingleNode("//tr[1]/td[2]").InnerText.Replace("\t", "").Replace("\n", "");
                profiles.companyName =strCompArray.Substring(strCompArray.IndexOf(':') + 1);

                string headlineArray = child.SelectSingleNode("//tr[2]/td[1]").InnerText.Replace("\t", "").Replace("\n", "");
                profiles.headline = headlineArray.Substring(headlineArray.IndexOf(':') + 1);

                string strSaryArray = child.SelectSingleNode("//tr[2]/td[2]").InnerText.Replace("\t", "").Replace("\n", "");
                profiles.currentIncome = strSaryArray.Substring(strSaryArray.IndexOf(':') + 1);
            }

            if (node.SelectSingleNode("//*[@class=\"resume-basic\"]/table[2]/tbody") != null) {
                // The second table supplies expectations from column 1 of rows 1 to 3, and
                // notRecommed from row 5. Row 4 is not read.
                HtmlNode nodes2 = node.SelectSingleNode("//*[@class=\"resume-basic\"]/table[2]/tbody");
                HtmlNode child = HtmlNode.CreateNode(nodes2.OuterHtml);

                string strIndustyArray = child.SelectSingleNode("//tr[1]/td[1]").InnerText.Replace("\t", "").Replace("\n", "");
                profiles.expectedIndustry = strIndustyArray.Substring(strIndustyArray.IndexOf(':') + 1);

                string strExpectPos = child.SelectSingleNode("//tr[2]/td[1]").InnerText.Replace("\t", "").Replace("\n", "");
                profiles.expectedPosition = strExpectPos.Substring(strExpectPos.IndexOf(':') + 1);

                string expectLocation = child.SelectSingleNode("//tr[3]/td[1]").InnerText.Replace("\t", "").Replace("\n", "");
                profiles.expectedLocation =expectLocation.Substring(expectLocation.IndexOf(':') + 1);

                string notRecommend = child.SelectSingleNode("//tr[5]/td[1]").InnerText.Replace("\t", "").Replace("\n", "");
                profiles.notRecommed = notRecommend.Substring(notRecommend.IndexOf(':') + 1);
            }

            return profiles;
        }

        private List<Positions> LPHtml2Work(HtmlNode node)
        {
            if (node == null)
            {
                return null;
            }
            List<Positions> lists = new List<Positions>();
            foreach (HtmlNode item in node.ChildNodes)
            {
                if (item.Attributes["class"] != null && "resume-job-title".Equals(item.Attributes["class"].Value))
                {
                    Positions pos = new Positions();
                    HtmlNode child = HtmlNode.CreateNode(item.OuterHtml);
                    //先获得时间
                    string strdate = child.SelectSingleNode("//*[@class=\"work-time\"]").InnerText.Replace("\t", "").Replace("\n", "");
                    // Dates split at the first hyphen, which must be present. For example
                    // "2015.01-2018.03" gives "2015.01" and "2018.03".
                    pos.startDateYear = strdate.Substring(0, strdate.IndexOf('-'));
                    pos.endDateYear = strdate.Substring(strdate.IndexOf('-') + 1);
               
                    string compname = child.SelectSingleNode("//div[1]/em").InnerText.Replace("\t", "").Replace("\n", "");

                    pos.companyName = compname;
                    if (child.SelectSingleNode("//div[1]/em/span") != null) { 
                        string companyAttach = child.SelectSingleNode("//div[1]/em/span").InnerText.Replace("\t", "").Replace("\n", "");
                        // The span text inside em is removed from the company name. For example,
                        // em text "ABC(note)" with span "(note)" gives "ABC".
                        pos.companyName = compname.Replace(companyAttach, "");
                    }

                    // Two NextSibling steps skip the text node between the title element and its
                    // detail block. Both siblings must exist and carry a class.
                    if ("resume-indent".Equals(item.NextSibling.NextSibling.Attributes["class"].Value)) {
                        HtmlNode table = HtmlNode.CreateNode(item.NextSibling.NextSibling.OuterHtml);
                        //titile
                        pos.title = table.SelectSingleNode("//table[2]/tbody/tr[1]/td").InnerText.Replace("\t", "").Replace("\n", "");

                        //没有找到所在地

                        //描述
                        pos.description = table.SelectSingleNode("//table[1]/tbody/tr/td").InnerText.Replace("\t", "").Replace("&nbsp;","");
                        // The description is built in up to three parts: the first table's cell
                        // (tabs and &nbsp; removed, newlines kept), then the header cell of row 2
                        // of the second table plus a newline, then row 3's text with <br> turned
                        // into newlines.
                        pos.description = pos.description + table.SelectSingleNode("//table[2]/tbody/tr[2]/th").InnerText.Replace("\t", "").Replace("\n", "").Replace("&nbsp;", "") + "\n";

                        if (table.SelectSingleNode("//table[2]/tbody/tr[3]") != null) {
                            string html = table.SelectSingleNode("//table[2]/tbody/tr[3]").OuterHtml;
                            html = html.Replace("<br>", "\n");
                            HtmlNode node1 = HtmlNode.CreateNode(html);
                            pos.description = pos.description + node1.InnerText.Replace("\t","") + "\n";
                        }


                        // Only positions whose detail block matched are added.
                        lists.Add(pos);
                    
                    }

                    
                }
            }
            return lists;  
        }

        private List<Project> LPHtml2Project(HtmlNode node) {
            // Each project-list child yields a Project from fixed rows of its table. Rows 1 to 3
            // give title, role and company and must exist. Rows 4 to 6 give duties, time and
            // achievement, are optional, and have <br> turned into newlines.
            if (node == null)
            {
                return null;
            }
            List<Project> lists = new List<Project>();
            foreach (HtmlNode item in node.ChildNodes)
            {
                if (item.Attributes["class"] != null && "project-list".Equals(item.Attributes["class"].Value))
                {
                    Project pos = new Project();
                    HtmlNode child = HtmlNode.CreateNode(item.OuterHtml);

                    pos.projectTitle= child.SelectSingleNode("//tbody/tr[1]/td").InnerText.Replace("\t", "").Replace("\n", "");

                    pos.positionsHeld = child.SelectSingleNode("//tbody/tr[2]/td").InnerText.Replace("\t", "").Replace("\n", "");

                    pos.company = child.SelectSingleNode("//tbody/tr[3]/td").InnerText.Replace("\t", "").Replace("\n", "");


                    if (child.SelectSingleNode("//tbody/tr[4]/td") != null) {
                        string html1 = child.SelectSingleNode("//tbody/tr[4]/td").OuterHtml;
                        html1 = html1.Replace("<br>", "\n");
                        HtmlNode node1 = HtmlNode.CreateNode(html1);
                        pos.responsibilities = node1.InnerText.Replace("\t","");
                    }
                    if (child.SelectSingleNode("//tbody/tr[5]/td") != null) {
                        string html2 = child.SelectSingleNode("//tbody/tr[5]/td").OuterHtml;
                        html2 = html2.Replace("<br>", "\n");
                        HtmlNode node1 = HtmlNode.CreateNode(html2);
                        pos.projectTime = node1.InnerText.Replace("\t", "");
                    }
                    if (child.SelectSingleNode("//tbody/tr[6]/td") != null) {
                        string html2 = child.SelectSingleNode("//tbody/tr[6]/td").OuterHtml;
                        html2 = html2.Replace("<br>", "\n");
                        HtmlNode node1 = HtmlNode.CreateNode(html2);
                        pos.achievement = node1.InnerText.Replace("\t", "");
                    }
                   


                    lists.Add(pos);


                }
            }
            return lists;  
        }

        private List<Educations> LPHtml2Education(HtmlNode node) {
            // Walks the ul children of the education block and turns every classed item into one
            // Educations. The first paragraph holds the school followed by a period in full-width
            // brackets; the second holds degree and field separated by '|'.
            if (node == null)
            {
                return null;
            }
            List<Educations> lists = new List<Educations>();
            foreach (HtmlNode childtop in node.ChildNodes) { 
                if("ul".Equals(childtop.Name) && childtop != null)
                {
                    foreach (HtmlNode item in childtop.ChildNodes)
                    {
                        Educations item1 = new Educations();
                        if (item.Attributes["class"] != null)
                        {

                            HtmlNode child = HtmlNode.CreateNode(item.OuterHtml);

                            string school = child.SelectSingleNode("//*[@class=\"info\"]/p[1]").InnerText.Replace("\t", "").Replace("\n", "");//学校，时间
                            // The school name is the text before the full-width opening bracket,
                            // which must be present.
                            item1.schoolName = school.Substring(0, school.IndexOf('（'));
                            // The period is the text between the bracket and the last character.
                            // For example "School（2010-2014）": the bracket is at index 6, length
                            // is 17, so Substring(7, 9) gives "2010-2014", which then splits into
                            // "2010" and "2014".
                            string schooltime = school.Substring(school.IndexOf('（') + 1, school.Length - school.IndexOf('（') - 2);
                            
                            int intIndex = schooltime.IndexOf("-");
                            if (intIndex != -1)
                            {
                                item1.startDateYear = schooltime.Substring(0, intIndex);
                                item1.endDateYear = schooltime.Substring(intIndex + 1);
                            }

                            string infocontent = child.SelectSingleNode("//*[@class=\"info\"]/p[2]").InnerText.Replace("\t", "").Replace("\n", "");
              
                            //先分割，再往下面进行子类型的分割
                            string[] arrtemp = infocontent.Split('|');
                            // Index 0 is the degree and index 1 the field, so the text needs at
                            // least one '|'. For example "Bachelor|Physics" gives degree
                            // "Bachelor" and field "Physics".
                            item1.fieldOfStudy = arrtemp[1];
                            item1.degreeName = arrtemp[0];

                            lists.Add(item1);

                        }
                    }

                }
            }
           

            return lists;
        }

        private List<Languages> LPHtml2LangyageName(HtmlNode node) { 
            // All languages come back as a single Languages entry holding the first cell's text,
            // with tabs and newlines removed. When no cell is found, the list is empty.
            if (node == null)
            {
                return null;
            }
            Languages language = new Languages();
            List<Languages> lists = new List<Languages>();
            if (node.SelectSingleNode("//table/tbody/tr/td") != null) {
                HtmlNode child = HtmlNode.CreateNode(node.OuterHtml);
                language.languageName = child.SelectSingleNode("//table/tbody/tr/td").InnerText.Replace("\t", "").Replace("\n", "");
            
                lists.Add(language);
            }


            return lists;
        }

        private string LPHtml2Selfevaluatione(HtmlNode node) {
            // Returns the first cell's text with tabs and newlines removed, or an empty string
            // when no cell is found. It returns null only for a null node.
            if (node == null)
            {
                return null;
            }

            string content = "";
            if (node.SelectSingleNode("//table/tbody/tr/td") != null) {
                HtmlNode child = HtmlNode.CreateNode(node.OuterHtml);
                content = child.SelectSingleNode("//table/tbody/tr/td").InnerText.Replace("\t", "").Replace("\n", "");
            }

            return content;
        }


        private string LPHtml2OthersInfo(HtmlNode node)
        {
            if (node == null)
            {
                return null;
            }

            string content = "";
            if (node.SelectSingleNode("//table/tbody/tr/td") != null)
            {
                HtmlNode child = HtmlNode.CreateNode(node.OuterHtml);
                content = child.SelectSingleNode("//table/tbody/tr/td").InnerText.Replace("\t", "").Replace("\n", "");
            }

            return content;
        }


        private string selectNode() {
            // Queries the content column of the KeyLinkedin row with id 56 through TDataAccess.
            // Only the first table of the result is examined. The first value that is neither a
            // database null nor empty is returned as a string; if there is none, the method
            // returns null.
            TDataAccess ACCESSINFO = new TDataAccess();
            string sqlstr = "select content from KeyLinkedin where id=56";
            DataView dvTautologyKey = ACCESSINFO.ExecuteWithQuery(sqlstr).Tables[0].DefaultView;
            string content = "";
            if (dvTautologyKey.Count > 0)//监测是否为空
            {
                foreach (DataRowView drvfTautologyKey in dvTautologyKey)
                {
                    // The DBNull test comes before ToString, so database nulls are skipped rather
                    // than read as empty text.
                    if (!System.Convert.IsDBNull(drvfTautologyKey["content"]))
                    {
                        if (drvfTautologyKey["content"] != null && drvfTautologyKey["content"].ToString() != "")
                        {
                            content = drvfTautologyKey["content"].ToString();
                            return content;
                        }
                    }
                }
            }
            return null;
        }

        private HtmlNode contentNode(string content)
        {
            // Parses the page and returns its document root, so the callers' // queries search the
            // whole page.
            HtmlDocument document = new HtmlDocument();
            document.LoadHtml(content);

            HtmlNode htmlContent = document.DocumentNode;
            if (htmlContent == null)
            {
                return null;
            }
            else
            {
                HtmlNode htmlNode = HtmlNode.CreateNode(htmlContent.OuterHtml);
                return htmlContent;
            }
        }

        private Profile ZLHtml2Profile(HtmlNode node)
        {
            Profile profile = new Profile();

            if (node != null)
            {
                HtmlNode htmlnd = HtmlNode.CreateNode(node.OuterHtml);
                profile.familiarName = htmlnd.SelectSingleNode("//*[@class=\"resume-content__candidate-header\"]/span[1]").InnerText.Replace("\t", "").Replace("\n", "");
                profile.gender = htmlnd.SelectSingleNode("//*[@class=\"resume-content__labels\"]/span[1]").InnerText.Replace("\t", "").Replace("\n", "");
                profile.age = htmlnd.SelectSingleNode("//*[@class=\"resume-content__labels\"]/span[2]").InnerText.Replace("\t", "").Replace("\n", "");
                profile.serviceYear = htmlnd.SelectSingleNode("//*[@class=\"resume-content__labels\"]/span[3]").InnerText.Replace("\t", "").Replace("\n", "");
                profile.educationalAttainment = htmlnd.SelectSingleNode("//*[@class=\"resume-content__labels\"]/span[4]").InnerText.Replace("\t", "").Replace("\n", "");
                //婚姻在有的情况下没有
                if (htmlnd.SelectSingleNode("//*[@class=\"resume-content__labels\"]/span[5]") != null)
                {
                    profile.marital = htmlnd.SelectSingleNode("//*[@class=\"resume-content__labels\"]/span[5]").InnerText.Replace("\t", "").Replace("\n", "");
                }
                //还有个地址
                profile.locationName = htmlnd.SelectSingleNode("//*[@class=\"resume-content__labels--sub\"]/span[2]").InnerText.Replace("\t", "").Replace("\n", "");

            }
            return profile;

        }

        private Profile ZLHtml2ProfileCareer(HtmlNode node) {
            // Reads the career-objective dl by dd position: 1 location, 2 expected salary, 3
            // current income, 5 position, 6 industry. dd 4 is not read. Unlike the other readers
            // here, the values keep their tabs and newlines.
            if (node == null)
            {
                return null;
            }
            Profile temp = new Profile();
            // node still belongs to the full page, so this // search finds the first such dl
            // anywhere on the page.
            if (node.SelectSingleNode("//div[@class=\"resume-content__section-body\"]/dl") != null)
            {
                // In this copy, dd[n] means the n-th dd child of the dl. All five positions must
                // exist once the dl is found.
                HtmlNode htmlnd = HtmlNode.CreateNode(node.SelectSingleNode("//div[@class=\"resume-content__section-body\"]/dl").OuterHtml);
                temp.expectedLocation = htmlnd.SelectSingleNode("//dd[1]").InnerText;
                temp.expectedSalary = htmlnd.SelectSingleNode("//dd[2]").InnerText;
                temp.currentIncome = htmlnd.SelectSingleNode("//dd[3]").InnerText;
                temp.expectedPosition = htmlnd.SelectSingleNode("//dd[5]").InnerText;
                temp.expectedIndustry = htmlnd.SelectSingleNode("//dd[6]").InnerText;

            }
            return temp;

        }
        //教育经历
        private List<Educations> ZLHtml2Education(HtmlNode node)
        {

            // Each li of the first ul becomes one Educations. Begin date, end date, school, level
            // and major are located by their data-bind text and must all exist. The dates keep
            // their raw text, while the other three lose tabs and newlines.
            if (node == null)
            {
                return null;
            }

            List<Educations> lists = new List<Educations>();
            HtmlNode htmlnd = HtmlNode.CreateNode(node.OuterHtml);
            if (htmlnd.SelectSingleNode("//ul") != null)
            {
                HtmlNode childNodes = htmlnd.SelectSingleNode("//ul");
                foreach (HtmlNode childNode in childNodes.ChildNodes)
                {
                    Educations item = new Educations();
                    if ("li".Equals(childNode.Name))
                    {
                        HtmlNode child = HtmlNode.CreateNode(childNode.OuterHtml);
                        //学历信息
                        item.startDateYear = child.SelectSingleNode("//p/span[@class=\"timeline__time--wrapper\"]/span[@data-bind=\"textQ: data.eduDate.beginDate\"]").InnerText;
                        item.endDateYear = child.SelectSingleNode("//p/span[@class=\"timeline__time--wrapper\"]/span[@data-bind=\"textQ: data.eduDate.endDate\"]").InnerText;
                        
                        item.schoolName = child.SelectSingleNode("//p/span[@data-bind=\"textQ: data.schoolName\"]").InnerText.Replace("\t", "").Replace("\n", "");//学校
                        item.degreeName = child.SelectSingleNode("//p/span[@data-bind=\"textQ: data.educationLevel\"]").InnerText.Replace("\t", "").Replace("\n", "");//学历
                        item.fieldOfStudy = child.SelectSingleNode("//p/span[@data-bind=\"textQ: data.majorName\"]").InnerText.Replace("\t", "").Replace("\n", "");//学科

                        
                        lists.Add(item);

                    }
                }


            }


            return lists;
        }

        private List<Positions> ZLHtml2Position(HtmlNode node)
        {

            // Each li becomes a Positions. Dates, company, duration, title and salary are located
            // by data-bind and must all exist; the description comes from the property dl when
            // present. durationInMonths receives the raw range text as a string.
            if (node == null)
            {
                return null;
            }
            List<Positions> lists = new List<Positions>();

            HtmlNode htmlnd = HtmlNode.CreateNode(node.OuterHtml);
            if (htmlnd.SelectSingleNode("//ul") != null)
            {
                HtmlNode childNodes = htmlnd.SelectSingleNode("//ul");
                foreach (HtmlNode childNode in childNodes.ChildNodes)
                {
                    if ("li".Equals(childNode.Name))
                    {
                        Positions item = new Positions();

                        HtmlNode child = HtmlNode.CreateNode(childNode.OuterHtml);
                        //下面开始分析一下
                        item.startDateYear = child.SelectSingleNode("//p[@class=\"timeline__header\"]/span[@class=\"timeline__time--wrapper\"]/span[@data-bind=\"textQ: data.workDate.beginDate\"]")
                            .InnerText.Replace("\t", "").Replace("\n", "");
                        item.endDateYear = child.SelectSingleNode("//p[@class=\"timeline__header\"]/span[@class=\"timeline__time--wrapper\"]/span[@data-bind=\"textQ: data.workDate.endDate\"]")
                            .InnerText.Replace("\t", "").Replace("\n", "");

                        item.companyName = child.SelectSingleNode("//p[@class=\"timeline__header\"]/span[@data-bind=\"textQ: data.companyName\"]")
                            .InnerText.Replace("\t", "").Replace("\n", "");
                        item.durationInMonths = child.SelectSingleNode("//p[@class=\"timeline__header\"]/span[@data-bind=\"textQ: data.workDate.range\"]")
                            .InnerText.Replace("\t", "").Replace("\n", "");

                        item.title = child.SelectSingleNode("//p[@class=\"resume-content__labels--sub timeline__sub-title\"]/span[@data-bind=\"textQ: data.jobTitle\"]")
                            .InnerText.Replace("\t", "").Replace("\n", "");

                        item.salary = child.SelectSingleNode("//p[@class=\"resume-content__labels--sub timeline__sub-title\"]/span[@data-bind=\"textQ: data.salaray\"]")
                            .InnerText.Replace("\t", "").Replace("\n", "");

                        if (child.SelectSingleNode("//dl[@class=\"resume-content__property resume-content__property--narrow\"]") != null)
                        {
                            // The whole dl is flattened, so once tabs and newlines are gone its
                            // labels and values run together.
                            item.description = child.SelectSingleNode("//dl[@class=\"resume-content__property resume-content__property--narrow\"]")
                           .InnerText.Replace("\t", "").Replace("\n", "");
                        }


                        lists.Add(item);

                    }
                }


            }


            return lists;

        }
        private List<Honors> ZLHtml2Certificate(HtmlNode node)
        {

            // Each li gives an Honors with date and certificate name, both required. organization
            // is not set on this path.
            if (node == null)
            {
                return null;
            }

            List<Honors> lists = new List<Honors>();
            HtmlNode htmlnd = HtmlNode.CreateNode(node.OuterHtml);
            if (htmlnd.SelectSingleNode("//ul") != null)
            {
                HtmlNode childNodes = htmlnd.SelectSingleNode("//ul");
                foreach (HtmlNode childNode in childNodes.ChildNodes)
                {
                    if ("li".Equals(childNode.Name))
                    {
                        Honors item = new Honors();
                        //li
                        HtmlNode child = HtmlNode.CreateNode(childNode.OuterHtml);
                        //下面开始分析一下

                        item.i18nIssueDate = child.SelectSingleNode("//p[@data-bind=\"textQ: data.achieveDate\"]")
                            .InnerText.Replace("\t", "").Replace("\n", "");
                        item.title = child.SelectSingleNode("//p[@data-bind=\"textQ: data.certificateName\"]")
                            .InnerText.Replace("\t", "").Replace("\n", "");


                        lists.Add(item);

                    }
                }


            }


            return lists;
        }
        private List<Languages> ZLHtml2Language(HtmlNode node)
        {

            // Only an li that has the name paragraph adds an entry, so the list can be shorter
            // than the number of li items.
            if (node == null)
            {
                return null;
            }

            List<Languages> lists = new List<Languages>();
            HtmlNode htmlnd = HtmlNode.CreateNode(node.OuterHtml);
            if (htmlnd.SelectSingleNode("//ul") != null)
            {
                HtmlNode childNodes = htmlnd.SelectSingleNode("//ul");
                foreach (HtmlNode childNode in childNodes.ChildNodes)
                {
                    if ("li".Equals(childNode.Name))
                    {
                        Languages item = new Languages();

                        //li
                        HtmlNode child = HtmlNode.CreateNode(childNode.OuterHtml);
                        //下面开始分析一下
                        if (child.SelectSingleNode("//p[@data-bind=\"textQ: data.name\"]") != null)
                        {
                            item.languageName = child.SelectSingleNode("//p[@data-bind=\"textQ: data.name\"]")
                           .InnerText.Replace("\t", "").Replace("\n", "");


                            lists.Add(item);
                        }

                    }
                }


            }


            return lists;
        }
        //项目经验
        private List<Project> ZLHtml2Project(HtmlNode node)
        {

            // All four fields are optional. projectTime is the whole time wrapper text with both
            // dates together. The responsibility text goes into positionsHeld and the description
            // text into responsibilities.
            if (node == null)
            {
                return null;
            }

            List<Project> lists = new List<Project>();
            HtmlNode htmlnd = HtmlNode.CreateNode(node.OuterHtml);
            if (htmlnd.SelectSingleNode("//ul") != null)
            {
                HtmlNode childNodes = htmlnd.SelectSingleNode("//ul");
                foreach (HtmlNode childNode in childNodes.ChildNodes)
                {
                    if ("li".Equals(childNode.Name))
                    {
                        Project item = new Project();

                        //li
                        HtmlNode child = HtmlNode.CreateNode(childNode.OuterHtml);
                        //下面开始分析一下
                        if (child.SelectSingleNode("//p[@class=\"timeline__header\"]/span[@class=\"timeline__time--wrapper\"]") != null)
                        {
                            item.projectTime = child.SelectSingleNode("//p[@class=\"timeline__header\"]/span[@class=\"timeline__time--wrapper\"]")
                           .InnerText.Replace("\t", "").Replace("\n", "");
                        }
                        if (child.SelectSingleNode("//p[@class=\"timeline__header\"]/span[@data-bind=\"textQ: data.projectName\"]") != null)
                        {
                            item.projectTitle = child.SelectSingleNode("//p[@class=\"timeline__header\"]/span[@data-bind=\"textQ: data.projectName\"]")
                           .InnerText.Replace("\t", "").Replace("\n", "");
                        }
                        if (child.SelectSingleNode("//dl[@class=\"resume-content__property resume-content__property--narrow\"]/dd[@data-bind=\"textQ: data.responsibility\"]") != null)
                        {
                            item.positionsHeld = child.SelectSingleNode("//dl[@class=\"resume-content__property resume-content__property--narrow\"]/dd[@data-bind=\"textQ: data.responsibility\"]")
                           .InnerText.Replace("\t", "").Replace("\n", "");
                        }
                        if (child.SelectSingleNode("//dl[@class=\"resume-content__property resume-content__property--narrow\"]/dd[@data-bind=\"textQ: data.description\"]") != null)
                        {
                            item.responsibilities = child.SelectSingleNode("//dl[@class=\"resume-content__property resume-content__property--narrow\"]/dd[@data-bind=\"textQ: data.description\"]")
                           .InnerText.Replace("\t", "").Replace("\n", "");
                        }

                        lists.Add(item);

                    }
                }


            }


            return lists;
        }
        private string[] ZLHtml2Skill(HtmlNode node) {
            // Unlike ZLHtml2Language, every li adds an entry. An li without the skill-name
            // paragraph adds an empty string, so three li with the middle one unnamed give
            // {"A","","B"}.
            if (node == null)
            {
                return null;
            }

            List<string> lists = new List<string>();
            HtmlNode htmlnd = HtmlNode.CreateNode(node.OuterHtml);
            if (htmlnd.SelectSingleNode("//ul") != null)
            {
                HtmlNode childNodes = htmlnd.SelectSingleNode("//ul");
                
                foreach (HtmlNode childNode in childNodes.ChildNodes)
                {
                    if ("li".Equals(childNode.Name))
                    {
                        string strTemp = "";

                        //li
                        HtmlNode child = HtmlNode.CreateNode(childNode.OuterHtml);
                        //下面开始分析一下
                        if (child.SelectSingleNode("//p[@data-bind=\"textQ: data.skillName\"]") != null)
                        {
                            strTemp = child.SelectSingleNode("//p[@data-bind=\"textQ: data.skillName\"]")
                           .InnerText.Replace("\t", "").Replace("\n", "");
                        }

                        lists.Add(strTemp);

                    }
                }


            }
            return lists.ToArray();
        }
        private List<Training> ZLHtml2Traning(HtmlNode node) {
            // Each li gives a Training. Begin date, end date and name are required; institution,
            // location and description are optional. These are the fields strTraining prints.
            if (node == null)
            {
                return null;
            }

            List<Training> lists = new List<Training>();
            HtmlNode htmlnd = HtmlNode.CreateNode(node.OuterHtml);
            if (htmlnd.SelectSingleNode("//ul") != null)
            {
                HtmlNode childNodes = htmlnd.SelectSingleNode("//ul");
                foreach (HtmlNode childNode in childNodes.ChildNodes)
                {
                    if ("li".Equals(childNode.Name))
                    {
                        Training item = new Training();

                        //li
                        HtmlNode child = HtmlNode.CreateNode(childNode.OuterHtml);

                        item.beginDate = child.SelectSingleNode("//p[@class=\"timeline__header\"]/span[@data-bind=\"textQ: data.trainingDate.beginDate\"]")
                           .InnerText.Replace("\t", "").Replace("\n", "");
                        item.endDate = child.SelectSingleNode("//p[@class=\"timeline__header\"]/span[@data-bind=\"textQ: data.trainingDate.endDate\"]")
                           .InnerText.Replace("\t", "").Replace("\n", "");
                        item.trainingName = child.SelectSingleNode("//p[@class=\"timeline__header\"]/span[@data-bind=\"textQ: data.trainingName\"]")
                           .InnerText.Replace("\t", "").Replace("\n", "");

                        if (child.SelectSingleNode("//dl[@class=\"resume-content__property resume-content__property--narrow\"]/dd[@data-bind=\"textQ: data.machinery\"]") != null)
                        {
                            item.machinery = child.SelectSingleNode("//dl[@class=\"resume-content__property resume-content__property--narrow\"]/dd[@data-bind=\"textQ: data.machinery\"]")
                           .InnerText.Replace("\t", "").Replace("\n", "");
                        }
                        if (child.SelectSingleNode("//dl[@class=\"resume-content__property resume-content__property--narrow\"]/dd[@data-bind=\"textQ: data.trainingLocation\"]") != null)
                        {
                            item.location = child.SelectSingleNode("//dl[@class=\"resume-content__property resume-content__property--narrow\"]/dd[@data-bind=\"textQ: data.trainingLocation\"]")
                           .InnerText.Replace("\t", "").Replace("\n", "");
                        }
                        if (child.SelectSingleNode("//dl[@class=\"resume-content__property resume-content__property--narrow\"]/dd[@data-bind=\"textQ: data.description\"]") != null)
                        {
                            item.description = child.SelectSingleNode("//dl[@class=\"resume-content__property resume-content__property--narrow\"]/dd[@data-bind=\"textQ: data.description\"]")
                           .InnerText.Replace("\t", "").Replace("\n", "");
                        }
                        lists.Add(item);

                    }
                }


            }


            return lists;
        }

    }




}
