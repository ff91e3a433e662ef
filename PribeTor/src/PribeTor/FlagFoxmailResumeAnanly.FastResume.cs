/*
 * Turns one resume, given as plain text (getTxt) and source HTML (sourceHtml), into the instance
 * fields of this partial class. Most values come from one rule: the value of a label is the text
 * from the end of that label to the nearest label found after it. To support this, the positions
 * of a long list of labels are first recorded as FlagItem entries in alFlag. The work-history
 * block is then cut into per-job TWork records in the alWork field, one job per loop pass. After
 * that, education, projects, name, residence, birth, marital status, email, phones, years of work,
 * salary, expectations, current post and current company are read by label slicing, regex patterns
 * and GBI helpers, and written to fields such as PA0110, PPX1, PA0206, PF1 to PF4, WorkBegin1,
 * WorkEnd1 and the P-prefixed fields. The method returns false only when an exception escapes its
 * outer try.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.Data.SqlClient;
using BelteRix;
using System.Data;
using System.Web.Caching;
using System.Web.UI.WebControls;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// getTxt is the text that every label position refers to. sourceHtml is read only for the
        /// heading-based name search and the current-post helpers. fromFlag values 4 and 2 choose
        /// an extra work-date pattern at the very end. Fields are assigned one after another as
        /// each value is worked out, so results depend on this order, and later steps read alWork,
        /// PA0206 and other fields filled earlier in the same call.
        /// </summary>
        public bool FlagFoxmailInfoForFast(string sourceHtml, string getTxt, string getUser,int fromFlag)
        {
            // Any exception that no inner try catches reaches the final catch and makes the result
            // false. The work history, education, project, phone and email steps each have their
            // own catch, so one malformed section does not stop the rest of the parse.
            try
            {
                // GBI provides the label search GetMatchIndex and many field helpers. The code
                // passes it both plain words and regex patterns, treats a negative result as 'not
                // found', and treats any other result as a position in the searched text.
                // ClearHtml is used only to strip markup from an HTML heading in the name search.
                GetBaseInfo GBI = new GetBaseInfo();
                ClearHtml ClearHtml = new ClearHtml();
                // alFlag holds one FlagItem (position, label text) per label searched, and an item
                // is added even when the label is missing, with position -1. To read a field, the
                // code scans alFlag for the smallest Index greater than the field's own label
                // position. Items at -1 therefore never become a boundary, and adding a label can
                // only shorten the values of other labels.
                ArrayList alFlag = new ArrayList();
                // Several labels below are reassigned to a fallback label when the first one is
                // not found. The reassigned text is what goes into alFlag and what supplies Length
                // when a value is sliced, so the value always starts right after the label that
                // actually matched.
                string flagName = "姓名";
                string flagSex = "性别";
                // Despite its variable name, flagBirth starts as the residence label '居住地'.
                // Through the fallback chain below it may end as any of eight other location
                // labels. Its value is later read as the residence (PjuzhuAdd), not as a birth
                // date.
                string flagBirth = "居住地";
                string flagJobAge = "工作年限";
                string flagNativePlace = "户口";
                string strflagNianxin = "目前年薪";
                string strflagAddress = "地址";
                string strflagOPAL = "邮编";
                string strflagPhoneNum = "家庭电话";
                string strflagMobileNum = "移动电话";
                string strflagWeb = "个人主页";
                string stroffPhoneNum = "公司电话";
                string strflagCallNum = "传呼机";
                string strflagPersonIDType = "证件类型";
                string strflagPersonIDNumber = "证件号";
                string strflagSchool = "毕业学校";
                string strflagSchoolLevel = "学历";
                string strflagPhoneNumber = "联系电话";
                string strAge = "年龄";
                string strF12 = "工作类型";
                string strF20 = "教育程度";
                string strF01 = "期望职位";
                string strF02 = "期望薪资";
                string strF03 = "期望工作地点";
                string strF04 = "期望行业";
                string strF05 = "职业专长";
                string strMail = "电子邮箱";
                string strMobile = "电话";
                string str100 = "求职意向";
                string strPA0409 = "到岗所需时间";
                string strPA0111 = "出生日期";
                string strPA0110 = "现住址";
                string strPA0106 = "专业";
                string strPA0107 = "出生年月";
                string strPA0108 = "出身年月";
                string strF08 = "工作经验";
                string strF07 = "学历以及专业";
                string strPA0109 = "E-mail";
                string strF09 = "原籍";
                string strPA0104 = "政治面貌";
                // With its trailing full-width colon, this label matches only where '民族' is
                // directly followed by '：'. Occurrences of the word without the colon do not
                // become boundaries.
                string strF10 = "民族：";
                string strF11 = "毕业院校";
                string strF21 = "自我评价";
                string memoP01 = "教育经历";
                string strM21 = "教育背景";
                string strPPX1 = "项目经验";
                string strF28 = "语言能力";
                string phonenum = "手机";
                string phonenum2 = "Email";
                string zyjn = "IT技能";
                string mail = "电子邮件";
                string tczn = "特长技能";
                string jiguan = "籍贯";
                string str200 = "希望行业";
                string str300 = "目标地点";
                string str400 = "期望工资";
                string str500 = "目标职能";
                string str208 = "期望薪金";
                string str209 = "英语水平";
                string str600 = "技术特长";
                string str602 = "工作经历";
                string str603 = "出生地";
                string str604 = "宿舍电话";
                string str605 = "户口所在地";
                string str606 = "期望工作地区";
                string str607 = "目前单位";
                string str608 = "个人评价";
                string str610 = "培训经历";
                string str611 = "项目经历";
                string str609 = "国籍";
                string str801 = "QQ";
                string str802 = "期望从事职业";
                string str612 = "教育培训";
                string str613 = "语言水平";
                string str614 = "目前状况";
                string str615 = "到岗时间";
                string str616 = "婚姻状况";
                string str617 = "期望年薪";
                string str618 = "家庭地址";
                string str619 = "附加信息";
                string str620 = "期望从事行业";
                string str621 = "期望月薪";
                // '性別' differs from '性别' in its second character. Listing it means a resume that
                // writes the sex label this way still leaves a boundary at that spot.
                string str622 = "性別";
                string str623 = "身高";
                string str624 = "公司性质";
                string str625 = "工作性质";
                string str626 = "期望薪水";
                string str627 = "身份证号";
                string str628 = "薪酬要求";
                string str629 = "目前从事工作情况";
                string str630 = "工作简历";
                string str631 = "个人技能及特长";
                string str632 = "学习简历";
                string str633 = "外语及水平";
                string str634 = "目前从事岗位";
                string str635 = "户籍所在地";
                string str636 = "从事现岗位时间";
                // The labels from here on end in a full-width colon and stand for one-line fields
                // such as company, post, salary and location. Several of them serve only as
                // fallback sources near the end of the method or as extra boundaries.
                string str701 = "公司名称：";
                string str702 = "所任职位：";
                string str703 = "目前薪金：";
                string str704 = "职业发展意向：";
                string str705 = "期望地点：";
                string str706 = "期望月薪：";
                string str707 = "所在地：";
                string str708 = "个人信息";
                string str709 = "所属行业";
                string str710 = "职位：";
                string str711 = "目前岗位：";
                string str712 = "目前薪资：";
                string str713 = "公司：";
                string str714 = "行业：";
                // This label starts with ']', so it matches only where '公司：' directly follows a
                // closing square bracket. It is the third source tried for the current company
                // PF4.
                string str715 = "]公司：";
                string str716 = "所在公司：";
                string str717 = "工作描叙：";
                string str718 = "工作职位：";
                string str720 = "最近工作";
                string str721 = "推荐职位：";
                // This label and 'DateofBirth：' below are written with no spaces between their
                // words, so they match only text written in that joined form. str722 is the third
                // source for the residence value.
                string str722 = "CurrentWorkingPlace:";
                string str723 = "DateofBirth：";
                string str724 = "中文名：";
                string str725 = "学校：";
                string str726 = "汇报对象";
                string str727 = "教育培训";
                string str728 = "其它技能";
                string str729 = "部门：";
                string str730 = "查看简历联系方式";
                string str731 = "薪酬福利";
                // flagTime is the position of the first date range in the text. The pattern is a
                // four-digit year starting with 1 or 2, an optional separator, up to two month
                // digits and an optional '月', then one to three dash, tilde or '至' characters,
                // then a second year and month in the same form. It is used only to choose the
                // '工作经历' heading that comes before the first dated entry.
                int flagTime = GBI.GetMatchIndex(@"[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}", getTxt);
                // Every lookup below follows the same two steps: search the label, then add its
                // position and text to alFlag. flagName1 is also used directly later, as the start
                // of the name value and as the start of one of the phone searches.
                int flagName1 = GBI.GetMatchIndex(flagName, getTxt);
                alFlag.Add(new FlagItem(flagName1, flagName));
                int flagSex1 = GBI.GetMatchIndex(flagSex, getTxt);
                alFlag.Add(new FlagItem(flagSex1, flagSex));
                int flagBirth1 = GBI.GetMatchIndex(flagBirth, getTxt);
                // When '居住地' is missing, the residence label falls back through eight other labels
                // in a fixed order and stops at the first one found. An earlier label in the chain
                // wins, so a text containing both '现居：' and '地址：' is read from '现居：'.
                if (flagBirth1 < 0)
                {
                    flagBirth = "目前所在城市"; flagBirth1 = GBI.GetMatchIndex(flagBirth, getTxt);
                    if (flagBirth1 < 0)
                    {
                        flagBirth = "现居："; flagBirth1 = GBI.GetMatchIndex(flagBirth, getTxt);
                        if (flagBirth1 < 0)
                        {
                            flagBirth = "家庭住址："; flagBirth1 = GBI.GetMatchIndex(flagBirth, getTxt);
                            if (flagBirth1 < 0)
                            {
                                flagBirth = "目前所在地："; flagBirth1 = GBI.GetMatchIndex(flagBirth, getTxt);
                                if (flagBirth1 < 0)
                                {
                                    flagBirth = "所在地："; flagBirth1 = GBI.GetMatchIndex(flagBirth, getTxt);
                                    if (flagBirth1 < 0)
                                    {
                                        flagBirth = "工作地："; flagBirth1 = GBI.GetMatchIndex(flagBirth, getTxt);
                                        if (flagBirth1 < 0)
                                        {
                                            flagBirth = "地址："; flagBirth1 = GBI.GetMatchIndex(flagBirth, getTxt);
                                            if (flagBirth1 < 0)
                                            {
                                                flagBirth = "城市："; flagBirth1 = GBI.GetMatchIndex(flagBirth, getTxt);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Only the label that matched, or the last one tried with -1, is added to alFlag.
                // Labels that were tried and not found leave no boundary behind.
                alFlag.Add(new FlagItem(flagBirth1, flagBirth));
                int flagJobAge1 = GBI.GetMatchIndex(flagJobAge, getTxt);
                alFlag.Add(new FlagItem(flagJobAge1, flagJobAge));
                int flagNativePlace1 = GBI.GetMatchIndex(flagNativePlace, getTxt);
                alFlag.Add(new FlagItem(flagNativePlace1, flagNativePlace));
                int strflagNianxin1 = GBI.GetMatchIndex(strflagNianxin, getTxt);
                alFlag.Add(new FlagItem(strflagNianxin1, strflagNianxin));
                int strflagAddress1 = GBI.GetMatchIndex(strflagAddress, getTxt);
                alFlag.Add(new FlagItem(strflagAddress1, strflagAddress));
                int strflagOPAL1 = GBI.GetMatchIndex(strflagOPAL, getTxt);
                alFlag.Add(new FlagItem(strflagOPAL1, strflagOPAL));

                // The order in which items are added to alFlag has no effect on the results.
                // Boundaries are chosen by position, not by list order, so mobile and home phone
                // may be added in either order.
                int strflagMobileNum1 = GBI.GetMatchIndex(strflagMobileNum, getTxt);
                alFlag.Add(new FlagItem(strflagMobileNum1, strflagMobileNum));

                int strflagPhoneNum1 = GBI.GetMatchIndex(strflagPhoneNum, getTxt);
                alFlag.Add(new FlagItem(strflagPhoneNum1, strflagPhoneNum));

                int strflagWeb1 = GBI.GetMatchIndex(strflagWeb, getTxt);
                alFlag.Add(new FlagItem(strflagWeb1, strflagWeb));

                int stroffPhoneNum1 = GBI.GetMatchIndex(stroffPhoneNum, getTxt);
                alFlag.Add(new FlagItem(stroffPhoneNum1, stroffPhoneNum));
                int strflagCallNum1 = GBI.GetMatchIndex(strflagCallNum, getTxt);
                alFlag.Add(new FlagItem(strflagCallNum1, strflagCallNum));
                int strflagPersonIDType1 = GBI.GetMatchIndex(strflagPersonIDType, getTxt);
                alFlag.Add(new FlagItem(strflagPersonIDType1, strflagPersonIDType));
                int strflagPersonIDNumber1 = GBI.GetMatchIndex(strflagPersonIDNumber, getTxt);
                alFlag.Add(new FlagItem(strflagPersonIDNumber1, strflagPersonIDNumber));
                int strflagSchool1 = GBI.GetMatchIndex(strflagSchool, getTxt);
                alFlag.Add(new FlagItem(strflagSchool1, strflagSchool));
                int strflagSchoolLevel1 = GBI.GetMatchIndex(strflagSchoolLevel, getTxt);
                alFlag.Add(new FlagItem(strflagSchoolLevel1, strflagSchoolLevel));
                int strflagPhoneNumber1 = GBI.GetMatchIndex(strflagPhoneNumber, getTxt);
                alFlag.Add(new FlagItem(strflagPhoneNumber1, strflagPhoneNumber));
                int strAge1 = GBI.GetMatchIndex(strAge, getTxt);
                alFlag.Add(new FlagItem(strAge1, strAge));
                int strF12_1 = GBI.GetMatchIndex(strF12, getTxt);
                alFlag.Add(new FlagItem(strF12_1, strF12));
                int strF20_1 = GBI.GetMatchIndex(strF20, getTxt);
                alFlag.Add(new FlagItem(strF20_1, strF20));
                int strF01_1 = GBI.GetMatchIndex(strF01, getTxt);
                alFlag.Add(new FlagItem(strF01_1, strF01));
                int strF02_1 = GBI.GetMatchIndex(strF02, getTxt);
                alFlag.Add(new FlagItem(strF02_1, strF02));
                int strF03_1 = GBI.GetMatchIndex(strF03, getTxt);
                alFlag.Add(new FlagItem(strF03_1, strF03));
                int strF04_1 = GBI.GetMatchIndex(strF04, getTxt);
                alFlag.Add(new FlagItem(strF04_1, strF04));
                int strF05_1 = GBI.GetMatchIndex(strF05, getTxt);
                alFlag.Add(new FlagItem(strF05_1, strF05));
                int strMail1 = GBI.GetMatchIndex(strMail, getTxt);
                alFlag.Add(new FlagItem(strMail1, strMail));
                // '电话' is the ending of several other phone labels, so its match can fall inside
                // '家庭电话', '移动电话' or '公司电话'. The home-phone value later refuses this item as its
                // boundary for that reason.
                int strMobile1 = GBI.GetMatchIndex(strMobile, getTxt);
                alFlag.Add(new FlagItem(strMobile1, strMobile));
                int str100_1 = GBI.GetMatchIndex(str100, getTxt);
                alFlag.Add(new FlagItem(str100_1, str100));
                int strPA0409_1 = GBI.GetMatchIndex(strPA0409, getTxt);
                alFlag.Add(new FlagItem(strPA0409_1, strPA0409));
                int strPA0111_1 = GBI.GetMatchIndex(strPA0111, getTxt);
                alFlag.Add(new FlagItem(strPA0111_1, strPA0111));
                int strPA0110_1 = GBI.GetMatchIndex(strPA0110, getTxt);
                alFlag.Add(new FlagItem(strPA0110_1, strPA0110));
                int strPA0107_1 = GBI.GetMatchIndex(strPA0107, getTxt);
                alFlag.Add(new FlagItem(strPA0107_1, strPA0107));

                int strPA0108_1 = GBI.GetMatchIndex(strPA0108, getTxt);
                alFlag.Add(new FlagItem(strPA0108_1, strPA0108));
                // Unlike the other labels, '工作经验' is located with LastIndexOf, which is a plain
                // last-occurrence search. strF08_1 therefore points at its final occurrence, and
                // the years-of-work and work-text fallbacks read from that point.
                int strF08_1 = getTxt.LastIndexOf(strF08);
                alFlag.Add(new FlagItem(strF08_1, strF08));
                int strF07_1 = GBI.GetMatchIndex(strF07, getTxt);
                alFlag.Add(new FlagItem(strF07_1, strF07));
                int strPA0109_1 = GBI.GetMatchIndex(strPA0109, getTxt);
                alFlag.Add(new FlagItem(strPA0109_1, strPA0109));
                int strF09_1 = GBI.GetMatchIndex(strF09, getTxt);
                alFlag.Add(new FlagItem(strF09_1, strF09));
                int strPA0104_1 = GBI.GetMatchIndex(strPA0104, getTxt);
                alFlag.Add(new FlagItem(strPA0104_1, strPA0104));
                int strF10_1 = GBI.GetMatchIndex(strF10, getTxt);
                alFlag.Add(new FlagItem(strF10_1, strF10));

                int strF11_1 = GBI.GetMatchIndex(strF11, getTxt);
                alFlag.Add(new FlagItem(strF11_1, strF11));
                int strF21_1 = GBI.GetMatchIndex(strF21, getTxt);
                // '自我评价' falls back to '自我描述'. strF21_1 is later compared with strF08_1 to decide
                // whether the text after '工作经验' may be read as years of work.
                if (strF21_1 < 0)
                {
                    strF21 = "自我描述";
                    strF21_1 = GBI.GetMatchIndex(strF21, getTxt);
                }
                alFlag.Add(new FlagItem(strF21_1, strF21));
                // The education label tries '教育经历', '教育/培训', '学历教育' and '教育背景' in turn. memoP01
                // keeps the text that matched. The education block later starts four characters
                // before the end of that text, which matters for the five-character '教育/培训'.
                int memoP01_1 = GBI.GetMatchIndex(memoP01, getTxt);
                if (memoP01_1 < 0)
                {
                    memoP01 = "教育/培训"; memoP01_1 = GBI.GetMatchIndex(memoP01, getTxt);
                }
                if (memoP01_1 < 0)
                {
                    memoP01 = "学历教育"; memoP01_1 = GBI.GetMatchIndex(memoP01, getTxt);
                }
                if (memoP01_1 < 0)
                {
                    memoP01 = "教育背景"; memoP01_1 = GBI.GetMatchIndex(memoP01, getTxt);
                }
                alFlag.Add(new FlagItem(memoP01_1, memoP01));
                // '教育背景' is also recorded on its own as memoP02_1. When memoP01 fell back to the
                // same label, both items share one position. That does no harm, because a boundary
                // must have a strictly greater index.
                int memoP02_1 = GBI.GetMatchIndex(strM21, getTxt);
                alFlag.Add(new FlagItem(memoP02_1, strM21));
                // The project label tries '项目经验' first and, when it is missing, '项目经历：', '项目经历',
                // '项目经验' and '项目背景'. strPPX1 holds the text that matched, and its Length sets
                // where the project text begins later on.
                int strPPX1_1 = GBI.GetMatchIndex(strPPX1, getTxt);
                if (strPPX1_1 < 0)
                {
                    strPPX1 = "项目经历："; strPPX1_1 = GBI.GetMatchIndex(strPPX1, getTxt);
                    if (strPPX1_1 < 0)
                    {
                        strPPX1 = "项目经历"; strPPX1_1 = GBI.GetMatchIndex(strPPX1, getTxt);
                    }
                    if (strPPX1_1 < 0)
                    {
                        strPPX1 = "项目经验"; strPPX1_1 = GBI.GetMatchIndex(strPPX1, getTxt);
                    }
                    if (strPPX1_1 < 0)
                    {
                        strPPX1 = "项目背景"; strPPX1_1 = GBI.GetMatchIndex(strPPX1, getTxt);
                    }
                }
                alFlag.Add(new FlagItem(strPPX1_1, strPPX1));
                int strF28_1 = GBI.GetMatchIndex(strF28, getTxt);
                alFlag.Add(new FlagItem(strF28_1, strF28));
                int phoneNumber = GBI.GetMatchIndex(phonenum, getTxt);
                alFlag.Add(new FlagItem(phoneNumber, phonenum));
                // The email label is found case-insensitively by lower-casing the whole text and
                // searching for 'email'. The stored label text 'Email' has the same length, so a
                // value sliced after it starts in the right place.
                int phoneNumber2 = getTxt.ToLower().IndexOf("email");
                alFlag.Add(new FlagItem(phoneNumber2, phonenum2));
                // Lower-casing lets any capitalisation of 'IT技能' match. The stored label keeps the
                // upper-case form, which has the same four-character length.
                int int_zyjn = getTxt.ToLower().IndexOf("it技能");
                alFlag.Add(new FlagItem(int_zyjn, zyjn));
                int int_mail = GBI.GetMatchIndex(mail, getTxt);
                alFlag.Add(new FlagItem(int_mail, mail));
                int int_tczn = GBI.GetMatchIndex(tczn, getTxt);
                if (int_tczn < 0)
                {
                    tczn = "技能特长";
                    int_tczn = GBI.GetMatchIndex(tczn, getTxt);
                }
                alFlag.Add(new FlagItem(int_tczn, tczn));
                int int_jiguan = GBI.GetMatchIndex(jiguan, getTxt);
                alFlag.Add(new FlagItem(int_jiguan, jiguan));
                int int_str200 = GBI.GetMatchIndex(str200, getTxt);
                alFlag.Add(new FlagItem(int_str200, str200));
                int int_str300 = GBI.GetMatchIndex(str300, getTxt);
                alFlag.Add(new FlagItem(int_str300, str300));
                int int_str400 = GBI.GetMatchIndex(str400, getTxt);
                alFlag.Add(new FlagItem(int_str400, str400));
                int int_str500 = GBI.GetMatchIndex(str500, getTxt);
                alFlag.Add(new FlagItem(int_str500, str500));
                int int_str208 = GBI.GetMatchIndex(str208, getTxt);
                alFlag.Add(new FlagItem(int_str208, str208));
                int int_str209 = GBI.GetMatchIndex(str209, getTxt);
                alFlag.Add(new FlagItem(int_str209, str209));
                int int_str600 = GBI.GetMatchIndex(str600, getTxt);
                alFlag.Add(new FlagItem(int_str600, str600));

                // The work-history label prefers the last '工作经历' before the first date range. This
                // way the heading that introduces the dated entries wins over one mentioned
                // earlier in the text. For example, with '工作经历' at 20 and at 300 and the first
                // range at 310, the search in the first 310 characters returns 300. A flagTime of
                // 0 or -1 skips this step.
                int int_str602 = -1;
                if (flagTime > 0)
                    int_str602 = getTxt.Substring(0, flagTime).LastIndexOf(str602);

                // When there is no date range, or no heading before it, the first '工作经历' anywhere
                // in the text is used. The result stays -1 when the heading does not occur at all.
                if (int_str602 == -1)
                    int_str602 = GBI.GetMatchIndex(str602, getTxt);

                alFlag.Add(new FlagItem(int_str602, str602));
                int int_str603 = GBI.GetMatchIndex(str603, getTxt);
                alFlag.Add(new FlagItem(int_str603, str603));
                int int_str604 = GBI.GetMatchIndex(str604, getTxt);
                alFlag.Add(new FlagItem(int_str604, str604));
                int int_str605 = GBI.GetMatchIndex(str605, getTxt);
                alFlag.Add(new FlagItem(int_str605, str605));
                int int_str606 = GBI.GetMatchIndex(str606, getTxt);
                alFlag.Add(new FlagItem(int_str606, str606));
                int int_str607 = GBI.GetMatchIndex(str607, getTxt);
                alFlag.Add(new FlagItem(int_str607, str607));
                int int_str608 = GBI.GetMatchIndex(str608, getTxt);
                alFlag.Add(new FlagItem(int_str608, str608));
                int int_str610 = GBI.GetMatchIndex(str610, getTxt);
                alFlag.Add(new FlagItem(int_str610, str610));
                int int_str611 = GBI.GetMatchIndex(str611, getTxt);
                alFlag.Add(new FlagItem(int_str611, str611));
                int int_str609 = GBI.GetMatchIndex(str609, getTxt);
                alFlag.Add(new FlagItem(int_str609, str609));
                int int_str801 = GBI.GetMatchIndex(str801, getTxt);
                alFlag.Add(new FlagItem(int_str801, str801));
                int int_str802 = GBI.GetMatchIndex(str802, getTxt);
                alFlag.Add(new FlagItem(int_str802, str802));
                int int_str612 = GBI.GetMatchIndex(str612, getTxt);
                alFlag.Add(new FlagItem(int_str612, str612));
                int int_str613 = GBI.GetMatchIndex(str613, getTxt);
                alFlag.Add(new FlagItem(int_str613, str613));
                int int_str614 = GBI.GetMatchIndex(str614, getTxt);
                alFlag.Add(new FlagItem(int_str614, str614));
                int int_str615 = GBI.GetMatchIndex(str615, getTxt);
                alFlag.Add(new FlagItem(int_str615, str615));
                int int_str616 = GBI.GetMatchIndex(str616, getTxt);
                alFlag.Add(new FlagItem(int_str616, str616));
                int int_str617 = GBI.GetMatchIndex(str617, getTxt);
                alFlag.Add(new FlagItem(int_str617, str617));
                int int_str618 = GBI.GetMatchIndex(str618, getTxt);
                alFlag.Add(new FlagItem(int_str618, str618));
                int int_str619 = GBI.GetMatchIndex(str619, getTxt);
                alFlag.Add(new FlagItem(int_str619, str619));
                int int_str620 = GBI.GetMatchIndex(str620, getTxt);
                alFlag.Add(new FlagItem(int_str620, str620));
                int int_str621 = GBI.GetMatchIndex(str621, getTxt);
                alFlag.Add(new FlagItem(int_str621, str621));

                int int_str622 = GBI.GetMatchIndex(str622, getTxt);
                alFlag.Add(new FlagItem(int_str622, str622));
                int int_str623 = GBI.GetMatchIndex(str623, getTxt);
                alFlag.Add(new FlagItem(int_str623, str623));
                int int_str624 = GBI.GetMatchIndex(str624, getTxt);
                alFlag.Add(new FlagItem(int_str624, str624));
                int int_str625 = GBI.GetMatchIndex(str625, getTxt);
                alFlag.Add(new FlagItem(int_str625, str625));
                int int_str626 = GBI.GetMatchIndex(str626, getTxt);
                alFlag.Add(new FlagItem(int_str626, str626));
                int int_str627 = GBI.GetMatchIndex(str627, getTxt);
                alFlag.Add(new FlagItem(int_str627, str627));
                int int_str628 = GBI.GetMatchIndex(str628, getTxt);
                alFlag.Add(new FlagItem(int_str628, str628));
                int int_str629 = GBI.GetMatchIndex(str629, getTxt);
                alFlag.Add(new FlagItem(int_str629, str629));
                int int_str630 = GBI.GetMatchIndex(str630, getTxt);
                alFlag.Add(new FlagItem(int_str630, str630));
                int int_str631 = GBI.GetMatchIndex(str631, getTxt);
                alFlag.Add(new FlagItem(int_str631, str631));
                int int_str632 = GBI.GetMatchIndex(str632, getTxt);
                alFlag.Add(new FlagItem(int_str632, str632));
                int int_str633 = GBI.GetMatchIndex(str633, getTxt);
                alFlag.Add(new FlagItem(int_str633, str633));
                int int_str634 = GBI.GetMatchIndex(str634, getTxt);
                alFlag.Add(new FlagItem(int_str634, str634));
                int int_str635 = GBI.GetMatchIndex(str635, getTxt);
                alFlag.Add(new FlagItem(int_str635, str635));
                int int_str636 = GBI.GetMatchIndex(str636, getTxt);
                alFlag.Add(new FlagItem(int_str636, str636));
                int int_str701 = GBI.GetMatchIndex(str701, getTxt);
                alFlag.Add(new FlagItem(int_str701, str701));
                int int_str702 = GBI.GetMatchIndex(str702, getTxt);
                alFlag.Add(new FlagItem(int_str702, str702));
                int int_str703 = GBI.GetMatchIndex(str703, getTxt);
                alFlag.Add(new FlagItem(int_str703, str703));
                int int_str704 = GBI.GetMatchIndex(str704, getTxt);
                alFlag.Add(new FlagItem(int_str704, str704));
                int int_str705 = GBI.GetMatchIndex(str705, getTxt);
                alFlag.Add(new FlagItem(int_str705, str705));
                int int_str706 = GBI.GetMatchIndex(str706, getTxt);
                alFlag.Add(new FlagItem(int_str706, str706));
                int int_str707 = GBI.GetMatchIndex(str707, getTxt);
                alFlag.Add(new FlagItem(int_str707, str707));
                int int_str708 = GBI.GetMatchIndex(str708, getTxt);
                alFlag.Add(new FlagItem(int_str708, str708));
                int int_str709 = GBI.GetMatchIndex(str709, getTxt);
                alFlag.Add(new FlagItem(int_str709, str709));
                int int_str711 = GBI.GetMatchIndex(str711, getTxt);
                alFlag.Add(new FlagItem(int_str711, str711));
                int int_str712 = GBI.GetMatchIndex(str712, getTxt);
                alFlag.Add(new FlagItem(int_str712, str712));
                int int_str713 = GBI.GetMatchIndex(str713, getTxt);
                alFlag.Add(new FlagItem(int_str713, str713));
                // '职位：' is first searched only in the text after '公司：', and the offset found is
                // shifted back into getTxt coordinates. With '公司：' at 200 and '职位：' 15 characters
                // into the remainder, int_str710 becomes 215. int_str710 starts at 0 so that the
                // global search below runs whenever this step finds nothing.
                int int_str710 = 0;
                if (int_str713 > 0 && int_str713 < getTxt.Length)
                {
                    int_str710 = GBI.GetMatchIndex(str710, getTxt.Substring(int_str713, getTxt.Length - int_str713));
                    if (int_str710 > 0)
                    {
                        int_str710 = int_str710 + int_str713;
                    }
                    alFlag.Add(new FlagItem(int_str710, str710));
                }
                // The global search runs when the result is 0 or less: no '公司：', '公司：' at position
                // 0, or no '职位：' after it. In that case alFlag may hold two '职位：' items, which
                // only adds a boundary.
                if (int_str710 <= 0)
                {
                    int_str710 = GBI.GetMatchIndex(str710, getTxt);
                    alFlag.Add(new FlagItem(int_str710, str710));
                }
                int int_str714 = GBI.GetMatchIndex(str714, getTxt);
                alFlag.Add(new FlagItem(int_str714, str714));
                int int_str715 = GBI.GetMatchIndex(str715, getTxt);
                alFlag.Add(new FlagItem(int_str715, str715));
                int int_str716 = GBI.GetMatchIndex(str716, getTxt);
                // '所在公司：' falls back to '公司：', and str716 is changed to match. That keeps its
                // length right when PF4 is later sliced from this label.
                if (int_str716 < 0)
                {
                    str716 = "公司："; int_str716 = GBI.GetMatchIndex(str716, getTxt);
                }
                alFlag.Add(new FlagItem(int_str716, str716));
                int int_str717 = GBI.GetMatchIndex(str717, getTxt);
                alFlag.Add(new FlagItem(int_str717, str717));
                int int_str718 = GBI.GetMatchIndex(str718, getTxt);
                alFlag.Add(new FlagItem(int_str718, str718));
                int int_str720 = GBI.GetMatchIndex(str720, getTxt);
                alFlag.Add(new FlagItem(int_str720, str720));
                int int_str721 = GBI.GetMatchIndex(str721, getTxt);
                alFlag.Add(new FlagItem(int_str721, str721));
                int int_str722 = GBI.GetMatchIndex(str722, getTxt);
                alFlag.Add(new FlagItem(int_str722, str722));
                // 'DateofBirth：' falls back to '生日：'. Whichever of the two matched is the first
                // source for the birth value, ahead of the '出生' labels.
                int int_str723 = GBI.GetMatchIndex(str723, getTxt);
                if (int_str723 < 0)
                {
                    str723 = "生日："; int_str723 = GBI.GetMatchIndex(str723, getTxt);
                }
                alFlag.Add(new FlagItem(int_str723, str723));
                int int_str724 = GBI.GetMatchIndex(str724, getTxt);
                alFlag.Add(new FlagItem(int_str724, str724));
                int int_str725 = GBI.GetMatchIndex(str725, getTxt);
                alFlag.Add(new FlagItem(int_str725, str725));
                int int_str726 = GBI.GetMatchIndex(str726, getTxt);
                alFlag.Add(new FlagItem(int_str726, str726));
                int int_str727 = GBI.GetMatchIndex(str727, getTxt);
                alFlag.Add(new FlagItem(int_str727, str727));
                int int_str728 = GBI.GetMatchIndex(str728, getTxt);
                if (int_str728 < 0)
                {
                    str728 = "其他："; int_str728 = GBI.GetMatchIndex(str728, getTxt);
                }
                alFlag.Add(new FlagItem(int_str728, str728));
                int int_str729 = GBI.GetMatchIndex(str729, getTxt);
                alFlag.Add(new FlagItem(int_str729, str729));

                int int_str730 = GBI.GetMatchIndex(str730, getTxt);
                alFlag.Add(new FlagItem(int_str730, str730));
                int int_str731 = GBI.GetMatchIndex(str731, getTxt);
                alFlag.Add(new FlagItem(int_str731, str731));

                // Sex is the first of 男 or 女 found after position 0, whichever comes first. flagSex1
                // is moved to sit just before that character, so the value for "性别" has the right
                // length and the character acts as its boundary. "先生" and "小姐" serve only as a
                // last resort and leave flagSex1 unchanged.
                string F04 = "男";
                string F05 = "女";
                int F04_1 = GBI.GetMatchIndex(F04, getTxt);
                int F05_1 = GBI.GetMatchIndex(F05, getTxt);
                // NumPA0107 holds the sex value that is written to PjobuseSex near the end. It
                // stays empty when none of the four words occurs after position 0.
                string NumPA0107 = "";
                if (F04_1 > 0 && (F05_1 <= 0 || F04_1 < F05_1))
                {
                    NumPA0107 = F04;
                    flagSex1 = F04_1 - flagSex.Length;
                }
                else if (F05_1 > 0)
                {
                    NumPA0107 = F05;
                    flagSex1 = F05_1 - flagSex.Length;
                }
                else if (GBI.GetMatchIndex("先生", getTxt) > 0)
                {
                    NumPA0107 = "男";
                }
                else if (GBI.GetMatchIndex("小姐", getTxt) > 0)
                {
                    NumPA0107 = "女";
                }
                // r, m and gc are reused by every regex step for the rest of the method.
                // gc[0].Value is the text of the whole match, and an empty string means the last
                // Match failed. That empty string is how each fallback chain decides to try its
                // next pattern.
                Regex r = null;
                Match m = null;
                System.Text.RegularExpressions.GroupCollection gc = null;
                // strWork is the part of the work-history block not yet consumed by the loop.
                // strWorkInfo keeps the whole block for the PF4 fallback. strWorkTime is later
                // reused to hold the first job's company for a residence lookup.
                string strWork = "";
                string strWorkInfo = "";
                string strWorkTime = "";
                //工作经历
                try
                {
                    // int_str731_begin is how many characters after the header position the work
                    // block starts; the value 4 skips a four-character heading such as '工作经验'. It
                    // is set to 0 only when the block was located by a date range itself, so that
                    // the first entry keeps its date.
                    int int_str731_begin = 4;
                    // The start of the work block is the first of these forms found, in this
                    // order: a job-status phrase; '工作经验' or '工作经历' directly followed by a year, or
                    // by one marker character and a year; headings with an English suffix; '工作履历';
                    // a bare date range ending in '至今'; and finally looser forms. Some steps test
                    // '< 1' rather than '< 0', so a match at position 0 also moves on to the next
                    // form.
                    int int_str4 = GBI.GetMatchIndex("在职中离职中提出离职时间", getTxt);
                    if (int_str4 < 0)
                    {
                        int_str4 = GBI.GetMatchIndex("工作经验[0-9]{4}", getTxt);
                    }
                    if (int_str4 < 0)
                    {
                        int_str4 = GBI.GetMatchIndex("工作经验[：★◆·]{1}[0-9]{4}", getTxt);
                    }
                    if (int_str4 < 0)
                    {
                        int_str4 = GBI.GetMatchIndex("工作经历[0-9]{4}", getTxt); if (int_str4 < 1)
                        {
                            int_str4 = GBI.GetMatchIndex("工作经验WorkingExperience", getTxt);
                        }
                        if (int_str4 < 1)
                        {
                            int_str4 = GBI.GetMatchIndex("工作经验WorkExperience", getTxt);
                        }
                    }
                    if (int_str4 < 0)
                    {
                        int_str4 = GBI.GetMatchIndex("工作经历[：★◆:]{1}[0-9]{4}", getTxt);
                        if (int_str4 < 1)
                        {
                            int_str4 = GBI.GetMatchIndex("工作经历[：★◆:]{1}.+[0-9]{4}", getTxt);
                        }
                        if (int_str4 < 1)
                        {
                            int_str4 = GBI.GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                        }
                    }
                    if (int_str4 < 0)
                    {
                        int_str4 = GBI.GetMatchIndex("工作履历[:：]{0,1}[0-9]{4}", getTxt);
                    }
                    if (int_str4 < 0)
                    {
                        // When no heading is found, the first 'YYYY.M-至今' style range marks the
                        // start of the block. Because that position is the date itself, the start
                        // offset is reset to 0 just below.
                        int_str4 = GBI.GetMatchIndex("[0-9]{4}[\\.]{0,1}[0-8]{1,2}[\\-]{1,2}至今", getTxt);
                        if (int_str4 < 0)
                        {
                            int_str4 = GBI.GetMatchIndex("[0-9]{4}[\\-]{1,2}至今", getTxt);
                        }
                        if (int_str4 > 0)
                        {
                            int_str731_begin = 0;
                        }
                    }
                    if (int_str4 < 0)
                    {
                        int_str4 = GBI.GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                        if (int_str4 < 1)
                        {
                            int_str4 = GBI.GetMatchIndex("工作经验（工作了", getTxt);
                        }
                        if (int_str4 < 1)
                        {
                            int_str4 = GBI.GetMatchIndex("工作经验.+[0-9]{4}", getTxt);
                        }
                        if (int_str4 < 1)
                        {
                            int_str4 = GBI.GetMatchIndex("工作简历[0-9]{4}", getTxt);
                        }
                        if (int_str4 < 0)
                        {
                            int_str4 = GBI.GetMatchIndex("职业履历", getTxt);
                        }
                    }
                    // This project header is used only as a possible end of the work block, unlike
                    // strPPX1_1 above. More specific forms are tried first, such as a year, an
                    // English suffix or a colon after '项目经验', before the bare words.
                    int int_strPPX1 = GBI.GetMatchIndex("自我介绍或项目经验", getTxt);
                    if (int_strPPX1 < 0)
                    {
                        int_strPPX1 = GBI.GetMatchIndex("项目经验[0-9]{4}", getTxt);
                    }
                    if (int_strPPX1 < 0)
                    {
                        int_strPPX1 = GBI.GetMatchIndex("项目经验ProjectExperience", getTxt);
                        if (int_strPPX1 < 0)
                        {
                            int_strPPX1 = GBI.GetMatchIndex("项目经验.-.", getTxt);
                        }
                        if (int_strPPX1 < 0)
                        {
                            int_strPPX1 = GBI.GetMatchIndex("项目经验时间：[0-9]{4}", getTxt);
                        }
                        if (int_strPPX1 < 0)
                        {
                            int_strPPX1 = GBI.GetMatchIndex("项目经历：[0-9]{4}", getTxt);
                        }
                        if (int_strPPX1 < 0)
                        {
                            int_strPPX1 = GBI.GetMatchIndex("项目经验[：:]{1}", getTxt);
                        }
                        if (int_strPPX1 < 0)
                        {
                            int_strPPX1 = GBI.GetMatchIndex("项目经历[：:]{1}", getTxt);
                        }
                        if (int_strPPX1 < 0)
                        {
                            int_strPPX1 = GBI.GetMatchIndex("项目经历[0-9]{4}", getTxt);
                        }
                        if (int_strPPX1 < 0)
                        {
                            int_strPPX1 = GBI.GetMatchIndex("项目经验", getTxt);
                        }
                        if (int_strPPX1 < 0)
                        {
                            int_strPPX1 = GBI.GetMatchIndex("项目经历", getTxt);
                        }
                        if (int_strPPX1 < 0)
                        {
                            int_strPPX1 = GBI.GetMatchIndex("项目背景", getTxt);
                        }
                    }

                    // This education header is the second end candidate for the work block, used
                    // when no project header follows its start.
                    int int_memoP01 = GBI.GetMatchIndex("教育背景[0-9]{4}", getTxt);
                    if (int_memoP01 < 0)
                    {
                        int_memoP01 = GBI.GetMatchIndex("教育背景[：★◆:]{1}[0-9]{4}", getTxt);
                    }
                    if (int_memoP01 < 0)
                    {
                        int_memoP01 = GBI.GetMatchIndex("教育经历[0-9]{4}", getTxt); if (int_memoP01 < 0)
                        {
                            int_memoP01 = GBI.GetMatchIndex("教育经历", getTxt);
                        }
                    }
                    if (int_memoP01 < 0)
                    {
                        int_memoP01 = GBI.GetMatchIndex("教育经历：[0-9]{4}", getTxt);
                        if (int_memoP01 < 0)
                        {
                            int_memoP01 = GBI.GetMatchIndex("教育及培训[0-9]{4}", getTxt);
                        }
                        if (int_memoP01 < 0)
                        {
                            int_memoP01 = GBI.GetMatchIndex("教育培训[：★◆:]{1}[0-9]{4}", getTxt);
                        }
                        if (int_memoP01 < 0)
                        {
                            int_memoP01 = GBI.GetMatchIndex("教育情况", getTxt);
                        }
                        if (int_memoP01 < 0)
                        {
                            int_memoP01 = GBI.GetMatchIndex("教育履历", getTxt);
                        }
                        if (int_memoP01 < 0)
                        {
                            int_memoP01 = GBI.GetMatchIndex("教育背景.+[0-9]{4}", getTxt);
                        }
                        if (int_memoP01 < 0)
                        {
                            int_memoP01 = GBI.GetMatchIndex("学历教育", getTxt);
                        }
                    }
                    // '语言能力' is the third end candidate. A self-assessment or skills heading
                    // ('自我评价', '其它技能', '技能证书') is the fourth.
                    int int_strF28 = GBI.GetMatchIndex("语言能力", getTxt);
                    int int_strPA0110 = GBI.GetMatchIndex("自我评价", getTxt);
                    if (int_strPA0110 < 0)
                    {
                        int_strPA0110 = GBI.GetMatchIndex("其它技能", getTxt);
                    }
                    if (int_strPA0110 < 0)
                    {
                        int_strPA0110 = GBI.GetMatchIndex("技能证书[：★◆:]{0,1}", getTxt);
                    }
                    // The work block ends at the first candidate, taken in the order project,
                    // education, language, self-assessment, that lies more than four characters
                    // after the start. The '- 4 > 0' test keeps the slice from being empty or
                    // negative. For example, with the header at 100, the project header at 600 and
                    // a start offset of 4, the block is the 496 characters from 104 up to 599.
                    if (int_str4 > 0 & int_strPPX1 > 0 & int_strPPX1 - int_str4 - 4 > 0)
                    {
                        strWork = getTxt.Substring(int_str4 + int_str731_begin, int_strPPX1 - int_str4 - int_str731_begin);
                    }
                    else if (int_str4 > 0 & int_memoP01 > 0 & int_memoP01 - int_str4 - 4 > 0)
                    {
                        strWork = getTxt.Substring(int_str4 + int_str731_begin, int_memoP01 - int_str4 - int_str731_begin);
                    }
                    else if (int_str4 > 0 & int_strF28 > 0 & int_strF28 > int_str4 & int_strF28 - int_str4 - 4 > 0)
                    {
                        strWork = getTxt.Substring(int_str4 + int_str731_begin, int_strF28 - int_str4 - int_str731_begin);
                    }
                    else if (int_str4 > 0 & int_strPA0110 > 0 & int_strPA0110 > int_str4 & int_strPA0110 - int_str4 - 4 > 0)
                    {
                        strWork = getTxt.Substring(int_str4 + int_str731_begin, int_strPA0110 - int_str4 - int_str731_begin);
                    }
                    else if (int_str4 > 0 && getTxt.Length > int_str4 + 10)
                    {
                        // With no end candidate, the block runs to the end of the text, but only
                        // when more than ten characters follow the header. Otherwise strWork stays
                        // empty and the splitting loop does not run.
                        strWork = getTxt.Substring(int_str4 + int_str731_begin, getTxt.Length - int_str4 - int_str731_begin);
                    }
                    // When the text carries a '工作经验（工作了' summary, the bracketed total such as
                    // '（工作了N年N个月，做了N份工作）' is removed from the block. Otherwise it would be read as
                    // part of the first job.
                    if (strWork.Trim() != "" && getTxt.IndexOf("工作经验（工作了") > 0)
                    {
                        strWork = System.Text.RegularExpressions.Regex.Replace(strWork, "（工作了[0-9]{1,2}年[0-9]{1,2}个月，做了[0-9]{1,2}份工作）", "");
                    }
                    // When the block was found through '在职中离职中提出离职时间', skipping four characters
                    // leaves '职中提出离职时间' at its front. This line removes that remainder.
                    strWork = strWork.Replace("职中提出离职时间", "");
                    strWorkInfo = strWork;
                    //首先获得公司信息

                    alWork = new ArrayList();
                    // whileCount caps the splitting loop at 20 passes. A pass that only drops a
                    // heading and continues still counts toward the cap.
                    int whileCount = 0;
                    // Each pass cuts the next job entry, strWorkA, off the front of strWork and
                    // parses its dates, company, title and detail into a TWork. The entry is then
                    // either merged into alWork or appended to it. The loop stops when strWork is
                    // empty, after 20 passes, or at the first exception. int_str4 > 0 requires
                    // that a work header was found after position 0.
                    while (int_str4 > 0 && strWork.Length > 0)
                    {
                        try
                        {
                            whileCount++; if (whileCount > 20)
                            {
                                break;
                            }
                            if (strWork.Trim() != "")
                            {
                                strWork = strWork.Trim();
                                // One leading marker character is dropped: a colon of either
                                // width, a star or diamond bullet, 'u', 'ü', '于' or '·'. Only one
                                // is removed per pass, even if several follow each other.
                                if (strWork.Trim().IndexOf("：") == 0 || strWork.Trim().IndexOf(":") == 0 || strWork.Trim().IndexOf("★") == 0 || strWork.Trim().IndexOf("◆") == 0 || strWork.Trim().IndexOf("u") == 0 || strWork.Trim().IndexOf("ü") == 0 || strWork.Trim().IndexOf("于") == 0 || strWork.Trim().IndexOf("·") == 0)
                                {
                                    strWork = strWork.Substring(1, strWork.Length - 1);
                                }
                                // Each known lead-in phrase below is cut off only when strWork
                                // starts with it at that moment. The checks run once per pass in
                                // the order written, so text starting with '时间/企业：' followed by
                                // '1.' loses both in one pass, while the reverse order keeps the
                                // second phrase.
                                if (strWork.IndexOf("在职时间：") == 0)
                                {
                                    strWork = strWork.Substring("在职时间：".Length, strWork.Length - "在职时间：".Length);
                                }
                                if (strWork.IndexOf("时间/企业：") == 0)
                                {
                                    strWork = strWork.Substring("时间/企业：".Length, strWork.Length - "时间/企业：".Length);
                                }
                                if (strWork.IndexOf("如下：") == 0)
                                {
                                    strWork = strWork.Substring("如下：".Length, strWork.Length - "如下：".Length);
                                }
                                if (strWork.IndexOf("搜索同事") == 0)
                                {
                                    strWork = strWork.Substring("搜索同事".Length, strWork.Length - "搜索同事".Length);
                                }
                                // Only a leading entry number is dropped here. Numbers inside the
                                // text are handled later, when the detail is formatted.
                                if (strWork.IndexOf("1.") == 0)
                                {
                                    strWork = strWork.Substring("1.".Length, strWork.Length - "1.".Length);
                                }
                                if (strWork.IndexOf("I.") == 0)
                                {
                                    strWork = strWork.Substring("I.".Length, strWork.Length - "I.".Length);
                                }
                                if (strWork.IndexOf("II.") == 0)
                                {
                                    strWork = strWork.Substring("II.".Length, strWork.Length - "II.".Length);
                                }
                                if (strWork.IndexOf("III.") == 0)
                                {
                                    strWork = strWork.Substring("III.".Length, strWork.Length - "III.".Length);
                                }
                                if (strWork.IndexOf("（按时间倒序方式）") == 0)
                                {
                                    strWork = strWork.Substring("（按时间倒序方式）".Length, strWork.Length - "（按时间倒序方式）".Length);
                                }
                                if (strWork.IndexOf("WorkExperience") == 0)
                                {
                                    strWork = strWork.Substring("WorkExperience".Length, strWork.Length - "WorkExperience".Length);
                                }
                                if (strWork.IndexOf("一、") == 0)
                                {
                                    strWork = strWork.Substring("一、".Length, strWork.Length - "一、".Length);
                                }
                            }

                            // strBegin2 keeps the text of the matched date range, so it can be
                            // removed from a company name read right after it. al collects label
                            // positions inside this entry, the way alFlag does for the whole text.
                            // InfoWork1 is the entry being built in this pass.
                            string strBegin2 = "";
                            ArrayList al = new ArrayList();
                            TWork InfoWork1 = new TWork();
                            // To find where this entry ends, the code searches for the next date
                            // in strWork starting from index 1. The date at the very front, which
                            // belongs to this entry, loses its first digit and so cannot match.
                            // The result is relative to that shortened text, so intSend + 1 is the
                            // next date's position in strWork. reg starts as the 'YYYY年M月--' form.
                            string reg = "[0-9]{4}年[0-9]{1,2}月\\-\\-";
                            string strR = "";
                            int intSend = GBI.GetMatchIndex(reg, strWork.Substring(1, strWork.Length - 1), ref strR);
                            if (intSend > 0)
                            {
                                // If the single-dash form 'YYYY年M月-' occurs earlier than the
                                // double-dash form, the earlier date marks the next entry and reg
                                // switches to the single-dash form.
                                int intSend2 = GBI.GetMatchIndex("[0-9]{4}年[0-9]{1,2}月\\-", strWork.Substring(1, strWork.Length - 1), ref strR);
                                if (intSend2 > 0 && intSend2 < intSend)
                                {
                                    reg = "[0-9]{4}年[0-9]{1,2}月\\-";
                                    intSend = intSend2;
                                }
                            }
                            if (intSend < 0)
                            {
                                reg = "[0-9]{4}\\/[0-9]{1,2}\\-";
                                intSend = GBI.GetMatchIndex(reg, strWork.Substring(1, strWork.Length - 1), ref strR);
                            }
                            if (intSend < 0)
                            {
                                reg = "[0-9]{4}\\.[0-9]{1,2}\\-";
                                intSend = GBI.GetMatchIndex(reg, strWork.Substring(1, strWork.Length - 1), ref strR);
                            }
                            if (intSend < 0)
                            {
                                // This step searches for 'YYYY-M-至今' and then sets reg to the
                                // closed form 'YYYY-M-YYYY-M'. If the search succeeds, later steps
                                // are skipped and reg describes the closed form when it is reused
                                // below to test strWorkA.
                                reg = "[0-9]{4}\\-[0-9]{1,2}\\-至今";
                                intSend = GBI.GetMatchIndex(reg, strWork.Substring(1, strWork.Length - 1), ref strR);
                                reg = "[0-9]{4}\\-[0-9]{1,2}\\-[0-9]{4}\\-[0-9]{1,2}";
                            }
                            if (intSend < 0)
                            {
                                // The remaining forms are tried in order, and the first one that
                                // matches decides both intSend and reg. They cover slash, dot,
                                // dash, tilde and '至' separators, '年月' forms, six-digit year-month
                                // ranges, year-only ranges starting with 2, and ranges joined by
                                // '到'.
                                reg = "[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~至]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}";
                                intSend = GBI.GetMatchIndex(reg, strWork.Substring(1, strWork.Length - 1), ref strR);
                            }
                            if (intSend < 0)
                            {
                                reg = "[0-9]{4}\\/[0-9]{1,2}\\-";
                                intSend = GBI.GetMatchIndex(reg, strWork.Substring(1, strWork.Length - 1), ref strR);
                            }
                            if (intSend < 0)
                            {
                                reg = "[0-9]{4}年[0-9]{1,2}月\\-";
                                intSend = GBI.GetMatchIndex(reg, strWork.Substring(1, strWork.Length - 1), ref strR);
                            }
                            if (intSend < 0)
                            {
                                reg = "[0-9]{4}年[0-9]{1,2}月–";
                                intSend = GBI.GetMatchIndex(reg, strWork.Substring(1, strWork.Length - 1), ref strR);
                            }
                            if (intSend < 0)
                            {
                                reg = "[0-9]{4}年[0-9]{1,2}月[―～\\-—–~]{1,2}";
                                intSend = GBI.GetMatchIndex(reg, strWork.Substring(1, strWork.Length - 1), ref strR);
                            }
                            if (intSend < 0)
                            {
                                reg = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}";
                                intSend = GBI.GetMatchIndex(reg, strWork.Substring(1, strWork.Length - 1), ref strR);
                            }

                            if (intSend < 0)
                            {
                                reg = "[0-9]{4}年[0-9]{1,2}月至";
                                intSend = GBI.GetMatchIndex(reg, strWork.Substring(1, strWork.Length - 1), ref strR);
                            }
                            if (intSend < 0)
                            {
                                reg = "[0-9]{4}年[\\-]{2,3}";
                                intSend = GBI.GetMatchIndex(reg, strWork.Substring(1, strWork.Length - 1), ref strR);
                            }
                            if (intSend < 0)
                            {
                                reg = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~]{1,2}";
                                intSend = GBI.GetMatchIndex(reg, strWork.Substring(1, strWork.Length - 1), ref strR);
                            }
                            if (intSend < 0)
                            {
                                // Six digits on both sides of a separator match compact year-month
                                // ranges written without any separator inside each date.
                                reg = "[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}";
                                intSend = GBI.GetMatchIndex(reg, strWork.Substring(1, strWork.Length - 1), ref strR);
                            }
                            if (intSend < 0)
                            {
                                reg = "2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}";
                                intSend = GBI.GetMatchIndex(reg, strWork.Substring(1, strWork.Length - 1), ref strR);
                            }
                            if (intSend < 0)
                            {
                                reg = "[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}到";
                                intSend = GBI.GetMatchIndex(reg, strWork.Substring(1, strWork.Length - 1), ref strR);
                            }
                            if (intSend < 0)
                            {
                                reg = "[0-9]{4}[\\.．]{1,2}[0-9]{1,2}[\\/\\-][0-9]{4}[\\.．]{1,2}[0-9]{1,2}";
                                intSend = GBI.GetMatchIndex(reg, strWork.Substring(1, strWork.Length - 1), ref strR);
                            }
                            if (intSend < 0)
                            {
                                reg = "[0-9]{4}年[0-9]{1,2}月[―～\\-—–~\\/]{1,2}";
                                intSend = GBI.GetMatchIndex(reg, strWork.Substring(1, strWork.Length - 1), ref strR);
                            }

                            string strWorkA = "";
                            string strWorkTitle = "";
                            // A next date found after index 1 splits the text, and strWorkA takes
                            // everything before that date. For example, if the next date starts at
                            // 51 in strWork, intSend is 50 and strWorkA is the first 51
                            // characters.
                            if (intSend > 0)
                            {
                                // Because strWorkA ends right before the next date, it holds this
                                // entry's own date, company line and description, but nothing from
                                // the following entry.
                                strWorkA = strWork.Substring(0, intSend + 1);
                                // If that piece holds no date of the same form and does not start
                                // with two digits, it is a lead-in before the first date, such as
                                // a company or title written ahead of its date, and it is handled
                                // specially. Otherwise strWorkA is the current entry and strWork
                                // moves past it.
                                if (GBI.GetMatchIndex(reg, strWorkA) < 0 && !GetBaseInfo.IsNum(strWorkA.Substring(0, 2)))
                                {
                                    if (strWorkA.Trim() != "" && strWorkA.Length < 20)
                                    {
                                        // A short lead-in that is only a heading, meaning it
                                        // contains '按时间', starts with '一' or equals '时间：', is
                                        // removed from strWork and the pass restarts.
                                        if (strWorkA.IndexOf("按时间") >= 0 || strWorkA.IndexOf("一") == 0 || strWorkA == "时间：")
                                        {
                                            strWork = strWork.Replace(strWorkA, "");
                                            continue;
                                        }
                                    }
                                    try
                                    {
                                        // For a longer lead-in, the lead-in becomes strWorkTitle,
                                        // and the entry content is the text after it. The content
                                        // ends at the next date of the same form found at least
                                        // ten characters further on, so the date that follows the
                                        // lead-in directly is not taken as the next entry.
                                        if (strWorkA.Trim() != "" && strWork.Length > strWorkA.Length)
                                        {
                                            string strWork1 = strWork;
                                            strWork1 = strWork1.Substring(strWorkA.Length, strWork1.Length - strWorkA.Length);
                                            if (strWork1.Length > 10)
                                            {
                                                string strRR = "";
                                                // strWork1 is searched from its tenth character, so
                                                // intSendGBI + 10 is the next date's position in
                                                // strWork1. The '> 10' test requires that date to
                                                // lie more than 20 characters into strWork1.
                                                int intSendGBI = GBI.GetMatchIndex(reg, strWork1.Substring(10, strWork1.Length - 10), ref strRR);
                                                if (intSendGBI > 0 && strRR.Trim() != "" && intSendGBI > 10)
                                                {
                                                    strWork1 = strWork1.Substring(0, intSendGBI + 10);
                                                    // The entry is cut after the last sentence or field
                                                    // delimiter before that next date. Any text between
                                                    // the delimiter and the next date, such as the next
                                                    // company's name, stays in strWork for the next
                                                    // entry.
                                                    ArrayList alGBI = new ArrayList();
                                                    alGBI.Add(".");
                                                    alGBI.Add("。");
                                                    alGBI.Add(";");
                                                    alGBI.Add("；");
                                                    alGBI.Add("!");
                                                    alGBI.Add("！");
                                                    alGBI.Add("/");
                                                    alGBI.Add("企业名称：");
                                                    alGBI.Add("公司名称：");
                                                    int intAstr = 0;
                                                    string strValueGBI = "";
                                                    // Among the delimiters, the one whose last
                                                    // occurrence is furthest to the right wins.
                                                    // strValueGBI keeps its text so that the cut
                                                    // includes the whole delimiter, for example all five
                                                    // characters of '公司名称：'.
                                                    foreach (string strTempag in alGBI)
                                                    {
                                                        if (strWork1.LastIndexOf(strTempag) > 0 && strWork1.LastIndexOf(strTempag) > intAstr)
                                                        {
                                                            intAstr = strWork1.LastIndexOf(strTempag);
                                                            strValueGBI = strTempag;
                                                        }
                                                    }
                                                    if (intAstr != 9999999 && intAstr > 0 && strWork1.Length > intAstr + strValueGBI.Length)
                                                    {
                                                        strWorkTitle = strWorkA;
                                                        // The entry becomes the lead-in plus the content up
                                                        // to and including the delimiter, and that text is
                                                        // removed from strWork by Replace. For example, a
                                                        // 12-character lead-in and a '。' at 80 in strWork1
                                                        // give an entry of 12 + 81 characters.
                                                        strWork1 = strWorkA + strWork1.Substring(0, intAstr + strValueGBI.Length);
                                                        strWorkA = strWork1;
                                                        strWork = strWork.Replace(strWorkA, "");
                                                    }
                                                    else
                                                    {
                                                        // With no usable delimiter, the whole remaining text
                                                        // becomes the last entry, and the loop ends after
                                                        // this pass.
                                                        strWorkA = strWork;
                                                        strWork = "";
                                                    }
                                                }
                                                else
                                                {
                                                    // With no later date of the same form, the lead-in
                                                    // is kept as the title and everything that is left
                                                    // forms a single entry.
                                                    strWorkTitle = strWorkA;
                                                    strWorkA = strWork;
                                                    strWork = "";
                                                }
                                            }
                                            else
                                            {
                                                // When the text after the lead-in is ten characters
                                                // or fewer, there is nothing to split, and
                                                // everything left forms the last entry.
                                                strWorkA = strWork;
                                                strWork = "";
                                            }
                                        }
                                        else
                                        {
                                            strWorkA = strWork;
                                            strWork = "";
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        strWorkA = strWork;
                                        strWork = "";
                                    }
                                }
                                else
                                {
                                    // In the normal case strWorkA is already the current entry,
                                    // and strWork continues from the next date.
                                    strWork = strWork.Substring(intSend + 1, strWork.Length - intSend - 1);
                                }

                            }
                            else
                            {
                                // When no next date exists at all, the remaining text is the final
                                // entry and strWork is emptied, which ends the loop after this
                                // pass.
                                strWorkA = strWork;
                                strWork = "";
                            }

                            // intAdd records which closed-range form matched, for the forms where
                            // splitting into begin and end needs special handling. 1 marks the
                            // generic separator form and 2 marks 'YYYY-M/YYYY-M'. 0 means the
                            // plain separator search is enough.
                            int intAdd = 0;
                            // Open-ended ranges ending in '至今' or '现在' are tried first, in many
                            // separator and '年月' styles, and the first one found in strWorkA is
                            // used. Each later step runs only while gc[0].Value is still empty, so
                            // an earlier pattern takes precedence even when a later one would
                            // match more text.
                            r = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今", RegexOptions.IgnoreCase);
                            m = r.Match(strWorkA);
                            gc = m.Groups;
                            // The chain is nested: the second form is tried only when the first
                            // fails, and all the remaining forms only when the second also fails.
                            // The result is the same first-match order as a flat list.
                            if (gc[0].Value == "")
                            {
                                r = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今", RegexOptions.IgnoreCase);
                                m = r.Match(strWorkA);
                                gc = m.Groups;
                                if (gc[0].Value == "")
                                {
                                    r = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今", RegexOptions.IgnoreCase);
                                    m = r.Match(strWorkA);
                                    gc = m.Groups;

                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-至今", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}\\.[0-9]{1,2}–至今", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}年[0-9]{1,2}月至今", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}年[0-9]{1,2}月–至今", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}\\.[0-9]{1,2}—至今", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}年[0-9]{1,2}月–至今", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}年[0-9]{1,2}月—至今", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}年[0-9]{1,2}月——至今", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}年[0-9]{1,2}月至今", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}年[\\-]{2,3}至今", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}[\\-]{1,2}至今", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}\\.[0-9]{1,2}~至今", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}\\.[0-9]{1,2}~现在", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}年[0-9]{1,2}月[―～\\-—–~]{1,2}至今", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}至今", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}至今", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}至今", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}[～\\-—–~\\.\\/．]{1,2}[0-9]{1,2}[～\\-—–~\\.\\/．]{1,2}至今", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                }
                            }
                            string regStr = "";
                            int regInt = 0;
                            // When no open-ended range matched, closed 'begin-end' ranges are
                            // tried in the same first-match way. The else branch further down
                            // handles the open-ended case.
                            if (gc[0].Value == "")
                            {
                                r = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月", RegexOptions.IgnoreCase);
                                m = r.Match(strWorkA);
                                gc = m.Groups;
                                if (gc[0].Value == "")
                                {
                                    r = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-[0-9]{4}\\/[0-9]{1,2}", RegexOptions.IgnoreCase);
                                    m = r.Match(strWorkA);
                                    gc = m.Groups;
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-[0-9]{4}\\.[0-9]{1,2}", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-[0-9]{4}\\/[0-9]{1,2}", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}年[0-9]{1,2}月\\-[0-9]{4}年[0-9]{1,2}月", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}\\.[0-9]{1,2}—[0-9]{4}\\.[0-9]{1,2}", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}年[0-9]{1,2}月至[0-9]{4}年[0-9]{1,2}月", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}年[\\-]{2,3}[0-9]{4}年", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}[0-9]{4}\\.[0-9]{1,2}", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}年[0-9]{1,2}月[―～\\-—–~]{1,2}[0-9]{4}年[0-9]{1,2}月", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        // This generic form accepts mixed separators inside each
                                        // date and between the two dates. Splitting it therefore
                                        // needs the separator between the dates rather than the
                                        // first dash, and intAdd = 1 marks that.
                                        r = new Regex("[0-9]{4}[～\\-—–~\\/\\.]{1,2}[0-9]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\/\\.]{1,2}[0-9]{1,2}", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                        if (gc[0].Value != "")
                                        {
                                            intAdd = 1;
                                        }
                                        if (gc[0].Value == "")
                                        {
                                            r = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}", RegexOptions.IgnoreCase);
                                            m = r.Match(strWorkA);
                                            gc = m.Groups;
                                        }
                                        if (gc[0].Value == "")
                                        {
                                            r = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}到[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}", RegexOptions.IgnoreCase);
                                            m = r.Match(strWorkA);
                                            gc = m.Groups;
                                        }
                                        if (gc[0].Value == "")
                                        {
                                            r = new Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}", RegexOptions.IgnoreCase);
                                            m = r.Match(strWorkA);
                                            gc = m.Groups;
                                        }
                                        if (gc[0].Value == "")
                                        {
                                            r = new Regex("2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}", RegexOptions.IgnoreCase);
                                            m = r.Match(strWorkA);
                                            gc = m.Groups;
                                        }
                                        if (gc[0].Value == "")
                                        {
                                            r = new Regex("2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}", RegexOptions.IgnoreCase);
                                            m = r.Match(strWorkA);
                                            gc = m.Groups;
                                        }

                                        if (gc[0].Value == "")
                                        {
                                            r = new Regex("[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}至[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}", RegexOptions.IgnoreCase);
                                            m = r.Match(strWorkA);
                                            gc = m.Groups;
                                        }
                                        if (gc[0].Value == "")
                                        {
                                            r = new Regex("[0-9]{4}\\-[0-9]{1,2}\\/[0-9]{4}\\-[0-9]{1,2}", RegexOptions.IgnoreCase);
                                            m = r.Match(strWorkA);
                                            gc = m.Groups;
                                            // intAdd becomes 2 whenever this step runs, and it
                                            // stays 2 if the next pattern matches instead. Such
                                            // matches are then also split at their first '/'
                                            // below, when they contain one.
                                            intAdd = 2;
                                        }
                                        if (gc[0].Value == "")
                                        {
                                            r = new Regex("[0-9]{4}[\\.．]{1,2}[0-9]{1,2}[\\/\\-][0-9]{4}[\\.．]{1,2}[0-9]{1,2}", RegexOptions.IgnoreCase);
                                            m = r.Match(strWorkA);
                                            gc = m.Groups;
                                        }
                                    }

                                }
                                // The matched range is split at the separator between its two
                                // dates. The search order matters: '--' first, then '到', then '-',
                                // and only after that the other dash and tilde characters and '至'.
                                // The reason is that the first single '-' found may lie inside the
                                // start date.
                                if (gc[0].Value != "")
                                {
                                    int intBegin2 = gc[0].Value.IndexOf("--");
                                    if (intBegin2 < 0)
                                    {
                                        intBegin2 = gc[0].Value.IndexOf("到");
                                    }
                                    if (intBegin2 < 0)
                                    {
                                        intBegin2 = gc[0].Value.IndexOf("-");
                                        // In the generic form, the first '-' can be the year-month
                                        // separator of the start date. The pattern below matches
                                        // 'YYYY-MM-', and its length minus one is the position of
                                        // the separator between the dates. For 'YYYY-MM-YYYY-MM'
                                        // the match is eight characters long, so intBegin2 becomes
                                        // 7.
                                        if (intBegin2 > 0 && intAdd == 1)
                                        {
                                            string strLen4 = gc[0].Value;
                                            r = new Regex("[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}[～\\-—–~]{1,2}", RegexOptions.IgnoreCase);
                                            m = r.Match(strLen4);
                                            System.Text.RegularExpressions.GroupCollection gc4 = m.Groups;
                                            if (gc4[0].Value != "")
                                            {
                                                intBegin2 = gc4[0].Value.Length - 1;
                                            }
                                        }
                                    }
                                    if (intBegin2 < 0)
                                    {
                                        string strLen4 = gc[0].Value;
                                        // For '年月' ranges with no ASCII '-', the same trick finds
                                        // the separator after '月'. For a single dash-like
                                        // character, the match length minus one is that
                                        // character's position.
                                        r = new Regex("[0-9]{4}年[0-9]{1,2}月[―～\\-—–~]{1,2}", RegexOptions.IgnoreCase);
                                        m = r.Match(strLen4);
                                        System.Text.RegularExpressions.GroupCollection gc4 = m.Groups;
                                        if (gc4[0].Value != "")
                                        {
                                            intBegin2 = gc4[0].Value.Length - 1;
                                        }
                                    }
                                    if (intBegin2 < 0)
                                    {
                                        intBegin2 = gc[0].Value.IndexOf("—");
                                    }
                                    if (intBegin2 < 0)
                                    {
                                        intBegin2 = gc[0].Value.IndexOf("–");
                                    }
                                    if (intBegin2 < 0)
                                    {
                                        intBegin2 = gc[0].Value.IndexOf("~");
                                    }
                                    if (intBegin2 < 0)
                                    {
                                        intBegin2 = gc[0].Value.IndexOf("～");
                                    }
                                    if (intBegin2 < 0)
                                    {
                                        intBegin2 = gc[0].Value.IndexOf("－");
                                    }
                                    if (intBegin2 < 0)
                                    {
                                        intBegin2 = gc[0].Value.IndexOf("―");
                                    }
                                    // '至' is the last separator tried, and only when the match
                                    // does not contain '至今'.
                                    if (intBegin2 < 0 && gc[0].Value.IndexOf("至今") < 0)
                                    {
                                        intBegin2 = gc[0].Value.IndexOf("至");
                                    }
                                    // strBegin is everything before the separator, and strEnd is
                                    // everything from the separator on. The separator itself is
                                    // stripped from strEnd in the following steps.
                                    InfoWork1.strBegin = gc[0].Value.Substring(0, intBegin2);
                                    InfoWork1.strEnd = gc[0].Value.Substring(intBegin2, gc[0].Value.Length - intBegin2);
                                    // A range joined by '到' keeps its end date with only that one
                                    // character dropped. For other ranges, every dash and tilde
                                    // character is removed from strEnd, including any inside the
                                    // end date itself.
                                    if (InfoWork1.strEnd.Length > 2 && InfoWork1.strEnd.Substring(0, 1) == "到")
                                    {
                                        InfoWork1.strEnd = InfoWork1.strEnd.Substring(1, InfoWork1.strEnd.Length - 1);
                                    }
                                    else
                                    {
                                        // Every '--', '-', '—', '–', '～' and '~' in strEnd is
                                        // removed, wherever it appears.
                                        InfoWork1.strEnd = InfoWork1.strEnd.Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("～", "").Replace("~", "");
                                    }
                                    if (InfoWork1.strEnd.Length > 3)
                                    {
                                        if (InfoWork1.strEnd.Substring(0, 1) == "―" || InfoWork1.strEnd.Substring(0, 1) == "－" || InfoWork1.strEnd.Substring(0, 1) == "～" || InfoWork1.strEnd.Substring(0, 1) == "~" || InfoWork1.strEnd.Substring(0, 1) == "–" || InfoWork1.strEnd.Substring(0, 1) == "—" || InfoWork1.strEnd.Substring(0, 1) == "-")
                                        {
                                            InfoWork1.strEnd = InfoWork1.strEnd.Substring(1, InfoWork1.strEnd.Length - 1);
                                        }
                                    }
                                    // For the generic form, strEnd is rebuilt from the raw match
                                    // after the separator, so the end date keeps its own
                                    // separators. With intBegin2 = 7 on 'YYYY-MM-YYYY-MM', this
                                    // gives 'YYYY-MM'.
                                    if (intAdd == 1)
                                    {
                                        InfoWork1.strEnd = gc[0].Value.Substring(intBegin2, gc[0].Value.Length - intBegin2);
                                        InfoWork1.strEnd = InfoWork1.strEnd.Substring(1, InfoWork1.strEnd.Length - 1);
                                    }
                                    else if (intAdd == 2)
                                    {
                                        // For 'YYYY-M/YYYY-M', the '/' between the dates is the
                                        // split point, so both dates keep their inner '-'.
                                        int IntAdd1 = gc[0].Value.IndexOf("/");
                                        if (IntAdd1 > 0)
                                        {
                                            InfoWork1.strBegin = gc[0].Value.Substring(0, IntAdd1);
                                            InfoWork1.strEnd = gc[0].Value.Substring(IntAdd1 + 1, gc[0].Value.Length - IntAdd1 - 1);
                                        }
                                    }
                                    // Any '至' left in a closed end date is removed; an end of '至今'
                                    // keeps its text.
                                    if (InfoWork1.strEnd.Trim() != "" && InfoWork1.strEnd.IndexOf("至今") < 0)
                                    {
                                        InfoWork1.strEnd = InfoWork1.strEnd.Replace("至", "");
                                    }
                                    // regStr is a fixed template cut to the length of the match,
                                    // and only that length is ever used. regInt + regStr.Length
                                    // points just past the range, which is where the company name
                                    // is read when no label supplies it.
                                    regStr = "2011年04月--2011年04月----".Substring(0, gc[0].Value.Length);
                                    regInt = gc[0].Index;
                                    // Adding the range to al also makes it a boundary, so label
                                    // values that come before it inside the entry stop at the
                                    // date.
                                    al.Add(new FlagItem(regInt, regStr));
                                }
                            }
                            else
                            {
                                // For open-ended ranges, the begin date is the text before the
                                // separator, and strEnd is always '至今'. A separator at position 0,
                                // or none at all, leaves strBegin and strEnd as they were.
                                int intBegin2 = gc[0].Value.IndexOf("--");
                                if (intBegin2 < 0)
                                {
                                    intBegin2 = gc[0].Value.IndexOf("到");
                                }
                                if (intBegin2 < 0)
                                {
                                    intBegin2 = gc[0].Value.IndexOf("-");
                                    // When '-至今' is present, its dash is used instead of the first
                                    // '-'. In 'YYYY-MM-至今' the first '-' is at 4, inside the date,
                                    // while '-至今' starts at 7, which gives strBegin 'YYYY-MM'.
                                    if (intBegin2 > 0 && gc[0].Value.IndexOf("-至今") > 0)
                                    {
                                        intBegin2 = gc[0].Value.IndexOf("-至今");
                                    }
                                }
                                if (intBegin2 < 0)
                                {
                                    intBegin2 = gc[0].Value.IndexOf("–");
                                }
                                if (intBegin2 < 0)
                                {
                                    intBegin2 = gc[0].Value.IndexOf("—");
                                }
                                if (intBegin2 < 0)
                                {
                                    intBegin2 = gc[0].Value.IndexOf("~");
                                }
                                if (intBegin2 < 0)
                                {
                                    intBegin2 = gc[0].Value.IndexOf("～");
                                }
                                if (intBegin2 < 0)
                                {
                                    intBegin2 = gc[0].Value.IndexOf("－");
                                }
                                if (intBegin2 < 0)
                                {
                                    intBegin2 = gc[0].Value.IndexOf("―");
                                }
                                if (intBegin2 < 0)
                                {
                                    intBegin2 = gc[0].Value.IndexOf("至");
                                }
                                if (intBegin2 > 0)
                                {
                                    InfoWork1.strBegin = gc[0].Value.Substring(0, intBegin2);
                                    InfoWork1.strEnd = "至今";
                                }
                                // Same placeholder idea as for closed ranges: only the length of
                                // this template matters, and the range is added to al as a
                                // boundary.
                                regStr = "2011年04月--至今-----".Substring(0, gc[0].Value.Length);
                                regInt = gc[0].Index;
                                al.Add(new FlagItem(regInt, regStr));
                            }
                            try
                            {
                                // strBegin2 keeps the matched range text, so it can be removed
                                // from a company name that is read right after the range.
                                if (!Convert.IsDBNull(gc[0].Value) && gc[0].Value != null)
                                {
                                    strBegin2 = gc[0].Value;
                                }
                            }
                            catch (Exception e)
                            { }
                            try
                            {
                                // An entry whose begin and end equal an earlier entry's is treated
                                // as a continuation of that job. The earlier TWork is taken out,
                                // gets this entry's text appended to its detail, and is added
                                // again at the end of alWork.
                                if (InfoWork1.strBegin.Trim() != "" && InfoWork1.strEnd.Trim() != "")
                                {
                                    // n is the count at the start of the loop and is lowered on
                                    // each removal, so the item re-added at the end is not visited
                                    // again. a-- revisits the index that the removal shifted. For
                                    // alWork [X, Y] with Y matching, Y is removed at a = 1, a
                                    // becomes 0 and n becomes 1, the loop stops, and Y is
                                    // appended.
                                    for (int a = 0, n = alWork.Count; a < n; a++)
                                    {
                                        TWork InfoWork = (TWork)alWork[a];
                                        if (InfoWork.strBegin == InfoWork1.strBegin && InfoWork.strEnd == InfoWork1.strEnd)
                                        {
                                            alWork.RemoveAt(a);
                                            a--; n--;
                                            // Line breaks are inserted after sentence and clause
                                            // ends and next to known field labels, so that the
                                            // stored detail reads one item per line. Some labels
                                            // get the break before them and some after, exactly as
                                            // listed.
                                            InfoWork.strDetail = InfoWork.strDetail + strWorkA.Replace("。", "。\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司介绍：", "公司介绍：\r\n").Replace("所属行业：", "所属行业：\r\n").Replace("公司性质：", "公司性质：\r\n").Replace("公司规模：", "公司规模：\r\n").Replace("职位类别：", "职位类别：\r\n").Replace("汇报对象：", "汇报对象：\r\n").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "职位月薪（税前）：\r\n").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "职责描述：\r\n").Replace("工作业绩及成果：", "工作业绩及成果：\r\n");
                                            if (InfoWork.strTitle.Trim() == "" && InfoWork.strDetail.Trim() != "")
                                            {
                                                // With no title yet, the title is the first run of
                                                // letters or CJK characters that is directly
                                                // followed by a 'YYYY.M' date in the detail.
                                                r = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[0-9]{4}\\.[0-9]{1,2}", RegexOptions.IgnoreCase);
                                                m = r.Match(InfoWork.strDetail.Trim());
                                                gc = m.Groups;
                                                if (gc[0].Value != "")
                                                {
                                                    InfoWork.strTitle = gc[0].Value;
                                                    // The date and '未填写' are then cut from that run, and
                                                    // GetWorkInfoTitleIndex may narrow it further. Its
                                                    // ref result replaces the title only when it is not
                                                    // empty.
                                                    r = new Regex("[0-9]{4}\\.[0-9]{1,2}", RegexOptions.IgnoreCase);
                                                    m = r.Match(InfoWork.strTitle.Trim());
                                                    gc = m.Groups;
                                                    if (gc[0].Value.Trim() != "")
                                                    {
                                                        InfoWork.strTitle = InfoWork.strTitle.Replace(gc[0].Value.Trim(), "").Replace("未填写", "");
                                                        if (InfoWork.strTitle.Trim() != "")
                                                        {
                                                            string strTitle1 = "";
                                                            GetWorkInfoTitleIndex(InfoWork.strTitle, ref strTitle1);
                                                            if (strTitle1.Trim() != "")
                                                            {
                                                                InfoWork.strTitle = strTitle1;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            alWork.Add(InfoWork);
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            { }
                            // From here, al is filled with the positions of sub-labels inside
                            // strWorkA, each with its own fallback spellings. A label found
                            // nowhere goes in with -1 and never ends a value. The company, title
                            // and city values below each run from their label to the nearest later
                            // position in al.
                            string strgongsijianjie = "公司介绍：";
                            int intgongsijianjie = strWorkA.IndexOf(strgongsijianjie);
                            if (intgongsijianjie < 0)
                            {
                                strgongsijianjie = "公司介绍:";
                                intgongsijianjie = strWorkA.IndexOf(strgongsijianjie);
                            }
                            // Only the last spelling tried is added, found or not, so each label
                            // has at most one item in al.
                            al.Add(new FlagItem(intgongsijianjie, strgongsijianjie));

                            string strSuoshuhangye = "所属行业：";
                            int intSuoshuhangye = strWorkA.IndexOf(strSuoshuhangye);
                            al.Add(new FlagItem(intSuoshuhangye, strSuoshuhangye));

                            string strGongsixingzhi = "公司性质：";
                            int intGongsixingzhi = strWorkA.IndexOf(strGongsixingzhi);
                            al.Add(new FlagItem(intGongsixingzhi, strGongsixingzhi));

                            string strGongsiguimo = "公司规模：";
                            int intGongsiguimo = strWorkA.IndexOf(strGongsiguimo);
                            al.Add(new FlagItem(intGongsiguimo, strGongsiguimo));

                            string strZhiweileibie = "职位类别：";
                            int intZhiweileibie = strWorkA.IndexOf(strZhiweileibie);
                            al.Add(new FlagItem(intZhiweileibie, strZhiweileibie));

                            string strHuibaoduixiang = "汇报对象：";
                            int intHuibaoduixiang = strWorkA.IndexOf(strHuibaoduixiang);
                            al.Add(new FlagItem(intHuibaoduixiang, strHuibaoduixiang));

                            string strXiashurenshu = "下属人数：";
                            int intXiashurenshu = strWorkA.IndexOf(strXiashurenshu);
                            al.Add(new FlagItem(intXiashurenshu, strXiashurenshu));

                            string strgongzijixiaoduishui = "职位月薪（税前）：";
                            int intgongzijixiaoduishui = strWorkA.IndexOf(strgongzijixiaoduishui);
                            al.Add(new FlagItem(intgongzijixiaoduishui, strgongzijixiaoduishui));

                            string strgongzididian = "工作地点：";
                            int intgongzididian = strWorkA.IndexOf(strgongzididian);
                            al.Add(new FlagItem(intgongzididian, strgongzididian));

                            string strzhizerenwu = "职责描述：";
                            int intzhizerenwu = strWorkA.IndexOf(strzhizerenwu);
                            al.Add(new FlagItem(intzhizerenwu, strzhizerenwu));

                            string strgongzijixiao = "工作业绩及成果：";
                            int intgongzijixiao = strWorkA.IndexOf(strgongzijixiao);
                            al.Add(new FlagItem(intgongzijixiao, strgongzijixiao));


                            string strYuexin = "月薪：";
                            int intYuexin = strWorkA.IndexOf(strYuexin);
                            if (intYuexin < 0)
                            {
                                strYuexin = "月薪:";
                                intYuexin = strWorkA.IndexOf(strYuexin); if (intYuexin < 0)
                                {
                                    strYuexin = "收入：";
                                    intYuexin = strWorkA.IndexOf(strYuexin);
                                }
                            }
                            al.Add(new FlagItem(intYuexin, strYuexin));

                            string strGongsiAdd = "企业性质：";
                            int intGongsiAdd = strWorkA.IndexOf(strGongsiAdd);
                            if (intGongsiAdd < 0)
                            {
                                strGongsiAdd = "企业性质/规模：";
                                intGongsiAdd = strWorkA.IndexOf(strGongsiAdd);
                            }
                            al.Add(new FlagItem(intGongsiAdd, strGongsiAdd));

                            string strGongzimiaoshu = "工作描述：";
                            int intGongzimiaoshu = strWorkA.IndexOf(strGongzimiaoshu);
                            if (intGongzimiaoshu < 0)
                            {
                                strGongzimiaoshu = "工作描述:";
                                intGongzimiaoshu = strWorkA.IndexOf(strGongzimiaoshu);
                            }
                            al.Add(new FlagItem(intGongzimiaoshu, strGongzimiaoshu));

                            string strGongsimiaoshu = "公司描述：";
                            int intGongsimiaoshu = strWorkA.IndexOf(strGongsimiaoshu);
                            if (intGongsimiaoshu < 0)
                            {
                                strGongsimiaoshu = "公司描述:";
                                intGongsimiaoshu = strWorkA.IndexOf(strGongsimiaoshu);
                            }
                            al.Add(new FlagItem(intGongsimiaoshu, strGongsimiaoshu));

                            string strGongsihangye = "公司行业：";
                            int intGongsihangye = strWorkA.IndexOf(strGongsihangye);
                            if (intGongsihangye < 0)
                            {
                                strGongsihangye = "公司行业:";
                                intGongsihangye = strWorkA.IndexOf(strGongsihangye);
                                // '行业：' is the ending of both '公司行业：' and '所属行业：'. It is tried
                                // only when neither of those was found.
                                if (intGongsihangye < 0 && intSuoshuhangye < 0)
                                {
                                    strGongsihangye = "行业：";
                                    intGongsihangye = strWorkA.IndexOf(strGongsihangye);
                                }
                            }
                            al.Add(new FlagItem(intGongsihangye, strGongsihangye));

                            string strZhizerenwu = "工作职责：";
                            int intZhizerenwu = strWorkA.IndexOf(strZhizerenwu);
                            if (intZhizerenwu < 0)
                            {
                                strZhizerenwu = "工作职责和业绩：";
                                intZhizerenwu = strWorkA.IndexOf(strZhizerenwu);
                                if (intZhizerenwu < 0)
                                {
                                    strZhizerenwu = "工作职责";
                                    intZhizerenwu = strWorkA.IndexOf(strZhizerenwu);
                                }
                            }
                            al.Add(new FlagItem(intZhizerenwu, strZhizerenwu));
                            String strZhiwu = "职务：";
                            int intZhiwu = strWorkA.IndexOf(strZhiwu);
                            // When '担任职务：' occurs after position 0, it replaces '职务：' as the title
                            // label, and its length is used when the title is sliced.
                            if (strWorkA.IndexOf("担任职务：") > 0)
                            {
                                strZhiwu = "担任职务：";
                                intZhiwu = strWorkA.IndexOf(strZhiwu);
                            }
                            al.Add(new FlagItem(intZhiwu, strZhiwu));
                            String strZhiwei = "职位：";
                            int intZhiwei = strWorkA.IndexOf(strZhiwei);
                            if (intZhiwei < 0)
                            {
                                strZhiwei = "职位:";
                                intZhiwei = strWorkA.IndexOf(strZhiwei);
                            }
                            al.Add(new FlagItem(intZhiwei, strZhiwei));
                            // '规模:' with a half-width colon is added only when '公司规模：' is absent.
                            if (intGongsiguimo < 0)
                            {
                                String strGongsiguimo1 = "规模:";
                                int intGongsiguimo1 = strWorkA.IndexOf(strGongsiguimo1);
                                al.Add(new FlagItem(intGongsiguimo1, strGongsiguimo1));
                            }
                            String strBumen = "所在部门：";
                            int intBumen = strWorkA.IndexOf(strBumen);
                            // A department label is added only when it is found after position 0,
                            // except for the last fallback '部门:', which is added even when it is
                            // missing.
                            if (intBumen > 0)
                            {
                                al.Add(new FlagItem(intBumen, strBumen));
                            }
                            else
                            {
                                strBumen = "部门：";
                                intBumen = strWorkA.IndexOf(strBumen);
                                if (intBumen > 0)
                                {
                                    al.Add(new FlagItem(intBumen, strBumen));
                                }
                                else
                                {
                                    strBumen = "部门:";
                                    intBumen = strWorkA.IndexOf(strBumen);
                                    al.Add(new FlagItem(intBumen, strBumen));
                                }
                            }
                            String strJianjie = "公司简介：";
                            int intJianjie = strWorkA.IndexOf(strJianjie);
                            if (intJianjie < 0)
                            {
                                strJianjie = "企业简介：";
                                intJianjie = strWorkA.IndexOf(strJianjie);
                            }
                            if (intJianjie < 0)
                            {
                                strJianjie = "简介：";
                                intJianjie = strWorkA.IndexOf(strJianjie);
                            }
                            al.Add(new FlagItem(intJianjie, strJianjie));

                            String strZhuyaozhize = "主要职责：";
                            int intZhuyaozhize = strWorkA.IndexOf(strZhuyaozhize);
                            if (intZhuyaozhize < 0)
                            {
                                strZhuyaozhize = "主要职责:";
                                intZhuyaozhize = strWorkA.IndexOf(strZhuyaozhize);
                            }
                            al.Add(new FlagItem(intZhuyaozhize, strZhuyaozhize));

                            String strGongzuoneirong = "工作内容：";
                            int intGongzuoneirong = strWorkA.IndexOf(strGongzuoneirong);
                            if (intGongzuoneirong < 0)
                            {
                                strGongzuoneirong = "工作内容:";
                                intGongzuoneirong = strWorkA.IndexOf(strGongzuoneirong);
                            }
                            al.Add(new FlagItem(intGongzuoneirong, strGongzuoneirong));

                            String strGongzuozhizeneirong = "工作职责及内容：";
                            int intGongzuozhizeneirong = strWorkA.IndexOf(strGongzuozhizeneirong);
                            if (intGongzuozhizeneirong < 0)
                            {
                                strGongzuozhizeneirong = "工作职责及内容";
                                intGongzuozhizeneirong = strWorkA.IndexOf(strGongzuozhizeneirong);
                                if (intGongzuozhizeneirong < 0)
                                {
                                    strGongzuozhizeneirong = "具体内容：";
                                    intGongzuozhizeneirong = strWorkA.IndexOf(strGongzuozhizeneirong);
                                }
                            }
                            if (intGongzuozhizeneirong < 0)
                            {
                                strGongzuozhizeneirong = "主要承担工作：";
                                intGongzuozhizeneirong = strWorkA.IndexOf(strGongzuozhizeneirong);
                            }
                            if (intGongzuozhizeneirong < 0)
                            {
                                strGongzuozhizeneirong = "主要承担工作:";
                                intGongzuozhizeneirong = strWorkA.IndexOf(strGongzuozhizeneirong);
                            }
                            if (intGongzuozhizeneirong < 0)
                            {
                                strGongzuozhizeneirong = "工作经验主要职责：";
                                intGongzuozhizeneirong = strWorkA.IndexOf(strGongzuozhizeneirong);
                            }
                            if (intGongzuozhizeneirong < 0)
                            {
                                strGongzuozhizeneirong = "工作经验";
                                intGongzuozhizeneirong = strWorkA.IndexOf(strGongzuozhizeneirong);
                            }
                            al.Add(new FlagItem(intGongzuozhizeneirong, strGongzuozhizeneirong));


                            String strLidedan1 = "历任：";
                            int intLidedan1 = strWorkA.IndexOf(strLidedan1);
                            al.Add(new FlagItem(intLidedan1, strLidedan1));

                            String strLidedan = "任职：";
                            int intLidedan = strWorkA.IndexOf(strLidedan);
                            // The bare '任职' fallback matches more loosely than '任职：'. The title
                            // search from '职务：' below never uses an item with this text as its
                            // boundary.
                            if (intLidedan < 0)
                            {
                                strLidedan = "任职";
                                intLidedan = strWorkA.IndexOf(strLidedan);
                            }
                            al.Add(new FlagItem(intLidedan, strLidedan));

                            // '职责' is added only when neither the '主要职责' nor the '工作职责' label was
                            // found, because both of them contain it.
                            if (intZhuyaozhize < 0 && intZhizerenwu < 0)
                            {
                                String strZhize = "职责：";
                                int intZhize = strWorkA.IndexOf(strZhize);
                                if (intZhize < 0)
                                {
                                    strZhize = "职责";
                                    intZhize = strWorkA.IndexOf(strZhize);
                                }
                                al.Add(new FlagItem(intZhize, strZhize));
                            }

                            String strZhiweimingchen = "任职岗位：";
                            int intZhiweimingchen = strWorkA.IndexOf(strZhiweimingchen);
                            if (intZhiweimingchen < 0)
                            {
                                strZhiweimingchen = "岗位：";
                                intZhiweimingchen = strWorkA.IndexOf(strZhiweimingchen);
                                if (intZhiweimingchen < 0)
                                {
                                    strZhiweimingchen = "职位名称：";
                                    intZhiweimingchen = strWorkA.IndexOf(strZhiweimingchen);
                                    if (intZhiweimingchen < 0)
                                    {
                                        strZhiweimingchen = "职能";
                                        intZhiweimingchen = strWorkA.IndexOf(strZhiweimingchen);
                                    }
                                }
                            }
                            if (intZhiweimingchen < 0)
                            {
                                strZhiweimingchen = "部门职位";
                                intZhiweimingchen = strWorkA.IndexOf(strZhiweimingchen);
                            }
                            al.Add(new FlagItem(intZhiweimingchen, strZhiweimingchen));
                            String strGongzuodidain = "所在地区：";
                            int intGongzuodidain = strWorkA.IndexOf(strGongzuodidain);
                            if (intGongzuodidain < 0)
                            {
                                strGongzuodidain = "所在地区:";
                                intGongzuodidain = strWorkA.IndexOf(strGongzuodidain);
                            }
                            if (intGongzuodidain < 0)
                            {
                                strGongzuodidain = "负责区域：";
                                intGongzuodidain = strWorkA.IndexOf(strGongzuodidain);
                            }
                            if (intGongzuodidain < 0)
                            {
                                strGongzuodidain = "负责区域:";
                                intGongzuodidain = strWorkA.IndexOf(strGongzuodidain);
                            }
                            al.Add(new FlagItem(intGongzuodidain, strGongzuodidain));

                            String strGongsimingcheng = "单位名称：";
                            int intGongsimingcheng = strWorkA.IndexOf(strGongsimingcheng);
                            if (intGongsimingcheng < 0)
                            {
                                strGongsimingcheng = "单位名称:";
                                intGongsimingcheng = strWorkA.IndexOf(strGongsimingcheng);
                            }
                            if (intGongsimingcheng < 0)
                            {
                                strGongsimingcheng = "公司名称：";
                                // The company label is searched as a pattern that accepts either
                                // colon, while the stored text uses the full-width one. Both
                                // colons are a single character, so strGongsimingcheng.Length is
                                // right in either case.
                                intGongsimingcheng = GBI.GetMatchIndex("公司名称[：:]{1}", strWorkA);
                            }
                            if (intGongsimingcheng < 0)
                            {
                                strGongsimingcheng = "公司名称:";
                                intGongsimingcheng = strWorkA.IndexOf(strGongsimingcheng);
                            }
                            if (intGongsimingcheng < 0)
                            {
                                strGongsimingcheng = "公司：";
                                // '公司' followed by a colon is tried only after all longer company
                                // labels have failed, since it also matches inside them.
                                intGongsimingcheng = GBI.GetMatchIndex("公司[：:]{1}", strWorkA);
                            }
                            if (intGongsimingcheng < 0)
                            {
                                strGongsimingcheng = "公司名";
                                intGongsimingcheng = GBI.GetMatchIndex("公司名", strWorkA);
                            }
                            al.Add(new FlagItem(intGongsimingcheng, strGongsimingcheng));

                            String strZhuyaochanpin = "主要产品：";
                            int intZhuyaochanpin = strWorkA.IndexOf(strZhuyaochanpin);
                            if (intZhuyaochanpin < 0)
                            {
                                strZhuyaochanpin = "主要产品:";
                                intZhuyaochanpin = strWorkA.IndexOf(strZhuyaochanpin);
                            }
                            al.Add(new FlagItem(intZhuyaochanpin, strZhuyaochanpin));

                            String strHuibaoshangji = "汇报上级：";
                            int intHuibaoshangji = strWorkA.IndexOf(strHuibaoshangji);
                            al.Add(new FlagItem(intHuibaoshangji, strHuibaoshangji));
                            String strGuanlixiaji = "管理下级：";
                            int intGuanlixiaji = strWorkA.IndexOf(strGuanlixiaji);
                            al.Add(new FlagItem(intGuanlixiaji, strGuanlixiaji));

                            String strZhixianshangji = "直线上级：";
                            int intZhixianshangji = strWorkA.IndexOf(strZhixianshangji);
                            if (intZhixianshangji < 0)
                            {
                                strZhixianshangji = "直接上级：";
                                intZhixianshangji = strWorkA.IndexOf(strZhixianshangji);
                            }
                            al.Add(new FlagItem(intZhixianshangji, strZhixianshangji));
                            // With a company label, the company is the text from the end of the
                            // label to the nearest later position in al, with colons and '|'
                            // removed. intActionString starts at 1000000 to mean 'no later label',
                            // and the length test then fails for any text shorter than that, so
                            // nothing is read. For example, '公司名称：' at 10 and '职位：' at 30 give the
                            // 15 characters starting at 15.
                            if (intGongsimingcheng >= 0)
                            {
                                int intActionString = 1000000;
                                foreach (FlagItem flagItem2 in al)
                                {
                                    if (flagItem2.Index > intGongsimingcheng)
                                    {
                                        if (flagItem2.Index < intActionString)
                                        {
                                            intActionString = flagItem2.Index;
                                            String strBegin1 = flagItem2.Value;
                                        }
                                    }
                                }
                                if (intActionString - intGongsimingcheng - strGongsimingcheng.Length < strWorkA.Length)
                                {
                                    InfoWork1.strCompany = strWorkA.Substring(intGongsimingcheng + strGongsimingcheng.Length, intActionString - intGongsimingcheng - strGongsimingcheng.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                }
                            }
                            // Without a labelled company, a lead-in title line from the split
                            // (strWorkTitle) supplies it. GetWorkInfoTitleIndex picks a job title
                            // out of it into strTitle, that title is removed, and the rest becomes
                            // the company without a trailing opening bracket.
                            if (InfoWork1.strCompany.Trim() == "" && strWorkTitle.Trim() != "" && strWorkTitle.Length > 1)
                            {
                                GetWorkInfoTitleIndex(strWorkTitle, ref InfoWork1.strTitle);
                                if (InfoWork1.strTitle != "")
                                {
                                    strWorkTitle = strWorkTitle.Replace(InfoWork1.strTitle, "");
                                }
                                InfoWork1.strCompany = strWorkTitle;
                                if (InfoWork1.strCompany.Length > 1 && (InfoWork1.strCompany.Substring(InfoWork1.strCompany.Length - 1, 1) == "（" || InfoWork1.strCompany.Substring(InfoWork1.strCompany.Length - 1, 1) == "("))
                                {
                                    InfoWork1.strCompany = InfoWork1.strCompany.Substring(0, InfoWork1.strCompany.Length - 1);
                                }
                            }
                            else if (InfoWork1.strCompany.Trim() == "" && regInt >= 0)
                            {
                                //获得公司名
                                int intActionString = 1000000;
                                //获得控制字符串
                                foreach (FlagItem flagItem2 in al)
                                {
                                    // Otherwise the company is read from just after the date range
                                    // up to the nearest later label in al. When no range matched,
                                    // regInt is 0 and regStr is empty, so the read starts at the
                                    // beginning of the entry.
                                    if (flagItem2.Index > regInt)
                                    {
                                        if (flagItem2.Index < intActionString)
                                        {
                                            intActionString = flagItem2.Index;
                                            String strBegin1 = flagItem2.Value;
                                        }
                                    }
                                }
                                // The same sentinel rule applies here: with no later label the
                                // length test fails and no company is taken. Colons and the
                                // literal '公司名称' are removed from the slice.
                                if (intActionString - regInt - regStr.Length < strWorkA.Length)
                                {
                                    string strCompany1 = strWorkA.Substring(regInt + regStr.Length, intActionString - regInt - regStr.Length).Replace("：", "").Replace(":", "").Replace("公司名称", "");
                                    // A '|' separates the company from the rest of the line. The
                                    // part before it is the company, and the part after it is
                                    // searched for the title.
                                    int intActionString2 = strCompany1.IndexOf("|");
                                    if (intActionString2 > 0)
                                    {
                                        InfoWork1.strCompany = strCompany1.Substring(0, intActionString2);
                                        strCompany1 = strCompany1.Substring(intActionString2 + 1, strCompany1.Length - intActionString2 - 1);
                                        intActionString2 = strCompany1.LastIndexOf("（");
                                        // A trailing full-width bracketed part is cut from the
                                        // rest, unless the rest contains one of the listed city
                                        // names in full-width brackets, which belong to company
                                        // names. Whatever follows a further '|' is the title;
                                        // without one, the whole remainder is.
                                        if (intActionString2 > 0 && strCompany1.IndexOf("（北京）") < 0 && strCompany1.IndexOf("（上海）") < 0 && strCompany1.IndexOf("（广州）") < 0 && strCompany1.IndexOf("（深圳）") < 0 && strCompany1.IndexOf("（杭州）") < 0 && strCompany1.IndexOf("（成都）") < 0 && strCompany1.IndexOf("（重庆）") < 0 && strCompany1.IndexOf("（南京）") < 0 && strCompany1.IndexOf("（苏州）") < 0 && strCompany1.IndexOf("（厦门）") < 0 && strCompany1.IndexOf("（大连）") < 0 && strCompany1.IndexOf("（武汉）") < 0)
                                        {
                                            strCompany1 = strCompany1.Substring(0, intActionString2);
                                            intActionString2 = strCompany1.IndexOf("|");
                                            if (intActionString2 > 0)
                                            {
                                                InfoWork1.strTitle = strCompany1.Substring(intActionString2 + 1, strCompany1.Length - intActionString2 - 1);
                                            }
                                            else
                                            {
                                                InfoWork1.strTitle = strCompany1;
                                            }
                                        }
                                        else if (strCompany1.IndexOf("|") > 0)
                                        {
                                            // When the rest still holds '|', GetWorkInfoTitleIndex
                                            // picks the title. Failing that, the text after '人|',
                                            // which follows a headcount, is used with the
                                            // ownership-type words removed, provided enough text
                                            // follows it.
                                            GetWorkInfoTitleIndex(strCompany1, ref InfoWork1.strTitle);
                                            if (InfoWork1.strTitle.Trim() == "")
                                            {
                                                int intA1 = strCompany1.IndexOf("人|");
                                                if (intA1 > 0 && intA1 < strCompany1.Length - 3)
                                                {
                                                    InfoWork1.strTitle = strCompany1.Substring(intA1 + 1, strCompany1.Length - intA1 - 1).Replace("民营公司", "").Replace("国有公司", "").Replace("外资公司", "");
                                                }
                                                else
                                                {
                                                    InfoWork1.strTitle = strCompany1;
                                                }
                                            }
                                        }
                                        else if (strCompany1.Length >= 3 && strCompany1.IndexOf("保密") == 0)
                                        {
                                            InfoWork1.strTitle = strCompany1.Substring(2, strCompany1.Length - 2);
                                        }
                                        else
                                        {
                                            InfoWork1.strTitle = strCompany1;
                                        }
                                        // If the title still contains a dash, a monthly salary
                                        // ('元/月') or a field separator ('|'), it is chosen again
                                        // by GetWorkInfoTitleIndex from the whole entry.
                                        if (InfoWork1.strTitle.IndexOf("-") > 0 || InfoWork1.strTitle.IndexOf("元/月") > 0 || InfoWork1.strTitle.IndexOf("|") > 0)
                                        {
                                            GetWorkInfoTitleIndex(strWorkA, ref InfoWork1.strTitle);
                                        }
                                    }
                                    else if (strCompany1.Length < 40)
                                    {
                                        // Without '|', a slice shorter than 40 characters becomes
                                        // the company, with the matched range text removed. A lone
                                        // closing bracket is discarded.
                                        if (strBegin2.Trim() != "")
                                        {
                                            InfoWork1.strCompany = strCompany1.Replace(strBegin2, "");
                                        }
                                        if (InfoWork1.strCompany == "）" || InfoWork1.strCompany == ")")
                                        {
                                            InfoWork1.strCompany = "";
                                        }
                                    }
                                    if (InfoWork1.strCompany.Trim() != "" && InfoWork1.strTitle.Trim() == "")
                                    {
                                        // A title is then looked for as the word directly before a
                                        // monthly salary such as 'NNNN元/月', with the amount and
                                        // '未填写' removed. Failing that, the word between '|' and
                                        // '|月薪：' is used, or the word between '公司' and '|月薪：'.
                                        r = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[0-9]+元\\/月", RegexOptions.IgnoreCase);
                                        m = r.Match(strWorkA);
                                        gc = m.Groups;
                                        if (gc[0].Value != "")
                                        {
                                            InfoWork1.strTitle = gc[0].Value;
                                            r = new Regex("[0-9]+元\\/月", RegexOptions.IgnoreCase);
                                            m = r.Match(strWorkA);
                                            gc = m.Groups;
                                            if (gc[0].Value != "")
                                            {
                                                InfoWork1.strTitle = InfoWork1.strTitle.Replace(gc[0].Value, "").Replace("未填写", "");
                                            }
                                        }
                                        else
                                        {
                                            r = new Regex("\\|[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：", RegexOptions.IgnoreCase);
                                            m = r.Match(strWorkA);
                                            gc = m.Groups;
                                            if (gc[0].Value != "")
                                            {
                                                InfoWork1.strTitle = gc[0].Value.Replace("|", "").Replace("月薪：", "");
                                            }
                                            else
                                            {
                                                r = new Regex("公司[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：", RegexOptions.IgnoreCase);
                                                m = r.Match(strWorkA);
                                                gc = m.Groups;
                                                if (gc[0].Value != "")
                                                {
                                                    InfoWork1.strTitle = gc[0].Value.Replace("公司", "").Replace("月薪：", "");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // strCity is filled from the '公司性质：' value: the text up to the nearest
                            // later label in al, with colons and '|' removed.
                            if (intGongsixingzhi >= 0)
                            {
                                int intGongsixingzhi1 = 1000000;
                                //获得控制字符串
                                foreach (FlagItem flagItem2 in al)
                                {
                                    if (flagItem2.Index > intGongsixingzhi)
                                    {
                                        if (flagItem2.Index < intGongsixingzhi1)
                                        {
                                            intGongsixingzhi1 = flagItem2.Index;
                                            String strBegin1 = flagItem2.Value;
                                        }
                                    }
                                }
                                if (intGongsixingzhi1 - intGongsixingzhi - strGongsixingzhi.Length < strWorkA.Length)
                                {
                                    InfoWork1.strCity = strWorkA.Substring(intGongsixingzhi + strGongsixingzhi.Length, intGongsixingzhi1 - intGongsixingzhi - strGongsixingzhi.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                }
                            }
                            if (InfoWork1.strCompany.Trim() != "")
                            {
                                // The detail is the entry text after the company name, with the
                                // same line-break formatting. A full-width closing bracket within
                                // its first ten characters, as after a duration like '（2年）', is
                                // cut off together with everything before it.
                                int intActionString3 = strWorkA.IndexOf(InfoWork1.strCompany);
                                if (intActionString3 > 0)
                                {
                                    InfoWork1.strDetail = strWorkA.Substring(intActionString3 + InfoWork1.strCompany.Length, strWorkA.Length - intActionString3 - InfoWork1.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                    intActionString3 = InfoWork1.strDetail.IndexOf("）");
                                    if (intActionString3 > 0 && intActionString3 < 10)
                                    {
                                        InfoWork1.strDetail = InfoWork1.strDetail.Substring(intActionString3 + 1, InfoWork1.strDetail.Length - intActionString3 - 1);
                                    }
                                }
                                else if (intActionString3 == 0 && strWorkA.Length > InfoWork1.strCompany.Length + 3)
                                {
                                    // When the company name starts the entry, the detail is taken
                                    // only if more than three characters follow it.
                                    InfoWork1.strDetail = strWorkA.Substring(InfoWork1.strCompany.Length, strWorkA.Length - InfoWork1.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                }
                            }
                            if (InfoWork1.strTitle.Trim() != "" && InfoWork1.strDetail.Trim() == "")
                            {
                                // If a title is known but there is no detail yet, the detail is
                                // the text after the title's first occurrence past position 0.
                                int intActionString3 = strWorkA.IndexOf(InfoWork1.strTitle.Trim());
                                if (intActionString3 > 0 && strWorkA.Length - intActionString3 - InfoWork1.strTitle.Length > 0)
                                {
                                    InfoWork1.strDetail = strWorkA.Substring(intActionString3 + InfoWork1.strTitle.Length, strWorkA.Length - intActionString3 - InfoWork1.strTitle.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                }
                            }
                            // Only entries with a company or a title are finished and added here.
                            // An entry with neither goes to the fallback branch below, which
                            // guesses both from the raw entry text.
                            if (InfoWork1.strCompany.Trim() != "" || InfoWork1.strTitle.Trim() != "")
                            {
                                InfoWork1.strTitle = InfoWork1.strTitle.Trim().Replace("|", "");
                                // The company is normalised by GetBaseInfo.FormatCompanyName, and
                                // the title text is removed from it, since both may have come from
                                // the same slice.
                                InfoWork1.strCompany = GetBaseInfo.FormatCompanyName(InfoWork1.strCompany.Trim());
                                if (InfoWork1.strTitle.Trim() != "")
                                {
                                    InfoWork1.strCompany = InfoWork1.strCompany.Trim().Replace(InfoWork1.strTitle, "");
                                }
                                if (InfoWork1.strTitle.Trim() == "")
                                {
                                    try
                                    {
                                        // With no title, it is read from the first label present,
                                        // in the order '职务：', '职位：', then a post label, each value
                                        // running to the nearest later label in al. Only one of
                                        // the three is tried, even if its value turns out empty.
                                        // For '职务：', an item with the text '任职' never ends the
                                        // value.
                                        if (intZhiwu >= 0)
                                        {
                                            int intActionString4 = 1000000;
                                            //获得控制字符串
                                            foreach (FlagItem flagItem4 in al)
                                            {
                                                if (flagItem4.Index > intZhiwu)
                                                {
                                                    if (flagItem4.Index < intActionString4)
                                                    {
                                                        if (flagItem4.Value == "任职")
                                                        {
                                                            continue;
                                                        }
                                                        intActionString4 = flagItem4.Index;
                                                        String strBegin4 = flagItem4.Value;
                                                    }
                                                }
                                            }
                                            if (intActionString4 - intZhiwu - strZhiwu.Length < strWorkA.Length && intActionString4 - intZhiwu - strZhiwu.Length > 0)
                                            {
                                                InfoWork1.strTitle = strWorkA.Substring(intZhiwu + strZhiwu.Length, intActionString4 - intZhiwu - strZhiwu.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }
                                        }
                                        else if (intZhiwei >= 0)
                                        {
                                            int intActionString4 = 1000000;
                                            //获得控制字符串
                                            foreach (FlagItem flagItem4 in al)
                                            {
                                                if (flagItem4.Index > intZhiwei)
                                                {
                                                    if (flagItem4.Index < intActionString4)
                                                    {
                                                        intActionString4 = flagItem4.Index;
                                                        String strBegin4 = flagItem4.Value;
                                                    }
                                                }
                                            }
                                            if (intActionString4 - intZhiwei - strZhiwei.Length < strWorkA.Length && intActionString4 - intZhiwei - strZhiwei.Length > 0)
                                            {
                                                InfoWork1.strTitle = strWorkA.Substring(intZhiwei + strZhiwei.Length, intActionString4 - intZhiwei - strZhiwei.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }
                                        }
                                        else if (intZhiweimingchen >= 0)
                                        {
                                            int intActionString4 = 1000000;
                                            //获得控制字符串
                                            foreach (FlagItem flagItem4 in al)
                                            {
                                                if (flagItem4.Index > intZhiweimingchen)
                                                {
                                                    if (flagItem4.Index < intActionString4)
                                                    {
                                                        intActionString4 = flagItem4.Index;
                                                        String strBegin4 = flagItem4.Value;
                                                    }
                                                }
                                            }
                                            if (intActionString4 - intZhiweimingchen - strZhiweimingchen.Length < strWorkA.Length && intActionString4 - intZhiweimingchen - strZhiweimingchen.Length > 0)
                                            {
                                                InfoWork1.strTitle = strWorkA.Substring(intZhiweimingchen + strZhiweimingchen.Length, intActionString4 - intZhiweimingchen - strZhiweimingchen.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }
                                        }
                                        // A title longer than 30 characters is narrowed with
                                        // GetWorkInfoTitleIndex, or cut to its first ten
                                        // characters when that finds nothing.
                                        if (InfoWork1.strTitle.Trim() != "" && InfoWork1.strTitle.Length > 30)
                                        {
                                            string strTitle1 = "";
                                            GetWorkInfoTitleIndex(InfoWork1.strTitle, ref strTitle1);
                                            if (strTitle1.Trim() != "")
                                            {
                                                InfoWork1.strTitle = strTitle1;
                                            }
                                            else
                                            {
                                                InfoWork1.strTitle = InfoWork1.strTitle.Substring(0, 10);
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    { }
                                }
                                try
                                {
                                    // A company followed by a full-width bracketed duration such
                                    // as '（3年' keeps only the text before the bracket, and any
                                    // text after the last '）' becomes the title. '（N个月' is handled
                                    // the same way below.
                                    r = new Regex("（[0-9]+年", RegexOptions.IgnoreCase);
                                    m = r.Match(InfoWork1.strCompany);
                                    gc = m.Groups;
                                    if (gc[0].Value != "")
                                    {
                                        string strCompany = InfoWork1.strCompany.Substring(0, gc[0].Index);
                                        int year1 = InfoWork1.strCompany.LastIndexOf("）");
                                        if (year1 > 0 && InfoWork1.strCompany.Length - year1 - 1 > 0)
                                        {
                                            InfoWork1.strTitle = InfoWork1.strCompany.Substring(year1 + 1, InfoWork1.strCompany.Length - year1 - 1);
                                        }
                                        InfoWork1.strCompany = strCompany;
                                    }
                                    else
                                    {
                                        r = new Regex("（[0-9]+个月", RegexOptions.IgnoreCase);
                                        m = r.Match(InfoWork1.strCompany);
                                        gc = m.Groups;
                                        if (gc[0].Value != "")
                                        {
                                            string strCompany = InfoWork1.strCompany.Substring(0, gc[0].Index);
                                            int year1 = InfoWork1.strCompany.LastIndexOf("）");
                                            if (year1 > 0 && InfoWork1.strCompany.Length - year1 - 1 > 0)
                                            {
                                                InfoWork1.strTitle = InfoWork1.strCompany.Substring(year1 + 1, InfoWork1.strCompany.Length - year1 - 1);
                                            }
                                            InfoWork1.strCompany = strCompany;
                                        }
                                    }
                                }
                                catch (Exception e)
                                { }
                                try
                                {
                                    // swapped records whether company and title were exchanged, so
                                    // that the later city-based split does not run again. The
                                    // exchange is triggered when the title contains a city
                                    // (TitleCityIndex(title) > 0) and also '年' or '月'.
                                    bool swapped = false;
                                    if (InfoWork1.strTitle.Trim() != "" && TitleCityIndex(InfoWork1.strTitle) > 0)
                                    {
                                        if (InfoWork1.strTitle.IndexOf("年") > 0 || InfoWork1.strTitle.IndexOf("月") > 0)
                                        {
                                            if (InfoWork1.strTitle.IndexOf("部") > 0)
                                            {
                                                // When the title also has '部' and a city in
                                                // full-width brackets, the department part becomes
                                                // the company. That part runs from the last '部门', or
                                                // else '部', is cut at '[', and loses a leading '部'
                                                // when longer than three characters. The old company
                                                // becomes the title.
                                                if (InfoWork1.strTitle.IndexOf("（北京）") > 0 || InfoWork1.strTitle.IndexOf("（上海）") > 0 || InfoWork1.strTitle.IndexOf("（广州）") > 0 || InfoWork1.strTitle.IndexOf("（深圳）") > 0 || InfoWork1.strTitle.IndexOf("（成都）") > 0 || InfoWork1.strTitle.IndexOf("（重庆）") > 0 || InfoWork1.strTitle.IndexOf("（南京）") > 0 || InfoWork1.strTitle.IndexOf("（厦门）") > 0 || InfoWork1.strTitle.IndexOf("（杭州）") > 0 || InfoWork1.strTitle.IndexOf("（南京）") > 0 || InfoWork1.strTitle.IndexOf("（苏州）") > 0 || InfoWork1.strTitle.IndexOf("（无锡）") > 0 || InfoWork1.strTitle.IndexOf("（大连）") > 0)
                                                {
                                                    string strTel = InfoWork1.strTitle;
                                                    int intA21 = InfoWork1.strTitle.LastIndexOf("部门");
                                                    if (intA21 < 0)
                                                    {
                                                        intA21 = InfoWork1.strTitle.LastIndexOf("部");
                                                    }
                                                    strTel = strTel.Substring(intA21, strTel.Length - intA21);
                                                    InfoWork1.strTitle = InfoWork1.strCompany;
                                                    intA21 = strTel.IndexOf("[");
                                                    if (intA21 > 0)
                                                    {
                                                        strTel = strTel.Substring(0, intA21);
                                                    }
                                                    if (strTel.Length > 3 && strTel.Substring(0, 1) == "部")
                                                    {
                                                        strTel = strTel.Substring(1, strTel.Length - 1);
                                                    }
                                                    InfoWork1.strCompany = strTel;
                                                    swapped = true;
                                                }
                                            }
                                            if (!swapped)
                                            {
                                                // Otherwise, the part of the title from the city
                                                // position onward becomes the company, cut at '[',
                                                // and the old company becomes the title.
                                                string strTel1 = InfoWork1.strTitle;
                                                int intA22 = TitleCityIndex(InfoWork1.strTitle);
                                                strTel1 = strTel1.Substring(intA22, strTel1.Length - intA22);
                                                InfoWork1.strTitle = InfoWork1.strCompany;
                                                intA22 = strTel1.IndexOf("[");
                                                if (intA22 > 0)
                                                {
                                                    strTel1 = strTel1.Substring(0, intA22);
                                                }
                                                InfoWork1.strCompany = strTel1;
                                                swapped = true;
                                            }
                                        }
                                    }
                                    // With no title, a company that contains a city after position
                                    // 0 is split at the city. The text before it becomes the title
                                    // when it is shorter than the rest and contains none of '中国',
                                    // '公司' or an opening bracket, any of which would mark it as
                                    // part of the name.
                                    if (!swapped && InfoWork1.strTitle.Trim() == "" && TitleCityIndex(InfoWork1.strCompany) > 0)
                                    {
                                        int intA23 = TitleCityIndex(InfoWork1.strCompany);
                                        string strPriv = "";
                                        string strInstit = "";
                                        strPriv = InfoWork1.strCompany.Substring(0, intA23);
                                        strInstit = InfoWork1.strCompany.Replace(strPriv, "");
                                        if (strInstit.Length > strPriv.Length && strPriv.IndexOf("中国") < 0 && strPriv.IndexOf("公司") < 0 && strPriv.IndexOf("(") < 0 && strPriv.IndexOf("（") < 0)
                                        {
                                            InfoWork1.strTitle = InfoWork1.strCompany.Substring(0, intA23);
                                            InfoWork1.strCompany = InfoWork1.strCompany.Replace(InfoWork1.strTitle, "");
                                        }
                                    }
                                    if (InfoWork1.strCompany.Trim() != "" && InfoWork1.strTitle.Trim() == "")
                                    {
                                        // A company with no title is searched for a title with
                                        // GetWorkInfoTitleIndex. When one is found,
                                        // GetCompanyLastName returns a split position, the title
                                        // is removed from the text after it while the part before
                                        // it is kept, and then from the whole company.
                                        GetWorkInfoTitleIndex(InfoWork1.strCompany, ref InfoWork1.strTitle);
                                        if (InfoWork1.strTitle.Trim() != "")
                                        {
                                            string strCompany1 = "";
                                            int intA24 = GetCompanyLastName(InfoWork1.strCompany, ref strCompany1);
                                            if (intA24 > 0 && intA24 < InfoWork1.strCompany.Length - 1)
                                            {
                                                InfoWork1.strCompany = InfoWork1.strCompany.Substring(0, intA24) + strCompany1.Replace(InfoWork1.strTitle, "");
                                            }
                                            else
                                            {
                                                InfoWork1.strCompany = InfoWork1.strCompany.Replace(InfoWork1.strTitle, "");
                                            }
                                            if (InfoWork1.strCompany.Trim() != "" && InfoWork1.strTitle.Trim() != "")
                                            {
                                                InfoWork1.strCompany = InfoWork1.strCompany.Replace(InfoWork1.strTitle, "");
                                            }
                                        }
                                        else
                                        {
                                            // When the company itself yields no title, the whole
                                            // entry is searched instead, and any title found is
                                            // removed from the company.
                                            GetWorkInfoTitleIndex(strWorkA, ref InfoWork1.strTitle);
                                            if (InfoWork1.strTitle.Trim() != "")
                                            {
                                                InfoWork1.strCompany = InfoWork1.strCompany.Replace(InfoWork1.strTitle, "");
                                            }
                                        }
                                        if (InfoWork1.strTitle.Trim() == "")
                                        {
                                            int intA25 = InfoWork1.strCompany.IndexOf("有限公司");
                                            if (intA25 > 0 && InfoWork1.strCompany.Length > intA25 + 1)
                                            {
                                                string strCompany1 = InfoWork1.strCompany.Substring(intA25, InfoWork1.strCompany.Length - intA25);
                                                if (strCompany1.IndexOf("中国") < 0 && strCompany1.IndexOf("公司") < 0)
                                                {
                                                    InfoWork1.strTitle = InfoWork1.strCompany.Substring(intA25, InfoWork1.strCompany.Length - intA25).Replace("有限公司", "");
                                                    if (InfoWork1.strTitle.Trim() != "")
                                                    {
                                                        InfoWork1.strCompany = InfoWork1.strCompany.Replace(InfoWork1.strTitle, "");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception e)
                                { }
                                if (InfoWork1.strTitle.Trim() != "")
                                {
                                    // Both widths of comma are removed from the title.
                                    InfoWork1.strTitle = InfoWork1.strTitle.Replace("，", "").Replace(",", "");
                                }
                                if (InfoWork1.strCompany.Trim() != "")
                                {
                                    //工作处理银联（2年4月）

                                    InfoWork1.strCompany = System.Text.RegularExpressions.Regex.Replace(InfoWork1.strCompany, "\\([0-9]{1,2}年[0-9]{0,1}月{0,1}\\)", "");
                                    InfoWork1.strCompany = System.Text.RegularExpressions.Regex.Replace(InfoWork1.strCompany, "\\([0-9]{1,2}个月{0,1}\\)", "");
                                    InfoWork1.strCompany = System.Text.RegularExpressions.Regex.Replace(InfoWork1.strCompany, "\\([0-9]{1,2}年[0-9]{1,2}个月\\)", "");
                                    InfoWork1.strCompany = System.Text.RegularExpressions.Regex.Replace(InfoWork1.strCompany, "\\([0-9]{1,2}个月\\)", "");
                                    InfoWork1.strCompany = InfoWork1.strCompany.Replace("，", "").Replace(",", "").Replace("～", "");

                                }
                                if (InfoWork1.strDetail.Trim() != "")
                                {
                                    // The detail gets line breaks before more labels and before
                                    // numbered items such as '1、' and '（1）'. Each pass that
                                    // replaces a double break with a single one shortens a run, so
                                    // two passes bring three breaks down to one: three become two,
                                    // then one.
                                    InfoWork1.strDetail = InfoWork1.strDetail.Replace("汇报上级：", "\r\n汇报上级：").Replace("管理下级：", "\r\n管理下级：").Replace("本人职位：", "\r\n本人职位：").Replace("直接上级：", "\r\n直接上级：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("工作内容：", "\r\n工作内容：").Replace("工作内容如下：", "\r\n工作内容如下：").Replace("1)", "\r\n1)").Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("主要职责:", "\r\n主要职责:").Replace("工作业绩:", "\r\n工作业绩:").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    // When '1.', '2.' and '3.' all appear, the detail is treated
                                    // as a numbered list, and a break goes before each of '1.' to
                                    // '16.'.
                                    if (InfoWork1.strDetail.IndexOf("1.") >= 0 && InfoWork1.strDetail.IndexOf("2.") > 0 && InfoWork1.strDetail.IndexOf("3.") > 0)
                                    {
                                        InfoWork1.strDetail = InfoWork1.strDetail.Replace("1.", "\r\n1.").Replace("2.", "\r\n2.").Replace("3.", "\r\n3.").Replace("4.", "\r\n4.").Replace("5.", "\r\n5.").Replace("6.", "\r\n6.").Replace("7.", "\r\n7.").Replace("8.", "\r\n8.").Replace("9.", "\r\n9.").Replace("10.", "\r\n10.").Replace("11.", "\r\n11.").Replace("12.", "\r\n12.").Replace("13.", "\r\n13.").Replace("14.", "\r\n14.").Replace("15.", "\r\n15.").Replace("16.", "\r\n16.").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                        // Breaking before '1.' also splits two-digit numbers:
                                        // '11.' becomes '1\r\n1.' and '12.' becomes '1\r\n2.'.
                                        // These replacements join them back as '\r\n11.',
                                        // '\r\n12.' and so on, up to 19.
                                        InfoWork1.strDetail = InfoWork1.strDetail.Replace("1\r\n1.", "\r\n11.").Replace("1\r\n2.", "\r\n12.").Replace("1\r\n3.", "\r\n13.").Replace("1\r\n4.", "\r\n14.").Replace("1\r\n5.", "\r\n15.").Replace("1\r\n6.", "\r\n16.").Replace("1\r\n7.", "\r\n17.").Replace("1\r\n8.", "\r\n18.").Replace("1\r\n9.", "\r\n19.");
                                        InfoWork1.strDetail = InfoWork1.strDetail.Replace("\r\n1\r\n", "\r\n1").Replace("\r\n2\r\n", "\r\n2");

                                    }
                                    // A detail that contains no 'YYYY.M' date gets one more
                                    // collapse of double breaks.
                                    r = new Regex("[0-9]{4}\\.[0-9]{1,2}", RegexOptions.IgnoreCase);
                                    m = r.Match(InfoWork1.strDetail);
                                    gc = m.Groups;
                                    if (gc[0].Value == "")
                                    {
                                        InfoWork1.strDetail = InfoWork1.strDetail.Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    }
                                }

                                // If the last entry in alWork has the same begin and end, this
                                // entry is merged into it. An empty company or title there is
                                // filled from this entry, and this entry's detail is appended.
                                if (alWork.Count > 0 && InfoWork1.strBegin.Trim() != "" && InfoWork1.strEnd.Trim() != "")
                                {
                                    try
                                    {
                                        int intA26 = alWork.Count - 1;
                                        TWork InfoWork = (TWork)alWork[intA26];
                                        if (InfoWork.strBegin == InfoWork1.strBegin && InfoWork.strEnd == InfoWork1.strEnd)
                                        {
                                            if (InfoWork.strCompany == "" && InfoWork1.strCompany != "")
                                            {
                                                ((TWork)alWork[intA26]).strCompany = InfoWork1.strCompany;
                                            }
                                            if (InfoWork.strTitle == "" && InfoWork1.strTitle != "")
                                            {
                                                ((TWork)alWork[intA26]).strTitle = InfoWork1.strTitle;
                                            }
                                            if (InfoWork1.strDetail != "")
                                            {
                                                ((TWork)alWork[intA26]).strDetail = ((TWork)alWork[intA26]).strDetail + InfoWork1.strDetail;
                                            }

                                            // continue starts the next pass without adding a new
                                            // item. It skips the empty-strWork check at the
                                            // bottom, but the while condition still stops the loop
                                            // when strWork is empty.
                                            continue;
                                        }
                                    }
                                    catch (Exception e)
                                    { }
                                }
                                // A title longer than 50 characters is narrowed with
                                // GetWorkInfoTitleIndex when that finds one.
                                if (InfoWork1.strTitle.Trim() != "" && InfoWork1.strTitle.Length > 50)
                                {
                                    string strTitle1 = "";
                                    GetWorkInfoTitleIndex(InfoWork1.strTitle, ref strTitle1);
                                    if (strTitle1 != "")
                                    {
                                        InfoWork1.strTitle = strTitle1;
                                    }
                                }
                                // Company, detail and title get their final clean-up from
                                // FormatCompanyName, FormatCompanyDetail and
                                // GetBaseInfo.FormatTitle before the entry is appended.
                                if (InfoWork1.strCompany.Trim() != "")
                                {
                                    InfoWork1.strCompany = FormatCompanyName(InfoWork1.strCompany.Trim());
                                }
                                if (InfoWork1.strDetail.Trim() != "")
                                {
                                    InfoWork1.strDetail = FormatCompanyDetail(InfoWork1.strDetail);
                                }
                                if (InfoWork1.strTitle.Trim() != "")
                                {
                                    InfoWork1.strTitle = GetBaseInfo.FormatTitle(InfoWork1.strTitle);
                                }
                                alWork.Add(InfoWork1);
                            }
                            else if (InfoWork1.strCompany.Trim() == "" && InfoWork1.strTitle.Trim() == "" && InfoWork1.strDetail == "" && strWorkA.Trim() != "")
                            {
                                try
                                {
                                    string strTitle2 = "";
                                    // Fallback for an entry with no company, title or detail:
                                    // GetWorkInfoTitleIndex returns a title and its position in
                                    // the raw entry. The company is the text before that position,
                                    // and the detail is the text after the title.
                                    int intA27 = GetWorkInfoTitleIndex(strWorkA, ref strTitle2);
                                    if (strTitle2.Trim() != "" && intA27 > 0)
                                    {
                                        InfoWork1.strTitle = strTitle2;
                                        InfoWork1.strCompany = strWorkA.Substring(0, intA27);

                                        // The company is cut at the first comma of either width,
                                        // or else at '搜索同事', and '至今' is removed from it.
                                        if (InfoWork1.strCompany.IndexOf("，") > 0)
                                        {
                                            int intA271 = InfoWork1.strCompany.IndexOf("，");
                                            InfoWork1.strCompany = InfoWork1.strCompany.Substring(0, intA271).Replace("至今", "");
                                        }
                                        else if (InfoWork1.strCompany.IndexOf(",") > 0)
                                        {
                                            int intA271 = InfoWork1.strCompany.IndexOf(",");
                                            InfoWork1.strCompany = InfoWork1.strCompany.Substring(0, intA271).Replace("至今", "");
                                        }
                                        else if (InfoWork1.strCompany.IndexOf("搜索同事") > 0)
                                        {
                                            int intA271 = InfoWork1.strCompany.IndexOf("搜索同事");
                                            InfoWork1.strCompany = InfoWork1.strCompany.Substring(0, intA271).Replace("至今", "");
                                        }


                                        if (InfoWork1.strBegin.Trim() != "")
                                        {
                                            InfoWork1.strCompany = InfoWork1.strCompany.Replace(InfoWork1.strBegin.Trim(), "");
                                        }
                                        if (InfoWork1.strEnd.Trim() != "")
                                        {
                                            InfoWork1.strCompany = InfoWork1.strCompany.Replace(InfoWork1.strEnd.Trim(), "");
                                        }
                                        // The begin and end dates, every dash and tilde character,
                                        // the colons and the words '现在', '从事' and '在' are removed
                                        // from the company.
                                        InfoWork1.strCompany = InfoWork1.strCompany.Replace("－", "").Replace("-", "").Replace("现在", "").Replace("–", "").Replace("—", "").Replace("~", "").Replace("～", "").Replace("：", "").Replace(":", "").Replace("从事", "").Replace("在", "");
                                        InfoWork1.strDetail = strWorkA.Substring(intA27 + strTitle2.Length, strWorkA.Length - intA27 - strTitle2.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                        // The entry is added only when no entry in alWork has the
                                        // same non-empty begin and end.
                                        bool flag = false;
                                        foreach (TWork InfoWork in alWork)
                                        {
                                            if (InfoWork.strBegin.Trim() != "" && InfoWork.strEnd.Trim() != "" && InfoWork.strBegin == InfoWork1.strBegin && InfoWork.strEnd == InfoWork1.strEnd)
                                            {
                                                flag = true;
                                            }
                                        }
                                        if (!flag)
                                        {
                                            if (InfoWork1.strDetail.Trim() != "")
                                            {
                                                InfoWork1.strDetail = InfoWork1.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                                InfoWork1.strDetail = FormatCompanyDetail(InfoWork1.strDetail);
                                            }
                                            if (InfoWork1.strCompany != "")
                                            {
                                                InfoWork1.strCompany = System.Text.RegularExpressions.Regex.Replace(InfoWork1.strCompany, "\\([0-9]{1,2}年[0-9]{1,2}月\\)", "");
                                                InfoWork1.strCompany = System.Text.RegularExpressions.Regex.Replace(InfoWork1.strCompany, "\\([0-9]{1,2}月\\)", "");
                                            }
                                            if (InfoWork1.strCompany.Trim() != "")
                                            {
                                                InfoWork1.strCompany = FormatCompanyName(InfoWork1.strCompany.Trim());
                                            }
                                            alWork.Add(InfoWork1);
                                        }
                                    }
                                    else if (strWorkA.Trim() != "" && InfoWork1.strBegin != "" && InfoWork1.strEnd != "")
                                    {
                                        string lastCompany = "";
                                        // When there is still no title but the dates are known,
                                        // GetWorkInfoBigCompanyIndex supplies a company and its
                                        // position. The detail is the text after that company, and
                                        // the same duplicate-date check applies.
                                        int intA28 = GetWorkInfoBigCompanyIndex(strWorkA, ref lastCompany);
                                        if (lastCompany.Trim() != "" && intA28 > 0)
                                        {
                                            InfoWork1.strCompany = lastCompany;
                                            InfoWork1.strDetail = strWorkA.Substring(intA28 + lastCompany.Length, strWorkA.Length - intA28 - lastCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                            bool flag = false;
                                            foreach (TWork InfoWork in alWork)
                                            {
                                                if (InfoWork.strBegin.Trim() != "" && InfoWork.strEnd.Trim() != "" && InfoWork.strBegin == InfoWork1.strBegin && InfoWork.strEnd == InfoWork1.strEnd)
                                                {
                                                    flag = true;
                                                }
                                            }
                                            if (!flag)
                                            {
                                                if (InfoWork1.strDetail.Trim() != "")
                                                {
                                                    InfoWork1.strDetail = InfoWork1.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                                    InfoWork1.strDetail = FormatCompanyDetail(InfoWork1.strDetail);
                                                }
                                                if (InfoWork1.strCompany.Trim() != "")
                                                {
                                                    InfoWork1.strCompany = FormatCompanyName(InfoWork1.strCompany.Trim());
                                                }
                                                alWork.Add(InfoWork1);
                                            }
                                        }
                                    }
                                }
                                catch (Exception e)
                                { }
                            }

                            // Once the block is used up the loop ends. Otherwise the next pass
                            // splits what is left.
                            if (strWork == "")
                            {
                                break;
                            }
                        }
                        catch (Exception e)
                        {
                            // Any exception in a pass ends the loop, and the entries already in
                            // alWork are kept.
                            break;

                        }
                    }
                }
                catch (Exception e)
                { }
                try
                {
                    // The education text PA0110 comes from the first education label found:
                    // memoP01, else '教育背景', else '教育培训'. The end is the nearest later alFlag
                    // label, except labels containing '学历', '学校名称' or '专业' and the label '教育背景'.
                    // Those labels therefore never cut the education text short.
                    if (memoP01_1 > 0)
                    {
                        int int_strPPX1 = 1000000;
                        string varPIssue = "";
                        foreach (FlagItem flagItem1 in alFlag)
                        {
                            if (flagItem1.Index > memoP01_1)
                            {
                                if (flagItem1.Index < int_strPPX1)
                                {
                                    if (flagItem1.Value.IndexOf("学历") >= 0)
                                        continue;
                                    else if (flagItem1.Value.IndexOf("学校名称") >= 0)
                                        continue;
                                    else if (flagItem1.Value.IndexOf("专业") >= 0)
                                        continue;
                                    else if (flagItem1.Value == "教育背景")
                                        continue;

                                    int_strPPX1 = flagItem1.Index;
                                    varPIssue = flagItem1.Value;
                                }
                            }
                        }


                        // The slice starts four characters before the end of the label, which for
                        // a four-character label is the label itself, and the label words are
                        // removed afterwards. With '教育经历' at 300 and the next label at 500, the
                        // 200 characters from 300 are taken and '教育经历' is cut out of them.
                        if (int_strPPX1 - memoP01_1 - memoP01.Length < getTxt.Length)
                        {
                            PA0110 = getTxt.Substring(memoP01_1 + memoP01.Length - 4, int_strPPX1 - memoP01_1 - memoP01.Length + 4).Replace("教育经历", "").Replace("教育背景", "").Replace("学历教育", "").Replace("背景：：", "");
                            // Prose education text is split after '；' and '。'. Tabular text
                            // instead gets a break after the yes/no answer of '是否统招', tabs before
                            // the field labels, and a break after each degree word.
                            if (PA0110.IndexOf("；") > 0 || PA0110.IndexOf("。") > 0)
                            {
                                PA0110 = PA0110.Replace("；", "；\r\n").Replace("。", "。\r\n");
                            }
                            else
                            {
                                PA0110 = PA0110.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                                PA0110 = PA0110.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                                PA0110 = PA0110.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            }
                        }
                        else if (int_strPPX1 == 1000000 && varPIssue == "" && getTxt.Length > memoP01_1)
                        {
                            PA0110 = getTxt.Substring(memoP01_1, getTxt.Length - memoP01_1).Replace("教育经历", "").Replace("教育背景", "").Replace("学历教育", "");
                            if (PA0110.IndexOf("；") > 0 || PA0110.IndexOf("。") > 0)
                            {
                                PA0110 = PA0110.Replace("；", "；\r\n").Replace("。", "。\r\n");
                            }
                            else
                            {
                                PA0110 = PA0110.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                                PA0110 = PA0110.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                                PA0110 = PA0110.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            }
                        }
                    }
                    else if (memoP02_1 > 0)
                    {
                        // The '教育背景' branch uses the same steps, except that '教育背景' itself may now
                        // end the block, and a leading colon is dropped when the trimmed text is
                        // longer than three characters.
                        int int_strPPX1 = 1000000;
                        string varPIssue = "";
                        foreach (FlagItem flagItem1 in alFlag)
                        {

                            if (flagItem1.Index > memoP02_1)
                            {
                                if (flagItem1.Index < int_strPPX1)
                                {
                                    if (flagItem1.Value.IndexOf("学历") >= 0)
                                        continue;
                                    else if (flagItem1.Value.IndexOf("学校名称") >= 0)
                                        continue;
                                    else if (flagItem1.Value.IndexOf("专业") >= 0)
                                        continue;

                                    int_strPPX1 = flagItem1.Index;
                                    varPIssue = flagItem1.Value;
                                }
                            }
                        }


                        if (int_strPPX1 - memoP02_1 - strM21.Length < getTxt.Length)
                        {
                            PA0110 = getTxt.Substring(memoP02_1 + strM21.Length - 4, int_strPPX1 - memoP02_1 - strM21.Length + 4).Replace("教育背景", "");
                            if (PA0110.IndexOf("；") > 0 || PA0110.IndexOf("。") > 0)
                            {
                                PA0110 = PA0110.Replace("；", "；\r\n").Replace("。", "。\r\n");
                            }
                            else
                            {
                                PA0110 = PA0110.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                                PA0110 = PA0110.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                                if (PA0110.Trim().Length > 3)
                                {
                                    if (PA0110.Substring(0, 1) == "：" || PA0110.Substring(0, 1) == ":")
                                    {
                                        PA0110 = PA0110.Substring(1, PA0110.Length - 1);
                                    }
                                }
                                PA0110 = PA0110.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            }
                        }
                        else if (int_strPPX1 == 1000000 && varPIssue == "" && memoP02_1 + 8 < getTxt.Length)
                        {
                            PA0110 = getTxt.Substring(memoP02_1 + strM21.Length - 4, getTxt.Length - memoP02_1 - strM21.Length + 4).Replace("教育背景", "");
                            if (PA0110.IndexOf("；") > 0 || PA0110.IndexOf("。") > 0)
                            {
                                PA0110 = PA0110.Replace("；", "；\r\n").Replace("。", "。\r\n");
                            }
                            else
                            {
                                PA0110 = PA0110.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                                PA0110 = PA0110.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                                if (PA0110.Trim().Length > 3)
                                {
                                    if (PA0110.Substring(0, 1) == "：" || PA0110.Substring(0, 1) == ":")
                                    {
                                        PA0110 = PA0110.Substring(1, PA0110.Length - 1);
                                    }
                                }
                                PA0110 = PA0110.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            }
                        }
                    }
                    else if (int_str727 > 0)
                    {
                        // The '教育培训' branch follows the same steps, with only '教育培训' removed from
                        // the slice.
                        int int_strPPX1 = 1000000;
                        string varPIssue = "";
                        foreach (FlagItem flagItem1 in alFlag)
                        {

                            if (flagItem1.Index > int_str727)
                            {
                                if (flagItem1.Index < int_strPPX1)
                                {
                                    if (flagItem1.Value.IndexOf("学历") >= 0)
                                        continue;
                                    else if (flagItem1.Value.IndexOf("学校名称") >= 0)
                                        continue;
                                    else if (flagItem1.Value.IndexOf("专业") >= 0)
                                        continue;

                                    int_strPPX1 = flagItem1.Index;
                                    varPIssue = flagItem1.Value;
                                }
                            }
                        }
                        if (int_strPPX1 - int_str727 - str727.Length < getTxt.Length)
                        {
                            PA0110 = getTxt.Substring(int_str727 + str727.Length - 4, int_strPPX1 - int_str727 - str727.Length + 4).Replace("教育培训", "");
                            if (PA0110.IndexOf("；") > 0 || PA0110.IndexOf("。") > 0)
                            {
                                PA0110 = PA0110.Replace("；", "；\r\n").Replace("。", "。\r\n");
                            }
                            else
                            {
                                PA0110 = PA0110.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                                PA0110 = PA0110.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                                PA0110 = PA0110.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            }
                        }
                        else if (int_strPPX1 == 1000000 && varPIssue == "" && int_str727 + 8 < getTxt.Length)
                        {
                            PA0110 = getTxt.Substring(int_str727 + str727.Length - 4, getTxt.Length - int_str727 - str727.Length + 4).Replace("教育培训", "");
                            if (PA0110.IndexOf("；") > 0 || PA0110.IndexOf("。") > 0)
                            {
                                PA0110 = PA0110.Replace("；", "；\r\n").Replace("。", "。\r\n");
                            }
                            else
                            {
                                PA0110 = PA0110.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                                PA0110 = PA0110.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                                PA0110 = PA0110.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            }
                        }
                    }
                    // The start of the block is cleaned in order. A leading colon goes first. Then
                    // '育/培训' is removed, which remains when the label was the five-character
                    // '教育/培训', since the slice starts one character into it and the removals above
                    // do not cover that form. Then the English headings 'EducationBackground' and
                    // 'Education' are removed.
                    if (PA0110.Trim() != "")
                    {
                        if (PA0110.Substring(0, 1) == ":" || PA0110.Substring(0, 1) == "：")
                        {
                            PA0110 = PA0110.Substring(1, PA0110.Length - 1);
                        }
                        if (PA0110.Length > 5)
                        {
                            if (PA0110.Substring(0, 4) == "育/培训")
                            {
                                PA0110 = PA0110.Substring(4, PA0110.Length - 4);
                            }
                        }
                        if (PA0110.IndexOf("EducationBackground") == 0 && PA0110.Length > 20)
                        {
                            PA0110 = PA0110.Substring("EducationBackground".Length, PA0110.Length - "EducationBackground".Length);
                        }
                        if (PA0110.IndexOf("Education") == 0 && PA0110.Length > 12)
                        {
                            PA0110 = PA0110.Substring("Education".Length, PA0110.Length - "Education".Length);
                        }
                    }
                }
                catch (Exception e)
                { }
                // The project text PPX1 runs from the project label to the nearest later alFlag
                // label. The listed labels, such as '手机', '公司：' and '职务：', are ignored as
                // boundaries, so they may occur inside the project text without ending it.
                string strProject = "";
                try
                {
                    if (strPPX1_1 > 0)
                    {
                        int int_strPPX1 = 1000000;
                        foreach (FlagItem flagItem1 in alFlag)
                        {
                            if (flagItem1.Index > strPPX1_1)
                            {
                                if (flagItem1.Index < int_strPPX1)
                                {
                                    if (flagItem1.Value == "手机")
                                        continue;
                                    else if (flagItem1.Value == "公司：")
                                        continue;
                                    else if (flagItem1.Value == "项目职务：")
                                        continue;
                                    else if (flagItem1.Value == "所在公司：")
                                        continue;
                                    else if (flagItem1.Value == "项目简介：")
                                        continue;
                                    else if (flagItem1.Value == "项目职责：")
                                        continue;
                                    else if (flagItem1.Value == "项目业绩：")
                                        continue;
                                    else if (flagItem1.Value == "职务：")
                                        continue;
                                    int_strPPX1 = flagItem1.Index;
                                    String varPIssue = flagItem1.Value;
                                }
                            }
                        }
                        if (int_strPPX1 - strPPX1_1 - strPPX1.Length < getTxt.Length)
                        {
                            // Like the education text, the slice starts four characters before the
                            // end of the label. With '项目经历：' that is one character in, which is
                            // why '目经历：' is removed along with '项目经历'. Breaks are then placed
                            // before project field labels and numbered items, and after sentences.
                            strProject = getTxt.Substring(strPPX1_1 + strPPX1.Length - 4, int_strPPX1 - strPPX1_1 - strPPX1.Length + 4).Replace("项目经历", "").Replace("目经历：", "");
                            strProject = strProject.Replace("软件环境：", "\r\n软件环境：").Replace("责任描述：", "\r\n责任描述：").Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("1、", "\r\n1、").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                            strProject = strProject.Replace("1)", "\r\n1)").Replace("2)", "\r\n2)").Replace("3)", "\r\n3)").Replace("4)", "\r\n4)").Replace("5)", "\r\n5)").Replace("6)", "\r\n6)").Replace("7)", "\r\n7)").Replace("8)", "\r\n8)").Replace("项目周期：", "\r\n项目周期：").Replace("个人角色：", "\r\n个人角色：").Replace("硬件环境：", "\r\n硬件环境：").Replace("开发工具：", "\r\n开发工具：").Replace("负责模块：", "\r\n负责模块：");
                            PPX1 = strProject;
                        }
                        else if (int_strPPX1 == 1000000 && getTxt.Length - strPPX1_1 - 4 > 0)
                        {
                            // With no later label, the text runs from four characters after the
                            // label's start to the end, provided some text is left there.
                            strProject = getTxt.Substring(strPPX1_1 + 4, getTxt.Length - strPPX1_1 - 4).Replace("项目经历", "").Replace("目经历：", "");
                            strProject = strProject.Replace("软件环境：", "\r\n软件环境：").Replace("责任描述：", "\r\n责任描述：").Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("1、", "\r\n1、").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                            strProject = strProject.Replace("1)", "\r\n1)").Replace("2)", "\r\n2)").Replace("3)", "\r\n3)").Replace("4)", "\r\n4)").Replace("5)", "\r\n5)").Replace("6)", "\r\n6)").Replace("7)", "\r\n7)").Replace("8)", "\r\n8)").Replace("项目周期：", "\r\n项目周期：").Replace("个人角色：", "\r\n个人角色：").Replace("硬件环境：", "\r\n硬件环境：").Replace("开发工具：", "\r\n开发工具：").Replace("负责模块：", "\r\n负责模块：");
                            PPX1 = strProject;
                        }
                    }
                    if (strProject.IndexOf("ProjectExperience") == 0 && strProject.Length > 18)
                    {
                        strProject = strProject.Substring("ProjectExperience".Length, strProject.Length - "ProjectExperience".Length);
                    }
                }
                catch (Exception e)
                { }
                // strPA0108_55 collects the name and strPA0108_66 the birth value. Some name
                // fallbacks below fill both from one pattern.
                string strPA0108_55 = "";
                string strPA0108_66 = "";

                // The '姓名' value runs to the nearest later label, with colons removed. It is kept
                // to three characters unless that label is '性别'. In that case, a value over 30
                // characters is re-read from a '姓名…性别…男/女' pattern instead.
                if (flagName1 >= 0)
                {
                    int int_strPA0108_5 = 1000000;
                    string int_strPL_FLAG = "";
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > flagName1)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 - flagName1 - flagName.Length < getTxt.Length)
                    {
                        strPA0108_55 = getTxt.Substring(flagName1 + flagName.Length, int_strPA0108_5 - flagName1 - flagName.Length).Replace("：", "").Replace(":", "");
                    }
                    // A value that starts with 'CandidateName' and contains '推荐日期' keeps only the
                    // part between the two.
                    if (strPA0108_55.IndexOf("CandidateName") == 0 && strPA0108_55.IndexOf("推荐日期") > 0)
                    {
                        strPA0108_55 = strPA0108_55.Substring(0, strPA0108_55.IndexOf("推荐日期")).Replace("CandidateName", "").Trim();
                    }
                    if (strPA0108_55.Length > 3 && int_strPL_FLAG != "性别")
                    {
                        strPA0108_55 = strPA0108_55.Substring(0, 3);
                    }
                    else if (int_strPL_FLAG == "性别" && strPA0108_55.Length > 30)
                    {
                        r = new Regex("姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        m = r.Match(getTxt);
                        gc = m.Groups;
                        strPA0108_55 = gc[0].Value;
                        if (strPA0108_55.Trim() != "")
                        {
                            strPA0108_55 = strPA0108_55.Substring(0, strPA0108_55.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }
                else if (int_str724 > 0)
                {
                    // '中文名：' is the next source. Its value must be non-empty and is also capped at
                    // three characters.
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str724)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 - int_str724 - str724.Length < getTxt.Length && int_strPA0108_5 - int_str724 - str724.Length > 0)
                    {
                        strPA0108_55 = getTxt.Substring(int_str724 + str724.Length, int_strPA0108_5 - int_str724 - str724.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                    if (strPA0108_55.Trim().Length > 3)
                    {
                        strPA0108_55 = strPA0108_55.Substring(0, 3);
                    }
                }
                else if (int_str708 >= 0 && flagJobAge1 > 0 && flagJobAge1 > int_str708 + 6)
                {
                    // After the '个人信息' heading, the value runs from six characters past the
                    // heading's start up to '工作年限'. A result longer than 20 characters is cut to
                    // 3.
                    strPA0108_55 = getTxt.Substring(int_str708 + 6, flagJobAge1 - 6 - int_str708);
                    if (strPA0108_55.Length > 20)
                    {
                        strPA0108_55 = strPA0108_55.Substring(0, 3);
                    }
                }
                else
                {
                    string strWorkNameTitle = "";
                    // Without any name label, the name comes from an H1 or H2 heading in the
                    // source HTML, up to a SPAN tag, trying three sets of patterns.
                    r = new Regex("<H1>.*<SPAN class=bas>|<H1>.*<SPAN|<h1>.*<span class=bas>|<h1>.*<span|<H2>.*<SPAN class=bas>|<H2>.*<SPAN|<h2>.*<span class=bas>|<h2>.*<span");
                    m = r.Match(sourceHtml);
                    gc = m.Groups;
                    strWorkNameTitle = gc[0].Value;
                    if (strWorkNameTitle.Trim() == "")
                    {
                        r = new Regex("<H1.*<SPAN class=bas>|<H1.*<SPAN|<h1>.*<span class=bas>|<h1.*<span|<H2.*<SPAN class=bas>|<H2>.*<SPAN|<h2.*<span class=bas>|<h2.*<span");
                        m = r.Match(sourceHtml);
                        gc = m.Groups;
                        strWorkNameTitle = gc[0].Value;
                        if (strWorkNameTitle.Trim() == "")
                        {
                            r = new Regex("<H1 style=.*|<h1 style=.*");
                            m = r.Match(sourceHtml);
                            gc = m.Groups;
                            strWorkNameTitle = gc[0].Value;
                        }
                    }
                    // The heading's markup is stripped by parsehtml, carriage returns and '<SPAN'
                    // are removed, and a result longer than 20 characters is rejected.
                    strWorkNameTitle = ClearHtml.parsehtml(strWorkNameTitle);
                    strWorkNameTitle = Regex.Replace(strWorkNameTitle, "\\r", "");
                    strWorkNameTitle = strWorkNameTitle.ToUpper().Replace("<SPAN", "");
                    if (strWorkNameTitle.Trim().Length > 20)
                        strWorkNameTitle = "";
                    if (strWorkNameTitle.Trim() == "")
                    {
                        // Failing that, the name is two or three CJK characters directly before
                        // '(男,NN岁)', or before another bracket that precedes it, or before
                        // '（男NN岁）' in full-width brackets.
                        r = new Regex("[\\u4e00-\\u9fa5]{2,3}\\([男女]{1},[0-9]{2}岁\\)");
                        m = r.Match(getTxt);
                        gc = m.Groups;
                        strWorkNameTitle = gc[0].Value;
                        if (strWorkNameTitle.Trim() != "")
                        {
                            strWorkNameTitle = strWorkNameTitle.Substring(0, strWorkNameTitle.IndexOf("("));
                        }
                        else
                        {
                            r = new Regex("[\\u4e00-\\u9fa5]{2,3}\\(.*\\)\\([男女]{1},[0-9]{2}岁\\)");
                            m = r.Match(getTxt);
                            gc = m.Groups;
                            strWorkNameTitle = gc[0].Value;
                            if (strWorkNameTitle.Trim() != "")
                            {
                                strWorkNameTitle = strWorkNameTitle.Substring(0, strWorkNameTitle.IndexOf("("));
                            }
                            else
                            {

                                r = new Regex("[\\u4e00-\\u9fa5]{2,3}（[男女]{1}[0-9]{2}岁）");
                                m = r.Match(getTxt);
                                gc = m.Groups;
                                strWorkNameTitle = gc[0].Value;
                                if (strWorkNameTitle.Trim() != "")
                                {
                                    strWorkNameTitle = strWorkNameTitle.Substring(0, strWorkNameTitle.IndexOf("（"));
                                }
                            }

                        }



                        // The birth value is also looked for here, as the date inside the brackets
                        // of 'NN岁（YYYY年M月D日）'.
                        r = new Regex("[1-9]{1}[0-9]{1}岁（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日）");
                        m = r.Match(getTxt);
                        gc = m.Groups;
                        strPA0108_66 = gc[0].Value;
                        if (strPA0108_66.Trim() != "")
                        {
                            int xxd_Flag = strPA0108_66.IndexOf("（");
                            strPA0108_66 = strPA0108_66.Substring(xxd_Flag + 1, strPA0108_66.Length - xxd_Flag - 1).Replace("）", "");
                        }
                        // When there is no birth label and that failed too, an age 'NN岁' is turned
                        // into a birth year by subtracting it from the current year. In year Y,
                        // '30岁' gives Y − 30.
                        if (strPA0111_1 < 0 && strPA0107_1 < 0 && strPA0108_1 < 0 && strPA0108_66.Trim() == "")
                        {
                            r = new Regex("[1-9]{1}[0-9]{1}岁", RegexOptions.IgnoreCase);
                            m = r.Match(getTxt);
                            gc = m.Groups;
                            strPA0108_66 = gc[0].Value;
                            if (strPA0108_66.Length == 3)
                            {
                                strPA0108_66 = strPA0108_66.Replace("岁", "");
                                if (GetBaseInfo.IsNum(strPA0108_66))
                                {
                                    DateTime time1 = DateTime.Now;
                                    strPA0108_66 = Convert.ToString(time1.Year - int.Parse(strPA0108_66));
                                }
                            }
                        }
                        if (strPA0108_66.Trim() == "")
                        {
                            // As the last source here, a '|'-separated group of sex, two-digit age
                            // and a marital character is parsed, and the age is turned into a year
                            // in the same way.
                            r = new Regex("[男女]{1}\\|[0-9]{2}\\|[未已婚]\\|", RegexOptions.IgnoreCase);
                            m = r.Match(getTxt);
                            gc = m.Groups;
                            strPA0108_66 = gc[0].Value;
                            if (strPA0108_66.Trim() != "")
                            {
                                strPA0108_66 = strPA0108_66.Replace("男", "").Replace("女", "").Replace("未婚", "").Replace("已婚", "").Replace("|", "");
                                if (GetBaseInfo.IsNum(strPA0108_66))
                                {
                                    DateTime time1 = DateTime.Now;
                                    strPA0108_66 = Convert.ToString(time1.Year - int.Parse(strPA0108_66));
                                }
                            }
                        }

                    }
                    // The heading result, possibly empty, becomes the name. The numbered fallbacks
                    // below run in order, each only while the name is still empty.
                    strPA0108_55 = strWorkNameTitle;
                }
                //第二种方式提取姓名
                if (strPA0108_55.Trim() == "")
                {
                    // Second way: two or three CJK characters directly before '简历编号：'.
                    r = new Regex("[\\u4e00-\\u9fa5]{2,3}简历编号：");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strPA0108_55 = gc[0].Value;
                    if (strPA0108_55.Trim() != "")
                    {
                        strPA0108_55 = strPA0108_55.Replace("简历编号：", "");
                    }
                }
                //第三种方式
                if (strPA0108_55.Trim() == "")
                {
                    // Third way: the three characters before '简历编号', with any 'p' removed. At
                    // least three characters must precede the label.
                    int int_strPA0108_5 = getTxt.IndexOf("简历编号");
                    if (int_strPA0108_5 >= 3)
                    {
                        strPA0108_55 = getTxt.Substring(int_strPA0108_5 - 3, 3);
                        strPA0108_55 = strPA0108_55.Replace("p", "");
                    }
                }
                //第四种方式
                if (strPA0108_55.Trim() == "")
                {
                    // Fourth way: a name at the start of a '|'-separated header line that carries
                    // the work-experience summary and sex. The first three characters of the match
                    // are taken.
                    r = new Regex("[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    string strGC = gc[0].Value;
                    if (strGC.Trim() != "" && strGC.Length > 5)
                    {
                        strPA0108_55 = strGC.Substring(0, 3);
                    }
                    else
                    {

                        r = new Regex("[\\u4e00-\\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|");
                        m = r.Match(getTxt);
                        gc = m.Groups;
                        strGC = gc[0].Value;
                        if (strGC.Trim() != "" && strGC.Length > 5)
                        {
                            strPA0108_55 = strGC.Substring(0, 3);
                        }
                        else
                        {

                            r = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
                            m = r.Match(getTxt);
                            gc = m.Groups;
                            strGC = gc[0].Value;
                            if (strGC.Trim() != "" && strGC.Length > 5)
                            {
                                // Here the match may start with a two-character name directly
                                // followed by the digits of a year count. Digits 1 to 9 are
                                // therefore removed from the first three characters; '0' is not in
                                // that list.
                                strPA0108_55 = strGC.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                            }
                            else
                            {
                                r = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|[男,女]+\\|");
                                m = r.Match(getTxt);
                                gc = m.Groups;
                                strGC = gc[0].Value;
                                if (strGC.Trim() != "" && strGC.Length > 5)
                                {
                                    strPA0108_55 = strGC.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                                }
                                else
                                {
                                    r = new Regex("[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                                    m = r.Match(getTxt);
                                    gc = m.Groups;
                                    strGC = gc[0].Value;
                                    if (strGC.Trim() != "" && strGC.Length > 5)
                                    {
                                        strPA0108_55 = strGC.Substring(0, 3);
                                    }
                                    else
                                    {
                                        r = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年工作经验\\|");
                                        m = r.Match(getTxt);
                                        gc = m.Groups;
                                        strGC = gc[0].Value;
                                        if (strGC.Trim() != "" && strGC.Length > 5)
                                        {
                                            strPA0108_55 = strGC.Substring(0, 3);
                                        }
                                        else
                                        {
                                            r = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|");
                                            m = r.Match(getTxt);
                                            gc = m.Groups;
                                            strGC = gc[0].Value;
                                            if (strGC.Trim() != "" && strGC.Length > 5)
                                            {
                                                strPA0108_55 = strGC.Substring(0, 3);
                                            }
                                            else
                                            {
                                                // Last pattern of the fourth way: a name between '%'
                                                // and '流程状态：'.
                                                r = new Regex("\\%[\\u4e00-\\u9fa5]{2,3}流程状态：");
                                                m = r.Match(getTxt);
                                                gc = m.Groups;
                                                strPA0108_55 = gc[0].Value;
                                                strPA0108_55 = strPA0108_55.Replace("流程状态：", "").Replace("%", "");
                                            }
                                        }
                                    }
                                }

                            }

                        }

                    }
                }
                //第五种方式
                if (strPA0108_55.Trim() == "")
                {
                    // Fifth way: a two-character name before 'N-N年工作经验|', taking the first two
                    // characters.
                    r = new Regex("[\\u4e00-\\u9fa5]{2}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strPA0108_55 = gc[0].Value;
                    if (strPA0108_55.Trim().Length > 4)
                    {
                        strPA0108_55 = strPA0108_55.Substring(0, 2);
                    }
                }
                //第六种方式
                if (strPA0108_55.Trim() == "")
                {
                    // Sixth way: a name followed by a sex character and '目前公司：'. The match is cut
                    // at the last '男', or else the last '女'.
                    r = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}目前公司：");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strPA0108_55 = gc[0].Value;  //获取姓名
                    if (strPA0108_55.Length > 4)
                    {
                        int intFL = strPA0108_55.LastIndexOf("男");
                        if (intFL > 0)
                        {
                            strPA0108_55 = strPA0108_55.Substring(0, intFL);
                        }
                        else
                        {
                            intFL = strPA0108_55.LastIndexOf("女");
                            if (intFL > 0)
                            {
                                strPA0108_55 = strPA0108_55.Substring(0, intFL);
                            }
                        }
                    }
                }
                //第七种方式
                if (strPA0108_55.Trim() == "")
                {
                    // Seventh way: a digit, a name, then a fixed status-tag sequence. The sequence
                    // and all digits are removed, which leaves the name.
                    r = new Regex("[0-9]{1}[\\u4e00-\\u9fa5]{2,3}流程状态：标签：ID\\:");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strPA0108_55 = gc[0].Value;
                    if (strPA0108_55.Trim() != "")
                    {
                        strPA0108_55 = strPA0108_55.Replace("流程状态：标签：ID:", "").Replace("0", "").Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                    }
                }
                //第八种方式
                if (strPA0108_55.Trim() == "")
                {
                    // Eighth way: GBI.getName, given both the HTML and the text.
                    strPA0108_55 = GBI.getName(sourceHtml, getTxt);
                }
                //第九种方式
                if (strPA0108_55.Trim() == "")
                {
                    r = new Regex("[\\u4e00-\\u9fa5]{2,3}简历编号：");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strPA0108_55 = gc[0].Value;  //获取姓名
                    if (strPA0108_55.Trim() != "")
                    {
                        strPA0108_55 = strPA0108_55.Substring(0, strPA0108_55.IndexOf("简历编号："));
                    }
                    else if (strPA0108_55.Trim() == "")
                    {
                        // If '简历编号：' finds nothing again, 'NAME（男，NN岁）' gives the name, without
                        // any '出', and the age into strPA0108_66. A birth label below may replace
                        // that age; otherwise the two-digit age becomes a year in the final
                        // conversion.
                        r = new Regex("[\\u4e00-\\u9fa5]{2,3}（[男女]{1}，[0-9]{2}岁）");
                        m = r.Match(getTxt);
                        gc = m.Groups;
                        strPA0108_55 = gc[0].Value;  //获取姓名
                        if (strPA0108_55.Trim() != "")
                        {
                            string strAdd = strPA0108_55;
                            int strAddInt = strAdd.IndexOf("（");
                            if (strAddInt > 0)
                            {
                                strPA0108_55 = strAdd.Substring(0, strAddInt).Replace("出", "");
                                strAdd = strAdd.Substring(strAddInt + 1, strAdd.Length - strAddInt - 1);
                                strPA0108_66 = strAdd.Replace("男", "").Replace("女", "").Replace("，", "").Replace("岁", "").Replace("）", "");
                            }
                        }
                    }
                }
                //第十种方式
                if (strPA0108_55.Trim() == "")
                {
                    // Tenth way: 'NAME男NN岁(YYYY年M月)', cut at the first '男', or else '女', found
                    // after position 0.
                    r = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女][0-9]{2}岁\\([0-9]{4}年[0-9]{1,2}月\\)");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strPA0108_55 = gc[0].Value;  //获取姓名
                    if (strPA0108_55.Trim() != "")
                    {
                        int strPA0108_761 = strPA0108_55.IndexOf("男");
                        if (strPA0108_761 > 0)
                        {
                            strPA0108_55 = strPA0108_55.Substring(0, strPA0108_761);
                        }
                        else
                        {
                            strPA0108_761 = strPA0108_55.IndexOf("女");
                            if (strPA0108_761 > 0)
                            {
                                strPA0108_55 = strPA0108_55.Substring(0, strPA0108_761);
                            }
                        }
                    }
                }

                //第十一种方式
                if (strPA0108_55.Trim() == "")
                {
                    // Eleventh way: two or three CJK characters after '名：'. With a two-character
                    // name followed directly by '性别', the pattern also takes the '性', so '性' is
                    // removed.
                    r = new Regex("名：[\\u4e00-\\u9fa5]{2,3}");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strPA0108_55 = gc[0].Value; //获取姓名
                    if (strPA0108_55.Trim() != "")
                    {
                        strPA0108_55 = strPA0108_55.Replace("名：", "").Replace("性", "");
                    }
                    else
                    {
                        // Otherwise the name is the characters before '性别:' with a half-width
                        // colon.
                        r = new Regex("[\\u4e00-\\u9fa5]{2,3}性别\\:");
                        m = r.Match(getTxt);
                        gc = m.Groups;
                        strPA0108_55 = gc[0].Value;  //获取姓名
                        if (strPA0108_55.Trim() != "")
                        {
                            strPA0108_55 = strPA0108_55.Replace("性别:", "");
                        }
                    }
                }
                //第12种方式
                if (strPA0108_55.Trim() == "")
                {
                    // Twelfth way: 'NAME男NN岁（'. The first three characters are kept, and when the
                    // third one is the sex character, the name has only two.
                    r = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}[0-9]{2}岁（");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strPA0108_55 = gc[0].Value;
                    if (strPA0108_55.Trim() != "")
                    {
                        strPA0108_55 = strPA0108_55.Trim().Substring(0, 3);
                        if (strPA0108_55.Substring(2, 1) == "男" || strPA0108_55.Substring(2, 1) == "女")
                        {
                            strPA0108_55 = strPA0108_55.Substring(0, 2);
                        }
                    }
                }
                //第13种方式
                if (strPA0108_55.Trim() == "")
                {
                    // Thirteenth way: a name, '手机：', an 11-digit number starting with 1, and a sex
                    // character.
                    r = new Regex("[\\u4e00-\\u9fa5]{2,3}手机：1[0-9]{10}[男女]{1}");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strPA0108_55 = gc[0].Value;
                    if (strPA0108_55.Trim() != "")
                    {
                        // The name is cut at the first '1', where the number begins, and the label
                        // is removed. Names contain no digits, so the first '1' is always inside
                        // the number.
                        int strPA0108_761 = strPA0108_55.IndexOf("1");
                        if (strPA0108_761 > 0)
                        {
                            strPA0108_55 = strPA0108_55.Substring(0, strPA0108_761).Replace("手机：", "");
                        }
                    }
                }
                //第14种方式
                if (strPA0108_55.Trim() == "")
                {
                    try
                    {
                        // Fourteenth way: a Latin-letter name directly before '性别：'.
                        // 'MsoNormalTable' is removed from it.
                        r = new Regex("[A-Z]{1}[a-zA-Z]+性别：[男女]{1}");
                        m = r.Match(getTxt);
                        gc = m.Groups;
                        strPA0108_55 = gc[0].Value;
                        if (strPA0108_55.Trim() != "")
                        {
                            strPA0108_55 = Regex.Replace(strPA0108_55, "性别：[男女]{1}", "").Replace("MsoNormalTable", "");
                            if (strPA0108_55.Length > 12)
                            {
                                // A Latin result longer than 12 characters is narrowed to two
                                // capitalised words written together.
                                r = new Regex("[A-Z]{1}[a-z]+[A-Z]{1}[a-z]+");
                                m = r.Match(strPA0108_55);
                                gc = m.Groups;
                                strPA0108_55 = gc[0].Value;
                            }
                        }
                    }
                    catch (Exception e)
                    { }
                }
                //第15种方式
                if (strPA0108_55.Trim() == "")
                {
                    // Last way: GetNameIndex fills the name from the text.
                    GetNameIndex(getTxt, ref strPA0108_55, "");
                }
                if (strPA0108_55.Trim() != "")
                {
                    // Any name found is normalised by FormatName and then passed to
                    // GetBaseInfo.Convert, whose result is stored in PPYDM.
                    strPA0108_55 = FormatName(strPA0108_55.Trim());
                }
                if (strPA0108_55.Trim() != "")
                {
                    PPYDM = GetBaseInfo.Convert(strPA0108_55, false);
                }
                string strPA0106_77 = "";
                string strPA0106_79 = "";
                // The residence strPA0106_79 comes from the first of these labels present: the
                // flagBirth label chosen at the start, '家庭地址', 'CurrentWorkingPlace:' or '现住址'.
                // Each value runs to the nearest later label.
                if (flagBirth1 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > flagBirth1)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                // '地址' is skipped as a boundary. As a bare label it can match
                                // inside the value's own label, as in '家庭地址', at a position that
                                // would end the value before it begins.
                                if (flagItem1.Value == "地址")
                                {
                                    continue;
                                }
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 - flagBirth1 - flagBirth.Length < getTxt.Length && int_strPA0108_5 - flagBirth1 - flagBirth.Length > 0)
                    {
                        strPA0106_79 = getTxt.Substring(flagBirth1 + flagBirth.Length, int_strPA0108_5 - flagBirth1 - flagBirth.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (int_str618 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str618)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                if (flagItem1.Value == "地址")
                                {
                                    continue;
                                }
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 - int_str618 - str618.Length < getTxt.Length && int_strPA0108_5 - int_str618 - str618.Length > 0)
                    {
                        strPA0106_79 = getTxt.Substring(int_str618 + str618.Length, int_strPA0108_5 - int_str618 - str618.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (int_str722 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str722)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                if (flagItem1.Value == "地址")
                                {
                                    continue;
                                }
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 - int_str722 - str722.Length < getTxt.Length && int_strPA0108_5 - int_str722 - str722.Length > 0)
                    {
                        strPA0106_79 = getTxt.Substring(int_str722 + str722.Length, int_strPA0108_5 - int_str722 - str722.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                }
                else if (strPA0110_1 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > strPA0110_1)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 - strPA0110_1 - strPA0110.Length < getTxt.Length && int_strPA0108_5 - strPA0110_1 - strPA0110.Length > 0)
                    {
                        strPA0106_79 = getTxt.Substring(strPA0110_1 + strPA0110.Length, int_strPA0108_5 - strPA0110_1 - strPA0110.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Fallbacks while the residence is empty: first the two characters after '现居住于'.
                if (strPA0106_79.Trim() == "")
                {
                    string strXianju = "现居住于";
                    int intXianju = GBI.GetMatchIndex(strXianju, getTxt);
                    if (intXianju > 0)
                    {
                        strPA0106_79 = getTxt.Substring(intXianju + strXianju.Length, 2).Trim();
                    }
                }
                // Next comes GBI.GetA0112, used when the residence is still empty or longer than
                // 20 characters. After that, the city of the first job's company is taken via
                // GetCompanyCity.
                if (strPA0106_79.Trim() == "" || strPA0106_79.Length > 20)
                {
                    strPA0106_79 = GBI.GetA0112(getTxt);
                }
                if (strPA0106_79.Trim() == "" && alWork.Count > 0)
                {
                    strWorkTime = ((TWork)alWork[0]).strCompany;
                    strPA0106_79 = GetCompanyCity(strWorkTime);
                }
                if (strPA0106_79.Length > 2)
                {
                    // Longer values lose the listed province names, with or without '省', and
                    // dashes, and then keep their first two characters.
                    strPA0106_79 = strPA0106_79.Replace("-", "").Replace("广东省", "").Replace("广东", "").Replace("福建省", "").Replace("福建", "").Replace("江西省", "").Replace("江西", "").Replace("浙江省", "").Replace("浙江", "").Replace("江苏省", "").Replace("江苏", "").Replace("山东省", "").Replace("山东", "").Replace("河南省", "").Replace("河南", "").Replace("河北省", "").Replace("河北", "").Replace("辽宁省", "").Replace("辽宁", "").Replace("海南省", "").Replace("海南", "");
                    if (strPA0106_79.Length > 2)
                    {
                        strPA0106_79 = strPA0106_79.Substring(0, 2);
                    }
                }
                if (strPA0106_79.Trim() == "")
                {
                    // If still empty, the two CJK characters after '住址：' are used.
                    r = new Regex("住址：[\\u4e00-\\u9fa5]{2}");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strPA0106_79 = gc[0].Value;
                    if (strPA0106_79.Trim() != "")
                    {
                        strPA0106_79 = strPA0106_79.Replace("住址：", "");
                    }
                }
                // A residence equal to '公司' is discarded.
                if (strPA0106_79.Trim() == "公司")
                {
                    strPA0106_79 = "";
                }
                //获取出生年份
                if (int_str723 > 0)
                {
                    // Birth value: from '生日：' or 'DateofBirth：' first, up to the nearest later
                    // label, provided the value is non-empty.
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str723)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 - int_str723 - str723.Length < getTxt.Length && int_strPA0108_5 - int_str723 - str723.Length > 0)
                    {
                        strPA0108_66 = getTxt.Substring(int_str723 + str723.Length, int_strPA0108_5 - int_str723 - str723.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                    // A value longer than 15 characters keeps only its first four characters, the
                    // year.
                    if (strPA0108_66.Length > 15)
                    {
                        strPA0108_66 = strPA0108_66.Substring(0, 4);
                    }
                }
                else if (strPA0111_1 > 0)
                {

                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > strPA0111_1)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    // For '出生日期', '出生年月' and the variant '出身年月', a gap of more than 12 characters
                    // to the next label means that a fixed 10 characters after the label are read
                    // instead.
                    if (getTxt.Length > int_strPA0108_5 - strPA0111_1 - strPA0111.Length)
                    {
                        if (int_strPA0108_5 - strPA0111_1 - strPA0111.Length > 12)
                        {
                            strPA0108_66 = getTxt.Substring(strPA0111_1 + strPA0111.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strPA0108_66 = getTxt.Substring(strPA0111_1 + strPA0111.Length, int_strPA0108_5 - strPA0111_1 - strPA0111.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (strPA0107_1 > 0)
                {

                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > strPA0107_1)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (getTxt.Length > int_strPA0108_5 - strPA0107_1 - strPA0107.Length)
                    {
                        if (int_strPA0108_5 - strPA0107_1 - strPA0107.Length > 12)
                        {
                            strPA0108_66 = getTxt.Substring(strPA0107_1 + strPA0107.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strPA0108_66 = getTxt.Substring(strPA0107_1 + strPA0107.Length, int_strPA0108_5 - strPA0107_1 - strPA0107.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (strPA0108_1 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > strPA0108_1)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (getTxt.Length > int_strPA0108_5 - strPA0108_1 - strPA0108.Length)
                    {
                        if (int_strPA0108_5 - strPA0108_1 - strPA0108.Length > 12)
                        {
                            strPA0108_66 = getTxt.Substring(strPA0108_1 + strPA0108.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strPA0108_66 = getTxt.Substring(strPA0108_1 + strPA0108.Length, int_strPA0108_5 - strPA0108_1 - strPA0108.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (strAge1 > 0)
                {
                    // From '年龄', the two digits right after it, with an optional colon, are the
                    // age. The last two characters of the match are exactly those digits.
                    r = new Regex("年龄[：:]{0,1}[0-9]{2}");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strPA0108_66 = gc[0].Value;
                    if (strPA0108_66.Trim() != "")
                    {
                        strPA0108_66 = strPA0108_66.Substring(strPA0108_66.Length - 2, 2);
                    }
                    else
                    {
                        int int_strPA0108_5 = 1000000;
                        //获得控制字符串
                        foreach (FlagItem flagItem1 in alFlag)
                        {
                            if (flagItem1.Index > strAge1)
                            {
                                if (flagItem1.Index < int_strPA0108_5)
                                {
                                    int_strPA0108_5 = flagItem1.Index;
                                    String int_strPL_FLAG = flagItem1.Value;
                                }
                            }
                        }
                        if (getTxt.Length > int_strPA0108_5 - strAge1 - strAge.Length)
                        {
                            strPA0108_66 = getTxt.Substring(strAge1 + strAge.Length, int_strPA0108_5 - strAge1 - strAge.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // Fallback pattern: a '|'-separated sex, two-digit age and two-character marital
                // status. The age becomes a year.
                if (strPA0108_66.Trim() == "")
                {
                    r = new Regex("[男女]{1}\\|[0-9]{2}\\|[未已婚]{2}\\|");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    strPA0108_66 = gc[0].Value;
                    if (strPA0108_66.Trim() != "")
                    {
                        strPA0108_66 = strPA0108_66.Replace("男", "").Replace("女", "").Replace("未婚", "").Replace("已婚", "").Replace("|", "");
                        if (GetBaseInfo.IsNum(strPA0108_66))
                        {
                            DateTime time1 = DateTime.Now;
                            strPA0108_66 = Convert.ToString(time1.Year - int.Parse(strPA0108_66));
                        }
                    }
                }
                if (strPA0108_66.Trim() == "")
                {
                    // Then a GBI birth helper is asked.
                    strPA0108_66 = GBI.getBirthForZhiLian(getTxt).ToString();
                }
                // The words '工作', '最近' and '公' are cut from the value. A value of exactly two
                // digits is then treated as an age and becomes the current year minus that age.
                strPA0108_66 = strPA0108_66.Trim().Replace("工作", "").Replace("最近", "").Replace("公", "");
                if (strPA0108_66.Length == 2 && GetBaseInfo.IsNum(strPA0108_66))
                {
                    DateTime time1 = DateTime.Now;
                    strPA0108_66 = Convert.ToString(time1.Year - int.Parse(strPA0108_66));
                }
                string strgender = "";

                // Marital status is '未婚' if it appears after position 0, else '已婚' under the same
                // rule. It is stored in PA0105, despite the variable name strgender.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    strgender = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    strgender = "已婚";
                }
                // Email comes from GBI.getEmail and is lower-cased. Any leading label is dropped
                // by skipping the label's length.
                string strPA0006 = GBI.getEmail(getTxt).ToString();
                if (strPA0006 != "")
                {
                    strPA0006 = strPA0006.ToLower();
                    if (strPA0006.IndexOf("电子邮件") >= 0)
                    {
                        int pp1 = strPA0006.IndexOf("电子邮件");
                        // The skips are four characters for '电子邮件', five for 'email' and six for
                        // 'e-mail'.
                        strPA0006 = strPA0006.Substring(pp1 + 4, strPA0006.Length - pp1 - 4);
                    }
                    else if (strPA0006.IndexOf("email") >= 0)
                    {
                        int pp1 = strPA0006.IndexOf("email");
                        strPA0006 = strPA0006.Substring(pp1 + 5, strPA0006.Length - pp1 - 5);
                    }
                    else if (strPA0006.IndexOf("e-mail") >= 0)
                    {
                        int pp1 = strPA0006.IndexOf("e-mail");
                        strPA0006 = strPA0006.Substring(pp1 + 6, strPA0006.Length - pp1 - 6);
                    }
                    else if (strPA0006.IndexOf("邮件") >= 0)
                    {
                        int pp1 = strPA0006.IndexOf("邮件");
                        // '邮件' is skipped, two characters, only when more than five characters
                        // follow the label's start.
                        if (pp1 < strPA0006.Length - 5)
                            strPA0006 = strPA0006.Substring(pp1 + 2, strPA0006.Length - pp1 - 2);
                    }
                }
                // A result longer than 80 characters is replaced by another GBI email helper's
                // result, which is dropped too if it is also longer than 80.
                if (strPA0006.Length > 80)
                {
                    strPA0006 = GBI.getEmailFor51job(getTxt);
                    if (strPA0006.Length > 80)
                        strPA0006 = "";
                }
                //获得年限

                string nianxian = "";
                // Years of work come from GetnianxianJob. When that is empty, the first phrase in
                // this list found after position 0 is used instead.
                nianxian = GetnianxianJob(getTxt);
                if (nianxian == "")
                {
                    // Longer phrases are listed before their prefixes, such as '一年半' before '一年',
                    // so the more specific phrase wins.
                    string[] nianxianValue = new string[] { "在读学生", "应届毕业生", "一年以上", "二年以上", "三年以上", "五年以上", "八年以上", "十年以上", "一年半", "一年", "二年半", "二年", "三年半", "三年", "四年半", "四年", "五年半", "五年", "半年", "1年工作经验", "2年工作经验", "3年工作经验", "4年工作经验", "5年工作经验", "6年工作经验", "7年工作经验", "8年工作经验", "9年工作经验", "10年工作经验" };
                    foreach (string str56 in nianxianValue)
                    {
                        if (GBI.GetMatchIndex(str56.ToString(), getTxt) > 0)
                        {
                            nianxian = str56.Trim().ToString();
                            break;
                        }
                    }
                }
                if (nianxian.Trim() == "")
                {
                    nianxian = "";
                    // Last resort for years of work: the value after '工作年限', or after the last
                    // '工作经验' when '自我评价' follows it. A result longer than 15 characters is
                    // dropped.
                    if (flagJobAge1 > 0)
                    {
                        int int_strPA0108_5 = 1000000;
                        foreach (FlagItem flagItem1 in alFlag)
                        {
                            if (flagItem1.Index > flagJobAge1)
                            {
                                if (flagItem1.Index < int_strPA0108_5)
                                {
                                    int_strPA0108_5 = flagItem1.Index;
                                    String int_strPL_FLAG = flagItem1.Value;
                                }
                            }
                        }
                        if (getTxt.Length > int_strPA0108_5 - flagJobAge1 - flagJobAge.Length)
                        {
                            nianxian = getTxt.Substring(flagJobAge1 + flagJobAge.Length, int_strPA0108_5 - flagJobAge1 - flagJobAge.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (strF08_1 > 0 && strF21_1 > strF08_1)
                    {
                        int int_strPA0108_5 = 1000000;
                        foreach (FlagItem flagItem1 in alFlag)
                        {
                            // '所属行业' is never used as a boundary for the '工作经验' value.
                            if (flagItem1.Value == "所属行业")
                                continue;
                            if (flagItem1.Index > strF08_1)
                            {
                                if (flagItem1.Index < int_strPA0108_5)
                                {
                                    int_strPA0108_5 = flagItem1.Index;
                                    String int_strPL_FLAG = flagItem1.Value;
                                }
                            }
                        }
                        if (getTxt.Length > int_strPA0108_5 - strF08_1 - strF08.Length)
                        {
                            nianxian = getTxt.Substring(strF08_1 + strF08.Length, int_strPA0108_5 - strF08_1 - strF08.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (nianxian.Length > 15)
                        nianxian = "";
                }

                //年薪
                string strNianxin = "''";
                // strNianxin and strBizhong start as two apostrophes, which in SQL text form an
                // empty string literal. Both become truly empty only when '目前年薪' is absent;
                // otherwise the salary is sliced from that label to the next.
                string strBizhong = "''";
                if (strflagNianxin1 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > strflagNianxin1)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (getTxt.Length > int_strPA0108_5 - strflagNianxin1 - strflagNianxin.Length)
                    {
                        strNianxin = getTxt.Substring(strflagNianxin1 + strflagNianxin.Length, int_strPA0108_5 - strflagNianxin1 - strflagNianxin.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    strNianxin = "";
                    strBizhong = "";
                }

                string Ph_GG1 = "";
                string Ph_GD1 = "";
                string Ph_GD2 = "";

                try
                {
                    // The mobile number Ph_GG1 comes from a first phone helper on the whole text.
                    // If that is empty, a second helper runs on the text from '姓名' onward, and
                    // then on the whole text.
                    Ph_GG1 = GetphoneZhaoPin1(getTxt);
                    if (Ph_GG1.Trim() == "")
                    {
                        if (flagName1 > 0)
                        {
                            Ph_GG1 = Getphone51job(getTxt.Substring(flagName1, getTxt.Length - flagName1));
                        }
                        if (Ph_GG1.Trim() == "")
                        {
                            Ph_GG1 = Getphone51job(getTxt);
                        }
                    }
                }
                catch (Exception e)
                { }
                if (strflagPhoneNum1 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > strflagPhoneNum1)
                        {
                            // The home phone runs from '家庭电话' to the next label, skipping the bare
                            // '电话' item. That item's match can lie inside '家庭电话' itself and would
                            // end the value before it begins.
                            if (flagItem1.Index < int_strPA0108_5 && flagItem1.Value != "电话")
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (getTxt.Length > int_strPA0108_5 - strflagPhoneNum1 - strflagPhoneNum.Length && int_strPA0108_5 - strflagPhoneNum1 - strflagPhoneNum.Length > 0)
                    {
                        Ph_GD2 = getTxt.Substring(strflagPhoneNum1 + strflagPhoneNum.Length, int_strPA0108_5 - strflagPhoneNum1 - strflagPhoneNum.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (stroffPhoneNum1 > 0)
                {
                    // The company phone is up to 16 characters after its label, fewer when the text
                    // ends sooner.
                    Ph_GD1 = getTxt.Substring(stroffPhoneNum1 + stroffPhoneNum.Length, Math.Min(16, getTxt.Length - stroffPhoneNum1 - stroffPhoneNum.Length)).Trim().Replace("：", "").Replace(":", "");
                }
                else
                {
                    Ph_GD1 = "";
                }

                // Every character outside \x00-\xff and every ASCII letter is removed from the
                // mobile number, keeping digits and punctuation. The pattern can also match an
                // empty string, which removes nothing.
                Ph_GG1 = Regex.Replace(Ph_GG1, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                strPA0006 = strPA0006.Replace("目前正在找工作", "");
                try
                {
                    // Case where the email starts with the mobile number, is not of the form
                    // '<number>@…', and is not of one particular mail domain. This means the
                    // number sits in front of the address.
                    if (strPA0006.Trim() != "" && Ph_GG1.Trim() != "" && strPA0006.IndexOf(Ph_GG1) == 0 && strPA0006.IndexOf(Ph_GG1 + "@") != 0 && strPA0006.IndexOf("@139.com") < 0)
                    {
                        if (strPA0006.Length > 13)
                        {
                            // Emails longer than 13 characters drop their first 11 characters, the
                            // length of a mobile number.
                            strPA0006 = strPA0006.Substring(11, strPA0006.Length - 11);
                        }
                        int emailvalue = strPA0006.IndexOf("@");
                        if (emailvalue > 0)
                        {
                            string Email_add = strPA0006.Substring(0, emailvalue);
                            // If the part before '@' is still longer than 15 characters, the
                            // number is also removed from inside it.
                            if (Email_add.Length > 15)
                            {
                                strPA0006 = strPA0006.Replace(Ph_GG1, "").Replace(".coml", ".com");
                            }
                        }
                    }
                    else if (Ph_GG1.Trim() != "" && strPA0006.Trim() != "" && strPA0006.IndexOf(Ph_GG1 + "@") < 0 && strPA0006.IndexOf(Ph_GG1) > 0)
                    {
                        // If the number occurs later in the email, only the text after it is kept.
                        int Tel_a = strPA0006.IndexOf(Ph_GG1);
                        if (strPA0006.Length - Tel_a - Ph_GG1.Length > 0)
                        {
                            strPA0006 = strPA0006.Substring(Tel_a + Ph_GG1.Length, strPA0006.Length - Tel_a - Ph_GG1.Length);
                        }
                    }
                }
                catch (Exception e)
                { }

                //提取 户口所在地
                string strPA0105 = "";
                // The household registration value strPA0105 comes from the first of '户口所在地',
                // '户口', '原籍', '籍贯', '出生地' or '户籍所在地' found, up to the nearest later label.
                if (int_str605 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str605)
                        {
                            // For '户口所在地', the bare '户口' item is never used as its boundary.
                            if (flagItem1.Index < int_strPA0108_5 && flagItem1.Value != "户口")
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (getTxt.Length > int_strPA0108_5 - int_str605 - str605.Length && int_strPA0108_5 - int_str605 - str605.Length > 0)
                    {
                        strPA0105 = getTxt.Substring(int_str605 + str605.Length, int_strPA0108_5 - int_str605 - str605.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (flagNativePlace1 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > flagNativePlace1)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (getTxt.Length > int_strPA0108_5 - flagNativePlace1 - flagNativePlace.Length)
                    {
                        strPA0105 = getTxt.Substring(flagNativePlace1 + flagNativePlace.Length, int_strPA0108_5 - flagNativePlace1 - flagNativePlace.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (strF09_1 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > strF09_1)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (getTxt.Length > int_strPA0108_5 - strF09_1 - strF09.Length)
                    {
                        strPA0105 = getTxt.Substring(strF09_1 + strF09.Length, int_strPA0108_5 - strF09_1 - strF09.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (int_jiguan > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_jiguan)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (getTxt.Length > int_strPA0108_5 - int_jiguan - jiguan.Length)
                    {
                        // For '籍贯', a gap of more than 20 characters reads only the three
                        // characters after the label.
                        if (int_strPA0108_5 - int_jiguan - jiguan.Length > 20)
                        {
                            strPA0105 = getTxt.Substring(int_jiguan + jiguan.Length, 3).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strPA0105 = getTxt.Substring(int_jiguan + jiguan.Length, int_strPA0108_5 - int_jiguan - jiguan.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (int_str603 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str603)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (getTxt.Length > int_strPA0108_5 - int_str603 - str603.Length)
                    {
                        strPA0105 = getTxt.Substring(int_str603 + str603.Length, int_strPA0108_5 - int_str603 - str603.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (int_str635 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str635)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (getTxt.Length > int_strPA0108_5 - int_str635 - str635.Length && int_strPA0108_5 - int_str635 - str635.Length > 0)
                    {
                        strPA0105 = getTxt.Substring(int_str635 + str635.Length, int_strPA0108_5 - int_str635 - str635.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // A value longer than 20 characters keeps its first two characters. An empty one
                // falls back to the two characters after '户口：'.
                if (strPA0105.Length > 20)
                {
                    strPA0105 = strPA0105.Substring(0, 2);
                }
                if (strPA0105.Trim() == "")
                {
                    string strHukou = "户口：";
                    int intHukou = GBI.GetMatchIndex(strHukou, getTxt);
                    if (intHukou > 0)
                    {
                        strPA0105 = getTxt.Substring(intHukou + strHukou.Length, 2).Trim();
                    }
                }

                string strXueli = "";
                string strF16 = "教育经历";
                // Education level: GBI.getXueLi with '教育经历' is tried first. '未填写' or empty falls
                // back to the '学历' label, or else '学历以及专业', accepted only when the next label is
                // less than 20 characters away.
                strXueli = GBI.getXueLi(getTxt, strF16);
                if (strXueli == "未填写" || strXueli == "")
                {
                    if (strflagSchoolLevel1 > 0)
                    {
                        int int_strPA0108_5 = 1000000;
                        foreach (FlagItem flagItem1 in alFlag)
                        {
                            if (flagItem1.Index > strflagSchoolLevel1)
                            {
                                if (flagItem1.Index < int_strPA0108_5)
                                {
                                    int_strPA0108_5 = flagItem1.Index;
                                    String int_strPL_FLAG = flagItem1.Value;
                                }
                            }
                        }
                        if (int_strPA0108_5 - strflagSchoolLevel1 - strflagSchoolLevel.Length < getTxt.Length && int_strPA0108_5 - strflagSchoolLevel1 - strflagSchoolLevel.Length < 20)
                        {
                            strXueli = getTxt.Substring(strflagSchoolLevel1 + strflagSchoolLevel.Length, int_strPA0108_5 - strflagSchoolLevel1 - strflagSchoolLevel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (strF07_1 > 0)
                    {
                        int int_strPA0108_5 = 1000000;
                        foreach (FlagItem flagItem1 in alFlag)
                        {
                            if (flagItem1.Index > strF07_1)
                            {
                                // The '专业' item does not end the '学历以及专业' value.
                                if (flagItem1.Index < int_strPA0108_5 && flagItem1.Value != strPA0106)
                                {
                                    int_strPA0108_5 = flagItem1.Index;
                                    String int_strPL_FLAG = flagItem1.Value;
                                }
                            }
                        }
                        if (getTxt.Length > int_strPA0108_5 - strF07_1 - strF07.Length && int_strPA0108_5 - strF07_1 - strF07.Length < 20)
                        {
                            strXueli = getTxt.Substring(strF07_1 + strF07.Length, int_strPA0108_5 - strF07_1 - strF07.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (strXueli.Trim() == "")
                {
                    string strTmpxueli = "教育经历";
                    strXueli = GBI.getXueLi(getTxt, strTmpxueli);
                }
                string strActionJob = "";
                if (int_str500 < 0)
                {
                    // '目标职能' falls back to '寻求职位'. Both are four characters long, so slices using
                    // str500.Length stay correct.
                    int_str500 = GBI.GetMatchIndex("寻求职位", getTxt);
                }
                string strPA0107_668 = "";
                string strPA0107_669 = "";
                string strPA0107_670 = "";
                string strPA0107_671 = "";
                // The expectations are stored in four variables: strPA0107_668 is the wanted
                // industry, 669 the wanted location, 670 the wanted salary and 671 the wanted
                // function. Each is read from its primary labels first, and from further labels
                // below when the primary ones are missing.
                if (int_str200 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str200)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (getTxt.Length > int_strPA0108_5 - int_str200 - str200.Length && int_strPA0108_5 - int_str200 - str200.Length > 0)
                    {
                        strPA0107_668 = getTxt.Substring(int_str200 + str200.Length, int_strPA0108_5 - int_str200 - str200.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (int_str620 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str620)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (getTxt.Length > int_strPA0108_5 - int_str620 - str620.Length && int_strPA0108_5 - int_str620 - str620.Length > 0)
                    {
                        strPA0107_668 = getTxt.Substring(int_str620 + str620.Length, int_strPA0108_5 - int_str620 - str620.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (int_str300 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str300)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (getTxt.Length > int_strPA0108_5 - int_str300 - str300.Length && int_strPA0108_5 - int_str300 - str300.Length > 0)
                    {
                        strPA0107_669 = getTxt.Substring(int_str300 + str300.Length, int_strPA0108_5 - int_str300 - str300.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (int_str400 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str400)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (getTxt.Length > int_strPA0108_5 - int_str400 - str400.Length && int_strPA0108_5 - int_str400 - str400.Length > 0)
                    {
                        strPA0107_670 = getTxt.Substring(int_str400 + str400.Length, int_strPA0108_5 - int_str400 - str400.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (int_str617 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str617)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (getTxt.Length > int_strPA0108_5 - int_str617 - str617.Length && int_strPA0108_5 - int_str617 - str617.Length > 0)
                    {
                        // A value from '期望年薪' gets '年薪' appended to mark it as an annual figure.
                        strPA0107_670 = getTxt.Substring(int_str617 + str617.Length, int_strPA0108_5 - int_str617 - str617.Length).Replace("：", "").Replace(":", "") + "年薪";
                    }
                }
                if (int_str500 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str500)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 - int_str500 - str500.Length < getTxt.Length)
                    {
                        // A function value whose gap to the next label exceeds 100 characters is
                        // cut to the 99 characters after the label.
                        if (int_strPA0108_5 - int_str500 - str500.Length > 100)
                        {
                            strPA0107_671 = getTxt.Substring(int_str500 + str500.Length, 99).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strPA0107_671 = getTxt.Substring(int_str500 + str500.Length, int_strPA0108_5 - int_str500 - str500.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (int_str634 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str634)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (getTxt.Length > int_strPA0108_5 - int_str634 - str634.Length && int_strPA0108_5 - int_str634 - str634.Length > 0)
                    {
                        strPA0107_671 = getTxt.Substring(int_str634 + str634.Length, int_strPA0108_5 - int_str634 - str634.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // '期望行业' is read whenever '希望行业' is absent, so it replaces a value already taken
                // from '期望从事行业'.
                if (int_str200 < 0 && strF04_1 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > strF04_1)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (getTxt.Length > int_strPA0108_5 - strF04_1 - strF04.Length && int_strPA0108_5 - strF04_1 - strF04.Length > 0)
                    {
                        strPA0107_668 = getTxt.Substring(strF04_1 + strF04.Length, int_strPA0108_5 - strF04_1 - strF04.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Location, salary and function fall back to the '期望…' labels and further variants
                // when their primary labels are missing.
                if (int_str300 < 0)
                {
                    if (strF03_1 > 0)
                    {
                        int int_strPA0108_5 = 1000000;
                        foreach (FlagItem flagItem1 in alFlag)
                        {
                            if (flagItem1.Index > strF03_1)
                            {
                                if (flagItem1.Index < int_strPA0108_5)
                                {
                                    int_strPA0108_5 = flagItem1.Index;
                                    String int_strPL_FLAG = flagItem1.Value;
                                }
                            }
                        }
                        if (getTxt.Length > int_strPA0108_5 - strF03_1 - strF03.Length && int_strPA0108_5 - strF03_1 - strF03.Length > 0)
                        {
                            strPA0107_669 = getTxt.Substring(strF03_1 + strF03.Length, int_strPA0108_5 - strF03_1 - strF03.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (int_str606 > 0)
                    {
                        int int_strPA0108_5 = 1000000;
                        foreach (FlagItem flagItem1 in alFlag)
                        {
                            if (flagItem1.Index > int_str606)
                            {
                                if (flagItem1.Index < int_strPA0108_5)
                                {
                                    int_strPA0108_5 = flagItem1.Index;
                                    String int_strPL_FLAG = flagItem1.Value;
                                }
                            }
                        }
                        if (int_strPA0108_5 - int_str606 - str606.Length < getTxt.Length)
                        {
                            strPA0107_669 = getTxt.Substring(int_str606 + str606.Length, int_strPA0108_5 - int_str606 - str606.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (int_str400 < 0)
                {
                    if (strF02_1 > 0)
                    {
                        int int_strPA0108_5 = 1000000;
                        foreach (FlagItem flagItem1 in alFlag)
                        {
                            if (flagItem1.Index > strF02_1)
                            {
                                if (flagItem1.Index < int_strPA0108_5)
                                {
                                    int_strPA0108_5 = flagItem1.Index;
                                    String int_strPL_FLAG = flagItem1.Value;
                                }
                            }
                        }
                        if (getTxt.Length > int_strPA0108_5 - strF02_1 - strF02.Length && int_strPA0108_5 - strF02_1 - strF02.Length > 0)
                        {
                            strPA0107_670 = getTxt.Substring(strF02_1 + strF02.Length, int_strPA0108_5 - strF02_1 - strF02.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (int_str208 > 0)
                    {
                        int int_strPA0108_5 = 1000000;
                        foreach (FlagItem flagItem1 in alFlag)
                        {
                            if (flagItem1.Index > int_str208)
                            {
                                if (flagItem1.Index < int_strPA0108_5)
                                {
                                    int_strPA0108_5 = flagItem1.Index;
                                    String int_strPL_FLAG = flagItem1.Value;
                                }
                            }
                        }
                        if (getTxt.Length > int_strPA0108_5 - int_str208 - str208.Length)
                        {
                            strPA0107_670 = getTxt.Substring(int_str208 + str208.Length, int_strPA0108_5 - int_str208 - str208.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (int_str621 > 0)
                    {
                        int int_strPA0108_5 = 1000000;
                        foreach (FlagItem flagItem1 in alFlag)
                        {
                            if (flagItem1.Index > int_str621)
                            {
                                if (flagItem1.Index < int_strPA0108_5)
                                {
                                    int_strPA0108_5 = flagItem1.Index;
                                    String int_strPL_FLAG = flagItem1.Value;
                                }
                            }
                        }
                        if (getTxt.Length > int_strPA0108_5 - int_str621 - str621.Length)
                        {
                            strPA0107_670 = getTxt.Substring(int_str621 + str621.Length, int_strPA0108_5 - int_str621 - str621.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (int_str500 < 0)
                {
                    if (strF01_1 > 0)
                    {
                        int int_strPA0108_5 = 1000000;
                        foreach (FlagItem flagItem1 in alFlag)
                        {
                            if (flagItem1.Index > strF01_1)
                            {
                                if (flagItem1.Index < int_strPA0108_5)
                                {
                                    int_strPA0108_5 = flagItem1.Index;
                                    String int_strPL_FLAG = flagItem1.Value;
                                }
                            }
                        }
                        if (getTxt.Length > int_strPA0108_5 - strF01_1 - strF01.Length && int_strPA0108_5 - strF01_1 - strF01.Length > 0)
                        {
                            strPA0107_671 = getTxt.Substring(strF01_1 + strF01.Length, int_strPA0108_5 - strF01_1 - strF01.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (int_str802 > 0)
                    {
                        int int_strPA0108_5 = 1000000;
                        foreach (FlagItem flagItem1 in alFlag)
                        {
                            if (flagItem1.Index > int_str802)
                            {
                                if (flagItem1.Index < int_strPA0108_5)
                                {
                                    int_strPA0108_5 = flagItem1.Index;
                                    String int_strPL_FLAG = flagItem1.Value;
                                }
                            }
                        }
                        if (getTxt.Length > int_strPA0108_5 - int_str802 - str802.Length)
                        {
                            strPA0107_671 = getTxt.Substring(int_str802 + str802.Length, int_strPA0108_5 - int_str802 - str802.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                string strPA0107_681 = "";
                string strPA0107_682 = "";
                // strPA0107_681 is the education text for PF1, taken from '教育背景', the matched
                // education label, '教育培训' or '学习简历', using the plain nearest-label rule with no
                // exclusions.
                if (memoP02_1 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > memoP02_1)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 - memoP02_1 - strM21.Length < getTxt.Length)
                    {
                        strPA0107_681 = getTxt.Substring(memoP02_1 + strM21.Length, int_strPA0108_5 - memoP02_1 - strM21.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (memoP01_1 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > memoP01_1)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 - memoP01_1 - memoP01.Length < getTxt.Length)
                    {
                        strPA0107_681 = getTxt.Substring(memoP01_1 + memoP01.Length, int_strPA0108_5 - memoP01_1 - memoP01.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (int_str612 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str612)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 - int_str612 - str612.Length < getTxt.Length && int_strPA0108_5 - int_str612 - str612.Length > 0)
                    {
                        strPA0107_681 = getTxt.Substring(int_str612 + str612.Length, int_strPA0108_5 - int_str612 - str612.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (int_str632 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str632)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 - int_str632 - str632.Length < getTxt.Length)
                    {
                        strPA0107_681 = getTxt.Substring(int_str632 + str632.Length, int_strPA0108_5 - int_str632 - str632.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // strPA0107_682 is the work text for PF2 and for strActionJob. It comes from
                // '工作经历', else from the last '工作经验', else from '工作简历'.
                if (int_str602 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str602)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 - int_str602 - str602.Length < getTxt.Length)
                    {
                        strPA0107_682 = getTxt.Substring(int_str602 + str602.Length, int_strPA0108_5 - int_str602 - str602.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (strF08_1 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > strF08_1)
                        {
                            // '所属行业' does not end the '工作经验' value, the same rule as for years of
                            // work.
                            if (flagItem1.Index < int_strPA0108_5 && flagItem1.Value != "所属行业")
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 - strF08_1 - strF08.Length < getTxt.Length)
                    {
                        strPA0107_682 = getTxt.Substring(strF08_1 + strF08.Length, int_strPA0108_5 - strF08_1 - strF08.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (int_str630 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str630)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 - int_str630 - str630.Length < getTxt.Length)
                    {
                        strPA0107_682 = getTxt.Substring(int_str630 + str630.Length, int_strPA0108_5 - int_str630 - str630.Length).Replace("：", "").Replace(":", "");
                    }
                }
                string strIndexialjobH60 = "";

                // The current post PA0206 comes first from two HTML helpers, the second only when
                // the first leaves it empty. After that come '目前岗位：', '所任职位：' and '职位：'.
                Get51jobA0206(sourceHtml, ref strIndexialjobH60, ref PA0206);
                if (PA0206.Trim() == "")
                {
                    GetZhaopinA0206(sourceHtml, ref strIndexialjobH60, ref PA0206, "");
                }
                if (PA0206 == "" && int_str711 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str711)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    // Each of these label values requires that some label actually follows, which
                    // is the sentinel test.
                    if (int_strPA0108_5 != 1000000 && int_strPA0108_5 - int_str711 - str711.Length > 0)
                    {
                        PA0206 = getTxt.Substring(int_str711 + str711.Length, int_strPA0108_5 - int_str711 - str711.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && int_str702 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str702)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 != 1000000 && int_strPA0108_5 - int_str702 - str702.Length > 0)
                    {
                        PA0206 = getTxt.Substring(int_str702 + str702.Length, int_strPA0108_5 - int_str702 - str702.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && int_str710 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str710)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 != 1000000 && int_strPA0108_5 - int_str710 - str710.Length > 0)
                    {
                        // A '职位：' value is also cut before any '最近工作' it contains. '最高' is removed
                        // in all three branches.
                        PA0206 = getTxt.Substring(int_str710 + str710.Length, int_strPA0108_5 - int_str710 - str710.Length).Replace("：", "").Replace(":", "").Replace("最高", "").Trim();
                        if (PA0206.IndexOf("最近工作") > 0)
                        {
                            PA0206 = PA0206.Substring(0, PA0206.IndexOf("最近工作"));
                        }
                    }
                    PA0206 = PA0206.Replace("最高", "");
                }
                if (PA0206.Length > 150)
                {
                    // PA0206 is capped at 149 characters.
                    PA0206 = PA0206.Substring(0, 149);
                }
                // WorkBegin1 and WorkEnd1 are filled here by a date helper. For fromFlag 4 or 2
                // they may be replaced at the end.
                GetWorkBeginEndDateFor51Job(getTxt, ref WorkBegin1, ref WorkEnd1);
                if (strPA0107_682.Trim() == "")
                {
                    // With no work text, the bare '简历' label is used. It is added to alFlag first,
                    // and its value runs from it to the next label; the item at its own position
                    // is not after itself, so it never ends its own value.
                    string strTEL = "简历";
                    int intJL = GBI.GetMatchIndex(strTEL, getTxt);
                    // Because this item is added to alFlag, it is also a boundary for every value
                    // sliced later in the method.
                    alFlag.Add(new FlagItem(intJL, strTEL));
                    if (intJL > 0)
                    {
                        int int_strPA0108_5 = 1000000;
                        foreach (FlagItem flagItem1 in alFlag)
                        {
                            if (flagItem1.Index > intJL)
                            {
                                if (flagItem1.Index < int_strPA0108_5)
                                {
                                    int_strPA0108_5 = flagItem1.Index;
                                    String int_strPL_FLAG = flagItem1.Value;
                                }
                            }
                        }
                        if (int_strPA0108_5 - intJL - strTEL.Length < getTxt.Length)
                        {
                            strPA0107_682 = getTxt.Substring(intJL + strTEL.Length, int_strPA0108_5 - intJL - strTEL.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }

                if (strPA0107_682.Trim() != "")
                {
                    // strActionJob, stored later in PjobXingzhi, is derived from the work text by
                    // GBI.GetBeginWorkYearForBZ.
                    strActionJob = GBI.GetBeginWorkYearForBZ(strPA0107_682);
                }

                // Apostrophes are doubled in the education and work texts, which is the escaping
                // SQL uses inside string literals.
                PF1 = strPA0107_681.Replace("'", "''");
                PF2 = strPA0107_682.Replace("'", "''");
                PF3 = GBI.GetF2(getTxt);
                Pusernamejob = strPA0108_55;
                PjobuseSex = NumPA0107;
                if (strPA0108_66.Length > 15)
                {
                    // A birth value longer than 15 characters keeps its first 12.
                    strPA0108_66 = strPA0108_66.Substring(0, 12);
                }
                PbirthDay = strPA0108_66; //出生日期
                // An empty residence falls back to two GBI helpers before it is stored in
                // PjuzhuAdd.
                if (strPA0106_79.Trim() == "")
                {
                    strPA0106_79 = GBI.GetA0112ChinaHr(getTxt);
                }
                if (strPA0106_79.Trim() == "")
                {
                    strPA0106_79 = GBI.GetA0112(getTxt);
                }
                PjuzhuAdd = strPA0106_79;//居住地

                // The current company PF4 comes from '所在公司：' (or its '公司：' fallback), '公司名称：',
                // ']公司：' or '公司：', in that order.
                if (int_str716 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str716)
                        {
                            // The '公司：' item is not a boundary here, because it can match inside
                            // '所在公司：' two characters in, which would end the value before it
                            // starts.
                            if (flagItem1.Index < int_strPA0108_5 && flagItem1.Value != str713)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 != 1000000 && int_strPA0108_5 - int_str716 - str716.Length > 0)
                    {
                        PF4 = getTxt.Substring(int_str716 + str716.Length, int_strPA0108_5 - int_str716 - str716.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (int_str701 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str701)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 != 1000000 && int_strPA0108_5 - int_str701 - str701.Length > 0)
                    {
                        PF4 = getTxt.Substring(int_str701 + str701.Length, int_strPA0108_5 - int_str701 - str701.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (int_str715 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str715)
                        {
                            if (flagItem1.Index < int_strPA0108_5 && flagItem1.Value != str713)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 != 1000000 && int_strPA0108_5 - int_str715 - str715.Length > 0)
                    {
                        PF4 = getTxt.Substring(int_str715 + str715.Length, int_strPA0108_5 - int_str715 - str715.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (int_str713 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str713)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 != 1000000 && int_strPA0108_5 - int_str713 - str713.Length > 0)
                    {
                        PF4 = getTxt.Substring(int_str713 + str713.Length, int_strPA0108_5 - int_str713 - str713.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // With no labelled company, PF4 comes from a GBI helper on the work block, then
                // from GBI.GetF4 on the whole text. After that it tries the letter and CJK run
                // right after the first open-ended date range, and finally the first helper on the
                // whole text.
                if (PF4 == "")
                {
                    //首先获得公司信息
                    GetBaseInfo GBI1 = new GetBaseInfo();
                    if (strWorkInfo != "")
                    {
                        PF4 = GBI1.GetF4ForChinaHR(strWorkInfo);
                    }
                    if (PF4 == "")
                    {
                        PF4 = GBI1.GetF4(getTxt);
                        if (PF4.Trim() == "")
                        {
                            // These patterns mirror the open-ended range forms used in the work
                            // loop, each followed by a run of letters or CJK characters.
                            string strReg = "[0-9]{4}年[0-9]{1,2}月\\-\\-至今[a-zA-Z\\u4e00-\\u9fa5]+";
                            r = new Regex(strReg, RegexOptions.IgnoreCase);
                            m = r.Match(getTxt);
                            gc = m.Groups;
                            if (gc[0].Value == "")
                            {
                                strReg = "[0-9]{4}\\.[0-9]{1,2}\\-至今[a-zA-Z\\u4e00-\\u9fa5]+";
                                r = new Regex(strReg, RegexOptions.IgnoreCase);
                                m = r.Match(getTxt);
                                gc = m.Groups;
                                if (gc[0].Value == "")
                                {
                                    strReg = "[0-9]{4}\\/[0-9]{1,2}\\-\\-至今[a-zA-Z\\u4e00-\\u9fa5]+";
                                    r = new Regex(strReg, RegexOptions.IgnoreCase);
                                    m = r.Match(getTxt);
                                    gc = m.Groups;
                                    if (gc[0].Value == "")
                                    {
                                        strReg = "[0-9]{4}\\/[0-9]{1,2}\\-至今[a-zA-Z\\u4e00-\\u9fa5]+";
                                        r = new Regex(strReg, RegexOptions.IgnoreCase);
                                        m = r.Match(getTxt);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        strReg = "[0-9]{4}\\.[0-9]{1,2}–至今[a-zA-Z\\u4e00-\\u9fa5]+";
                                        r = new Regex(strReg, RegexOptions.IgnoreCase);
                                        m = r.Match(getTxt);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        strReg = "[0-9]{4}年[0-9]{1,2}月\\-至今[a-zA-Z\\u4e00-\\u9fa5]+";
                                        r = new Regex(strReg, RegexOptions.IgnoreCase);
                                        m = r.Match(getTxt);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        strReg = "[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\\u4e00-\\u9fa5]+";
                                        r = new Regex(strReg, RegexOptions.IgnoreCase);
                                        m = r.Match(getTxt);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        strReg = "[0-9]{4}\\.[0-9]{1,2}—至今[a-zA-Z\\u4e00-\\u9fa5]+";
                                        r = new Regex(strReg, RegexOptions.IgnoreCase);
                                        m = r.Match(getTxt);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        strReg = "[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\\u4e00-\\u9fa5]+";
                                        r = new Regex(strReg, RegexOptions.IgnoreCase);
                                        m = r.Match(getTxt);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        strReg = "[0-9]{4}年[0-9]{1,2}月—至今[a-zA-Z\\u4e00-\\u9fa5]+";
                                        r = new Regex(strReg, RegexOptions.IgnoreCase);
                                        m = r.Match(getTxt);
                                        gc = m.Groups;
                                    }
                                    if (gc[0].Value == "")
                                    {
                                        strReg = "[0-9]{4}年[0-9]{1,2}月——至今[a-zA-Z\\u4e00-\\u9fa5]+";
                                        r = new Regex(strReg, RegexOptions.IgnoreCase);
                                        m = r.Match(getTxt);
                                        gc = m.Groups;
                                    }
                                }
                            }
                            if (gc[0].Value != "")
                            {
                                String strSrt45 = gc[0].Value;
                                int regIntSTR5 = strSrt45.IndexOf("至今");
                                if (regIntSTR5 > 0)
                                {
                                    // The company is what follows '至今' in the match; for example,
                                    // a name written directly after 'YYYY.M-至今' is kept.
                                    PF4 = strSrt45.Substring(regIntSTR5, strSrt45.Length - regIntSTR5).Replace("至今", "");
                                }
                            }
                            if (PF4.Trim() == "")
                            {
                                PF4 = GBI1.GetF4ForChinaHR(getTxt);
                            }
                        }
                    }
                }
                // If the residence is still empty, '所在地：' supplies it.
                if (PjuzhuAdd.Trim() == "" && int_str707 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str707)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 - int_str707 - str707.Length < getTxt.Length)
                    {
                        PjuzhuAdd = getTxt.Substring(int_str707 + str707.Length, int_strPA0108_5 - int_str707 - str707.Length).Replace("：", "").Replace(":", "");
                    }
                    if (PjuzhuAdd.Length > 5)
                    {
                        // A residence from '所在地：' longer than five characters keeps four.
                        PjuzhuAdd = PjuzhuAdd.Substring(0, 4);
                    }
                }
                // An annual salary longer than 20 characters keeps 19. An empty one is filled by
                // GBI.GetNianXinW.
                if (strNianxin.Length > 20)
                {
                    strNianxin = strNianxin.Substring(0, 19);
                }
                if (strNianxin == "")
                {
                    strNianxin = GBI.GetNianXinW(getTxt);
                }
                PnianxinJob = strNianxin;
                // If the salary is still empty, '目前薪金：' is used, or else '目前薪资：'.
                if (PnianxinJob.Trim() == "" && int_str703 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str703)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 - int_str703 - str703.Length < getTxt.Length)
                    {
                        PnianxinJob = getTxt.Substring(int_str703 + str703.Length, int_strPA0108_5 - int_str703 - str703.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (PnianxinJob.Trim() == "" && int_str712 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str712)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 - int_str712 - str712.Length < getTxt.Length)
                    {
                        PnianxinJob = getTxt.Substring(int_str712 + str712.Length, int_strPA0108_5 - int_str712 - str712.Length).Replace("：", "").Replace(":", "");
                        // A value from '目前薪资：' is cut to two characters.
                        if (PnianxinJob.Length > 2)
                        {
                            PnianxinJob = PnianxinJob.Substring(0, 2);
                        }
                    }
                }
                PbizhongJob = strBizhong;
                Pemail = strPA0006;
                Phomephone51job = Ph_GD2;
                Pworkphone51job = Ph_GD1;
                // The mobile number is capped at 19 characters and has its apostrophes doubled
                // before it is stored.
                if (Ph_GG1.Length > 20)
                {
                    Ph_GG1 = Ph_GG1.Substring(0, 19);
                }
                Pphone51job = Ph_GG1.Replace("'", "''");
                PnianxianJob = nianxian;
                PhukouAdd = strPA0105;
                PnamePYDM = strPA0106_77;
                Pxueli = strXueli;
                PjobXingzhi = strActionJob;
                // The wanted location is capped at 99 characters. When it is empty, '期望地点：'
                // supplies it.
                if (strPA0107_669.Length > 100)
                {
                    strPA0107_669 = strPA0107_669.Substring(0, 99);
                }
                PqiwangWorkAddress = strPA0107_669;
                if (PqiwangWorkAddress.Trim() == "" && int_str705 > 0)
                {
                    int int_strPA0108_5 = 1000000;
                    //获得控制字符串
                    foreach (FlagItem flagItem1 in alFlag)
                    {
                        if (flagItem1.Index > int_str705)
                        {
                            if (flagItem1.Index < int_strPA0108_5)
                            {
                                int_strPA0108_5 = flagItem1.Index;
                                String int_strPL_FLAG = flagItem1.Value;
                            }
                        }
                    }
                    if (int_strPA0108_5 - int_str705 - str705.Length < getTxt.Length)
                    {
                        PqiwangWorkAddress = getTxt.Substring(int_str705 + str705.Length, int_strPA0108_5 - int_str705 - str705.Length).Replace("：", "").Replace(":", "");
                    }
                }

                PqiwangWorkJob = strPA0107_668;
                PqiwangZhineng = strPA0107_671;
                // The wanted salary is capped at 19 characters.
                if (strPA0107_670.Length > 20)
                {
                    strPA0107_670 = strPA0107_670.Substring(0, 19);
                }
                PqiwangGZ = strPA0107_670;
                // PA0105 receives the marital status found earlier.
                PA0105 = strgender;
                // For fromFlag 4, the first date range after "工作经历" replaces the values from
                // GetWorkBeginEndDateFor51Job, split at the first "-". The range may start with a
                // year or with a month, as in "工作经历08/2003-09/2005".
                if (fromFlag == 4)
                {
                    r = new Regex("工作经历[：]{0,1}[0-9]{4}[\\.0-9\\/\\-至今]{2,30}");
                    m = r.Match(getTxt);
                    gc = m.Groups;
                    string refJoinA = gc[0].Value;
                    if (refJoinA.Trim() != "")
                    {
                        refJoinA = refJoinA.Replace("工作经历", "").Replace("：", "");
                        // When the match has no '-' after position 0, WorkBegin1 and WorkEnd1 keep
                        // the helper's values.
                        int workYear = refJoinA.IndexOf("-");
                        if (workYear > 0)
                        {
                            WorkBegin1 = refJoinA.Substring(0, workYear);
                            WorkEnd1 = refJoinA.Substring(workYear + 1, refJoinA.Length - workYear - 1);
                        }
                    }
                    else
                    {
                        r = new Regex("工作经历[：]{0,1}[\\.0-9\\/\\-至今]{2,30}");
                        m = r.Match(getTxt);
                        gc = m.Groups;
                        refJoinA = gc[0].Value;
                        if (refJoinA.Trim() != "")
                        {
                            refJoinA = refJoinA.Replace("工作经历", "").Replace("：", "");
                            int workYear = refJoinA.IndexOf("-");
                            if (workYear > 0)
                            {
                                WorkBegin1 = refJoinA.Substring(0, workYear);
                                WorkEnd1 = refJoinA.Substring(workYear + 1, refJoinA.Length - workYear - 1);
                            }
                        }
                    }
                }
                else if (fromFlag == 2)
                {
                    // For fromFlag 2, the pattern is '工作经验' followed by digits, '/', '-' or '至今'
                    // and a closing '：'.
                    r = new Regex("工作经验[0-9\\/\\-至今]{2,30}：");
                    m = r.Match(getTxt);
                    gc = m.Groups;


                    String strMZ1 = gc[0].Value;
                    if (strMZ1.Trim() != "")
                    {
                        strMZ1 = strMZ1.Replace("工作经验", "");
                        // The range is split at '--'. Begin is the text before it, and end is
                        // everything after it up to the end of the match.
                        int workYear = strMZ1.IndexOf("--");
                        if (workYear > 0)
                        {
                            WorkBegin1 = strMZ1.Substring(0, workYear);
                            WorkEnd1 = strMZ1.Substring(workYear + 2, strMZ1.Length - workYear - 2);
                        }
                    }
                }

                // true means the method ran to the end, not that any field was found. Empty
                // strings are normal results.
                return true;
            }
            catch (Exception ex)
            {
                // An exception that escapes every inner catch returns false. Fields assigned
                // before it keep their values.
                return false;
            }
        }
    }
}
