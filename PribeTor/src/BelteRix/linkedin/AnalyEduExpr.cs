/*
 * Holds keyword tables for splitting resume text into sections and fields, in English and Chinese,
 * plus the Educations record for one education entry. Start arrays list the headings that open a
 * section, and the matching end arrays list the headings that close it. Most entries are wrapped
 * in \r\n, so they match a heading only when it sits alone on its own line.
 */
using BelteRix.linkedin;

public class EduEXcs
{
    /// <summary>
    /// A few entries carry a leading "、" or have no line breaks at all, so they can match a
    /// numbered heading or a phrase inside a longer line.
    /// </summary>
    string[] Ischoolexperience = new string[] {"\r\nEducation\r\n", "\r\n教育经历\r\n", "、教育经历\r\n" ,"\r\nLanguage Skills\r\n", 
        "\r\nEducation\r\n", "\r\n教育背景\r\n", "\r\n教育背景／培训经历\r\n", "\r\n专业培训\r\n", "EDUCATION, PROFESSIONAL & OTHER CERTIFICATES"};
    /// <summary>
    /// Any of these closes the education section; some of these headings also appear in the start
    /// lists of other sections.
    /// </summary>
    string[] Iendschoolexperience = new string[] {"\r\nPractical Experience\r\n", "\r\nCareer Objective\r\n","\r\nSelf assessment\r\n", 
        "\r\nSelf Assessment\r\n", "\r\nLanguage Skills\r\n", "\r\nTraining\r\n","\r\nAwards/Scholarship\r\n", "LANGUAGES / DIALECTS",
        "\r\nLanguage Skills\r\n", "\r\nProfessional Skills\r\n", "\r\nInterests & Hobbies\r\n", "\r\nTraining\r\n",
        "\r\n培训经历\r\n", "\r\n技能特长\r\n", "\r\n求职意向\r\n", "\r\n个人评价\r\n", "\r\n证书及奖项\r\n",
        "\r\n语言能力\r\n","、语言能力\r\n" ,"\r\n专业技能\r\n", "\r\n联系方式\r\n", "\r\n工作经验\r\n",
        "\r\n技能\r\n", "\r\n数据统计\r\n"};

    string[] Iprojectexperience = new string[] {"\r\nProject Experience\r\n", "\r\n技能专长\r\n","\r\n项目经验\r\n", "\r\n项目经历\r\n", "\r\n培训经历\r\n", "\r\nSkill and Certificate\r\n" };
    string[] Iendprojectexperience = new string[] {"\r\nEducation\r\n", "\r\nPractical Experience\r\n","\r\nTraining\r\n", "\r\nLanguage Skills\r\n", 
        "\r\nProfessional Skills\r\n", "\r\nInterests & Hobbies\r\n", "\r\n培训经历\r\n",
        "\r\n自我评述\r\n", "\r\n语言能力\r\n" };

    /// <summary>
    /// The spaced-out entry and EMPLOYMENT HISTORY are not wrapped in line breaks, so they can
    /// match inside a line.
    /// </summary>
    string[] Iworkexperience = new string[] { "\r\nWork Experience\r\n", "\r\n工作经验\r\n", "工 作经 历","\r\n工作经历\r\n", "、工作经历\r\n", "\r\nWORKING EXPERIENCE\r\n", "\r\n工作经验/社会实践\r\n", "EMPLOYMENT HISTORY"};
    string[] Iendworkexperience = new string[] { "\r\nProject Experience\r\n", "\r\nEducation\r\n", "\r\nPractical Experience\r\n", "\r\nTraining\r\n", 
        "、教育经历", "\r\n教育背景\r\n", "\r\n项目经验\r\n", "\r\n项目经历\r\n", "\r\n教育经历\r\n","\r\n培训经历\r\n",
        "\r\n语言能力\r\n"  , "Awards/Hobbies", "\r\nLanguage Skills\r\n", "\r\nAttachments\r\n", "\r\nEducation experience\r\n", 
        "\r\nEducation Background\r\n", "\r\nOTHER DATA\r\n", "\r\nProject Experience\r\n", 
        "\r\nEducation\r\n", "\r\nTraining\r\n","\r\nAwards/Scholarship\r\n", "\r\nLanguage Skills\r\n", "\r\nProfessional Skills\r\n",
        "\r\nSpecial Skills\r\n",
        "\r\nInterests & Hobbies\r\n", "\r\n项目经历\r\n", "\r\n教育经历\r\n", "\r\n求职意向\r\n",
        "\r\n个人评价\r\n", "\r\n证书及奖项\r\n", "\r\n自我评述\r\n", "\r\n培训经历\r\n", "\r\n证书\r\n", "\r\n语言能力\r\n",
        "\r\n联系方式\r\n", "\r\nCareer Objective\r\n","\r\n数据统计\r\n", "\r\n教 学\r\n"};

    string[] Ischool2 = new string[] {"学校" };
    /// <summary>
    /// Upper and lower case spellings are separate entries, so a case-sensitive comparison can
    /// still match either.
    /// </summary>
    string[] Ischool = new string[] {"UNIVERSITY", "University", "College", "大学", "学院", "学校", "学院", "University", "college", "Institute" };

    /// <summary>
    /// The spaced variant covers labels that have a space between the two characters.
    /// </summary>
    string[] Imajor = new string[] {"Major", "专 业","专业" };

    /// <summary>
    /// Entries with extra characters, such as the trailing \r\n or the spaces around PhD, match
    /// only when those characters surround the degree in the text.
    /// </summary>
    string[] Idegree = new string[] { "Professor", "博士", "硕士", "本科", "大专", "中专", "中技", "高中\r\n", "初中", "Bachelor", "MBA", "Associate", "Master", "Doctor", "EMBA", "Secondary Specialized", "Skilled Workers Training", "Senior High School", "Junior High School", "Associate", "BBA", "Certificate", "Diploma", "Baccalaureus", "Ph.D", "CIE", " PhD "};
    string[] Iyuyan = new string[] { "\r\n英语精通\r\n", "\r\n英语一般\r\n", "\r\n普通话一般\r\n", "\r\n粤语一般\r\n", "\r\n普通话精通\r\n", "\r\n粤语精通\r\n", "\r\n英语很流利\r\n", "\r\n英语较流利\r\n", "\r\n英语不流利\r\n", "\r\n日语精通\r\n", "\r\n日语熟练\r\n",
                                                       "\r\n日语一般\r\n", "\r\n英语良好\r\n", "\r\n英语（良好）\r\n", "\r\n英语（一般）\r\n", "\r\n日语（良好）\r\n", "\r\n日语（一般）\r\n", "\r\n英语、\r\n", "\r\n英文可以\r\n", "\r\n英语四级\r\n", "\r\n英语六级\r\n"  };

    string[] Iemail = new string[] { "电子邮件", "邮箱", "Email address", "E-mail", "Email", "E-mail", "Mail box" };
    /// <summary>
    /// Markers for recognizing an email value rather than its label.
    /// </summary>
    string[] I2email = new string[] { "@", ".com" };
    string[] Iphone = new string[] { "Mobile No", "Telephone", "Telephone number", "电 话", 
        "Mobile Phone", "Mobile", "手机号码", "联系电话", "手机", "手机号码", "联系方式" , "Cell/Telephone" };

    /// <summary>
    /// The bare \r\n entry means a line break also ends a phone value.
    /// </summary>
    string[] endIphone = new string[] {  "\r\n（\r\n", "\r\n<\r\n", "户口所在地", "\r\n",  "手机已验证"};

    string[] Iskill = new string[] { "\r\n证书\r\n", "\r\n技能特长\r\n", "\r\n技能专长\r\n", "\r\n语言能力\r\n", "技能特长\r\n", "\r\nIT 技能\r\n", "LANGUAGES / DIALECTS", "\r\n其他信息\r\n", "\r\n数据统计\r\n",
        "\r\n专业技能\r\n", "\r\n语言技能\r\n", "\r\nLanguage Skills\r\n", "\r\nIT Skills\r\n", "\r\n技能\r\n" };
    /// <summary>
    /// The closing &lt;/html&gt; entry lets the end of an HTML page close the skills section.
    /// </summary>
    string[] endskill = new string[] { "\r\n简历小精灵\r\n", "\r\n数据统计\r\n", "EMPLOYMENT HISTORY", "\r\n教育背景\r\n",
        "\r\n个人评价\r\n", "\r\n附件简历\r\n", "\r\nEducation\r\n", "\r\ncommon_box\r\n", "\r\nLanguages\r\n", "\r\nEducation\r\n", 
        "\r\nAdditional Info\r\n", "\r\nOrganizations\r\n", "\r\nVolunteer Experience & Causes\r\n", "\r\n</html>\r\n" };
}

namespace BelteRix.linkedin
{
    //教育经历
    public class Educations : TimePeriod
    {
        /// <summary>
        /// Years and degree fields are kept as strings, so text is stored without numeric
        /// conversion.
        /// </summary>
        public string degree { get; set; }
        public string endDateYear { get; set; }
        public string startDateYear { get; set; }
        public string fieldOfStudy { get; set; }
        public string studyContent { get; set; }
        public string degreeName { get; set; }
        public string schoolName { get; set; }
    }
}
