/*
 * Turns one résumé text into a filled jiexiPersumeNew. The raw input is normalized so that labels,
 * separators and values sit on their own CRLF-delimited lines, then split into a line array and a
 * space-split word array. Each profile field comes from a baohanvarcs helper given keyword lists
 * and one of these text views, and fallbacks run in order when a first lookup returns " " or null.
 * The work-experience section is extracted first, and workEXcs.workEX then turns that text, with
 * date regexes, range separators and title words, into the DataTable stored on the result.
 */
using System;
using PribeTor;
using System.Text;
using System.Data;
using System.Text.RegularExpressions;

namespace BelteRix
{
    public class jiexiyuyiword
    {


        /// <summary>
        /// Returns a new jiexiPersumeNew on each call. Only phone, email, chineseName, school and
        /// workexperience are read back after being set; they drive the fallbacks and the table
        /// build.
        /// </summary>
        public static jiexiPersumeNew test(string fulltext)
        {


            // strData keeps the raw input; the normalization chain below starts from it, and it is
            // later reused to build the word view ef2.
            string strData = fulltext;
            HtmlToText htmltotext = new HtmlToText();
            HtmlToText2n htmltotext2n = new HtmlToText2n();
            fulltext = htmltotext.Convert(fulltext);

            // Hyphens lose adjacent spaces, so "2015 - 2018" becomes "2015-2018" and stays in one
            // line.
            fulltext = strData.Replace(" -", "-");
            fulltext = fulltext.Replace("- ", "-");
            // Colons (ASCII and full-width), double em dashes, pipes, literal
            // backslash-r-backslash-n text and tabs all become CRLF, so a label and its value land
            // on separate lines, e.g. "Mobile:123" becomes "Mobile", CRLF, "123".
            fulltext = fulltext.Replace(":", "\r\n");
            fulltext = fulltext.Replace("——", "\r\n");
            fulltext = fulltext.Replace("：", "\r\n");
            fulltext = fulltext.Replace("\r\n", "\r\n");
            fulltext = fulltext.Replace("|", "\r\n");
            fulltext = fulltext.Replace("\\r\\n", "\r\n");
            fulltext = fulltext.Replace("\t", "\r\n");
            // Collapses blank lines; the double replace runs twice because one pass leaves pairs:
            // five CRLFs become three after the triple replace, two after the first double
            // replace, and one after the second.
            fulltext = fulltext.Replace("\r\n\r\n\r\n", "\r\n");
            fulltext = fulltext.Replace("\r\n\r\n", "\r\n");
            fulltext = fulltext.Replace("\r\n\r\n", "\r\n");
            // '^' is the line delimiter for eff, so each eff entry is one normalized line; eff[0]
            // also serves as the name fallback below.
            string effText = fulltext.Replace("\r\n", "^");
            effText = effText.Replace("工 作\r\n", "工 作");
            string[] eff = effText.Split(new char[] { '^' });
            // ef2 is a word view of the raw input with CRLF turned into spaces, used only as the
            // second email source.
            strData = strData.Replace("\r\n", " ");
            string[] ef2 = strData.Split(' ');


            // indexName is the terminator list passed to most location2full lookups; the name
            // lookup uses nameTitle1 (CRLF only) and the phone lookup uses phonee instead.
            string[] indexName = { "PROFILE ", "\r\n" };
            string[] nameTitle = { "English Name", "姓名", "姓 名", "Name", "name" };
            string[] nameTitle1 = { "\r\n" };
            String[] gender = { "男", "女", "Male", "Female", "FEMALE", "MALE" };
            String[] location = { "Present Locus", "Location", "Residency", "Address", "Residential Address", "居住地", "现居", "现居住", "目前所在地" };
            string[] city = { "Desired Location", "目标地点", "期望工作地区", "期望工作地点", "地点", "意向地区", "Expected Location" };

            // age and jingyan1 are the second keyword sets given to twopossi next to dateOfBirth
            // and jingyan.
            string[] age = { "Years old", "岁", "Born in", "生" };
            string[] dateOfBirth = { "Age", "Date of Birth", "Date of Birth", "年龄", "出生年月" };
            string[] hukou = { "户口所在地", "Hukou", "户 口", "户口", "户籍" };
            string[] jingyan1 = { "years", "年工作经验", "年以上" };
            string[] jingyan = { "Service Year", "工作经验", "工作年限", "教 龄" };
            string[] xinzi = { "期望薪资", "期望月薪", "期望薪水", "Expected Salary", "Current Salary", "Desired Salary" };
            string[] industry = { "Industry", "Desired Industry", "行 业", "期望行业", "意向行业", "Expected Industry" };
            string[] zhineng = { "Job Title", "职 位", "期望从事职业", "意向岗位", "意向职位", "Positions Held", "Expected Position" };
            string[] marrige = { "已婚", "未婚", "Unmarried", " Married", "Married", "Single" };

            // dataReg and dataReg1 match a CRLF followed by a year from 1900 to 2099 at the very
            // end of the text; dataReg2 matches a CRLF and day, month and year joined by '-',
            // space, '/' or '.', e.g. "\r\n5/3/2016".
            Regex dataReg = new Regex(@"\r\n(1[9][0-9][0-9]|2[0][0-9][0-9])$");
            Regex dataReg1 = new Regex(@"\r\n(1[9][0-9][0-9]|2[0][0-9][0-9])$");
            
            Regex dataReg2 = new Regex(@"\r\n([1-9]|[0-3][1-9])[- /.]([1-9]|0[1-9]|1[0-2])[- /.](1[9][0-9][0-9]|2[0][0-9][0-9])$");
            // Exfenge1 lists the separators that may stand between the two dates of a range, as in
            // "2015-2018" or "2015至2018".
            string[] Exfenge1 = { "--","--" , " - ", "–", "-", "～", "—", "至", " -", "- "};


            // ident is handed to workEX as its title word list; it holds short endings such as
            // "er", "or" and "长" next to full titles.
            string[] ident = { "Sales", "manager", "Manager", "Assistant", "Supervisor", "er", "or", "Student", "Part-time", "Trainee", "CIO", "CTO", "QA", "QC", "EHS",
            "助理", "顾问", "工程师", "负责人", "经理", "长", "主管", "师", "销售", "行政", "后勤", "CEO", "专家","员", "开发", "官", "总监", "客服", "店长", "模特",
            "测试", "策划", "美工", "维修", "维护", "推广", "技术", "管理","经销商","会计","经纪人","分析","行长","代理","内勤",
            "经理人","主任","组长","厂长","工","士","生","医","针灸，推拿","研发","执行","导","制作","编","鉴定","分析","保",
            "中介","合伙人","教","领班","学徒","配菜","司机","船长","代驾","教练","保姆","翻译","者","兼职","干部","规划",
            "场长","药","操作","负责人"
            }; //关于title

            // Each section field pairs a list of wanted headings with a second heading list given
            // to EXfull for the same field. Most headings are wrapped in CRLF, so they only occur
            // where the heading stands on a line of its own in fulltext.
            string[] schoolExperience = { "\r\nEducation\r\n", "\r\n教育经历\r\n", "、教育经历\r\n",
            "\r\nLanguage Skills\r\n", "\r\nEducation\r\n", "\r\n教育背景\r\n", "\r\n教育背景／培训经历\r\n", "\r\n专业培训\r\n","EDUCATION, PROFESSIONAL & OTHER CERTIFICATES"};

            string[] XXXX = {"\r\nPractical Experience\r\n", "\r\nCareer Objective\r\n", "\r\nSelf assessment\r\n", "\r\nSelf Assessment\r\n", "\r\nLanguage Skills\r\n", "\r\nTraining\r\n",
                "\r\nAwards/Scholarship\r\n", "LANGUAGES / DIALECTS","\r\nLanguage Skills\r\n","\r\nProfessional Skills\r\n","\r\nInterests & Hobbies\r\n","\r\nTraining\r\n","\r\n培训经历\r\n","\r\n技能特长\r\n","\r\n求职意向\r\n","\r\n个人评价\r\n","\r\n证书及奖项\r\n",
                "\r\n语言能力\r\n","、语言能力\r\n","\r\n专业技能\r\n","\r\n联系方式\r\n","\r\n工作经验\r\n","\r\n技能\r\n","\r\n数据统计\r\n"};

            string[] projectExperience = { "\r\nProject Experience\r\n", "\r\n技能专长\r\n", "\r\n项目经验\r\n", "\r\n项目经历\r\n", "\r\n培训经历\r\n", "\r\nSkill and Certificate\r\n" }; //6


            string[] XXXXXX = {"\r\nEducation\r\n","\r\nPractical Experience\r\n","\r\nTraining\r\n","\r\nLanguage Skills\r\n","\r\nProfessional Skills\r\n","\r\nInterests & Hobbies\r\n" ,"\r\n培训经历\r\n","\r\n自我评述\r\n","\r\n语言能力\r\n"};

            string[] workExperience = {"\r\nWork Experience\r\n", "\r\n工作经验\r\n", "工 作经 历","\r\n工作经历\r\n", "、工作经历\r\n", "\r\nWORKING EXPERIENCE\r\n", 
            "\r\n工作经验/社会实践\r\n", "EMPLOYMENT HISTORY"}; //8  


            string[] workExperience11 = {"\r\nProject Experience\r\n", "\r\nEducation\r\n", "\r\nPractical Experience\r\n", "\r\nTraining\r\n","、教育经历",
            "\r\n教育背景\r\n", "\r\n项目经验\r\n", "\r\n项目经历\r\n", "\r\n教育经历\r\n", "\r\n培训经历\r\n", "\r\n语言能力\r\n","Awards/Hobbies",
            "\r\nLanguage Skills\r\n","\r\nAttachments\r\n","\r\nEducation experience\r\n","\r\nEducation Background\r\n","\r\nOTHER DATA\r\n","\r\nProject Experience\r\n", 
            "\r\nEducation\r\n", "\r\nTraining\r\n", "\r\nAwards/Scholarship\r\n", "\r\nLanguage Skills\r\n",

                "\r\nProfessional Skills\r\n","\r\nSpecial Skills\r\n","\r\nInterests & Hobbies\r\n","\r\n项目经历\r\n","\r\n教育经历\r\n",

                "\r\n求职意向\r\n","\r\n个人评价\r\n","\r\n证书及奖项\r\n","\r\n自我评述\r\n","\r\n培训经历\r\n",
            "\r\n证书\r\n","\r\n语言能力\r\n","\r\n联系方式\r\n","\r\nCareer Objective\r\n","\r\n数据统计\r\n","\r\n教 学\r\n"
            };

            string[] daxue = { "学校" };

            string[] daxue1 = { "UNIVERSITY", "University", "College", "大学", "学院","学校","学院","University", "college", "Institute"};

            string[] major = { "Major", "专 业", "专业" };
            string[] major1 = {"博士","Bachelor", "MBA", "Associate", "Master", "Doctor", "EMBA", "Secondary Specialized", "Skilled Workers Training", "Senior High School", "Junior High School",  "Bachelors",  "硕士", "本科", "大专", "中专", "中技", "高中\r\n", "初中" };
            string[] English = { "\r\n英语精通\r\n", "\r\n英语一般\r\n", "\r\n普通话一般\r\n", "\r\n粤语一般\r\n", "\r\n普通话精通\r\n", "\r\n粤语精通\r\n",
            "\r\n英语很流利\r\n","\r\n英语较流利\r\n","\r\n英语不流利\r\n","\r\n日语精通\r\n","\r\n日语熟练\r\n","\r\n日语一般\r\n","\r\n英语良好\r\n",
            "\r\n英语（良好）\r\n","\r\n英语（一般）\r\n","\r\n日语（良好）\r\n","\r\n日语（一般）\r\n","\r\n英语、\r\n","\r\n英文可以\r\n",
            "\r\n英语四级\r\n","\r\n英语六级\r\n"};

            string[] email = { "电子邮件", "邮箱", "E-mail" }; //三个email

            string[] phoneT = { "Mobile No", "Telephone", "Telephone number", "电 话", "Mobile Phone", "Mobile", "手机号码", "联系电话", "手机", "手机号码", "联系方式", "Cell/Telephone"
                                };


            // phonee is the terminator list for the phone label lookup, used in place of
            // indexName.
            string[] phonee = { "\r\n（\r\n", "\r\n<\r\n", "户口所在地", "\r\n", "手机已验证" }; //5个电话


            string[] skill = { "\r\n证书\r\n", "\r\n技能特长\r\n", "\r\n技能专长\r\n", "\r\n语言能力\r\n", "\r\nIT 技能\r\n","LANGUAGES / DIALECTS","\r\n其他信息\r\n","\r\n数据统计\r\n",
                               "\r\n专业技能\r\n","\r\n语言技能\r\n","\r\nLanguage Skills\r\n","\r\nIT Skills\r\n","\r\n技能\r\n"};
            string[] qiemo = {"\r\n简历小精灵\r\n", "\r\n数据统计\r\n","EMPLOYMENT HISTORY","\r\n教育背景\r\n","\r\n个人评价\r\n","\r\n附件简历\r\n","\r\nEducation\r\n",
            "\r\ncommon_box\r\n","\r\nLanguages\r\n","\r\nEducation\r\n","\r\nAdditional Info\r\n","\r\nOrganizations\r\n","\r\nVolunteer Experience & Causes\r\n", "\r\n</html>\r\n"};//找到简历th



            // Fields are assigned in the order below, and each assignment replaces the field's
            // value.
            jiexiPersumeNew jpn = new jiexiPersumeNew();

            // sex, yuyan, marrige and degree search fulltext for the value words themselves (e.g.
            // "男" or "Married") rather than for a label.
            jpn.sex = baohanvarcs.baohanvar(gender, fulltext);
            jpn.yuyan = baohanvarcs.baohanvar(English,fulltext);

            // location2full takes a label list, the text and a terminator list; xinzi, location,
            // city, hukou, major, industry and zhineng all use indexName as terminators.
            jpn.xinzi = baohanvarcs.location2full(xinzi, fulltext, indexName);

            jpn.marrige = baohanvarcs.baohanvar( marrige,fulltext);

            jpn.phone = baohanvarcs.location2full(phoneT, fulltext, phonee);
            
                            // A result of exactly " " (one space) counts as not found here and for
                            // chineseName; phonevar then scans the split lines eff.
                            if (jpn.phone == " ") {  //如果上面找到的话，那就用下面项方法继续找找不到的话，那就继续
            jpn.phone = baohanvarcs.phonevar(eff); }

           
            // Email is tried three ways, each only while the result is still null: the normalized
            // lines, then the raw words, then a label lookup.
            jpn.email = baohanvarcs.emailvar(eff);
            if (jpn.email == null) {
                jpn.email = baohanvarcs.emailvar(ef2);
            }
            if (jpn.email == null) {
                jpn.email = baohanvarcs.location2full(email, fulltext, indexName);
            }
            jpn.location = baohanvarcs.location2full(location, fulltext, indexName);

            jpn.city = baohanvarcs.location2full(city, fulltext, indexName);


            // twopossi gets two keyword lists plus both fulltext and eff; jjingyan below uses the
            // same pattern with jingyan and jingyan1.
            jpn.dateOfBirth = baohanvarcs.twopossi(dateOfBirth, age, fulltext, eff, indexName);

           
           // The name lookup stops at the end of the line. eff always has at least one entry,
           // because Split returns one element even for empty text, so eff[0] is always available
           // as the fallback.
           jpn.chineseName = baohanvarcs.location2full(nameTitle, fulltext, nameTitle1);
            if (jpn.chineseName == " ")  //如果上面找到的话，那就用下面项方法继续找找不到的话，那就继续
            { jpn.chineseName = eff[0]; }

            jpn.jjingyan = baohanvarcs.twopossi(jingyan, jingyan1, fulltext, eff, indexName);

            jpn.hukou = baohanvarcs.location2full(hukou, fulltext, indexName);


            // School uses null as its not-found sign, unlike phone and name; institution words are
            // tried over eff first, then the "学校" label.
            jpn.school = baohanvarcs.baohanvar2(daxue1, eff);
            if (jpn.school == null)
            { jpn.school = baohanvarcs.location2full(daxue, fulltext, indexName); }

            jpn.major = baohanvarcs.location2full(major, fulltext, indexName);

            jpn.degree = baohanvarcs.baohanvar(major1, fulltext);
            jpn.skill = baohanvarcs.EXfull(skill, fulltext, qiemo);


            jpn.schoolexperience = baohanvarcs.EXfull(schoolExperience, fulltext, XXXX);

            jpn.projectexperience = baohanvarcs.EXfull(projectExperience, fulltext, XXXXXX);
            // workexperience must be set before the workEX call below, which reads it.
            jpn.workexperience = baohanvarcs.EXfull(workExperience, fulltext, workExperience11);


            jpn.industry = baohanvarcs.location2full(industry, fulltext, indexName);
            jpn.zhineng = baohanvarcs.location2full(zhineng, fulltext, indexName);

            DataTable dtJPN;


            // The section text, all three date regexes, the range separators and the title words
            // go to workEX; its table becomes jpn.dt.
            dtJPN = workEXcs.workEX(jpn.workexperience, dataReg, dataReg1, dataReg2, Exfenge1, ident);

            jpn.dt = dtJPN;


            return jpn;





        }
    }
}
