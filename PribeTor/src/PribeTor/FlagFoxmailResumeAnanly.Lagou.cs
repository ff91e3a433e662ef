/*
 * Parses one résumé page into members of this partial class. Labels are found in the text and
 * stored in alMain as FlagItem pairs of position and label. Most fields are then read as the text
 * between a label's end and the nearest later position in alMain, so alMain must be filled before
 * any field is read. A capped loop splits the work-history block into TWork entries in the class
 * list alWork, and the residence fallback reads that list later. Education, projects, name,
 * residence, birth, contact, experience, job-intent, current-post and company values follow. The
 * method returns false only when an exception reaches its outer catch.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// sourceHtml is the raw page and getTxt its plain text; getTxt is reassigned locally when
        /// the modal section is found, so the caller's string is not changed. blAnanlyProject gates
        /// the name and email blocks. fromFlag values 4 and 2 select the extra work-period parsing
        /// at the end. Results go to class members, not to the return value, so a caller reads them
        /// after a true result. After a false result, members assigned before the exception keep
        /// what was written, and later members are left as they were.
        /// </summary>
        public bool FlagFoxmailInfoForlagou(string sourceHtml, string getTxt, string getUser, int fromFlag, bool blAnanlyProject)
        {
            // Inner try blocks around the work, education, project and phone sections swallow
            // their own errors. An exception anywhere else, for example
            // ArgumentOutOfRangeException from a Substring call in one of the field reads, jumps
            // to the outer catch at the bottom. Every assignment after the failing statement is
            // then skipped and the method returns false.
            try
            {
                // GetBase supplies the pattern searches used throughout. The code treats a
                // negative GetMatchIndex result as not found, and most checks below also reject
                // position 0, so a label at the very start of the text is handled as if it were
                // absent. Some patterns passed to GetMatchIndex are regular expressions, such as a
                // heading followed by four digits.
                GetBaseInfo GetBase = new GetBaseInfo();
                // clear converts HTML to text in two places: the modal section right below, and
                // the heading fallback in the name block, which uses a different parse method.
                ClearHtml clear = new ClearHtml();
                // The text is rebuilt only when the modal marker occurs after position 0. The
                // substring runs from the marker to the end of the HTML, so nothing before the
                // modal section takes part in any later search. Without the marker, the caller's
                // getTxt is used unchanged.
                int i2 = sourceHtml.IndexOf("<div class=\"lg-modal-content\">");
                if (i2 > 0)
                {
                    getTxt = clear.parsehtml1(sourceHtml.Substring(i2, sourceHtml.Length - i2));
                }

                #region 定义上面字符
                // The canshuN strings are the labels searched for. Several differ only by a
                // trailing full-width colon, and a label that ends in a colon has that colon
                // counted in its Length, so a value read after it starts past the colon. Several
                // labels contain shorter labels, such as 户口 inside 户口所在地, which is why some
                // boundary searches below skip particular labels.
                string canshu1 = "基本信息";
                int i = GetBase.GetMatchIndex(canshu1, getTxt);
                if (i < 0)
                {
                    i = GetBase.GetMatchIndex("个人信息", getTxt);
                }
                // alMain collects one FlagItem per label search, including misses with negative
                // positions. The boundary loops below accept only positions greater than their
                // start position, so misses never act as boundaries. The order in which items are
                // added matters only when two labels share a position, because the strict
                // less-than test keeps the one met first.
                ArrayList alMain = new ArrayList();
                string canshu2 = "姓名";
                string canshu3 = "性别";
                string canshu4 = "居住地";
                string canshu5 = "工作年限";
                string canshu6 = "户口";
                string canshu7 = "目前年薪";
                string canshu8 = "地址";
                string canshu9 = "邮编";
                string canshu10 = "家庭电话";
                string canshu11 = "移动电话";
                string canshu12 = "个人主页";
                string canshu13 = "公司电话";
                string canshu14 = "传呼机";
                string canshu15 = "证件类型";
                string canshu16 = "证件号";
                string canshu17 = "毕业学校";
                string canshu18 = "学历";
                string canshu19 = "联系电话";
                string canshu20 = "年龄";
                string canshu21 = "工作类型";
                string canshu22 = "教育程度";
                string canshu23 = "期望职位";
                string canshu24 = "期望薪资";
                string canshu25 = "期望工作地点";
                string canshu26 = "期望行业";
                string canshu27 = "职业专长";
                string canshu28 = "电子邮箱";
                string canshu29 = "电话";
                string canshu29_1 = "求职意向";
                string canshu30 = "到岗所需时间";
                string canshu31 = "出生日期";
                string canshu32 = "现住址";
                string canshu33 = "专业";
                string canshu34 = "出生年月";
                string canshu35 = "出身年月";
                string canshu36 = "工作经验";
                string canshu37 = "学历以及专业";
                string canshu38 = "E-mail";
                string canshu39 = "原籍";
                string canshu40 = "政治面貌";
                string canshu41 = "民族：";
                string canshu42 = "毕业院校";
                string canshu43 = "自我评价";
                string canshu44 = "教育经历";
                string canshu45 = "教育背景";
                string canshu46 = "项目经验";
                string canshu47 = "语言能力";
                string canshu48 = "手机";
                string canshu49 = "Email";
                string canshu50 = "IT技能";
                string canshu51 = "电子邮件";
                string canshu52 = "特长技能";
                string canshu53 = "籍贯";
                string canshu54 = "希望行业";
                string canshu55 = "目标地点";
                string canshu56 = "期望工资";
                string canshu57 = "目标职能";
                string canshu58 = "期望薪金";
                string canshu59 = "英语水平";
                string canshu60 = "技术特长";
                string canshu61 = "工作经历";
                string canshu62 = "出生地";
                string canshu63 = "宿舍电话";
                string canshu64 = "户口所在地";
                string canshu65 = "期望工作地区";
                string canshu66 = "目前单位";
                string canshu67 = "个人评价";
                string canshu68 = "培训经历";
                string canshu69 = "项目经历";
                string canshu70 = "国籍";
                string canshu71 = "QQ";
                string canshu72 = "期望从事职业";
                string canshu73 = "教育培训";
                string canshu74 = "语言水平";
                string canshu75 = "目前状况";
                string canshu76 = "到岗时间";
                string canshu77 = "婚姻状况";
                string canshu78 = "期望年薪";
                string canshu79 = "家庭地址";
                string canshu80 = "附加信息";
                string canshu81 = "期望从事行业";
                string canshu82 = "期望月薪";
                string canshu83 = "性別";
                string canshu84 = "身高";
                string canshu85 = "公司性质";
                string canshu86 = "工作性质";
                string canshu87 = "期望薪水";
                string canshu88 = "身份证号";
                string canshu89 = "薪酬要求";
                string canshu90 = "目前从事工作情况";
                string canshu91 = "工作简历";
                string canshu92 = "个人技能及特长";
                string canshu93 = "学习简历";
                string canshu94 = "外语及水平";
                string canshu95 = "目前从事岗位";
                string canshu96 = "户籍所在地";
                string canshu97 = "从事现岗位时间";
                string canshu98 = "公司名称：";
                string canshu99 = "所任职位：";
                string canshu100 = "目前薪金：";
                string canshu101 = "职业发展意向：";
                string canshu102 = "期望地点：";
                string canshu103 = "期望月薪：";
                string canshu104 = "所在地：";
                string canshu105 = "个人信息";
                string canshu106 = "所属行业";
                string canshu107 = "职位：";
                string canshu108 = "目前岗位：";
                string canshu109 = "目前薪资：";
                string canshu110 = "公司：";
                string canshu111 = "行业：";
                string canshu112 = "]公司：";
                string canshu113 = "所在公司：";
                string canshu114 = "工作描叙：";
                string canshu115 = "工作职位：";
                string canshu116 = "最近工作";
                string canshu117 = "推荐职位：";
                string canshu118 = "CurrentWorkingPlace:";
                string canshu119 = "DateofBirth：";
                string canshu120 = "中文名：";
                string canshu121 = "学校：";
                string canshu122 = "汇报对象";
                string canshu123 = "教育培训";
                string canshu124 = "其它技能";
                string canshu125 = "部门：";
                #endregion

                // iB0111 is the first year-to-year range in the text, such as 1234.05-1236.07 or
                // 1234年5月至1236年7月: a year starting with 1 or 2, an optional separator, an optional
                // month, one to three dash-like characters or 至, then a second year and optional
                // month. It is used only to decide which 工作经历 heading the work block read trusts.
                int iB0111 = GetBase.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);

                // From here each label's position is found and recorded. The int variables keep
                // the positions for the field reads further down, while the FlagItem copies in
                // alMain serve as boundaries that end other fields. A label found twice in the
                // text is recorded only at the position GetMatchIndex returns.
                int iF1 = GetBase.GetMatchIndex(canshu2, getTxt);
                alMain.Add(new FlagItem(iF1, canshu2));
                int iD0131 = GetBase.GetMatchIndex(canshu3, getTxt);
                alMain.Add(new FlagItem(iD0131, canshu3));
                // The residence label falls back through eight alternatives in a fixed order.
                // canshu4 is reassigned to whichever label matched, because the residence read
                // later skips canshu4.Length characters after the position. Keeping the matched
                // label makes that skip land right after it, for example 5 characters for 家庭住址：
                // including its colon, instead of the 3 of the first label.
                int iA0106 = GetBase.GetMatchIndex(canshu4, getTxt);
                if (iA0106 < 0)
                {
                    canshu4 = "目前所在城市";
                    iA0106 = GetBase.GetMatchIndex(canshu4, getTxt);
                    if (iA0106 < 0)
                    {
                        canshu4 = "现居：";
                        iA0106 = GetBase.GetMatchIndex(canshu4, getTxt);
                        if (iA0106 < 0)
                        {
                            canshu4 = "家庭住址：";
                            iA0106 = GetBase.GetMatchIndex(canshu4, getTxt);
                            if (iA0106 < 0)
                            {
                                canshu4 = "目前所在地：";
                                iA0106 = GetBase.GetMatchIndex(canshu4, getTxt);
                                if (iA0106 < 0)
                                {
                                    canshu4 = "所在地：";
                                    iA0106 = GetBase.GetMatchIndex(canshu4, getTxt);
                                    if (iA0106 < 0)
                                    {
                                        canshu4 = "工作地：";
                                        iA0106 = GetBase.GetMatchIndex(canshu4, getTxt);
                                        if (iA0106 < 0)
                                        {
                                            canshu4 = "地址：";
                                            iA0106 = GetBase.GetMatchIndex(canshu4, getTxt);
                                            if (iA0106 < 0)
                                            {
                                                canshu4 = "城市：";
                                                iA0106 = GetBase.GetMatchIndex(canshu4, getTxt);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Only the final choice is recorded. When every alternative misses, alMain
                // receives the last label tried with a negative position, which never acts as a
                // boundary and leaves the residence read to its fallbacks.
                alMain.Add(new FlagItem(iA0106, canshu4));
                int iA0121 = GetBase.GetMatchIndex(canshu5, getTxt);
                alMain.Add(new FlagItem(iA0121, canshu5));
                int iff = GetBase.GetMatchIndex(canshu6, getTxt);
                alMain.Add(new FlagItem(iff, canshu6));
                int iD0120 = GetBase.GetMatchIndex(canshu7, getTxt);
                alMain.Add(new FlagItem(iD0120, canshu7));
                int iA0111 = GetBase.GetMatchIndex(canshu8, getTxt);
                alMain.Add(new FlagItem(iA0111, canshu8));
                int iA0110 = GetBase.GetMatchIndex(canshu9, getTxt);
                alMain.Add(new FlagItem(iA0110, canshu9));
                // The mobile label is recorded before the home phone label. The home phone read
                // later refuses the 电话 entry as its end, because 电话 also occurs inside 家庭电话 two
                // characters after its start and would otherwise end the value at once.
                int iA0181 = GetBase.GetMatchIndex(canshu11, getTxt);
                alMain.Add(new FlagItem(iA0181, canshu11));
                int iA0180 = GetBase.GetMatchIndex(canshu10, getTxt);
                alMain.Add(new FlagItem(iA0180, canshu10));
                int iPA0195 = GetBase.GetMatchIndex(canshu12, getTxt);
                alMain.Add(new FlagItem(iPA0195, canshu12));
                int iPA0183 = GetBase.GetMatchIndex(canshu13, getTxt);
                alMain.Add(new FlagItem(iPA0183, canshu13));
                int iA0125 = GetBase.GetMatchIndex(canshu14, getTxt);
                alMain.Add(new FlagItem(iA0125, canshu14));
                int iA0132 = GetBase.GetMatchIndex(canshu15, getTxt);
                alMain.Add(new FlagItem(iA0132, canshu15));
                int iA0117 = GetBase.GetMatchIndex(canshu16, getTxt);
                alMain.Add(new FlagItem(iA0117, canshu16));
                int iA0129 = GetBase.GetMatchIndex(canshu17, getTxt);
                alMain.Add(new FlagItem(iA0129, canshu17));
                int iC0102 = GetBase.GetMatchIndex(canshu18, getTxt);
                alMain.Add(new FlagItem(iC0102, canshu18));
                int iA0150 = GetBase.GetMatchIndex(canshu19, getTxt);
                alMain.Add(new FlagItem(iA0150, canshu19));
                int iD0121 = GetBase.GetMatchIndex(canshu20, getTxt);
                alMain.Add(new FlagItem(iD0121, canshu20));
                int iB0311 = GetBase.GetMatchIndex(canshu21, getTxt);
                alMain.Add(new FlagItem(iB0311, canshu21));
                int iC0124 = GetBase.GetMatchIndex(canshu22, getTxt);
                alMain.Add(new FlagItem(iC0124, canshu22));
                int iB0144 = GetBase.GetMatchIndex(canshu23, getTxt);
                alMain.Add(new FlagItem(iB0144, canshu23));
                int iB0141 = GetBase.GetMatchIndex(canshu24, getTxt);
                alMain.Add(new FlagItem(iB0141, canshu24));
                int iB0146 = GetBase.GetMatchIndex(canshu25, getTxt);
                alMain.Add(new FlagItem(iB0146, canshu25));
                int iFRoot = GetBase.GetMatchIndex(canshu26, getTxt);
                alMain.Add(new FlagItem(iFRoot, canshu26));
                int iPA0151 = GetBase.GetMatchIndex(canshu27, getTxt);
                alMain.Add(new FlagItem(iPA0151, canshu27));
                int iA0148 = GetBase.GetMatchIndex(canshu28, getTxt);
                alMain.Add(new FlagItem(iA0148, canshu28));
                int canshu29_1_I0 = GetBase.GetMatchIndex(canshu29, getTxt);
                alMain.Add(new FlagItem(canshu29_1_I0, canshu29));
                int canshu29_2_I0 = GetBase.GetMatchIndex(canshu29_1, getTxt);
                alMain.Add(new FlagItem(canshu29_2_I0, canshu29_1));
                int iPA0189 = GetBase.GetMatchIndex(canshu30, getTxt);
                alMain.Add(new FlagItem(iPA0189, canshu30));
                int iPA0177 = GetBase.GetMatchIndex(canshu31, getTxt);
                alMain.Add(new FlagItem(iPA0177, canshu31));
                int iPA0187 = GetBase.GetMatchIndex(canshu32, getTxt);
                alMain.Add(new FlagItem(iPA0187, canshu32));
                int iA0196 = GetBase.GetMatchIndex(canshu33, getTxt);
                alMain.Add(new FlagItem(iA0196, canshu33));
                int iD0124 = GetBase.GetMatchIndex(canshu34, getTxt);
                alMain.Add(new FlagItem(iD0124, canshu34));
                int iPB0110 = GetBase.GetMatchIndex(canshu35, getTxt);
                alMain.Add(new FlagItem(iPB0110, canshu35));
                // 工作经验 is the only label here located with LastIndexOf, so its recorded position
                // is the last occurrence in the text rather than the first. Both the
                // years-of-experience fallback and the work-block fallback below start reading
                // from that last occurrence.
                int iPB0130 = getTxt.LastIndexOf(canshu36);
                alMain.Add(new FlagItem(iPB0130, canshu36));
                int iPA0110 = GetBase.GetMatchIndex(canshu37, getTxt);
                alMain.Add(new FlagItem(iPA0110, canshu37));
                int iPA0148 = GetBase.GetMatchIndex(canshu38, getTxt);
                alMain.Add(new FlagItem(iPA0148, canshu38));
                int iPA0159 = GetBase.GetMatchIndex(canshu39, getTxt);
                alMain.Add(new FlagItem(iPA0159, canshu39));
                int iA0141 = GetBase.GetMatchIndex(canshu40, getTxt);
                alMain.Add(new FlagItem(iA0141, canshu40));
                int iA0107 = GetBase.GetMatchIndex(canshu41, getTxt);
                alMain.Add(new FlagItem(iA0107, canshu41));
                int iA0128 = GetBase.GetMatchIndex(canshu42, getTxt);
                alMain.Add(new FlagItem(iA0128, canshu42));
                int iPB0150 = GetBase.GetMatchIndex(canshu43, getTxt);
                alMain.Add(new FlagItem(iPB0150, canshu43));
                int iPA0110_1 = GetBase.GetMatchIndex(canshu44, getTxt);
                alMain.Add(new FlagItem(iPA0110_1, canshu44));
                int iPA0510_1 = GetBase.GetMatchIndex(canshu45, getTxt);
                alMain.Add(new FlagItem(iPA0510_1, canshu45));
                // The project label tries 项目经验, then 项目经历 with a colon, then without it. canshu46
                // keeps the form that matched, so the project block read later skips exactly that
                // label's length, 4 or 5 characters.
                int iPF1 = GetBase.GetMatchIndex(canshu46, getTxt);
                if (iPF1 < 0)
                {
                    canshu46 = "项目经历：";
                    iPF1 = GetBase.GetMatchIndex(canshu46, getTxt);
                    if (iPF1 < 0)
                    {
                        canshu46 = "项目经历";
                        iPF1 = GetBase.GetMatchIndex(canshu46, getTxt);
                    }
                }
                alMain.Add(new FlagItem(iPF1, canshu46));
                int iPB0185 = GetBase.GetMatchIndex(canshu47, getTxt);
                alMain.Add(new FlagItem(iPB0185, canshu47));
                int iA0140 = GetBase.GetMatchIndex(canshu48, getTxt);
                alMain.Add(new FlagItem(iA0140, canshu48));
                // The Email label is found by lowercasing the whole text, so EMAIL or eMail match
                // too. The position is recorded under the canshu49 label and serves only as a
                // boundary.
                int iFRootEmail = getTxt.ToLower().IndexOf("email");
                alMain.Add(new FlagItem(iFRootEmail, canshu49));
                // The same lowercase search is used for IT技能, so its two Latin letters may appear
                // in any case.
                int iPB0190 = getTxt.ToLower().IndexOf("it技能");
                alMain.Add(new FlagItem(iPB0190, canshu50));
                int iEmail = GetBase.GetMatchIndex(canshu51, getTxt);
                alMain.Add(new FlagItem(iEmail, canshu51));
                // The skill label falls back to 技能特长 and then 自我描述, and canshu52 keeps whichever
                // form matched.
                int iPA0150 = GetBase.GetMatchIndex(canshu52, getTxt);
                if (iPA0150 < 0)
                {
                    canshu52 = "技能特长";
                    iPA0150 = GetBase.GetMatchIndex(canshu52, getTxt);
                    if (iPA0150 < 0)
                    {
                        canshu52 = "自我描述";
                        iPA0150 = GetBase.GetMatchIndex(canshu52, getTxt);
                    }
                }
                alMain.Add(new FlagItem(iPA0150, canshu52));
                int iA0104 = GetBase.GetMatchIndex(canshu53, getTxt);
                alMain.Add(new FlagItem(iA0104, canshu53));
                int iFDLjobRoot = GetBase.GetMatchIndex(canshu54, getTxt);
                alMain.Add(new FlagItem(iFDLjobRoot, canshu54));
                int iFDLjobRoot1 = GetBase.GetMatchIndex(canshu55, getTxt);
                alMain.Add(new FlagItem(iFDLjobRoot1, canshu55));
                int iFDLjobRoot2 = GetBase.GetMatchIndex(canshu56, getTxt);
                alMain.Add(new FlagItem(iFDLjobRoot2, canshu56));
                int iFDLjobRoot3 = GetBase.GetMatchIndex(canshu57, getTxt);
                alMain.Add(new FlagItem(iFDLjobRoot3, canshu57));
                int iFDLjobRoot4 = GetBase.GetMatchIndex(canshu58, getTxt);
                alMain.Add(new FlagItem(iFDLjobRoot4, canshu58));
                int iPB0180 = GetBase.GetMatchIndex(canshu59, getTxt);
                alMain.Add(new FlagItem(iPB0180, canshu59));
                int iPA0255 = GetBase.GetMatchIndex(canshu60, getTxt);
                alMain.Add(new FlagItem(iPA0255, canshu60));
                // iPA0146 prefers the last 工作经历 that appears before the first date range, so a
                // heading directly above the dated entries wins over an earlier mention, for
                // instance in a summary. Example: 工作经历 at 30 and 200 with the first range at 240
                // gives 200. Without a range, or when no heading precedes it, the first match in
                // the whole text is used.
                int iPA0146 = -1;
                if (iB0111 > 0)
                {
                    iPA0146 = getTxt.Substring(0, iB0111).LastIndexOf(canshu61);
                }
                if (iPA0146 == -1)
                {
                    iPA0146 = GetBase.GetMatchIndex(canshu61, getTxt);
                }
                alMain.Add(new FlagItem(iPA0146, canshu61));
                int iA0111_1 = GetBase.GetMatchIndex(canshu62, getTxt);
                alMain.Add(new FlagItem(iA0111_1, canshu62));
                int iA0185 = GetBase.GetMatchIndex(canshu63, getTxt);
                alMain.Add(new FlagItem(iA0185, canshu63));
                int iPA0187_1 = GetBase.GetMatchIndex(canshu64, getTxt);
                alMain.Add(new FlagItem(iPA0187_1, canshu64));
                int iB0146_1 = GetBase.GetMatchIndex(canshu65, getTxt);
                alMain.Add(new FlagItem(iB0146_1, canshu65));
                int iOtherjob = GetBase.GetMatchIndex(canshu66, getTxt);
                alMain.Add(new FlagItem(iOtherjob, canshu66));
                int iavgbizhong = GetBase.GetMatchIndex(canshu67, getTxt);
                alMain.Add(new FlagItem(iavgbizhong, canshu67));
                int iA0193_1 = GetBase.GetMatchIndex(canshu68, getTxt);
                alMain.Add(new FlagItem(iA0193_1, canshu68));
                int iPCPRoot = GetBase.GetMatchIndex(canshu69, getTxt);
                alMain.Add(new FlagItem(iPCPRoot, canshu69));
                int iPA0151_1 = GetBase.GetMatchIndex(canshu70, getTxt);
                alMain.Add(new FlagItem(iPA0151_1, canshu70));
                int iA0139 = GetBase.GetMatchIndex(canshu71, getTxt);
                alMain.Add(new FlagItem(iA0139, canshu71));
                int iPB0135 = GetBase.GetMatchIndex(canshu72, getTxt);
                alMain.Add(new FlagItem(iPB0135, canshu72));
                int iPB0190_1 = GetBase.GetMatchIndex(canshu73, getTxt);
                alMain.Add(new FlagItem(iPB0190_1, canshu73));
                int iPB0185_1 = GetBase.GetMatchIndex(canshu74, getTxt);
                alMain.Add(new FlagItem(iPB0185_1, canshu74));
                int iPB0175 = GetBase.GetMatchIndex(canshu75, getTxt);
                alMain.Add(new FlagItem(iPB0175, canshu75));
                int iPA0189_1 = GetBase.GetMatchIndex(canshu76, getTxt);
                alMain.Add(new FlagItem(iPA0189_1, canshu76));
                int iA0107_1 = GetBase.GetMatchIndex(canshu77, getTxt);
                alMain.Add(new FlagItem(iA0107_1, canshu77));
                int iD0120_1 = GetBase.GetMatchIndex(canshu78, getTxt);
                alMain.Add(new FlagItem(iD0120_1, canshu78));
                int iPA0187_2 = GetBase.GetMatchIndex(canshu79, getTxt);
                alMain.Add(new FlagItem(iPA0187_2, canshu79));
                int iPB0100 = GetBase.GetMatchIndex(canshu80, getTxt);
                alMain.Add(new FlagItem(iPB0100, canshu80));
                int iPA0198 = GetBase.GetMatchIndex(canshu81, getTxt);
                alMain.Add(new FlagItem(iPA0198, canshu81));
                int iPB0141 = GetBase.GetMatchIndex(canshu82, getTxt);
                alMain.Add(new FlagItem(iPB0141, canshu82));
                int iPA0107 = GetBase.GetMatchIndex(canshu83, getTxt);
                alMain.Add(new FlagItem(iPA0107, canshu83));
                int iA0191 = GetBase.GetMatchIndex(canshu84, getTxt);
                alMain.Add(new FlagItem(iA0191, canshu84));
                int iD0136 = GetBase.GetMatchIndex(canshu85, getTxt);
                alMain.Add(new FlagItem(iD0136, canshu85));
                int iFDLjobRoot5 = GetBase.GetMatchIndex(canshu86, getTxt);
                alMain.Add(new FlagItem(iFDLjobRoot5, canshu86));
                int iFDLjobRoot6 = GetBase.GetMatchIndex(canshu87, getTxt);
                alMain.Add(new FlagItem(iFDLjobRoot6, canshu87));
                int iA0133 = GetBase.GetMatchIndex(canshu88, getTxt);
                alMain.Add(new FlagItem(iA0133, canshu88));
                int iPB0141_1 = GetBase.GetMatchIndex(canshu89, getTxt);
                alMain.Add(new FlagItem(iPB0141_1, canshu89));
                int iPB0105 = GetBase.GetMatchIndex(canshu90, getTxt);
                alMain.Add(new FlagItem(iPB0105, canshu90));
                int iPA0180_1 = GetBase.GetMatchIndex(canshu91, getTxt);
                alMain.Add(new FlagItem(iPA0180_1, canshu91));
                int iPA0193 = GetBase.GetMatchIndex(canshu92, getTxt);
                alMain.Add(new FlagItem(iPA0193, canshu92));
                int iPB0988 = GetBase.GetMatchIndex(canshu93, getTxt);
                alMain.Add(new FlagItem(iPB0988, canshu93));
                int iPB0105_1 = GetBase.GetMatchIndex(canshu94, getTxt);
                alMain.Add(new FlagItem(iPB0105_1, canshu94));
                int iPB0177 = GetBase.GetMatchIndex(canshu95, getTxt);
                alMain.Add(new FlagItem(iPB0177, canshu95));
                int iA0111_2 = GetBase.GetMatchIndex(canshu96, getTxt);
                alMain.Add(new FlagItem(iA0111_2, canshu96));
                int iPB0115 = GetBase.GetMatchIndex(canshu97, getTxt);
                alMain.Add(new FlagItem(iPB0115, canshu97));
                int irootCompanty1 = GetBase.GetMatchIndex(canshu98, getTxt);
                alMain.Add(new FlagItem(irootCompanty1, canshu98));
                int iPB0120 = GetBase.GetMatchIndex(canshu99, getTxt);
                alMain.Add(new FlagItem(iPB0120, canshu99));
                int iPB0141_2 = GetBase.GetMatchIndex(canshu100, getTxt);
                alMain.Add(new FlagItem(iPB0141_2, canshu100));
                int iPB0135_1 = GetBase.GetMatchIndex(canshu101, getTxt);
                alMain.Add(new FlagItem(iPB0135_1, canshu101));
                int iPB0146 = GetBase.GetMatchIndex(canshu102, getTxt);
                alMain.Add(new FlagItem(iPB0146, canshu102));
                int iPB0141_3 = GetBase.GetMatchIndex(canshu103, getTxt);
                alMain.Add(new FlagItem(iPB0141_3, canshu103));
                int iivx01A0111_1 = GetBase.GetMatchIndex(canshu104, getTxt);
                alMain.Add(new FlagItem(iivx01A0111_1, canshu104));
                int iA0111_3 = GetBase.GetMatchIndex(canshu105, getTxt);
                alMain.Add(new FlagItem(iA0111_3, canshu105));
                int iB0108 = GetBase.GetMatchIndex(canshu106, getTxt);
                alMain.Add(new FlagItem(iB0108, canshu106));
                int iPB0177_1 = GetBase.GetMatchIndex(canshu108, getTxt);
                alMain.Add(new FlagItem(iPB0177_1, canshu108));
                int iPB0141_4 = GetBase.GetMatchIndex(canshu109, getTxt);
                alMain.Add(new FlagItem(iPB0141_4, canshu109));
                int icanshu110 = GetBase.GetMatchIndex(canshu110, getTxt);
                alMain.Add(new FlagItem(icanshu110, canshu110));
                // The 职位： label is searched only after 公司：, so the title found belongs to the
                // company just named. The hit is relative to the substring and is shifted back by
                // icanshu110: 公司： at 300 and 职位： 25 characters into the substring gives 325. When
                // nothing is found there, the search repeats over the whole text.
                int iPB0120_1 = 0;
                if (icanshu110 > 0 && icanshu110 < getTxt.Length)
                {
                    iPB0120_1 = GetBase.GetMatchIndex(canshu107, getTxt.Substring(icanshu110, getTxt.Length - icanshu110));
                    if (iPB0120_1 > 0)
                    {
                        iPB0120_1 += icanshu110;
                    }
                    alMain.Add(new FlagItem(iPB0120_1, canshu107));
                }
                if (iPB0120_1 <= 0)
                {
                    iPB0120_1 = GetBase.GetMatchIndex(canshu107, getTxt);
                    // In that fallback alMain can hold two 职位： entries, the earlier one being a
                    // miss at 0 or below, which never acts as a boundary.
                    alMain.Add(new FlagItem(iPB0120_1, canshu107));
                }
                int icanshu111 = GetBase.GetMatchIndex(canshu111, getTxt);
                alMain.Add(new FlagItem(icanshu111, canshu111));
                int icanshu112 = GetBase.GetMatchIndex(canshu112, getTxt);
                alMain.Add(new FlagItem(icanshu112, canshu112));
                int icanshu113 = GetBase.GetMatchIndex(canshu113, getTxt);
                // 所在公司： falls back to the bare 公司：. The longer label is tried first because the
                // shorter one is contained in it, and canshu113 keeps the found form so the
                // current-company read skips the right number of characters.
                if (icanshu113 < 0)
                {
                    canshu113 = "公司：";
                    icanshu113 = GetBase.GetMatchIndex(canshu113, getTxt);
                }
                alMain.Add(new FlagItem(icanshu113, canshu113));
                int icanshu114 = GetBase.GetMatchIndex(canshu114, getTxt);
                alMain.Add(new FlagItem(icanshu114, canshu114));
                int icanshu115 = GetBase.GetMatchIndex(canshu115, getTxt);
                alMain.Add(new FlagItem(icanshu115, canshu115));
                int icanshu116 = GetBase.GetMatchIndex(canshu116, getTxt);
                alMain.Add(new FlagItem(icanshu116, canshu116));
                int icanshu117 = GetBase.GetMatchIndex(canshu117, getTxt);
                alMain.Add(new FlagItem(icanshu117, canshu117));
                int icanshu118 = GetBase.GetMatchIndex(canshu118, getTxt);
                alMain.Add(new FlagItem(icanshu118, canshu118));
                // DateofBirth： falls back to 生日：, and canshu119 keeps the form found, because the
                // birth read uses canshu119.Length to skip past the label.
                int icanshu119 = GetBase.GetMatchIndex(canshu119, getTxt);
                if (icanshu119 < 0)
                {
                    canshu119 = "生日：";
                    icanshu119 = GetBase.GetMatchIndex(canshu119, getTxt);
                }
                alMain.Add(new FlagItem(icanshu119, canshu119));
                int icanshu120 = GetBase.GetMatchIndex(canshu120, getTxt);
                alMain.Add(new FlagItem(icanshu120, canshu120));
                int icanshu121 = GetBase.GetMatchIndex(canshu121, getTxt);
                alMain.Add(new FlagItem(icanshu121, canshu121));
                int icanshu122 = GetBase.GetMatchIndex(canshu122, getTxt);
                alMain.Add(new FlagItem(icanshu122, canshu122));
                int icanshu123 = GetBase.GetMatchIndex(canshu123, getTxt);
                alMain.Add(new FlagItem(icanshu123, canshu123));
                // 其它技能 falls back to 其他：, again keeping the found form in canshu124.
                int icanshu124 = GetBase.GetMatchIndex(canshu124, getTxt);
                if (icanshu124 < 0)
                {
                    canshu124 = "其他：";
                    icanshu124 = GetBase.GetMatchIndex(canshu124, getTxt);
                }
                alMain.Add(new FlagItem(icanshu124, canshu124));
                int icanshu126 = GetBase.GetMatchIndex(canshu125, getTxt);
                alMain.Add(new FlagItem(icanshu126, canshu125));

                #region 性别
                // Sex is the first "男" or "女" anywhere in the text, whichever comes first. "先生"
                // or "小姐" are used only when neither character appears.
                string str5 = "男";
                // Positions of 0 count as absent here, so a text that begins with one of the
                // characters does not count it. Example: 男 at 40 and 女 at 120 select 男; 女 alone at
                // 120 selects 女. The title words are checked only after both characters are absent
                // everywhere.
                string str6 = "女";
                int i5 = GetBase.GetMatchIndex(str5, getTxt);
                int i6 = GetBase.GetMatchIndex(str6, getTxt);
                string strA0107 = "";
                if (i5 > 0 && (i6 <= 0 || i5 < i6))
                {
                    strA0107 = str5;
                    iD0131 = i5 - canshu3.Length;
                }
                else if (i6 > 0)
                {
                    strA0107 = str6;
                    iD0131 = i6 - canshu3.Length;
                }
                else if (GetBase.GetMatchIndex("先生", getTxt) > 0)
                {
                    strA0107 = "男";
                }
                else if (GetBase.GetMatchIndex("小姐", getTxt) > 0)
                {
                    strA0107 = "女";
                }
                #endregion

                #region 四、工作经历
                // r, m and g are reused by every regular-expression step in the rest of the
                // method. Each step reads g[0].Value, which is the empty string when the
                // expression did not match, so an empty value is the not-found signal in all the
                // fallback chains below.
                System.Text.RegularExpressions.Regex r = null;
                System.Text.RegularExpressions.Match m = null;
                System.Text.RegularExpressions.GroupCollection g = null;
                // workCanshu holds the not yet consumed part of the work block and shrinks on each
                // loop pass. workCanshu0 keeps the whole block for the current-company fallback
                // near the end of the method.
                string workCanshu = "";
                string workCanshu0 = "";
                try
                {
                    // iReplaceNumber is how many characters after the found position the block
                    // starts. With 4 the four-character heading, such as 工作经验, is skipped. When
                    // the start comes from a bare date pattern instead of a heading, it becomes 0
                    // so the date itself stays in the block.
                    int iReplaceNumber = 4;
                    // The block start is tried in a fixed order: a heading directly followed by a
                    // year, a heading plus one separator and a year, 工作经历 variants, 工作履历, a bare
                    // range ending in 至今, and finally a heading followed by any text and a year.
                    // Each fallback runs only while the previous ones found nothing.
                    int iPB0130a = GetBase.GetMatchIndex("工作经验[0-9]{4}", getTxt);
                    if (iPB0130a < 0)
                    {
                        iPB0130a = GetBase.GetMatchIndex("工作经验[：★◆]{1}[0-9]{4}", getTxt);
                    }
                    if (iPB0130a < 0)
                    {
                        iPB0130a = GetBase.GetMatchIndex("工作经历[0-9]{4}", getTxt);
                        // This check uses less than 1 instead of less than 0, so a 工作经历 plus year
                        // found at position 0 is also replaced by the search for the heading with
                        // its English text.
                        if (iPB0130a < 1)
                        {
                            iPB0130a = GetBase.GetMatchIndex("工作经验WorkingExperience", getTxt);
                        }
                    }
                    if (iPB0130a < 0)
                    {
                        iPB0130a = GetBase.GetMatchIndex("工作经历[：★◆:]{1}[0-9]{4}", getTxt);
                        if (iPB0130a < 1)
                        {
                            iPB0130a = GetBase.GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                        }
                    }
                    if (iPB0130a < 0)
                    {
                        iPB0130a = GetBase.GetMatchIndex("工作履历[:：]{0,1}[0-9]{4}", getTxt);
                    }
                    if (iPB0130a < 0)
                    {
                        // A date range ending in 至今 is the last resort for the start. The first
                        // form allows a dot and a month of one or two digits from 0 to 8; the
                        // second needs only a year and one or two dashes.
                        iPB0130a = GetBase.GetMatchIndex("[0-9]{4}[\\.]{0,1}[0-8]{1,2}[\\-]{1,2}至今", getTxt);
                        if (iPB0130a < 0)
                        {
                            iPB0130a = GetBase.GetMatchIndex("[0-9]{4}[\\-]{1,2}至今", getTxt);
                        }
                        // The skip is dropped to 0 only when that date search succeeds, since
                        // there is no heading in front of the date to skip.
                        if (iPB0130a > 0)
                            iReplaceNumber = 0;
                    }
                    if (iPB0130a < 0)
                    {
                        iPB0130a = GetBase.GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                        if (iPB0130a < 1)
                        {
                            iPB0130a = GetBase.GetMatchIndex("工作经验.+[0-9]{4}", getTxt);
                        }
                    }
                    // iF0129 marks the project section, the preferred end of the work block. Its
                    // fallbacks go from the most specific heading forms down to the bare 项目经验
                    // anywhere in the text, so some project position is found whenever the word
                    // occurs after position 0.
                    int iF0129 = GetBase.GetMatchIndex("项目经验[0-9]{4}", getTxt);
                    if (iF0129 < 0)
                    {
                        iF0129 = GetBase.GetMatchIndex("项目经验ProjectExperience", getTxt);
                        if (iF0129 < 0)
                        {
                            iF0129 = GetBase.GetMatchIndex("项目经验.-.", getTxt);
                            if (iF0129 < 0)
                                iF0129 = GetBase.GetMatchIndex("项目经验时间：[0-9]{4}", getTxt);
                            if (iF0129 < 0)
                                iF0129 = GetBase.GetMatchIndex("项目经历：[0-9]{4}", getTxt);
                            if (iF0129 < 0)
                                iF0129 = GetBase.GetMatchIndex("项目经验[：:]{1}", getTxt);
                            if (iF0129 < 0)
                                iF0129 = GetBase.GetMatchIndex("项目经历[：:]{1}", getTxt);
                            if (iF0129 < 0)
                                iF0129 = GetBase.GetMatchIndex("项目经历[0-9]{4}", getTxt);
                            if (iF0129 < 0)
                                iF0129 = GetBase.GetMatchIndex("项目经验", getTxt);
                        }
                    }
                    // X1110 marks the education section, the second choice for ending the work
                    // block. The forms go from a heading directly followed by a year down to the
                    // bare 教育经历 and then the training headings.
                    int X1110 = GetBase.GetMatchIndex("教育背景[0-9]{4}", getTxt);
                    if (X1110 < 0)
                    {
                        X1110 = GetBase.GetMatchIndex("教育背景[：★◆:]{1}[0-9]{4}", getTxt);
                    }
                    if (X1110 < 0)
                    {
                        X1110 = GetBase.GetMatchIndex("教育经历[0-9]{4}", getTxt);
                        if (X1110 < 0)
                            X1110 = GetBase.GetMatchIndex("教育经历", getTxt);
                    }
                    if (X1110 < 0)
                    {
                        X1110 = GetBase.GetMatchIndex("教育经历：[0-9]{4}", getTxt);
                        if (X1110 < 0)
                        {
                            X1110 = GetBase.GetMatchIndex("教育及培训[0-9]{4}", getTxt);
                        }
                        if (X1110 < 0)
                        {
                            X1110 = GetBase.GetMatchIndex("教育培训[：★◆:]{1}[0-9]{4}", getTxt);
                        }
                    }
                    // Language ability and then self-evaluation, other skills or certificates are
                    // further end markers, used only when neither project nor education ends the
                    // block.
                    int X1111 = GetBase.GetMatchIndex("语言能力", getTxt);
                    int X1112 = GetBase.GetMatchIndex("自我评价", getTxt);
                    if (X1112 < 0)
                    {
                        X1112 = GetBase.GetMatchIndex("其它技能", getTxt);
                    }
                    if (X1112 < 0)
                    {
                        X1112 = GetBase.GetMatchIndex("技能证书[：★◆:]{0,1}", getTxt);
                    }

                    //截取 工作经验 到 教育经验 部分
                    if (iPB0130a > 0 && iF0129 > 0 && iF0129 - iPB0130a - 4 > 0)
                    {
                        // The end marker must lie at least 5 characters past the start. Example:
                        // start 100, skip 4, project heading at 300 gives Substring(104, 196), the
                        // characters from 104 up to 299, so the project heading itself is left
                        // out. The third and fourth conditions also require the marker to lie
                        // after the start.
                        workCanshu = getTxt.Substring(iPB0130a + iReplaceNumber, iF0129 - iPB0130a - iReplaceNumber);
                    }
                    else if (iPB0130a > 0 && X1110 > 0 && X1110 - iPB0130a - 4 > 0)
                    {
                        workCanshu = getTxt.Substring(iPB0130a + iReplaceNumber, X1110 - iPB0130a - iReplaceNumber);
                    }
                    else if (iPB0130a > 0 && X1111 > 0 & X1111 > iPB0130a && X1111 - iPB0130a - 4 > 0)
                    {
                        workCanshu = getTxt.Substring(iPB0130a + iReplaceNumber, X1111 - iPB0130a - iReplaceNumber);
                    }
                    else if (iPB0130a > 0 && X1112 > 0 & X1112 > iPB0130a && X1112 - iPB0130a - 4 > 0)
                    {
                        workCanshu = getTxt.Substring(iPB0130a + iReplaceNumber, X1112 - iPB0130a - iReplaceNumber);
                    }
                    else if (iPB0130a > 0 && getTxt.Length > iPB0130a + 10)
                    {
                        // Without a usable end marker the block runs to the end of the text, but
                        // only when more than 10 characters follow the start; otherwise workCanshu
                        // stays empty and the loop does not run.
                        workCanshu = getTxt.Substring(iPB0130a + iReplaceNumber, getTxt.Length - iPB0130a - iReplaceNumber);
                    }

                    workCanshu0 = workCanshu;
                    // alWork is a class member and is replaced here, so entries from a previous
                    // call are never kept. The residence fallback further down and any caller read
                    // it after the loop.
                    alWork = new ArrayList();
                    int iWorkNumber = 0;
                    // Each pass cuts one entry off the front of workCanshu. The loop ends when
                    // workCanshu becomes empty, when no block start was found, after 20 passes, or
                    // when a pass throws.
                    while (iPB0130a > 0 && workCanshu.Length > 0)
                    {
                        try
                        {
                            iWorkNumber++;
                            // The 20-pass cap also bounds passes that only strip a noise prefix
                            // and continue without producing an entry.
                            if (iWorkNumber > 20)
                                break;
                            if (workCanshu.Trim() != "")
                            {
                                workCanshu = workCanshu.Trim();
                                // After trimming, one leading colon, star, diamond, u or ü is
                                // dropped; these characters separate a heading from the first
                                // entry. Only a single character is removed per pass.
                                if (workCanshu.Trim().IndexOf("：") == 0 || workCanshu.Trim().IndexOf(":") == 0 || workCanshu.Trim().IndexOf("★") == 0 || workCanshu.Trim().IndexOf("◆") == 0 || workCanshu.Trim().IndexOf("u") == 0 || workCanshu.Trim().IndexOf("ü") == 0)
                                {
                                    workCanshu = workCanshu.Substring(1, workCanshu.Length - 1);
                                }
                            }
                            string strTempWork = "";
                            ArrayList alCompanty = new ArrayList();
                            TWork tw = new TWork();
                            // The search for the next entry's date runs on workCanshu minus its
                            // first character, so the date at position 0, which belongs to the
                            // current entry, cannot match. A hit at iTemp in that shorter string
                            // sits at iTemp + 1 in workCanshu. Fifteen patterns are tried in
                            // order, and strTemp1 keeps the one that matched because it is reused
                            // to test the prefix and to find the date after the current one.
                            string strTemp1 = "[0-9]{4}年[0-9]{1,2}月\\-\\-";
                            string strTemp2 = "";
                            int iTemp = GetBase.GetMatchIndex(strTemp1, workCanshu.Substring(1, workCanshu.Length - 1), ref strTemp2);
                            if (iTemp < 0)
                            {
                                strTemp1 = "[0-9]{4}\\.[0-9]{1,2}\\-";
                                iTemp = GetBase.GetMatchIndex(strTemp1, workCanshu.Substring(1, workCanshu.Length - 1), ref strTemp2);
                            }
                            if (iTemp < 0)
                            {
                                strTemp1 = "[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~至]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}";
                                iTemp = GetBase.GetMatchIndex(strTemp1, workCanshu.Substring(1, workCanshu.Length - 1), ref strTemp2);
                            }
                            if (iTemp < 0)
                            {
                                strTemp1 = "[0-9]{4}\\/[0-9]{1,2}\\-\\-";
                                iTemp = GetBase.GetMatchIndex(strTemp1, workCanshu.Substring(1, workCanshu.Length - 1), ref strTemp2);
                            }
                            if (iTemp < 0)
                            {
                                strTemp1 = "[0-9]{4}\\/[0-9]{1,2}\\-";
                                iTemp = GetBase.GetMatchIndex(strTemp1, workCanshu.Substring(1, workCanshu.Length - 1), ref strTemp2);
                            }
                            if (iTemp < 0)
                            {
                                strTemp1 = "[0-9]{4}年[0-9]{1,2}月\\-";
                                iTemp = GetBase.GetMatchIndex(strTemp1, workCanshu.Substring(1, workCanshu.Length - 1), ref strTemp2);
                            }
                            if (iTemp < 0)
                            {
                                strTemp1 = "[0-9]{4}年[0-9]{1,2}月–";
                                iTemp = GetBase.GetMatchIndex(strTemp1, workCanshu.Substring(1, workCanshu.Length - 1), ref strTemp2);
                            }
                            if (iTemp < 0)
                            {
                                strTemp1 = "[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}";
                                iTemp = GetBase.GetMatchIndex(strTemp1, workCanshu.Substring(1, workCanshu.Length - 1), ref strTemp2);
                            }
                            if (iTemp < 0)
                            {
                                strTemp1 = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}";
                                iTemp = GetBase.GetMatchIndex(strTemp1, workCanshu.Substring(1, workCanshu.Length - 1), ref strTemp2);
                            }
                            if (iTemp < 0)
                            {
                                strTemp1 = "[0-9]{4}年[0-9]{1,2}月至";
                                iTemp = GetBase.GetMatchIndex(strTemp1, workCanshu.Substring(1, workCanshu.Length - 1), ref strTemp2);
                            }
                            if (iTemp < 0)
                            {
                                strTemp1 = "[0-9]{4}年[\\-]{2,3}";
                                iTemp = GetBase.GetMatchIndex(strTemp1, workCanshu.Substring(1, workCanshu.Length - 1), ref strTemp2);
                            }
                            if (iTemp < 0)
                            {
                                strTemp1 = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~]{1,2}";
                                iTemp = GetBase.GetMatchIndex(strTemp1, workCanshu.Substring(1, workCanshu.Length - 1), ref strTemp2);
                            }
                            if (iTemp < 0)
                            {
                                // Six digits on each side of the separator cover compact
                                // year-month forms such as 123405-123607.
                                strTemp1 = "[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}";
                                iTemp = GetBase.GetMatchIndex(strTemp1, workCanshu.Substring(1, workCanshu.Length - 1), ref strTemp2);
                            }
                            if (iTemp < 0)
                            {
                                // Years starting with 2 joined by a dash or tilde, without months,
                                // are the last full-range form tried.
                                strTemp1 = "2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}";
                                iTemp = GetBase.GetMatchIndex(strTemp1, workCanshu.Substring(1, workCanshu.Length - 1), ref strTemp2);
                            }
                            if (iTemp < 0)
                            {
                                strTemp1 = "[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}到";
                                iTemp = GetBase.GetMatchIndex(strTemp1, workCanshu.Substring(1, workCanshu.Length - 1), ref strTemp2);
                            }

                            string strFullWorkCanshu = "";//把一段完整的工作经历取出来
                            // strCompanty receives the text in front of the first date when the
                            // company precedes the date. An empty strCompanty later lets the
                            // company be read from the text after the date instead.
                            string strCompanty = "";
                            if (iTemp > 0)
                            {
                                // strFullWorkCanshu is first set to everything before the next
                                // date. If that prefix holds no date of the same pattern and does
                                // not start with two digits, the entry's own date must come after
                                // a leading company name, and the block below extends the entry
                                // forward to the following date. Otherwise the prefix already
                                // holds the whole entry and workCanshu advances past it.
                                strFullWorkCanshu = workCanshu.Substring(0, iTemp + 1);
                                if (GetBase.GetMatchIndex(strTemp1, strFullWorkCanshu) < 0 && !GetBaseInfo.IsNum(strFullWorkCanshu.Substring(0, 2)))
                                {
                                    if (strFullWorkCanshu.Trim() != "" && strFullWorkCanshu.Length < 20)
                                    {
                                        // Prefixes under 20 characters that contain 按时间, start
                                        // with 一 or equal 时间： are treated as noise. Replace
                                        // removes every occurrence of that text from workCanshu,
                                        // not only the leading one, and the pass restarts without
                                        // creating an entry.
                                        if (strFullWorkCanshu.IndexOf("按时间") >= 0 || strFullWorkCanshu.IndexOf("一") == 0 || strFullWorkCanshu == "时间：")
                                        {
                                            workCanshu = workCanshu.Replace(strFullWorkCanshu, "");
                                            continue;
                                        }
                                    }
                                    try
                                    {
                                        if (strFullWorkCanshu.Trim() != "" && workCanshu.Length > strFullWorkCanshu.Length)
                                        {
                                            // strLeft is the rest of workCanshu after the prefix,
                                            // so it starts at the current entry's own date.
                                            string strLeft = workCanshu;
                                            strLeft = strLeft.Substring(strFullWorkCanshu.Length, strLeft.Length - strFullWorkCanshu.Length);
                                            if (strLeft.Length > 10)
                                            {
                                                string strTempLeft = "";
                                                // The same date pattern is searched again after the
                                                // first 10 characters of strLeft, which skips the
                                                // current entry's own date, so iB + 10 is where the
                                                // next entry's date starts in strLeft. Requiring iB
                                                // above 10 means the cut keeps at least 21
                                                // characters.
                                                int iB = GetBase.GetMatchIndex(strTemp1, strLeft.Substring(10, strLeft.Length - 10), ref strTempLeft);
                                                if (iB > 0 && strTempLeft.Trim() != "" && iB > 10)
                                                {
                                                    strLeft = strLeft.Substring(0, iB + 10);
                                                    // The next entry's company is taken to sit between
                                                    // the last punctuation mark and the next date. iC is
                                                    // the largest LastIndexOf over these ASCII and
                                                    // full-width marks; a dot inside a date counts as
                                                    // well, but any mark after it wins.
                                                    ArrayList alCompanyIndx = new ArrayList();
                                                    alCompanyIndx.Add(",");
                                                    alCompanyIndx.Add("，");
                                                    alCompanyIndx.Add(".");
                                                    alCompanyIndx.Add("。");
                                                    alCompanyIndx.Add(";");
                                                    alCompanyIndx.Add("；");
                                                    alCompanyIndx.Add("：");
                                                    alCompanyIndx.Add(":");
                                                    alCompanyIndx.Add("、");
                                                    alCompanyIndx.Add("!");
                                                    alCompanyIndx.Add("！");
                                                    int iC = 0;
                                                    foreach (string strS in alCompanyIndx)
                                                    {
                                                        if (strLeft.LastIndexOf(strS) > 0 && strLeft.LastIndexOf(strS) > iC)
                                                        {
                                                            iC = strLeft.LastIndexOf(strS);
                                                        }
                                                    }
                                                    // Example: workCanshu
                                                    // 公司A1234.03-1236.06负责销售。公司B1237.01-... gives the
                                                    // prefix 公司A and cuts strLeft to
                                                    // 1234.03-1236.06负责销售。公司B. iC is the 。 at 19, so the
                                                    // entry becomes 公司A1234.03-1236.06负责销售。, 公司A is
                                                    // saved as the company, and 公司B1237.01-... remains
                                                    // for the next pass.
                                                    if (iC != 9999999 && iC > 0 && strLeft.Length > iC + 1)
                                                    {
                                                        strCompanty = strFullWorkCanshu;
                                                        strLeft = strFullWorkCanshu + strLeft.Substring(0, iC + 1);
                                                        strFullWorkCanshu = strLeft;
                                                        // Replace removes every copy of the entry text, so
                                                        // an identical entry elsewhere in the block is
                                                        // consumed at the same time.
                                                        workCanshu = workCanshu.Replace(strFullWorkCanshu, "");
                                                    }
                                                    else
                                                    {
                                                        // Without a usable mark, or when the next date lies
                                                        // within the first 10 characters, the whole
                                                        // remainder becomes this entry and emptying
                                                        // workCanshu ends the loop after this pass.
                                                        strFullWorkCanshu = workCanshu;
                                                        workCanshu = "";
                                                    }
                                                }
                                                else
                                                {
                                                    strFullWorkCanshu = workCanshu;
                                                    workCanshu = "";
                                                }
                                            }
                                            else
                                            {
                                                strFullWorkCanshu = workCanshu;
                                                workCanshu = "";
                                            }
                                        }
                                        else
                                        {
                                            strFullWorkCanshu = workCanshu;
                                            workCanshu = "";
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any exception while splitting also turns the remainder
                                        // into the final entry instead of stopping the loop.
                                        strFullWorkCanshu = workCanshu;
                                        workCanshu = "";
                                    }
                                }
                                else
                                {
                                    // The prefix already ends just before the next date, so the
                                    // remainder starts exactly at that date for the next pass.
                                    workCanshu = workCanshu.Substring(iTemp + 1, workCanshu.Length - iTemp - 1);
                                }
                            }
                            else
                            {
                                // No further date was found, so the remainder is the final entry.
                                strFullWorkCanshu = workCanshu;
                                workCanshu = "";
                            }

                            // iTempEnd set to 1 marks the generic closed-range form whose
                            // year-month separator may also be a dash, so the split further down
                            // must not use the first dash.
                            int iTempEnd = 0;
                            // The entry's own date is first looked for as an open range ending in
                            // 至今 or 现在, through 22 patterns from specific to generic. The first
                            // non-empty match wins, and every later pattern is skipped by its
                            // empty-value check.
                            r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今");
                            m = r.Match(strFullWorkCanshu);
                            g = m.Groups;
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}\\/[0-9]{1,2}\\-至今");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}\\.[0-9]{1,2}–至今");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月\\-至今");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月–至今");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}\\.[0-9]{1,2}[\\-]{2,6}至今");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月–至今");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月—至今");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月——至今");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月至今");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[\\-]{2,3}至今");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}[\\-]{1,2}至今");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}\\.[0-9]{1,2}~至今");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}\\.[0-9]{1,2}~现在");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}至今");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}至今");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}至今");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}至今");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                            }

                            // dateWork receives the length of the matched date and dateWork0 its
                            // position in the entry. The pair is stored in alCompanty so the date
                            // acts as a boundary and the company read after the date can skip it.
                            string dateWork = "";
                            int dateWork0 = 0;
                            if (g[0].Value == "")//截取中间
                            {
                                // No open range was found, so closed ranges are tried with the
                                // same first-match-wins rule, again from specific year-month forms
                                // down to bare years.
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月");
                                m = r.Match(strFullWorkCanshu);
                                g = m.Groups;
                                if (g[0].Value == "")
                                {
                                    r = new System.Text.RegularExpressions.Regex("[0-9]{4}\\.[0-9]{1,2}\\-[0-9]{4}\\.[0-9]{1,2}");
                                    m = r.Match(strFullWorkCanshu);
                                    g = m.Groups;
                                }
                                if (g[0].Value == "")
                                {
                                    r = new System.Text.RegularExpressions.Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-[0-9]{4}\\/[0-9]{1,2}");
                                    m = r.Match(strFullWorkCanshu);
                                    g = m.Groups;
                                }
                                if (g[0].Value == "")
                                {
                                    r = new System.Text.RegularExpressions.Regex("[0-9]{4}\\/[0-9]{1,2}\\-[0-9]{4}\\/[0-9]{1,2}");
                                    m = r.Match(strFullWorkCanshu);
                                    g = m.Groups;
                                }
                                if (g[0].Value == "")
                                {
                                    r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月\\-[0-9]{4}年[0-9]{1,2}月");
                                    m = r.Match(strFullWorkCanshu);
                                    g = m.Groups;
                                }
                                if (g[0].Value == "")
                                {
                                    r = new System.Text.RegularExpressions.Regex("[0-9]{4}\\.[0-9]{1,2}[\\-]{2,6}[0-9]{4}\\.[0-9]{1,2}");
                                    m = r.Match(strFullWorkCanshu);
                                    g = m.Groups;
                                }
                                if (g[0].Value == "")
                                {
                                    r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月");
                                    m = r.Match(strFullWorkCanshu);
                                    g = m.Groups;
                                }
                                if (g[0].Value == "")
                                {
                                    r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月");
                                    m = r.Match(strFullWorkCanshu);
                                    g = m.Groups;
                                }
                                if (g[0].Value == "")
                                {
                                    r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月");
                                    m = r.Match(strFullWorkCanshu);
                                    g = m.Groups;
                                }
                                if (g[0].Value == "")
                                {
                                    r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月至[0-9]{4}年[0-9]{1,2}月");
                                    m = r.Match(strFullWorkCanshu);
                                    g = m.Groups;
                                }
                                if (g[0].Value == "")
                                {
                                    r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[\\-]{2,3}[0-9]{4}年");
                                    m = r.Match(strFullWorkCanshu);
                                    g = m.Groups;
                                }
                                if (g[0].Value == "")
                                {
                                    r = new System.Text.RegularExpressions.Regex("[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}[0-9]{4}\\.[0-9]{1,2}");
                                    m = r.Match(strFullWorkCanshu);
                                    g = m.Groups;
                                }
                                if (g[0].Value == "")
                                {
                                    r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}[0-9]{4}年[0-9]{1,2}月");
                                    m = r.Match(strFullWorkCanshu);
                                    g = m.Groups;
                                }
                                if (g[0].Value == "")
                                {
                                    // In this generic form the characters between year and month
                                    // may be the same dashes as between the two dates, so iTempEnd
                                    // flags it for the special split below.
                                    r = new System.Text.RegularExpressions.Regex("[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}");
                                    m = r.Match(strFullWorkCanshu);
                                    g = m.Groups;
                                    if (g[0].Value != "") iTempEnd = 1;
                                }
                                if (g[0].Value == "")
                                {
                                    r = new System.Text.RegularExpressions.Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}");
                                    m = r.Match(strFullWorkCanshu);
                                    g = m.Groups;
                                }
                                if (g[0].Value == "")
                                {
                                    r = new System.Text.RegularExpressions.Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}到[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}");
                                    m = r.Match(strFullWorkCanshu);
                                    g = m.Groups;
                                }
                                if (g[0].Value == "")
                                {
                                    r = new System.Text.RegularExpressions.Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}");
                                    m = r.Match(strFullWorkCanshu);
                                    g = m.Groups;
                                }
                                if (g[0].Value == "")
                                {
                                    r = new System.Text.RegularExpressions.Regex("2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}");
                                    m = r.Match(strFullWorkCanshu);
                                    g = m.Groups;
                                    if (g[0].Value == "")
                                    {
                                        r = new System.Text.RegularExpressions.Regex("2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}");
                                        m = r.Match(strFullWorkCanshu);
                                        g = m.Groups;
                                    }
                                }
                                if (g[0].Value == "")
                                {
                                    r = new System.Text.RegularExpressions.Regex("[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}至[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}");
                                    m = r.Match(strFullWorkCanshu);
                                    g = m.Groups;
                                }

                                if (g[0].Value != "")
                                {
                                    // iTemp1 is where the begin date ends. Separators are tried in
                                    // order: double dash, 到, single dash, then em dash, en dash,
                                    // both tildes, full-width minus, and 至 only when the match has
                                    // no 至今.
                                    int iTemp1 = g[0].Value.IndexOf("--");
                                    if (iTemp1 < 0)
                                    {
                                        iTemp1 = g[0].Value.IndexOf("到");
                                    }
                                    if (iTemp1 < 0)
                                    {
                                        iTemp1 = g[0].Value.IndexOf("-");
                                        // For the generic form the first dash lies inside the
                                        // begin date. Example: 1234-05-1236-07 has its first dash
                                        // at 4, but the pattern below matches 1234-05- with length
                                        // 8, so iTemp1 becomes 7, the dash between the two dates.
                                        if (iTemp1 > 0 && iTempEnd == 1)
                                        {
                                            string str = g[0].Value;
                                            r = new System.Text.RegularExpressions.Regex("[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}[～\\-—–~]{1,2}");
                                            m = r.Match(str);
                                            System.Text.RegularExpressions.GroupCollection g1 = m.Groups;
                                            if (g1[0].Value != "")
                                            {
                                                iTemp1 = g1[0].Value.Length - 1;
                                            }
                                        }
                                    }
                                    if (iTemp1 < 0)
                                    {
                                        iTemp1 = g[0].Value.IndexOf("—");
                                    }
                                    if (iTemp1 < 0)
                                    {
                                        iTemp1 = g[0].Value.IndexOf("–");
                                    }
                                    if (iTemp1 < 0)
                                    {
                                        iTemp1 = g[0].Value.IndexOf("~");
                                    }
                                    if (iTemp1 < 0)
                                    {
                                        iTemp1 = g[0].Value.IndexOf("～");
                                    }
                                    if (iTemp1 < 0)
                                    {
                                        iTemp1 = g[0].Value.IndexOf("－");
                                    }
                                    if (iTemp1 < 0)
                                    {
                                        if (g[0].Value.IndexOf("至今") < 0)
                                        {
                                            iTemp1 = g[0].Value.IndexOf("至");
                                        }
                                    }
                                    // strBegin is everything before the separator; strEnd starts
                                    // at the separator and is cleaned next. Example:
                                    // 1234.05-1236.07 gives 1234.05 and -1236.07.
                                    tw.strBegin = g[0].Value.Substring(0, iTemp1);
                                    tw.strEnd = g[0].Value.Substring(iTemp1, g[0].Value.Length - iTemp1);
                                    // An end starting with 到 only loses that one character. Other
                                    // ends lose every dash and tilde, which turns -1236.07 into
                                    // 1236.07.
                                    if (tw.strEnd.Length > 2 && tw.strEnd.Substring(0, 1) == "到")
                                    {
                                        tw.strEnd = tw.strEnd.Substring(1, tw.strEnd.Length - 1);
                                    }
                                    else
                                    {
                                        tw.strEnd = tw.strEnd.Replace("--", "");
                                        tw.strEnd = tw.strEnd.Replace("-", "");
                                        tw.strEnd = tw.strEnd.Replace("—", "");
                                        tw.strEnd = tw.strEnd.Replace("–", "");
                                        tw.strEnd = tw.strEnd.Replace("～", "");
                                        tw.strEnd = tw.strEnd.Replace("~", "");
                                    }
                                    // For the generic form, removing dashes would also delete the
                                    // one inside the end date, so the end is rebuilt from the
                                    // match and only its first character is dropped; 1236-07 stays
                                    // intact.
                                    if (iTempEnd == 1)
                                    {
                                        tw.strEnd = g[0].Value.Substring(iTemp1, g[0].Value.Length - iTemp1);
                                        tw.strEnd = tw.strEnd.Substring(1, tw.strEnd.Length - 1);
                                    }
                                    // A 至 used as the separator is stripped from the end, while an
                                    // end containing 至今 keeps it untouched.
                                    if (tw.strEnd.Trim() != "" && tw.strEnd.IndexOf("至今") < 0)
                                    {
                                        tw.strEnd = tw.strEnd.Replace("至", "");
                                    }
                                    // Only the length of dateWork is read later. It is cut to the
                                    // length of the matched date so the company read can skip
                                    // exactly that many characters after dateWork0.
                                    dateWork = "2011年04月--2011年04月----".Substring(0, g[0].Value.Length);
                                    dateWork0 = g[0].Index;
                                    alCompanty.Add(new FlagItem(dateWork0, dateWork));
                                }
                            }
                            else
                            {
                                // Open range: the begin date ends at the first separator found, in
                                // nearly the same order as for closed ranges, and the end is fixed
                                // to 至今. Example: 1234.05-至今 gives begin 1234.05. With no
                                // separator above position 0, strBegin and strEnd are not set
                                // here.
                                int iTemp1 = g[0].Value.IndexOf("--");
                                if (iTemp1 < 0)
                                {
                                    iTemp1 = g[0].Value.IndexOf("到");
                                }
                                if (iTemp1 < 0)
                                {
                                    iTemp1 = g[0].Value.IndexOf("-");
                                }
                                if (iTemp1 < 0)
                                {
                                    iTemp1 = g[0].Value.IndexOf("–");
                                }
                                if (iTemp1 < 0)
                                {
                                    iTemp1 = g[0].Value.IndexOf("—");
                                }
                                if (iTemp1 < 0)
                                {
                                    iTemp1 = g[0].Value.IndexOf("~");
                                }
                                if (iTemp1 < 0)
                                {
                                    iTemp1 = g[0].Value.IndexOf("～");
                                }
                                if (iTemp1 < 0)
                                {
                                    iTemp1 = g[0].Value.IndexOf("－");
                                }
                                if (iTemp1 < 0)
                                {
                                    iTemp1 = g[0].Value.IndexOf("至");
                                }
                                if (iTemp1 > 0)
                                {
                                    tw.strBegin = g[0].Value.Substring(0, iTemp1);
                                    tw.strEnd = "至今";
                                }
                                // As for closed ranges, dateWork only needs to carry the matched
                                // text's length.
                                dateWork = "2011年04月--至今-----".Substring(0, g[0].Value.Length);
                                dateWork0 = g[0].Index;
                                alCompanty.Add(new FlagItem(dateWork0, dateWork));
                            }

                            try
                            {
                                // strTempWork keeps the matched date text so it can be removed
                                // from a short company string further down.
                                if (!System.Convert.IsDBNull(g[0].Value) && g[0].Value != null)
                                {
                                    strTempWork = g[0].Value;
                                }
                            }
                            catch (Exception ex1)
                            {
                            }

                            try
                            {
                                // When this entry's dates equal those of an earlier entry, the
                                // text is appended to that earlier entry. The current tw is still
                                // processed below and may then be merged again by the same-dates
                                // check before adding.
                                if (tw.strBegin.Trim() != "" && tw.strEnd.Trim() != "")
                                {
                                    for (int i8 = 0; i8 < alWork.Count; i8++)
                                    {
                                        TWork twtemp1 = (TWork)alWork[i8];
                                        if (twtemp1.strBegin == tw.strBegin && twtemp1.strEnd == tw.strEnd)
                                        {
                                            // RemoveAt followed by Add moves the merged entry to
                                            // the end of the list. The for loop then stops, so the
                                            // moved entry is not matched again in this pass.
                                            alWork.RemoveAt(i8);
                                            // Before appending, the entry text is reflowed: a line
                                            // break goes after each 。 and semicolon, before labels
                                            // such as 公司描述： or 工作地点：, and after labels such as
                                            // 所属行业： or 职位类别：.
                                            twtemp1.strDetail = twtemp1.strDetail + strFullWorkCanshu.Replace("。", "。\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("；", "；\r\n")
                                        .Replace(";", ";\r\n").Replace("公司介绍：", "公司介绍：\r\n").Replace("所属行业：", "所属行业：\r\n").Replace("公司性质：", "公司性质：\r\n").Replace("公司规模：", "公司规模：\r\n").Replace("职位类别：", "职位类别：\r\n").Replace("汇报对象：", "汇报对象：\r\n").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "职位月薪（税前）：\r\n").Replace(
                                            "工作地点：", "\r\n工作地点：").Replace("职责描述：", "职责描述：\r\n").Replace("工作业绩及成果：", "工作业绩及成果：\r\n");
                                            // If the merged entry still has no title, one is taken
                                            // from its detail: a run of letters or Chinese
                                            // characters ending in a year and month, with the date
                                            // and 未填写 removed. Example: 销售经理1236.07 leaves 销售经理. A
                                            // non-empty result from GetWorkInfoTitleIndex then
                                            // replaces it.
                                            if (twtemp1.strTitle.Trim() == "" && twtemp1.strDetail.Trim() != "")
                                            {
                                                r = new System.Text.RegularExpressions.Regex("[a-zA-Z\\u4e00-\\u9fa5]+[0-9]{4}\\.[0-9]{1,2}");
                                                m = r.Match(twtemp1.strDetail.Trim());
                                                g = m.Groups;
                                                if (g[0].Value != "")
                                                {
                                                    twtemp1.strTitle = g[0].Value;
                                                    r = new System.Text.RegularExpressions.Regex("[0-9]{4}\\.[0-9]{1,2}");
                                                    m = r.Match(twtemp1.strTitle.Trim());
                                                    g = m.Groups;
                                                    if (g[0].Value.Trim() != "")
                                                    {
                                                        twtemp1.strTitle = twtemp1.strTitle.Replace(g[0].Value.Trim(), "").Replace("未填写", "");
                                                        if (twtemp1.strTitle.Trim() != "")
                                                        {
                                                            string companyTemp1 = "";
                                                            GetWorkInfoTitleIndex(twtemp1.strTitle, ref companyTemp1);
                                                            if (companyTemp1.Trim() != "")
                                                            {
                                                                twtemp1.strTitle = companyTemp1;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            alWork.Add(twtemp1);
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex2)
                            {
                            }

                            // Sub-labels inside the entry are located with IndexOf relative to
                            // strFullWorkCanshu and stored in alCompanty next to the date already
                            // there. The company, city and title reads below end at the nearest
                            // later position in this list, not in alMain.
                            string canshu131 = "公司介绍：";
                            int iCanshu131 = strFullWorkCanshu.IndexOf(canshu131);
                            alCompanty.Add(new FlagItem(iCanshu131, canshu131));
                            string canshu132 = "所属行业：";
                            int iCanshu132 = strFullWorkCanshu.IndexOf(canshu132);
                            alCompanty.Add(new FlagItem(iCanshu132, canshu132));
                            string canshu133 = "公司性质：";
                            int iCanshu133 = strFullWorkCanshu.IndexOf(canshu133);
                            alCompanty.Add(new FlagItem(iCanshu133, canshu133));
                            string canshu134 = "公司规模：";
                            int iCanshu134 = strFullWorkCanshu.IndexOf(canshu134);
                            alCompanty.Add(new FlagItem(iCanshu134, canshu134));
                            string canshu135 = "职位类别：";
                            int iCanshu135 = strFullWorkCanshu.IndexOf(canshu135);
                            alCompanty.Add(new FlagItem(iCanshu135, canshu135));
                            string canshu136 = "汇报对象：";
                            int iCanshu136 = strFullWorkCanshu.IndexOf(canshu136);
                            alCompanty.Add(new FlagItem(iCanshu136, canshu136));
                            string canshu137 = "下属人数：";
                            int iCanshu137 = strFullWorkCanshu.IndexOf(canshu137);
                            alCompanty.Add(new FlagItem(iCanshu137, canshu137));
                            string canshu138 = "职位月薪（税前）：";
                            int iCanshu138 = strFullWorkCanshu.IndexOf(canshu138);
                            alCompanty.Add(new FlagItem(iCanshu138, canshu138));
                            string canshu139 = "工作地点：";
                            int iCanshu139 = strFullWorkCanshu.IndexOf(canshu139);
                            alCompanty.Add(new FlagItem(iCanshu139, canshu139));
                            string canshu140 = "职责描述：";
                            int iCanshu140 = strFullWorkCanshu.IndexOf(canshu140);
                            alCompanty.Add(new FlagItem(iCanshu140, canshu140));
                            string canshu141 = "工作业绩及成果：";
                            int iCanshu141 = strFullWorkCanshu.IndexOf(canshu141);
                            alCompanty.Add(new FlagItem(iCanshu141, canshu141));
                            string canshu142 = "月薪：";
                            int iCanshu142 = strFullWorkCanshu.IndexOf(canshu142);
                            // The monthly-salary label falls back from the full-width colon to the
                            // ASCII colon, and canshu142 keeps the form found.
                            if (iCanshu142 < 0)
                            {
                                canshu142 = "月薪:";
                                iCanshu142 = strFullWorkCanshu.IndexOf(canshu142);
                            }
                            alCompanty.Add(new FlagItem(iCanshu142, canshu142));
                            string canshu143 = "企业性质：";
                            int iCanshu143 = strFullWorkCanshu.IndexOf(canshu143);
                            alCompanty.Add(new FlagItem(iCanshu143, canshu143));
                            string canshu145 = "工作描述：";
                            int iCanshu145 = strFullWorkCanshu.IndexOf(canshu145);
                            alCompanty.Add(new FlagItem(iCanshu145, canshu145));
                            string canshu148 = "公司描述：";
                            int iCanshu148 = strFullWorkCanshu.IndexOf(canshu148);
                            alCompanty.Add(new FlagItem(iCanshu148, canshu148));
                            string canshu149 = "公司行业：";
                            int iCanshu149 = strFullWorkCanshu.IndexOf(canshu149);
                            alCompanty.Add(new FlagItem(iCanshu149, canshu149));
                            string canshu150 = "工作职责：";
                            int iCanshu150 = strFullWorkCanshu.IndexOf(canshu150);
                            // 工作职责 falls back to 工作职责和业绩： and then to the colon-less form;
                            // canshu150 keeps the form found.
                            if (iCanshu150 < 0)
                            {
                                canshu150 = "工作职责和业绩：";
                                iCanshu150 = strFullWorkCanshu.IndexOf(canshu150);
                                if (iCanshu150 < 0)
                                {
                                    canshu150 = "工作职责";
                                    iCanshu150 = strFullWorkCanshu.IndexOf(canshu150);
                                }
                            }
                            alCompanty.Add(new FlagItem(iCanshu150, canshu150));
                            string canshu151 = "职务：";
                            int iCanshu151 = strFullWorkCanshu.IndexOf(canshu151);
                            // 担任职务： replaces 职务： when found after position 0, because 职务： also
                            // occurs inside it two characters later. Keeping the longer label
                            // makes the title read start after the whole label.
                            if (strFullWorkCanshu.IndexOf("担任职务：") > 0)
                            {
                                canshu151 = "担任职务：";
                                iCanshu151 = strFullWorkCanshu.IndexOf(canshu151);
                            }
                            alCompanty.Add(new FlagItem(iCanshu151, canshu151));
                            string canshu152 = "职位：";
                            int iCanshu152 = strFullWorkCanshu.IndexOf(canshu152);
                            alCompanty.Add(new FlagItem(iCanshu152, canshu152));
                            // The ASCII-colon 规模: is added only when the full-width 公司规模： was not
                            // found.
                            if (iCanshu134 < 0)
                            {
                                string canshu153 = "规模:";
                                int iCanshu153 = strFullWorkCanshu.IndexOf(canshu153);
                                alCompanty.Add(new FlagItem(iCanshu153, canshu153));
                            }
                            string canshu154 = "所在部门：";
                            int iCanshu154 = strFullWorkCanshu.IndexOf(canshu154);
                            // Department positions are stored only when found above 0, except the
                            // last ASCII-colon form, which is stored whether found or not.
                            if (iCanshu154 > 0)
                            {
                                alCompanty.Add(new FlagItem(iCanshu154, canshu154));
                            }
                            else
                            {
                                canshu154 = "部门：";
                                iCanshu154 = strFullWorkCanshu.IndexOf(canshu154);
                                if (iCanshu154 > 0)
                                {
                                    alCompanty.Add(new FlagItem(iCanshu154, canshu154));
                                }
                                else
                                {
                                    canshu154 = "部门:";
                                    iCanshu154 = strFullWorkCanshu.IndexOf(canshu154);
                                    alCompanty.Add(new FlagItem(iCanshu154, canshu154));
                                }
                            }
                            string canshu155 = "简介：";
                            int iCanshu155 = strFullWorkCanshu.IndexOf(canshu155);
                            alCompanty.Add(new FlagItem(iCanshu155, canshu155));
                            string canshu156 = "主要职责：";
                            int iCanshu156 = strFullWorkCanshu.IndexOf(canshu156);
                            alCompanty.Add(new FlagItem(iCanshu156, canshu156));
                            string canshu157 = "工作内容：";
                            int iCanshu157 = strFullWorkCanshu.IndexOf(canshu157);
                            alCompanty.Add(new FlagItem(iCanshu157, canshu157));
                            string canshu158 = "工作职责及内容：";
                            int iCanshu158 = strFullWorkCanshu.IndexOf(canshu158);
                            if (iCanshu158 < 0)
                            {
                                canshu158 = "工作职责及内容";
                                iCanshu158 = strFullWorkCanshu.IndexOf(canshu158);
                                if (iCanshu158 < 0)
                                {
                                    canshu158 = "具体内容：";
                                    iCanshu158 = strFullWorkCanshu.IndexOf(canshu158);
                                }
                            }
                            alCompanty.Add(new FlagItem(iCanshu158, canshu158));
                            string canshu159 = "历任：";
                            int iCanshu159 = strFullWorkCanshu.IndexOf(canshu159);
                            alCompanty.Add(new FlagItem(iCanshu159, canshu159));
                            string canshu160 = "任职：";
                            int iCanshu160 = strFullWorkCanshu.IndexOf(canshu160);
                            alCompanty.Add(new FlagItem(iCanshu160, canshu160));
                            // 职责： is added only when neither 主要职责： nor a 工作职责 form was found,
                            // since 主要职责： and 工作职责： contain it and it would otherwise create a
                            // boundary inside their own label.
                            if (iCanshu156 < 0 && iCanshu150 < 0)
                            {
                                string canshu161 = "职责：";
                                int iCanshu161 = strFullWorkCanshu.IndexOf(canshu161);
                                alCompanty.Add(new FlagItem(iCanshu161, canshu161));
                            }
                            string canshu162 = "任职岗位：";
                            int iCanshu162 = strFullWorkCanshu.IndexOf(canshu162);
                            // The post label tries 任职岗位：, then 岗位：, then 职位名称：, and canshu162
                            // keeps the form found for the title read.
                            if (iCanshu162 < 0)
                            {
                                canshu162 = "岗位：";
                                iCanshu162 = strFullWorkCanshu.IndexOf(canshu162);
                                if (iCanshu162 < 0)
                                {
                                    canshu162 = "职位名称：";
                                    iCanshu162 = strFullWorkCanshu.IndexOf(canshu162);
                                }
                            }
                            alCompanty.Add(new FlagItem(iCanshu162, canshu162));
                            string canshu163 = "所在地区：";
                            int iCanshu163 = strFullWorkCanshu.IndexOf(canshu163);
                            // The region label tries 所在地区： and then 负责区域：.
                            if (iCanshu163 < 0)
                            {
                                canshu163 = "负责区域：";
                                iCanshu163 = strFullWorkCanshu.IndexOf(canshu163);
                            }
                            alCompanty.Add(new FlagItem(iCanshu163, canshu163));
                            string canshu164 = "单位名称：";
                            int iCanshu164 = strFullWorkCanshu.IndexOf(canshu164);
                            alCompanty.Add(new FlagItem(iCanshu164, canshu164));
                            string canshu165 = "主要产品：";
                            int iCanshu165 = strFullWorkCanshu.IndexOf(canshu165);
                            alCompanty.Add(new FlagItem(iCanshu165, canshu165));

                            // A layout identified by a fixed marker string in the HTML puts the
                            // title between the end date and 汇报上级：, with the detail after the
                            // title. This reuses iA0129 and iC0102 from the label search, so the
                            // degree lookup further down, which reads iC0102 when its first
                            // attempt is empty, sees the value left here.
                            if (sourceHtml.IndexOf("嘉熙信息") > 0 && tw.strEnd.Trim() != "")
                            {
                                iA0129 = strFullWorkCanshu.IndexOf(tw.strEnd);
                                iC0102 = strFullWorkCanshu.IndexOf("汇报上级：");
                                if (iC0102 > iA0129 && iA0129 > 0)
                                {
                                    tw.strTitle = strFullWorkCanshu.Substring(iA0129, iC0102 - iA0129).Replace(tw.strEnd, "");
                                    tw.strCompany = strCompanty;
                                    if (tw.strTitle.Trim() != "")
                                    {
                                        iA0129 = strFullWorkCanshu.IndexOf(tw.strTitle);
                                        if (iA0129 > 0)
                                        {
                                            tw.strDetail = strFullWorkCanshu.Substring(iA0129 + tw.strTitle.Length, strFullWorkCanshu.Length - iA0129 - tw.strTitle.Length);
                                        }
                                    }
                                }
                            }

                            // Company by label: the text after 单位名称： up to the next position in
                            // alCompanty, with colons and bars removed. If nothing in alCompanty
                            // follows, a1 stays at 1000000, the length test fails and no company
                            // is set here.
                            if (iCanshu164 >= 0)
                            {
                                int a1 = 1000000;
                                String b = "";
                                foreach (FlagItem fi in alCompanty)
                                {
                                    if (fi.Index > iCanshu164 && fi.Index < a1)
                                    {
                                        a1 = fi.Index;
                                        b = fi.Value;
                                    }
                                }
                                if (a1 - iCanshu164 - canshu164.Length < strFullWorkCanshu.Length)
                                {
                                    tw.strCompany = strFullWorkCanshu.Substring(iCanshu164 + canshu164.Length, a1 - iCanshu164 - canshu164.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                }
                            }
                            else if (dateWork0 >= 0 && strCompanty.Trim() == "")
                            {
                                // Company after the date, used when none was found before the
                                // date. Example: a date of length 15 at 0 and 所属行业： at 30 give the
                                // 15 characters from 15 to 29. Colons and 公司名称 are removed from
                                // that span.
                                int a1 = 1000000;
                                String b = "";
                                foreach (FlagItem fi in alCompanty)
                                {
                                    if (fi.Index > dateWork0 && fi.Index < a1)
                                    {
                                        a1 = fi.Index;
                                        b = fi.Value;
                                    }
                                }
                                if (a1 - dateWork0 - dateWork.Length < strFullWorkCanshu.Length)
                                {
                                    string strTemp11 = strFullWorkCanshu.Substring(dateWork0 + dateWork.Length, a1 - dateWork0 - dateWork.Length).Replace("：", "").Replace(":", "").Replace("公司名称", "");
                                    // A bar splits the span: the part before the first bar becomes
                                    // the company, and the title is sought in the part after it.
                                    int iTemp1 = strTemp11.IndexOf("|");
                                    if (iTemp1 > 0)
                                    {
                                        tw.strCompany = strTemp11.Substring(0, iTemp1);
                                        strTemp11 = strTemp11.Substring(iTemp1 + 1, strTemp11.Length - iTemp1 - 1);
                                        iTemp1 = strTemp11.LastIndexOf("（");
                                        // When the rest holds a full-width opening parenthesis and
                                        // none of the listed city names in parentheses, it is cut
                                        // before the last such parenthesis, and the title is what
                                        // follows the last remaining bar, or the whole rest.
                                        if (iTemp1 > 0 && strTemp11.IndexOf("（北京）") < 0 && strTemp11.IndexOf("（上海）") < 0 && strTemp11.IndexOf("（广州）") < 0 && strTemp11.IndexOf("（深圳）") < 0 && strTemp11.IndexOf("（杭州）") < 0 && strTemp11.IndexOf("（成都）") < 0 && strTemp11.IndexOf("（重庆）") < 0 && strTemp11.IndexOf("（南京）") < 0 && strTemp11.IndexOf("（苏州）") < 0 && strTemp11.IndexOf("（厦门）") < 0 && strTemp11.IndexOf("（大连）") < 0 && strTemp11.IndexOf("（武汉）") < 0)
                                        {
                                            strTemp11 = strTemp11.Substring(0, iTemp1);
                                            iTemp1 = strTemp11.IndexOf("|");
                                            if (iTemp1 > 0)
                                            {
                                                tw.strTitle = strTemp11.Substring(iTemp1 + 1, strTemp11.Length - iTemp1 - 1);
                                            }
                                            else
                                            {
                                                tw.strTitle = strTemp11;
                                            }
                                        }
                                        else if (strTemp11.IndexOf("|") > 0)
                                        {
                                            // Without that parenthesis but with another bar,
                                            // GetWorkInfoTitleIndex picks the title. If it returns
                                            // nothing, the title is the text after 人| with three
                                            // ownership words removed, or else the whole rest.
                                            GetWorkInfoTitleIndex(strTemp11, ref tw.strTitle);
                                            if (tw.strTitle.Trim() == "")
                                            {
                                                int iTempHH = strTemp11.IndexOf("人|");
                                                if (iTempHH > 0 && iTempHH < strTemp11.Length - 3)
                                                {
                                                    tw.strTitle = strTemp11.Substring(iTempHH + 1, strTemp11.Length - iTempHH - 1).Replace("民营公司", "").Replace("国有公司", "").Replace("外资公司", "");
                                                }
                                                else
                                                {
                                                    tw.strTitle = strTemp11;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            tw.strTitle = strTemp11;
                                        }
                                    }
                                    else if (strTemp11.Length < 40 && strTempWork.Trim() != "")
                                    {
                                        // Without a bar, a span under 40 characters becomes the
                                        // company after removing the date text kept in
                                        // strTempWork.
                                        tw.strCompany = strTemp11.Replace(strTempWork, "");
                                    }
                                    // With a company but no title, the title is sought in the
                                    // whole entry: first a word directly before an amount in 元/月,
                                    // with the amount and 未填写 removed; then the text between bars
                                    // before 月薪：; then the text after 公司 and before |月薪：.
                                    if (tw.strCompany.Trim() != "" && tw.strTitle.Trim() == "")
                                    {
                                        r = new System.Text.RegularExpressions.Regex("[a-zA-Z\\u4e00-\\u9fa5]+[0-9]+元\\/月");
                                        m = r.Match(strFullWorkCanshu);
                                        g = m.Groups;
                                        if (g[0].Value != "")
                                        {
                                            tw.strTitle = g[0].Value;
                                            r = new System.Text.RegularExpressions.Regex("[0-9]+元\\/月");
                                            m = r.Match(strFullWorkCanshu);
                                            g = m.Groups;
                                            if (g[0].Value != "")
                                            {
                                                tw.strTitle = tw.strTitle.Replace(g[0].Value, "").Replace("未填写", "");
                                            }
                                        }
                                        else
                                        {
                                            r = new System.Text.RegularExpressions.Regex("\\|[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：");
                                            m = r.Match(strFullWorkCanshu);
                                            g = m.Groups;
                                            if (g[0].Value != "")
                                            {
                                                tw.strTitle = g[0].Value.Replace("|", "").Replace("月薪：", "");
                                            }
                                            else
                                            {
                                                r = new System.Text.RegularExpressions.Regex("公司[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：");
                                                m = r.Match(strFullWorkCanshu);
                                                g = m.Groups;
                                                if (g[0].Value != "")
                                                {
                                                    tw.strTitle = g[0].Value.Replace("公司", "").Replace("月薪：", "");
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // tw.strCity receives the text after 公司性质： up to the next sub-label,
                            // with colons and bars removed.
                            if (iCanshu133 >= 0)
                            {
                                int a1 = 1000000;
                                String b = "";
                                foreach (FlagItem fi in alCompanty)
                                {
                                    if (fi.Index > iCanshu133 && fi.Index < a1)
                                    {
                                        a1 = fi.Index;
                                        b = fi.Value;
                                    }
                                }
                                if (a1 - iCanshu133 - canshu133.Length < strFullWorkCanshu.Length)
                                {
                                    string strTemp11 = strFullWorkCanshu.Substring(iCanshu133 + canshu133.Length, a1 - iCanshu133 - canshu133.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                    tw.strCity = strTemp11;
                                }
                            }

                            if (tw.strCompany.Trim() != "")
                            {
                                // The detail is everything after the first occurrence of the
                                // company name in the entry, reflowed with breaks after sentence
                                // and semicolon marks and before known labels. IndexOf must be
                                // above 0, so a company at the very start of the entry leaves the
                                // detail unset here.
                                int iCompanyEnd = strFullWorkCanshu.IndexOf(tw.strCompany);
                                if (iCompanyEnd > 0)
                                {
                                    tw.strDetail = strFullWorkCanshu.Substring(iCompanyEnd + tw.strCompany.Length, strFullWorkCanshu.Length - iCompanyEnd - tw.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n")
                            .Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace(
                                "工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                    // A closing parenthesis within the first 10 characters, as at
                                    // the end of （2年）, is cut off together with everything before
                                    // it.
                                    int idddEnd = tw.strDetail.IndexOf("）");
                                    if (idddEnd > 0 && idddEnd < 10)
                                    {
                                        tw.strDetail = tw.strDetail.Substring(idddEnd + 1, tw.strDetail.Length - idddEnd - 1);
                                    }
                                }
                            }

                            // Only entries with a company or a title are normalized and added
                            // here; the else branch below handles entries with neither.
                            if (tw.strCompany.Trim() != "" || tw.strTitle.Trim() != "")
                            {
                                tw.strTitle = tw.strTitle.Trim().Replace("|", "");
                                // The company is normalized by FormatCompanyName and then loses
                                // the title text wherever the title occurs inside it.
                                tw.strCompany = GetBaseInfo.FormatCompanyName(tw.strCompany.Trim());
                                if (tw.strTitle.Trim() != "")
                                {
                                    tw.strCompany = tw.strCompany.Trim().Replace(tw.strTitle, "");
                                }
                                if (tw.strTitle.Trim() == "")
                                {
                                    try
                                    {
                                        // Title fallbacks by label, in the order 职务 or 担任职务, 职位：,
                                        // then the post labels. Each reads up to the next
                                        // sub-label and needs a positive span length, so a label
                                        // directly followed by another label yields nothing.
                                        if (iCanshu151 >= 0)
                                        {
                                            int a21 = 1000000;
                                            String b = "";
                                            foreach (FlagItem fi in alCompanty)
                                            {
                                                if (fi.Index > iCanshu151 && fi.Index < a21 && fi.Value != "任职")
                                                {
                                                    a21 = fi.Index;
                                                    b = fi.Value;
                                                }
                                            }
                                            if (a21 - iCanshu151 - canshu151.Length < strFullWorkCanshu.Length && a21 - iCanshu151 - canshu151.Length > 0)
                                            {
                                                tw.strTitle = strFullWorkCanshu.Substring(iCanshu151 + canshu151.Length, a21 - iCanshu151 - canshu151.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }
                                        }
                                        else if (iCanshu152 >= 0)
                                        {
                                            int a222 = 1000000;
                                            String b = "";
                                            foreach (FlagItem fi in alCompanty)
                                            {
                                                if (fi.Index > iCanshu152 && fi.Index < a222)
                                                {
                                                    a222 = fi.Index;
                                                    b = fi.Value;
                                                }
                                            }
                                            if (a222 - iCanshu152 - canshu152.Length < strFullWorkCanshu.Length && a222 - iCanshu152 - canshu152.Length > 0)
                                            {
                                                tw.strTitle = strFullWorkCanshu.Substring(iCanshu152 + canshu152.Length, a222 - iCanshu152 - canshu152.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }
                                        }
                                        else if (iCanshu162 >= 0)
                                        {
                                            int d2 = 1000000;
                                            String b = "";
                                            foreach (FlagItem fi in alCompanty)
                                            {
                                                if (fi.Index > iCanshu162 && fi.Index < d2)
                                                {
                                                    d2 = fi.Index;
                                                    b = fi.Value;
                                                }
                                            }
                                            if (d2 - iCanshu162 - canshu162.Length < strFullWorkCanshu.Length && d2 - iCanshu162 - canshu162.Length > 0)
                                            {
                                                tw.strTitle = strFullWorkCanshu.Substring(iCanshu162 + canshu162.Length, d2 - iCanshu162 - canshu162.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }
                                        }
                                        // A title over 30 characters is replaced by the
                                        // GetWorkInfoTitleIndex result, or else cut to its first
                                        // 10 characters.
                                        if (tw.strTitle.Trim() != "" && tw.strTitle.Length > 30)
                                        {
                                            string strCompanty45 = "";
                                            GetWorkInfoTitleIndex(tw.strTitle, ref strCompanty45);
                                            if (strCompanty45.Trim() != "")
                                            {
                                                tw.strTitle = strCompanty45;
                                            }
                                            else
                                            {
                                                tw.strTitle = tw.strTitle.Substring(0, 10);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                }

                                try
                                {
                                    // A duration in full-width parentheses splits the company.
                                    // Example: 甲公司（2年）销售经理 keeps 甲公司 as the company, and 销售经理
                                    // after the last ） becomes the title, even when a title was
                                    // already set. The second pattern does the same for month
                                    // counts such as （8个月.
                                    r = new System.Text.RegularExpressions.Regex("（[0-9]+年");
                                    m = r.Match(tw.strCompany);
                                    g = m.Groups;
                                    if (g[0].Value != "")
                                    {
                                        string strTemp33 = tw.strCompany.Substring(0, g[0].Index);
                                        int ioop = tw.strCompany.LastIndexOf("）");
                                        if (ioop > 0 && tw.strCompany.Length - ioop - 1 > 0)
                                        {
                                            tw.strTitle = tw.strCompany.Substring(ioop + 1, tw.strCompany.Length - ioop - 1);
                                        }
                                        tw.strCompany = strTemp33;
                                    }
                                    else
                                    {
                                        r = new System.Text.RegularExpressions.Regex("（[0-9]+个月");
                                        m = r.Match(tw.strCompany);
                                        g = m.Groups;
                                        if (g[0].Value != "")
                                        {
                                            string strTemp33 = tw.strCompany.Substring(0, g[0].Index);
                                            int ioop = tw.strCompany.LastIndexOf("）");
                                            if (ioop > 0 && tw.strCompany.Length - ioop - 1 > 0)
                                            {
                                                tw.strTitle = tw.strCompany.Substring(ioop + 1, tw.strCompany.Length - ioop - 1);
                                            }
                                            tw.strCompany = strTemp33;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                }

                                try
                                {
                                    // TitleCityIndex is used only through its position, and a
                                    // positive value triggers the swap. If the title also holds 年
                                    // or 月, the old company becomes the title and the title's text
                                    // from that position onward, cut before any [, becomes the
                                    // company.
                                    if (tw.strTitle.Trim() != "" && TitleCityIndex(tw.strTitle) > 0)
                                    {
                                        if (tw.strTitle.IndexOf("年") > 0 || tw.strTitle.IndexOf("月") > 0)
                                        {
                                            // With 部 and one of the listed cities in parentheses,
                                            // the new company starts at the last 部门 or 部 instead,
                                            // is cut before [, and loses a leading 部 when longer
                                            // than 3 characters.
                                            if (
                                                (tw.strTitle.IndexOf("部") > 0 && (tw.strTitle.IndexOf("（北京）") > 0 || tw.strTitle.IndexOf("（上海）") > 0 || tw.strTitle.IndexOf("（广州）") > 0 || tw.strTitle.IndexOf("（深圳）") > 0 || tw.strTitle.IndexOf("（成都）") > 0 || tw.strTitle.IndexOf("（重庆）") > 0 || tw.strTitle.IndexOf("（南京）") > 0 || tw.strTitle.IndexOf("（厦门）") > 0 || tw.strTitle.IndexOf("（杭州）") > 0 || tw.strTitle.IndexOf("（南京）") > 0 || tw.strTitle.IndexOf("（苏州）") > 0 || tw.strTitle.IndexOf("（无锡）") > 0 || tw.strTitle.IndexOf("（大连）") > 0)
                                          )
                                            )
                                            {
                                                string strTemp33 = tw.strTitle;
                                                int ioop = tw.strTitle.LastIndexOf("部门");
                                                if (ioop < 0)
                                                {
                                                    ioop = tw.strTitle.LastIndexOf("部");
                                                }
                                                strTemp33 = strTemp33.Substring(ioop, strTemp33.Length - ioop);
                                                tw.strTitle = tw.strCompany;
                                                ioop = strTemp33.IndexOf("[");
                                                if (ioop > 0)
                                                {
                                                    strTemp33 = strTemp33.Substring(0, ioop);
                                                }
                                                if (strTemp33.Length > 3 && strTemp33.Substring(0, 1) == "部")
                                                {
                                                    strTemp33 = strTemp33.Substring(1, strTemp33.Length - 1);
                                                }
                                                tw.strCompany = strTemp33;
                                                // goto L1 skips the company-side split below but
                                                // still runs the remaining title lookups.
                                                goto L1;
                                            }
                                            string strTemp3 = tw.strTitle;
                                            int iCity = TitleCityIndex(tw.strTitle);
                                            strTemp3 = strTemp3.Substring(iCity, strTemp3.Length - iCity);
                                            tw.strTitle = tw.strCompany;
                                            iCity = strTemp3.IndexOf("[");
                                            if (iCity > 0)
                                            {
                                                strTemp3 = strTemp3.Substring(0, iCity);
                                            }
                                            tw.strCompany = strTemp3;
                                            goto L1;
                                        }
                                    }
                                    // With no title, a positive TitleCityIndex on the company
                                    // splits it. The head before that position becomes the title
                                    // when the tail is longer and the head has no 中国, 公司 or
                                    // parentheses.
                                    if (tw.strTitle.Trim() == "" && TitleCityIndex(tw.strCompany) > 0)
                                    {
                                        int iT = TitleCityIndex(tw.strCompany);
                                        string s1 = "";
                                        string s2 = "";
                                        s1 = tw.strCompany.Substring(0, iT);
                                        s2 = tw.strCompany.Replace(s1, "");
                                        if (s2.Length > s1.Length)
                                        {
                                            if (s1.IndexOf("中国") < 0 && s1.IndexOf("公司") < 0 && s1.IndexOf("(") < 0 && s1.IndexOf("（") < 0)
                                            {
                                                tw.strTitle = tw.strCompany.Substring(0, iT);
                                                tw.strCompany = tw.strCompany.Replace(tw.strTitle, "");
                                            }
                                        }
                                    }
                                L1: ;
                                    // Still no title: GetWorkInfoTitleIndex is tried on the
                                    // company. When it finds one, GetCompanyLastName gives where
                                    // the company name ends, and the title is removed only from
                                    // the part after that; otherwise it is removed everywhere. If
                                    // the company yields no title, the whole entry is tried.
                                    if (tw.strCompany.Trim() != "" && tw.strTitle.Trim() == "")
                                    {
                                        GetWorkInfoTitleIndex(tw.strCompany, ref tw.strTitle);
                                        if (tw.strTitle.Trim() != "")
                                        {
                                            string companyEnd = "";
                                            int iEnd = GetCompanyLastName(tw.strCompany, ref companyEnd);
                                            if (iEnd > 0 && iEnd < tw.strCompany.Length - 1)
                                            {
                                                tw.strCompany = tw.strCompany.Substring(0, iEnd) + companyEnd.Replace(tw.strTitle, "");
                                            }
                                            else
                                            {
                                                tw.strCompany = tw.strCompany.Replace(tw.strTitle, "");
                                            }
                                            if (tw.strCompany.Trim() != "" && tw.strTitle.Trim() != "")
                                            {
                                                tw.strCompany = tw.strCompany.Replace(tw.strTitle, "");
                                            }
                                        }
                                        else
                                        {
                                            GetWorkInfoTitleIndex(strFullWorkCanshu, ref tw.strTitle);
                                            if (tw.strTitle.Trim() != "")
                                            {
                                                tw.strCompany = tw.strCompany.Replace(tw.strTitle, "");
                                            }
                                        }
                                        if (tw.strTitle.Trim() == "")
                                        {
                                            int iTemp1 = tw.strCompany.IndexOf("有限公司");
                                            if (iTemp1 > 0 && tw.strCompany.Length > iTemp1 + 1)
                                            {
                                                string strTail = tw.strCompany.Substring(iTemp1, tw.strCompany.Length - iTemp1);
                                                if (strTail.IndexOf("中国") < 0 && strTail.IndexOf("公司") < 0)
                                                {
                                                    tw.strTitle = tw.strCompany.Substring(iTemp1, tw.strCompany.Length - iTemp1).Replace("有限公司", "");
                                                    if (tw.strTitle.Trim() != "")
                                                    {
                                                        tw.strCompany = tw.strCompany.Replace(tw.strTitle, "");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                }

                                if (tw.strTitle.Trim() != "")
                                {
                                    // Commas are removed from titles. Companies lose durations in
                                    // ASCII parentheses, such as (2年3月) or (8个月), and their commas
                                    // and tildes.
                                    tw.strTitle = tw.strTitle.Replace("，", "").Replace(",", "");
                                }
                                if (tw.strCompany.Trim() != "")
                                {
                                    tw.strCompany = System.Text.RegularExpressions.Regex.Replace(tw.strCompany, "\\([0-9]{1,2}年[0-9]{0,1}月{0,1}\\)", "");
                                    tw.strCompany = System.Text.RegularExpressions.Regex.Replace(tw.strCompany, "\\([0-9]{1,2}个月{0,1}\\)", "");
                                    tw.strCompany = tw.strCompany.Replace("，", "").Replace(",", "").Replace("～", "");
                                }
                                if (tw.strDetail.Trim() != "")
                                {
                                    // Numbered lists in the detail are split onto lines: a break
                                    // goes before 1) 1、 （1） 1。 and before 2. to 5. and 2、 to 5、,
                                    // and doubled breaks are then collapsed twice.
                                    tw.strDetail = tw.strDetail.Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1)", "\r\n1)").Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：")
                                         .Replace("2.", "\r\n2.").Replace("3.", "\r\n3.").Replace("4.", "\r\n4.").Replace("5.", "\r\n5.").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("工作业绩:", "\r\n工作业绩:").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    // When 1., 2. and 3. all occur, every number from 1. to 16.
                                    // gets a break. That pass also splits two-digit numbers, since
                                    // 11. contains 1.: 11. becomes 1, a break, then 1.
                                    if (tw.strDetail.IndexOf("1.") >= 0 && tw.strDetail.IndexOf("2.") > 0 && tw.strDetail.IndexOf("3.") > 0)
                                    {
                                        tw.strDetail = tw.strDetail.Replace("1.", "\r\n1.").Replace("2.", "\r\n2.").Replace("3.", "\r\n3.").Replace("4.", "\r\n4.").Replace("5.", "\r\n5.").
                                             Replace("6.", "\r\n6.").Replace("7.", "\r\n7.").Replace("8.", "\r\n8.").Replace("9.", "\r\n9.").Replace("10.", "\r\n10.").Replace("11.", "\r\n11.")
                                             .Replace("12.", "\r\n12.").Replace("13.", "\r\n13.").Replace("14.", "\r\n14.").Replace("15.", "\r\n15.").Replace("16.", "\r\n16.").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n")
                                            .Replace("\r\n\r\n", "\r\n");
                                        // This turns each such split pair back into a break
                                        // followed by the two-digit number, from 11. to 19.
                                        tw.strDetail = tw.strDetail.Replace("1\r\n1.", "\r\n11.").Replace("1\r\n2.", "\r\n12.").Replace("1\r\n3.", "\r\n13.").Replace("1\r\n4.", "\r\n14.").Replace("1\r\n5.", "\r\n15.")
                                            .Replace("1\r\n6.", "\r\n16.").Replace("1\r\n7.", "\r\n17.").Replace("1\r\n8.", "\r\n18.").Replace("1\r\n9.", "\r\n19.");
                                    }
                                }
                                // If the last added entry has the same begin and end, this entry's
                                // company and title fill only its empty fields and the detail is
                                // appended. continue goes back to the loop condition, which also
                                // ends the loop when workCanshu is empty.
                                if (alWork.Count > 0 && tw.strBegin.Trim() != "" && tw.strEnd.Trim() != "")
                                {
                                    try
                                    {
                                        TWork twtemp1 = (TWork)alWork[alWork.Count - 1];
                                        if (twtemp1.strBegin == tw.strBegin && twtemp1.strEnd == tw.strEnd)
                                        {
                                            if (twtemp1.strCompany == "" && tw.strCompany != "")
                                            {
                                                ((TWork)alWork[alWork.Count - 1]).strCompany = tw.strCompany;
                                            }
                                            if (twtemp1.strTitle == "" && tw.strTitle != "")
                                            {
                                                ((TWork)alWork[alWork.Count - 1]).strTitle = tw.strTitle;
                                            }
                                            if (tw.strDetail != "")
                                            {
                                                ((TWork)alWork[alWork.Count - 1]).strDetail = ((TWork)alWork[alWork.Count - 1]).strDetail + tw.strDetail;
                                            }
                                            continue;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                }
                                // A title over 50 characters is replaced by the
                                // GetWorkInfoTitleIndex result when that is non-empty; otherwise
                                // it is kept whole.
                                if (tw.strTitle.Trim() != "" && tw.strTitle.Length > 50)
                                {
                                    string strCompanty45 = "";
                                    GetWorkInfoTitleIndex(tw.strTitle, ref strCompanty45);
                                    if (strCompanty45 != "")
                                    {
                                        tw.strTitle = strCompanty45;
                                    }
                                }
                                if (tw.strDetail.Trim() != "")
                                {
                                    // FormatCompanyDetail runs on the detail once before the entry
                                    // is added to alWork.
                                    tw.strDetail = FormatCompanyDetail(tw.strDetail);
                                }
                                alWork.Add(tw);
                            }
                            else if (tw.strCompany.Trim() == "" && tw.strTitle.Trim() == "" && tw.strDetail == "" && strFullWorkCanshu.Trim() != "")
                            {
                                try
                                {
                                    string companyTemp1 = "";
                                    // Entries with no company, title or detail:
                                    // GetWorkInfoTitleIndex locates a title in the raw entry and
                                    // returns its position i10, and the company is the text before
                                    // that position.
                                    int i10 = GetWorkInfoTitleIndex(strFullWorkCanshu, ref companyTemp1);
                                    if (companyTemp1.Trim() != "" && i10 > 0)
                                    {
                                        tw.strTitle = companyTemp1;
                                        tw.strCompany = strFullWorkCanshu.Substring(0, i10).Replace("职位：", "");
                                        // The company is cut at the first comma, full-width
                                        // checked before ASCII, or before 搜索同事, and loses 至今.
                                        if (tw.strCompany.IndexOf("，") > 0)
                                        {
                                            int iii = tw.strCompany.IndexOf("，");
                                            tw.strCompany = tw.strCompany.Substring(0, iii).Replace("至今", "");
                                        }
                                        else if (tw.strCompany.IndexOf(",") > 0)
                                        {
                                            int iii = tw.strCompany.IndexOf(",");
                                            tw.strCompany = tw.strCompany.Substring(0, iii).Replace("至今", "");
                                        }
                                        else if (tw.strCompany.IndexOf("搜索同事") > 0)
                                        {
                                            int iii = tw.strCompany.IndexOf("搜索同事");
                                            tw.strCompany = tw.strCompany.Substring(0, iii).Replace("至今", "");
                                        }
                                        // Dates are removed from the company: when the begin date
                                        // occurs after position 0 the company is cut before it,
                                        // and both dates are then removed by Replace. Dash-like
                                        // characters, colons, 现在, 从事 and every 在 are removed as
                                        // well.
                                        if (tw.strBegin.Trim() != "")
                                        {
                                            int iCompanyCut = tw.strCompany.IndexOf(tw.strBegin.Trim());
                                            if (iCompanyCut > 0)
                                            {
                                                tw.strCompany = tw.strCompany.Substring(0, iCompanyCut);
                                            }
                                            tw.strCompany = tw.strCompany.Replace(tw.strBegin.Trim(), "");
                                        }
                                        if (tw.strEnd.Trim() != "")
                                        {
                                            tw.strCompany = tw.strCompany.Replace(tw.strEnd.Trim(), "");
                                        }
                                        tw.strCompany = tw.strCompany.Replace("－", "").Replace("-", "").Replace("现在", "").Replace("–", "").Replace("—", "").Replace("~", "").Replace("～", "").Replace("：", "").Replace(":", "")
                                            .Replace("从事", "").Replace("在", "");
                                        // The detail is the text after the title, reflowed; the
                                        // begin and end joined by a single dash are then removed
                                        // from it.
                                        tw.strDetail = strFullWorkCanshu.Substring(i10 + companyTemp1.Length, strFullWorkCanshu.Length - i10 - companyTemp1.Length).Replace("。", "。\r\n").Replace("；", "；\r\n")
                                .Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace(
                                "工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                        if (tw.strBegin.Trim() != "" && tw.strEnd.Trim() != "" && tw.strDetail.Trim() != "")
                                        {
                                            tw.strDetail = tw.strDetail.Replace(tw.strBegin + "-" + tw.strEnd, "");
                                        }
                                        // The entry is added only when no existing entry has the
                                        // same non-empty begin and end dates.
                                        bool blGetF = false;
                                        foreach (TWork tw34 in alWork)
                                        {
                                            if (tw34.strBegin.Trim() != "" && tw34.strEnd.Trim() != "" && tw34.strBegin == tw.strBegin && tw34.strEnd == tw.strEnd)
                                            {
                                                blGetF = true;
                                            }
                                        }
                                        if (!blGetF)
                                        {
                                            if (tw.strDetail.Trim() != "")
                                            {
                                                tw.strDetail = tw.strDetail.Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：")
                                                    .Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                                tw.strDetail = FormatCompanyDetail(tw.strDetail);
                                            }
                                            if (tw.strDetail.Trim() != "")
                                            {
                                                tw.strDetail = FormatCompanyDetail(tw.strDetail);
                                            }
                                            alWork.Add(tw);
                                        }
                                    }
                                    else if (strFullWorkCanshu.Trim() != "" && tw.strBegin != "" && tw.strEnd != "")
                                    {
                                        string companyTemp34 = "";
                                        // With dates but no title, GetWorkInfoBigCompanyIndex
                                        // locates a company name and its position i11. The detail
                                        // is the text after that name, and the same duplicate-date
                                        // rule decides whether the entry is added.
                                        int i11 = GetWorkInfoBigCompanyIndex(strFullWorkCanshu, ref companyTemp34);
                                        if (companyTemp34.Trim() != "" && i11 > 0)
                                        {
                                            tw.strCompany = companyTemp34;
                                            tw.strDetail = strFullWorkCanshu.Substring(i11 + companyTemp34.Length, strFullWorkCanshu.Length - i11 - companyTemp34.Length).Replace("。", "。\r\n").Replace("；", "；\r\n")
                                .Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace(
                                "工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                            bool blGetF = false;
                                            foreach (TWork tw34 in alWork)
                                            {
                                                if (tw34.strBegin.Trim() != "" && tw34.strEnd.Trim() != "" && tw34.strBegin == tw.strBegin && tw34.strEnd == tw.strEnd)
                                                {
                                                    blGetF = true;
                                                }
                                            }
                                            if (!blGetF)
                                            {
                                                if (tw.strDetail.Trim() != "")
                                                {
                                                    tw.strDetail = tw.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：")
                                                        .Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                                }
                                                if (tw.strDetail.Trim() != "")
                                                {
                                                    tw.strDetail = FormatCompanyDetail(tw.strDetail);
                                                }
                                                alWork.Add(tw);
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            }

                            // An emptied remainder ends the loop after this pass.
                            if (workCanshu == "")
                            {
                                break;
                            }
                        }
                        catch (Exception ex1)
                        {
                            // Any exception inside a pass stops the loop; entries added before it
                            // stay in alWork.
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                }
                #endregion

                #region 遍历 教育背景（教育经历）
                // PA0110 is a class member that receives the education text. The headings are
                // tried in the order 教育经历, 教育背景, 教育培训, each read up to the next label in alMain.
                string PA0110_11 = "";
                try
                {
                    if (iPA0110_1 > 0)
                    {
                        // littleTemp ends as the nearest later label position, or stays 1000000
                        // when no label follows.
                        int littleTemp = 1000000;
                        String mTemp = "";
                        foreach (FlagItem fi in alMain)
                        {
                            if (fi.Index > iPA0110_1 && fi.Index < littleTemp)
                            {
                                littleTemp = fi.Index;
                                mTemp = fi.Value;
                            }
                        }
                        if (littleTemp - iPA0110_1 - canshu44.Length < getTxt.Length)
                        {
                            // The read starts at the label end minus 4, which for the
                            // four-character label is the label itself, and the heading is then
                            // removed by Replace. Example: label at 200 and next label at 260 give
                            // Substring(200, 60). Breaks go after 是否统招 answers and degree words,
                            // and tabs before 专业, 学历 and 是否统招.
                            PA0110_11 = getTxt.Substring(iPA0110_1 + canshu44.Length - 4, littleTemp - iPA0110_1 - canshu44.Length + 4).Replace("教育经历", "").Replace("教育背景", "");
                            PA0110_11 = PA0110_11.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            PA0110_11 = PA0110_11.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            PA0110_11 = PA0110_11.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            PA0110 = PA0110_11;
                        }
                        else if (littleTemp == 1000000 && mTemp == "" && getTxt.Length > iPA0110_1)
                        {
                            // With no later label, the text from the heading to the end is used.
                            PA0110_11 = getTxt.Substring(iPA0110_1, getTxt.Length - iPA0110_1).Replace("教育经历", "").Replace("教育背景", "");
                            PA0110_11 = PA0110_11.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            PA0110_11 = PA0110_11.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            PA0110_11 = PA0110_11.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            PA0110 = PA0110_11;
                        }
                    }
                    else if (iPA0510_1 > 0)
                    {
                        // 教育背景 is read the same way, removing only that heading; a leading colon
                        // is then dropped.
                        int littleTemp = 1000000;
                        String mTemp = "";
                        foreach (FlagItem fi in alMain)
                        {
                            if (fi.Index > iPA0510_1 && fi.Index < littleTemp)
                            {
                                littleTemp = fi.Index;
                                mTemp = fi.Value;
                            }
                        }
                        if (littleTemp - iPA0510_1 - canshu45.Length < getTxt.Length)
                        {
                            PA0110_11 = getTxt.Substring(iPA0510_1 + canshu45.Length - 4, littleTemp - iPA0510_1 - canshu45.Length + 4).Replace("教育背景", "");
                            PA0110_11 = PA0110_11.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            PA0110_11 = PA0110_11.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            if (PA0110_11.Trim().Length > 3)
                            {
                                // The leading colon is dropped only when more than three non-space
                                // characters remain.
                                if (PA0110_11.Substring(0, 1) == "：" || PA0110_11.Substring(0, 1) == ":")
                                {
                                    PA0110_11 = PA0110_11.Substring(1, PA0110_11.Length - 1);
                                }
                            }
                            PA0110_11 = PA0110_11.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            PA0110 = PA0110_11;
                        }
                        else if (littleTemp == 1000000 && mTemp == "" && (iPA0510_1 + 8) < getTxt.Length)
                        {
                            PA0110_11 = getTxt.Substring(iPA0510_1 + canshu45.Length - 4, getTxt.Length - iPA0510_1 - canshu45.Length + 4).Replace("教育背景", "");
                            PA0110_11 = PA0110_11.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            PA0110_11 = PA0110_11.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            if (PA0110_11.Trim().Length > 3)
                            {
                                if (PA0110_11.Substring(0, 1) == "：" || PA0110_11.Substring(0, 1) == ":")
                                {
                                    PA0110_11 = PA0110_11.Substring(1, PA0110_11.Length - 1);
                                }
                            }
                            PA0110_11 = PA0110_11.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            PA0110 = PA0110_11;
                        }
                    }
                    else if (icanshu123 > 0)
                    {
                        // canshu123 has the same text as canshu73, so alMain holds two entries at
                        // this position; the tie does not change the nearest later position.
                        int littleTemp = 1000000;
                        String mTemp = "";
                        foreach (FlagItem fi in alMain)
                        {
                            if (fi.Index > icanshu123 && fi.Index < littleTemp)
                            {
                                littleTemp = fi.Index;
                                mTemp = fi.Value;
                            }
                        }
                        if (littleTemp - icanshu123 - canshu123.Length < getTxt.Length)
                        {
                            PA0110_11 = getTxt.Substring(icanshu123 + canshu123.Length - 4, littleTemp - icanshu123 - canshu123.Length + 4).Replace("教育培训", "");
                            PA0110_11 = PA0110_11.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            PA0110_11 = PA0110_11.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            PA0110_11 = PA0110_11.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            PA0110 = PA0110_11;
                        }
                        else if (littleTemp == 1000000 && mTemp == "" && (icanshu123 + 8) < getTxt.Length)
                        {
                            PA0110_11 = getTxt.Substring(icanshu123 + canshu123.Length - 4, getTxt.Length - icanshu123 - canshu123.Length + 4).Replace("教育培训", "");
                            PA0110_11 = PA0110_11.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            PA0110_11 = PA0110_11.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            PA0110_11 = PA0110_11.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            PA0110 = PA0110_11;
                        }
                    }
                    // Whichever heading was used, one leading ASCII or full-width colon is removed
                    // from PA0110. An empty PA0110 skips the Substring.
                    if (PA0110.Trim() != "")
                    {
                        if (PA0110.Substring(0, 1) == ":" || PA0110.Substring(0, 1) == "：")
                        {
                            PA0110 = PA0110.Substring(1, PA0110.Length - 1);
                        }
                    }
                    // GetEducationalExperience runs on the full text whether or not a heading was
                    // found here.
                    GetEducationalExperience(getTxt, 0);
                }
                catch (Exception ex3)
                {
                }
                #endregion

                #region 项目经验
                string strPX = "";
                try
                {
                    // The project text runs from the end of the project label to the next label in
                    // alMain. The listed labels are not accepted as end points, so they do not cut
                    // the block early.
                    if (iPF1 > 0)
                    {
                        int iNext = 1000000;
                        foreach (FlagItem fi in alMain)
                        {
                            if (fi.Index > iPF1 && fi.Index < iNext && fi.Value != "手机" && fi.Value != "公司：" && fi.Value != "项目职务：" && fi.Value != "所在公司：" && fi.Value != "项目简介：" && fi.Value != "项目职责：" && fi.Value != "项目业绩：" && fi.Value != "职务：")
                            {
                                iNext = fi.Index;
                            }
                        }
                        if (iNext - iPF1 - canshu46.Length < getTxt.Length)
                        {
                            // The block is reflowed: breaks go before 责任描述, 项目简介, 项目职责, 项目职务 and
                            // 所在公司 and after 工作任务, 。 and ；. FormatPXDetail then finishes it, and
                            // the result goes to PPX1.
                            strPX = getTxt.Substring(iPF1 + canshu46.Length, iNext - iPF1 - canshu46.Length).Replace("项目经历", "").Replace("目经历：", "");
                            strPX = strPX.Replace("责任描述：", "\r\n责任描述：").Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                            strPX = FormatPXDetail(strPX);
                            PPX1 = strPX;
                        }
                        else if (iNext == 1000000)
                        {
                            // With no label after the project heading, the block runs to the end
                            // of the text.
                            strPX = getTxt.Substring(iPF1 + canshu46.Length, getTxt.Length - iPF1 - canshu46.Length).Replace("项目经历", "").Replace("目经历：", "");
                            strPX = strPX.Replace("责任描述：", "\r\n责任描述：").Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                            strPX = FormatPXDetail(strPX);
                            PPX1 = strPX;
                        }
                    }
                }
                catch (Exception ex)
                {
                }
                #endregion

                #region 基本信息 各种样子
                // rootTemp1 collects the name and strebirth the birth value. Some name fallbacks
                // also set strebirth, which the birth block further down may overwrite.
                string rootTemp1 = "";
                string strebirth = "";
                // The name block runs only when blAnanlyProject is true; otherwise rootTemp1 stays
                // empty and the name member is set to an empty string.
                if (blAnanlyProject)
                {
                    // First choice is the 姓名 label read up to the next label. Example: 姓名：甲乙性别
                    // with 姓名 at 0 and 性别 at 5 reads Substring(2, 3), the colon and the two
                    // characters, and the colon is then removed.
                    if (iF1 >= 0)
                    {
                        int squareTemp = 1000000;
                        string brotherTemp = "";
                        foreach (FlagItem fi in alMain)
                        {
                            if (fi.Index > iF1 && fi.Index < squareTemp)
                            {
                                squareTemp = fi.Index;
                                brotherTemp = fi.Value;
                            }
                        }
                        if (squareTemp - iF1 - canshu2.Length < getTxt.Length)
                        {
                            rootTemp1 = getTxt.Substring(iF1 + canshu2.Length, squareTemp - iF1 - canshu2.Length).Replace("：", "").Replace(":", "");
                        }
                        // A CandidateName form is cut before 推荐日期 and trimmed.
                        if (rootTemp1.IndexOf("CandidateName") == 0 && rootTemp1.IndexOf("推荐日期") > 0)
                        {
                            rootTemp1 = rootTemp1.Substring(0, rootTemp1.IndexOf("推荐日期")).Replace("CandidateName", "").Trim();
                        }
                        // Unless the next label is 性别, the name is cut to 3 characters. When 性别
                        // follows but more than 30 characters lie between, a regex re-reads a two
                        // or three character name between 姓名 and 性别 with 男 or 女.
                        if (rootTemp1.Length > 3 && brotherTemp != "性别")
                        {
                            rootTemp1 = rootTemp1.Substring(0, 3);
                        }
                        else if (brotherTemp == "性别" && rootTemp1.Length > 30)
                        {
                            r = new System.Text.RegularExpressions.Regex("姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                            m = r.Match(getTxt);
                            g = m.Groups;
                            rootTemp1 = g[0].Value;
                            if (rootTemp1.Trim() != "")
                            {
                                rootTemp1 = rootTemp1.Substring(0, rootTemp1.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                            }
                        }
                    }
                    else if (icanshu120 > 0)
                    {
                        int squareTemp = 1000000;
                        string brotherTemp = "";
                        foreach (FlagItem fi in alMain)
                        {
                            if (fi.Index > icanshu120 && fi.Index < squareTemp)
                            {
                                squareTemp = fi.Index;
                                brotherTemp = fi.Value;
                            }
                        }
                        if (squareTemp - icanshu120 - canshu120.Length < getTxt.Length && squareTemp - icanshu120 - canshu120.Length > 0)
                        {
                            // The 中文名 label is read, trimmed and cut to 3 characters.
                            rootTemp1 = getTxt.Substring(icanshu120 + canshu120.Length, squareTemp - icanshu120 - canshu120.Length).Replace("：", "").Replace(":", "").Trim();
                        }
                        if (rootTemp1.Trim().Length > 3)
                        {
                            rootTemp1 = rootTemp1.Substring(0, 3);
                        }
                    }
                    else if (iA0111_3 >= 0 && iA0121 > 0 && iA0121 > iA0111_3 + 6)
                    {
                        // 个人信息 followed later by 工作年限: the name runs from 6 characters past the
                        // 个人信息 position, two beyond the four-character heading, up to 工作年限. A
                        // result over 20 characters is cut to 3.
                        rootTemp1 = getTxt.Substring(iA0111_3 + 6, iA0121 - 6 - iA0111_3);
                        if (rootTemp1.Length > 20)
                        {
                            rootTemp1 = rootTemp1.Substring(0, 3);
                        }
                    }
                    else
                    {
                        string root1 = "";
                        // No label: the name is sought in an H1 or H2 heading of the HTML before a
                        // SPAN, then in looser forms, and last in an H1 with a style attribute.
                        // The markup is stripped, carriage returns removed and the text
                        // uppercased; a result over 20 characters is discarded.
                        r = new System.Text.RegularExpressions.Regex("<H1>.*<SPAN class=bas>|<H1>.*<SPAN|<h1>.*<span class=bas>|<h1>.*<span|<H2>.*<SPAN class=bas>|<H2>.*<SPAN|<h2>.*<span class=bas>|<h2>.*<span");
                        m = r.Match(sourceHtml);
                        g = m.Groups;
                        root1 = g[0].Value;
                        if (root1.Trim() == "")
                        {
                            r = new System.Text.RegularExpressions.Regex("<H1.*<SPAN class=bas>|<H1.*<SPAN|<h1>.*<span class=bas>|<h1.*<span|<H2.*<SPAN class=bas>|<H2>.*<SPAN|<h2.*<span class=bas>|<h2.*<span");
                            m = r.Match(sourceHtml);
                            g = m.Groups;
                            root1 = g[0].Value;
                            if (root1.Trim() == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("<H1 style=.*|<h1 style=.*");
                                m = r.Match(sourceHtml);
                                g = m.Groups;
                                root1 = g[0].Value;
                            }
                        }
                        root1 = clear.parsehtml(root1);
                        root1 = System.Text.RegularExpressions.Regex.Replace(root1, "\r", "");
                        root1 = root1.ToUpper().Replace("<SPAN", "");
                        if (root1.Trim().Length > 20)
                        {
                            root1 = "";
                        }
                        if (root1.Trim() == "")
                        {
                            // Then a name followed by sex and age in parentheses is tried, in
                            // ASCII and full-width forms; the name is the text before the first
                            // parenthesis.
                            r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}\\([男女]{1},[0-9]{2}岁\\)");
                            m = r.Match(getTxt);
                            g = m.Groups;
                            root1 = g[0].Value;
                            if (root1.Trim() != "")
                            {
                                root1 = root1.Substring(0, root1.IndexOf("("));
                            }
                            else
                            {
                                r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}\\(.*\\)\\([男女]{1},[0-9]{2}岁\\)");
                                m = r.Match(getTxt);
                                g = m.Groups;
                                root1 = g[0].Value;
                                if (root1.Trim() != "")
                                {
                                    root1 = root1.Substring(0, root1.IndexOf("("));
                                }
                                else
                                {
                                    r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}（[男女]{1}[0-9]{2}岁）");
                                    m = r.Match(getTxt);
                                    g = m.Groups;
                                    root1 = g[0].Value;
                                    if (root1.Trim() != "")
                                    {
                                        root1 = root1.Substring(0, root1.IndexOf("（"));
                                    }
                                }
                            }
                            // The birth date comes from an age followed by a full date in
                            // full-width parentheses, keeping only the date. Example:
                            // 28岁（1234年5月6日） gives 1234年5月6日.
                            r = new System.Text.RegularExpressions.Regex("[1-9]{1}[0-9]{1}岁（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日）");
                            m = r.Match(getTxt);
                            g = m.Groups;
                            strebirth = g[0].Value;
                            if (strebirth.Trim() != "")
                            {
                                int x2 = strebirth.IndexOf("（");
                                strebirth = strebirth.Substring(x2 + 1, strebirth.Length - x2 - 1).Replace("）", "");
                            }
                            // With no birth label at all, a bare two-digit age becomes a year: 28岁
                            // turns into the current year minus 28. The length check of 3 requires
                            // exactly two digits plus 岁.
                            if (iPA0177 < 0 && iD0124 < 0 && iPB0110 < 0 && strebirth.Trim() == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[1-9]{1}[0-9]{1}岁");
                                m = r.Match(getTxt);
                                g = m.Groups;
                                strebirth = g[0].Value;
                                if (strebirth.Length == 3)
                                {
                                    strebirth = strebirth.Replace("岁", "");
                                    if (GetBaseInfo.IsNum(strebirth))
                                    {
                                        DateTime dti = DateTime.Now;
                                        strebirth = System.Convert.ToString(dti.Year - int.Parse(strebirth));
                                    }
                                }
                            }
                        }
                        rootTemp1 = root1;
                    }

                    // Each remaining fallback runs only while the name is still empty: name before
                    // 简历编号, the three characters before it, summary forms with sex, two-character
                    // names, name before sex and 目前公司, and so on down to GetNameIndex.
                    if (rootTemp1.Trim() == "")
                    {
                        r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}简历编号：");
                        m = r.Match(getTxt);
                        g = m.Groups;
                        rootTemp1 = g[0].Value;
                        if (rootTemp1.Trim() != "")
                        {
                            rootTemp1 = rootTemp1.Replace("简历编号：", "");
                        }
                    }
                    if (rootTemp1.Trim() == "")
                    {
                        // The three characters right before 简历编号 are taken, with any p removed;
                        // ioi of at least 3 keeps the start index from going negative.
                        int ioi = getTxt.IndexOf("简历编号");
                        if (ioi >= 3)
                        {
                            rootTemp1 = getTxt.Substring(ioi - 3, 3);
                            rootTemp1 = rootTemp1.Replace("p", "");
                        }
                    }
                    if (rootTemp1.Trim() == "")
                    {
                        // Summary forms such as a name, a phrase and 工作经验|男| keep the first 3
                        // characters. The forms with a year count remove digits from those 3
                        // characters, so a two-character name followed by a digit keeps only its
                        // letters.
                        r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                        m = r.Match(getTxt);
                        g = m.Groups;
                        string root11 = g[0].Value;
                        if (root11.Trim() != "" && root11.Length > 5)
                        {
                            rootTemp1 = root11.Substring(0, 3);
                        }
                        else
                        {
                            r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|");
                            m = r.Match(getTxt);
                            g = m.Groups;
                            root11 = g[0].Value;
                            if (root11.Trim() != "" && root11.Length > 5)
                            {
                                rootTemp1 = root11.Substring(0, 3);
                            }
                            else
                            {
                                r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
                                m = r.Match(getTxt);
                                g = m.Groups;
                                root11 = g[0].Value;
                                if (root11.Trim() != "" && root11.Length > 5)
                                {
                                    rootTemp1 = root11.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "")
                                    .Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                                }
                                else
                                {
                                    r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|[男,女]+\\|");
                                    m = r.Match(getTxt);
                                    g = m.Groups;
                                    root11 = g[0].Value;
                                    if (root11.Trim() != "" && root11.Length > 5)
                                    {
                                        rootTemp1 = root11.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "")
                                        .Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                                    }
                                    else
                                    {
                                        r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                                        m = r.Match(getTxt);
                                        g = m.Groups;
                                        root11 = g[0].Value;
                                        if (root11.Trim() != "" && root11.Length > 5)
                                        {
                                            rootTemp1 = root11.Substring(0, 3);
                                        }
                                        else
                                        {
                                            r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年工作经验\\|");
                                            m = r.Match(getTxt);
                                            g = m.Groups;
                                            root11 = g[0].Value;
                                            if (root11.Trim() != "" && root11.Length > 5)
                                            {
                                                rootTemp1 = root11.Substring(0, 3);
                                            }
                                            else
                                            {
                                                r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|");
                                                m = r.Match(getTxt);
                                                g = m.Groups;
                                                root11 = g[0].Value;
                                                if (root11.Trim() != "" && root11.Length > 5)
                                                {
                                                    rootTemp1 = root11.Substring(0, 3);
                                                }
                                                else
                                                {
                                                    // Last in this chain: a name between % and 流程状态：.
                                                    r = new System.Text.RegularExpressions.Regex("\\%[\\u4e00-\\u9fa5]{2,3}流程状态：");
                                                    m = r.Match(getTxt);
                                                    g = m.Groups;
                                                    rootTemp1 = g[0].Value;
                                                    rootTemp1 = rootTemp1.Replace("流程状态：", "").Replace("%", "");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (rootTemp1.Trim() == "")
                    {
                        // A two-character name directly before a year range and 年工作经验|.
                        r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
                        m = r.Match(getTxt);
                        g = m.Groups;
                        rootTemp1 = g[0].Value;
                        if (rootTemp1.Trim().Length > 4)
                        {
                            rootTemp1 = rootTemp1.Substring(0, 2);
                        }
                    }
                    if (rootTemp1.Trim() == "")
                    {
                        // Name, sex, then 目前公司：; the name is cut before the last 男, or else the
                        // last 女.
                        r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}目前公司：");
                        m = r.Match(getTxt);
                        g = m.Groups;
                        rootTemp1 = g[0].Value;
                        if (rootTemp1.Length > 4)
                        {
                            int ic1 = rootTemp1.LastIndexOf("男");
                            if (ic1 > 0)
                            {
                                rootTemp1 = rootTemp1.Substring(0, ic1);
                            }
                            else
                            {
                                ic1 = rootTemp1.LastIndexOf("女");
                                if (ic1 > 0)
                                {
                                    rootTemp1 = rootTemp1.Substring(0, ic1);
                                }
                            }
                        }
                    }
                    if (rootTemp1.Trim() == "")
                    {
                        // A digit, a name, then 流程状态：标签：ID:; the label text and all digits are
                        // removed.
                        r = new System.Text.RegularExpressions.Regex("[0-9]{1}[\\u4e00-\\u9fa5]{2,3}流程状态：标签：ID\\:");
                        m = r.Match(getTxt);
                        g = m.Groups;
                        rootTemp1 = g[0].Value;
                        if (rootTemp1.Trim() != "")
                        {
                            rootTemp1 = rootTemp1.Replace("流程状态：标签：ID:", "").Replace("0", "").Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "")
                                .Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                        }
                    }
                    if (rootTemp1.Trim() == "")
                    {
                        // GetBase.getName is given both the HTML and the text.
                        rootTemp1 = GetBase.getName(sourceHtml, getTxt);
                    }
                    if (rootTemp1.Trim() == "")
                    {
                        r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}简历编号：");
                        m = r.Match(getTxt);
                        g = m.Groups;
                        rootTemp1 = g[0].Value;
                        if (rootTemp1.Trim() != "")
                        {
                            rootTemp1 = rootTemp1.Substring(0, rootTemp1.IndexOf("简历编号："));
                        }
                        else
                        {
                            // A name followed by （男，28岁） also puts the age 28 into strebirth,
                            // which the birth block turns into a year when no birth label or
                            // pattern replaces it.
                            r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}（[男女]{1}，[0-9]{2}岁）");
                            m = r.Match(getTxt);
                            g = m.Groups;
                            rootTemp1 = g[0].Value;
                            if (rootTemp1.Trim() != "")
                            {
                                string strNameAge = rootTemp1;
                                int iAge = strNameAge.IndexOf("（");
                                if (iAge > 0)
                                {
                                    rootTemp1 = strNameAge.Substring(0, iAge).Replace("出", "");
                                    strNameAge = strNameAge.Substring(iAge + 1, strNameAge.Length - iAge - 1);
                                    strebirth = strNameAge.Replace("男", "").Replace("女", "").Replace("，", "").Replace("岁", "").Replace("）", "");
                                }
                            }
                        }
                    }
                    if (rootTemp1.Trim() == "")
                    {
                        // Name directly before sex, age and a year-month in parentheses; the name
                        // ends at the first 男, or the first 女, past position 0.
                        r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}[男女][0-9]{2}岁\\([0-9]{4}年[0-9]{1,2}月\\)");
                        m = r.Match(getTxt);
                        g = m.Groups;
                        rootTemp1 = g[0].Value;
                        if (rootTemp1.Trim() != "")
                        {
                            int ic1 = rootTemp1.IndexOf("男");
                            if (ic1 > 0)
                            {
                                rootTemp1 = rootTemp1.Substring(0, ic1);
                            }
                            else
                            {
                                ic1 = rootTemp1.IndexOf("女");
                                if (ic1 > 0)
                                {
                                    rootTemp1 = rootTemp1.Substring(0, ic1);
                                }
                            }
                        }
                    }
                    if (rootTemp1.Trim() == "")
                    {
                        // 名： followed by two or three Chinese characters; 性 is removed for a
                        // two-character name that runs into 性别. Failing that, the characters
                        // before 性别: are used.
                        r = new System.Text.RegularExpressions.Regex("名：[\\u4e00-\\u9fa5]{2,3}");
                        m = r.Match(getTxt);
                        g = m.Groups;
                        rootTemp1 = g[0].Value;
                        if (rootTemp1.Trim() != "")
                        {
                            rootTemp1 = rootTemp1.Replace("名：", "").Replace("性", "");
                        }
                        else
                        {
                            r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}性别\\:");
                            m = r.Match(getTxt);
                            g = m.Groups;
                            rootTemp1 = g[0].Value;
                            if (rootTemp1.Trim() != "")
                            {
                                rootTemp1 = rootTemp1.Replace("性别:", "");
                            }
                        }
                    }
                    if (rootTemp1.Trim() == "")
                    {
                        // Name, sex, two-digit age and （: the first 3 characters are kept, and a
                        // third character that is 男 or 女 is dropped.
                        r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}[0-9]{2}岁（");
                        m = r.Match(getTxt);
                        g = m.Groups;
                        rootTemp1 = g[0].Value;
                        if (rootTemp1.Trim() != "")
                        {
                            rootTemp1 = rootTemp1.Trim().Substring(0, 3);
                            if (rootTemp1.Substring(2, 1) == "男" || rootTemp1.Substring(2, 1) == "女")
                            {
                                rootTemp1 = rootTemp1.Substring(0, 2);
                            }
                        }
                    }
                    if (rootTemp1.Trim() == "")
                    {
                        r = new System.Text.RegularExpressions.Regex("应聘[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年工作经验|");
                        m = r.Match(getTxt);
                        g = m.Groups;
                        rootTemp1 = g[0].Value;
                        if (rootTemp1.Trim() != "")
                        {
                            rootTemp1 = rootTemp1.Trim().Substring(0, 3);
                            if (rootTemp1.Substring(2, 1) == "男" || rootTemp1.Substring(2, 1) == "女")
                            {
                                rootTemp1 = rootTemp1.Substring(0, 2);
                            }
                        }
                    }
                    if (rootTemp1.Trim() == "")
                    {
                        // Name before 手机： and an eleven-digit number starting with 1: the text is
                        // cut at the first 1, and 手机： is removed from what remains.
                        r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}手机：1[0-9]{10}[男女]{1}");
                        m = r.Match(getTxt);
                        g = m.Groups;
                        rootTemp1 = g[0].Value;
                        if (rootTemp1.Trim() != "")
                        {
                            int j1 = rootTemp1.IndexOf("1");
                            if (j1 > 0)
                            {
                                rootTemp1 = rootTemp1.Substring(0, j1).Replace("手机：", "");
                            }
                        }
                    }
                    if (rootTemp1.Trim() != "")
                    {
                        // FormatName normalizes any name found so far.
                        rootTemp1 = FormatName(rootTemp1.Trim());
                    }
                    if (rootTemp1.Trim() == "")
                    {
                        // GetNameIndex is the last resort; a result of 3 or more characters that
                        // does not occur in the HTML is cut to 2.
                        GetNameIndex(getTxt, ref rootTemp1, "");
                        if (rootTemp1.Trim() != "" && rootTemp1.Trim().Length >= 3 && sourceHtml.IndexOf(rootTemp1) < 0)
                        {
                            rootTemp1 = rootTemp1.Substring(0, 2);
                        }
                    }
                    if (rootTemp1.Trim() != "")
                    {
                        // PPYDM is derived from the name through GetBaseInfo.Convert, only when a
                        // name exists.
                        PPYDM = GetBaseInfo.Convert(rootTemp1, false);
                    }
                }
                // root33 stays empty; PnamePYDM receives it at the end.
                string root33 = "";
                #endregion

                #region 基本地址截取
                string rootTemp3 = "";
                // Residence: the text after the residence label that actually matched, up to the
                // next label other than 地址, which can be found inside 家庭地址. Then 家庭地址,
                // CurrentWorkingPlace: and 现住址 are tried in turn, each needing a positive span.
                if (iA0106 > 0)
                {
                    int iNext = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iA0106 && fi.Index < iNext && fi.Value != "地址")
                        {
                            iNext = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (iNext - iA0106 - canshu4.Length < getTxt.Length && iNext - iA0106 - canshu4.Length > 0)
                    {
                        rootTemp3 = getTxt.Substring(iA0106 + canshu4.Length, iNext - iA0106 - canshu4.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iPA0187_2 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPA0187_2 && fi.Index < a1 && fi.Value != "地址")
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (a1 - iPA0187_2 - canshu79.Length < getTxt.Length && a1 - iPA0187_2 - canshu79.Length > 0)
                    {
                        rootTemp3 = getTxt.Substring(iPA0187_2 + canshu79.Length, a1 - iPA0187_2 - canshu79.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (icanshu118 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > icanshu118 && fi.Index < a1 && fi.Value != "地址")
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (a1 - icanshu118 - canshu118.Length < getTxt.Length && a1 - icanshu118 - canshu118.Length > 0)
                    {
                        rootTemp3 = getTxt.Substring(icanshu118 + canshu118.Length, a1 - icanshu118 - canshu118.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                }
                else if (iPA0187 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPA0187 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (a1 - iPA0187 - canshu32.Length < getTxt.Length && a1 - iPA0187 - canshu32.Length > 0)
                    {
                        rootTemp3 = getTxt.Substring(iPA0187 + canshu32.Length, a1 - iPA0187 - canshu32.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (rootTemp3.Trim() == "")
                {
                    // The phrase 现居住于 yields the next 2 characters.
                    string a = "现居住于";
                    int i1 = GetBase.GetMatchIndex(a, getTxt);
                    if (i1 > 0)
                    {
                        rootTemp3 = getTxt.Substring(i1 + a.Length, 2).Trim();
                    }
                }
                // An empty value or one over 20 characters is replaced by GetA0112 run on the
                // whole text.
                if (rootTemp3.Trim() == "" || rootTemp3.Length > 20)
                {
                    rootTemp3 = GetBase.GetA0112(getTxt);
                }
                // Next come the city of the first work entry's company and then two Chinese
                // characters after 工作经验︳.
                if (rootTemp3.Trim() == "" && alWork.Count > 0)
                {
                    string strC1 = ((TWork)alWork[0]).strCompany;
                    rootTemp3 = GetCompanyCity(strC1);
                }
                if (rootTemp3.Trim() == "")
                {
                    r = new System.Text.RegularExpressions.Regex("工作经验︳[\\u4e00-\\u9fa5]{2}");
                    m = r.Match(getTxt);
                    g = m.Groups;
                    if (g[0].Value != "")
                    {
                        rootTemp3 = g[0].Value.Replace("工作经验︳", "");
                    }
                }
                if (rootTemp3.Length > 2)
                {
                    // Longer values lose dashes and the listed province names, with and without 省,
                    // and are cut to 2 characters. Example: 广东省深圳市 becomes 深圳市 and then 深圳.
                    rootTemp3 = rootTemp3.Replace("-", "").Replace("广东省", "").Replace("广东", "").Replace("福建省", "").Replace("福建", "")
                        .Replace("江西省", "").Replace("江西", "").Replace("浙江省", "").Replace("浙江", "").Replace("江苏省", "").Replace("江苏", "")
                        .Replace("山东省", "").Replace("山东", "").Replace("河南省", "").Replace("河南", "").Replace("河北省", "").Replace("河北", "")
                        .Replace("辽宁省", "").Replace("辽宁", "").Replace("海南省", "").Replace("海南", "");
                    if (rootTemp3.Length > 2)
                    {
                        rootTemp3 = rootTemp3.Substring(0, 2);
                    }
                }
                // A result of 公司 is discarded.
                if (rootTemp3.Trim() == "公司")
                {
                    rootTemp3 = "";
                }
                #endregion

                #region 基本生日截取
                // Birth by the DateofBirth or 生日 label, read to the next label; more than 15
                // characters keeps only the first 4.
                if (icanshu119 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > icanshu119 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (a1 - icanshu119 - canshu119.Length < getTxt.Length && a1 - icanshu119 - canshu119.Length > 0)
                    {
                        strebirth = getTxt.Substring(icanshu119 + canshu119.Length, a1 - icanshu119 - canshu119.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                    if (strebirth.Length > 15)
                    {
                        strebirth = strebirth.Substring(0, 4);
                    }
                }
                else if (iPA0177 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPA0177 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    // 出生日期: when more than 12 characters lie before the next label, only the 10
                    // characters after the label are read; otherwise the whole span. Colons are
                    // removed either way.
                    if (getTxt.Length > a1 - iPA0177 - canshu31.Length)
                    {
                        if (a1 - iPA0177 - canshu31.Length > 12)
                        {
                            strebirth = getTxt.Substring(iPA0177 + canshu31.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strebirth = getTxt.Substring(iPA0177 + canshu31.Length, a1 - iPA0177 - canshu31.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (iD0124 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iD0124 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    // 出生年月 follows the same 12 and 10 character rule as 出生日期.
                    if (getTxt.Length > a1 - iD0124 - canshu34.Length)
                    {
                        if (a1 - iD0124 - canshu34.Length > 12)
                        {
                            strebirth = getTxt.Substring(iD0124 + canshu34.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strebirth = getTxt.Substring(iD0124 + canshu34.Length, a1 - iD0124 - canshu34.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (iPB0110 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPB0110 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (getTxt.Length > a1 - iPB0110 - canshu35.Length)
                    {
                        if (a1 - iPB0110 - canshu35.Length > 12)
                        {
                            strebirth = getTxt.Substring(iPB0110 + canshu35.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strebirth = getTxt.Substring(iPB0110 + canshu35.Length, a1 - iPB0110 - canshu35.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (iD0121 > 0)
                {
                    // 年龄 followed by two digits gives those digits, turned into a year after this
                    // block; otherwise the span after the label is used.
                    r = new System.Text.RegularExpressions.Regex("年龄[：:]{0,1}[0-9]{2}");
                    m = r.Match(getTxt);
                    g = m.Groups;
                    strebirth = g[0].Value;
                    if (strebirth.Trim() != "")
                    {
                        strebirth = strebirth.Substring(strebirth.Length - 2, 2);
                    }
                    else
                    {
                        int a1 = 1000000;
                        string b1 = "";
                        foreach (FlagItem fi in alMain)
                        {
                            if (fi.Index > iD0121 && fi.Index < a1)
                            {
                                a1 = fi.Index;
                                b1 = fi.Value;
                            }
                        }
                        if (getTxt.Length > a1 - iD0121 - canshu20.Length)
                        {
                            strebirth = getTxt.Substring(iD0121 + canshu20.Length, a1 - iD0121 - canshu20.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (strebirth.Trim() == "")
                {
                    // A sex, ︳, year.month, ︳ sequence gives the year.month part.
                    r = new System.Text.RegularExpressions.Regex("[男女]{1}︳[0-9]{4}\\.[0-9]{1,2}︳");
                    m = r.Match(getTxt);
                    g = m.Groups;
                    if (g[0].Value != "")
                    {
                        strebirth = g[0].Value;
                        strebirth = strebirth.Replace("男", "").Replace("女", "").Replace("︳", "");
                    }
                }
                if (strebirth.Trim() == "")
                {
                    // A GetBase helper on the whole text is the last resort, and its result is
                    // converted with ToString.
                    strebirth = GetBase.getBirthForZhiLian(getTxt).ToString();
                }
                // Stray words 工作, 最近 and 公 picked up by the span reads are removed. A value of
                // exactly two digits is taken as an age and becomes the current year minus that
                // number, for example 30 turns into the current year minus 30.
                strebirth = strebirth.Trim().Replace("工作", "").Replace("最近", "").Replace("公", "");
                if (strebirth.Length == 2 && GetBaseInfo.IsNum(strebirth))
                {
                    DateTime dti = DateTime.Now;
                    strebirth = System.Convert.ToString(dti.Year - int.Parse(strebirth));
                }
                #endregion

                #region 是否结婚
                string hunyin = "";
                // 未婚 is checked before 已婚, so a text containing both yields 未婚; either must occur
                // after position 0.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    hunyin = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    hunyin = "已婚";
                }
                #endregion

                #region 获取EMAIL位置
                string rootEmail = "";
                if (blAnanlyProject)
                {
                    // The helper's result is lowercased and cut after a label it may include: 4
                    // characters after 电子邮件, 5 after email, 6 after e-mail, or 2 after 邮件 when 邮件
                    // lies more than 5 characters before the end.
                    rootEmail = GetBase.getEmailLagou(getTxt);
                    if (rootEmail != "")
                    {
                        rootEmail = rootEmail.ToLower();
                        if (rootEmail.IndexOf("电子邮件") >= 0)
                        {
                            int intemp1 = rootEmail.IndexOf("电子邮件");
                            rootEmail = rootEmail.Substring(intemp1 + 4, rootEmail.Length - intemp1 - 4);
                        }
                        else if (rootEmail.IndexOf("email") >= 0)
                        {
                            int intemp1 = rootEmail.IndexOf("email");
                            rootEmail = rootEmail.Substring(intemp1 + 5, rootEmail.Length - intemp1 - 5);
                        }
                        else if (rootEmail.IndexOf("e-mail") >= 0)
                        {
                            int intemp1 = rootEmail.IndexOf("e-mail");
                            rootEmail = rootEmail.Substring(intemp1 + 6, rootEmail.Length - intemp1 - 6);
                        }
                        else if (rootEmail.IndexOf("邮件") >= 0)
                        {
                            int intemp1 = rootEmail.IndexOf("邮件");
                            if (intemp1 < rootEmail.Length - 5)
                            {
                                rootEmail = rootEmail.Substring(intemp1 + 2, rootEmail.Length - intemp1 - 2);
                            }
                        }
                        // Text from 工作经历 onward is dropped from the email.
                        if (rootEmail.IndexOf("工作经历") > 0)
                        {
                            int iemm = rootEmail.IndexOf("工作经历");
                            rootEmail = rootEmail.Substring(0, iemm);
                        }
                    }
                    // Over 80 characters, a second helper is tried; if that is also over 80 the
                    // email is cleared.
                    if (rootEmail.Length > 80)
                    {
                        rootEmail = GetBase.getEmailFor51job(getTxt);
                        if (rootEmail.Length > 80)
                        {
                            rootEmail = "";
                        }
                    }
                }
                #endregion

                #region 年限截取
                string rootNianXian = "";
                // Experience years: GetnianxianJob first, then the first keyword from this list
                // found after position 0. The order matters: 一年以上 and 一年半 come before 一年, so the
                // longer phrases win over the shorter one they contain.
                rootNianXian = GetnianxianJob(getTxt);
                if (rootNianXian == "")
                {
                    string ss = "在读学生";
                    string ss1 = "应届毕业生";
                    string ss2 = "一年以上";
                    string ss2_1 = "二年以上";
                    string ss3 = "三年以上";
                    string ss4 = "五年以上";
                    string ss5 = "八年以上";
                    string ss6 = "十年以上";
                    string ss7 = "一年半";
                    string ss8 = "一年";
                    string ss9 = "二年半";
                    string ss10 = "二年";
                    string ss11 = "三年半";
                    string ss12 = "三年";
                    string ss13 = "四年半";
                    string ss14 = "四年";
                    string ss15 = "五年半";
                    string ss16 = "五年";
                    string ss17 = "半年";
                    string ss18 = "1年工作经验";
                    string ss19 = "2年工作经验";
                    string ss20 = "3年工作经验";
                    string ss21 = "4年工作经验";
                    string ss22 = "5年工作经验";
                    string ss23 = "6年工作经验";
                    string ss24 = "7年工作经验";
                    string ss25 = "8年工作经验";
                    string ss26 = "9年工作经验";
                    string ss27 = "10年工作经验";
                    string[] strTemp = new string[]{
                        ss,ss1,ss2,ss2_1,ss3,ss4,ss5,ss6,ss7,ss8,ss9,ss10,ss11,ss12,ss13,ss14,ss15,ss16,ss17,ss18,ss19,ss20,ss21,ss22,ss23,ss24,ss25,ss26,ss27
                    };
                    foreach (string s18 in strTemp)
                    {
                        int temp55 = GetBase.GetMatchIndex(s18.ToString(), getTxt);
                        if (temp55 > 0)
                        {
                            rootNianXian = s18.Trim().ToString();
                            break;
                        }
                    }
                }
                if (rootNianXian.Trim() == "")
                {
                    rootNianXian = "";
                    // Still empty: the span after 工作年限 to the next label, or after the last 工作经验
                    // when 自我评价 comes later, ignoring 所属行业 as an end. Values over 15 characters
                    // are discarded.
                    if (iA0121 > 0)
                    {
                        int iNext = 1000000;
                        foreach (FlagItem fi in alMain)
                        {
                            if (fi.Index > iA0121 && fi.Index < iNext)
                            {
                                iNext = fi.Index;
                            }
                        }
                        if (getTxt.Length > iNext - iA0121 - canshu5.Length)
                        {
                            rootNianXian = getTxt.Substring(iA0121 + canshu5.Length, iNext - iA0121 - canshu5.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iPB0130 > 0 && iPB0150 > iPB0130)
                    {
                        int iNext = 1000000;
                        foreach (FlagItem fi in alMain)
                        {
                            if (fi.Value != "所属行业" && fi.Index > iPB0130 && fi.Index < iNext)
                            {
                                iNext = fi.Index;
                            }
                        }
                        if (getTxt.Length > iNext - iPB0130 - canshu36.Length)
                        {
                            rootNianXian = getTxt.Substring(iPB0130 + canshu36.Length, iNext - iPB0130 - canshu36.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (rootNianXian.Length > 15)
                    {
                        rootNianXian = "";
                    }
                }

                // Both start as two single-quote characters. avgwage changes only when 目前年薪 is
                // absent, when both become empty, and PbizhongJob receives avgwage.
                string avgbizhong = "''";
                string avgwage = "''";
                if (iD0120 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iD0120 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (getTxt.Length > a1 - iD0120 - canshu7.Length)
                    {
                        // Example: 目前年薪 at 80, label length 4, next label at 95 gives
                        // Substring(84, 11), with colons removed.
                        avgbizhong = getTxt.Substring(iD0120 + canshu7.Length, a1 - iD0120 - canshu7.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    avgbizhong = "";
                    avgwage = "";
                }

                string phone51job = "";
                string Homephone51job = "";
                string Workphone51job = "";
                try
                {
                    // Phone: one helper on the whole text, then Getphone51job on the text from the
                    // 姓名 label onward, then Getphone51job on the whole text. Any exception leaves
                    // the phone as found so far.
                    phone51job = GetphoneZhaoPin1(getTxt);
                    if (phone51job.Trim() == "")
                    {
                        if (iF1 > 0)
                        {
                            phone51job = Getphone51job(getTxt.Substring(iF1, getTxt.Length - iF1));
                        }
                        if (phone51job.Trim() == "")
                        {
                            phone51job = Getphone51job(getTxt);
                        }
                    }
                }
                catch (Exception ex)
                {
                }
                // Home phone: the span after 家庭电话 to the next label other than 电话, which occurs
                // inside 家庭电话 itself.
                if (iA0180 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iA0180 && fi.Index < a1 && fi.Value != "电话")
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (getTxt.Length > a1 - iA0180 - canshu10.Length && a1 - iA0180 - canshu10.Length > 0)
                    {
                        Homephone51job = getTxt.Substring(iA0180 + canshu10.Length, a1 - iA0180 - canshu10.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (iPA0183 > 0)
                {
                    // A window of up to 16 characters follows the company phone label.
                    Workphone51job = getTxt.Substring(iPA0183 + canshu13.Length, Math.Min(16, getTxt.Length - iPA0183 - canshu13.Length)).Trim().Replace("：", "").Replace(":", "");
                }
                else
                {
                    Workphone51job = "";
                }
                // Each match removes one character outside the 0-255 range and one ASCII letter
                // after it, either part optional, so only digits, punctuation and other Latin-1
                // symbols remain. Example: 手机Tel12-34 becomes 12-34.
                phone51job = System.Text.RegularExpressions.Regex.Replace(phone51job, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                rootEmail = rootEmail.Replace("目前正在找工作", "");
                // When the email starts with the phone text and lacks a fixed domain string, the
                // phone is treated as glued to the front. Over 13 characters without @ right after
                // the phone drops the first 11 characters; a local part over 15 characters loses
                // the phone text, and .coml becomes .com.
                if (rootEmail.Trim() != "" && phone51job.Trim() != "" && rootEmail.IndexOf(phone51job) == 0 && rootEmail.IndexOf("@139.com") < 0)
                {
                    if (rootEmail.Length > 13 && rootEmail.IndexOf(phone51job + "@") != 0)
                    {
                        rootEmail = rootEmail.Substring(11, rootEmail.Length - 11);
                    }
                    int ik30 = rootEmail.IndexOf("@");
                    if (ik30 > 0 && rootEmail.Substring(0, ik30).Length > 15)
                    {
                        rootEmail = rootEmail.Replace(phone51job, "").Replace(".coml", ".com");
                    }
                }
                else if (phone51job.Trim() != "" && rootEmail.Trim() != "" && rootEmail.IndexOf(phone51job + "@") < 0 && rootEmail.IndexOf(phone51job) > 0)
                {
                    // When the phone occurs inside the email after position 0 but not directly
                    // before @, everything up to the end of the phone is dropped.
                    int iTemp11 = rootEmail.IndexOf(phone51job);
                    if (rootEmail.Length - iTemp11 - phone51job.Length > 0)
                    {
                        rootEmail = rootEmail.Substring(iTemp11 + phone51job.Length, rootEmail.Length - iTemp11 - phone51job.Length);
                    }
                }

                string rootTemp4 = "";
                // Household registration: 户口所在地 up to the next label other than 户口, then 户口, 原籍,
                // 籍贯, 出生地 and 户籍所在地 in turn.
                if (iPA0187_1 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPA0187_1 && fi.Index < a1 && fi.Value != "户口")
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (getTxt.Length > a1 - iPA0187_1 - canshu64.Length && a1 - iPA0187_1 - canshu64.Length > 0)
                    {
                        rootTemp4 = getTxt.Substring(iPA0187_1 + canshu64.Length, a1 - iPA0187_1 - canshu64.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iff > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iff && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (getTxt.Length > a1 - iff - canshu6.Length)
                    {
                        rootTemp4 = getTxt.Substring(iff + canshu6.Length, a1 - iff - canshu6.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iPA0159 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPA0159 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (getTxt.Length > a1 - iPA0159 - canshu39.Length)
                    {
                        rootTemp4 = getTxt.Substring(iPA0159 + canshu39.Length, a1 - iPA0159 - canshu39.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iA0104 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iA0104 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (getTxt.Length > a1 - iA0104 - canshu53.Length)
                    {
                        // 籍贯 with more than 20 characters before the next label keeps only the 3
                        // characters after it.
                        if (a1 - iA0104 - canshu53.Length > 20)
                        {
                            rootTemp4 = getTxt.Substring(iA0104 + canshu53.Length, 3).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            rootTemp4 = getTxt.Substring(iA0104 + canshu53.Length, a1 - iA0104 - canshu53.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (iA0111_1 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iA0111_1 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (getTxt.Length > a1 - iA0111_1 - canshu62.Length)
                    {
                        rootTemp4 = getTxt.Substring(iA0111_1 + canshu62.Length, a1 - iA0111_1 - canshu62.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iA0111_2 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iA0111_2 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (getTxt.Length > a1 - iA0111_2 - canshu96.Length && (a1 - iA0111_2 - canshu96.Length) > 0)
                    {
                        rootTemp4 = getTxt.Substring(iA0111_2 + canshu96.Length, a1 - iA0111_2 - canshu96.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Any value over 20 characters is cut to 2; an empty one falls back to the 2
                // characters after 户口：.
                if (rootTemp4.Length > 20)
                {
                    rootTemp4 = rootTemp4.Substring(0, 2);
                }
                if (rootTemp4.Trim() == "")
                {
                    string a = "户口：";
                    int i1 = GetBase.GetMatchIndex(a, getTxt);
                    if (i1 > 0)
                    {
                        rootTemp4 = getTxt.Substring(i1 + a.Length, 2).Trim();
                    }
                }

                string str0 = "";
                string str1 = "教育经历";
                // Degree: GetBase.getXueLi with 教育经历 first. 未填写 or empty falls back to the 学历
                // label, then 学历以及专业, each accepted only when the span is under 20 characters.
                str0 = GetBase.getXueLi(getTxt, str1);
                if (str0 == "未填写" || str0 == "")
                {
                    if (iC0102 > 0)
                    {
                        int a1 = 1000000;
                        string b1 = "";
                        foreach (FlagItem fi in alMain)
                        {
                            if (fi.Index > iC0102 && fi.Index < a1)
                            {
                                a1 = fi.Index;
                                b1 = fi.Value;
                            }
                        }
                        if (getTxt.Length > a1 - iC0102 - canshu18.Length && a1 - iC0102 - canshu18.Length < 20)
                        {
                            str0 = getTxt.Substring(iC0102 + canshu18.Length, a1 - iC0102 - canshu18.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iPA0110 > 0)
                    {
                        int a1 = 1000000;
                        string b1 = "";
                        foreach (FlagItem fi in alMain)
                        {
                            // 专业 is skipped as an end because it occurs inside 学历以及专业 four
                            // characters after its start.
                            if (fi.Index > iPA0110 && fi.Index < a1 && fi.Value != canshu33)
                            {
                                a1 = fi.Index;
                                b1 = fi.Value;
                            }
                        }
                        if (getTxt.Length > a1 - iPA0110 - canshu37.Length && a1 - iPA0110 - canshu37.Length < 20)
                        {
                            str0 = getTxt.Substring(iPA0110 + canshu37.Length, a1 - iPA0110 - canshu37.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // A second getXueLi call with the same arguments runs if the degree is still
                // empty.
                if (str0.Trim() == "")
                {
                    string str2 = "教育经历";
                    str0 = GetBase.getXueLi(getTxt, str2);
                }
                #endregion

                #region 求职意向
                string strexp = "";
                // 目标职能 falls back to 寻求职位. Both are four characters, so the span read with
                // canshu57.Length starts right after either label.
                if (iFDLjobRoot3 < 0)
                {
                    iFDLjobRoot3 = GetBase.GetMatchIndex("寻求职位", getTxt);
                }
                string strDLjob0 = "";
                string strDLjob1 = "";
                string strDLjob2 = "";
                string strDLjob3 = "";
                // strDLjob0 is the desired industry, strDLjob1 the place, strDLjob2 the pay and
                // strDLjob3 the function. Primary labels are read first; the alternatives further
                // down run only when a primary label was not found.
                if (iFDLjobRoot > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iFDLjobRoot && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (getTxt.Length > a1 - iFDLjobRoot - canshu54.Length && a1 - iFDLjobRoot - canshu54.Length > 0)
                    {
                        strDLjob0 = getTxt.Substring(iFDLjobRoot + canshu54.Length, a1 - iFDLjobRoot - canshu54.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iPA0198 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPA0198 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (getTxt.Length > a1 - iPA0198 - canshu81.Length && a1 - iPA0198 - canshu81.Length > 0)
                    {
                        strDLjob0 = getTxt.Substring(iPA0198 + canshu81.Length, a1 - iPA0198 - canshu81.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (iFDLjobRoot1 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iFDLjobRoot1 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (getTxt.Length > a1 - iFDLjobRoot1 - canshu55.Length && a1 - iFDLjobRoot1 - canshu55.Length > 0)
                    {
                        strDLjob1 = getTxt.Substring(iFDLjobRoot1 + canshu55.Length, a1 - iFDLjobRoot1 - canshu55.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (iFDLjobRoot2 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iFDLjobRoot2 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (getTxt.Length > a1 - iFDLjobRoot2 - canshu56.Length && a1 - iFDLjobRoot2 - canshu56.Length > 0)
                    {
                        strDLjob2 = getTxt.Substring(iFDLjobRoot2 + canshu56.Length, a1 - iFDLjobRoot2 - canshu56.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iD0120_1 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iD0120_1 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (getTxt.Length > a1 - iD0120_1 - canshu78.Length && a1 - iD0120_1 - canshu78.Length > 0)
                    {
                        // For 期望年薪, 年薪 is appended to the span.
                        strDLjob2 = getTxt.Substring(iD0120_1 + canshu78.Length, a1 - iD0120_1 - canshu78.Length).Replace("：", "").Replace(":", "") + "年薪";
                    }
                }
                if (iFDLjobRoot3 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iFDLjobRoot3 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (a1 - iFDLjobRoot3 - canshu57.Length < getTxt.Length)
                    {
                        // A function span over 100 characters is cut to 99.
                        if (a1 - iFDLjobRoot3 - canshu57.Length > 100)
                        {
                            strDLjob3 = getTxt.Substring(iFDLjobRoot3 + canshu57.Length, 99).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strDLjob3 = getTxt.Substring(iFDLjobRoot3 + canshu57.Length, a1 - iFDLjobRoot3 - canshu57.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (iPB0177 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPB0177 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (getTxt.Length > a1 - iPB0177 - canshu95.Length && a1 - iPB0177 - canshu95.Length > 0)
                    {
                        strDLjob3 = getTxt.Substring(iPB0177 + canshu95.Length, a1 - iPB0177 - canshu95.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // 期望行业 is read only when 希望行业 was not found, and it replaces a value from 期望从事行业
                // whenever its own span is valid.
                if (iFDLjobRoot < 0 && iFRoot > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iFRoot && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (getTxt.Length > a1 - iFRoot - canshu26.Length && a1 - iFRoot - canshu26.Length > 0)
                    {
                        strDLjob0 = getTxt.Substring(iFRoot + canshu26.Length, a1 - iFRoot - canshu26.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // The place falls back to 期望工作地点 and then 期望工作地区.
                if (iFDLjobRoot1 < 0)
                {
                    if (iB0146 > 0)
                    {
                        int a1 = 1000000;
                        string b1 = "";
                        foreach (FlagItem fi in alMain)
                        {
                            if (fi.Index > iB0146 && fi.Index < a1)
                            {
                                a1 = fi.Index;
                                b1 = fi.Value;
                            }
                        }
                        if (getTxt.Length > a1 - iB0146 - canshu25.Length && a1 - iB0146 - canshu25.Length > 0)
                        {
                            strDLjob1 = getTxt.Substring(iB0146 + canshu25.Length, a1 - iB0146 - canshu25.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iB0146_1 > 0)
                    {
                        int a1 = 1000000;
                        string b1 = "";
                        foreach (FlagItem fi in alMain)
                        {
                            if (fi.Index > iB0146_1 && fi.Index < a1)
                            {
                                a1 = fi.Index;
                                b1 = fi.Value;
                            }
                        }
                        if (a1 - iB0146_1 - canshu65.Length < getTxt.Length)
                        {
                            strDLjob1 = getTxt.Substring(iB0146_1 + canshu65.Length, a1 - iB0146_1 - canshu65.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // The pay falls back to 期望薪资, 期望薪金 and then 期望月薪.
                if (iFDLjobRoot2 < 0)
                {
                    if (iB0141 > 0)
                    {
                        int a1 = 1000000;
                        string b1 = "";
                        foreach (FlagItem fi in alMain)
                        {
                            if (fi.Index > iB0141 && fi.Index < a1)
                            {
                                a1 = fi.Index;
                                b1 = fi.Value;
                            }
                        }
                        if (getTxt.Length > a1 - iB0141 - canshu24.Length && a1 - iB0141 - canshu24.Length > 0)
                        {
                            strDLjob2 = getTxt.Substring(iB0141 + canshu24.Length, a1 - iB0141 - canshu24.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iFDLjobRoot4 > 0)
                    {
                        int a1 = 1000000;
                        string b1 = "";
                        foreach (FlagItem fi in alMain)
                        {
                            if (fi.Index > iFDLjobRoot4 && fi.Index < a1)
                            {
                                a1 = fi.Index;
                                b1 = fi.Value;
                            }
                        }
                        if (getTxt.Length > a1 - iFDLjobRoot4 - canshu58.Length)
                        {
                            strDLjob2 = getTxt.Substring(iFDLjobRoot4 + canshu58.Length, a1 - iFDLjobRoot4 - canshu58.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iPB0141 > 0)
                    {
                        int a1 = 1000000;
                        string b1 = "";
                        foreach (FlagItem fi in alMain)
                        {
                            if (fi.Index > iPB0141 && fi.Index < a1)
                            {
                                a1 = fi.Index;
                                b1 = fi.Value;
                            }
                        }
                        if (getTxt.Length > a1 - iPB0141 - canshu82.Length)
                        {
                            strDLjob2 = getTxt.Substring(iPB0141 + canshu82.Length, a1 - iPB0141 - canshu82.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // The function falls back to 期望职位 and then 期望从事职业.
                if (iFDLjobRoot3 < 0)
                {
                    if (iB0144 > 0)
                    {
                        int a1 = 1000000;
                        string b1 = "";
                        foreach (FlagItem fi in alMain)
                        {
                            if (fi.Index > iB0144 && fi.Index < a1)
                            {
                                a1 = fi.Index;
                                b1 = fi.Value;
                            }
                        }
                        if (getTxt.Length > a1 - iB0144 - canshu23.Length && a1 - iB0144 - canshu23.Length > 0)
                        {
                            strDLjob3 = getTxt.Substring(iB0144 + canshu23.Length, a1 - iB0144 - canshu23.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iPB0135 > 0)
                    {
                        int a1 = 1000000;
                        string b1 = "";
                        foreach (FlagItem fi in alMain)
                        {
                            if (fi.Index > iPB0135 && fi.Index < a1)
                            {
                                a1 = fi.Index;
                                b1 = fi.Value;
                            }
                        }
                        if (getTxt.Length > a1 - iPB0135 - canshu72.Length)
                        {
                            strDLjob3 = getTxt.Substring(iPB0135 + canshu72.Length, a1 - iPB0135 - canshu72.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }

                string strPF1 = "";
                string strPF2 = "";
                // strPF1 is the education block read from 教育背景, 教育经历, 教育培训 or 学习简历, whichever is
                // tried first and found.
                if (iPA0510_1 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPA0510_1 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (a1 - iPA0510_1 - canshu45.Length < getTxt.Length)
                    {
                        strPF1 = getTxt.Substring(iPA0510_1 + canshu45.Length, a1 - iPA0510_1 - canshu45.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iPA0110_1 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPA0110_1 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (a1 - iPA0110_1 - canshu44.Length < getTxt.Length)
                    {
                        strPF1 = getTxt.Substring(iPA0110_1 + canshu44.Length, a1 - iPA0110_1 - canshu44.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iPB0190_1 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPB0190_1 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (a1 - iPB0190_1 - canshu73.Length < getTxt.Length && a1 - iPB0190_1 - canshu73.Length > 0)
                    {
                        strPF1 = getTxt.Substring(iPB0190_1 + canshu73.Length, a1 - iPB0190_1 - canshu73.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iPB0988 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPB0988 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (a1 - iPB0988 - canshu93.Length < getTxt.Length)
                    {
                        strPF1 = getTxt.Substring(iPB0988 + canshu93.Length, a1 - iPB0988 - canshu93.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // strPF2 is the work block: 工作经历 at the position chosen earlier, else the last
                // 工作经验 without 所属行业 as an end, else 工作简历.
                if (iPA0146 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPA0146 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (a1 - iPA0146 - canshu61.Length < getTxt.Length)
                    {
                        strPF2 = getTxt.Substring(iPA0146 + canshu61.Length, a1 - iPA0146 - canshu61.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iPB0130 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPB0130 && fi.Index < a1 && fi.Value != "所属行业")
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (a1 - iPB0130 - canshu36.Length < getTxt.Length)
                    {
                        strPF2 = getTxt.Substring(iPB0130 + canshu36.Length, a1 - iPB0130 - canshu36.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iPA0180_1 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPA0180_1 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (a1 - iPA0180_1 - canshu91.Length < getTxt.Length)
                    {
                        strPF2 = getTxt.Substring(iPA0180_1 + canshu91.Length, a1 - iPA0180_1 - canshu91.Length).Replace("：", "").Replace(":", "");
                    }
                }

                string jobpost51 = "";
                // Current post PA0206 comes first from two helpers reading the HTML. If both leave
                // it empty, 目前岗位：, 所任职位： and 职位： are read up to the next label, and a later label
                // must exist. The word 最高 is removed.
                Get51jobA0206(sourceHtml, ref jobpost51, ref PA0206);
                if (PA0206.Trim() == "")
                {
                    GetZhaopinA0206(sourceHtml, ref jobpost51, ref PA0206, "");
                }
                if (PA0206 == "" && iPB0177_1 > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPB0177_1 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                        }
                    }
                    if (iNext != 1000000 && iNext - iPB0177_1 - canshu108.Length > 0)
                    {
                        PA0206 = getTxt.Substring(iPB0177_1 + canshu108.Length, iNext - iPB0177_1 - canshu108.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && iPB0120 > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPB0120 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                        }
                    }
                    if (iNext != 1000000 && iNext - iPB0120 - canshu99.Length > 0)
                    {
                        PA0206 = getTxt.Substring(iPB0120 + canshu99.Length, iNext - iPB0120 - canshu99.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && iPB0120_1 > 0)
                {
                    int iNext = 1000000;
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPB0120_1 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                        }
                    }
                    if (iNext != 1000000 && iNext - iPB0120_1 - canshu107.Length > 0)
                    {
                        PA0206 = getTxt.Substring(iPB0120_1 + canshu107.Length, iNext - iPB0120_1 - canshu107.Length).Replace("：", "").Replace(":", "").Replace("最高", "").Trim();
                        if (PA0206.IndexOf("最近工作") > 0)
                        {
                            PA0206 = PA0206.Substring(0, PA0206.IndexOf("最近工作"));
                        }
                    }
                    PA0206 = PA0206.Replace("最高", "");
                }
                // The post is capped at 149 characters.
                if (PA0206.Length > 150)
                {
                    PA0206 = PA0206.Substring(0, 149);
                }
                // WorkBegin1 and WorkEnd1 are filled by a helper here; the fromFlag 4 and 2 blocks
                // at the end can overwrite them.
                GetWorkBeginEndDateFor51Job(getTxt, ref WorkBegin1, ref WorkEnd1);

                // With no work block, the span after 简历 is used. 简历 is added to alMain at this
                // point, so every boundary search after this, such as the company and salary
                // reads, also stops at 简历.
                if (strPF2.Trim() == "")
                {
                    string e = "简历";
                    int p35 = GetBase.GetMatchIndex(e, getTxt);
                    alMain.Add(new FlagItem(p35, e));
                    if (p35 > 0)
                    {
                        int a17 = 1000000;
                        string b17 = "";
                        foreach (FlagItem s13 in alMain)
                        {
                            if (s13.Index > p35 && s13.Index < a17)
                            {
                                a17 = s13.Index;
                                b17 = s13.Value;
                            }
                        }
                        if (a17 - p35 - e.Length < getTxt.Length)
                        {
                            strPF2 = getTxt.Substring(p35 + e.Length, a17 - p35 - e.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (strPF2.Trim() != "")
                {
                    // strexp, derived from the work block by GetBeginWorkYearForBZ, is what
                    // PjobXingzhi receives.
                    strexp = GetBase.GetBeginWorkYearForBZ(strPF2);
                }
                // PF1 and PF2 get every single quote doubled, which is how a quote is escaped
                // inside an SQL string literal.
                PF1 = strPF1.Replace("'", "''");
                PF2 = strPF2.Replace("'", "''");
                // PF3 comes from GetBase.GetF2 on the whole text.
                PF3 = GetBase.GetF2(getTxt);
                Pusernamejob = rootTemp1;
                PjobuseSex = strA0107;
                // A birth value over 15 characters is cut to 12.
                if (strebirth.Length > 15)
                {
                    strebirth = strebirth.Substring(0, 12);
                }
                PbirthDay = strebirth;
                // An empty residence falls back to two GetBase helpers on the whole text.
                if (rootTemp3.Trim() == "")
                {
                    rootTemp3 = GetBase.GetA0112ChinaHr(getTxt);
                }
                if (rootTemp3.Trim() == "")
                {
                    rootTemp3 = GetBase.GetA0112(getTxt);
                }
                PjuzhuAdd = rootTemp3;

                // Current company PF4 from labels, in the order 所在公司： or its fallback, 公司名称：,
                // ]公司：, then 公司：.
                if (icanshu113 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        // The label "公司：" is skipped as a boundary, since "所在公司：" contains it.
                        if (fi.Index > icanshu113 && fi.Index < a1 && fi.Value != "公司：")
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    // a1 must not be the sentinel, so a label with no later label yields no value.
                    if (a1 != 1000000 && a1 - icanshu113 - canshu113.Length > 0)
                    {
                        PF4 = getTxt.Substring(icanshu113 + canshu113.Length, a1 - icanshu113 - canshu113.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (irootCompanty1 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > irootCompanty1 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (a1 != 1000000 && a1 - irootCompanty1 - canshu98.Length > 0)
                    {
                        PF4 = getTxt.Substring(irootCompanty1 + canshu98.Length, a1 - irootCompanty1 - canshu98.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (icanshu112 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        // ]公司： also refuses 公司： as its end, since it contains that label one
                        // character after its start.
                        if (fi.Index > icanshu112 && fi.Index < a1 && fi.Value != canshu110)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (a1 != 1000000 && a1 - icanshu112 - canshu112.Length > 0)
                    {
                        PF4 = getTxt.Substring(icanshu112 + canshu112.Length, a1 - icanshu112 - canshu112.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (icanshu110 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > icanshu110 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (a1 != 1000000 && a1 - icanshu110 - canshu110.Length > 0)
                    {
                        PF4 = getTxt.Substring(icanshu110 + canshu110.Length, a1 - icanshu110 - canshu110.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // No company from labels: helpers try the work block saved in workCanshu0, then
                // the whole text, then the first 至今 range followed by letters or Chinese
                // characters. A last helper call on the whole text follows.
                if (PF4 == "")
                {
                    GetBaseInfo Base1 = new GetBaseInfo();
                    if (workCanshu0 != "")
                    {
                        PF4 = Base1.GetF4ForChinaHR(workCanshu0);
                    }
                    if (PF4 == "")
                    {
                        PF4 = Base1.GetF4(getTxt);
                        if (PF4.Trim() == "")
                        {
                            r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                            m = r.Match(getTxt);
                            g = m.Groups;
                            if (g[0].Value == "")
                            {
                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                m = r.Match(getTxt);
                                g = m.Groups;
                                if (g[0].Value == "")
                                {
                                    r = new System.Text.RegularExpressions.Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                    m = r.Match(getTxt);
                                    g = m.Groups;
                                    if (g[0].Value == "")
                                    {
                                        r = new System.Text.RegularExpressions.Regex("[0-9]{4}\\/[0-9]{1,2}\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                        m = r.Match(getTxt);
                                        g = m.Groups;
                                        if (g[0].Value == "")
                                        {
                                            r = new System.Text.RegularExpressions.Regex("[0-9]{4}\\.[0-9]{1,2}–至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                            m = r.Match(getTxt);
                                            g = m.Groups;
                                            if (g[0].Value == "")
                                            {
                                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                m = r.Match(getTxt);
                                                g = m.Groups;
                                                if (g[0].Value == "")
                                                {
                                                    r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                    m = r.Match(getTxt);
                                                    g = m.Groups;
                                                    if (g[0].Value == "")
                                                    {
                                                        r = new System.Text.RegularExpressions.Regex("[0-9]{4}\\.[0-9]{1,2}—至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                        m = r.Match(getTxt);
                                                        g = m.Groups;
                                                        if (g[0].Value == "")
                                                        {
                                                            r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                            m = r.Match(getTxt);
                                                            g = m.Groups;
                                                            if (g[0].Value == "")
                                                            {
                                                                r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月—至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                                m = r.Match(getTxt);
                                                                g = m.Groups;
                                                                if (g[0].Value == "")
                                                                {
                                                                    r = new System.Text.RegularExpressions.Regex("[0-9]{4}年[0-9]{1,2}月——至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                                                    m = r.Match(getTxt);
                                                                    g = m.Groups;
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
                            if (g[0].Value != "")
                            {
                                string strR = g[0].Value;
                                int iR = strR.IndexOf("至今");
                                if (iR > 0)
                                {
                                    // Example: 1234.05-至今甲公司 销售 gives 甲公司, because the character
                                    // class stops at the space.
                                    PF4 = strR.Substring(iR, strR.Length - iR).Replace("至今", "");
                                }
                            }
                            if (PF4.Trim() == "")
                            {
                                PF4 = Base1.GetF4ForChinaHR(getTxt);
                            }
                        }
                    }
                }

                // 所在地： fills the residence only when it is still empty; a value over 5 characters
                // keeps 4.
                if (PjuzhuAdd.Trim() == "" && iivx01A0111_1 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iivx01A0111_1 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (a1 - iivx01A0111_1 - canshu104.Length < getTxt.Length)
                    {
                        PjuzhuAdd = getTxt.Substring(iivx01A0111_1 + canshu104.Length, a1 - iivx01A0111_1 - canshu104.Length).Replace("：", "").Replace(":", "");
                    }
                    if (PjuzhuAdd.Length > 5)
                    {
                        PjuzhuAdd = PjuzhuAdd.Substring(0, 4);
                    }
                }
                // Current salary is capped at 19 characters when over 20, and an empty value falls
                // back to GetNianXinW.
                if (avgbizhong.Length > 20)
                {
                    avgbizhong = avgbizhong.Substring(0, 19);
                }
                if (avgbizhong == "")
                {
                    avgbizhong = GetBase.GetNianXinW(getTxt);
                }
                PnianxinJob = avgbizhong;
                // Still empty: 目前薪金：, or failing that label, 目前薪资：, where only the first 2
                // characters are kept.
                if (PnianxinJob.Trim() == "" && iPB0141_2 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPB0141_2 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (a1 - iPB0141_2 - canshu100.Length < getTxt.Length)
                    {
                        PnianxinJob = getTxt.Substring(iPB0141_2 + canshu100.Length, a1 - iPB0141_2 - canshu100.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (PnianxinJob.Trim() == "" && iPB0141_4 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPB0141_4 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (a1 - iPB0141_4 - canshu109.Length < getTxt.Length)
                    {
                        PnianxinJob = getTxt.Substring(iPB0141_4 + canshu109.Length, a1 - iPB0141_4 - canshu109.Length).Replace("：", "").Replace(":", "");
                        if (PnianxinJob.Length > 2)
                        {
                            PnianxinJob = PnianxinJob.Substring(0, 2);
                        }
                    }
                }
                PbizhongJob = avgwage;//薪资
                Pemail = rootEmail;
                Phomephone51job = Homephone51job;
                Pworkphone51job = Workphone51job;
                // The phone is capped at 19 characters when over 20 and has single quotes doubled.
                if (phone51job.Length > 20)
                {
                    phone51job = phone51job.Substring(0, 19);
                }
                Pphone51job = phone51job.Replace("'", "''");
                PnianxianJob = rootNianXian;
                PhukouAdd = rootTemp4;
                PnamePYDM = root33;
                Pxueli = str0;
                PjobXingzhi = strexp;
                // The place is capped at 99 characters; when empty, 期望地点： is read instead.
                if (strDLjob1.Length > 100)
                {
                    strDLjob1 = strDLjob1.Substring(0, 99);
                }
                PqiwangWorkAddress = strDLjob1;
                if (PqiwangWorkAddress.Trim() == "" && iPB0146 > 0)
                {
                    int a1 = 1000000;
                    string b1 = "";
                    foreach (FlagItem fi in alMain)
                    {
                        if (fi.Index > iPB0146 && fi.Index < a1)
                        {
                            a1 = fi.Index;
                            b1 = fi.Value;
                        }
                    }
                    if (a1 - iPB0146 - canshu102.Length < getTxt.Length)
                    {
                        PqiwangWorkAddress = getTxt.Substring(iPB0146 + canshu102.Length, a1 - iPB0146 - canshu102.Length).Replace("：", "").Replace(":", "");
                    }
                }
                PqiwangWorkJob = strDLjob0;
                PqiwangZhineng = strDLjob3;
                // The pay is capped at 19 characters when over 20.
                if (strDLjob2.Length > 20)
                {
                    strDLjob2 = strDLjob2.Substring(0, 19);
                }
                PqiwangGZ = strDLjob2;
                PA0105 = hunyin;

                // For fromFlag 4, the overall work period is read from "工作经历" followed by a date
                // range that starts with a year or a month. It is split at the first "-".
                if (fromFlag == 4)
                {
                    // Example: 工作经历：1234.05-至今 leaves 1234.05-至今 after the heading and colon are
                    // removed, so WorkBegin1 is 1234.05 and WorkEnd1 is 至今.
                    r = new System.Text.RegularExpressions.Regex("工作经历[：]{0,1}[0-9]{4}[\\.0-9\\/\\-至今]{2,30}");
                    m = r.Match(getTxt);
                    g = m.Groups;
                    string tempGZJL = g[0].Value;
                    if (tempGZJL.Trim() != "")
                    {
                        tempGZJL = tempGZJL.Replace("工作经历", "").Replace("：", "");
                        int iTemp21 = tempGZJL.IndexOf("-");
                        if (iTemp21 > 0)
                        {
                            WorkBegin1 = tempGZJL.Substring(0, iTemp21);
                            WorkEnd1 = tempGZJL.Substring(iTemp21 + 1, tempGZJL.Length - iTemp21 - 1);
                        }
                    }
                    else
                    {
                        // The looser pattern drops the leading four-digit requirement.
                        r = new System.Text.RegularExpressions.Regex("工作经历[：]{0,1}[\\.0-9\\/\\-至今]{2,30}");
                        m = r.Match(getTxt);
                        g = m.Groups;
                        tempGZJL = g[0].Value;
                        if (tempGZJL.Trim() != "")
                        {
                            tempGZJL = tempGZJL.Replace("工作经历", "").Replace("：", "");
                            int iTemp21 = tempGZJL.IndexOf("-");
                            if (iTemp21 > 0)
                            {
                                WorkBegin1 = tempGZJL.Substring(0, iTemp21);
                                WorkEnd1 = tempGZJL.Substring(iTemp21 + 1, tempGZJL.Length - iTemp21 - 1);
                            }
                        }
                    }
                }
                else if (fromFlag == 2)
                {
                    int iK1 = 0;
                    int iK2 = 0;
                    int iK3 = 0;
                    // fromFlag 2 reads 工作经验 followed by a range and a colon and splits at --.
                    // Example: 工作经验1234/05--至今： gives 1234/05 and 至今：, the colon being part of the
                    // match.
                    r = new System.Text.RegularExpressions.Regex("工作经验[0-9\\/\\-至今]{2,30}：");
                    m = r.Match(getTxt);
                    g = m.Groups;
                    // Match.Index is 0 when an expression fails, so the iK1 > 0 check below means
                    // the heading was found.
                    iK1 = g[0].Index;
                    string tempGZJL = g[0].Value;
                    if (tempGZJL.Trim() != "")
                    {
                        tempGZJL = tempGZJL.Replace("工作经验", "");
                        int iTemp21 = tempGZJL.IndexOf("--");
                        if (iTemp21 > 0)
                        {
                            WorkBegin1 = tempGZJL.Substring(0, iTemp21);
                            WorkEnd1 = tempGZJL.Substring(iTemp21 + 2, tempGZJL.Length - iTemp21 - 2);
                        }
                    }
                    r = new System.Text.RegularExpressions.Regex("项目经验[0-9\\/\\-至今]{2,30}：");
                    m = r.Match(getTxt);
                    g = m.Groups;
                    iK2 = g[0].Index;
                    r = new System.Text.RegularExpressions.Regex("教育经历[0-9\\/]{5}");
                    m = r.Match(getTxt);
                    g = m.Groups;
                    iK3 = g[0].Index;
                    if (iK1 > 0)
                    {
                        strPF1 = "";
                        if (iK2 > iK1)
                        {
                            strPF1 = getTxt.Substring(iK1, iK2 - iK1);
                        }
                        else if (iK3 > iK1)
                        {
                            strPF1 = getTxt.Substring(iK1, iK3 - iK1);
                        }
                    }
                }
                #endregion

                // true means the end was reached; empty members only mean nothing was found for
                // them.
                return true;
            }
            catch (Exception ex)
            {
            }
            // Reached only from the outer catch.
            return false;
        }
    }
}
