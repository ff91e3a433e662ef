/*
 * Parses the plain text of one resume into candidate fields and stores it as a new ZPResumeInfo
 * row, unless an existing active row looks like the same person. Flag20Info1 first finds the
 * position of dozens of field labels with GetBaseInfo.GetMatchIndex and collects each label and
 * its position in one shared list. A field's value is then the text between its label and the
 * nearest later label in that list. Name, gender, birth, email and phone feed a cascade of
 * duplicate lookups; a hit sets SameResume and SameResumeID and returns without writing. Otherwise
 * the row is inserted, its new ID is read back, the row is updated with work-history and education
 * text, and the full text is saved in ZPResumeInfo_3.
 */
using System;
using System.Data;
using LsDataAccess;
using System.Text.RegularExpressions;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.Security;
using System.Web.UI.HtmlControls;

namespace PribeTor
{
    public partial class Flag20ResumeAnanlyhighpin
    {
        /// <summary>
        /// Returns true both when a new row was written and when a duplicate was found; the two
        /// cases differ only through SameResume and SameResumeID. Returns false when the insert
        /// yields no ID, or when any step before the follow-up writes throws. getTxt is the resume
        /// text. getUser goes to CreUser. getSubject goes to the subject column and also serves as
        /// a cross-check for name candidates. getDate becomes RDate, and an empty string means the
        /// current time.
        /// </summary>
        public bool Flag20Info1(string getTxt, string getUser, string getSubject, string getDate, string strSource)
        {
            // An exception during label search, name, birth, contact extraction or the duplicate
            // checks lands in the outer catch and yields false. Nothing has been written to the
            // database at that stage.
            try
            {
                GetBaseInfo getBase = new GetBaseInfo();
                ClearHtml getClear = new ClearHtml();

                // These section headings are searched only after the row has been inserted. At
                // that point they are appended to arrKeyWord so they can end the work-history
                // slice.
                string strBaseInfoModel = "基本信息";//模块名称
                string selfInfoModel = "自我评价";//模块名称：自我评价
                string jobProjectModel = "项目经验";//模块名称：项目经验
                string learnModel = "教育经历";//模块名称：教育经历
                string creditModel = "证书";//模块名称：证书
                string languageModel = "语言能力";//模块名称：语言能力
                string ITModel = "IT技能";//模块名称：IT技能
                string trainModel = "培训经历";//模块名称：培训经历


                // Position of the first date range in the text, such as "2010年3月-2012年5月" or
                // "2010.03-2012.05". It is used below to look for the work-history heading in the
                // text before that date. A result of zero or less skips that search.
                int age = getBase.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);

                int strBaseInfoModelIndex = -1;
                //查找基本信息模块位置
                strBaseInfoModelIndex = getBase.GetMatchIndex(strBaseInfoModel, getTxt);
                if (strBaseInfoModelIndex < 0)
                {
                    strBaseInfoModelIndex = getBase.GetMatchIndex("个人信息", getTxt);
                }


                // Each label searched below is recorded here as a FlagItem holding its position
                // and its text; a label GetMatchIndex did not find keeps that negative result. A
                // field's value ends at the smallest recorded position strictly greater than its
                // own label's position. Missing labels therefore never end a value. An entry at
                // the same position is also not picked, for example a shorter label such as 户口
                // starting the same text as 户口所在地.
                ArrayList arrKeyWord = new ArrayList();
                //基本信息
                string getA0101 = "姓名";//姓名
                // Each string is the literal label searched for in the text. Several fields have
                // alternate labels (the Under, Before and another variants) because the same field
                // can be written with different wording.
                string getA0102 = "性别";//性别
                string getA0107 = "居住地";//居住地
                string getA0153 = "工作年限";//工作年限
                string getA0109 = "户口";//户口
                string getA0155 = "目前年薪";//当前年薪
                string getF15 = "地址";//地址
                string getA0111 = "邮编";//邮编
                string getA0110 = "家庭电话";//家庭电话
                string getA0108 = "移动电话";//移动电话
                string getF9 = "个人主页";//个人主页
                string getA0114 = "公司电话";//公司电话
                string getF7 = "传呼机";//传呼机
                string getF10 = "证件类型";//证件类型
                string getA0127 = "证件号";//证件号
                string getF5 = "毕业学校";//毕业学校
                string getF4 = "学历";//学历
                string getA0118 = "联系电话";//联系电话
                string getA0104 = "年龄";//年龄
                string getA0105 = "工作类型";//工作类型
                string getA0103 = "教育程度";//教育程度
                string getA0125 = "期望职位";
                string getA0124 = "期望薪资";
                string getA0126 = "期望工作地点";
                string getA0147 = "期望行业";
                string getA0148 = "职业专长";
                string getA0122 = "电子邮箱";
                string getA0118Under = "电话";
                string getF19 = "求职意向";//求职意向
                string getA0195 = "到岗所需时间";//到岗所需时间
                string getA0107Before = "出生日期";//出生日期
                string getF15Before = "现住址";//现住址
                string getF25Before = "专业";//专业
                string getA0107_Before = "出生年月";//出生年月
                string getA0107_3Before = "出身年月";//出身年月
                string getA0134 = "工作经验";//工作经验
                string getRemark0101 = "学历以及专业";//学历以及专业
                string getA0134_3 = "E-mail";//EMail
                string getA0106 = "原籍"; //原籍
                string getA0128 = "政治面貌"; //政治面貌
                string getA0117 = "民族"; //民族
                string getF1 = "毕业院校";
                string getF2 = "自我评价";
                string getF3 = "教育背景";
                string getF23 = "教育经历";//教育经历
                string getF22 = "项目经验";//项目经验
                string getF21 = "语言能力";//语言能力
                string getF11 = "现居住地";
                string getF9_1 = "手机";
                string getF10_1 = "Email";
                string getF8 = "IT技能";
                string getA0122_otherbefore = "电子邮件";
                string getZYCJ = "特长技能";
                string getA0106Under = "籍贯";
                string getA0147Under = "希望行业";
                string getA0126Under = "目标地点";
                string getA0155Under = "期望工资";
                string getA0125Under = "目标职能";
                string getA0155_2Under = "期望薪金";
                string getSYYZB = "英语水平";
                string getA0148Under = "技术特长";
                string getA0134Under = "工作经历";
                string getA0134_3Under = "国籍";
                string getA0109Under = "户口所在地";
                string getA0113Under = "婚姻状况";
                string getf47 = "教育培训";
                string getA0113_1Under = "婚否";
                string getA0112Under = "身高";
                string getA0109_3Under = "户籍";
                string getA0125_2Under = "希望职能";
                string getTelUnder = "联系方式";
                string getA0107_3Under = "所在地区";
                string getA0113_3Under = "健康状况";

                // These variants include a trailing full-width colon. They match only when written
                // as a label with that colon, not when the same word appears elsewhere in running
                // text.
                string anothergetA0107 = "生日：";
                string anothergetRemark0101 = "公司：";
                string anothergetA0126 = "职位：";
                string anothergetWorkCurrent = "学校：";
                string anothergetA0126_1 = "学校行业：";
                string anothergetA0155_1 = "期望月薪：";
                string anothergetRemark0104 = "期望薪水";
                #region 加入field
                // Each label is searched once and its position is pushed into arrKeyWord. The
                // order of the list does not matter, because every end search scans the whole list
                // for the minimum qualifying position.
                int getA0101Index = getBase.GetMatchIndex(getA0101, getTxt);
                arrKeyWord.Add(new FlagItem(getA0101Index, getA0101));
                int getA0102Index = getBase.GetMatchIndex(getA0102, getTxt);
                arrKeyWord.Add(new FlagItem(getA0102Index, getA0102));
                int getA0107Index = getBase.GetMatchIndex(getA0107, getTxt);
                arrKeyWord.Add(new FlagItem(getA0107Index, getA0107));
                int getA0153Index = getBase.GetMatchIndex(getA0153, getTxt);
                arrKeyWord.Add(new FlagItem(getA0153Index, getA0153));
                int getA0109Index = getBase.GetMatchIndex(getA0109, getTxt);
                arrKeyWord.Add(new FlagItem(getA0109Index, getA0109));
                int getA0155Index = getBase.GetMatchIndex(getA0155, getTxt);
                arrKeyWord.Add(new FlagItem(getA0155Index, getA0155));
                int getF15Index = getBase.GetMatchIndex(getF15, getTxt);
                arrKeyWord.Add(new FlagItem(getF15Index, getF15));
                int getA0111Index = getBase.GetMatchIndex(getA0111, getTxt);
                arrKeyWord.Add(new FlagItem(getA0111Index, getA0111));
                int getA0108Index = getBase.GetMatchIndex(getA0108, getTxt);
                arrKeyWord.Add(new FlagItem(getA0108Index, getA0108));
                int getA0110Index = getBase.GetMatchIndex(getA0110, getTxt);
                arrKeyWord.Add(new FlagItem(getA0110Index, getA0110));
                int getF9Index = getBase.GetMatchIndex(getF9, getTxt);
                arrKeyWord.Add(new FlagItem(getF9Index, getF9));
                int getA0114Index = getBase.GetMatchIndex(getA0114, getTxt);
                arrKeyWord.Add(new FlagItem(getA0114Index, getA0114));
                int getF7Index = getBase.GetMatchIndex(getF7, getTxt);
                arrKeyWord.Add(new FlagItem(getF7Index, getF7));
                int getF10Index = getBase.GetMatchIndex(getF10, getTxt);
                arrKeyWord.Add(new FlagItem(getF10Index, getF10));
                int getA0127Index = getBase.GetMatchIndex(getA0127, getTxt);
                arrKeyWord.Add(new FlagItem(getA0127Index, getA0127));
                int getF5Index = getBase.GetMatchIndex(getF5, getTxt);
                arrKeyWord.Add(new FlagItem(getF5Index, getF5));
                int getF4Index = getBase.GetMatchIndex(getF4, getTxt);
                arrKeyWord.Add(new FlagItem(getF4Index, getF4));
                int getA0118Index = getBase.GetMatchIndex(getA0118, getTxt);
                arrKeyWord.Add(new FlagItem(getA0118Index, getA0118));
                int getA0104Index = getBase.GetMatchIndex(getA0104, getTxt);
                arrKeyWord.Add(new FlagItem(getA0104Index, getA0104));
                int getA0105Index = getBase.GetMatchIndex(getA0105, getTxt);
                arrKeyWord.Add(new FlagItem(getA0105Index, getA0105));
                int getA0103Index = getBase.GetMatchIndex(getA0103, getTxt);
                arrKeyWord.Add(new FlagItem(getA0103Index, getA0103));
                int getA0125Index = getBase.GetMatchIndex(getA0125, getTxt);
                arrKeyWord.Add(new FlagItem(getA0125Index, getA0125));
                int getA0124Index = getBase.GetMatchIndex(getA0124, getTxt);
                arrKeyWord.Add(new FlagItem(getA0124Index, getA0124));
                int getA0126Index = getBase.GetMatchIndex(getA0126, getTxt);
                arrKeyWord.Add(new FlagItem(getA0126Index, getA0126));
                int getA0147Index = getBase.GetMatchIndex(getA0147, getTxt);
                arrKeyWord.Add(new FlagItem(getA0147Index, getA0147));
                int getA0148Index = getBase.GetMatchIndex(getA0148, getTxt);
                arrKeyWord.Add(new FlagItem(getA0148Index, getA0148));
                int getA0122Index = getBase.GetMatchIndex(getA0122, getTxt);
                arrKeyWord.Add(new FlagItem(getA0122Index, getA0122));
                int getA0118UnderIndex = getBase.GetMatchIndex(getA0118Under, getTxt);
                arrKeyWord.Add(new FlagItem(getA0118UnderIndex, getA0118Under));
                int getF19Index = getBase.GetMatchIndex(getF19, getTxt);
                arrKeyWord.Add(new FlagItem(getF19Index, getF19));
                int getA0195Index = getBase.GetMatchIndex(getA0195, getTxt);
                arrKeyWord.Add(new FlagItem(getA0195Index, getA0195));
                int getA0107BeforeIndex = getBase.GetMatchIndex(getA0107Before, getTxt);
                arrKeyWord.Add(new FlagItem(getA0107BeforeIndex, getA0107Before));
                int getF15BeforeIndex = getBase.GetMatchIndex(getF15Before, getTxt);
                arrKeyWord.Add(new FlagItem(getF15BeforeIndex, getF15Before));
                int getF25BeforeIndex = getBase.GetMatchIndex(getF25Before, getTxt);
                arrKeyWord.Add(new FlagItem(getF25BeforeIndex, getF25Before));
                int getA0107_BeforeIndex = getBase.GetMatchIndex(getA0107_Before, getTxt);
                arrKeyWord.Add(new FlagItem(getA0107_BeforeIndex, getA0107_Before));
                int getA0107_3BeforeIndex = getBase.GetMatchIndex(getA0107_3Before, getTxt);
                arrKeyWord.Add(new FlagItem(getA0107_3BeforeIndex, getA0107_3Before));
                int getRemark0101Index = getBase.GetMatchIndex(getRemark0101, getTxt);
                arrKeyWord.Add(new FlagItem(getRemark0101Index, getRemark0101));
                int getA0134_3Index = getBase.GetMatchIndex(getA0134_3, getTxt);
                arrKeyWord.Add(new FlagItem(getA0134_3Index, getA0134_3));
                int getA0106Index = getBase.GetMatchIndex(getA0106, getTxt);
                arrKeyWord.Add(new FlagItem(getA0106Index, getA0106));
                int getA0128Index = getBase.GetMatchIndex(getA0128, getTxt);
                arrKeyWord.Add(new FlagItem(getA0128Index, getA0128));
                int getA0117Index = getBase.GetMatchIndex(getA0117, getTxt);
                arrKeyWord.Add(new FlagItem(getA0117Index, getA0117));
                int getF1Index = getBase.GetMatchIndex(getF1, getTxt);
                arrKeyWord.Add(new FlagItem(getF1Index, getF1));
                int getF2Index = getBase.GetMatchIndex(getF2, getTxt);
                arrKeyWord.Add(new FlagItem(getF2Index, getF2));
                int getF3Index = getBase.GetMatchIndex(getF3, getTxt);
                arrKeyWord.Add(new FlagItem(getF3Index, getF3));
                int getF23Index = getBase.GetMatchIndex(getF23, getTxt);
                arrKeyWord.Add(new FlagItem(getF23Index, getF23));
                int getF22Index = getBase.GetMatchIndex(getF22, getTxt);
                arrKeyWord.Add(new FlagItem(getF22Index, getF22));
                int getF21Index = getBase.GetMatchIndex(getF21, getTxt);
                arrKeyWord.Add(new FlagItem(getF21Index, getF21));
                int getF11Index = getBase.GetMatchIndex(getF11, getTxt);
                arrKeyWord.Add(new FlagItem(getF11Index, getF11));
                int getF9_1Index = getBase.GetMatchIndex(getF9_1, getTxt);
                arrKeyWord.Add(new FlagItem(getF9_1Index, getF9_1));
                // Email is found with a lower-cased IndexOf, so "Email", "EMAIL" and "email" all
                // match. The stored label text stays "Email".
                int getF10_1Index = getTxt.ToLower().IndexOf("email");
                arrKeyWord.Add(new FlagItem(getF10_1Index, getF10_1));
                // The same case-insensitive search is used for IT技能, so both "IT技能" and "it技能" are
                // found.
                int getF8Index = getTxt.ToLower().IndexOf("it技能");
                arrKeyWord.Add(new FlagItem(getF8Index, getF8));
                int getA0122_otherbeforeIndex = getBase.GetMatchIndex(getA0122_otherbefore, getTxt);
                arrKeyWord.Add(new FlagItem(getA0122_otherbeforeIndex, getA0122_otherbefore));
                int getZYCJIndex = getBase.GetMatchIndex(getZYCJ, getTxt);
                arrKeyWord.Add(new FlagItem(getZYCJIndex, getZYCJ));
                int getA0106UnderIndex = getBase.GetMatchIndex(getA0106Under, getTxt);
                arrKeyWord.Add(new FlagItem(getA0106UnderIndex, getA0106Under));
                int getA0147UnderIndex = getBase.GetMatchIndex(getA0147Under, getTxt);
                arrKeyWord.Add(new FlagItem(getA0147UnderIndex, getA0147Under));
                int getA0126UnderIndex = getBase.GetMatchIndex(getA0126Under, getTxt);
                arrKeyWord.Add(new FlagItem(getA0126UnderIndex, getA0126Under));
                int getA0155UnderIndex = getBase.GetMatchIndex(getA0155Under, getTxt);
                arrKeyWord.Add(new FlagItem(getA0155UnderIndex, getA0155Under));
                int getA0125UnderIndex = getBase.GetMatchIndex(getA0125Under, getTxt);
                arrKeyWord.Add(new FlagItem(getA0125UnderIndex, getA0125Under));
                int getA0155_2UnderIndex = getBase.GetMatchIndex(getA0155_2Under, getTxt);
                arrKeyWord.Add(new FlagItem(getA0155_2UnderIndex, getA0155_2Under));
                int getSYYZBIndex = getBase.GetMatchIndex(getSYYZB, getTxt);
                arrKeyWord.Add(new FlagItem(getSYYZBIndex, getSYYZB));
                int getA0148UnderIndex = getBase.GetMatchIndex(getA0148Under, getTxt);
                arrKeyWord.Add(new FlagItem(getA0148UnderIndex, getA0148Under));
                // strWorkCurrent will hold the position of the work-history heading.
                // strWorkCurrentOther is an alternative start used for the skills search and the
                // work slice when strWorkCurrent is missing. Both stay -1 while unknown.
                int strWorkCurrent = -1;
                int strWorkCurrentOther = -1;
                // When a first date range exists, the heading is the last 工作经历 before it, then the
                // last 工作经验, then one of six other headings. Example: with the first range at 300
                // and 工作经历 at 250 and 40, strWorkCurrent becomes 250, the occurrence closest
                // before the dates.
                if (age > 0)
                {
                    strWorkCurrent = (getTxt.Substring(0, age)).LastIndexOf(getA0134Under);
                    if (strWorkCurrent == -1)
                    {
                        strWorkCurrent = (getTxt.Substring(0, age)).LastIndexOf("工作经验");
                        if (strWorkCurrent == -1)
                        {
                            string[] useBoxStrArray = new string[6] { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                            for (int useBoxInt = 0; useBoxInt < 6; useBoxInt++)
                            {
                                // Only a hit after position 0 is accepted. The first heading in
                                // array order that appears wins, not the one nearest the date.
                                int useBoxInt2 = (getTxt.Substring(0, age)).LastIndexOf(useBoxStrArray[useBoxInt]);
                                if (useBoxInt2 > 0)
                                {
                                    strWorkCurrent = useBoxInt2;
                                    break;
                                }
                            }
                        }
                    }
                    // A heading found by the date search also becomes the alternative start. If
                    // nothing was found both values stay -1, and the fallbacks below run.
                    strWorkCurrentOther = strWorkCurrent;
                }
                // Without a heading from the date search, the last 工作经历 anywhere in the text is
                // used.
                if (strWorkCurrent == -1)
                {
                    strWorkCurrent = getTxt.LastIndexOf(getA0134Under);
                }
                // The work-history heading joins the label list. It can then end fields written
                // before it, such as residence or desired position.
                arrKeyWord.Add(new FlagItem(strWorkCurrent, getA0134Under));
                if (strWorkCurrentOther == -1)
                {
                    // When 求职意向 exists, 工作经验 is searched only after it; otherwise its last
                    // occurrence is used. Either result is also recorded as a label.
                    if (getF19Index > 0)
                    {
                        strWorkCurrentOther = (getTxt.IndexOf(getA0134, getF19Index));
                        arrKeyWord.Add(new FlagItem(strWorkCurrentOther, getA0134));
                    }
                    else
                    {
                        strWorkCurrentOther = (getTxt.LastIndexOf(getA0134));
                        arrKeyWord.Add(new FlagItem(strWorkCurrentOther, getA0134));
                    }
                }

                int getA0134_3UnderIndex = getBase.GetMatchIndex(getA0134_3Under, getTxt);
                arrKeyWord.Add(new FlagItem(getA0134_3UnderIndex, getA0134_3Under));
                int getA0109UnderIndex = getBase.GetMatchIndex(getA0109Under, getTxt);
                arrKeyWord.Add(new FlagItem(getA0109UnderIndex, getA0109Under));
                int getA0113UnderIndex = getBase.GetMatchIndex(getA0113Under, getTxt);
                arrKeyWord.Add(new FlagItem(getA0113UnderIndex, getA0113Under));
                int getf47Index = getBase.GetMatchIndex(getf47, getTxt);
                arrKeyWord.Add(new FlagItem(getf47Index, getf47));
                int getA0113_1UnderIndex = getBase.GetMatchIndex(getA0113_1Under, getTxt);
                arrKeyWord.Add(new FlagItem(getA0113_1UnderIndex, getA0113_1Under));
                int getA0112UnderIndex = getBase.GetMatchIndex(getA0112Under, getTxt);
                arrKeyWord.Add(new FlagItem(getA0112UnderIndex, getA0112Under));
                int getA0109_3UnderIndex = getBase.GetMatchIndex(getA0109_3Under, getTxt);
                arrKeyWord.Add(new FlagItem(getA0109_3UnderIndex, getA0109_3Under));
                int getA0125_2UnderIndex = getBase.GetMatchIndex(getA0125_2Under, getTxt);
                arrKeyWord.Add(new FlagItem(getA0125_2UnderIndex, getA0125_2Under));
                int getTelUnderIndex = getBase.GetMatchIndex(getTelUnder, getTxt);
                arrKeyWord.Add(new FlagItem(getTelUnderIndex, getTelUnder));
                int getA0107_3UnderIndex = getBase.GetMatchIndex(getA0107_3Under, getTxt);
                arrKeyWord.Add(new FlagItem(getA0107_3UnderIndex, getA0107_3Under));
                int getA0113_3UnderIndex = getBase.GetMatchIndex(getA0113_3Under, getTxt);
                arrKeyWord.Add(new FlagItem(getA0113_3UnderIndex, getA0113_3Under));
                int anothergetA0107Index = getBase.GetMatchIndex(anothergetA0107, getTxt);
                arrKeyWord.Add(new FlagItem(anothergetA0107Index, anothergetA0107));
                int anothergetRemark0101Index = getBase.GetMatchIndex(anothergetRemark0101, getTxt);
                arrKeyWord.Add(new FlagItem(anothergetRemark0101Index, anothergetRemark0101));
                int anothergetA0126Index = getBase.GetMatchIndex(anothergetA0126, getTxt);
                arrKeyWord.Add(new FlagItem(anothergetA0126Index, anothergetA0126));
                int anothergetWorkCurrentIndex = getBase.GetMatchIndex(anothergetWorkCurrent, getTxt);
                arrKeyWord.Add(new FlagItem(anothergetWorkCurrentIndex, anothergetWorkCurrent));
                int anothergetA0126_1Index = getBase.GetMatchIndex(anothergetA0126_1, getTxt);
                arrKeyWord.Add(new FlagItem(anothergetA0126_1Index, anothergetA0126_1));
                int anothergetA0155_1Index = getBase.GetMatchIndex(anothergetA0155_1, getTxt);
                arrKeyWord.Add(new FlagItem(anothergetA0155_1Index, anothergetA0155_1));
                int anothergetRemark0104Index = getBase.GetMatchIndex(anothergetRemark0104, getTxt);
                arrKeyWord.Add(new FlagItem(anothergetRemark0104Index, anothergetRemark0104));



                #endregion

                //判断 男、女性
                string strMaleA0101 = "男";
                string strFemaleA0101 = "女";
                // Gender comes from a bare 男 or 女 anywhere in the text, so these characters inside
                // other words count too.
                int strMaleIndex = getBase.GetMatchIndex(strMaleA0101, getTxt);
                int strFemaleIndex = getBase.GetMatchIndex(strFemaleA0101, getTxt);
                string getA0101_1 = "";
                // If only one of 男 and 女 appears, after position 0, it wins. If both appear, the
                // earlier one wins. Otherwise 先生 or 小姐 decide, and failing those the gender stays
                // empty. Example: 男 at 40 and 女 at 900 gives 男.
                if (strMaleIndex > 0 && strFemaleIndex == -1)
                {
                    getA0101_1 = strMaleA0101;
                    // Moves the local gender-label position back by the label length; for example,
                    // 男 at 40 gives 38. The entry already in arrKeyWord keeps the position it was
                    // added with.
                    getA0102Index = strMaleIndex - getA0102.Length;
                }
                else if (strFemaleIndex > 0 && strMaleIndex == -1)
                {
                    getA0101_1 = strFemaleA0101;
                    getA0102Index = strFemaleIndex - getA0102.Length;
                }
                else if (strMaleIndex != -1 && strFemaleIndex != -1 && strMaleIndex < strFemaleIndex)
                {
                    getA0101_1 = "男";
                }
                else if (strMaleIndex != -1 && strFemaleIndex != -1 && strFemaleIndex < strMaleIndex)
                {
                    getA0101_1 = "女";
                }
                else if (getBase.GetMatchIndex("先生", getTxt) > 0)
                {
                    getA0101_1 = "男";
                }
                else if (getBase.GetMatchIndex("小姐", getTxt) > 0)
                {
                    getA0101_1 = "女";
                }

                string getName = "";//姓名
                // Handles a layout containing "姓名|个人电话" verbatim. The three characters right after
                // those seven characters are taken as the name, with any "1" removed. Fewer than
                // three remaining characters makes Substring throw, and the method returns false.
                int nameNextSex1 = (getTxt.IndexOf("姓名|个人电话"));
                if (nameNextSex1 > 0)
                {
                    getName = (getTxt.Substring(nameNextSex1 + 7, 3)).Replace("1", "").ToString();
                    // Clearing the name-label position makes the later phone and email searches
                    // scan the whole text. It also skips the first email duplicate branch, which
                    // requires a name label.
                    getA0101Index = -1;
                }
                else if (getA0101Index >= 0)
                {
                    // The name ends at the nearest later label. getA0101UnderOther remembers which
                    // label that was, because when it is 性别 a long slice is handed to the regex
                    // below instead of being cut.
                    int getA0101Under = 1000000;//姓名结束位置
                    string getA0101UnderOther = "";
                    foreach (FlagItem fileIndex in arrKeyWord)
                    {
                        if (fileIndex.Index > getA0101Index && fileIndex.Index < getA0101Under)
                        {
                            getA0101Under = fileIndex.Index;
                            getA0101UnderOther = fileIndex.Value;
                        }
                    }
                    // Example: 姓名 at 10 and the next label at 15 gives Substring(12, 3). With no
                    // later label, the sentinel makes the span larger than the text, so this is
                    // skipped and the name stays empty for the fallbacks further down.
                    if (getTxt.Length > getA0101Under - getA0101Index - getA0101.Length)
                    {
                        getName = (getTxt.Substring(getA0101Index + getA0101.Length, getA0101Under - getA0101Index - getA0101.Length)).Replace("：", "").Replace(":", "");
                    }
                    // A slice longer than three characters is cut to three unless 性别 ends it. In
                    // that case only a slice over 30 characters is replaced by the regex result;
                    // slices of 4 to 30 characters are kept as they are.
                    if (getName.Length > 3 && getA0101UnderOther != getA0102)
                    {
                        getName = getName.Substring(0, 3);
                    }
                    else if (getA0101UnderOther == getA0102 && getName.Length > 30)
                    {
                        // Matches 姓名, an optional full-width colon, two or three Chinese
                        // characters, then 性别 with an optional colon and a gender character. The
                        // name is the text before 性别, with 姓名 and the colon removed. It stays
                        // empty when nothing matches.
                        Regex re = new Regex("姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");

                        Match ma = re.Match(getTxt);
                        System.Text.RegularExpressions.GroupCollection groups = ma.Groups;
                        getName = groups[0].Value;
                        if (getName.Trim() != "")
                        {
                            getName = getName.Substring(0, getName.IndexOf("性别")).Replace("姓名", "").Replace("：", "");

                        }
                    }
                }
                else
                {
                    {
                        // With no 姓名 label, the first three consecutive Chinese characters in the
                        // text count as the name. They are kept only if the subject line also
                        // contains them.
                        Regex re2 = new Regex("[\\u4e00-\\u9fa5]{3}");
                        Match ma2 = re2.Match(getTxt);
                        System.Text.RegularExpressions.GroupCollection groups2 = ma2.Groups;
                        string strGetName2 = groups2[0].Value;
                        if (strGetName2.Trim() != "")
                        {
                            getName = strGetName2;
                            if (getSubject.IndexOf(getName) < 0)
                            {
                                getName = "";
                            }
                        }
                    }
                    if (getName == "")
                    {

                        // Next, tries a pattern of two or three Chinese characters followed by a
                        // bracketed gender and two-digit age ending in 岁, such as "（男/28岁）". It
                        // keeps what precedes the opening bracket, full-width or ASCII.
                        Regex re2 = new Regex("[\\u4e00-\\u9fa5]{2,3}[\\(（]{1}[男女]{1}[/,]{0,1}[0-9]{2}岁[\\)）]{1}");
                        Match ma2 = re2.Match(getTxt);
                        System.Text.RegularExpressions.GroupCollection groups2 = ma2.Groups;
                        getName = groups2[0].Value;
                        if (getName.Trim() != "")
                        {
                            if (getName.IndexOf("（") > 0)
                            {
                                getName = getName.Substring(0, getName.IndexOf("（"));
                            }
                            else if (getName.IndexOf("(") > 0)
                            {
                                getName = getName.Substring(0, getName.IndexOf("("));
                            }
                        }

                    }

                }
                // If the name is still empty, three more layouts are tried in turn: the name
                // before 工作经验|gender|, before 应届毕业生|gender|, or before 匹配度：. Each candidate is
                // tried as its first three characters, then characters two and three, then the
                // first two. The first one contained in the subject is kept, falling back to the
                // first three.
                if (getName.Trim() == "")
                {
                    Regex re2 = new Regex("[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                    Match ma2 = re2.Match(getTxt);
                    System.Text.RegularExpressions.GroupCollection groups2 = ma2.Groups;
                    string strName3 = groups2[0].Value;
                    if (strName3.Trim() != "" && strName3.Length > 5)
                    {
                        getName = strName3.Substring(0, 3);
                        if (getSubject.IndexOf(getName) < 0)
                        {
                            getName = strName3.Substring(1, 2);
                            if (getSubject.IndexOf(getName) < 0)
                            {
                                getName = strName3.Substring(0, 2);
                                if (getSubject.IndexOf(getName) < 0)
                                {
                                    getName = strName3.Substring(0, 3);
                                }
                            }
                        }
                    }
                    else
                    {
                        Regex re3 = new Regex("[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                        Match ma3 = re3.Match(getTxt);
                        System.Text.RegularExpressions.GroupCollection groups3 = ma3.Groups;
                        string strName4 = groups3[0].Value;
                        if (strName4.Trim() != "" && strName4.Length > 5)
                        {
                            getName = strName4.Substring(0, 3);
                            if (getSubject.IndexOf(getName) < 0)
                            {
                                getName = strName4.Substring(1, 2);
                                if (getSubject.IndexOf(getName) < 0)
                                {
                                    getName = strName4.Substring(0, 2);
                                    if (getSubject.IndexOf(getName) < 0)
                                    {
                                        getName = strName4.Substring(0, 3);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The 匹配度 layout tries only the first three and then the first two
                            // characters before falling back to three.
                            Regex re4 = new Regex("[\\u4e00-\\u9fa5]{2,3}匹配度：");
                            Match ma4 = re4.Match(getTxt);
                            System.Text.RegularExpressions.GroupCollection groups4 = ma4.Groups;
                            string strName5 = groups4[0].Value;
                            if (strName5.Trim() != "" && strName5.Length > 5)
                            {
                                getName = strName5.Substring(0, 3);
                                if (getSubject.IndexOf(getName) < 0)
                                {
                                    getName = strName5.Substring(0, 2);
                                    if (getSubject.IndexOf(getName) < 0)
                                    {
                                        getName = strName5.Substring(0, 3);
                                    }
                                }
                            }
                        }

                    }
                }

                // Last resort is the subject line. It tries a character from the pattern's fixed
                // leading set followed by two Chinese characters, then by one. Failing that, the
                // whole subject is used with document extensions removed, but only when it is
                // shorter than 80 characters.
                if (getName.Trim() == "")
                {
                    Regex re3 = new Regex("[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\\u4e00-\\u9fa5]{2}");
                    Match ma3 = re3.Match(getSubject);
                    System.Text.RegularExpressions.GroupCollection groups3 = ma3.Groups;
                    getName = groups3[0].Value;
                    if (getName.Trim() == "")
                    {
                        re3 = new Regex("[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\\u4e00-\\u9fa5]{1}");
                        ma3 = re3.Match(getSubject);
                        groups3 = ma3.Groups;
                        getName = groups3[0].Value;
                    }
                    if (getName.Trim() == "" && getSubject.Length < 80)
                    {
                        // ".docx" is replaced before ".doc"; in the reverse order, ".docx" would
                        // leave a stray "x" behind.
                        getName = getSubject.Replace(".docx", "").Replace(".html", "").Replace(".html", "").Replace(".doc", "");
                    }
                }
                // Pipes are removed because several of the layouts above use "|" as a separator
                // next to the name.
                getName = getName.Replace("|", "");
                // getBirth stays empty and is inserted as A0125. getBirthBefore holds the birth
                // value that goes to A0103 and to the name-gender-birth duplicate check.
                string getBirth = "";
                string getBirthBefore = "";
                //查找生日
                if (getA0107BeforeIndex > 0) //出生日期
                {
                    // Birth is read after the first of 出生日期, 出生年月, 出身年月 or 生日： found after
                    // position 0, up to the nearest later label. The span guard fails when no
                    // later label exists, leaving the value empty.
                    int getBirthIndex = 1000000;
                    foreach (FlagItem fileBirthIndex in arrKeyWord)
                    {
                        if (fileBirthIndex.Index > getA0107BeforeIndex && fileBirthIndex.Index < getBirthIndex)
                        {
                            getBirthIndex = fileBirthIndex.Index;
                        }
                    }
                    if (getTxt.Length > getBirthIndex - getA0107BeforeIndex - getA0107Before.Length)
                    {
                        getBirthBefore = (getTxt.Substring(getA0107BeforeIndex + getA0107Before.Length, getBirthIndex - getA0107BeforeIndex - getA0107Before.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (getA0107_BeforeIndex > 0)
                {
                    int getBirthIndex = 1000000;
                    foreach (FlagItem fileBirthIndex in arrKeyWord)
                    {
                        if (fileBirthIndex.Index > getA0107_BeforeIndex && fileBirthIndex.Index < getBirthIndex)
                        {
                            getBirthIndex = fileBirthIndex.Index;
                        }
                    }
                    if (getTxt.Length > getBirthIndex - getA0107_BeforeIndex - getA0107_Before.Length)
                    {
                        getBirthBefore = (getTxt.Substring(getA0107_BeforeIndex + getA0107_Before.Length, getBirthIndex - getA0107_BeforeIndex - getA0107_Before.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (getA0107_3BeforeIndex > 0)
                {
                    int getBirthIndex = 1000000;
                    foreach (FlagItem fileBirthIndex in arrKeyWord)
                    {
                        if (fileBirthIndex.Index > getA0107_3BeforeIndex && fileBirthIndex.Index < getBirthIndex)
                        {
                            getBirthIndex = fileBirthIndex.Index;
                        }
                    }
                    if (getTxt.Length > getBirthIndex - getA0107_3BeforeIndex - getA0107_3Before.Length)
                    {
                        getBirthBefore = (getTxt.Substring(getA0107_3BeforeIndex + getA0107_3Before.Length, getBirthIndex - getA0107_3BeforeIndex - getA0107_3Before.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (anothergetA0107Index > 0)
                {
                    int getBirthIndex = 1000000;
                    foreach (FlagItem fileBirthIndex in arrKeyWord)
                    {
                        if (fileBirthIndex.Index > anothergetA0107Index && fileBirthIndex.Index < getBirthIndex)
                        {
                            getBirthIndex = fileBirthIndex.Index;
                        }
                    }
                    if (getTxt.Length > getBirthIndex - anothergetA0107Index - anothergetA0107.Length)
                    {
                        getBirthBefore = (getTxt.Substring(anothergetA0107Index + anothergetA0107.Length, getBirthIndex - anothergetA0107Index - anothergetA0107.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (getA0104Index > 0)
                {
                    // With only an age label, "年龄28" or "年龄：28" yields just the last two digits.
                    // A0103 then holds an age rather than a date.
                    Regex re5 = new Regex("年龄[：:]{0,1}[0-9]{2}");
                    Match ma = re5.Match(getTxt);
                    System.Text.RegularExpressions.GroupCollection groups = ma.Groups;
                    getBirthBefore = groups[0].Value;
                    if (getBirthBefore.Trim() != "")
                    {
                        getBirthBefore = getBirthBefore.Substring(getBirthBefore.Length - 2, 2);
                    }
                }
                else
                {
                    // With none of these labels, GetBaseInfo.getBirthForOther is given the whole
                    // text.
                    getBirthBefore = getBase.getBirthForOther(getTxt);
                }
                // Caps the birth value at 12 characters, which also limits what the duplicate
                // query compares.
                if (getBirthBefore.Length > 12)
                {
                    getBirthBefore = getBirthBefore.Substring(0, 12);
                }

                // The phone is sought first in the text from the name label onward, then with
                // GetphoneZhaoPin1 and Getphone51job over the whole text. The first non-blank
                // result is kept.
                string getTelInFiveOne = "";
                if (getA0101Index > 0)
                {
                    getTelInFiveOne = Getphone51job(getTxt.Substring(getA0101Index, getTxt.Length - getA0101Index));
                }
                if (getTelInFiveOne.Trim() == "")
                {
                    getTelInFiveOne = GetphoneZhaoPin1(getTxt);
                    if (getTelInFiveOne.Trim() == "")
                    {
                        getTelInFiveOne = Getphone51job(getTxt);
                    }
                }

                // When a name label exists, the email search ignores all text before it.
                string getEmailInFiveOne = "";
                if (getA0101Index > 0)
                {
                    getEmailInFiveOne = getBase.getEmail(getTxt.Substring(getA0101Index, getTxt.Length - getA0101Index));
                }
                else
                {
                    getEmailInFiveOne = getBase.getEmail(getTxt);
                }
                if (getEmailInFiveOne != "")
                {
                    getEmailInFiveOne = (getEmailInFiveOne.ToLower()).Replace(".comm", ".com");
                    if (getEmailInFiveOne.IndexOf("电子邮件") >= 0)
                    {
                        int getEMail_4 = getEmailInFiveOne.IndexOf("电子邮件");
                        getEmailInFiveOne = getEmailInFiveOne.Substring(getEMail_4 + 4, getEmailInFiveOne.Length - getEMail_4 - 4);
                    }
                    else if (getEmailInFiveOne.IndexOf("邮箱") >= 0)
                    {
                        int getEMail_4 = getEmailInFiveOne.IndexOf("邮箱");
                        getEmailInFiveOne = getEmailInFiveOne.Substring(getEMail_4 + 2, getEmailInFiveOne.Length - getEMail_4 - 2);
                    }
                    else if (getEmailInFiveOne.IndexOf("e-mail") >= 0)
                    {
                        int getEMail_4 = getEmailInFiveOne.IndexOf("e-mail");
                        getEmailInFiveOne = getEmailInFiveOne.Substring(getEMail_4 + 6, getEmailInFiveOne.Length - getEMail_4 - 6);
                    }
                    if (getEmailInFiveOne.Length > 100)
                    {
                        getEmailInFiveOne = getEmailInFiveOne.Substring(0, 100);
                    }
                }

                // Duplicate detection runs exactly one branch of the following chain, chosen by
                // which values were found. A match against an active row (active equal to 1 or
                // null) ends the method with SameResume set.
                TDataAccess getAccess = new TDataAccess();
                //验证重复
                if (getEmailInFiveOne.Trim() != "" && getA0101Index > 0)
                {
                    // When a name label was found, the email alone decides, since the email was
                    // read from the text after that label.
                    string selSameInfo = "";
                    selSameInfo = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + getEmailInFiveOne.Replace("'", "''") + "'";
                    object getObject = getAccess.ExecuteScalar(selSameInfo);
                    if (getObject != null)
                    {
                        this.SameResume = true;
                        // The ID is parsed from the scalar result. Returning true here writes
                        // nothing; SameResume and SameResumeID carry the match.
                        this.SameResumeID = int.Parse(getObject.ToString());
                        return true;
                    }

                }
                else if (getEmailInFiveOne.Trim() != "" && (getEmailInFiveOne.IndexOf("163.") > 0 || getEmailInFiveOne.IndexOf("126.") > 0 || getEmailInFiveOne.IndexOf("hotmail.") > 0 || getEmailInFiveOne.IndexOf("yahoo.") > 0 || getEmailInFiveOne.IndexOf("qq.com") > 0 || getEmailInFiveOne.IndexOf("sina.") > 0 || getEmailInFiveOne.IndexOf("sohu.") > 0 || getEmailInFiveOne.IndexOf("gmail.") > 0))
                {
                    // Without a name label, the email alone still decides when the address
                    // contains one of the listed public mail domains.
                    string selSameInfo_3 = "";
                    selSameInfo_3 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + getEmailInFiveOne.Replace("'", "''") + "'";
                    object getObject_3 = getAccess.ExecuteScalar(selSameInfo_3);
                    if (getObject_3 != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(getObject_3.ToString());
                        return true;
                    }
                }
                else if (getName.Trim() != "" && getA0101_1.Trim() != "" && getBirthBefore.Trim() != "")
                {
                    // Otherwise, name, gender and birth must all be present and must match A0101,
                    // A0102 and A0103 together.
                    string selSameInfo_2 = "";
                    selSameInfo_2 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + EscapeSqlText(getName) + "' and A0102='" + getA0101_1 + "' and A0103='" + EscapeSqlText(getBirthBefore) + "'";
                    object getObject_2 = getAccess.ExecuteScalar(selSameInfo_2);
                    if (getObject_2 != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(getObject_2.ToString());
                        return true;
                    }

                }
                else if (getEmailInFiveOne.Trim() != "" && getTelInFiveOne.Trim() != "")
                {
                    // Email plus phone is reached only when an email exists but neither email
                    // branch applied and name, gender or birth is missing.
                    string selSameInfo_1 = "";
                    selSameInfo_1 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + getEmailInFiveOne.Replace("'", "''") + "' and A0118='" + EscapeSqlText(getTelInFiveOne.Trim()) + "'";
                    object getObject_1 = getAccess.ExecuteScalar(selSameInfo_1);
                    if (getObject_1 != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(getObject_1.ToString());
                        return true;
                    }
                }
                else
                {
                    // The final fallback keys on the exact subject line, narrowed by name, gender
                    // and phone where those are non-empty. With all three empty, any active row
                    // with the same subject counts as a duplicate.
                    TDataAccess tdata = new TDataAccess();
                    string getAheadAccessID = "";
                    getAheadAccessID = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + getSubject.Replace("'", "''") + "' ";
                    if (getName != "") getAheadAccessID += " and A0101='" + EscapeSqlText(getName) + "'";
                    if (getA0101_1 != "") getAheadAccessID += " and A0102='" + getA0101_1 + "'";
                    if (getTelInFiveOne != "") getAheadAccessID += " and A0118='" + EscapeSqlText(getTelInFiveOne) + "'";
                    object getObjects = tdata.ExecuteScalar(getAheadAccessID);



                    if (getObjects != null)
                    {
                        this.SameResumeID = int.Parse(getObjects.ToString());
                        this.SameResume = true;
                        return true;
                    }

                }


                // Whatever branch ran above, an 11-character phone that matches A0118 of any
                // active row also counts as a duplicate.
                if (getTelInFiveOne.Trim() != "" && getTelInFiveOne.Trim().Length == 11)
                {
                    string getSelsSameInfo_ = "";
                    getSelsSameInfo_ = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + EscapeSqlText(getTelInFiveOne.Trim()) + "'";
                    object getSelsSameInfo___ = getAccess.ExecuteScalar(getSelsSameInfo_);
                    if (getSelsSameInfo___ != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(getSelsSameInfo___.ToString());
                        return true;
                    }
                }


                // Marital status is stored later in A0105. 未婚 wins when both terms appear, and a
                // hit at position 0 is ignored.
                string getA0113 = "";
                if (getTxt.IndexOf("未婚") > 0)
                {
                    getA0113 = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    getA0113 = "已婚";
                }

                string getA0083 = "";
                // Residence runs from 居住地 to the nearest later label other than 地址. The exclusion
                // keeps an 地址 that continues the same wording, as in 居住地址, from ending the value
                // before it starts. The span must be positive and shorter than the text.
                if (getA0107Index > 0)//居住地
                {
                    int getA0128_2 = 1000000;
                    foreach (FlagItem fileIndex in arrKeyWord)
                    {
                        if (fileIndex.Index > getA0107Index && fileIndex.Index < getA0128_2 && fileIndex.Value != getF15)
                        {
                            getA0128_2 = fileIndex.Index;
                        }
                    }
                    if (getTxt.Length > getA0128_2 - getA0107Index - getA0107.Length && getA0128_2 - getA0107Index - getA0107.Length > 0)
                    {
                        getA0083 = (getTxt.Substring(getA0107Index + getA0107.Length, getA0128_2 - getA0107Index - getA0107.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (getF15BeforeIndex > 0) //现住址
                {
                    int getA0128_2 = 1000000;
                    foreach (FlagItem fileIndex in arrKeyWord)
                    {
                        if (fileIndex.Index > getF15BeforeIndex && fileIndex.Index < getA0128_2)
                        {
                            getA0128_2 = fileIndex.Index;
                        }
                    }
                    if (getTxt.Length > getA0128_2 - getF15BeforeIndex - getF15Before.Length && getA0128_2 - getF15BeforeIndex - getF15Before.Length > 0)
                    {
                        getA0083 = (getTxt.Substring(getF15BeforeIndex + getF15Before.Length, getA0128_2 - getF15BeforeIndex - getF15Before.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                // A residence longer than 50 characters is cut to its first two characters. The
                // result is stored in A0112.
                if (getA0083.Length > 50)
                {
                    getA0083 = getA0083.Substring(0, 2);
                }


                // Work years come first from GetnianxianJob. If that is blank, the text after the
                // 工作年限 label up to the next label is used, cut to 49 characters when longer than
                // 50. The label path needs a later label to exist.
                string getA0134_2 = "";
                getA0134_2 = GetnianxianJob(getTxt);
                if (getA0134_2.Trim() == "" && getA0153Index > 0)
                {
                    int getsub_2 = 1000000;//工作年限结束位置
                    foreach (FlagItem fileIndex in arrKeyWord)
                    {
                        if (fileIndex.Index > getA0153Index && fileIndex.Index < getsub_2)
                        {
                            getsub_2 = fileIndex.Index;
                        }
                    }
                    if (getsub_2 != 1000000)
                    {
                        getA0134_2 = (getTxt.Substring(getA0153Index + getA0153.Length, getsub_2 - getA0153Index - getA0153.Length)).Replace("：", "").Replace(":", "");
                        if (getA0134_2.Length > 50)
                        {
                            getA0134_2 = getA0134_2.Substring(0, 49);
                        }
                    }
                }


                // Next, a fixed list of phrases is tried in order, and the first found after
                // position 0 wins. Order matters because the search matches substrings: 一年以上 and
                // 一年半 come before 一年, so text containing 一年半 yields 一年半 rather than 一年.
                if (getA0134_2.Trim() == "")
                {
                    string arrGetNianXian = "在读学生";
                    string arrGetNianXian_2 = "应届毕业生";
                    string arrGetNianXian_3 = "一年以上";
                    string arrGetNianXian_4 = "二年以上";
                    string arrGetNianXian_5 = "三年以上";
                    string arrGetNianXian_6 = "五年以上";
                    string arrGetNianXian_7 = "八年以上";
                    string arrGetNianXian_8 = "十年以上";
                    string arrGetNianXian_9 = "一年半";
                    string arrGetNianXian_10 = "一年";
                    string arrGetNianXian_11 = "二年半";
                    string arrGetNianXian_12 = "二年";
                    string arrGetNianXian_13 = "三年半";
                    string arrGetNianXian_14 = "三年";
                    string arrGetNianXian_15 = "四年半";
                    string arrGetNianXian_16 = "四年";
                    string arrGetNianXian_17 = "五年半";
                    string arrGetNianXian_18 = "五年";
                    string arrGetNianXian_19 = "半年";
                    string arrGetNianXian_20 = "1年以上";
                    string arrGetNianXian_21 = "2年以上";
                    string arrGetNianXian_22 = "3年以上";
                    string[] arrGetNianXianString = new string[22] { arrGetNianXian, arrGetNianXian_2, arrGetNianXian_3, arrGetNianXian_4, arrGetNianXian_5
                    ,arrGetNianXian_6
                    ,arrGetNianXian_7
                    ,arrGetNianXian_8
                    ,arrGetNianXian_9
                    ,arrGetNianXian_10
                    ,arrGetNianXian_11
                    ,arrGetNianXian_12
                    ,arrGetNianXian_13
                    ,arrGetNianXian_14
                    ,arrGetNianXian_15
                    ,arrGetNianXian_16
                    ,arrGetNianXian_17
                    ,arrGetNianXian_18
                    ,arrGetNianXian_19
                    ,arrGetNianXian_20
                    ,arrGetNianXian_21
                    ,arrGetNianXian_22
                    };
                    for (int useString = 0; useString < arrGetNianXianString.Length; useString++)
                    {
                        if (getBase.GetMatchIndex(arrGetNianXianString[useString].ToString(), getTxt) > 0)
                        {
                            getA0134_2 = (arrGetNianXianString[useString]).Trim().ToString();
                            break;
                        }
                    }


                }
                // Current annual salary runs from 目前年薪 to the next label, capped at 50 characters.
                // With no later label the span check fails and the value stays empty. It is stored
                // in A0109.
                string getA0155_b = "";//目前年薪
                if (getA0155Index > 0)
                {
                    int getIndex5 = 1000000;//目前年薪
                    foreach (FlagItem fileIndex in arrKeyWord)
                    {
                        if (fileIndex.Index > getA0155Index && fileIndex.Index < getIndex5)
                        {
                            getIndex5 = fileIndex.Index;
                        }
                    }
                    if ((getIndex5 - getA0155Index - getA0155.Length) < getTxt.Length)
                    {
                        getA0155_b = (getTxt.Substring(getA0155Index + getA0155.Length, getIndex5 - getA0155Index - getA0155.Length)).Replace("：", "").Replace(":", "");
                        if (getA0155_b.Length > 50)
                        {
                            getA0155_b = getA0155_b.Substring(0, 50);
                        }
                    }

                }

                // The education section is read from 教育背景, else 教育经历, else 教育培训. 专业, and for 教育背景
                // also 毕业院校, are not treated as end points, so they stay inside the section. With
                // no later label the rest of the text is taken, quote-doubled and capped at 400
                // characters.
                string getZYCJ_sub = "";//教育背景
                if (getF3Index > 0)
                {
                    int getYXYX_NY_1 = 1000000;
                    foreach (FlagItem fileIndex in arrKeyWord)
                    {
                        if (fileIndex.Index > getF3Index && fileIndex.Index < getYXYX_NY_1 && fileIndex.Value != getF25Before && fileIndex.Value != getF1)
                        {
                            getYXYX_NY_1 = fileIndex.Index;
                        }
                    }
                    if ((getYXYX_NY_1 - getF3Index - getF3.Length) < getTxt.Length)
                    {
                        getZYCJ_sub = (getTxt.Substring(getF3Index + getF3.Length, getYXYX_NY_1 - getF3Index - getF3.Length)).Replace("：", "").Replace(":", "");
                    }
                    else if (getYXYX_NY_1 == 1000000)
                    {
                        getZYCJ_sub = (getTxt.Substring(getF3Index + getF3.Length, getTxt.Length - getF3Index - getF3.Length)).Replace("'", "''");
                        if (getZYCJ_sub.Length > 400)
                        {
                            getZYCJ_sub = getZYCJ_sub.Substring(0, 400);
                        }
                    }
                }
                else if (getF23Index > 0)
                {
                    int getYXYX_NY_1 = 1000000;
                    foreach (FlagItem fileIndex in arrKeyWord)
                    {
                        if (fileIndex.Index > getF23Index && fileIndex.Index < getYXYX_NY_1 && fileIndex.Value != getF25Before)
                        {
                            getYXYX_NY_1 = fileIndex.Index;
                        }
                    }
                    if ((getYXYX_NY_1 - getF23Index - getF23.Length) < getTxt.Length)
                    {
                        getZYCJ_sub = (getTxt.Substring(getF23Index + getF23.Length, getYXYX_NY_1 - getF23Index - getF23.Length)).Replace("：", "").Replace(":", "");
                    }
                    else if (getYXYX_NY_1 == 1000000)
                    {
                        getZYCJ_sub = (getTxt.Substring(getF23Index + getF23.Length, getTxt.Length - getF23Index - getF23.Length)).Replace("'", "''");
                        if (getZYCJ_sub.Length > 400)
                        {
                            getZYCJ_sub = getZYCJ_sub.Substring(0, 400);
                        }
                    }
                }
                else if (getf47Index > 0)
                {
                    int getYXYX_NY_1 = 1000000;
                    foreach (FlagItem fileIndex in arrKeyWord)
                    {
                        if (fileIndex.Index > getf47Index && fileIndex.Index < getYXYX_NY_1 && fileIndex.Value != getF25Before)
                        {
                            getYXYX_NY_1 = fileIndex.Index;
                        }
                    }
                    if ((getYXYX_NY_1 - getf47Index - getf47.Length) < getTxt.Length)
                    {
                        getZYCJ_sub = (getTxt.Substring(getf47Index + getf47.Length, getYXYX_NY_1 - getf47Index - getf47.Length)).Replace("：", "").Replace(":", "");
                    }
                    else if (getYXYX_NY_1 == 1000000)
                    {
                        getZYCJ_sub = (getTxt.Substring(getf47Index + getf47.Length, getTxt.Length - getf47Index - getf47.Length)).Replace("'", "''");
                        if (getZYCJ_sub.Length > 400)
                        {
                            getZYCJ_sub = getZYCJ_sub.Substring(0, 400);
                        }
                    }
                }
                // Quotes are doubled because this text is concatenated directly into the UPDATE
                // statement as A0110 after the insert.
                getZYCJ_sub = getZYCJ_sub.Replace("'", "''");
                // Degree comes from getXueLiWgx2 on the education section, then on the whole text.
                // An empty or 未填写 result falls back to the text after 学历以及专业 or 学历. A fallback
                // longer than 20 characters is discarded. The result is stored in A0124.
                string getF23_7 = "";
                if (getZYCJ_sub != "")
                {
                    getF23_7 = getBase.getXueLiWgx2(getZYCJ_sub);
                }
                if (getF23_7 == "" || getF23_7 == "未填写")
                {
                    getF23_7 = getBase.getXueLiWgx2(getTxt);
                }
                if (getF23_7 == "" || getF23_7 == "未填写")
                {
                    if (getRemark0101Index > 0)
                    {
                        int getA0129_1 = 1000000;//
                        foreach (FlagItem fileIndex in arrKeyWord)
                        {
                            if (fileIndex.Index > getRemark0101Index && fileIndex.Index < getA0129_1 && fileIndex.Value != getF25Before)
                            {
                                getA0129_1 = fileIndex.Index;
                            }
                        }
                        if (getA0129_1 != 1000000)
                        {
                            getF23_7 = (getTxt.Substring(getRemark0101Index + getRemark0101.Length, getA0129_1 - getRemark0101Index - getRemark0101.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (getF4Index > 0)
                    {
                        int getA0129_1 = 1000000;//
                        foreach (FlagItem fileIndex in arrKeyWord)
                        {
                            if (fileIndex.Index > getF4Index && fileIndex.Index < getA0129_1)
                            {
                                getA0129_1 = fileIndex.Index;
                            }
                        }
                        if ((getA0129_1 - getF4Index - getF4.Length) < getTxt.Length)
                        {
                            getF23_7 = (getTxt.Substring(getF4Index + getF4.Length, getA0129_1 - getF4Index - getF4.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (getF23_7.Length > 20)
                    {
                        getF23_7 = "";
                    }
                }
                // getF9_2 stays empty and is inserted as A0116.
                string getF9_2 = "";
                // A failure from here until the insert returns false through this block's catch.
                // Once the row exists, the inner handler further down takes over.
                try
                {
                    // getDateSS, the parse time, goes into A0117. getDateTime is reused below when
                    // the resume date is normalised.
                    DateTime getDateTime = DateTime.Now;
                    string getDateSS = getDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                    // When no phone was found yet, the 移动电话 value is read up to the next label
                    // other than bare 电话, whose match may sit inside a longer phone label. Without
                    // a later label, the rest of the text is taken and trimmed by the length rules
                    // below.
                    if (getA0108Index > 0 && getTelInFiveOne.Trim() == "")
                    {
                        int getIndex7 = 1000000;//第一个目标
                        foreach (FlagItem fileIndex in arrKeyWord)
                        {
                            if (fileIndex.Index > getA0108Index && fileIndex.Index < getIndex7 && fileIndex.Value != getA0118Under)
                            {
                                getIndex7 = fileIndex.Index;
                            }
                        }
                        if ((getIndex7 - getA0108Index - getA0108.Length) > 0 && (getIndex7 - getA0108Index - getA0108.Length) < getTxt.Length)
                        {
                            getTelInFiveOne = (getTxt.Substring(getA0108Index + getA0108.Length, getIndex7 - getA0108Index - getA0108.Length)).Replace("：", "").Replace(":", "");
                        }
                        else if (getIndex7 == 1000000)
                        {
                            getTelInFiveOne = (getTxt.Substring(getA0108Index + getA0108.Length, getTxt.Length - getA0108Index - getA0108.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    // Next, the 联系电话, 电话 and 手机 labels are tried in turn. Without a usable end
                    // label, only the next 8 characters are taken (11 after 手机), or fewer near the
                    // end of the text. So a trailing 手机 followed by an 11-digit number yields
                    // exactly that number.
                    if (getTelInFiveOne.Trim() == "")
                    {
                        if (getA0118Index > 0)
                        {
                            int getEndA0108 = 1000000;//
                            foreach (FlagItem fileIndex in arrKeyWord)
                            {
                                if (fileIndex.Index > getA0118Index && fileIndex.Index < getEndA0108 && fileIndex.Value != getA0118Under)
                                {
                                    getEndA0108 = fileIndex.Index;
                                }
                            }
                            // The end is unusable when no later label exists or the span exceeds
                            // the text length; the Math.Min cap then applies.
                            if (getEndA0108 == 1000000 || getEndA0108 - getA0118Index - getA0118.Length > getTxt.Length)
                            {
                                getTelInFiveOne = getTxt.Substring(getA0118Index + getA0118.Length, Math.Min(8, getTxt.Length - getA0118Index - getA0118.Length)).Replace("：", "").Replace(":", "");
                            }
                            else
                            {
                                getTelInFiveOne = getTxt.Substring(getA0118Index + getA0118.Length, getEndA0108 - getA0118Index - getA0118.Length).Replace("：", "").Replace(":", "");
                            }

                        }
                        else if (getA0118UnderIndex > 0)
                        {
                            int getEndA0108 = 1000000;//
                            foreach (FlagItem fileIndex in arrKeyWord)
                            {
                                if (fileIndex.Index > getA0118UnderIndex && fileIndex.Index < getEndA0108)
                                {
                                    getEndA0108 = fileIndex.Index;
                                }
                            }
                            if (getEndA0108 == 1000000 || getEndA0108 - getA0118UnderIndex - getA0118Under.Length > getTxt.Length)
                            {
                                getTelInFiveOne = getTxt.Substring(getA0118UnderIndex + getA0118Under.Length, Math.Min(8, getTxt.Length - getA0118UnderIndex - getA0118Under.Length)).Replace("：", "").Replace(":", "");
                            }
                            else
                            {
                                getTelInFiveOne = getTxt.Substring(getA0118UnderIndex + getA0118Under.Length, getEndA0108 - getA0118UnderIndex - getA0118Under.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                        else if (getF9_1Index > 0)
                        {
                            int getEndA0108 = 1000000;//
                            foreach (FlagItem fileIndex in arrKeyWord)
                            {
                                if (fileIndex.Index > getF9_1Index && fileIndex.Index < getEndA0108)
                                {
                                    getEndA0108 = fileIndex.Index;
                                }
                            }

                            if (getEndA0108 == 1000000 || getEndA0108 - getF9_1Index - getF9_1.Length > getTxt.Length)
                            {
                                getTelInFiveOne = getTxt.Substring(getF9_1Index + getF9_1.Length, Math.Min(11, getTxt.Length - getF9_1Index - getF9_1.Length)).Replace("：", "").Replace(":", "");
                            }
                            else
                            {
                                getTelInFiveOne = getTxt.Substring(getF9_1Index + getF9_1.Length, getEndA0108 - getF9_1Index - getF9_1.Length).Replace("：", "").Replace(":", "");
                            }

                        }
                    }

                    // Phone cleanup rules: a value over 20 characters starting with "1" keeps its
                    // first 11. A value over 20 otherwise is cleared. A shorter value loses every
                    // character outside 0x00–0xFF and every ASCII letter, so "13800000000（手机）"
                    // becomes "13800000000".
                    if (getTelInFiveOne.Length > 20 && getTelInFiveOne.Substring(0, 1) == "1")
                    {
                        getTelInFiveOne = getTelInFiveOne.Substring(0, 11);
                    }
                    else if (getTelInFiveOne.Length > 20)
                    {
                        getTelInFiveOne = "";
                    }
                    else
                    {
                        getTelInFiveOne = System.Text.RegularExpressions.Regex.Replace(getTelInFiveOne, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                    }
                    // Household registration is read from 户口所在地, then 户口 (only when it follows the
                    // name label), then 原籍, 籍贯 and 户籍. For 户口所在地 without a usable end, only four
                    // characters are taken. The result is stored in A0111.
                    string getA0111Value = "";
                    if (getA0109UnderIndex > 0)
                    {
                        int getA0117End = 1000000;//
                        foreach (FlagItem fileIndex in arrKeyWord)
                        {
                            if (fileIndex.Index > getA0109UnderIndex && fileIndex.Index < getA0117End)
                            {
                                getA0117End = fileIndex.Index;
                            }
                        }
                        // A negative span, which a label positioned just after this one can
                        // produce, also falls back to the four-character read.
                        if (getA0117End == 1000000 || getA0117End - getA0109UnderIndex - getA0109Under.Length > getTxt.Length || (getA0117End - getA0109UnderIndex - getA0109Under.Length) < 0)
                        {
                            getA0111Value = (getTxt.Substring(getA0109UnderIndex + getA0109Under.Length, Math.Min(4, getTxt.Length - getA0109UnderIndex - getA0109Under.Length))).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            getA0111Value = (getTxt.Substring(getA0109UnderIndex + getA0109Under.Length, getA0117End - getA0109UnderIndex - getA0109Under.Length)).Replace("：", "").Replace(":", "");
                        }

                    }
                    else if (getA0109Index > 0 && getA0109Index > getA0101Index)
                    {
                        int getA0117End = 1000000;//
                        foreach (FlagItem fileIndex in arrKeyWord)
                        {
                            if (fileIndex.Index > getA0109Index && fileIndex.Index < getA0117End)
                            {
                                getA0117End = fileIndex.Index;
                            }
                        }
                        if (getA0117End != 1000000)
                        {
                            getA0111Value = (getTxt.Substring(getA0109Index + getA0109.Length, getA0117End - getA0109Index - getA0109.Length)).Replace("：", "").Replace(":", "");
                        }

                    }
                    else if (getA0106Index > 0)
                    {
                        int getA0117End = 1000000;//
                        foreach (FlagItem fileIndex in arrKeyWord)
                        {
                            if (fileIndex.Index > getA0106Index && fileIndex.Index < getA0117End)
                            {
                                getA0117End = fileIndex.Index;
                            }
                        }
                        if (getA0117End != 1000000)
                        {
                            getA0111Value = (getTxt.Substring(getA0106Index + getA0106.Length, getA0117End - getA0106Index - getA0106.Length)).Replace("：", "").Replace(":", "");
                        }

                    }
                    else if (getA0106UnderIndex > 0)
                    {
                        int getA0117End = 1000000;//
                        foreach (FlagItem fileIndex in arrKeyWord)
                        {
                            if (fileIndex.Index > getA0106UnderIndex && fileIndex.Index < getA0117End)
                            {
                                getA0117End = fileIndex.Index;
                            }
                        }
                        if (getA0117End != 1000000)
                        {
                            getA0111Value = (getTxt.Substring(getA0106UnderIndex + getA0106Under.Length, getA0117End - getA0106UnderIndex - getA0106Under.Length)).Replace("：", "").Replace(":", "");
                        }

                    }
                    else if (getA0109_3UnderIndex > 0)
                    {
                        int getA0117End = 1000000;//
                        foreach (FlagItem fileIndex in arrKeyWord)
                        {
                            if (fileIndex.Index > getA0109_3UnderIndex && fileIndex.Index < getA0117End)
                            {
                                getA0117End = fileIndex.Index;
                            }
                        }
                        if (getA0117End != 1000000)
                        {
                            getA0111Value = (getTxt.Substring(getA0109_3UnderIndex + getA0109_3Under.Length, getA0117End - getA0109_3UnderIndex - getA0109_3Under.Length)).Replace("：", "").Replace(":", "");
                        }

                    }
                    // A registration value longer than 100 characters is cut to its first two
                    // characters.
                    if (getA0111Value.Length > 100)
                    {
                        getA0111Value = getA0111Value.Substring(0, 2);
                    }

                    // getStr holds the 14 values for columns A0101 through A0124 in the column
                    // list below. They are name, gender, birth, residence, current salary, an
                    // empty A0110, email, the empty getF9_2, parse time, phone, work years,
                    // registration, the empty getBirth and degree.
                    string getStr = "'" + getName.Replace("'", "''") + "','" + getA0101_1 + "','" + EscapeSqlText(getBirthBefore) + "','" + EscapeSqlText(getA0083) + "','" + EscapeSqlText(getA0155_b) + "'";
                    getStr = getStr + ",'','" + EscapeSqlText(getEmailInFiveOne) + "','" + getF9_2 + "','" + getDateSS + "','" + EscapeSqlText(getTelInFiveOne) + "'";
                    getStr = getStr + ",'" + EscapeSqlText(getA0134_2) + "','" + EscapeSqlText(getA0111Value) + "','" + getBirth + "','" + EscapeSqlText(getF23_7) + "'";

                    // getf22_2 is inserted empty into A0201. The UPDATE after insert replaces it
                    // with the start-of-work year.
                    string getf22_2 = "";
                    // 寻求职位 serves as an alternate label for the target function when 目标职能 is
                    // absent.
                    if (getA0125UnderIndex < 0)
                    {
                        getA0125UnderIndex = getBase.GetMatchIndex("寻求职位", getTxt);
                    }
                    // Desired industry, location, salary and function go to A0203, A0202, A0205
                    // and A0204. The alternate labels (目标地点, 期望工资, 目标职能) are read first. The
                    // primary labels are read only when the alternate was not found.
                    string getA0147Value = "";
                    string getA0126Value = "";
                    string getA0155Value = "";
                    string getA0125Value = "";
                    // The location is read only when a later label ends it.
                    if (getA0126UnderIndex > 0)
                    {
                        int getEndIndex = 1000000;
                        foreach (FlagItem fileIndex in arrKeyWord)
                        {
                            if (fileIndex.Index > getA0126UnderIndex && fileIndex.Index < getEndIndex)
                            {
                                getEndIndex = fileIndex.Index;
                            }
                        }
                        if (getEndIndex != 1000000)
                        {
                            getA0126Value = (getTxt.Substring(getA0126UnderIndex + getA0126Under.Length, getEndIndex - getA0126UnderIndex - getA0126Under.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    // Salary is read from 期望工资, else from 期望月薪：, and capped at 20 characters.
                    if (getA0155UnderIndex > 0)
                    {
                        int getEndIndex = 1000000;
                        foreach (FlagItem fileIndex in arrKeyWord)
                        {
                            if (fileIndex.Index > getA0155UnderIndex && fileIndex.Index < getEndIndex)
                            {
                                getEndIndex = fileIndex.Index;
                            }
                        }
                        if (getEndIndex != 1000000)
                        {
                            getA0155Value = (getTxt.Substring(getA0155UnderIndex + getA0155Under.Length, getEndIndex - getA0155UnderIndex - getA0155Under.Length)).Replace("：", "").Replace(":", "");
                        }
                        if (getA0155Value.Length > 20)
                        {
                            getA0155Value = getA0155Value.Substring(0, 20);
                        }
                    }
                    else if (anothergetA0155_1Index > 0)
                    {
                        int getEndIndex = 1000000;
                        foreach (FlagItem fileIndex in arrKeyWord)
                        {
                            if (fileIndex.Index > anothergetA0155_1Index && fileIndex.Index < getEndIndex)
                            {
                                getEndIndex = fileIndex.Index;
                            }
                        }
                        if (getEndIndex != 1000000)
                        {
                            getA0155Value = (getTxt.Substring(anothergetA0155_1Index + anothergetA0155_1.Length, getEndIndex - anothergetA0155_1Index - anothergetA0155_1.Length)).Replace("：", "").Replace(":", "");
                        }
                        if (getA0155Value.Length > 20)
                        {
                            getA0155Value = getA0155Value.Substring(0, 20);
                        }
                    }
                    // The target function needs a positive span shorter than the text.
                    if (getA0125UnderIndex > 0)
                    {
                        int getEndIndex = 1000000;
                        foreach (FlagItem fileIndex in arrKeyWord)
                        {
                            if (fileIndex.Index > getA0125UnderIndex && fileIndex.Index < getEndIndex)
                            {
                                getEndIndex = fileIndex.Index;
                            }
                        }
                        if (getEndIndex - getA0125UnderIndex - getA0125Under.Length > 0 && getEndIndex - getA0125UnderIndex - getA0125Under.Length < getTxt.Length)
                        {
                            getA0125Value = (getTxt.Substring(getA0125UnderIndex + getA0125Under.Length, getEndIndex - getA0125UnderIndex - getA0125Under.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    // Industry is read from 期望行业 only, and only when 希望行业 was not found. It is
                    // capped at 500 characters.
                    if (getA0147UnderIndex < 0 && getA0147Index > 0)
                    {
                        int getEndIndex = 1000000;
                        foreach (FlagItem fileIndex in arrKeyWord)
                        {
                            if (fileIndex.Index > getA0147Index && fileIndex.Index < getEndIndex)
                            {
                                getEndIndex = fileIndex.Index;
                            }
                        }
                        if (getEndIndex != 1000000 && getEndIndex - getA0147Index - getA0147.Length > 0)
                        {
                            getA0147Value = (getTxt.Substring(getA0147Index + getA0147.Length, getEndIndex - getA0147Index - getA0147.Length)).Replace("：", "").Replace(":", "");
                            if (getA0147Value.Length > 500)
                            {
                                getA0147Value = getA0147Value.Substring(0, 500);
                            }
                        }
                    }
                    if (getA0147Value.Length > 500)
                    {
                        getA0147Value = getA0147Value.Substring(0, 300);
                    }
                    if (getA0126UnderIndex < 0 && getA0126Index > 0)
                    {
                        int getEndIndex = 1000000;
                        foreach (FlagItem fileIndex in arrKeyWord)
                        {
                            if (fileIndex.Index > getA0126Index && fileIndex.Index < getEndIndex)
                            {
                                getEndIndex = fileIndex.Index;
                            }
                        }
                        if (getEndIndex != 1000000 && getEndIndex - getA0126Index - getA0126.Length > 0)
                        {
                            getA0126Value = (getTxt.Substring(getA0126Index + getA0126.Length, getEndIndex - getA0126Index - getA0126.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    // A location longer than 90 characters is cut to its first two characters.
                    if (getA0126Value.Length > 90)
                    {
                        getA0126Value = getA0126Value.Substring(0, 2);
                    }
                    if (getA0125UnderIndex < 0 && getA0125Index > 0)
                    {
                        int getEndIndex = 1000000;
                        foreach (FlagItem fileIndex in arrKeyWord)
                        {
                            if (fileIndex.Index > getA0125Index && fileIndex.Index < getEndIndex)
                            {
                                getEndIndex = fileIndex.Index;
                            }
                        }
                        if (getEndIndex != 1000000 && getEndIndex - getA0125Index - getA0125.Length > 0)
                        {
                            getA0125Value = (getTxt.Substring(getA0125Index + getA0125.Length, getEndIndex - getA0125Index - getA0125.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (getA0125Value.Length > 100)
                    {
                        getA0125Value = getA0125Value.Substring(0, 100);
                    }
                    // Quotes are doubled here because A0204 is concatenated below without
                    // EscapeSqlText.
                    getA0125Value = getA0125Value.Replace("'", "''");
                    string getCompanyValue = "";
                    // The company name is read from 公司： to the next label and capped at 99
                    // characters. Only the full-width colon is removed. Its quotes are doubled at
                    // the insert, and it is stored in F4.
                    if (anothergetRemark0101Index > 0)
                    {
                        int getEndIndex = 1000000;
                        foreach (FlagItem fileIndex in arrKeyWord)
                        {
                            if (fileIndex.Index > anothergetRemark0101Index && fileIndex.Index < getEndIndex)
                            {
                                getEndIndex = fileIndex.Index;
                            }
                        }
                        if (getEndIndex != 1000000 && getEndIndex - anothergetRemark0101Index - anothergetRemark0101.Length > 0)
                        {
                            getCompanyValue = getTxt.Substring(anothergetRemark0101Index + anothergetRemark0101.Length, getEndIndex - anothergetRemark0101Index - anothergetRemark0101.Length).Replace("：", "");
                            if (getCompanyValue.Length > 99)
                            {
                                getCompanyValue = getCompanyValue.Substring(0, 99);
                            }
                        }
                    }
                    string getPositionValue = "";
                    // The position is read from 职位： to the next label and capped at 140
                    // characters. It is stored in A0206.
                    if (anothergetA0126Index > 0)
                    {
                        int getEndIndex = 1000000;
                        foreach (FlagItem fileIndex in arrKeyWord)
                        {
                            if (fileIndex.Index > anothergetA0126Index && fileIndex.Index < getEndIndex)
                            {
                                getEndIndex = fileIndex.Index;
                            }
                        }
                        if (getEndIndex != 1000000)
                        {
                            getPositionValue = getTxt.Substring(anothergetA0126Index + anothergetA0126.Length, getEndIndex - anothergetA0126Index - anothergetA0126.Length).Replace("：", "");
                            if (getPositionValue.Length > 140)
                            {
                                getPositionValue = getPositionValue.Substring(0, 140);
                            }
                        }
                    }

                    TDataAccess insertAccess = new TDataAccess();
                    // An empty getDate means the current time. Otherwise it is parsed with
                    // Convert.ToDateTime, so an unparsable date throws and the method returns
                    // false. Either way, it is reformatted as yyyy-MM-dd HH:mm:ss for RDate.
                    if (getDate == "")
                    {
                        getDateTime = DateTime.Now;
                        getDate = getDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        getDateTime = Convert.ToDateTime(getDate);
                        getDate = getDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    string getSelect = "";
                    string getInsert = "";
                    // The column list has 25 names: the five A02xx fields, the 14 columns of
                    // getStr, then CreUser, subject, RDate, A0105, F4 and A0206. getInsert must
                    // supply its values in exactly this order.
                    getSelect = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                    getSelect = getSelect + ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105,F4,A0206 ";

                    getInsert = "";

                    getInsert += "'" + getf22_2 + "','" + EscapeSqlText(getA0126Value) + "'";

                    getInsert += ",'" + EscapeSqlText(getA0147Value) + "','" + getA0125Value + "','" + EscapeSqlText(getA0155Value) + "'";

                    getInsert += "," + getStr + ",'" + EscapeSqlText(getUser) + "','" + getSubject.Replace("'", "''") + "','" + getDate + "','" + getA0113 + "','" + getCompanyValue.Replace("'", "''") + "','" + getPositionValue.Replace("'", "''") + "' ";
                    string insert = "";
                    insert = "insert into ZPResumeInfo(";
                    insert += getSelect;
                    insert += ")values(";
                    insert += getInsert;
                    insert += ")";
                    // The appended SELECT @@IDENTITY makes the scalar result the new row's
                    // identity value. The follow-up writes use it as the resume ID.
                    insert += "; select @@IDentity";

                    object getObject = insertAccess.ExecuteScalar(insert);
                    //增加二次添加的数据开始

                    if (getObject != null)
                    {
                        // Once the row exists, any failure in the follow-up writes still returns
                        // true. The row is then left without work history or the full-text record.
                        try
                        {
                            string getSqlUser = "";
                            int getA0140_2index = -1;
                            int getA0142_2index = -1;
                            int getA0184_2index = -1;
                            int getF16index = -1;
                            int getSkillsIndex = -1;
                            int getTrainingIndex = -1;
                            int getF6_2index = -1;
                            string getDelText = "";
                            getDelText = getTxt;
                            // The section headings are searched only now. They are appended to
                            // arrKeyWord so that they can end the work-history slice below.
                            getA0140_2index = getBase.GetMatchIndex(selfInfoModel, getDelText);
                            arrKeyWord.Add(new FlagItem(getA0140_2index, selfInfoModel));
                            getA0142_2index = getBase.GetMatchIndex(jobProjectModel, getDelText);
                            arrKeyWord.Add(new FlagItem(getA0142_2index, jobProjectModel));
                            getA0184_2index = getBase.GetMatchIndex(learnModel, getDelText);
                            // Without 教育经历, the heading 教育背景 is used. learnModel is reassigned so
                            // the list entry carries the text actually searched.
                            if (getA0184_2index<0)
                            {
                                learnModel="教育背景";
                                getA0184_2index = getBase.GetMatchIndex(learnModel, getDelText);
                                arrKeyWord.Add(new FlagItem(getA0184_2index, learnModel));


                            }
                            else
                            {
                                arrKeyWord.Add(new FlagItem(getA0184_2index, learnModel));
                            }
                            getF16index = getBase.GetMatchIndex(creditModel, getDelText);
                            arrKeyWord.Add(new FlagItem(getF16index, creditModel));
                            // 语言能力 is searched from the education heading onward when that heading
                            // exists, else from the alternative work-history start, else anywhere
                            // in the text.
                            if (getA0184_2index > 0)
                            {
                                getSkillsIndex = getDelText.IndexOf(languageModel, getA0184_2index);
                                arrKeyWord.Add(new FlagItem(getSkillsIndex, languageModel));
                            }
                            else if (strWorkCurrentOther > 0)
                            {
                                getSkillsIndex = getDelText.IndexOf(languageModel, strWorkCurrentOther);
                                arrKeyWord.Add(new FlagItem(getSkillsIndex, languageModel));
                            }
                            else
                            {
                                getSkillsIndex = getBase.GetMatchIndex(languageModel, getDelText);
                                arrKeyWord.Add(new FlagItem(getSkillsIndex, languageModel));

                            }
                            getF6_2index = getBase.GetMatchIndex(ITModel, getDelText);
                            arrKeyWord.Add(new FlagItem(getF6_2index, ITModel)); //IT技能
                            getTrainingIndex = getBase.GetMatchIndex(trainModel, getDelText);
                            arrKeyWord.Add(new FlagItem(getTrainingIndex, trainModel));

                            String getF22_1 = "";
                            string getF20_8 = "";
                            // A GetF2 result longer than 20 characters is cut to 8. The value is
                            // stored in F2.
                            getF20_8 = getBase.GetF2(getTxt);
                            if (getF20_8.Length > 20)
                            {
                                getF20_8 = getF20_8.Substring(0, 8);
                            }

                            // Work history runs from the heading to the nearest later label other
                            // than 居住地 and 专业. With no later label it runs to the end of the text,
                            // capped at 800 characters.
                            if (strWorkCurrent > 0)
                            {
                                int getF22_11 = 1000000;
                                foreach (FlagItem fileIndex in arrKeyWord)
                                {
                                    if (fileIndex.Index > strWorkCurrent && fileIndex.Index < getF22_11 && fileIndex.Value != getA0107 && fileIndex.Value != getF25Before)
                                    {
                                        getF22_11 = fileIndex.Index;
                                    }
                                }
                                // The slice is taken only when a later label exists and the span
                                // fits the text. Otherwise only the no-label branch can fill it.
                                if (getF22_11 != 1000000 && getF22_11 - strWorkCurrent - getA0134Under.Length < getDelText.Length)
                                {
                                    getF22_1 = (getDelText.Substring(strWorkCurrent + getA0134Under.Length, getF22_11 - strWorkCurrent - getA0134Under.Length)).Replace("'", "''");
                                }
                                else if (getF22_11 == 1000000)
                                {
                                    getF22_1 = (getDelText.Substring(strWorkCurrent + getA0134Under.Length, getDelText.Length - strWorkCurrent - getA0134Under.Length)).Replace("'", "''");
                                    if (getF22_1.Length > 800)
                                    {
                                        getF22_1 = getF22_1.Substring(0, 800);
                                    }
                                }

                            }
                            else if (strWorkCurrentOther > 0)
                            {
                                // The fallback uses the 工作经验 position and that label's length to
                                // start the slice.
                                int getF22_11 = 1000000;
                                foreach (FlagItem fileIndex in arrKeyWord)
                                {
                                    if (fileIndex.Index > strWorkCurrentOther && fileIndex.Index < getF22_11 && fileIndex.Value != getA0107 && fileIndex.Value != getF25Before)
                                    {
                                        getF22_11 = fileIndex.Index;
                                    }
                                }
                                if (getF22_11 != 1000000 && getF22_11 - strWorkCurrentOther - getA0134.Length < getDelText.Length)
                                {
                                    getF22_1 = (getDelText.Substring(strWorkCurrentOther + getA0134.Length, getF22_11 - strWorkCurrentOther - getA0134.Length)).Replace("'", "''");
                                }
                                else if (getF22_11 == 1000000)
                                {
                                    getF22_1 = (getDelText.Substring(strWorkCurrentOther + getA0134.Length, getDelText.Length - strWorkCurrentOther - getA0134.Length)).Replace("'", "''");
                                    if (getF22_1.Length > 800)
                                    {
                                        getF22_1 = getF22_1.Substring(0, 800);
                                    }
                                }

                            }
                            // GetBeginWorkYear derives the start-of-work year from the
                            // work-history text, and only when there is some.
                            if (getF22_1.Trim() != "")
                            {
                                getf22_2 = getBase.GetBeginWorkYear(getF22_1);
                            }
                            //替换字段开始
                            getSqlUser = "update ZPResumeInfo set A0125='" + getObject.ToString() + "',A0201='" + EscapeSqlText(getf22_2) + "',A0110='" + getZYCJ_sub + "',F1=@strF2,F2='" + EscapeSqlText(getF20_8) + "' where ID=" + getObject.ToString();

                            // The UPDATE sets A0125 to the new row ID, replacing the empty
                            // getBirth. It also sets A0201 to the start year, A0110 to the
                            // education text and F2 to the GetF2 value. F1 receives the work
                            // history through the @strF2 parameter, whose straight quotes become
                            // ’.
                            System.Data.SqlClient.SqlCommand getSqlCommand1 = new System.Data.SqlClient.SqlCommand(getSqlUser);
                            System.Data.SqlClient.SqlParameter getSqlPara1 = getSqlCommand1.Parameters.Add("@strF2", SqlDbType.Text);
                            getSqlPara1.Value = getF22_1.Replace("'", "’");
                            getAccess.ExecuteNonQuery(getSqlCommand1);

                            //替换字段结束

                            getSqlUser = " insert into ZPResumeInfo_3 (ResumeID,Content) values (" + getObject.ToString() + ",@Content)";
                            // The full resume text plus name, email and phone, each followed by
                            // "$$$", goes to ZPResumeInfo_3 keyed by the new ID. The parameter is
                            // typed SqlDbType.Text.
                            getSqlCommand1 = new System.Data.SqlClient.SqlCommand(getSqlUser);
                            getSqlPara1 = getSqlCommand1.Parameters.Add("@Content", SqlDbType.Text);
                            getSqlPara1.Value = getTxt.Replace("'", "’") + "$$$" + getName.Replace("'", "’") + "$$$" + getEmailInFiveOne.Replace("'", "’") + "$$$" + getTelInFiveOne.Replace("'", "’") + "$$$";

                            getAccess.ExecuteNonQuery(getSqlCommand1);

                            return true;
                        }
                        catch (Exception)
                        {
                            return true;
                        }

                    }
                    else
                    {
                        // No identity came back, so none of the follow-up writes run.
                        return false;
                    }

                    //增加二次添加的数据结束
                }
                catch
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }


        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL string literal. Null becomes
        /// an empty string.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
