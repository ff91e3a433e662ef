/*
 * Parses the plain text of an English-language resume into members of this partial class,
 * returning true unless an exception escapes the outermost try. It first records where each known
 * label sits in getTxt as FlagItem markers, then cuts each field as the text between its label and
 * the nearest later marker. Work history becomes TWork entries in alWork through one of two
 * passes; the second runs only when the first yields nothing, and one branch of it scans
 * sourceHtml for company names. Education, projects, contact data, city, salary and age follow,
 * with oldgetTxt used for one phone search, and results land in shared members such as PA0110,
 * PPX1, PannualSalary and Pemail.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Collections;
using HtmlAgilityPack;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// 猎聘网英文简历
        /// </summary>
        public bool FlagFoxmailInfoForLiePinForEnglish(string sourceHtml, string getTxt, string oldgetTxt, string getUser, int fromFlag)
        {
            // Everything below runs inside this try. Only an exception that no inner try catches
            // reaches the final catch and makes the method return false. Members assigned before
            // such a failure keep their new values.
            try
            {

                // baseinfo supplies GetMatchIndex for every label lookup. Each result is treated
                // here as a position in the searched text, and as negative when nothing is found.
                GetBaseInfo baseinfo = new GetBaseInfo();
                ClearHtml clear = new ClearHtml();

                // leislist collects one FlagItem per header label, pairing the label's position in
                // getTxt with the label text. Each field extraction below takes the closest
                // position after its own label as its end. So each label added here that is found
                // bounds the field before it, even when that label's own value is never read.
                // Missing labels carry a negative index and never win that comparison.
                ArrayList leislist = new ArrayList();

                // Several labels are searched first with a full-width colon and then, when absent,
                // with an ASCII colon. The variable is reassigned, so the FlagItem and the later
                // offset arithmetic use the form actually found.
                string namestr = "Name：";
                string Genderstr = "Gender：";
                string phonestr = "Cell/Telephone：";
                string Agestr = "Age：";
                string Emailstr = "E-mail：";
                string Historystr = "教育程度：";
                string Marriagestr = "Marital Status：";
                string nowsitestr = "Present Locus：";
                string Servicesstr = "Service Year：";
                string Statusstr = "目前状态：";
                string Industrystr = "所在行业：";
                string Companystr = "Company Name：";
                string Jobofficestr = "所任职位：";
                string Moneystr = "目前薪金：";
                string Hangyestr = "期望行业：";
                string Gangweistr = "期望职位：";
                string Didianstr = "期望地点：";
                string Yuexinstr = "期望月薪：";
                string Userstr = "个人信息：";
                string Posistionstr = "Overview Of Present Occupation：";
                string Plan3Str = "Career Development Intention：";
                string WorkExperienceStr = "Work Experience：";
                string EducationalStr = "Educational Experience";
                string ProjectExperienceStr = "Project Experience";
                string Zijieshaostr = "Self-evaluation";
                string AddInfoStr = "附加信息：";
                string CompanyPropertyStr = "公司性质：";
                string CompanyScalseStr = "公司规模：";
                string ContactPhoneStr = "联系电话：";
                string strgzjl5 = "分组目前职业概况";
                string strPannulsalary = "目前薪资：";
                string strEducationStr = "Education：";
                string strWorkIntensStr = "职业发展意向";

                // Collects the project section further down. When no project section is cut it
                // stays empty, and PPX1 is left untouched.
                string ProjectExperienceStrbak = "";

                string LanguageAbility = "Language Ability";
                string AdditionalInfo = "Additional Info";

                // A name label at position 0 still counts, because the name extraction tests
                // nameindex >= 0 while most other fields test > 0.
                int nameindex = baseinfo.GetMatchIndex(namestr, getTxt); //姓名	提取到姓名（√）

                // The retry runs only when the full-width form is missing. The FlagItem added next
                // records whichever label and position the second search gave, and that position
                // may still be negative.
                if (nameindex < 0)
                {
                    namestr = "Name:";
                    nameindex = baseinfo.GetMatchIndex(namestr, getTxt); //姓名	提取到姓名（√）
                }

                // The FlagItem is added even when nameindex is negative. A negative position can
                // never be greater than another field's start, so such an entry never acts as a
                // boundary.
                leislist.Add(new FlagItem(nameindex, namestr));

                int Genderindex = baseinfo.GetMatchIndex(Genderstr, getTxt); //性别	提取到性别（√）
                if (Genderindex < 0)
                {
                    Genderstr = "Gender:";
                    Genderindex = baseinfo.GetMatchIndex(Genderstr, getTxt); //性别	提取到性别（√）
                }

                leislist.Add(new FlagItem(Genderindex, Genderstr));

                int phoneindex = baseinfo.GetMatchIndex(phonestr, getTxt);  //移动电话	提取到移动电话（√）
                if (phoneindex < 0)
                {
                    phonestr = "Cell/Telephone:";
                    phoneindex = baseinfo.GetMatchIndex(phonestr, getTxt);  //移动电话	提取到移动电话（√）
                }

                leislist.Add(new FlagItem(phoneindex, phonestr));

                int ageindex = baseinfo.GetMatchIndex(Agestr, getTxt); //出生日期	提取到出生年月（√）
                if (ageindex < 0)
                {
                    Agestr = "Age:";
                    ageindex = baseinfo.GetMatchIndex(Agestr, getTxt); //出生日期	提取到出生年月（√）
                }

                leislist.Add(new FlagItem(ageindex, Agestr));

                int emailindex = baseinfo.GetMatchIndex(Emailstr, getTxt); //电子邮件	提取到电子邮件（√）
                if (emailindex < 0)
                {
                    Emailstr = "E-mail:";
                    emailindex = baseinfo.GetMatchIndex(Emailstr, getTxt); //电子邮件	提取到电子邮件（√）
                }

                leislist.Add(new FlagItem(emailindex, Emailstr));

                // The Chinese labels here have a single form and no ASCII-colon retry. Of them,
                // only 所在行业：, 所任职位：, 期望地点： and 目前薪资： are read as values later; the rest serve only
                // as boundaries.
                int Historyindex = baseinfo.GetMatchIndex(Historystr, getTxt); //学历	提取到学历（√）
                leislist.Add(new FlagItem(Historyindex, Historystr));

                int Marriageindex = baseinfo.GetMatchIndex(Marriagestr, getTxt); //婚姻状况	提取到婚姻状况（√）
                if (Marriageindex < 0)
                {
                    Marriagestr = "Marital Status:";
                    Marriageindex = baseinfo.GetMatchIndex(Marriagestr, getTxt);
                }

                leislist.Add(new FlagItem(Marriageindex, Marriagestr));

                int nowsiteindex = baseinfo.GetMatchIndex(nowsitestr, getTxt); //当前城市	提取到当前城市（√）
                leislist.Add(new FlagItem(nowsiteindex, nowsitestr));
                if (nowsiteindex < 0)
                {
                    nowsitestr = "Present Locus:";
                    nowsiteindex = baseinfo.GetMatchIndex(nowsitestr, getTxt);
                }

                int Servicesindex = baseinfo.GetMatchIndex(Servicesstr, getTxt); //工作年限	提取到工作年限（√）
                if (Servicesindex < 0)
                {
                    Servicesstr = "Service Year:";
                    Servicesindex = baseinfo.GetMatchIndex(Servicesstr, getTxt);
                }
                leislist.Add(new FlagItem(Servicesindex, Servicesstr));

                int Statusindex = baseinfo.GetMatchIndex(Statusstr, getTxt); //目前状态	提取到目前状态（√）
                leislist.Add(new FlagItem(Statusindex, Statusstr));

                int Industryindex = baseinfo.GetMatchIndex(Industrystr, getTxt);
                leislist.Add(new FlagItem(Industryindex, Industrystr));

                int Companyindex = baseinfo.GetMatchIndex(Companystr, getTxt); //当前就职单位	提取到当前就职单位（√）
                leislist.Add(new FlagItem(Companyindex, Companystr));

                int Jobofficeindex = baseinfo.GetMatchIndex(Jobofficestr, getTxt); //当前职位	提取到当前职位（√）
                leislist.Add(new FlagItem(Jobofficeindex, Jobofficestr));

                int Moneyindex = baseinfo.GetMatchIndex(Moneystr, getTxt); //当前年薪	提取到当前年薪（√）
                leislist.Add(new FlagItem(Moneyindex, Moneystr));

                int Hangyeindex = baseinfo.GetMatchIndex(Hangyestr, getTxt); //期望行业	提取到期望行业（√）
                leislist.Add(new FlagItem(Hangyeindex, Hangyestr));

                int Gangweiindex = baseinfo.GetMatchIndex(Gangweistr, getTxt); //期望工作类型	提取到期望工作类型（√）
                leislist.Add(new FlagItem(Gangweiindex, Gangweistr));

                int Didianindex = baseinfo.GetMatchIndex(Didianstr, getTxt);
                leislist.Add(new FlagItem(Didianindex, Didianstr));

                int Yuexinindex = baseinfo.GetMatchIndex(Yuexinstr, getTxt); //期望年薪	提取到期望年薪（√）
                leislist.Add(new FlagItem(Yuexinindex, Yuexinstr));

                int Userindex = baseinfo.GetMatchIndex(Userstr, getTxt);
                leislist.Add(new FlagItem(Userindex, Userstr));

                int Posistionindex = baseinfo.GetMatchIndex(Posistionstr, getTxt);
                leislist.Add(new FlagItem(Posistionindex, Posistionstr));

                // Unlike the other labels, this one is located with LastIndexOf, so its marker is
                // the last occurrence in getTxt. Earlier occurrences of the same label bound
                // nothing.
                int Plan3index = getTxt.LastIndexOf(Plan3Str);
                leislist.Add(new FlagItem(Plan3index, Plan3Str));

                // When the colon form is absent, the bare heading is recorded instead, so the
                // marker falls on its first occurrence wherever that is.
                int intWorkExperience = baseinfo.GetMatchIndex(WorkExperienceStr, getTxt);
                if (intWorkExperience < 0)
                {
                    WorkExperienceStr = "Work Experience";
                    intWorkExperience = baseinfo.GetMatchIndex(WorkExperienceStr, getTxt);
                }
                leislist.Add(new FlagItem(intWorkExperience, WorkExperienceStr));

                // The educational, project and self-evaluation headings are recorded without
                // colons and in one form only. Their positions also drive the education and
                // project section cuts further down.
                int intEducationalExperience = baseinfo.GetMatchIndex(EducationalStr, getTxt);
                leislist.Add(new FlagItem(intEducationalExperience, EducationalStr));

                int intProjectExperience = baseinfo.GetMatchIndex(ProjectExperienceStr, getTxt);

                leislist.Add(new FlagItem(intProjectExperience, ProjectExperienceStr));

                int indFhandle8 = baseinfo.GetMatchIndex(Zijieshaostr, getTxt);

                leislist.Add(new FlagItem(indFhandle8, Zijieshaostr));

                int indxijie8 = baseinfo.GetMatchIndex(AddInfoStr, getTxt);

                leislist.Add(new FlagItem(indxijie8, AddInfoStr));

                int indCompanyProperty = baseinfo.GetMatchIndex(CompanyPropertyStr, getTxt);

                leislist.Add(new FlagItem(indCompanyProperty, CompanyPropertyStr));

                int indCompanyScale = baseinfo.GetMatchIndex(CompanyScalseStr, getTxt);

                leislist.Add(new FlagItem(indCompanyScale, CompanyScalseStr));

                int indContactPhone = baseinfo.GetMatchIndex(ContactPhoneStr, getTxt);

                leislist.Add(new FlagItem(indContactPhone, ContactPhoneStr));
                int indContactPhoneffd = baseinfo.GetMatchIndex(strgzjl5, getTxt);

                leislist.Add(new FlagItem(indContactPhoneffd, strgzjl5));

                int indPannulsalary = baseinfo.GetMatchIndex(strPannulsalary, getTxt);

                leislist.Add(new FlagItem(indPannulsalary, strPannulsalary));

                int indEducation = baseinfo.GetMatchIndex(strEducationStr, getTxt);

                leislist.Add(new FlagItem(indEducation, strEducationStr));

                int indWorkIntens = baseinfo.GetMatchIndex(strWorkIntensStr, getTxt);

                leislist.Add(new FlagItem(indWorkIntens, strWorkIntensStr));

                // Language Ability and Additional Info are never extracted as values. They still
                // end whatever section comes before them, such as the project or education text.
                int indLanguageAbility = baseinfo.GetMatchIndex(LanguageAbility, getTxt);

                leislist.Add(new FlagItem(indLanguageAbility, LanguageAbility));

                int indAdditionalInfo = baseinfo.GetMatchIndex(AdditionalInfo, getTxt);

                leislist.Add(new FlagItem(indAdditionalInfo, AdditionalInfo));



                // First work pass: the heading is followed by 搜索同事 text and a year, and entries
                // are separated by 搜索同事. Any exception in this block is swallowed. alWork then
                // keeps the entries already added, or is left as it was if the failure comes
                // before it is reset below.
                try
                {
                    // Holds the part of getTxt still to be split into entries. It starts empty, so
                    // a missing heading skips every step that tests it.
                    string Start_WorkCheck = "";

                    // intField is how many characters of the matched heading to skip. With 8 the
                    // section starts at 'erience', because 'Work Exp' is eight characters. The
                    // Replace below then deletes 'erience搜索同事', so the section opens on the first
                    // year.
                    int intField = 8; ;
                    int indGzjl = baseinfo.GetMatchIndex("Work Experience搜索同事[0-9]{4}", getTxt);
                    if (indGzjl < 0)
                    {
                        // In this layout an extra label and a one- or two-digit number sit between
                        // the heading and the search text. intField becomes 14, the length of
                        // 'Work Experienc'.
                        indGzjl = baseinfo.GetMatchIndex("Work Experience同事认证：[0-9]{1,2}搜索同事[0-9]{4}", getTxt);

                        intField = 14;

                    }
                    // The project heading closes the work section when present. Otherwise the
                    // educational heading does.
                    int indProject = baseinfo.GetMatchIndex("Project Experience", getTxt);
                    int indEducational = baseinfo.GetMatchIndex("Educational Experience", getTxt);

                    // Both tests use > 0, so a heading at position 0 is treated like a missing
                    // one. Start_WorkCheck then stays empty, which skips the rest of this pass.
                    if (indGzjl > 0 && indProject > 0)
                    {
                        // Example: heading at 100, Project Experience at 900 and intField 8 give
                        // Substring(108, 792), the text from 'erience' up to just before the
                        // project heading.
                        Start_WorkCheck = getTxt.Substring(indGzjl + intField, indProject - indGzjl - intField).Replace("erience搜索同事", "");
                    }
                    else if (indGzjl > 0 && indEducational > 0)
                    {
                        Start_WorkCheck = getTxt.Substring(indGzjl + intField, indEducational - indGzjl - intField).Replace("erience搜索同事", "");
                    }

                    // PDept takes the first 'Department：' value anywhere in the section: 2 to 30
                    // Chinese characters, Latin letters or parentheses. When several jobs list a
                    // department, only the first one in the text is used.
                    if (Start_WorkCheck.Trim() != "")
                    {
                        Regex rDept = new Regex("Department：[\u4e00-\u9fa5a-zA-Z（）\\(\\)]{2,30}");
                        Match mDept = rDept.Match(Start_WorkCheck);
                        GroupCollection gcDept = mDept.Groups;

                        if (gcDept[0].Value != "")
                        {
                            PDept = gcDept[0].Value.Trim().Replace("Department：", "").Replace("Responsibilities & Achievement", "");
                        }
                    }

                    // Converts the first monthly figure in the section to a yearly one in units of
                    // ten thousand. Example: 15000CNY/Month gives 15000 * 12 / 10000 = 18, and
                    // integer division drops any fraction. A digit run too long for int makes
                    // int.Parse throw, which ends this pass through the catch below.
                    if (Start_WorkCheck.Trim() != "")
                    {
                        Regex rDept = new Regex("[0-9]+CNY\\/Month");
                        Match mDept = rDept.Match(Start_WorkCheck);
                        GroupCollection gcDept = mDept.Groups;

                        if (gcDept[0].Value != "")
                        {
                            PannualSalary = gcDept[0].Value.Replace("CNY/Month", "");
                            if (GetBaseInfo.IsNum(PannualSalary))
                            {
                                PannualSalary = Convert.ToString(int.Parse(PannualSalary) * 12 / 10000);
                            }
                        }
                    }
                    // alWork is replaced only here, after the section and salary steps. The loop
                    // then adds one TWork for each job that yields a company or a title.
                    alWork = new ArrayList();
                    // n caps the loop at 20 iterations. This pass therefore yields at most 20
                    // entries, and the loop ends even if Start_WorkCheck never becomes empty.
                    int n = 0;
                    while (Start_WorkCheck.Trim() != "")
                    {
                        n++;
                        if (n > 20)
                        {
                            break;
                        }
                        ArrayList leislist3 = new ArrayList();
                        TWork TWork_inst = new TWork();

                        // Splits on the 搜索同事 marker: tempwork takes the text before it, and
                        // Start_WorkCheck keeps what follows, skipping the marker's four
                        // characters. A marker at index 0 does not count as a split, so the whole
                        // remainder becomes the last entry.
                        int index7 = Start_WorkCheck.IndexOf("搜索同事");
                        string tempwork = "";

                        if (index7 > 0)
                        {
                            tempwork = Start_WorkCheck.Substring(0, index7);
                            Start_WorkCheck = Start_WorkCheck.Substring(index7 + 4, Start_WorkCheck.Length - index7 - 4);
                        }
                        else
                        {
                            tempwork = Start_WorkCheck;
                            Start_WorkCheck = "";
                        }

                        // Three date forms are tried in order: a start month running to Now, a
                        // start month running 'To present', and a closed month range. The first
                        // that matches sets strBegin and the FlagItem that marks where the company
                        // text begins.
                        Regex rgxPhone = new Regex(@"[0-9]{4}\.[0-9]{2}[ ]{0,1}\-[ ]{0,1}Now");
                        Match mPhone = rgxPhone.Match(tempwork);
                        GroupCollection gcPhone = mPhone.Groups;

                        string getbase1 = "";
                        string getbase2 = "";
                        int BeginIndex = 0;
                        int EndIndex = 0;

                        if (gcPhone[0].Value != "")
                        {
                            // strBegin is the first seven characters of the match, yyyy.mm. The
                            // pattern allows a space on either side of the dash, but those spaces
                            // lie past the seventh character.
                            TWork_inst.strBegin = gcPhone[0].Value.Substring(0, 7);
                            TWork_inst.strEnd = "Now";
                            // getbase1 is used for its length: BeginIndex + getbase1.Length is
                            // where the company cut starts. Here that length is 11, the length of
                            // yyyy.mm-Now.
                            getbase1 = TWork_inst.strBegin + "-" + "Now";
                            BeginIndex = gcPhone[0].Index;
                            leislist3.Add(new FlagItem(BeginIndex, getbase1));

                            getbase2 = "-Now";
                            EndIndex = tempwork.Substring(10, tempwork.Length - 10).IndexOf(getbase2);
                            leislist3.Add(new FlagItem(EndIndex, getbase2));
                        }
                        else
                        {
                            // The 'To present' form gets the same strBegin and strEnd values as
                            // the Now form, so later steps see one representation.
                            rgxPhone = new Regex(@"[0-9]{4}\.[0-9]{2}[ ]{0,1}\-[ ]{0,1}To[ ]{0,1}present");
                            mPhone = rgxPhone.Match(tempwork);
                            gcPhone = mPhone.Groups;
                            if (gcPhone[0].Value != "")
                            {
                                TWork_inst.strBegin = gcPhone[0].Value.Substring(0, 7);
                                TWork_inst.strEnd = "Now";
                                getbase1 = TWork_inst.strBegin + "-" + "Now";
                                BeginIndex = gcPhone[0].Index;
                                leislist3.Add(new FlagItem(BeginIndex, getbase1));

                                getbase2 = "-Now";
                                EndIndex = tempwork.Substring(10, tempwork.Length - 10).IndexOf(getbase2);
                                leislist3.Add(new FlagItem(EndIndex, getbase2));
                            }
                            else
                            {
                                // For a closed range, strEnd is taken from character 8 on. In
                                // yyyy.mm-yyyy.mm written without spaces, positions 0 to 6 hold
                                // the start month, 7 the dash and 8 onward the end month.
                                rgxPhone = new Regex(@"[0-9]{4}\.[0-9]{2}[ ]{0,1}\-[ ]{0,1}[0-9]{4}\.[0-9]{2}");
                                mPhone = rgxPhone.Match(tempwork);
                                gcPhone = mPhone.Groups;
                                if (gcPhone[0].Value != "")
                                {
                                    TWork_inst.strBegin = gcPhone[0].Value.Substring(0, 7);
                                    TWork_inst.strEnd = gcPhone[0].Value.Substring(8, gcPhone[0].Value.Length - 8);
                                    // getbase1 is fifteen characters long, the length of a closed
                                    // range written without spaces, so the company cut starts at
                                    // BeginIndex + 15. getbase2's eight characters likewise set
                                    // where the title starts after EndIndex.
                                    getbase1 = "2011.04-2011.04";
                                    BeginIndex = gcPhone[0].Index;
                                    leislist3.Add(new FlagItem(BeginIndex, getbase1));

                                    getbase2 = "-2011.04";
                                    EndIndex = tempwork.Substring(15, tempwork.Length - 15).IndexOf("-" + TWork_inst.strEnd);
                                    leislist3.Add(new FlagItem(EndIndex, getbase2));
                                }
                            }
                        }

                        // getbase3 records an opening parenthesis, preferably one followed by a
                        // digit. It serves only as a boundary, so company, city or title text
                        // stops before a parenthesised part.
                        string getbase3 = "(1";
                        int index5 = baseinfo.GetMatchIndex(@"\([0-9]{1}", tempwork);

                        if (index5 < 0)
                        {
                            getbase3 = "(";
                            index5 = tempwork.IndexOf(getbase3);
                        }
                        leislist3.Add(new FlagItem(index5, getbase3));

                        // These positions are indexes into tempwork, not getTxt. Each label is
                        // only a boundary candidate for the company, city and title cuts. A
                        // missing label adds index -1, which never wins.
                        string getbase4 = "Reporting To：";
                        int indextemp = tempwork.IndexOf(getbase4);
                        leislist3.Add(new FlagItem(indextemp, getbase4));

                        string getbase61 = "Subordinates Num：";
                        int indextemp2 = tempwork.IndexOf(getbase61);
                        leislist3.Add(new FlagItem(indextemp2, getbase61));

                        string getbase5 = "Area：";
                        int index2 = tempwork.IndexOf(getbase5);
                        leislist3.Add(new FlagItem(index2, getbase5));

                        string getbase6 = "Department：";
                        int index3 = tempwork.IndexOf(getbase6);
                        leislist3.Add(new FlagItem(index3, getbase6));

                        string getbase7 = "工作职责：";
                        int index4 = tempwork.IndexOf(getbase7);
                        leislist3.Add(new FlagItem(index4, getbase7));

                        string getbase8 = "工作业绩：";
                        int index6 = tempwork.IndexOf(getbase8);
                        leislist3.Add(new FlagItem(index6, getbase8));

                        string getbase9 = "Responsibilities & Achievement：";
                        int index9 = tempwork.IndexOf(getbase9);
                        leislist3.Add(new FlagItem(index9, getbase9));

                        // BeginIndex starts at 0. When no date form matched, this block still runs
                        // with getbase1 empty, and the company becomes the text from the entry
                        // start up to the first marker after position 0.
                        if (BeginIndex >= 0)
                        {
                            // mmIndex starts at 1000000 to mean no boundary yet. Each marker lying
                            // after the field start lowers it, so it ends on the nearest following
                            // marker.
                            int mmIndex = 1000000;
                            foreach (FlagItem temp in leislist3)
                            {
                                // The strict > keeps the field's own marker, which sits exactly at
                                // BeginIndex, from being chosen as its end.
                                if (temp.Index > BeginIndex && temp.Index < mmIndex)
                                {
                                    mmIndex = temp.Index;
                                    string gettemp = temp.Value;
                                }
                            }

                            // The guard compares the cut length with getTxt's length. With mmIndex
                            // left at 1000000 and a getTxt of a few thousand characters it fails,
                            // so no company is set when nothing follows. A cut that passes the
                            // guard but runs past tempwork's end makes Substring throw, which ends
                            // this pass through the outer catch.
                            if (mmIndex - BeginIndex - getbase1.Length < getTxt.Length)
                            {
                                TWork_inst.strCompany = tempwork.Substring(BeginIndex + getbase1.Length, mmIndex - BeginIndex - getbase1.Length).Replace("：", "").Replace(":", "").Replace("o present", "");
                            }
                        }
                        // The city runs from just after 'Area：' to the nearest later marker in the
                        // entry, with colons and '|' removed.
                        if (index2 >= 0)
                        {
                            int mmIndex = 1000000;
                            foreach (FlagItem temp in leislist3)
                            {
                                if (temp.Index > index2 && temp.Index < mmIndex)
                                {
                                    mmIndex = temp.Index;
                                    string gettemp = temp.Value;
                                }
                            }

                            if (mmIndex - index2 - getbase5.Length < getTxt.Length)
                            {
                                TWork_inst.strCity = tempwork.Substring(index2 + getbase5.Length, mmIndex - index2 - getbase5.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                            }
                        }
                        // When EndIndex is past 0, the title is the text after the end marker up
                        // to the next marker, with the begin-end text and any 4 to 6 digit
                        // CNY/Month salary deleted. Otherwise a chain of pattern guesses takes
                        // over below.
                        if (EndIndex > 0)
                        {
                            int mmIndex = 1000000;

                            foreach (FlagItem temp in leislist3)
                            {
                                if (temp.Index > EndIndex && temp.Index < mmIndex)
                                {
                                    mmIndex = temp.Index;
                                    string gettemp = temp.Value;
                                }
                            }

                            if (mmIndex - EndIndex - getbase2.Length < getTxt.Length)
                            {
                                TWork_inst.strTitle = tempwork.Substring(EndIndex + getbase2.Length, mmIndex - EndIndex - getbase2.Length).Replace(TWork_inst.strBegin + "-" + TWork_inst.strEnd, "");

                                TWork_inst.strTitle = Regex.Replace(TWork_inst.strTitle, @"[0-9]{4,6}CNY/Month", "");
                            }
                        }
                        else
                        {
                            // Guess 1: a run introduced by 人, optionally 人以上, then 2 to 30
                            // characters, ending at 'Subordinates Num：'. The leading character is
                            // dropped unless the run starts with 人力 or 人事. Example:
                            // '人以上XYSubordinates Num：' loses 人, then the label and 以上, leaving XY.
                            rgxPhone = new Regex(@"人[以]{0,1}[上]{0,1}[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}Subordinates Num：");
                            mPhone = rgxPhone.Match(tempwork);
                            gcPhone = mPhone.Groups;
                            if (gcPhone[0].Value != "")
                            {
                                string temp = gcPhone[0].Value.Trim();
                                if (temp.IndexOf("人力") != 0 && temp.IndexOf("人事") != 0)
                                {
                                    temp = temp.Substring(1, temp.Length - 1);
                                }
                                temp = temp.Replace("Subordinates Num：", "").Replace("以上", "");
                                TWork_inst.strTitle = temp;
                            }
                            else
                            {
                                // Guess 2 has the same 人 prefix but ends at a monthly salary
                                // figure. The figure and 以上 are then removed.
                                rgxPhone = new Regex(@"人[以]{0,1}[上]{0,1}[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}[0-9]+CNY\/Month");
                                mPhone = rgxPhone.Match(tempwork);
                                gcPhone = mPhone.Groups;
                                if (gcPhone[0].Value != "")
                                {
                                    string temp = gcPhone[0].Value.Trim();
                                    if (temp.IndexOf("人力") != 0 && temp.IndexOf("人事") != 0)
                                    {
                                        temp = temp.Substring(1, temp.Length - 1);
                                    }
                                    TWork_inst.strTitle = Regex.Replace(temp, @"[0-9]+CNY\/Month", "").Replace("以上", "");
                                }
                                else
                                {
                                    // Guesses 3 and 5 use each string from GetLiepinCVIndustry as
                                    // a prefix, in the order that method returns them, and stop at
                                    // the first that matches. The prefix and any field labels
                                    // caught in the run are deleted from the title.
                                    foreach (string getStrConst in GetLiepinCVIndustry())
                                    {
                                        rgxPhone = new Regex(getStrConst + "[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,10}Subordinates Num：");
                                        mPhone = rgxPhone.Match(tempwork);
                                        gcPhone = mPhone.Groups;
                                        if (gcPhone[0].Value != "")
                                        {
                                            TWork_inst.strTitle = gcPhone[0].Value.Trim().Replace("Reporting To：", "").Replace("Subordinates Num：", "").Replace("Area：", "").Replace("Responsibilities & Achievement：", "").Replace(getStrConst, "");
                                            break;
                                        }
                                    }

                                    if (TWork_inst.strTitle.Trim() == "")
                                    {
                                        // Guess 4 drops the 人 requirement: any 2 to 30 character
                                        // run just before 'Subordinates Num：'.
                                        rgxPhone = new Regex("[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}Subordinates Num：");
                                        mPhone = rgxPhone.Match(tempwork);
                                        gcPhone = mPhone.Groups;
                                        if (gcPhone[0].Value != "")
                                        {
                                            string temp = gcPhone[0].Value.Trim();

                                            temp = temp.Replace("Subordinates Num：", "");

                                            TWork_inst.strTitle = temp;
                                        }
                                    }

                                    if (TWork_inst.strTitle.Trim() == "")
                                    {
                                        foreach (string getStrConst in GetLiepinCVIndustry())
                                        {
                                            rgxPhone = new Regex(getStrConst + "[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,10}[0-9]+CNY\\/Month");
                                            mPhone = rgxPhone.Match(tempwork);
                                            gcPhone = mPhone.Groups;
                                            if (gcPhone[0].Value != "")
                                            {
                                                TWork_inst.strTitle = gcPhone[0].Value.Trim().Replace("Reporting To：", "").Replace("Subordinates Num：", "").Replace("Area：", "").Replace("Responsibilities & Achievement：", "").Replace(getStrConst, "");

                                                TWork_inst.strTitle = Regex.Replace(TWork_inst.strTitle, @"[0-9]+CNY\/Month", "");

                                                break;
                                            }
                                        }
                                    }
                                    // Guess 6: any 2 to 30 character run ending in a monthly
                                    // salary, with the salary then deleted.
                                    if (TWork_inst.strTitle.Trim() == "")
                                    {
                                        rgxPhone = new Regex("[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}[0-9]+CNY\\/Month");
                                        mPhone = rgxPhone.Match(tempwork);
                                        gcPhone = mPhone.Groups;
                                        if (gcPhone[0].Value != "")
                                        {
                                            string temp = gcPhone[0].Value.Trim();

                                            TWork_inst.strTitle = temp;
                                            TWork_inst.strTitle = Regex.Replace(TWork_inst.strTitle, @"[0-9]+CNY\/Month", "");
                                        }
                                    }
                                    // Guess 7: the 人 prefix form ending at 'Reporting To：',
                                    // trimmed the same way as guess 1.
                                    if (TWork_inst.strTitle.Trim() == "")
                                    {
                                        rgxPhone = new Regex(@"人[以]{0,1}[上]{0,1}[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}Reporting To：");
                                        mPhone = rgxPhone.Match(tempwork);
                                        gcPhone = mPhone.Groups;
                                        if (gcPhone[0].Value != "")
                                        {
                                            string temp = gcPhone[0].Value.Trim();
                                            if (temp.IndexOf("人力") != 0 && temp.IndexOf("人事") != 0)
                                            {
                                                temp = temp.Substring(1, temp.Length - 1);
                                            }
                                            temp = temp.Replace("Reporting To：", "").Replace("以上", "");
                                            TWork_inst.strTitle = temp;
                                        }
                                    }
                                }
                            }
                        }

                        // Runs for every entry whose title is still blank, including ones where
                        // EndIndex was found but the cut came out empty or only spaces. The
                        // character class also admits 、 here, allows up to 40 characters and ends
                        // at any full-width colon.
                        if (TWork_inst.strTitle.Trim() == "")
                        {
                            foreach (string getstrtemp in GetLiepinCVIndustry())
                            {
                                rgxPhone = new Regex(getstrtemp + "[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}：");
                                mPhone = rgxPhone.Match(tempwork);
                                gcPhone = mPhone.Groups;
                                if (gcPhone[0].Value != "")
                                {
                                    TWork_inst.strTitle = gcPhone[0].Value.Trim().Replace("Reporting To：", "").Replace("Subordinates Num：", "").Replace("Area：", "").Replace("Responsibilities & Achievement：", "").Replace(getstrtemp, "");
                                    break;
                                }
                            }
                        }
                        // Last resorts, each tried only while the title is still blank: the run
                        // before 'Reporting To：', then 'Subordinates Num：', then 'Area：', then '
                        // Department：' with its leading space.
                        if (TWork_inst.strTitle.Trim() == "")
                        {
                            rgxPhone = new Regex(@"[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}Reporting To：");
                            mPhone = rgxPhone.Match(tempwork);
                            gcPhone = mPhone.Groups;
                            if (gcPhone[0].Value != "")
                            {
                                TWork_inst.strTitle = gcPhone[0].Value.Trim().Replace("Reporting To：", "").Replace("Subordinates Num：", "").Replace("Area：", "").Replace("Responsibilities & Achievement：", "");
                            }
                            if (TWork_inst.strTitle.Trim() == "")
                            {
                                rgxPhone = new Regex(@"[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}Subordinates Num：");
                                mPhone = rgxPhone.Match(tempwork);
                                gcPhone = mPhone.Groups;
                                if (gcPhone[0].Value != "")
                                {
                                    TWork_inst.strTitle = gcPhone[0].Value.Trim().Replace("Reporting To：", "").Replace("Subordinates Num：", "").Replace("Area：", "").Replace("Responsibilities & Achievement：", "");
                                }
                            }
                            if (TWork_inst.strTitle.Trim() == "")
                            {
                                rgxPhone = new Regex(@"[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}Area：");
                                mPhone = rgxPhone.Match(tempwork);
                                gcPhone = mPhone.Groups;
                                if (gcPhone[0].Value != "")
                                {
                                    TWork_inst.strTitle = gcPhone[0].Value.Trim().Replace("Reporting To：", "").Replace("Subordinates Num：", "").Replace("Area：", "").Replace("Responsibilities & Achievement：", "");
                                }
                            }
                            if (TWork_inst.strTitle.Trim() == "")
                            {
                                rgxPhone = new Regex(@"[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40} Department：");
                                mPhone = rgxPhone.Match(tempwork);
                                gcPhone = mPhone.Groups;
                                if (gcPhone[0].Value != "")
                                {
                                    TWork_inst.strTitle = gcPhone[0].Value.Trim().Replace("Reporting To：", "").Replace("Subordinates Num：", "").Replace("Area：", "").Replace("Responsibilities & Achievement：", "").Replace("Department：", "");
                                }
                            }
                        }

                        // The detail starts at the first label found in this priority order:
                        // 工作职责：, 'Reporting To：', 'Subordinates Num：', 'Area：', 'Responsibilities
                        // & Achievement：'. It runs to the end of the entry. Each test is > 0, so a
                        // label at the entry's very start is passed over. Breaks are inserted
                        // after sentence marks and before numbered or lettered items such as '3：',
                        // '3、' or 'C、'.
                        if (index4 > 0)
                        {
                            TWork_inst.strDetail = tempwork.Substring(index4, tempwork.Length - index4)
                                .Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n")
                                .Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：")
                                .Replace("Responsibilities & Achievement：", "\r\nResponsibilities & Achievement：")
                                .Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：")
                                .Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：")
                                .Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：")
                                .Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、")
                                .Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                        }
                        else if (indextemp > 0)
                        {
                            TWork_inst.strDetail = tempwork.Substring(indextemp, tempwork.Length - indextemp)
                          .Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n")
                          .Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：")
                          .Replace("Responsibilities & Achievement：", "\r\nResponsibilities & Achievement：")
                          .Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：")
                          .Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：")
                          .Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、")
                          .Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、")
                          .Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、")
                          .Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、")
                          .Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                        }
                        else if (indextemp2 > 0)
                        {
                            TWork_inst.strDetail = tempwork.Substring(indextemp2, tempwork.Length - indextemp2).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("Responsibilities & Achievement：", "\r\nResponsibilities & Achievement：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                        }
                        else if (index2 > 0)
                        {
                            TWork_inst.strDetail = tempwork.Substring(index2, tempwork.Length - index2).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("Responsibilities & Achievement：", "\r\nResponsibilities & Achievement：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                        }
                        else if (index9 > 0)
                        {
                            TWork_inst.strDetail = tempwork.Substring(index9, tempwork.Length - index9).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("Responsibilities & Achievement：", "\r\nResponsibilities & Achievement：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                        }

                        // An entry is kept only if it has a company or a title. An entry with
                        // nothing but dates or detail text is dropped.
                        if (TWork_inst.strCompany.Trim() != "" || TWork_inst.strTitle.Trim() != "")
                        {
                            if (TWork_inst.strDetail.Trim() != "")
                            {
                                // The doubled-break collapse runs twice because one Replace pass
                                // only pairs up breaks. Three breaks in a row become two after the
                                // first pass and one after the second.
                                TWork_inst.strDetail = TWork_inst.strDetail
                                    .Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。")
                                    .Replace("工作职责及业绩：", "\r\n工作职责及业绩：\r\n")
                                    .Replace("Responsibilities & Achievement：", "\r\nResponsibilities & Achievement：\r\n")
                                    .Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            }
                            if (TWork_inst.strTitle.Trim() != "")
                            {
                                // Duration notes are stripped from the title: '(2年3个月)' or '(5个月)'
                                // are removed whole. The two later patterns catch the same notes
                                // when the opening parenthesis is missing, for example '1年6个月)'.
                                TWork_inst.strTitle = Regex.Replace(TWork_inst.strTitle, @"\([0-9]{1,2}年[0-9]{1,2}个月\)", "");
                                TWork_inst.strTitle = Regex.Replace(TWork_inst.strTitle, @"\([0-9]{1,2}个月\)", "");
                                TWork_inst.strTitle = Regex.Replace(TWork_inst.strTitle, @"[0-9]{0,1}年[0-9]{1,2}个月\)", "");
                                TWork_inst.strTitle = Regex.Replace(TWork_inst.strTitle, @"[0-9]{0,1}个月\)", "");

                                TWork_inst.strTitle = TWork_inst.strTitle.Replace("更多", "");
                            }

                            if (TWork_inst.strDetail.Trim() != "")
                            {
                                // FormatCompanyDetail runs after the line-break insertion above,
                                // so it receives the already broken-up text.
                                TWork_inst.strDetail = FormatCompanyDetail(TWork_inst.strDetail);
                            }

                            // Titles longer than 30 characters are passed to
                            // GetWorkInfoTitleIndex. Its result replaces the title only when it is
                            // not blank, so a failed shortening keeps the long text.
                            if (TWork_inst.strTitle.Trim().Length > 30)
                            {
                                string strTitletemp = "";
                                GetWorkInfoTitleIndex(TWork_inst.strTitle, ref strTitletemp);
                                if (strTitletemp.Trim() != "")
                                {
                                    TWork_inst.strTitle = strTitletemp;
                                }
                            }

                            alWork.Add(TWork_inst);
                        }

                        // Start_WorkCheck becomes empty once the last entry is taken, which ends
                        // the loop here rather than at the while test.
                        if (Start_WorkCheck == "")
                        {
                            break;
                        }
                    }
                }
                catch (Exception et)
                {
                }

                // Second work pass, run only when the first produced no entries. It locates the
                // section through a wider set of headings, can collect company names from the
                // HTML, and splits entries at date ranges instead of a separator.
                if (alWork.Count == 0)
                {
                    //工作经验1
                    try
                    {
                        // Headings are tried from most to least specific: with the search text,
                        // with the extra label and number, followed directly by a year, and
                        // followed by a colon. Only when all of these fail does the bare heading
                        // trigger the HTML company scan.
                        int index7 = baseinfo.GetMatchIndex("Work Experience搜索同事[0-9]{4}", getTxt);
                        if (index7 < 0)
                        {
                            index7 = baseinfo.GetMatchIndex("Work Experience同事认证：[0-9]{1,2}搜索同事[0-9]{4}", getTxt);
                        }
                        if (index7 < 0)
                        {
                            index7 = baseinfo.GetMatchIndex("Work Experience[0-9]{4}", getTxt);
                        }
                        if (index7 < 0)
                        {
                            index7 = baseinfo.GetMatchIndex("Work Experience：", getTxt);
                        }

                        // alComy holds company names taken from sourceHtml. It stays empty unless
                        // the bare-heading branch below runs. When filled, later steps use it both
                        // to find entry boundaries and to name companies.
                        ArrayList alComy = new ArrayList();
                        if (index7 < 0)
                        {
                            index7 = baseinfo.GetMatchIndex("Work Experience", getTxt);

                            if (index7 > 0)
                            {
                                try
                                {
                                    // Spaces are removed from the HTML before scanning, so the
                                    // collected names contain no spaces. endIndex is where the
                                    // scan stops: the project heading, otherwise Language Ability.
                                    // When neither exists, it is negative and the scan is not
                                    // limited.
                                    string wTemp = sourceHtml.Replace(" ", "");
                                    int endIndex = sourceHtml.IndexOf("Project Experience");
                                    if (endIndex < 0)
                                    {
                                        endIndex = sourceHtml.IndexOf("Language Ability");
                                    }
                                    int jjj = 0;
                                    // Collects up to 40 names. Each name is the text between a
                                    // <strong> tag and the four digits that follow it, so
                                    // '<strong>Abc1234' yields 'Abc'.
                                    while (true)
                                    {
                                        jjj++;
                                        if (jjj > 40)
                                        {
                                            break;
                                        }

                                        Regex rDept = new Regex("\\<strong\\>[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9]+[0-9]{4}");
                                        Match mDept = rDept.Match(wTemp);
                                        GroupCollection gcDept = mDept.Groups;

                                        if (gcDept[0].Value.Trim() != "" && (endIndex <= 0 || gcDept[0].Index <= endIndex))
                                        {
                                            string dd = gcDept[0].Value;
                                            dd = dd.Substring(0, dd.Length - 4).Replace("<strong>", "");
                                            alComy.Add(dd);
                                            // wTemp moves three characters past the match start.
                                            // That breaks the '<strong>' tag, so the same match is
                                            // not found again.
                                            wTemp = wTemp.Substring(gcDept[0].Index + 3, wTemp.Length - gcDept[0].Index - 3);
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                                catch (Exception et)
                                {
                                }
                            }
                        }

                        // intField is the number of heading characters skipped when the section
                        // runs to the end of getTxt. It is 4 by default and 0 when index7 points
                        // at a date range rather than a heading.
                        int intField = 4;

                        if (index7 < 0)
                        {

                            // No heading found: the section starts at the first range ending in
                            // Now. The range may use a year and dotted month or a year alone, with
                            // one or two dashes before Now.
                            index7 = baseinfo.GetMatchIndex(@"[0-9]{4}[\.]{0,1}[0-8]{1,2}[\-]{1,2}Now", getTxt);

                            if (index7 < 0)
                            {
                                index7 = baseinfo.GetMatchIndex(@"[0-9]{4}[\-]{1,2}Now", getTxt);
                            }

                            if (index7 > 0)
                            {
                                intField = 0;
                            }
                        }

                        // Here the project and educational headings are looked up with the colon
                        // form first and the bare form second.
                        int indProject = baseinfo.GetMatchIndex("Project Experience：", getTxt);
                        if (indProject < 0)
                        {
                            indProject = baseinfo.GetMatchIndex("Project Experience", getTxt);
                        }

                        int indEducational = baseinfo.GetMatchIndex("Educational Experience：", getTxt);
                        if (indEducational < 0)
                        {
                            indEducational = baseinfo.GetMatchIndex("Educational Experience", getTxt);
                        }

                        string Start_WorkCheck = "";

                        // The section is cut in one of three ways. With a project heading, it runs
                        // up to that heading, with every 'Work Experience' removed and the result
                        // trimmed. With an educational heading instead, it runs up to that heading
                        // and skips four characters at the start. Otherwise it runs to the end of
                        // getTxt when more than ten characters remain after index7. Each way
                        // requires index7 > 0.
                        if (index7 > 0 && indProject > 0)
                        {
                            Start_WorkCheck = getTxt.Substring(index7, indProject - index7).Replace("Work Experience", "").Trim();
                        }
                        else if (index7 > 0 && indEducational > 0)
                        {
                            Start_WorkCheck = getTxt.Substring(index7 + 4, indEducational - index7 - 4);
                        }
                        else if (index7 > 0 && getTxt.Length > index7 + 10)
                        {
                            Start_WorkCheck = getTxt.Substring(index7 + intField, getTxt.Length - index7 - intField);
                        }

                        // A leading full-width colon is dropped, such as the one left after
                        // removing the heading from 'Work Experience：'. This happens only for
                        // sections longer than ten characters.
                        if (Start_WorkCheck.Length > 10)
                        {
                            if (Start_WorkCheck.Substring(0, 1) == "：")
                            {
                                Start_WorkCheck = Start_WorkCheck.Substring(1, Start_WorkCheck.Length - 1);
                            }
                        }
                        if (Start_WorkCheck.Trim() != "")
                        {
                            // Same department lookup as in the first pass, now over this pass's
                            // section.
                            Regex rDept = new Regex("Department：[\u4e00-\u9fa5a-zA-Z（）\\(\\)]{2,30}");
                            Match mDept = rDept.Match(Start_WorkCheck);
                            GroupCollection gcDept = mDept.Groups;

                            if (gcDept[0].Value != "")
                            {
                                PDept = gcDept[0].Value.Trim().Replace("Department：", "").Replace("Responsibilities & Achievement", "");
                            }
                        }

                        if (Start_WorkCheck.Trim() != "")
                        {
                            // Annual pay is first read from '目前年薪：N万' anywhere in getTxt, keeping
                            // N. Only when PannualSalary is still blank is a monthly CNY figure
                            // from the section converted, as in the first pass. A value left by
                            // the first pass counts as present and is not overwritten here.
                            Regex rDept = new Regex("目前年薪：[0-9\\.]+万");
                            Match mDept = rDept.Match(getTxt);
                            GroupCollection gcDept = mDept.Groups;

                            if (gcDept[0].Value != "")
                            {
                                PannualSalary = gcDept[0].Value.Replace("目前年薪：", "").Replace("万", "");
                            }
                            if (PannualSalary.Trim() == "")
                            {
                                rDept = new Regex("[0-9]+CNY\\/Month");
                                mDept = rDept.Match(Start_WorkCheck);
                                gcDept = mDept.Groups;

                                if (gcDept[0].Value != "")
                                {
                                    PannualSalary = gcDept[0].Value.Replace("CNY/Month", "");
                                    if (GetBaseInfo.IsNum(PannualSalary))
                                    {
                                        PannualSalary = Convert.ToString(int.Parse(PannualSalary) * 12 / 10000);
                                    }
                                }
                            }
                        }

                        // alWork is reset and filled by a loop of at most 20 iterations. Each
                        // iteration carves one entry, tempwork, off the front of Start_WorkCheck.
                        alWork = new ArrayList();
                        int n = 0;
                        while (Start_WorkCheck.Trim() != "")
                        {
                            try
                            {
                                // tempIndex will hold where the next entry starts, and mmindex an
                                // offset added to it for the cut. A tempIndex of -1 means not yet
                                // known; 9999999 means the rest of the section is one entry.
                                int tempIndex = -1;
                                int mmindex = 10;
                                n++;
                                if (n > 20)
                                {
                                    break;
                                }
                                ArrayList leislist3 = new ArrayList();
                                TWork TWork_inst = new TWork();
                                Regex rgxPhone = new Regex(@"[0-9]{4}[\.\/]{1}[0-9]{2}[ ]{0,1}\-[ ]{0,1}Now");
                                Match mPhone = rgxPhone.Match(Start_WorkCheck);
                                GroupCollection gcPhone = mPhone.Groups;

                                if (gcPhone[0].Value != "")
                                {
                                    // With an open range present, the next entry is looked for
                                    // after the last occurrence of that exact range text.
                                    // GetMatchIndex works on text starting four characters past
                                    // index8, so its result is relative. Adding index8 here and
                                    // mmindex 4 in the cut restores the absolute position: with
                                    // index8 at 20 and a hit at 30, the cut falls at 54.
                                    int index8 = Start_WorkCheck.LastIndexOf(gcPhone[0].Value);

                                    // index8 must be past 0 and leave more than six characters
                                    // after it. When the range sits at index 0, tempIndex stays -1
                                    // and the fallback search below runs instead.
                                    if (index8 > 0 && index8 + 6 < Start_WorkCheck.Length)
                                    {
                                        tempIndex = baseinfo.GetMatchIndex(@"[0-9]{4}[\.\/]{1}[0-9]{1,2}[ ]{0,1}\-", Start_WorkCheck.Substring(index8 + 4, Start_WorkCheck.Length - index8 - 4));

                                        if (tempIndex > 0)
                                        {
                                            tempIndex = tempIndex + index8;
                                            mmindex = 4;
                                        }
                                        else
                                        {
                                            // No date start follows the last open range, so the
                                            // rest of the section is one entry.
                                            tempIndex = 9999999;
                                        }
                                    }
                                }
                                else
                                {
                                    // Without an open range, the same search uses the first closed
                                    // range, starting from the last place its exact text occurs.
                                    rgxPhone = new Regex(@"[0-9]{4}[\.\/]{1}[0-9]{2}[ ]{0,1}\-[ ]{0,1}[0-9]{4}[\.\/]{1}[0-9]{2}");
                                    mPhone = rgxPhone.Match(Start_WorkCheck);
                                    gcPhone = mPhone.Groups;
                                    if (gcPhone[0].Value != "")
                                    {
                                        int index8 = Start_WorkCheck.LastIndexOf(gcPhone[0].Value);

                                        if (index8 > 0 && index8 + 6 < Start_WorkCheck.Length)
                                        {
                                            tempIndex = baseinfo.GetMatchIndex(@"[0-9]{4}[\.\/]{1}[0-9]{1,2}\-", Start_WorkCheck.Substring(index8 + 4, Start_WorkCheck.Length - index8 - 4));

                                            if (tempIndex > 0)
                                            {
                                                tempIndex = tempIndex + index8;
                                                mmindex = 4;
                                            }
                                            else
                                            {
                                                tempIndex = 9999999;
                                            }
                                        }
                                    }
                                }

                                // Fallback boundary: the first date start after the first ten
                                // characters. The result is relative to position 10, which the
                                // default mmindex of 10 adds back. A section shorter than ten
                                // characters makes this Substring throw, and the catch at the end
                                // of the iteration then stops the loop.
                                if (tempIndex < 1)
                                {
                                    tempIndex = baseinfo.GetMatchIndex(@"[0-9]{4}[\.\/]{1}[0-9]{1,2}[ ]{0,1}\-[ ]{0,1}", Start_WorkCheck.Substring(10, Start_WorkCheck.Length - 10));

                                    // n is already 1 in the first iteration, so alComy[n] names
                                    // the entry after the current one. Its position, with a date
                                    // right after it and then without the date, replaces the plain
                                    // date search. Parentheses in the name are escaped for the
                                    // pattern.
                                    if (alComy.Count > 0 && alComy.Count > n && Start_WorkCheck.Length - 10 > 0)
                                    {
                                        tempIndex = baseinfo.GetMatchIndex(alComy[n].ToString().Replace("(", "\\(").Replace(")", "\\)") + @"[0-9]{4}[\.\/]{1}[0-9]{1,2}[ ]{0,1}\-[ ]{0,1}", Start_WorkCheck.Substring(10, Start_WorkCheck.Length - 10));
                                        if (tempIndex < 0)
                                        {
                                            tempIndex = Start_WorkCheck.Substring(10, Start_WorkCheck.Length - 10).IndexOf(alComy[n].ToString());
                                        }
                                    }
                                }

                                string tempwork = "";
                                // A tempIndex of 0 or below, or the 9999999 value, takes the whole
                                // remainder as the final entry.
                                if (tempIndex > 0 && tempIndex != 9999999)
                                {
                                    try
                                    {
                                        tempwork = Start_WorkCheck.Substring(0, tempIndex + mmindex);
                                        // A chunk that has none of these field labels does not
                                        // stand as an entry by itself. The cut is extended to the
                                        // next date boundary beyond it, so the chunk becomes the
                                        // start of a longer entry.
                                        if (tempwork.IndexOf("工作地点") < 0
                                            && tempwork.IndexOf("Department") < 0 && tempwork.IndexOf("Reporting To") < 0
                                            && tempwork.IndexOf("Subordinates Num") < 0 && tempwork.IndexOf("工作职责") < 0
                                            && tempwork.IndexOf("主要业绩") < 0)
                                        {
                                            // The search skips tempwork.Length + 5 characters, and
                                            // mmindex adds that skip back to the offset it returns.
                                            tempIndex = baseinfo.GetMatchIndex(@"[0-9]{4}[\.\/]{1}[0-9]{1,2}[ ]{0,1}\-[ ]{0,1}", Start_WorkCheck.Substring(tempwork.Length + 5, Start_WorkCheck.Length - tempwork.Length - 5));
                                            if (tempIndex > 0)
                                            {
                                                mmindex = tempwork.Length + 5;
                                            }
                                            tempwork = "";
                                            if (tempIndex > 0)
                                            {
                                                tempwork = Start_WorkCheck.Substring(0, tempIndex + mmindex);
                                                Start_WorkCheck = Start_WorkCheck.Substring(tempIndex + mmindex, Start_WorkCheck.Length - tempIndex - mmindex);
                                            }
                                            else
                                            {
                                                // No further boundary after the extension, so the
                                                // remainder is the last entry.
                                                tempwork = Start_WorkCheck;
                                                Start_WorkCheck = "";
                                            }
                                        }
                                        else
                                        {
                                            // The chunk contains field labels, so it stands as
                                            // this entry and Start_WorkCheck moves past it.
                                            Start_WorkCheck = Start_WorkCheck.Substring(tempIndex + mmindex, Start_WorkCheck.Length - tempIndex - mmindex);
                                        }
                                    }
                                    catch (Exception et)
                                    {
                                        // A Substring error during the split makes the remainder a
                                        // single final entry instead of ending the loop.
                                        tempwork = Start_WorkCheck;
                                        Start_WorkCheck = "";
                                    }
                                }
                                else
                                {
                                    tempwork = Start_WorkCheck;
                                    Start_WorkCheck = "";
                                }

                                // Date forms for this pass, in order: an open range with one dash,
                                // then with two. Failing both, a closed range with '-' or '—',
                                // then one with '--'. Months may follow the year after '.' or '/'.
                                rgxPhone = new Regex(@"[0-9]{4}[\.\/]{1}[0-9]{2}[ ]{0,1}\-[ ]{0,1}Now");
                                mPhone = rgxPhone.Match(tempwork);
                                gcPhone = mPhone.Groups;

                                if (gcPhone[0].Value == "")
                                {
                                    rgxPhone = new Regex(@"[0-9]{4}[\.\/]{1}[0-9]{2}[ ]{0,1}\-\-[ ]{0,1}Now");
                                    mPhone = rgxPhone.Match(tempwork);
                                    gcPhone = mPhone.Groups;
                                }

                                string getbase1 = "";
                                string getbase2 = "";
                                int BeginIndex = 0;
                                int EndIndex = 0;

                                if (gcPhone[0].Value == "")
                                {
                                    rgxPhone = new Regex(@"[0-9]{4}[\.\/]{1}[0-9]{2}[ ]{0,1}[\-—]{1}[ ]{0,1}[0-9]{4}[\.\/]{1}[0-9]{2}");
                                    mPhone = rgxPhone.Match(tempwork);
                                    gcPhone = mPhone.Groups;
                                    if (gcPhone[0].Value != "")
                                    {
                                        TWork_inst.strBegin = gcPhone[0].Value.Substring(0, 7);
                                        // With one dash the end month starts at character 8. With
                                        // '--' it starts at character 9, because positions 7 and 8
                                        // then hold the dashes.
                                        TWork_inst.strEnd = gcPhone[0].Value.Substring(8, gcPhone[0].Value.Length - 8);
                                        // getbase1 sets the company cut offset through its length:
                                        // 15 for a single-dash closed range, 16 for the '--' form
                                        // and 11 for an open range. Each is the length of that
                                        // form written without spaces.
                                        getbase1 = "2011.04-2011.04";
                                        BeginIndex = gcPhone[0].Index;
                                        leislist3.Add(new FlagItem(BeginIndex, getbase1));

                                        getbase2 = "-2011.04";
                                        EndIndex = tempwork.Substring(15, tempwork.Length - 15).IndexOf("-" + TWork_inst.strEnd);
                                        leislist3.Add(new FlagItem(EndIndex, getbase2));
                                    }
                                    else
                                    {
                                        rgxPhone = new Regex(@"[0-9]{4}[\.\/]{1}[0-9]{2}[ ]{0,1}\-\-[ ]{0,1}[0-9]{4}[\.\/]{1}[0-9]{2}");
                                        mPhone = rgxPhone.Match(tempwork);
                                        gcPhone = mPhone.Groups;
                                        if (gcPhone[0].Value != "")
                                        {
                                            TWork_inst.strBegin = gcPhone[0].Value.Substring(0, 7);
                                            TWork_inst.strEnd = gcPhone[0].Value.Substring(9, gcPhone[0].Value.Length - 9);
                                            getbase1 = "2011.04--2011.04";
                                            BeginIndex = gcPhone[0].Index;
                                            leislist3.Add(new FlagItem(BeginIndex, getbase1));

                                            getbase2 = "--2011.04";
                                            EndIndex = tempwork.Substring(15, tempwork.Length - 15).IndexOf("--" + TWork_inst.strEnd);
                                            leislist3.Add(new FlagItem(EndIndex, getbase2));
                                        }
                                    }
                                }
                                else
                                {
                                    // For an open range, strEnd is set to Now whether one or two
                                    // dashes came before it.
                                    TWork_inst.strBegin = gcPhone[0].Value.Substring(0, 7);
                                    TWork_inst.strEnd = "Now";
                                    getbase1 = "2011.04-Now";
                                    BeginIndex = gcPhone[0].Index;
                                    leislist3.Add(new FlagItem(BeginIndex, getbase1));

                                    getbase2 = "-Now";
                                    EndIndex = tempwork.Substring(10, tempwork.Length - 10).IndexOf(getbase2);
                                    leislist3.Add(new FlagItem(EndIndex, getbase2));
                                }

                                string getbase3 = "(1";
                                int index5 = baseinfo.GetMatchIndex(@"\([0-9]{1}", tempwork);

                                // When no '(' followed by a digit exists, a bare '(' becomes the
                                // marker. If that '(' opens one of the listed place names, index5
                                // becomes -1 instead, so the parenthesised location stays inside
                                // the company or title text rather than ending it.
                                if (index5 < 0)
                                {
                                    getbase3 = "(";
                                    index5 = tempwork.IndexOf(getbase3);
                                    if (index5 > 0)
                                    {
                                        if (tempwork.IndexOf("(中国") == index5 || tempwork.IndexOf("(北京") == index5 || tempwork.IndexOf("(上海") == index5
                                            || tempwork.IndexOf("(广州") == index5 || tempwork.IndexOf("(深圳") == index5
                                            || tempwork.IndexOf("(广东") == index5 || tempwork.IndexOf("(福建") == index5
                                            || tempwork.IndexOf("(浙江") == index5 || tempwork.IndexOf("(江苏") == index5)
                                        {
                                            index5 = -1;
                                        }
                                    }

                                }
                                leislist3.Add(new FlagItem(index5, getbase3));

                                string getbase4 = "Reporting To：";
                                int indextemp = tempwork.IndexOf(getbase4);
                                leislist3.Add(new FlagItem(indextemp, getbase4));

                                string getbase61 = "Subordinates Num：";
                                int indextemp2 = tempwork.IndexOf(getbase61);
                                leislist3.Add(new FlagItem(indextemp2, getbase61));

                                string getbase5 = "Area：";
                                int index2 = tempwork.IndexOf(getbase5);
                                leislist3.Add(new FlagItem(index2, getbase5));

                                string getbase6 = "Department：";
                                int index3 = tempwork.IndexOf(getbase6);
                                leislist3.Add(new FlagItem(index3, getbase6));

                                // 工作内容： is the alternative to 工作职责：. getbase7 is reassigned, so
                                // the marker records the form that was found.
                                string getbase7 = "工作职责：";
                                int index4 = tempwork.IndexOf(getbase7);
                                if (index4 < 0)
                                {
                                    getbase7 = "工作内容：";
                                    index4 = tempwork.IndexOf(getbase7);
                                }
                                leislist3.Add(new FlagItem(index4, getbase7));

                                string getbase8 = "工作业绩：";
                                int index6 = tempwork.IndexOf(getbase8);
                                leislist3.Add(new FlagItem(index6, getbase8));

                                string getbase9 = "Responsibilities & Achievement：";
                                int index9 = tempwork.IndexOf(getbase9);
                                leislist3.Add(new FlagItem(index9, getbase9));

                                // This pass adds boundary labels for company type, size (with a
                                // 'Size:' fallback), industry, description and 工作地点：. Company and
                                // title cuts therefore stop before any of them.
                                string getbase13 = "Type of Company：";
                                int index13 = tempwork.IndexOf(getbase13);
                                leislist3.Add(new FlagItem(index13, getbase13));

                                string getbase14 = "Company Size：";
                                int index14 = tempwork.IndexOf(getbase14);
                                if (index14 < 0)
                                {
                                    getbase14 = "Size:";
                                    index14 = tempwork.IndexOf(getbase14);
                                }
                                leislist3.Add(new FlagItem(index14, getbase14));

                                string getbase15 = "Industry：";
                                int index15 = tempwork.IndexOf(getbase15);
                                leislist3.Add(new FlagItem(index15, getbase15));

                                string getbase16 = "Description：";
                                int index16 = tempwork.IndexOf(getbase16);
                                leislist3.Add(new FlagItem(index16, getbase16));

                                string getbase17 = "工作地点：";
                                int index17 = tempwork.IndexOf(getbase17);
                                leislist3.Add(new FlagItem(index17, getbase17));

                                // The company is cut as in the first pass, then overridden by the
                                // HTML name when there is one. alComy[n - 1] is the current
                                // entry's name because n was incremented at the top of the
                                // iteration.
                                if (BeginIndex >= 0)
                                {
                                    int mmIndex = 1000000;
                                    foreach (FlagItem temp in leislist3)
                                    {
                                        if (temp.Index > BeginIndex && temp.Index < mmIndex)
                                        {
                                            mmIndex = temp.Index;
                                            string gettemp = temp.Value;
                                        }
                                    }

                                    // The same length guard as the first pass applies, and colons
                                    // are removed from the company text.
                                    if (mmIndex - BeginIndex - getbase1.Length < getTxt.Length)
                                    {
                                        TWork_inst.strCompany = tempwork.Substring(BeginIndex + getbase1.Length, mmIndex - BeginIndex - getbase1.Length).Replace("：", "").Replace(":", "");
                                    }
                                    if (alComy.Count > 0)
                                    {
                                        if (n > 0 && alComy.Count > (n - 1))
                                        {
                                            TWork_inst.strCompany = alComy[n - 1].ToString();
                                        }

                                    }
                                    // A '|' past position 0 splits company from title.
                                    // GetWorkInfoTitleIndex receives the full text first and
                                    // writes strTitle, and only then is the company cut before the
                                    // bar. Swapping these two steps would pass the shortened
                                    // company to the title lookup.
                                    if (TWork_inst.strCompany.IndexOf("|") > 0)
                                    {
                                        int myIndex = TWork_inst.strCompany.IndexOf("|");
                                        GetWorkInfoTitleIndex(TWork_inst.strCompany, ref TWork_inst.strTitle);
                                        TWork_inst.strCompany = TWork_inst.strCompany.Substring(0, myIndex);
                                    }
                                    // When the name is longer than five characters after trimming
                                    // and its second character is a space, the first two
                                    // characters are dropped, so 'a Abcdef' becomes 'Abcdef'.
                                    if (TWork_inst.strCompany.Trim().Length > 5 && TWork_inst.strCompany.Substring(1, 1) == " ")
                                    {
                                        TWork_inst.strCompany = TWork_inst.strCompany.Substring(2, TWork_inst.strCompany.Length - 2);
                                    }
                                }
                                if (index2 >= 0)
                                {
                                    int mmIndex = 1000000;
                                    foreach (FlagItem temp in leislist3)
                                    {
                                        if (temp.Index > index2 && temp.Index < mmIndex)
                                        {
                                            mmIndex = temp.Index;
                                            string gettemp = temp.Value;
                                        }
                                    }

                                    if (mmIndex - index2 - getbase5.Length < getTxt.Length)
                                    {
                                        TWork_inst.strCity = tempwork.Substring(index2 + getbase5.Length, mmIndex - index2 - getbase5.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                    }
                                }
                                // Title fallbacks in this pass allow '/' and spaces in the run and
                                // strip 'none' and 'one ' from results. In order, they end at
                                // 'Subordinates Num：', a monthly salary, 'Area：', 'Subordinates
                                // Num：' again, a salary again, the 人 form before 'Reporting To：',
                                // and finally the company name form.
                                if (EndIndex > 0)
                                {
                                    int mmIndex = 1000000;

                                    foreach (FlagItem temp in leislist3)
                                    {
                                        if (temp.Index > EndIndex && temp.Index < mmIndex)
                                        {
                                            mmIndex = temp.Index;
                                            string gettemp = temp.Value;
                                        }
                                    }

                                    if (mmIndex - EndIndex - getbase2.Length < getTxt.Length)
                                    {
                                        // With an end marker found, the title is read from just
                                        // after it. The 'begin-end' text and any 4 to 6 digit
                                        // salary are removed.
                                        TWork_inst.strTitle = tempwork.Substring(EndIndex + getbase2.Length, mmIndex - EndIndex - getbase2.Length).Replace(TWork_inst.strBegin + "-" + TWork_inst.strEnd, "");

                                        TWork_inst.strTitle = Regex.Replace(TWork_inst.strTitle, @"[0-9]{4,6}CNY/Month", "");
                                    }
                                }
                                else
                                {
                                    // This pattern has no 人 prefix. The first character of the
                                    // trimmed match is still removed unless the run starts with 人力
                                    // or 人事.
                                    rgxPhone = new Regex(@"[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9\/ ]{2,30}Subordinates Num：");
                                    mPhone = rgxPhone.Match(tempwork);
                                    gcPhone = mPhone.Groups;
                                    if (gcPhone[0].Value != "")
                                    {
                                        string temp = gcPhone[0].Value.Trim();
                                        if (temp.IndexOf("人力") != 0 && temp.IndexOf("人事") != 0)
                                        {
                                            temp = temp.Substring(1, temp.Length - 1);
                                        }
                                        temp = temp.Replace("Subordinates Num：", "").Replace("以上", "");
                                        TWork_inst.strTitle = temp;
                                    }
                                    else
                                    {
                                        rgxPhone = new Regex(@"[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9\/ ]{2,30}[0-9]+CNY\/Month");
                                        mPhone = rgxPhone.Match(tempwork);
                                        gcPhone = mPhone.Groups;
                                        if (gcPhone[0].Value != "")
                                        {
                                            string temp = gcPhone[0].Value.Trim();
                                            if (temp.IndexOf("人力") != 0 && temp.IndexOf("人事") != 0)
                                            {
                                                temp = temp.Substring(1, temp.Length - 1);
                                            }
                                            TWork_inst.strTitle = Regex.Replace(temp, @"[0-9]+CNY\/Month", "").Replace("以上", "").Replace("none", "").Replace("one ", "");
                                        }
                                        else
                                        {
                                            //工作地点
                                            if (TWork_inst.strTitle.Trim() == "")
                                            {
                                                rgxPhone = new Regex(@"[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9\/ ]{2,30}Area：");
                                                mPhone = rgxPhone.Match(tempwork);
                                                gcPhone = mPhone.Groups;
                                                if (gcPhone[0].Value != "")
                                                {
                                                    string temp = gcPhone[0].Value.Trim();

                                                    temp = temp.Replace("Area：", "").Replace("none", "").Replace("one ", "");

                                                    TWork_inst.strTitle = temp;
                                                }
                                            }

                                            if (TWork_inst.strTitle.Trim() == "")
                                            {
                                                rgxPhone = new Regex(@"[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9\/ ]{2,30}Subordinates Num：");
                                                mPhone = rgxPhone.Match(tempwork);
                                                gcPhone = mPhone.Groups;
                                                if (gcPhone[0].Value != "")
                                                {
                                                    string temp = gcPhone[0].Value.Trim();

                                                    temp = temp.Replace("Subordinates Num：", "").Replace("none", "").Replace("one ", "");

                                                    TWork_inst.strTitle = temp;
                                                }
                                            }
                                            if (TWork_inst.strTitle.Trim() == "")
                                            {
                                                rgxPhone = new Regex(@"[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9\/ ]{2,30}[0-9]+CNY\/Month");
                                                mPhone = rgxPhone.Match(tempwork);
                                                gcPhone = mPhone.Groups;
                                                if (gcPhone[0].Value != "")
                                                {
                                                    string temp = gcPhone[0].Value.Trim();

                                                    TWork_inst.strTitle = temp;
                                                    TWork_inst.strTitle = Regex.Replace(TWork_inst.strTitle, @"[0-9]+CNY\/Month", "").Replace("none", "").Replace("one ", "");
                                                }

                                            }
                                            if (TWork_inst.strTitle.Trim() == "")
                                            {
                                                rgxPhone = new Regex(@"人[以]{0,1}[上]{0,1}[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}Reporting To：");
                                                mPhone = rgxPhone.Match(tempwork);
                                                gcPhone = mPhone.Groups;
                                                if (gcPhone[0].Value != "")
                                                {
                                                    string temp = gcPhone[0].Value.Trim();
                                                    if (temp.IndexOf("人力") != 0 && temp.IndexOf("人事") != 0)
                                                    {
                                                        temp = temp.Substring(1, temp.Length - 1);
                                                    }
                                                    temp = temp.Replace("Reporting To：", "").Replace("以上", "").Replace("none", "").Replace("one ", "");
                                                    TWork_inst.strTitle = temp;
                                                }
                                            }

                                            if (TWork_inst.strTitle.Trim() == "" && TWork_inst.strCompany.Trim() != "")
                                            {
                                                // Last guess in this chain: the company name,
                                                // escaped for the pattern, followed by 2 to 30
                                                // characters and '-Area：'. The match still begins
                                                // with the company text; only '-Area：' and every 公司
                                                // are deleted from it.
                                                rgxPhone = new Regex(Regex.Escape(TWork_inst.strCompany.Trim()) + @"[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9 ]{2,30}\-Area：");
                                                mPhone = rgxPhone.Match(tempwork);
                                                gcPhone = mPhone.Groups;
                                                if (gcPhone[0].Value != "")
                                                {
                                                    string temp = gcPhone[0].Value.Trim();

                                                    temp = temp.Replace("-Area：", "").Replace("公司", "");

                                                    TWork_inst.strTitle = temp;
                                                }
                                            }
                                        }
                                    }
                                }

                                // GetWorkInfoTitleIndex is tried on the whole entry text before
                                // the industry-prefix patterns.
                                if (TWork_inst.strTitle.Trim() == "")
                                {
                                    GetWorkInfoTitleIndex(tempwork, ref TWork_inst.strTitle);
                                }

                                if (TWork_inst.strTitle.Trim() == "")
                                {
                                    foreach (string getstrtemp in GetLiepinCVIndustry())
                                    {
                                        // Industry prefixes are tried first after a 公司行业： label
                                        // and then on their own. In each loop, the first prefix
                                        // that matches wins and is removed from the title,
                                        // together with 'none' and any labels caught in the run.
                                        rgxPhone = new Regex("公司行业：" + getstrtemp + @"[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}：");
                                        mPhone = rgxPhone.Match(tempwork);
                                        gcPhone = mPhone.Groups;
                                        if (gcPhone[0].Value != "")
                                        {
                                            TWork_inst.strTitle = gcPhone[0].Value.Trim().Replace("公司行业：", "").Replace("工作地点：", "").Replace("Reporting To：", "").Replace("Subordinates Num：", "").Replace("Area：", "").Replace("Responsibilities & Achievement：", "").Replace(getstrtemp, "").Replace("none", "");
                                            break;
                                        }
                                    }
                                }

                                if (TWork_inst.strTitle.Trim() == "")
                                {
                                    foreach (string getstrtemp in GetLiepinCVIndustry())
                                    {
                                        rgxPhone = new Regex(getstrtemp + @"[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}：");
                                        mPhone = rgxPhone.Match(tempwork);
                                        gcPhone = mPhone.Groups;
                                        if (gcPhone[0].Value != "")
                                        {
                                            TWork_inst.strTitle = gcPhone[0].Value.Trim().Replace("工作地点：", "").Replace("Reporting To：", "").Replace("Subordinates Num：", "").Replace("Area：", "").Replace("Responsibilities & Achievement：", "").Replace(getstrtemp, "").Replace("none", "");
                                            break;
                                        }
                                    }
                                }

                                // The final fallbacks mirror the first pass, but also strip 工作地点：
                                // and allow an optional dash before 'Area：'.
                                if (TWork_inst.strTitle.Trim() == "")
                                {
                                    rgxPhone = new Regex(@"[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}Reporting To：");
                                    mPhone = rgxPhone.Match(tempwork);
                                    gcPhone = mPhone.Groups;
                                    if (gcPhone[0].Value != "")
                                    {
                                        TWork_inst.strTitle = gcPhone[0].Value.Trim().Replace("工作地点：", "").Replace("Reporting To：", "").Replace("Subordinates Num：", "").Replace("Area：", "").Replace("Responsibilities & Achievement：", "");
                                    }
                                    if (TWork_inst.strTitle.Trim() == "")
                                    {
                                        rgxPhone = new Regex(@"[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}Subordinates Num：");
                                        mPhone = rgxPhone.Match(tempwork);
                                        gcPhone = mPhone.Groups;
                                        if (gcPhone[0].Value != "")
                                        {
                                            TWork_inst.strTitle = gcPhone[0].Value.Trim().Replace("工作地点：", "").Replace("Reporting To：", "").Replace("Subordinates Num：", "").Replace("Area：", "").Replace("Responsibilities & Achievement：", "");
                                        }
                                    }
                                    if (TWork_inst.strTitle.Trim() == "")
                                    {
                                        rgxPhone = new Regex(@"[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}[\-]{0,1}Area：");
                                        mPhone = rgxPhone.Match(tempwork);
                                        gcPhone = mPhone.Groups;
                                        if (gcPhone[0].Value != "")
                                        {
                                            TWork_inst.strTitle = gcPhone[0].Value.Trim().Replace("工作地点：", "").Replace("Reporting To：", "").Replace("Subordinates Num：", "").Replace("Area：", "").Replace("Responsibilities & Achievement：", "");
                                        }
                                    }
                                    if (TWork_inst.strTitle.Trim() == "")
                                    {
                                        rgxPhone = new Regex(@"[\u4e00-\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40} Department：");
                                        mPhone = rgxPhone.Match(tempwork);
                                        gcPhone = mPhone.Groups;
                                        if (gcPhone[0].Value != "")
                                        {
                                            TWork_inst.strTitle = gcPhone[0].Value.Trim().Replace("工作地点：", "").Replace("Reporting To：", "").Replace("Subordinates Num：", "").Replace("Area：", "").Replace("Responsibilities & Achievement：", "").Replace("Department：", "");
                                        }
                                    }
                                }

                                // The detail start uses the same label priority as the first pass,
                                // where index4 may point at 工作内容： instead of 工作职责：.
                                if (index4 > 0)
                                {
                                    TWork_inst.strDetail = tempwork.Substring(index4, tempwork.Length - index4).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("Responsibilities & Achievement：", "\r\nResponsibilities & Achievement：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、")
                                        .Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                }
                                else if (indextemp > 0)
                                {
                                    TWork_inst.strDetail = tempwork.Substring(indextemp, tempwork.Length - indextemp).Replace("。", "。\r\n").Replace("；", "；\r\n")
                                        .Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：")
                                        .Replace("Responsibilities & Achievement：", "\r\nResponsibilities & Achievement：")
                                        .Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：")
                                        .Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                }
                                else if (indextemp2 > 0)
                                {
                                    TWork_inst.strDetail = tempwork.Substring(indextemp2, tempwork.Length - indextemp2).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("Responsibilities & Achievement：", "\r\nResponsibilities & Achievement：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                }
                                else if (index2 > 0)
                                {
                                    TWork_inst.strDetail = tempwork.Substring(index2, tempwork.Length - index2).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("Responsibilities & Achievement：", "\r\nResponsibilities & Achievement：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                }
                                else if (index9 > 0)
                                {
                                    TWork_inst.strDetail = tempwork.Substring(index9, tempwork.Length - index9).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("Responsibilities & Achievement：", "\r\nResponsibilities & Achievement：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                }

                                // In this pass 主要业绩： also starts its own line.
                                if (TWork_inst.strDetail.Trim() != "")
                                {
                                    TWork_inst.strDetail = TWork_inst.strDetail.Replace("主要业绩：", "\r\n主要业绩：");
                                }

                                if (TWork_inst.strCompany.Trim() != "" || TWork_inst.strTitle.Trim() != "")
                                {
                                    if (TWork_inst.strTitle.Trim() != "")
                                    {
                                        // If 公司 appears after the title's first character and more
                                        // than three characters before its end, the title keeps
                                        // only what follows the last 公司. Example: in the
                                        // nine-character 'ABC公司销售经理', 公司 is at 3, 3 < 6, so the
                                        // title becomes '销售经理'.
                                        int indexnow = TWork_inst.strTitle.LastIndexOf("公司");
                                        if (indexnow > 0 && indexnow < TWork_inst.strTitle.Length - 3)
                                        {
                                            TWork_inst.strTitle = TWork_inst.strTitle.Substring(indexnow + 2, TWork_inst.strTitle.Length - indexnow - 2);
                                        }

                                        // The title is removed from the company before dashes are
                                        // stripped from the title, so the removal matches the
                                        // title as it appears inside the company text.
                                        if (TWork_inst.strCompany.Trim() != "")
                                        {
                                            TWork_inst.strCompany = TWork_inst.strCompany.Replace(TWork_inst.strTitle, "");
                                            TWork_inst.strTitle = TWork_inst.strTitle.Replace("-", "");
                                        }
                                    }

                                    if (TWork_inst.strDetail.Trim() != "")
                                    {
                                        // A break is added after every '.', and breaks right after
                                        // the numbers 1 to 14 are then undone so numbered items
                                        // stay whole. 'done.2.Next' becomes 'done.\r\n2.Next'.
                                        TWork_inst.strDetail = TWork_inst.strDetail
                                            .Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。")
                                            .Replace("工作职责及业绩：", "\r\n工作职责及业绩：\r\n")
                                            .Replace(".", ".\r\n")
                                            .Replace("1.\r\n", "1.")
                                            .Replace("2.\r\n", "2.")
                                            .Replace("3.\r\n", "3.")
                                            .Replace("4.\r\n", "4.")
                                            .Replace("5.\r\n", "5.")
                                            .Replace("6.\r\n", "6.")
                                            .Replace("7.\r\n", "7.")
                                            .Replace("8.\r\n", "8.")
                                            .Replace("9.\r\n", "9.")
                                            .Replace("10.\r\n", "10.")
                                            .Replace("11.\r\n", "11.")
                                            .Replace("12.\r\n", "12.")
                                            .Replace("13.\r\n", "13.")
                                            .Replace("14.\r\n", "14.")
                                            .Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    }
                                    alWork.Add(TWork_inst);
                                }

                                // Emptying Start_WorkCheck during the split ends the loop after
                                // this entry.
                                if (Start_WorkCheck == "")
                                {
                                    break;
                                }
                            }
                            catch (Exception et)
                            {
                                // Any error inside an iteration stops the loop, and the entries
                                // already in alWork are kept.
                                break;
                            }
                        }
                    }
                    catch (Exception et)
                    {
                    }
                }


                // If every entry's title is just 'Now' or a two-digit month from 01 to 12, those
                // entries are discarded. They are replaced by at most one entry built from a wider
                // pattern over getTxt.
                if (alWork.Count > 0)
                {
                    int alWorknum = 0;
                    foreach (TWork tempinfo in alWork)
                    {
                        if (tempinfo.strTitle.Trim() == "Now" || tempinfo.strTitle.Trim() == "01" || tempinfo.strTitle.Trim() == "02"
                            || tempinfo.strTitle.Trim() == "03" || tempinfo.strTitle.Trim() == "04" || tempinfo.strTitle.Trim() == "05"
                            || tempinfo.strTitle.Trim() == "06" || tempinfo.strTitle.Trim() == "07" || tempinfo.strTitle.Trim() == "08"
                            || tempinfo.strTitle.Trim() == "09" || tempinfo.strTitle.Trim() == "10" || tempinfo.strTitle.Trim() == "11"
                            || tempinfo.strTitle.Trim() == "12")
                        {
                            alWorknum  = alWorknum  + 1;
                        }
                    }
                    if (alWork.Count == alWorknum )
                    {
                        alWork = new ArrayList();
                        // The heading must be followed somewhere by two open ranges ending in Now.
                        // '.+' is greedy, so the match runs to the last such range before a line
                        // break, since '.' does not cross one.
                        Regex rPhone = new Regex(@"Work Experience.+[0-9]{4}\.[0-9]{2}\-Now.+[0-9]{4}\.[0-9]{2}\-Now");
                        Match mPhone = rPhone.Match(getTxt);
                        GroupCollection gcPhone = mPhone.Groups;

                        if (gcPhone[0].Value != "")
                        {
                            int myTempIndex = gcPhone[0].Index;
                            TWork TWork_inst = new TWork();

                            string strTemp = gcPhone[0].Value;
                            // The company is the match text before its first '2' character, with
                            // the heading removed.
                            int index = strTemp.IndexOf("2");

                            if (index > 0)
                            {
                                TWork_inst.strCompany = strTemp.Substring(0, index).Replace("Work Experience", "");
                            }

                            // strBegin is the first open range's start month, and strEnd is Now.
                            rPhone = new Regex(@"[0-9]{4}\.[0-9]{2}\-Now");
                            mPhone = rPhone.Match(strTemp);
                            gcPhone = mPhone.Groups;

                            if (gcPhone[0].Value != "")
                            {
                                TWork_inst.strBegin = gcPhone[0].Value.Replace("-Now", "");
                                TWork_inst.strEnd = "Now";
                            }

                            // The title is what remains of the match after deleting the company,
                            // the start month, 'Now', the heading and all dashes. Replace removes
                            // every occurrence of each, not just the first.
                            TWork_inst.strTitle = strTemp.Replace(TWork_inst.strCompany, "").Replace(TWork_inst.strBegin,"").Replace(TWork_inst.strEnd, "").Replace("Work Experience", "").Replace("-", ""); 

                            rPhone = new Regex(@"[0-9]{4}\.[0-9]{2}\-[0-9]{4}\.[0-9]{2}.+[0-9]{4}\.[0-9]{2}\-[0-9]{4}\.[0-9]{2}");
                            // The next closed-range pair is searched in getTxt from twenty
                            // characters past the match start. Its position in that shortened text
                            // becomes the detail length, counted from myTempIndex.
                            mPhone = rPhone.Match(getTxt.Substring(myTempIndex + 20, getTxt.Length - myTempIndex - 20));
                            gcPhone = mPhone.Groups;

                            if (gcPhone[0].Value != "")
                            {
                                TWork_inst.strDetail = getTxt.Substring(myTempIndex, gcPhone[0].Index);
                            }

                            if (TWork_inst.strDetail.Trim() != "")
                            {
                                TWork_inst.strDetail = TWork_inst.strDetail
                                    .Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。")
                                    .Replace("工作职责及业绩：", "\r\n工作职责及业绩：").
                                    Replace(".", ".\r\n")
                                            .Replace("1.\r\n", "1.")
                                            .Replace("2.\r\n", "2.")
                                            .Replace("3.\r\n", "3.")
                                            .Replace("4.\r\n", "4.")
                                            .Replace("5.\r\n", "5.")
                                            .Replace("6.\r\n", "6.")
                                            .Replace("7.\r\n", "7.")
                                            .Replace("8.\r\n", "8.")
                                            .Replace("9.\r\n", "9.")
                                            .Replace("10.\r\n", "10.")
                                            .Replace("11.\r\n", "11.")
                                            .Replace("12.\r\n", "12.")
                                            .Replace("13.\r\n", "13.")
                                            .Replace("14.\r\n", "14.")
                                            .Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");



                            }

                            alWork.Add(TWork_inst);
                        }
                        else
                        {
                            rPhone = new Regex(@"Work Experience.+[0-9]{4}\.[0-9]{2}\-[0-9]{4}\.[0-9]{2}.+[0-9]{4}\.[0-9]{2}\-[0-9]{4}\.[0-9]{2}");
                            mPhone = rPhone.Match(getTxt);
                            gcPhone = mPhone.Groups;
                        }
                    }
                }

                // Education section: myOutlook_Educational becomes the formatted text for PA0110,
                // and tempExperiment keeps an unformatted copy for structured parsing.
                string myOutlook_Educational = "";

                string tempExperiment = "";

                try
                {
                    // The heading must lie past position 0. The section ends at the nearest later
                    // label in leislist, which includes Project Experience, Self-evaluation and
                    // Language Ability among others.
                    if (intEducationalExperience > 0)
                    {
                        int mmindex = 1000000;
                        foreach (FlagItem temp in leislist)
                        {
                            if (temp.Index > intEducationalExperience && temp.Index < mmindex)
                            {
                                mmindex = temp.Index;
                                string gettemp = temp.Value;
                            }
                        }

                        // As with other fields, an mmindex left at 1000000 fails this guard for
                        // ordinary text lengths. An education heading with no marker after it
                        // therefore leaves the section empty.
                        if (mmindex - intEducationalExperience - EducationalStr.Length < getTxt.Length)
                        {
                            // Any repeat of the heading inside the section is removed, with or
                            // without a colon.
                            myOutlook_Educational = getTxt.Substring(intEducationalExperience + EducationalStr.Length, mmindex - intEducationalExperience - EducationalStr.Length).Replace("Educational Experience：","").Replace("Educational Experience", "");

                            // The copy is taken before the formatting below, so
                            // GetEducationalExperienceForLiepin receives the text without the
                            // inserted breaks and tabs.
                            tempExperiment = myOutlook_Educational;
                            // Each full-time flag ends a line, each specialty starts a new line,
                            // and degree and full-time values are set off by tabs.
                            myOutlook_Educational = myOutlook_Educational.Replace("Full-time：Yes", "Full-time：Yes\r\n").Replace("Full-time：No", "Full-time：No\r\n");
                            myOutlook_Educational = myOutlook_Educational.Replace("Specialty：", "\r\nSpecialty：").Replace("Degree：", "\tDegree：").Replace("Full-time：", "\tFull-time：");

                            PA0110 = myOutlook_Educational;
                        }

                    }

                    // The structured parse runs only when an education section was cut.
                    // alEducation is read right after it, and if it holds entries, PA0110 is
                    // rebuilt from them, discarding the formatted text above.
                    if (tempExperiment.Trim() != "")
                    {
                        GetEducationalExperienceForLiepin(tempExperiment, 0, false, "");
                    }
                    if (alEducation.Count > 0)
                    {
                        PA0110 = "";
                        foreach (TWork tempinfo in alEducation)
                        {
                            // Each education entry becomes 'begin--end', then company, department
                            // and title separated by tabs, then the detail on its own line,
                            // followed by a blank line.
                            PA0110 += tempinfo.strBegin + "--" + tempinfo.strEnd + "\t" + tempinfo.strCompany + "\t" + tempinfo.strDept + "\t" + tempinfo.strTitle + "\r\n" + tempinfo.strDetail + "\r\n\r\n";
                        }
                    }
                }
                catch (Exception et)
                {

                }

                try
                {
                    // Project section: cut the same way as education, reformatted with line
                    // breaks, and stored in PPX1.
                    if (intProjectExperience > 0)
                    {
                        int mmindex = 1000000;
                        foreach (FlagItem temp in leislist)
                        {
                            if (temp.Index > intProjectExperience && temp.Index < mmindex &&
                                temp.Value != "手机" && temp.Value != "公司："
                               && temp.Value != "项目职务：" && temp.Value != "所在公司："
                               && temp.Value != "项目简介：" && temp.Value != "项目职责："
                               && temp.Value != "项目业绩：" && temp.Value != "职务：")
                            {
                                mmindex = temp.Index;
                                string gettemp = temp.Value;
                            }
                        }

                        if (mmindex - intProjectExperience - ProjectExperienceStr.Length < getTxt.Length)
                        {
                            // The section is taken after the heading's length, and any further
                            // occurrence of the heading inside it is deleted.
                            ProjectExperienceStrbak = getTxt.Substring(intProjectExperience + ProjectExperienceStr.Length, mmindex - intProjectExperience - ProjectExperienceStr.Length);

                            ProjectExperienceStrbak = ProjectExperienceStrbak.Replace("Project Experience", "");

                            // Breaks go before the 项目 labels and after sentence marks. The break
                            // after '.' is then undone after the numbers 1 to 14 and after a
                            // lowercase 'co.', so numbered items and that abbreviation stay on one
                            // line. Doubled breaks are collapsed twice.
                            ProjectExperienceStrbak = ProjectExperienceStrbak.Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：")
                                .Replace("工作任务：", "工作任务：\r\n")
                                .Replace("。", "。\r\n").Replace("；", "；\r\n")
                                .Replace(".", ".\r\n")
                                .Replace("1.\r\n", "1.")
                                .Replace("2.\r\n", "2.")
                                .Replace("3.\r\n", "3.")
                                .Replace("4.\r\n", "4.")
                                .Replace("5.\r\n", "5.")
                                .Replace("6.\r\n", "6.")
                                .Replace("7.\r\n", "7.")
                                .Replace("8.\r\n", "8.")
                                .Replace("9.\r\n", "9.")
                                .Replace("10.\r\n", "10.")
                                .Replace("11.\r\n", "11.")
                                .Replace("12.\r\n", "12.")
                                .Replace("13.\r\n", "13.")
                                .Replace("14.\r\n", "14.")
                                .Replace("co.\r\n", "co.")
                                .Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");

                            PPX1 = ProjectExperienceStrbak;

                        }
                    }

                }
                catch (Exception et)
                {
                }

                //提取工作起止时间部分

                GetWorkBeginEndDateForLiePin(getTxt, ref WorkBegin1, ref WorkEnd1);

                //提取姓名部分
                string usernamejob = "";

                // Name: the text between the label and the nearest following label, with colons
                // and 性别男 or 性别女 removed. This guard also requires a positive length, so a label
                // immediately followed by another gives an empty name.
                if (nameindex >= 0)
                {              
                    int mmIndex = 1000000;
                    foreach (FlagItem temp in leislist)
                    {
                        if (temp.Index > nameindex && temp.Index < mmIndex)
                        {
                            mmIndex = temp.Index;
                            string gettemp = temp.Value;
                        }
                    }

                    if (mmIndex - nameindex - namestr.Length < getTxt.Length && mmIndex - nameindex - namestr.Length > 0)
                    {
                        usernamejob = getTxt.Substring(nameindex + namestr.Length, mmIndex - nameindex - namestr.Length).Replace("：", "").Replace(":", "").Replace("性别男", "").Replace("性别女", "");
                    }
                }
                // GetNameIndex is consulted only when the label cut gave nothing or only spaces.
                if (usernamejob.Trim() == "")
                {
                    GetNameIndex(getTxt, ref usernamejob, "");                   
                }
                // PPYDM is set only when a name was found; otherwise it keeps its previous value.
                if (usernamejob.Trim() != "")
                {
                    PPYDM = GetBaseInfo.Convert(usernamejob, false);
                }

                //提取性别

                string jobsex = "";

                // Gender uses > 0, so a label at the very start of getTxt is ignored. The value is
                // the raw text up to the next label, with colons removed.
                if (Genderindex > 0)
                {
                    int mmIndex = 1000000;
                    foreach (FlagItem temp in leislist)
                    {
                        if (temp.Index > Genderindex && temp.Index < mmIndex)
                        {
                            mmIndex = temp.Index;
                            string gettemp = temp.Value;
                        }
                    }

                    if (mmIndex - Genderindex - Genderstr.Length < getTxt.Length)
                    {
                        jobsex = getTxt.Substring(Genderindex + Genderstr.Length, mmIndex - Genderindex - Genderstr.Length).Replace("：", "").Replace(":", "");
                    }
                }

                string user_email = "";

                // getEmail's result is lowercased, and everything up to and including the first
                // label found is cut off. The labels are tried in the order 电子邮件, email, e-mail,
                // and only one is removed.
                user_email = baseinfo.getEmail(getTxt).ToString();

                if (user_email != "")
                {
                    user_email = user_email.ToLower();
                    if (user_email.IndexOf("电子邮件") >= 0)
                    {
                        int myIndex = user_email.IndexOf("电子邮件");
                        user_email = user_email.Substring(myIndex + 4, user_email.Length - myIndex - 4);
                    }
                    else if (user_email.IndexOf("email") >= 0)
                    {
                        int myIndex = user_email.IndexOf("email");
                        user_email = user_email.Substring(myIndex + 5, user_email.Length - myIndex - 5);
                    }
                    else if (user_email.IndexOf("e-mail") >= 0)
                    {
                        int myIndex = user_email.IndexOf("e-mail");
                        user_email = user_email.Substring(myIndex + 6, user_email.Length - myIndex - 6);
                    }
                }
                //添加更为强大的Email解析
                if (user_email.Length > 80)
                {
                    // A result longer than 80 characters is replaced by getEmailFor51job's result
                    // over the whole text. If that is also longer than 80 characters, the email is
                    // left empty.
                    user_email = baseinfo.getEmailFor51job(getTxt);
                    if (user_email.Length > 80)
                    {
                        user_email = "";
                    }
                }


                // PannualSalaryTemp is local. PannualSalary changes only when a numeric CNY/Month
                // amount follows 目前薪资：, and it then overrides any value set by the work passes.
                // Example: 20000CNY/Month gives 20000 * 12 / 10000 = 24.
                string PannualSalaryTemp = "0";

                if (indPannulsalary > 0)
                {
                    int mmIndex = 1000000;
                    foreach (FlagItem temp in leislist)
                    {
                        if (temp.Index > indPannulsalary && temp.Index < mmIndex && temp.Value != "手机")
                        {
                            mmIndex = temp.Index;
                            string gettemp = temp.Value;
                        }
                    }

                    if (mmIndex - indPannulsalary - Genderstr.Length < getTxt.Length)
                    {
                        PannualSalaryTemp = getTxt.Substring(indPannulsalary + strPannulsalary.Length, mmIndex - indPannulsalary - strPannulsalary.Length).Replace("：", "").Replace(":", ""); ;
                    }

                    // The unit must follow at least one character, and the text before it is
                    // converted only if IsNum accepts it.
                    if (PannualSalaryTemp.IndexOf("CNY/Month") > 0)
                    {
                        PannualSalaryTemp = PannualSalaryTemp.Substring(0, PannualSalaryTemp.IndexOf("CNY/Month"));
                        if (GetBaseInfo.IsNum(PannualSalaryTemp))
                        {
                            PannualSalaryTemp = Convert.ToString(int.Parse(PannualSalaryTemp) * 12 / 10000);
                            PannualSalary = PannualSalaryTemp;
                        }
                    }
                }



                string phone51jobys = "";
                try
                {
                    phone51jobys = GetphoneZhaoPin1(getTxt);
                    if (phone51jobys.Trim() == "")
                    {
                        if (nameindex > 0)
                        {
                            phone51jobys = Getphone51job(getTxt.Substring(nameindex, getTxt.Length - nameindex));
                        }
                        if (phone51jobys.Trim() == "")
                        {
                            phone51jobys = Getphone51job(getTxt);
                        }
                    }
                }
                catch (Exception)
                {
                }

                phone51jobys = System.Text.RegularExpressions.Regex.Replace(phone51jobys, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                phone51jobys = "";

                // Mobile number lookups, each tried only while the number is still empty. First
                // 'Cell/Telephone：' with a full-width colon and an 11-digit number starting with
                // 1. Then '联系电话：' in the same form. Finally 'Cell/Telephone:' with an ASCII colon
                // and any 11 digits, searched in oldgetTxt instead of getTxt.
                if (phone51jobys == "")
                {
                    Regex rAget = new Regex(@"Cell/Telephone：1[0-9]{10}");
                    Match mAget = rAget.Match(getTxt);
                    GroupCollection gcAget = mAget.Groups;

                    if (gcAget[0].Value != "")
                    {
                        phone51jobys = gcAget[0].Value.Trim().Replace("Cell/Telephone：", "");
                    }
                }

                if (phone51jobys == "")
                {
                    Regex rAget = new Regex(@"联系电话：1[0-9]{10}");
                    Match mAget = rAget.Match(getTxt);
                    GroupCollection gcAget = mAget.Groups;

                    if (gcAget[0].Value != "")
                    {
                        phone51jobys = gcAget[0].Value.Trim().Replace("联系电话：", "");
                    }
                }


                if (phone51jobys.Trim() == "")
                {
                    Regex rPhone = new Regex(@"Cell\/Telephone\:[0-9]{11}");
                    Match mPhone = rPhone.Match(oldgetTxt);
                    GroupCollection gcPhone = mPhone.Groups;

                    if (gcPhone[0].Value != "")
                    {
                        phone51jobys = gcPhone[0].Value.Trim().Replace("Cell/Telephone:", "");
                    }
                }


                string jobAge = "";

                // Age is the raw text after its label up to the next label. It is turned into a
                // birth year at the end only if it is numeric.
                if (ageindex > 0)
                {
                    int mmIndex = 1000000;
                    foreach (FlagItem temp in leislist)
                    {
                        if (temp.Index > ageindex && temp.Index < mmIndex)
                        {
                            mmIndex = temp.Index;
                            string gettemp = temp.Value;
                        }
                    }

                    if (mmIndex - ageindex - Agestr.Length < getTxt.Length)
                    {
                        jobAge = getTxt.Substring(ageindex + Agestr.Length, mmIndex - ageindex - Agestr.Length).Replace("：", "").Replace(":", "");
                    }
                }

                string jobxueli = "";

                // The education level comes from the 'Education：' label, not 教育程度：, although both
                // labels bound other fields.
                if (indEducation > 0)
                {
                    int mmIndex = 1000000;
                    foreach (FlagItem temp in leislist)
                    {
                        if (temp.Index > indEducation && temp.Index < mmIndex)
                        {
                            mmIndex = temp.Index;
                            string gettemp = temp.Value;
                        }
                    }

                    if (mmIndex - indEducation - strEducationStr.Length < getTxt.Length)
                    {
                        jobxueli = getTxt.Substring(indEducation + strEducationStr.Length, mmIndex - indEducation - strEducationStr.Length).Replace("：", "").Replace(":", "");
                    }
                }

                string jobcity = "";

                // City: the text after the Present Locus label up to the next label. Four English
                // city names are mapped to Chinese, checked case-insensitively in a fixed order,
                // and the first name contained in the text wins.
                if (nowsiteindex > 0)
                {
                    int mmIndex = 1000000;
                    foreach (FlagItem temp in leislist)
                    {
                        if (temp.Index > nowsiteindex && temp.Index < mmIndex)
                        {
                            mmIndex = temp.Index;
                            string gettemp = temp.Value;
                        }
                    }

                    if (mmIndex - nowsiteindex - nowsitestr.Length < getTxt.Length)
                    {
                        jobcity = getTxt.Substring(nowsiteindex + nowsitestr.Length, mmIndex - nowsiteindex - nowsitestr.Length).Replace("：", "").Replace(":", "");
                        if (jobcity.Trim().ToLower().IndexOf("shanghai") >= 0)
                        {
                            jobcity = "上海";
                        }
                        else if (jobcity.Trim().ToLower().IndexOf("beijing") >= 0)
                        {
                            jobcity = "北京";
                        }
                        else if (jobcity.Trim().ToLower().IndexOf("shenzhen") >= 0)
                        {
                            jobcity = "深圳";
                        }
                        else if (jobcity.Trim().ToLower().IndexOf("guangzhou") >= 0)
                        {
                            jobcity = "广州";
                        }
                    }
                }

                // If no city was found, the first two Chinese characters after 工作地点： anywhere in
                // getTxt are used.
                if (jobcity.Trim() == "")
                {
                    Regex rPhone = new Regex(@"工作地点：[\u4e00-\u9fa5]{2}");
                    Match mPhone = rPhone.Match(getTxt);
                    GroupCollection gcPhone = mPhone.Groups;

                    if (gcPhone[0].Value != "")
                    {
                        jobcity = gcPhone[0].Value.Trim().Replace("工作地点：", "");
                    }
                }

                if (Servicesindex > 0)
                {
                    int mmIndex = 1000000;
                    foreach (FlagItem temp in leislist)
                    {
                        if (temp.Index > Servicesindex && temp.Index < mmIndex)
                        {
                            mmIndex = temp.Index;
                            string gettemp = temp.Value;
                        }
                    }

                    if (mmIndex - Servicesindex - Servicesstr.Length < getTxt.Length)
                    {
                        string jobgzjy = getTxt.Substring(Servicesindex + Servicesstr.Length, mmIndex - Servicesindex - Servicesstr.Length).Replace("：", "").Replace(":", "");
                    }
                }

                string jobCPA105 = "";

                // Industry, current company and current position each take the text after their
                // label up to the next label, with colons removed. They end up in PA0203, PF4 and
                // PA0206.
                if (Industryindex > 0)
                {
                    int mmIndex = 1000000;
                    foreach (FlagItem temp in leislist)
                    {
                        if (temp.Index > Industryindex && temp.Index < mmIndex)
                        {
                            mmIndex = temp.Index;
                            string gettemp = temp.Value;
                        }
                    }

                    if (mmIndex - Industryindex - Industrystr.Length < getTxt.Length)
                    {
                        jobCPA105 = getTxt.Substring(Industryindex + Industrystr.Length, mmIndex - Industryindex - Industrystr.Length).Replace("：", "").Replace(":", "");
                    }
                }

                PA0203 = jobCPA105;

                string jobCPA107 = "";

                if (Companyindex > 0)
                {
                    int mmIndex = 1000000;
                    foreach (FlagItem temp in leislist)
                    {
                        if (temp.Index > Companyindex && temp.Index < mmIndex)
                        {
                            mmIndex = temp.Index;
                            string gettemp = temp.Value;
                        }
                    }

                    if (mmIndex - Companyindex - Companystr.Length < getTxt.Length)
                    {
                        jobCPA107 = getTxt.Substring(Companyindex + Companystr.Length, mmIndex - Companyindex - Companystr.Length).Replace("：", "").Replace(":", "");
                    }
                }

                string jobCPA106 = "";

                if (Jobofficeindex > 0)
                {
                    int mmIndex = 1000000;
                    foreach (FlagItem temp in leislist)
                    {
                        if (temp.Index > Jobofficeindex && temp.Index < mmIndex)
                        {
                            mmIndex = temp.Index;
                            string gettemp = temp.Value;
                        }
                    }

                    if (mmIndex - Jobofficeindex - Jobofficestr.Length < getTxt.Length)
                    {
                        jobCPA106 = getTxt.Substring(Jobofficeindex + Jobofficestr.Length, mmIndex - Jobofficeindex - Jobofficestr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                PA0206 = jobCPA106;

                if (Moneyindex > 0)
                {
                    int mmIndex = 1000000;
                    foreach (FlagItem temp in leislist)
                    {
                        if (temp.Index > Moneyindex && temp.Index < mmIndex)
                        {
                            mmIndex = temp.Index;
                            string gettemp = temp.Value;
                        }
                    }

                    if (mmIndex - Moneyindex - Moneystr.Length < getTxt.Length)
                    {
                        string strnewwork1 = getTxt.Substring(Moneyindex + Moneystr.Length, mmIndex - Moneyindex - Moneystr.Length).Replace("：", "").Replace(":", "");
                    }
                }

                string strMailbox = "";

                // Only the first two characters of the 期望地点： text are kept in PA0202. Shorter text
                // is kept whole.
                if (Didianindex > 0)
                {
                    int mmIndex = 1000000;
                    foreach (FlagItem temp in leislist)
                    {
                        if (temp.Index > Didianindex && temp.Index < mmIndex)
                        {
                            mmIndex = temp.Index;
                            string gettemp = temp.Value;
                        }
                    }

                    if (mmIndex - Didianindex - Didianstr.Length < getTxt.Length)
                    {
                        strMailbox = getTxt.Substring(Didianindex + Didianstr.Length, mmIndex - Didianindex - Didianstr.Length).Replace("：", "").Replace(":", "");

                        if (strMailbox.Length > 2)
                        {
                            PA0202 = strMailbox.Substring(0, 2);
                        }
                        else
                        {
                            PA0202 = strMailbox;
                        }

                    }
                }

                // School: the first pattern needs the heading with a colon, a four-digit start,
                // then 2 to 30 date, letter or Chinese characters, ending in two characters from
                // 大学院校. It keeps everything after the heading, dates included. The fallback ends
                // at a full-width '（' and drops that final character.
                Regex rPhone2 = new Regex(@"Educational Experience：[0-9]{4}[\.0-9\/\-Now\u4e00-\u9fa5a-zA-Z]{2,30}[大学院校]{2}");
                Match mPhone2 = rPhone2.Match(getTxt);
                GroupCollection gcPhone2 = mPhone2.Groups;

                if (gcPhone2[0].Value != "")
                {
                    PSchool = gcPhone2[0].Value.Replace("Educational Experience：", "");
                }
                else
                {
                    rPhone2 = new Regex(@"Educational Experience[\.0-9\/\-Now\u4e00-\u9fa5a-zA-Z]{2,30}（");
                    mPhone2 = rPhone2.Match(getTxt);
                    gcPhone2 = mPhone2.Groups;

                    if (gcPhone2[0].Value != "")
                    {
                        PSchool = gcPhone2[0].Value.Replace("Educational Experience", "");
                        if (PSchool.Length > 2)
                        {
                            PSchool = PSchool.Substring(0, PSchool.Length - 1);
                        }
                    }
                }

                // When fromFlag is 4, the work start and end are re-read from the first range
                // right after the heading and overwrite what GetWorkBeginEndDateForLiePin set
                // earlier. The range is split at its first '-', so 'yyyy.mm-Now' gives yyyy.mm and
                // Now. Without a '-' past position 0, the earlier values stand.
                if (fromFlag == 4)
                {
                    rPhone2 = new Regex(@"Work Experience[：]{0,1}[0-9]{4}[\.0-9\/\-Now]{2,30}");
                    mPhone2 = rPhone2.Match(getTxt);
                    gcPhone2 = mPhone2.Groups;

                    Int32 iIss = gcPhone2[0].Index;

                    string temp = gcPhone2[0].Value;
                    if (temp.Trim() != "")
                    {
                        temp = temp.Replace("Work Experience", "").Replace("：", "");
                        Int32 iss = temp.IndexOf("-");
                        if (iss > 0)
                        {
                            WorkBegin1 = temp.Substring(0, iss);
                            WorkEnd1 = temp.Substring(iss + 1, temp.Length - iss - 1);
                        }
                    }
                    else
                    {
                        // The fallback takes a run of 2 to 30 digits, dots, slashes, dashes or the
                        // letters N, o and w right after the heading, so the range may start with
                        // a month.
                        rPhone2 = new Regex(@"Work Experience[：]{0,1}[\.0-9\/\-Now]{2,30}");
                        mPhone2 = rPhone2.Match(getTxt);
                        gcPhone2 = mPhone2.Groups;
                        iIss = gcPhone2[0].Index;

                        temp = gcPhone2[0].Value;
                        if (temp.Trim() != "")
                        {
                            temp = temp.Replace("Work Experience", "").Replace("：", "");
                            Int32 iss = temp.IndexOf("-");
                            if (iss > 0)
                            {
                                WorkBegin1 = temp.Substring(0, iss);
                                WorkEnd1 = temp.Substring(iss + 1, temp.Length - iss - 1);
                            }
                        }
                    }
                }

                // City values of four or more characters are cut to their first two. The mapped
                // Chinese names and the 工作地点 match are already two characters and pass through
                // unchanged.
                if (jobcity.Length > 3)
                {
                    jobcity = jobcity.Substring(0, 2);
                }
                // The locals are now copied into the shared members. Apart from the age-to-year
                // step below, each value is stored as extracted above.
                PjuzhuAdd = jobcity;

                ///提取电话
                string phone51job = phone51jobys;
                Pphone51job = phone51job;

                ///提取性别
                string jobuseSex = jobsex;
                PjobuseSex = jobuseSex;

                PF4 = jobCPA107;

                ///生日
                string birthDay = jobAge;
                // A numeric age becomes a birth year by subtracting it from the current year, so
                // 30 gives the current year minus 30. Non-numeric text is stored as read. Too many
                // digits for int make int.Parse throw, and the method then returns false.
                if (birthDay.Trim() != "" && GetBaseInfo.IsNum(birthDay))
                {
                    int intB = int.Parse(birthDay);
                    intB = (System.DateTime.Now.Year - intB);
                    birthDay = intB.ToString();
                }

                PbirthDay = birthDay;

                ///用户名
                string usernamejob1 = usernamejob;
                Pusernamejob = usernamejob1;

                ///学历
                string jobxueli1 = jobxueli;
                Pxueli = jobxueli1;

                string email = user_email;
                Pemail = email;
                

            }
            catch (Exception et)
            {
                // Reached only by exceptions outside the inner try blocks, such as from the field
                // cuts, the fallback work entry or the age parse. Members already assigned keep
                // their values.
                return false;
            }

            // A true result means only that no exception escaped. Any of the fields may still be
            // empty.
            return true;
        }

    }
}
