/*
 * Converts a 51job resume page, given as an HTML string, into a Profile by looking up cells with
 * HtmlAgilityPack XPath queries. html2Infro is the only public entry point. It fills the profile
 * from the personal line and the job summary box. It then walks the child tables of the divInfo
 * cell and hands each table to one private section parser, chosen by the text of the table's title
 * cell. Each parser first re-parses its node's OuterHtml with HtmlNode.CreateNode, so XPaths that
 * start with // are rooted at that copy and cannot match elsewhere in the page. Most cells are
 * read by fixed row and column positions, so a page with a different table layout makes a lookup
 * return null and the following InnerText call throw.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelteRix.linkedin
{
    /// <summary>
    /// Holds no state; each method works only on the node or string it is given, so one instance
    /// can be reused for many pages.
    /// </summary>
    public class _51jobHtml
    {


        /// <summary>
        /// 将51job 的HTML转换为Profile
        /// </summary>
        public Profile html2Infro(string content)
        {

            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(content);
            HtmlNode result = doc.DocumentNode;
            //取出51job results--body--content的结果;
           
            result = result.SelectSingleNode("//*[@class=\"column\"]");

            Profile profile = new Profile();
            // The profile built from the infr block replaces the empty one created above; if that
            // block is missing, the later sections fill the fresh Profile instead.
            if (result.SelectSingleNode("//*[@class=\"infr\"]") != null)
            {
                HtmlNode personInfro = result.SelectSingleNode("//*[@class=\"infr\"]");
               
                profile = wyJobPerson2Html(personInfro);
            }
            if (result.SelectSingleNode("//*[@class=\"box2\"]") != null)
            {
                HtmlNode jonInfo = result.SelectSingleNode("//*[@class=\"box2\"]");
                // Only these four fields are copied from the job box result, so values already set
                // from the infr block are kept.
                Profile profilejob = wyJobInfo2Html(jonInfo);
                profile.headline = profilejob.headline;
                profile.companyName = profilejob.companyName;
                profile.industry = profilejob.industry;
                profile.educationalAttainment = profilejob.educationalAttainment;
            }

            if (result.SelectSingleNode("//*[@id=\"divInfo\"]/td") != null)
            {
                // The title test, not the position, picks the parser for each child table, so the
                // section order listed below may vary.
                HtmlNode content1 = result.SelectSingleNode("//*[@id=\"divInfo\"]/td");
                //table 0 Basic Info.
                //table 1 Job Preferences
                //table 2 Work Experience
                //table 3 Project Experience
                //table 4 Education
                //table 5 Skills  & Speciality
                //table 6 Additional Info.
               
                foreach (HtmlNode node in content1.ChildNodes)
                {

                    // A copy is parsed so that the //tbody lookup finds the first row of this
                    // table and not the first row of an earlier table in the page.
                    HtmlNode nodes = HtmlNode.CreateNode(node.OuterHtml);
                    // Only table elements with a first-row cell are considered; text and other
                    // nodes between the tables are skipped.
                    if ("table".Equals(node.Name) && nodes.SelectSingleNode("//tbody/tr[1]/td") != null)
                    {
                        
                        // Title text is still HTML-encoded, which is why the skills check tests
                        // for "&amp;" and not a plain ampersand.
                        String node_det_str = nodes.SelectSingleNode("//tbody/tr[1]/td").InnerText;
                        
                        //0 _Basic Info.
                        if (node_det_str.Contains("Basic Info."))
                        {
                            // Only location and marital are taken from this section, so a Basic
                            // Info table cannot clear other profile values.
                            Profile profileby = wyBasicInfo2Html(node);
                            profile.locationName = profileby.locationName;
                            profile.marital = profileby.marital;
                        }
                        //1 _Job Preferences
                        else if (node_det_str.Contains("Job Preferences"))
                        {

                            Profile profileJP = wyJobPreferences2Html(node);
                            profile.expectedSalary = profileJP.expectedSalary;
                            profile.expectedLocation = profileJP.expectedLocation;
                            profile.expectedPosition = profileJP.expectedPosition;
                        }
                        //2 _Work Experience
                        else if (node_det_str.Contains("Work Experience"))
                        {
                            // A second table with the same title would replace this list, not add
                            // to it; the same holds for projects, educations and skills.
                            profile.positions = wyPosition2Html(node);
                        }
                        //3 _Project Experience
                        else if (node_det_str.Contains("Project Experience"))
                        {
                            profile.ProjectExp = wyProject2Html(node);
                        }
                        //4 _Education
                        else if (node_det_str.Contains("Education"))
                        {

                            profile.educations = wyEducation2Html(node);
                        }
                        //5 _Skills &amp; Speciality
                        else if (node_det_str.Contains("Skills &amp; Speciality"))
                        {

                            profile.skills = wySkill2Html(node);
                        }
                        //6 _Additional Info.
                        else if (node_det_str.Contains("Additional Info."))
                        {

                            // summary becomes "" when the table has no detail body, because
                            // wyAdditionalInfo2Html never returns null.
                            profile.summary = wyAdditionalInfo2Html(node);
                        }
                    }


                }



            }

            // Sections that never appear leave their fields at whatever Profile sets by default.
            return profile;
        }


        /// <summary>
        ///     _Job Person 性别|年龄|婚姻|工作年限 
        ///</summary>
        private Profile wyJobPerson2Html(HtmlNode node)
        {
            // html2Infro calls this only with a node it has found, so the null return is not
            // reached from there.
            if (node == null)
            {
                return null;

            }
            Profile profile = new Profile();
             HtmlNode nodes = HtmlNode.CreateNode(node.OuterHtml);

            //<!-- bpart -->性别 | 年龄 | 婚况 | 户籍所在地
            HtmlNode envTextNode = nodes.SelectSingleNode("//tbody/tr[3]/td");
            if (envTextNode != null)
            {
                string envText = envTextNode.InnerText;
                // The third row's text must split into at least four '|' parts, or person[3]
                // throws IndexOutOfRangeException. Example: "M | 28 | X | 5" gives gender "M "
                // (only literal &nbsp; is removed), age " 28 " and serviceYear " 5". The third
                // part is trimmed and stripped of all spaces to "X".
                string[] person = envText.Split('|');

                //性别
                profile.gender = person[0].Replace("&nbsp;", "");
                //年龄
                profile.age = person[1].Replace("\r", "").Replace("\n", "");
                //婚姻
                profile.notRecommed = person[2].Replace("\r", "").Replace("\n", "").Trim().Replace(" ","");
                //工作年限
                profile.serviceYear = person[3].Replace("\r", "").Replace("\n", "");




            }

            return profile;

        }


        /// <summary>
        /// _Job Info <职位名称><公司><行业><学历> 
        ///</summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private Profile wyJobInfo2Html(HtmlNode node)
        {
            if (node == null)
            {
                return null;
            }
             Profile profile = new Profile();
             HtmlNode nodes = HtmlNode.CreateNode(node.OuterHtml);

             // The ./ paths are relative to the copied box2 element, so they match only a tbody
             // that is its direct child; td[1] and td[2] are the left and right columns of the
             // nested table.
             HtmlNode  leftNode = nodes.SelectSingleNode("./tbody/tr/td/table/tbody/tr/td[1]");
             HtmlNode  rightNode = nodes.SelectSingleNode("./tbody/tr/td/table/tbody/tr/td[2]");
            //<!-- bpart -->职位名称 | 公司 | 行业
          

             if (leftNode != null)
             {


                 HtmlNode envTextNode = HtmlNode.CreateNode(leftNode.OuterHtml);
                 // Rows 2 to 4 of the left column must all exist; a missing one makes
                 // SelectSingleNode return null and its InnerText throw.
                 string headlineText = envTextNode.SelectSingleNode("//table/tbody/tr[2]/td[2]").InnerText;
                 string companyNameText = envTextNode.SelectSingleNode("//table/tbody/tr[3]/td[2]").InnerText;
                 string industryText = envTextNode.SelectSingleNode("//table/tbody/tr[4]/td[2]").InnerText;
                 //职位名称
                 profile.headline = headlineText;
                 //公司
                 profile.companyName = companyNameText;
                 //行业
                 profile.industry = industryText;


             }
             if (rightNode != null)
             {
                 HtmlNode rightNodes = HtmlNode.CreateNode(rightNode.OuterHtml);
                 // Only row 4 of the right column is read, and it must exist once the column does.
                 string educationalAttainment = rightNodes.SelectSingleNode("//table/tbody/tr[4]/td[2]").InnerText;
                 //学历
                 profile.educationalAttainment = educationalAttainment;

             }

            return profile;

        }

        /// <summary>
        ///     _Basic Info.  现居住地<-><婚姻状况>-- 
        ///</summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private Profile wyBasicInfo2Html(HtmlNode node)
        {
            Profile profile = new Profile();
            HtmlNode nodes = HtmlNode.CreateNode(node.OuterHtml);

            //<!-- bpart -->现居住地  / 婚姻状况
            if (nodes.SelectSingleNode("//tbody/tr[2]/td/table/tbody/tr[1]/td/table/tbody/tr/td[2]") != null)
            {

                // Both cells are looked up twice, once to test and once to read; a missing cell
                // leaves that field at its default instead of throwing.
                string locationNameText = nodes.SelectSingleNode("//tbody/tr[2]/td/table/tbody/tr[1]/td/table/tbody/tr/td[2]").InnerText;
                profile.locationName = locationNameText;

            }
            if (nodes.SelectSingleNode("//tbody/tr[2]/td/table/tbody/tr[2]/td[2]/table/tbody/tr/td[2]") != null)
            {
                string maritalText = nodes.SelectSingleNode("//tbody/tr[2]/td/table/tbody/tr[2]/td[2]/table/tbody/tr/td[2]").InnerText;


                profile.marital = maritalText;


            }  return profile;

        }
        
        /// <summary>
        ///     _Job Preferences-<期望薪资><地点><职能类别> 
        ///</summary>
        private Profile wyJobPreferences2Html(HtmlNode node)
        {

            Profile profile = new Profile();
            HtmlNode nodes = HtmlNode.CreateNode(node.OuterHtml);


            // Salary and location are read without a test, so row 1 of this section must hold both
            // cells or the call throws.
            string expectedSalaryText = nodes.SelectSingleNode("//tbody/tr[2]/td/table/tbody/tr[1]/td[1]/table/tbody/tr/td[2]").InnerText;
            string expectedLocationText =nodes.SelectSingleNode("//tbody/tr[2]/td/table/tbody/tr[1]/td[2]/table/tbody/tr/td[2]").InnerText;
            //期望薪资
            profile.expectedSalary = expectedSalaryText;
            //地点
            profile.expectedLocation = expectedLocationText;
            // The test uses the same path as the read below, so the row-2 cell exists when it is
            // read.
            if(nodes.SelectSingleNode("//tbody/tr[2]/td/table/tbody/tr[2]/td/table/tbody/tr/td[2]")!=null){
            string expectedPositionText = nodes.SelectSingleNode("//tbody/tr[2]/td/table/tbody/tr[2]/td/table/tbody/tr/td[2]").InnerText;
            //职能类别
            profile.expectedPosition = expectedPositionText;
            }
            return profile;


        }

        /// <summary>
        ///  _Work Experience
        ///</summary>
        private List<Positions> wyPosition2Html(HtmlNode node)
        {

          
            List<Positions> positionlist = new List<Positions>();
            HtmlNode nodes = HtmlNode.CreateNode(node.OuterHtml);

            HtmlNode contentByNode = nodes.SelectSingleNode("//tbody/tr[2]/td/table/tbody");
            // Every child node of the inner tbody is treated as one job entry. Its time, company
            // and title cells are read without tests, so each child must carry them.
            foreach (HtmlNode childNode in contentByNode.ChildNodes)
            {
                Positions position = new Positions();
                // Each entry is copied so that its // lookups see only that entry and not the
                // first job in the section.
                HtmlNode node_det = HtmlNode.CreateNode(childNode.OuterHtml);



                //时间
                string timeText = node_det.SelectSingleNode("//td/table/tbody/tr[1]/td[1]").InnerText;
                // The time text is split at its first '-': "2015/03-2017/06" gives start "2015/03"
                // and end "2017/06". Text without '-' makes IndexOf return -1, and Substring then
                // throws.
                position.startDateYear = timeText.Substring(0, timeText.IndexOf('-'));
                position.endDateYear = timeText.Substring(timeText.IndexOf('-') + 1);
                //公司
                position.companyName = node_det.SelectSingleNode("//td/table/tbody/tr[1]/td[2]/span[1]").InnerText;
                //职位
                position.title = node_det.SelectSingleNode("//td/table/tbody/tr[3]/td[2]").InnerText;
                //描述
               
                if(node_det.SelectSingleNode("//td/table/tbody/tr[4]/td/table/tbody/tr/td[2]")!=null){
                // OuterHtml is used because InnerText would drop the <br> tags. Turning each
                // literal "<br>" into a newline and re-parsing keeps the line breaks in the text;
                // tabs are then removed and one newline is appended.
                string positiondesText=node_det.SelectSingleNode("//td/table/tbody/tr[4]/td/table/tbody/tr/td[2]").OuterHtml;
                positiondesText = positiondesText.Replace("<br>", "\n");
                HtmlNode node_child = HtmlNode.CreateNode(positiondesText);
                    position.description=node_child.InnerText.Replace("\t","")+"\n";
                }

                
                // Entries are added in page order; an entry without a description keeps the
                // Positions default for it.
                positionlist.Add(position);

            }
            return positionlist;

        }

     

        /// <summary>
        ///     _Project Experience 项目经验
        ///</summary>
        private List<Project> wyProject2Html(HtmlNode node)
        {

            List<Project> projectList = new List<Project>();
            HtmlNode nodes = HtmlNode.CreateNode(node.OuterHtml);

            HtmlNode contentByNode = nodes.SelectSingleNode("//tbody/tr[2]/td/table/tbody");
            foreach (HtmlNode childNode in contentByNode.ChildNodes)
            {
                Project proj = new Project();
                HtmlNode node_det = HtmlNode.CreateNode(childNode.OuterHtml);
                
                // projectTime keeps the whole date text, unlike positions and educations, which
                // split it at '-'.
                proj.projectTime = node_det.SelectSingleNode("//td/table/tbody/tr[1]/td[1]").InnerText;
                // Company comes from row 2 and the title from the second cell of row 1; neither is
                // tested first, so both must exist.
                proj.company = node_det.SelectSingleNode("//td/table/tbody/tr[2]/td/table/tbody/tr/td[2]").InnerText;
                proj.projectTitle= node_det.SelectSingleNode("//td/table/tbody/tr[1]/td[2]").InnerText;
                if (node_det.SelectSingleNode("//td/table/tbody/tr[3]/td/table/tbody/tr/td[2]") != null)
                {
                    string respText = node_det.SelectSingleNode("//td/table/tbody/tr[3]/td/table/tbody/tr/td[2]").OuterHtml;
                    // Same <br> to newline conversion as for work descriptions, followed by tab
                    // removal and a trailing newline.
                    respText = respText.Replace("<br>", "\n");
                    HtmlNode node_child = HtmlNode.CreateNode(respText);
                    proj.responsibilities = node_child.InnerText.Replace("\t", "") + "\n";
                }
                projectList.Add(proj);

            }
            return projectList;
        }

        /// <summary>
        ///     _Education
        ///</summary>
        private List<Educations> wyEducation2Html(HtmlNode node)
        {
            List<Educations> educationlist = new List<Educations>();
            HtmlNode nodes = HtmlNode.CreateNode(node.OuterHtml);

            HtmlNode contentByNode = nodes.SelectSingleNode("//tbody/tr[2]/td/table/tbody");
            foreach (HtmlNode childNode in contentByNode.ChildNodes)
            {
                Educations edu = new Educations();
                HtmlNode node_det = HtmlNode.CreateNode(childNode.OuterHtml);

                //时间
                string timeText = node_det.SelectSingleNode("//td/table/tbody/tr[1]/td[1]").InnerText;
                // Split at the first '-' as in wyPosition2Html, and it throws in the same way when
                // no '-' is present.
                edu.startDateYear = timeText.Substring(0, timeText.IndexOf('-'));
                edu.endDateYear = timeText.Substring(timeText.IndexOf('-') + 1);
                //学校
                edu.schoolName = node_det.SelectSingleNode("//td/table/tbody/tr[1]/td[2]/strong").InnerText;
                //专业
                string professionalText = node_det.SelectSingleNode("//td/table/tbody/tr[2]/td").InnerText;
                // Degree and field are split at the first '|': "Bachelor|Physics" gives "Bachelor"
                // and "Physics". Without a '|', Substring throws.
                edu.degreeName = professionalText.Substring(0, professionalText.IndexOf('|'));
                edu.fieldOfStudy = professionalText.Substring(professionalText.IndexOf('|') + 1);
                //教育描述
                if (node_det.SelectSingleNode("//td/table/tbody/tr[3]/td/table/tbody/tr/td[2]") != null)
                {
                    // Read with InnerText directly, so <br> breaks are not turned into newlines
                    // here, unlike the other description fields.
                    string educationdesText = node_det.SelectSingleNode("//td/table/tbody/tr[3]/td/table/tbody/tr/td[2]").InnerText;
                    edu.studyContent = educationdesText;

                }


                educationlist.Add(edu);

            }
            return educationlist;
        }
       /// <summary>
       ///     _Skills  & Speciality
       ///</summary>
        private String[] wySkill2Html(HtmlNode node)
        {

            List<String> skilllist = new List<String>();
            HtmlNode nodes = HtmlNode.CreateNode(node.OuterHtml);
            // The first tbody in the copy is the section's own body; each of its child nodes is
            // one skill row.
            HtmlNode contentByNode = nodes.SelectSingleNode("//tbody");
            for (int i = 0; i < contentByNode.ChildNodes.Count; i++)
            {
                HtmlNode childNode = contentByNode.ChildNodes[i];
                // The first child node is skipped; the title row that html2Infro matched is
                // expected there.
                if ( i== 0) {
                    continue;
                }
                String txt = "";
                HtmlNode node_det = HtmlNode.CreateNode(childNode.OuterHtml);
                // Each later child gives the text of its first td; the result keeps page order and
                // may contain empty strings.
                txt = node_det.SelectSingleNode("//td").InnerText;
             skilllist.Add(txt);
            }
            return skilllist.ToArray();
        }
        /// <summary>
        ///     _Additional Info.
        ///</summary>
        private String wyAdditionalInfo2Html(HtmlNode node)
        {

          
         

            HtmlNode nodes = HtmlNode.CreateNode(node.OuterHtml);


            // The text sits in the inner tbody of row 2; if that is absent, "" is returned rather
            // than null.
            HtmlNode nodestr = nodes.SelectSingleNode("//tbody/tr[2]/td/table/tbody");
            String detail = "";
            if (nodestr != null)
            {
                string easytoMake = nodestr.OuterHtml;
                // Literal "<br>" tags become newlines before re-parsing, so InnerText keeps the
                // line structure.
                easytoMake=easytoMake.Replace("<br>","\n");
                HtmlNode nodechild = HtmlNode.CreateNode(easytoMake);
                detail = nodechild.InnerText;
            }


            return detail;

        }




    }
}
