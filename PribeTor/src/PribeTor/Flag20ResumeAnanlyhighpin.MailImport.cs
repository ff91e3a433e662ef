/*
 * Parses plain resume text into fields by finding Chinese label keywords, checks whether the
 * resume is already stored, and otherwise inserts a new ZPResumeInfo row. Each label that is
 * searched for is kept as a FlagItem (position, keyword) in one shared list. A field's value is
 * the text between the end of its label and the nearest later label in that list, with colons
 * removed. Before inserting, the phone is checked against active rows; failing that, the name, sex
 * and birth value; failing that, the subject. A match sets SameResume and SameResumeID and returns
 * true without inserting. After the insert returns the new ID, a second pass pulls out work
 * history, employer and job title, updates that row and stores the raw text in ZPResumeInfo_3.
 */
using System;
using System.Collections;
using LsDataAccess;
using HtmlAgilityPack;
using System.Text.RegularExpressions;
using System.Data.SqlClient;

namespace PribeTor
{
    /// <summary>
    /// 分析简历文本，提取各项信息并写入简历信息表
    /// 增加过滤重复投递的功能
    /// </summary>
    public partial class Flag20ResumeAnanlyhighpin
    {
        /// <summary>
        /// Returns true when a matching active resume already exists or when the insert returns an
        /// ID, and false when the insert returns nothing or throws. getTxt is the resume text and
        /// getUser is written to CreUser. MessageID, ResumeName, subject and Date are stored with
        /// the row; Date must parse with Convert.ToDateTime. Once the row exists, failures in the
        /// follow-up update are swallowed and the result stays true.
        /// </summary>
        public bool Flag20Info(string getTxt, string getUser, string MessageID, string ResumeName, string subject, string Date)
        {
            bool tf = false;
            GetBaseInfo gb = new GetBaseInfo();
            ClearHtml ch = new ClearHtml();
            string strSql = "";
            string strSql5 = "";
            string Key;
            #region//设置关键字
            // These section headings are only searched for after the insert. There they are added
            // to the label list as extra end markers for the work-history span.
            Key = "基本信息";
            string Key21 = "求职意向";
            string Key26 = "自我评价";
            string Key27 = "项目经验";
            string Key34 = "教育经历";
            string Key38 = "证书";
            string Key40 = "语言能力";
            string Key51 = "IT技能";
            string Key52 = "培训经历";
            // Searches for the basic-information heading and falls back to the
            // personal-information heading when GetMatchIndex reports a negative position.
            int CountKey = gb.GetMatchIndex(Key, getTxt);
            if (CountKey < 0)
            {
                CountKey = gb.GetMatchIndex("个人信息", getTxt);
            }
            // Collects every label searched for below. Labels that were not found are still added,
            // but their negative index never passes any "index greater than this label" test,
            // because those tests only run for a label that was found. So an absent label can
            // never end a value.
            ArrayList al = new ArrayList();
            // Many labels are synonyms from different resume layouts, for example 电子邮箱, E-mail,
            // Email and 电子邮件 for e-mail. Any of them can serve as the end marker for the value
            // before it.
            string Key2 = "姓名";
            string Key3 = "性别";
            string Key5 = "居住地";
            string Key7 = "工作年限";
            string Key10 = "户口";
            string Key18 = "目前年薪";
            string Key6 = "地址";
            string Key8 = "邮编";
            string Key12 = "家庭电话";
            string Key13 = "移动电话";
            string Key14 = "个人主页";
            string Key15 = "公司电话";
            string Key16 = "传呼机";
            string Key17 = "证件类型";
            string Key19 = "证件号";
            string Key22 = "毕业学校";
            string Key23 = "学历";
            string Key24 = "联系电话";
            string Key25 = "年龄";
            string Key28 = "工作类型";
            string Key30 = "教育程度";
            string Key31 = "期望职位";
            string Key32 = "期望薪资";
            string Key33 = "期望工作地点";
            string Key35 = "期望行业";
            string Key36 = "职业专长";
            string Key39 = "电子邮箱";
            string Key41 = "电话";
            string Key42 = "求职意向";
            string Key43 = "到岗所需时间";
            string Key44 = "出生日期";
            string Key45 = "现住址";
            string Key46 = "目前所在地";
            string Key47 = "专业";
            string Key48 = "出生年月";
            string Key49 = "出身年月";
            string Key54 = "工作经验";
            string Key58 = "学历以及专业";
            string Key55 = "E-mail";
            string Key56 = "原籍";
            string Key57 = "政治面貌";
            string Key59 = "民族";
            string Key60 = "毕业院校";
            string Key61 = "自我评价";
            string Key62 = "教育背景";
            string Key63 = "教育经历";
            string Key64 = "项目经验";
            string Key65 = "语言能力";
            string Key66 = "现居住地";
            string Key67 = "手机";
            string Key68 = "Email";
            string Key69 = "IT技能";
            string Key70 = "电子邮件";
            string Key71 = "特长技能";
            string Key72 = "籍贯";
            string Key73 = "希望行业";
            string Key74 = "目标地点";
            string Key101 = "期望工资";
            string Key75 = "目标职能";
            string Key76 = "期望薪金";
            string Key77 = "英语水平";
            string Key78 = "技术特长";
            string Key79 = "工作经历";
            string Key80 = "国籍";
            string Key81 = "户口所在地";
            string Key82 = "婚姻状况";
            string Key83 = "教育培训";
            string Key84 = "联系方式";
            string Key85 = "所在地区";
            string Key86 = "健康状况";
            string Key87 = "婚否";
            string Key88 = "身高";
            string Key89 = "户籍";
            string Key90 = "希望职能";
            // Regex for a date range of the form yyyy年mm月-yyyy年mm月, also with dots, slashes or a
            // full-width connector. The year starts with 1 or 2 and the month is optional. Its
            // first match marks where dated entries begin and anchors the work-history heading
            // search.
            int CountKey2 = gb.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);
            //搜索每个项目的index
            int CountKeyOfName = gb.GetMatchIndex(Key2, getTxt);
            al.Add(new FlagItem(CountKeyOfName, Key2));
            int CountKeyOfSex = gb.GetMatchIndex(Key3, getTxt);
            al.Add(new FlagItem(CountKeyOfSex, Key3));
            int CountKeyOfLive = gb.GetMatchIndex(Key5, getTxt);
            al.Add(new FlagItem(CountKeyOfLive, Key5));
            int CountKeyOfWorkAge = gb.GetMatchIndex(Key7, getTxt);
            al.Add(new FlagItem(CountKeyOfWorkAge, Key7));
            int CountKeyOfHuKou = gb.GetMatchIndex(Key10, getTxt);
            al.Add(new FlagItem(CountKeyOfHuKou, Key10));
            int CountKeyOfNianXian = gb.GetMatchIndex(Key18, getTxt);
            al.Add(new FlagItem(CountKeyOfNianXian, Key18));

            int CountKeyOfAddress = gb.GetMatchIndex(Key6, getTxt);
            al.Add(new FlagItem(CountKeyOfAddress, Key6));
            int CountKeyOfPostCode = gb.GetMatchIndex(Key8, getTxt);
            al.Add(new FlagItem(CountKeyOfPostCode, Key8));

            int CountKeyOfMobilePhone = gb.GetMatchIndex(Key13, getTxt);
            al.Add(new FlagItem(CountKeyOfMobilePhone, Key13));
            int CountKeyOfTel = gb.GetMatchIndex(Key12, getTxt);
            al.Add(new FlagItem(CountKeyOfTel, Key12));
            int CountKeyOfHomePage = gb.GetMatchIndex(Key14, getTxt);
            al.Add(new FlagItem(CountKeyOfHomePage, Key14));
            int CountKeyOfWorkPhone = gb.GetMatchIndex(Key15, getTxt);
            al.Add(new FlagItem(CountKeyOfWorkPhone, Key15));
            int CountKeyOfCDMA = gb.GetMatchIndex(Key16, getTxt);
            al.Add(new FlagItem(CountKeyOfCDMA, Key16));
            int CountKeyOfIDType = gb.GetMatchIndex(Key17, getTxt);
            al.Add(new FlagItem(CountKeyOfIDType, Key17));
            int CountKeyOfIDNum = gb.GetMatchIndex(Key19, getTxt);
            al.Add(new FlagItem(CountKeyOfIDNum, Key19));


            int CountKeyOfSchool = gb.GetMatchIndex(Key22, getTxt);
            al.Add(new FlagItem(CountKeyOfSchool, Key22));
            int CountKeyOfGraduationDegree = gb.GetMatchIndex(Key23, getTxt);
            al.Add(new FlagItem(CountKeyOfGraduationDegree, Key23));
            int CountKeyOfMobilePhone1 = gb.GetMatchIndex(Key24, getTxt);
            al.Add(new FlagItem(CountKeyOfMobilePhone1, Key24));
            int CountKeyOfAge = gb.GetMatchIndex(Key25, getTxt);
            al.Add(new FlagItem(CountKeyOfAge, Key25));

            int CountKeyOfWorkType = gb.GetMatchIndex(Key28, getTxt);
            al.Add(new FlagItem(CountKeyOfWorkType, Key28));
            int CountKeyOfEducation = gb.GetMatchIndex(Key30, getTxt);
            al.Add(new FlagItem(CountKeyOfEducation, Key30));
            int CountKeyOfDesWork = gb.GetMatchIndex(Key31, getTxt);
            al.Add(new FlagItem(CountKeyOfDesWork, Key31));
            int CountKeyOfDesSalary = gb.GetMatchIndex(Key32, getTxt);
            al.Add(new FlagItem(CountKeyOfDesSalary, Key32));

            int CountKeyOfDesArea = gb.GetMatchIndex(Key33, getTxt);
            al.Add(new FlagItem(CountKeyOfDesArea, Key33));
            int CountKeyOfDesIndustry = gb.GetMatchIndex(Key35, getTxt);
            al.Add(new FlagItem(CountKeyOfDesIndustry, Key35));
            int CountKeyOfSpecialtySkills = gb.GetMatchIndex(Key36, getTxt);
            al.Add(new FlagItem(CountKeyOfSpecialtySkills, Key36));

            int CountKeyOfEmail1 = gb.GetMatchIndex(Key39, getTxt);
            al.Add(new FlagItem(CountKeyOfEmail1, Key39));
            int CountKeyOfPhone1 = gb.GetMatchIndex(Key41, getTxt);
            al.Add(new FlagItem(CountKeyOfPhone1, Key41));
            int CountKeyOfJobIntension = gb.GetMatchIndex(Key42, getTxt);
            al.Add(new FlagItem(CountKeyOfJobIntension, Key42));

            int CountKeyOfWorkStartTime = gb.GetMatchIndex(Key43, getTxt);
            al.Add(new FlagItem(CountKeyOfWorkStartTime, Key43));
            int CountKeyOfBirthDay = gb.GetMatchIndex(Key44, getTxt);
            al.Add(new FlagItem(CountKeyOfBirthDay, Key44));
            int CountKeyOfAddress3 = gb.GetMatchIndex(Key45, getTxt);
            al.Add(new FlagItem(CountKeyOfAddress3, Key45));

            int CountKeyOfAddress4 = gb.GetMatchIndex(Key46, getTxt);
            al.Add(new FlagItem(CountKeyOfAddress4, Key46));
            int CountKeyOfSpecialty = gb.GetMatchIndex(Key47, getTxt);
            al.Add(new FlagItem(CountKeyOfSpecialty, Key47));
            int CountKeyOfBirthDay1 = gb.GetMatchIndex(Key48, getTxt);
            al.Add(new FlagItem(CountKeyOfBirthDay1, Key48));
            int CountKeyOfBirthDay2 = gb.GetMatchIndex(Key49, getTxt);
            al.Add(new FlagItem(CountKeyOfBirthDay2, Key49));


            int CountKeyOfXueliAndSpecialty = gb.GetMatchIndex(Key58, getTxt);
            al.Add(new FlagItem(CountKeyOfXueliAndSpecialty, Key58));
            int CountKeyOfEmail2 = gb.GetMatchIndex(Key55, getTxt);
            al.Add(new FlagItem(CountKeyOfEmail2, Key55));

            int CountKeyOfOriginal = gb.GetMatchIndex(Key56, getTxt);
            al.Add(new FlagItem(CountKeyOfOriginal, Key56));
            int CountKeyOfPoliticalStand = gb.GetMatchIndex(Key57, getTxt);
            al.Add(new FlagItem(CountKeyOfPoliticalStand, Key57));
            int CountKeyOfNation = gb.GetMatchIndex(Key59, getTxt);
            al.Add(new FlagItem(CountKeyOfNation, Key59));

            int CountKeyOfSchool1 = gb.GetMatchIndex(Key60, getTxt);
            al.Add(new FlagItem(CountKeyOfSchool1, Key60));
            int CountKeyOfSelfIntroduce = gb.GetMatchIndex(Key61, getTxt);
            al.Add(new FlagItem(CountKeyOfSelfIntroduce, Key61));
            int CountKeyOfEducationHis = gb.GetMatchIndex(Key62, getTxt);
            al.Add(new FlagItem(CountKeyOfEducationHis, Key62));
            int CountKeyOfEducationHis1 = gb.GetMatchIndex(Key63, getTxt);
            al.Add(new FlagItem(CountKeyOfEducationHis1, Key63));
            int CountKeyOfEducationHis2 = gb.GetMatchIndex(Key64, getTxt);
            al.Add(new FlagItem(CountKeyOfEducationHis2, Key64));
            int CountKeyOfLanguageHis = gb.GetMatchIndex(Key65, getTxt);
            al.Add(new FlagItem(CountKeyOfLanguageHis, Key65));
            int CountKeyOfAddress2 = gb.GetMatchIndex(Key66, getTxt);
            al.Add(new FlagItem(CountKeyOfAddress2, Key66));
            int CountKeyOfMobilePhone2 = gb.GetMatchIndex(Key67, getTxt);
            al.Add(new FlagItem(CountKeyOfMobilePhone2, Key67));
            // The Email and IT-skill positions come from a lower-cased copy of the text, so EMAIL,
            // email or It技能 also match.
            int CountKeyOfEmail = getTxt.ToLower().IndexOf("email");
            al.Add(new FlagItem(CountKeyOfEmail, Key68));
            int CountKeyOfSpecialty2 = getTxt.ToLower().IndexOf("it技能");
            al.Add(new FlagItem(CountKeyOfSpecialty2, Key69));
            int CountKeyOfEmail3 = gb.GetMatchIndex(Key70, getTxt);
            al.Add(new FlagItem(CountKeyOfEmail3, Key70));
            int CountKeyOfSpeciality2 = gb.GetMatchIndex(Key71, getTxt);
            al.Add(new FlagItem(CountKeyOfSpeciality2, Key71));
            int CountKeyOfNativePlace = gb.GetMatchIndex(Key72, getTxt);
            al.Add(new FlagItem(CountKeyOfNativePlace, Key72));
            int CountKeyOfExceptIndustry = gb.GetMatchIndex(Key73, getTxt);
            al.Add(new FlagItem(CountKeyOfExceptIndustry, Key73));
            int CountKeyOfAddress1 = gb.GetMatchIndex(Key74, getTxt);
            al.Add(new FlagItem(CountKeyOfAddress1, Key74));
            int CountKeyOfDesWork2 = gb.GetMatchIndex(Key101, getTxt);
            al.Add(new FlagItem(CountKeyOfDesWork2, Key101));
            int CountKeyOfDesWork1 = gb.GetMatchIndex(Key75, getTxt);
            al.Add(new FlagItem(CountKeyOfDesWork1, Key75));
            int CountKeyOfDesWork21 = gb.GetMatchIndex(Key76, getTxt);
            al.Add(new FlagItem(CountKeyOfDesWork21, Key76));
            int CountKeyOfEnglishLevel = gb.GetMatchIndex(Key77, getTxt);
            al.Add(new FlagItem(CountKeyOfEnglishLevel, Key77));
            int CountKeyOfSkill = gb.GetMatchIndex(Key78, getTxt);
            al.Add(new FlagItem(CountKeyOfSkill, Key78));
            // Work-history heading. The first choice is the last 工作经历 before the first date range,
            // which is the heading right above the dated entries. Next is the last 工作经验 before
            // that range, and last is the final 工作经历 anywhere. Example: 工作经历 at 300 and 400 with
            // the first range at 450 gives 400.
            int CountKeyOfWorkHis = -1;
            int CountKeyOfWorkHis1 = -1;
            // Substring(0, CountKey2) confines LastIndexOf to the text before the first range.
            // CountKeyOfWorkHis1 keeps the result of this pre-range search, and the fallback
            // heading search after the insert depends on it.
            if (CountKey2 > 0)
            {
                CountKeyOfWorkHis = getTxt.Substring(0, CountKey2).LastIndexOf(Key79);//查找第一个时间段之前的工作经历
                if (CountKeyOfWorkHis == -1)
                {
                    CountKeyOfWorkHis = getTxt.Substring(0, CountKey2).LastIndexOf(Key54);//查找工作经验
                }
                CountKeyOfWorkHis1 = CountKeyOfWorkHis;
            }
            if (CountKeyOfWorkHis == -1)//如果上面的没有找到
            {
                CountKeyOfWorkHis = getTxt.LastIndexOf(Key79);//查找整个文本中最后出现的工作经历
            }
            al.Add(new FlagItem(CountKeyOfWorkHis, Key79));
            // 工作经验 is added as its own label only when the pre-range search found nothing. It is
            // searched after the job-intention label when that label is past position 0, and
            // otherwise its last occurrence is used.
            if (CountKeyOfWorkHis1 == -1)
            {
                if (CountKeyOfJobIntension > 0)
                {
                    CountKeyOfWorkHis1 = getTxt.IndexOf(Key54, CountKeyOfJobIntension);
                    al.Add(new FlagItem(CountKeyOfWorkHis1, Key54));
                }
                else
                {
                    CountKeyOfWorkHis1 = getTxt.LastIndexOf(Key54);
                    al.Add(new FlagItem(CountKeyOfWorkHis1, Key54));
                }
            }


            int CountKeyOfNationarity = gb.GetMatchIndex(Key80, getTxt);
            al.Add(new FlagItem(CountKeyOfNationarity, Key80));
            int CountKeyOfHuKou1 = gb.GetMatchIndex(Key81, getTxt);
            al.Add(new FlagItem(CountKeyOfHuKou1, Key81));
            int CountKeyOfMaritalStatus = gb.GetMatchIndex(Key82, getTxt);
            al.Add(new FlagItem(CountKeyOfMaritalStatus, Key82));
            int CountKeyOfEducationHis3 = gb.GetMatchIndex(Key83, getTxt);
            al.Add(new FlagItem(CountKeyOfEducationHis3, Key83));
            int CountKeyOfContact = gb.GetMatchIndex(Key84, getTxt);
            al.Add(new FlagItem(CountKeyOfContact, Key84));
            int CountKeyOfWhereArea = gb.GetMatchIndex(Key85, getTxt);
            al.Add(new FlagItem(CountKeyOfWhereArea, Key85));
            int CountKeyOfHealth = gb.GetMatchIndex(Key86, getTxt);
            al.Add(new FlagItem(CountKeyOfHealth, Key86));
            int CountKeyOfHaveYoungChild = gb.GetMatchIndex(Key87, getTxt);
            al.Add(new FlagItem(CountKeyOfHaveYoungChild, Key87));
            int CountKeyOfHeight = gb.GetMatchIndex(Key88, getTxt);
            al.Add(new FlagItem(CountKeyOfHeight, Key88));
            int CountKeyOfNativePlace2 = gb.GetMatchIndex(Key89, getTxt);
            al.Add(new FlagItem(CountKeyOfNativePlace2, Key89));
            int CountKeyOfExpectFunction = gb.GetMatchIndex(Key90, getTxt);
            al.Add(new FlagItem(CountKeyOfExpectFunction, Key90));
            #endregion
            #region//分析每个项目
            // Sex. If only one of 男 and 女 occurs (past position 0), that one wins. If both occur,
            // the earlier one wins. If neither settles it, the honorifics 先生 and 小姐 decide.
            // Example: 男 at 40 and 女 at 120 gives 男.
            String key1 = "男";
            String key2 = "女";
            int Sex1 = gb.GetMatchIndex(key1, getTxt);
            int Sex2 = gb.GetMatchIndex(key2, getTxt);
            string strSex = "";
            if (Sex1 > 0 && Sex2 == -1)
            {
                strSex = key1;
                CountKeyOfSex = (Sex1 - Key3.Length);
            }
            else if (Sex2 > 0 && Sex1 == -1)
            {
                strSex = key2;
                CountKeyOfSex = (Sex2 - Key3.Length);
            }
            else if (Sex1 != -1 && Sex2 != -1)
            {
                if (Sex1 < Sex2)
                {
                    strSex = "男";
                }
                else if (Sex2 < Sex1)
                {
                    strSex = "女";
                }
            }
            else if (gb.GetMatchIndex("先生", getTxt) > 0)
            {
                strSex = "男";
            }
            else if (gb.GetMatchIndex("小姐", getTxt) > 0)
            {
                strSex = "女";
            }
            string strName = "";
            // Name is the span from the end of 姓名 to the nearest later label. Example: 姓名 at 10
            // and the next label at 16 give Substring(12, 4), with colons removed.
            if (CountKeyOfName >= 0)
            {
                int tmpMin2 = 1000000;
                string valValue = "";

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfName)
                    {
                        if (fi.Index < tmpMin2)
                        {
                            tmpMin2 = fi.Index;
                            valValue = fi.Value;
                        }
                    }
                }
                // When no later label exists, tmpMin2 stays at the 1000000 sentinel. The computed
                // length then exceeds any shorter text, so nothing is taken.
                if (getTxt.Length > (tmpMin2 - CountKeyOfName - Key2.Length))
                {
                    strName = getTxt.Substring(CountKeyOfName + Key2.Length, tmpMin2 - CountKeyOfName - Key2.Length).Replace("：", "").Replace(":", "");
                }

                // Names longer than three characters are cut to their first three, whichever label
                // follows.
                if (strName.Length > 3 && valValue != Key3)
                {
                    strName = strName.Substring(0, 3);
                }
                else if (strName.Length > 3)
                {
                    strName = strName.Substring(0, 3);
                }
            }
            // Fallback when no name label gives a value: take the two or three Chinese characters
            // immediately before 简历编号： followed by two digits, and keep only those characters.
            if (strName.Trim() == "")
            {
                Regex re13 = new Regex(@"[\u4e00-\u9fa5]{2,3}简历编号：[0-9]{2}");
                Match ma13 = re13.Match(getTxt);
                GroupCollection groups13 = ma13.Groups;
                strName = groups13[0].Value;
                if (strName.Trim() != "")
                {
                    int ind13 = strName.IndexOf("简历编号：");
                    strName = strName.Substring(0, ind13);
                }
            }
            // Pipe characters are removed so they do not end up in A0101 or in the duplicate check
            // that compares names.
            strName = strName.Replace("|", "");
            string G1 = "";
            string okc = "";
            // Residence is tried first from 现居住地： followed by exactly two Chinese characters, and
            // only those two characters are kept.
            Regex okc13 = new Regex(@"现居住地：[\u4e00-\u9fa5]{2}");
            Match okc12 = okc13.Match(getTxt);
            GroupCollection okc14 = okc12.Groups;
            okc = okc14[0].Value;
            if (okc.Trim() != "")
            {
                okc = okc.Replace("现居住地：", "");
            }
            // The label-span searches run only when that pattern fails. Here 目前所在地 is read first,
            // and a non-empty 居住地 span then overwrites it. 现住址 is used only when 居住地 is absent.
            if (okc.Trim() == "")
            {
                if (CountKeyOfAddress4 > 0)
                {
                    int tmpMin3 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > CountKeyOfAddress4)
                        {
                            // Only a later label whose keyword equals 所在地 may end the 目前所在地 span.
                            // Without one, tmpMin3 stays at the sentinel and okc is left
                            // unchanged.
                            if (fi.Index < tmpMin3 && fi.Value == "所在地")
                            {
                                tmpMin3 = fi.Index;
                                string valValue = fi.Value;
                            }
                        }
                    }
                    if (tmpMin3 != 1000000)
                    {
                        if ((tmpMin3 - CountKeyOfAddress4 - Key46.Length) > 0)
                        {
                            okc = getTxt.Substring(CountKeyOfAddress4 + Key46.Length, tmpMin3 - CountKeyOfAddress4 - Key46.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (CountKeyOfLive > 0)
                {
                    int tmpMin4 = 1000000;
                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > CountKeyOfLive)
                        {
                            // The 地址 label is skipped as an end marker, so it cannot end the 居住地
                            // span.
                            if (fi.Index < tmpMin4 && fi.Value != "地址")
                            {
                                tmpMin4 = fi.Index;
                                string valValue = fi.Value;
                            }
                        }
                    }
                    if (tmpMin4 != 1000000)
                    {
                        // A positive span is required. A nearest label at or overlapping the end
                        // of the keyword gives no value instead of a negative Substring length.
                        if ((tmpMin4 - CountKeyOfLive - Key5.Length) > 0)
                        {
                            okc = getTxt.Substring(CountKeyOfLive + Key5.Length, tmpMin4 - CountKeyOfLive - Key5.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (CountKeyOfAddress3 > 0)
                {
                    int tmpMin0 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > CountKeyOfAddress3)
                        {
                            if (fi.Index < tmpMin0)
                            {
                                tmpMin0 = fi.Index;
                                string valValue = fi.Value;
                            }
                        }
                    }
                    if (tmpMin0 != 1000000)
                    {
                        if ((tmpMin0 - CountKeyOfAddress3 - Key45.Length) > 0)
                        {
                            okc = getTxt.Substring(CountKeyOfAddress3 + Key45.Length, tmpMin0 - CountKeyOfAddress3 - Key45.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
            }
            // A residence value over 50 characters is cut to its first two characters.
            if (okc.Length > 50)
            {
                okc = okc.Substring(0, 2);
            }
            // Birth or age comes from the first of these that is present: 出生日期, 出生年月 or 出身年月 label
            // spans, then a two-digit age after 年龄, then gb.getBirthForOther on the whole text. If
            // the first present label has no later label, GTemp stays empty and the later options
            // are not tried.
            string GTemp = "";
            if (CountKeyOfBirthDay > 0)
            {
                int tmpMin1 = 1000000;
                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfBirthDay)
                    {
                        if (fi.Index < tmpMin1)
                        {
                            tmpMin1 = fi.Index;
                            string valValue = fi.Value;
                        }
                    }
                }
                if (tmpMin1 != 1000000)
                {
                    GTemp = getTxt.Substring(CountKeyOfBirthDay + Key44.Length, tmpMin1 - CountKeyOfBirthDay - Key44.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (CountKeyOfBirthDay1 > 0)
            {
                int tmpMin2 = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfBirthDay1)
                    {
                        if (fi.Index < tmpMin2)
                        {
                            tmpMin2 = fi.Index;
                            string valValue = fi.Value;
                        }
                    }
                }
                if (tmpMin2 != 1000000)
                {
                    GTemp = getTxt.Substring(CountKeyOfBirthDay1 + Key48.Length, tmpMin2 - CountKeyOfBirthDay1 - Key48.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (CountKeyOfBirthDay2 > 0)
            {
                int tmpMin3 = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfBirthDay2)
                    {
                        if (fi.Index < tmpMin3)
                        {
                            tmpMin3 = fi.Index;
                            string valValue = fi.Value;
                        }
                    }
                }
                if (tmpMin3 != 1000000)
                {
                    GTemp = getTxt.Substring(CountKeyOfBirthDay2 + Key49.Length, tmpMin3 - CountKeyOfBirthDay2 - Key49.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (CountKeyOfAge > 0)
            {
                // Example: 年龄：28 matches, and its last two characters give 28.
                Regex re5 = new Regex(@"年龄[：:]{0,1}[0-9]{2}");
                Match ma5 = re5.Match(getTxt);
                GroupCollection groups5 = ma5.Groups;
                GTemp = groups5[0].Value;
                if (GTemp.Trim() != "")
                {
                    GTemp = GTemp.Substring(GTemp.Length - 2, 2);
                }
            }
            else
            {
                GTemp = gb.getBirthForOther(getTxt);
            }

            // Values over 12 characters are cut to 12. Otherwise, including an empty value, a
            // match of 岁（yyyy年m月d日）| replaces GTemp with the date between the parentheses.
            if (GTemp.Length > 12)
            {
                GTemp = GTemp.Substring(0, 12);
            }
            else
            {
                Regex re4 = new Regex(@"岁\（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日\）\|");
                Match ma4 = re4.Match(getTxt);
                GroupCollection groups4 = ma4.Groups;
                if (groups4[0].Value.Trim() != "")
                {
                    GTemp = groups4[0].Value.Replace("岁（", "").Replace("）|", "");
                }
            }
            //----------------------------抽取电话信息
            string Tel = "";
            // Getphone51job on the whole text is tried first. The label spans below are used only
            // when it returns blank.
            Tel = Getphone51job(getTxt);
            string Email = "";
            // Processing time in local time, written to A0117 by the insert.
            string sysgetdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // For 移动电话 the label keyword 电话 is skipped as an end marker, because that keyword is
            // also the tail of 移动电话 itself.
            if (CountKeyOfMobilePhone > 0)
            {
                if (Tel.Trim() == "")
                {
                    int tmpMin4 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > CountKeyOfMobilePhone)
                        {
                            if (fi.Index < tmpMin4 && fi.Value != "电话")
                            {
                                tmpMin4 = fi.Index;
                                string valValue = fi.Value;
                            }
                        }
                    }
                    if (tmpMin4 != 1000000)
                    {
                        Tel = getTxt.Substring(CountKeyOfMobilePhone + Key13.Length, tmpMin4 - CountKeyOfMobilePhone - Key13.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }
            // Further phone labels are tried only when none of 移动电话, 家庭电话 and 公司电话 was found and
            // Tel is still blank. They are tried in order: 联系电话, 电话, then 手机.
            if (CountKeyOfMobilePhone == -1 && CountKeyOfTel == -1 && CountKeyOfWorkPhone == -1 && Tel.Trim() == "")
            {
                if (CountKeyOfMobilePhone1 > 0)
                {
                    int tmpMin5 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > CountKeyOfMobilePhone1)
                        {
                            // 电话 is skipped as an end marker here because 联系电话 ends with it.
                            if (fi.Index < tmpMin5 && fi.Value != Key41)
                            {
                                tmpMin5 = fi.Index;
                                string valValue = fi.Value;
                            }
                        }
                    }
                    // With no usable later label, at most 8 characters after the label are taken,
                    // or fewer near the end of the text. Example: 联系电话 at 100 in a 106-character
                    // text gives Math.Min(8, 106-100-4) = 2.
                    if (tmpMin5 == 1000000 || (tmpMin5 - CountKeyOfMobilePhone1 - Key24.Length) > getTxt.Length)
                    {
                        Tel = getTxt.Substring(CountKeyOfMobilePhone1 + Key24.Length, Math.Min(8, getTxt.Length - CountKeyOfMobilePhone1 - Key24.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        Tel = getTxt.Substring(CountKeyOfMobilePhone1 + Key24.Length, tmpMin5 - CountKeyOfMobilePhone1 - Key24.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (CountKeyOfPhone1 > 0)
                {
                    int tmpMin5 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > CountKeyOfPhone1)
                        {
                            if (fi.Index < tmpMin5)
                            {
                                tmpMin5 = fi.Index;
                                string valValue = fi.Value;
                            }
                        }
                    }
                    if (tmpMin5 == 1000000 || (tmpMin5 - CountKeyOfPhone1 - Key41.Length) > getTxt.Length)
                    {
                        Tel = getTxt.Substring(CountKeyOfPhone1 + Key41.Length, Math.Min(8, getTxt.Length - CountKeyOfPhone1 - Key41.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        Tel = getTxt.Substring(CountKeyOfPhone1 + Key41.Length, tmpMin5 - CountKeyOfPhone1 - Key41.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (CountKeyOfMobilePhone2 > 0)
                {
                    int tmpMin5 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > CountKeyOfMobilePhone2)
                        {
                            if (fi.Index < tmpMin5)
                            {
                                tmpMin5 = fi.Index;
                                string valValue = fi.Value;
                            }
                        }
                    }
                    // For 手机 the fixed window is 11 characters. Example: 手机 at 100 in a
                    // 120-character text gives Math.Min(11, 18) = 11.
                    if (tmpMin5 == 1000000 || (tmpMin5 - CountKeyOfMobilePhone2 - Key67.Length) > getTxt.Length)
                    {
                        Tel = getTxt.Substring(CountKeyOfMobilePhone2 + Key67.Length, Math.Min(11, getTxt.Length - CountKeyOfMobilePhone2 - Key67.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        Tel = getTxt.Substring(CountKeyOfMobilePhone2 + Key67.Length, tmpMin5 - CountKeyOfMobilePhone2 - Key67.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // A phone value over 40 characters is cut to its first 30.
                if (Tel.Length > 40)
                {
                    Tel = Tel.Substring(0, 30);
                }
            }
            // Removes every character outside the single-byte range and every ASCII letter.
            // Example: 12345678901（手机） becomes 12345678901, which passes the 11-character test
            // below.
            Tel = Regex.Replace(Tel, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
            TDataAccess da = new TDataAccess();
            //判断下载或保存的简历是否重复
            if (Tel.Length == 11)
            {
                string strJudge = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + Tel.Replace("'","''") + "'";
                object obj = da.ExecuteScalar(strJudge);
                if (obj != null)
                {
                    // A match sets SameResume and SameResumeID to the existing row's ID and
                    // returns true without inserting anything.
                    SameResume = true;
                    SameResumeID = int.Parse(obj.ToString());
                    return true;
                }
            }
            else if (strName.Trim() != "" && strSex.Trim() != "" && GTemp.Trim() != "")
            {
                string strJudge = "";
                strJudge = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='"+strName.Replace("'", "''")+"' and A0102='"+strSex+"' and A0103='"+GTemp.Replace("'", "''")+"'";
                object obj = da.ExecuteScalar(strJudge);
                if (obj != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(obj.ToString());
                    return true;
                }
            }
            else
            {
                // Last resort: the same subject plus whichever of name, phone and birth value are
                // non-empty. If all three are empty, any active row with the same subject counts
                // as a duplicate.
                string strJudge = "";
                strJudge = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + ("" + subject).Replace("'", "''") + "' ";
                if (strName != "")
                {
                    strJudge = strJudge + " and A0101='" + strName.Replace("'", "''") + "'";
                }
                if (Tel.Trim() != "")
                {
                    strJudge = strJudge + " and A0118='" + Tel.Trim().Replace("'", "''") + "'";
                }
                if (GTemp != "")
                {
                    strJudge = strJudge + " and A0103='" + GTemp.Replace("'", "''") + "'";
                }
                object obj = da.ExecuteScalar(strJudge);
                if (obj != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(obj.ToString());
                    return true;
                }
            }
            string strMarry = "";
            // IndexOf > 0 ignores a match at position 0. 未婚 is checked before 已婚, so text
            // containing both is stored as 未婚.
            if (getTxt.IndexOf("未婚") > 0)
            {
                strMarry = "未婚";
            }
            else if (getTxt.IndexOf("已婚") > 0)
            {
                strMarry = "已婚";
            }
            string email = "";

            // The e-mail search starts at the name label when that label is past position 0.
            // Addresses appearing before it are not considered in that case.
            if (CountKeyOfName > 0)
            {
                email = gb.getEmail(getTxt.Substring(CountKeyOfName, getTxt.Length - CountKeyOfName));
            }
            else
            {
                email = gb.getEmail(getTxt);
            }
            if (email != "")
            {

                email = email.ToLower();
                // A label prefix is dropped up to and including the first of 电子邮件, 邮箱 or e-mail.
                // The offsets 4, 2 and 6 are the lengths of those labels. The value is lower-cased
                // first, so E-MAIL also matches.
                if (email.IndexOf("电子邮件") >= 0)
                {
                    int loc1 = email.IndexOf("电子邮件");
                    email = email.Substring(loc1 + 4, email.Length - loc1 - 4);
                }
                else if (email.IndexOf("邮箱") >= 0)
                {
                    int loc2 = email.IndexOf("邮箱");
                    email = email.Substring(loc2 + 2, email.Length - loc2 - 2);
                }
                else if (email.IndexOf("e-mail") >= 0)
                {
                    int loc3 = email.IndexOf("e-mail");
                    email = email.Substring(loc3 + 6, email.Length - loc3 - 6);
                }
                if (email.Length > 100)
                {
                    email = email.Substring(0, 100);
                }
            }

            string GYear = "";
            // Work years come from GetnianxianJob first, then the 工作年限 label span, then a fixed
            // phrase list.
            GYear = GetnianxianJob(getTxt);
            if (GYear.Trim() == "" && CountKeyOfWorkAge > 0)//处理工作年限
            {
                int tmpMin6 = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfWorkAge)
                    {
                        if (fi.Index < tmpMin6)
                        {
                            tmpMin6 = fi.Index;
                            string valValue = fi.Value;
                        }
                    }
                }
                if (tmpMin6 != 1000000)
                {
                    GYear = getTxt.Substring(CountKeyOfWorkAge + Key7.Length, tmpMin6 - CountKeyOfWorkAge - Key7.Length).Replace("：", "").Replace(":", "");

                    // A span over 50 characters is cut to 49.
                    if (GYear.Length > 50)
                    {
                        GYear = GYear.Substring(0, 49);
                    }
                }

            }
            if (GYear.Trim() == "")
            {
                string workyearnum1 = "在读学生";
                string workyearnum2 = "应届毕业生";
                string workyearnum3 = "一年以上";
                string workyearnum4 = "二年以上";
                string workyearnum5 = "三年以上";
                string workyearnum6 = "五年以上";
                string workyearnum7 = "八年以上";
                string workyearnum8 = "十年以上";
                //一个地方写有：一年半 1年 一年
                string workyearnum9 = "一年半";
                string workyearnum10 = "一年";
                //二年半，二年
                string workyearnum11 = "二年半";
                string workyearnum12 = "二年";
                //三年半，三年
                string workyearnum13 = "三年半";
                string workyearnum14 = "三年";
                //四年半,四年
                string workyearnum15 = "四年半";
                string workyearnum16 = "四年";
                //五年半，五年
                string workyearnum17 = "五年半";
                string workyearnum18 = "五年";
                //下面是半年的情况
                string workyearnum19 = "半年";
                //再加上xx年以上
                string workyearnum20 = "1年以上";
                string workyearnum21 = "2年以上";
                string workyearnum22 = "3年以上";


                // Array order sets priority, because the loop stops at the first phrase found past
                // position 0. The 以上 forms come before bare years, and each 半 form comes before
                // its whole-year form. So text with 二年半 yields 二年半, not 二年.
                String[] WGY = { workyearnum1, workyearnum2, workyearnum3, workyearnum4, workyearnum5, workyearnum6, workyearnum7, workyearnum8,
                               workyearnum9,workyearnum10,workyearnum11,workyearnum12,workyearnum13,workyearnum14,workyearnum15,workyearnum16,
                               workyearnum17,workyearnum18,workyearnum19,workyearnum20,workyearnum21,workyearnum22};
                //匹配工作年限
                for (int k = 0; k < WGY.Length; k++)
                {
                    if (gb.GetMatchIndex(WGY[k].ToString(), getTxt) > 0)
                    {
                        GYear = WGY[k].Trim().ToString();
                        break;
                    }
                }
            }

            string G3 = "";

            // Household registration. 户口所在地 is tried first, then 户口 only when it lies after the
            // name label, then 原籍, 籍贯 and 户籍. The first label present decides, even when its span
            // is empty.
            if (CountKeyOfHuKou1 > 0)
            {
                int tmpMin7 = 1000000;
                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfHuKou1)
                    {
                        if (fi.Index < tmpMin7)
                        {
                            tmpMin7 = fi.Index;
                            string valValue = fi.Value;
                        }
                    }
                }
                // Falls back to four characters when there is no later label or the span is out of
                // range. Example: the label at 50 in a 60-character text gives Math.Min(4,
                // 60-50-5) = 4.
                if (tmpMin7 == 1000000 || (tmpMin7 - CountKeyOfHuKou1 - Key81.Length) > getTxt.Length || (tmpMin7 - CountKeyOfHuKou1 - Key81.Length) < 0)
                {
                    G3 = getTxt.Substring(CountKeyOfHuKou1 + Key81.Length, Math.Min(4, getTxt.Length - CountKeyOfHuKou1 - Key81.Length)).Replace("：", "").Replace(":", "");
                }
                else
                {
                    G3 = getTxt.Substring(CountKeyOfHuKou1 + Key81.Length, tmpMin7 - CountKeyOfHuKou1 - Key81.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (CountKeyOfHuKou > 0 && CountKeyOfHuKou > CountKeyOfName)
            {
                int tmpMin7 = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfHuKou)
                    {
                        if (fi.Index < tmpMin7)
                        {
                            tmpMin7 = fi.Index;
                            string valValue = fi.Value;
                        }
                    }
                }
                if (tmpMin7 != 1000000)
                {
                    G3 = getTxt.Substring(CountKeyOfHuKou + Key10.Length, tmpMin7 - CountKeyOfHuKou - Key10.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (CountKeyOfOriginal > 0)
            {
                int tmpMin7 = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfOriginal)
                    {
                        if (fi.Index < tmpMin7)
                        {
                            tmpMin7 = fi.Index;
                            string valValue = fi.Value;
                        }
                    }
                }
                if (tmpMin7 != 1000000)
                {
                    G3 = getTxt.Substring(CountKeyOfOriginal + Key56.Length, tmpMin7 - CountKeyOfOriginal - Key56.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (CountKeyOfNativePlace > 0)
            {
                int tmpMin7 = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfNativePlace)
                    {
                        if (fi.Index < tmpMin7)
                        {
                            tmpMin7 = fi.Index;
                            string valValue = fi.Value;
                        }
                    }
                }
                if (tmpMin7 != 1000000)
                {
                    G3 = getTxt.Substring(CountKeyOfNativePlace + Key72.Length, tmpMin7 - CountKeyOfNativePlace - Key72.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (CountKeyOfNativePlace2 > 0)
            {
                int tmpMin7 = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfNativePlace2)
                    {
                        if (fi.Index < tmpMin7)
                        {
                            tmpMin7 = fi.Index;
                            string valValue = fi.Value;
                        }
                    }
                }
                if (tmpMin7 != 1000000)
                {
                    G3 = getTxt.Substring(CountKeyOfNativePlace2 + Key89.Length, tmpMin7 - CountKeyOfNativePlace2 - Key89.Length).Replace("：", "").Replace(":", "");
                }
            }
            // A value over 100 characters is cut to its first two characters.
            if (G3.Length > 100)
            {
                G3 = G3.Substring(0, 2);
            }
            //目前年薪
            string G5 = "";
            // Current annual salary from the 目前年薪 span. With the sentinel left in tmpMin9, the
            // span exceeds the text length and nothing is taken. A span over 50 characters is cut
            // to 50.
            if (CountKeyOfNianXian > 0)
            {
                int tmpMin9 = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfNianXian)
                    {
                        if (fi.Index < tmpMin9)
                        {
                            tmpMin9 = fi.Index;
                            string valValue = fi.Value;
                        }
                    }
                }
                if (tmpMin9 - CountKeyOfNianXian - Key18.Length < getTxt.Length)
                {
                    G5 = getTxt.Substring(CountKeyOfNianXian + Key18.Length, tmpMin9 - CountKeyOfNianXian - Key18.Length).Replace("：", "").Replace(":", "");

                    if (G5.Length > 50)
                    {
                        G5 = G5.Substring(0, 50);
                    }
                }
            }
            //教育背景
            string TXT = "";
            // Education section, tried in order: 教育背景, then 教育经历, then 教育培训.
            if (CountKeyOfEducationHis > 0)
            {
                int tmpMin50 = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfEducationHis)
                    {
                        // 专业 and 毕业院校 (for 教育背景) and 专业 (for the other headings) do not end the
                        // section. This keeps inline school and major fields inside the text.
                        if (fi.Index < tmpMin50 && fi.Value != Key47 && fi.Value != Key60)
                        {
                            tmpMin50 = fi.Index;
                            string valValue = fi.Value;
                        }
                    }
                }
                if (tmpMin50 - CountKeyOfEducationHis - Key62.Length < getTxt.Length)
                {
                    TXT = getTxt.Substring(CountKeyOfEducationHis + Key62.Length, tmpMin50 - CountKeyOfEducationHis - Key62.Length).Replace("：", "").Replace(":", "");
                }
                else if (tmpMin50 == 1000000)
                {
                    TXT = getTxt.Substring(CountKeyOfEducationHis + Key62.Length, getTxt.Length - CountKeyOfEducationHis - Key62.Length).Replace("'", "''");
                    if (TXT.Length > 400)
                    {
                        TXT = TXT.Substring(0, 400);
                    }
                }
            }
            else if (CountKeyOfEducationHis1 > 0)
            {
                int tmpMin55 = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfEducationHis1)
                    {
                        if (fi.Index < tmpMin55 && fi.Value != Key47)
                        {
                            tmpMin55 = fi.Index;
                            string valValue = fi.Value;
                        }
                    }
                }

                if (tmpMin55 - CountKeyOfEducationHis1 - Key63.Length < getTxt.Length)
                {
                    TXT = getTxt.Substring(CountKeyOfEducationHis1 + Key63.Length, tmpMin55 - CountKeyOfEducationHis1 - Key63.Length).Replace("：", "").Replace(":", "");
                }
                else if (tmpMin55 == 1000000)
                {
                    TXT = getTxt.Substring(CountKeyOfEducationHis1 + Key63.Length, getTxt.Length - CountKeyOfEducationHis1 - Key63.Length).Replace("'", "''");
                    if (TXT.Length > 400)
                    {
                        TXT = TXT.Substring(0, 400);
                    }
                }
            }
            else if (CountKeyOfEducationHis3 > 0)
            {
                int tmpMin60 = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfEducationHis3)
                    {
                        if (fi.Index < tmpMin60 && fi.Value != Key47)
                        {
                            tmpMin60 = fi.Index;
                            string valValue = fi.Value;
                        }
                    }
                }

                if (tmpMin60 - CountKeyOfEducationHis3 - Key83.Length < getTxt.Length)
                {
                    TXT = getTxt.Substring(CountKeyOfEducationHis3 + Key83.Length, tmpMin60 - CountKeyOfEducationHis3 - Key83.Length).Replace("：", "").Replace(":", "");
                }
                else if (tmpMin60 == 1000000)
                {
                    TXT = getTxt.Substring(CountKeyOfEducationHis3 + Key83.Length, getTxt.Length - CountKeyOfEducationHis3 - Key83.Length).Replace("'", "''");
                    if (TXT.Length > 400)
                    {
                        TXT = TXT.Substring(0, 400);
                    }
                }
            }
            // TXT is escaped for SQL here because it is concatenated into the A0110 update after
            // the insert. The insert itself writes an empty A0110.
            TXT = TXT.Replace("'", "''");
            //教育程度，可能没有值
            string G6 = "";
            if (TXT != "")
            {
                // Degree level comes from gb.getXueLiWgx2, first on the education section and then
                // on the whole text. 未填写 is treated the same as no result.
                G6 = gb.getXueLiWgx2(TXT);
            }
            if (G6 == "" || G6 == "未填写")
            {
                G6 = gb.getXueLiWgx2(getTxt);
            }
            if (G6 == "" || G6 == "未填写")
            {
                // Only if both attempts fail are the 学历以及专业 and then the 学历 label spans used. A
                // label-derived value over 20 characters is discarded.
                if (CountKeyOfXueliAndSpecialty > 0)
                {
                    int tmpMin8 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > CountKeyOfXueliAndSpecialty)
                        {
                            if (fi.Index < tmpMin8 && fi.Value != Key47)
                            {
                                tmpMin8 = fi.Index;
                                string valValue = fi.Value;
                            }
                        }
                    }
                    if (tmpMin8 - CountKeyOfXueliAndSpecialty - Key58.Length < getTxt.Length)
                    {
                        G6 = getTxt.Substring(CountKeyOfXueliAndSpecialty + Key58.Length, tmpMin8 - CountKeyOfXueliAndSpecialty - Key58.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (CountKeyOfGraduationDegree > 0)
                {
                    int tmpMin7 = 1000000;

                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > CountKeyOfGraduationDegree)
                        {
                            if (fi.Index < tmpMin7)
                            {
                                tmpMin7 = fi.Index;
                                string valValue = fi.Value;
                            }
                        }
                    }
                    if (tmpMin7 - CountKeyOfGraduationDegree - Key23.Length < getTxt.Length)
                    {
                        G6 = getTxt.Substring(CountKeyOfGraduationDegree + Key23.Length, tmpMin7 - CountKeyOfGraduationDegree - Key23.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (G6.Length > 20)
                {
                    G6 = "";
                }
            }
            // The first 14 insert values, in column order: A0101 name, A0102 sex, A0103 birth or
            // age, A0112 residence, A0109 salary, empty A0110, A0122 email, A0116, A0117
            // processing time, A0118 phone, A0104 work years, A0111 household registration, A0125,
            // A0124 degree.
            strSql = "'" + strName.Replace("'", "''") + "','" + strSex + "','" + GTemp.Replace("'", "''") + "','" + okc.Replace("'", "''") + "','" + G5.Replace("'", "''") + "'";
            strSql = strSql + ",'','" + email.Replace("'", "''") + "','" + Email + "','" + sysgetdate + "','" + Tel.Replace("'", "''") + "'";
            strSql = strSql + ",'" + GYear.Replace("'", "''") + "','" + G3.Replace("'", "''") + "','" + G1 + "','" + G6.Replace("'", "''") + "'";

            // F2 is still empty when the row is inserted into A0201. The follow-up update then
            // sets A0201 from gb.GetBeginWorkYear.
            string F2 = "";
            // 寻求职位 replaces 目标职能 as the desired-job label when 目标职能 is absent. Neither keyword is
            // added to the label list.
            if (CountKeyOfDesWork1 < 0)
            {
                CountKeyOfDesWork1 = gb.GetMatchIndex("寻求职位", getTxt);
            }
            // Job intention. 希望行业, 目标地点, 期望工资 and 目标职能/寻求职位 are read first. 期望行业, 期望工作地点 and 期望职位
            // are used only when their counterpart label is absent. Salary comes only from 期望工资
            // and is capped at 20 characters.
            string strDesArea, strDesWork, strDesIndustry, strDesSalary;
            strDesArea = "";
            strDesWork = "";
            strDesSalary = "";
            strDesIndustry = "";
            if (CountKeyOfExceptIndustry > 0)
            {
                int tmpMin1 = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfExceptIndustry)
                    {
                        if (fi.Index < tmpMin1)
                        {
                            tmpMin1 = fi.Index;
                            string valValue = fi.Value;
                        }
                    }
                }
                if (tmpMin1 != 1000000)
                {
                    strDesIndustry = getTxt.Substring(CountKeyOfExceptIndustry + Key73.Length, tmpMin1 - CountKeyOfExceptIndustry - Key73.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (CountKeyOfAddress1 > 0)
            {
                int tmpMin2 = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfAddress1)
                    {
                        if (fi.Index < tmpMin2)
                        {
                            tmpMin2 = fi.Index;
                            string valValue = fi.Value;
                        }
                    }
                }
                if (tmpMin2 != 1000000)
                {
                    strDesArea = getTxt.Substring(CountKeyOfAddress1 + Key74.Length, tmpMin2 - CountKeyOfAddress1 - Key74.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (CountKeyOfDesWork2 > 0)
            {
                int tmpMin3 = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfDesWork2)
                    {
                        if (fi.Index < tmpMin3)
                        {
                            tmpMin3 = fi.Index;
                            string valValue = fi.Value;
                        }
                    }
                }
                if (tmpMin3 != 1000000)
                {
                    strDesSalary = getTxt.Substring(CountKeyOfDesWork2 + Key101.Length, tmpMin3 - CountKeyOfDesWork2 - Key101.Length).Replace("：", "").Replace(":", "");
                    if (strDesSalary.Length > 20)
                    {
                        strDesSalary = strDesSalary.Substring(0, 20);
                    }
                }
            }
            if (CountKeyOfDesWork1 > 0)
            {
                int tmpMin4 = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfDesWork1)
                    {
                        if (fi.Index < tmpMin4)
                        {
                            tmpMin4 = fi.Index;
                            string valValue = fi.Value;
                        }
                    }
                }
                // The span must be positive and shorter than the text. This excludes the sentinel
                // case and a label overlapping the keyword.
                if ((tmpMin4 - CountKeyOfDesWork1 - Key75.Length) > 0 && (tmpMin4 - CountKeyOfDesWork1 - Key75.Length) < getTxt.Length)
                {
                    strDesWork = getTxt.Substring(CountKeyOfDesWork1 + Key75.Length, tmpMin4 - CountKeyOfDesWork1 - Key75.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (CountKeyOfExceptIndustry < 0 && CountKeyOfDesIndustry > 0)
            {
                int tmpMin5 = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfDesIndustry)
                    {
                        if (fi.Index < tmpMin5)
                        {
                            tmpMin5 = fi.Index;
                            string valValue = fi.Value;
                        }
                    }
                }
                if (tmpMin5 != 1000000)
                {
                    if ((tmpMin5 - CountKeyOfDesIndustry - Key35.Length) > 0)
                    {
                        strDesIndustry = getTxt.Substring(CountKeyOfDesIndustry + Key35.Length, tmpMin5 - CountKeyOfDesIndustry - Key35.Length).Replace("：", "").Replace(":", "");
                        if (strDesIndustry.Length > 500)
                        {
                            strDesIndustry = strDesIndustry.Substring(0, 500);
                        }
                    }
                }
            }
            // Only the 希望行业 branch can leave a value over 500 characters, since the 期望行业 branch
            // already caps at 500. Such a value is cut to 300.
            if (strDesIndustry.Length > 500)
            {
                strDesIndustry = strDesIndustry.Substring(0, 300);
            }
            if (CountKeyOfAddress1 < 0 && CountKeyOfDesArea > 0)
            {
                int tmpMin6 = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfDesArea)
                    {
                        if (fi.Index < tmpMin6)
                        {
                            tmpMin6 = fi.Index;
                            string valValue = fi.Value;
                        }
                    }
                }
                if (tmpMin6 != 1000000)
                {
                    if ((tmpMin6 - CountKeyOfDesArea - Key33.Length) > 0)
                    {
                        strDesArea = getTxt.Substring(CountKeyOfDesArea + Key33.Length, tmpMin6 - CountKeyOfDesArea - Key33.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }
            // A desired-area value over 90 characters is cut to its first two characters.
            if (strDesArea.Length > 90)
            {
                strDesArea = strDesArea.Substring(0, 2);
            }

            if (CountKeyOfDesWork1 < 0 && CountKeyOfDesWork > 0)
            {
                int tmpMin7 = 1000000;
                foreach (FlagItem fi in al)
                {
                    if (fi.Index > CountKeyOfDesWork)
                    {
                        if (fi.Index < tmpMin7)
                        {
                            tmpMin7 = fi.Index;
                            string valValue = fi.Value;
                        }
                    }
                }
                if (tmpMin7 != 1000000)
                {
                    if ((tmpMin7 - CountKeyOfDesWork - Key31.Length) > 0)
                    {
                        strDesWork = getTxt.Substring(CountKeyOfDesWork + Key31.Length, tmpMin7 - CountKeyOfDesWork - Key31.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }

            // Desired job is capped at 100 characters.
            if (strDesWork.Length > 100)
            {
                strDesWork = strDesWork.Substring(0, 100);
            }
            #endregion
            TDataAccess da1 = new TDataAccess();
            try
            {
                strSql5 = "";
                strSql5 = strSql5 + "'" + F2 + "','" + strDesArea.Replace("'", "''") + "'";
                strSql5 = strSql5 + ",'" + strDesIndustry.Replace("'", "''") + "','" + strDesWork.Replace("'", "''") + "','" + strDesSalary.Replace("'", "''") + "'";
                // Builds values positionally to match strFields: A0201 through A0205 from the
                // job-intention fields, the 14 values in strSql, then CreUser. The insert then
                // appends MessageID, A0123 ResumeName, subject, RDate and A0105 marital status. A
                // new column needs a value at the same position in both lists.
                strSql5 = strSql5 + "," + strSql + ",'" + ("" + getUser).Replace("'", "''") + "'";
                string strFields = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                strFields += ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,MessageID,A0123,subject,RDate,A0105 ";

                // Date goes through Convert.ToDateTime. A parse failure throws into the outer
                // catch, so the method returns false and nothing is inserted.
                strSql = "insert into ZPResumeInfo(" + strFields + ")values(" + strSql5 + ",'" + ("" + MessageID).Replace("'", "''") + "','" + ("" + ResumeName).Replace("'", "''") + "','" + ("" + subject).Replace("'", "''") + "','" + Convert.ToDateTime(Date).ToString("yyyy-MM-dd HH:mm:ss") + "','" + strMarry + "')";//写入简历信息表，如果写入简历信息表成功，则首先
                //取出该次写入数据的ID
                strSql += "; select @@IDentity";
                object ob = da1.ExecuteScalar(strSql);
                if (ob != null)
                {
                    tf = true;
                    // Any failure from here on is swallowed. The row stays as inserted and the
                    // method still returns true.
                    try//增加取其他项目
                    {
                        string strSql3 = "";

                        // These section headings are added to the label list only now. They
                        // therefore end the work-history span but affect none of the fields read
                        // before the insert.
                        int CountKey1 = gb.GetMatchIndex(Key21, getTxt);
                        al.Add(new FlagItem(CountKey1, Key21));
                        int CountKey26 = -1;
                        int CountKeyOfProject = -1;
                        int CountKey27 = -1;
                        int CountKey34 = -1;
                        int CountKey38 = -1;
                        int CountKey40 = -1;
                        int CountKey51 = -1;
                        int CountKey52 = -1;
                        string getTxt1 = "";
                        getTxt1 = getTxt;
                        CountKey26 = gb.GetMatchIndex(Key26, getTxt1);
                        al.Add(new FlagItem(CountKey26, Key26));
                        CountKey27 = gb.GetMatchIndex(Key27, getTxt1);
                        al.Add(new FlagItem(CountKey27, Key27));
                        CountKey34 = gb.GetMatchIndex(Key34, getTxt1);
                        // Falls back to 教育背景 as the education heading when 教育经历 is absent.
                        if (CountKey34 < 0)
                        {
                            Key34 = "教育背景";
                            CountKey34 = gb.GetMatchIndex(Key34, getTxt1);
                            al.Add(new FlagItem(CountKey34, Key34));
                        }
                        else
                        {
                            al.Add(new FlagItem(CountKey34, Key34));
                        }
                        CountKey38 = gb.GetMatchIndex(Key38, getTxt1);
                        al.Add(new FlagItem(CountKey38, Key38));
                        // When the education heading is past position 0, 语言能力 is searched from
                        // that heading onward. Otherwise its first match in the whole text is
                        // used.
                        if (CountKey34 > 0)
                        {
                            CountKey40 = getTxt1.IndexOf(Key40, CountKey34);
                            al.Add(new FlagItem(CountKey40, Key40));
                        }
                        else if (CountKeyOfProject > 0)
                        {
                            CountKey40 = getTxt1.IndexOf(Key40, CountKeyOfProject);
                            al.Add(new FlagItem(CountKey40, Key40));
                        }
                        else
                        {
                            CountKey40 = gb.GetMatchIndex(Key40, getTxt1);
                            al.Add(new FlagItem(CountKey40, Key40));
                        }
                        CountKey51 = gb.GetMatchIndex(Key51, getTxt1);
                        al.Add(new FlagItem(CountKey51, Key51));
                        CountKey52 = gb.GetMatchIndex(Key52, getTxt1);
                        al.Add(new FlagItem(CountKey52, Key52));

                        string F3;
                        string F4;

                        F4 = "";
                        // gb.GetF2's value goes to column F2. A value over 20 characters is cut to
                        // its first 8.
                        F3 = gb.GetF2(getTxt);
                        if (F3.Length > 20)
                        {
                            F3 = F3.Substring(0, 8);
                        }
                        string strWorkInfo = "";
                        // Work history runs from the chosen heading to the nearest later label. It
                        // is capped at 800 characters when no label follows.
                        if (CountKeyOfWorkHis > 0)
                        {
                            int tmpMin7 = 1000000;
                            foreach (FlagItem fi in al)
                            {
                                if (fi.Index > CountKeyOfWorkHis)
                                {
                                    // 居住地 and 专业 labels do not end the section, so those words
                                    // inside job entries stay in the text.
                                    if (fi.Index < tmpMin7 && fi.Value != Key5 && fi.Value != Key47)
                                    {
                                        tmpMin7 = fi.Index;
                                        string valValue = fi.Value;
                                    }
                                }
                            }
                            if (tmpMin7 != 1000000 && ((tmpMin7 - CountKeyOfWorkHis - Key79.Length) < getTxt.Length))
                            {
                                strWorkInfo = getTxt.Substring(CountKeyOfWorkHis + Key79.Length, tmpMin7 - CountKeyOfWorkHis - Key79.Length).Replace("'", "''");
                            }
                            else if (tmpMin7 == 1000000)
                            {
                                strWorkInfo = getTxt.Substring(CountKeyOfWorkHis + Key79.Length, getTxt.Length - CountKeyOfWorkHis - Key79.Length).Replace("'", "''");
                                if (strWorkInfo.Length > 800)
                                {
                                    strWorkInfo = strWorkInfo.Substring(0, 800);
                                }
                            }
                        }
                        else
                        {
                            // Only when a date range exists and the pre-range search found no
                            // heading are alternative headings tried, in array order by last
                            // occurrence. All six are four characters, like 工作经验, so Key54.Length
                            // below skips any of them.
                            if (CountKey2 > 0 && CountKeyOfWorkHis1 < 0)
                            {
                                string[] WorkHisKeys = { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                                for (int k = 0; k < 6; k++)
                                {
                                    int tmp1 = getTxt.LastIndexOf(WorkHisKeys[k]);
                                    if (tmp1 > 0)
                                    {
                                        CountKeyOfWorkHis1 = tmp1;
                                        break;
                                    }
                                }
                            }
                            if (CountKeyOfWorkHis1 > 0)
                            {
                                int tmpMin1 = 1000000;

                                foreach (FlagItem fi in al)
                                {
                                    if (fi.Index > CountKeyOfWorkHis1)
                                    {
                                        if (fi.Index < tmpMin1 && fi.Value != Key5 && fi.Value != Key47)
                                        {
                                            tmpMin1 = fi.Index;
                                            string valValue = fi.Value;
                                        }
                                    }
                                }
                                if ((tmpMin1 - CountKeyOfWorkHis1 - Key54.Length) < getTxt.Length && tmpMin1 != 1000000)
                                {
                                    strWorkInfo = getTxt.Substring(CountKeyOfWorkHis1 + Key54.Length, tmpMin1 - CountKeyOfWorkHis1 - Key54.Length).Replace("'", "''");
                                }
                                else if (tmpMin1 == 1000000)
                                {
                                    strWorkInfo = getTxt.Substring(CountKeyOfWorkHis1 + Key54.Length, getTxt.Length - CountKeyOfWorkHis1 - Key54.Length).Replace("'", "''");
                                    if (strWorkInfo.Length > 800)
                                    {
                                        strWorkInfo = strWorkInfo.Substring(0, 800);
                                    }
                                }
                            }
                        }
                        if (strWorkInfo.Trim() != "")
                        {
                            // The start-of-work value and F4 come from the work-history span. F4
                            // is retried on the whole text if that gives nothing.
                            F2 = gb.GetBeginWorkYear(strWorkInfo);
                            F4 = gb.GetF4(strWorkInfo);
                        }
                        if (F4.Trim() == "")
                        {
                            F4 = gb.GetF4(getTxt);
                        }
                        if (F4.Trim() == "")
                        {
                            // Last F4 fallback: Chinese text after 月： that ends in two characters
                            // from 公司集团 followed by [. The 月： and [ are removed.
                            Regex re3 = new Regex(@"月：[\u4e00-\u9fa5]{2,30}[公司集团]{2}\[");
                            Match ma3 = re3.Match(getTxt);
                            GroupCollection groups3 = ma3.Groups;
                            F4 = groups3[0].Value;
                            if (F4.Trim() != "")
                            {
                                F4 = F4.Replace("月：", "").Replace("[", "");
                            }

                        }
                        string bsbsbs = "";
                        //提取所任职位
                        if (bsbsbs.Trim() == "")
                        {
                            // Job title is the text between 所任职位： and 工作地点：, limited to Chinese
                            // characters, full-width parentheses and slashes.
                            Regex re7 = new Regex(@"所任职位：[\u4e00-\u9fa5\（\/\）]{2,25}工作地点：");
                            Match ma7 = re7.Match(getTxt);
                            GroupCollection groups7 = ma7.Groups;
                            bsbsbs = groups7[0].Value;
                            if (bsbsbs.Trim() != "")
                            {
                                bsbsbs = bsbsbs.Replace("所任职位：", "").Replace("工作地点：", "");
                            }
                        }
                        // Fills the fields left empty at insert: A0206 title, F4, A0125 set to the
                        // new ID, A0201 start-of-work value, A0110 education section, F2 from
                        // GetF2. The work-history text goes to F1.
                        strSql3 = "update ZPResumeInfo set A0206='" + bsbsbs.Replace("'", "''") + "',F4='" + F4.Replace("'", "''") +
                            "',A0125='" + ob.ToString() + "',A0201='" + ("" + F2).Replace("'", "''") + "',A0110='" + TXT + "',F1=@strF2,F2='" + F3.Replace("'", "''") + "' where ID=" + ob.ToString();

                        // The work history is bound as the Text parameter @strF2, with straight
                        // apostrophes replaced by ’. The other values are concatenated into the
                        // statement.
                        SqlCommand c = new SqlCommand(strSql3);
                        SqlParameter p = c.Parameters.Add("@strF2", System.Data.SqlDbType.Text);
                        p.Value = strWorkInfo.Replace("'", "’");
                        da.ExecuteNonQuery(c);
                        // Stores the raw text followed by name, e-mail and phone, joined with $$$
                        // into one Content value keyed by the new ID.
                        strSql3 = "insert into ZPResumeInfo_3 (ResumeID,Content) values (" + ob.ToString() + ",'" + getTxt.Replace("'", "''") + "$$$" + strName.Replace("'", "’") + "$$$" + email.Replace("'", "’") + "$$$" + Tel.Replace("'", "’") + "$$$')";

                        da1.ExecuteNonQuery(strSql3);
                    }
                    catch (Exception)
                    {

                    }
                }
                else
                {
                    tf = false;
                }
            }
            catch
            {
                // Any failure before or during the insert returns false. Duplicate detection has
                // already returned earlier, so this only covers the insert path.
                tf = false;
            }
            return tf;
        }
    }
}
