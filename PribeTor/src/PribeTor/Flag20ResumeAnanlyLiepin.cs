using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Collections;
using Microsoft.VisualBasic;
using LsDataAccess;
using PribeTor;

namespace PribeTor
{
    /// <summary>
    /// Parses one résumé text into a single ZPResumeInfo row. Each public entry point first looks
    /// for an active record of the same person. On a hit it sets SameResume and SameResumeID and
    /// returns true without inserting, so callers must read SameResume to tell a duplicate from a
    /// new row.
    /// </summary>
    public class Flag20ResumeAnanlyLiepin
    {
        /// <summary>
        /// Only ever set to true by the duplicate checks, never reset to false, so a reused
        /// instance keeps reporting the last duplicate it found.
        /// </summary>
        public bool SameResume = false;
        /// <summary>
        /// Holds the ID column of the matched ZPResumeInfo row; stays at its old value when no
        /// duplicate is found.
        /// </summary>
        public int SameResumeID = 0;
        /// <summary>
        /// Returns the work-experience phrase, trying three patterns in order: "N年工作经验", then
        /// "工作年限" followed by a number, then a "yyyy年m月毕业" graduation date. The result is whatever
        /// the first pattern that matches gives, or "" when none match.
        /// </summary>
        private string GetnianxianJob(string getTxt)
        {
            ClearHtml objClearHtml = new ClearHtml();
            string strResult = "";
            // One or two characters from Chinese numerals one to ten or digits, so "3年工作经验" and
            // "十年工作经验" both match; "十二年工作经验" matches only its last two characters.
            string strRegex = "[一二三四五六七八九十0-9]{1,2}年工作经验";
            Regex re = new Regex(strRegex);
            Match matM = re.Match(getTxt);
            GroupCollection matG = matM.Groups;
            // Groups[0] of a failed match has an empty Value, so strResult is "" rather than null
            // when nothing matches.
            strResult = matG[0].Value;

            if (strResult.Trim() == "")
            {
                // Colon may be ASCII or full-width, and the trailing 年 is optional, so "工作年限：5"
                // and "工作年限5年" both match.
                strRegex = "工作年限[:：]{0,1}[一二三四五六七八九十0-9]{1,2}[年]{0,1}";
                re = new Regex(strRegex);
                matM = re.Match(getTxt);
                matG = matM.Groups;
                strResult = matG[0].Value;
                if (strResult.Trim() != "")
                {
                    // Leaves only the number and an optional 年, e.g. "工作年限：5年" becomes "5年".
                    strResult = strResult.Replace("工作年限", "").Replace(":", "").Replace("：","");
                }
                else
                {
                    // Last fallback stores the graduation date text itself, e.g. "2015年7月毕业", in
                    // place of a year count.
                    strRegex = "[0-9]{4}年[0-9]{1,2}月毕业";
                    re = new Regex(strRegex);
                    matM = re.Match(getTxt);
                    matG = matM.Groups;
                    strResult = matG[0].Value;
                }
            }

            return strResult;

        }
		
        /// <summary>
        /// Returns the first 11-digit number in the text that starts with 1 and then a digit from 3
        /// to 9, e.g. "13812345678"; returns "" when there is none.
        /// </summary>
        private string Getphone51job(string getTxt)
        {
            ClearHtml objClearHtml = new ClearHtml();
            string strResult = "";


            // No word boundaries, so an 11-digit run inside a longer number is also accepted.
            string strRegex = "1[3456789]{1}[0-9]{9}";

            Regex re = new Regex(strRegex);
            Match matM = re.Match(getTxt);
            GroupCollection matG = matM.Groups;


            strResult = matG[0].Value;
 
            return strResult;
        }
        /// <summary>
        /// Looks for a labelled 11-digit number in three forms, in this order: a number followed by
        /// "(手机)" or "（手机）", then one after "手机", then one after "电话". Returns just the digits, or
        /// "".
        /// </summary>
        private string GetphoneZhaoPin1(string getTxt)
        {
            ClearHtml objClearHtml = new ClearHtml();
            string strResult = "";


            string strRegex = "1[3456789]{1}[0-9]{9}[\\(（]{1}手机[\\)）]{1}";
            Regex re = new Regex(strRegex);
            Match matM = re.Match(getTxt);
            GroupCollection matG = matM.Groups;
            strResult = matG[0].Value;
            // Strips both half- and full-width brackets and the 手机 marker, leaving the 11 digits.
            strResult = strResult.Replace("(", "").Replace(")", "").Replace("（", "").Replace("）", "").Replace("手机", "");

            if (strResult.Trim() == "")
            {
                strRegex = "手机[：:]{0,1}1[3456789]{1}[0-9]{9}";
                re = new Regex(strRegex);
                matM = re.Match(getTxt);
                matG = matM.Groups;
                strResult = matG[0].Value;
                strResult = strResult.Replace("：", "").Replace(":", "").Replace("手机", "");
                if (strResult.Trim() == "")
                {
                    strRegex = "电话[：:]{0,1}1[3456789]{1}[0-9]{9}";
                    re = new Regex(strRegex);
                    matM = re.Match(getTxt);
                    matG = matM.Groups;
                    strResult = matG[0].Value;
                    strResult = strResult.Replace("：", "").Replace(":", "").Replace("电话","");
                }
            }


            return strResult;
        }	
		
       

        /// <summary>
        /// Fills str2 with the text after the first "职位" label, 4 to 10 characters of letters, CJK,
        /// brackets, dots, colons, tildes or ']'. str2 is left untouched when there is no match, so
        /// the caller's earlier value survives.
        /// </summary>
        public void Get51jobA0206(string getTxt, ref string str2)
        {
            string strResult = "";
            string strRegex = "职位[\\]~:：a-zA-Z\\u4e00-\\u9fa5\\（\\）.\\(\\)]{4,10}";

            Regex re = new Regex(strRegex);
            Match matM = re.Match(getTxt);
            GroupCollection matG = matM.Groups;

            strResult = matG[0].Value;
            if (strResult.Trim() != "")
            {
                // Colons are kept here, so a result can still begin with "：".
                str2 = strResult.Replace("职位", "");
            }
        }

        /// <summary>
        /// Main parse-and-store path. The fields are filled from the text between one known label
        /// and the nearest later label. Returns true for both a detected duplicate and a successful
        /// insert, and false when the insert yields no ID or anything throws before it.
        /// </summary>
        public bool Flag20Info(string getTxt, string getUser,string getSubject, string getDate, string strSource)
        {

            string strSQL = "";
            bool blnResult = false;
            try
            {
                GetBaseInfo objE = new GetBaseInfo();
                ClearHtml objClearHtml = new ClearHtml();
                string strGRE1 = "";
                string strGRE2 = "";
                string strF2 = "基本信息";
                string strF5 = "自我评价";
                string strF6 = "项目经验";
                string strF7 = "教育经历";
                string strF8 = "证书";
                string strF9 = "语言能力";
                string strF10 = "IT技能";
                string strF12 = "培训经历";

                // iF2 is computed but not read again in this method.
                int iF2 = objE.GetMatchIndex(strF2, getTxt);
                if (iF2 < 0)
                {
                    iF2 = objE.GetMatchIndex("个人信息", getTxt);
                }
                // Every known label is added here with its first position (or -1). The "next
                // label" scans below use this list to decide where a field's value ends, so adding
                // or removing a label changes where neighbouring values end.
                ArrayList objAL = new ArrayList();

                string strItem0 = "姓名";
                string strItem1 = "性别";
                string strItem2 = "居住地";
                string strItem3 = "工作年限";
                string strItem4 = "户口";
                string strItem5 = "目前年薪";
                string strItem6 = "地址";
                string strItem7 = "邮编";
                string strItem8 = "家庭电话";
                string strItem9 = "移动电话";
                string strItem10 = "个人主页";
                string strItem11 = "公司电话"; 

                string strItem12 = "传呼机";
                string strItem13 = "证件类型";
                string strItem14 = "证件号";
                string strItem15 = "毕业学校";
                string strItem16 = "学历";
                string strItem17 = "联系电话";
                string strItem18 = "年龄";
                string strItem19 = "工作类型";

                string strItem20 = "教育程度";
                string strItem21 = "期望职位";
                string strItem22 = "期望薪资";
                string strItem23 = "期望工作地点";
                string strItem24 = "期望行业";
                string strItem25 = "职业专长";
                string strItem26 = "电子邮箱";
                string strItem27 = "电话";
                string strItem28 = "求职意向"; 

                string strItem29 = "到岗所需时间";
                string strItem30 = "出生日期";
                string strItem31 = "现住址";
                string strItem32 = "专业";
                string strItem33 = "出生年月";
                string strItem34 = "出身年月"; 


                string strItem35 = "工作经验";
                string strItem36 = "学历以及专业";
                string strItem37 = "E-mail";
                string strItem38 = "原籍";

                string strItem38_01 = "政治面貌";
                string strItem38_1 = "民族";

                string strItem39 = "毕业院校";

                string strItem40 = "自我评价";
                string strItem41 = "教育背景";
                string strItem42 = "教育经历";
                string strItem43 = "项目经验";
                string strItem44 = "语言能力";

                string strItem45 = "现居住地";
                string strItem46 = "手机";
                string strItem47 = "Email";
                string strItem48 = "IT技能";

                string strItem49 = "电子邮件";

                string strItem50 = "特长技能";
                string strItem51 = "籍贯";

                string strItem52 = "希望行业";
                string strItem53 = "目标地点";
                string strItem54 = "期望工资";
                string strItem55 = "目标职能";
                string strItem56 = "期望薪金";
                string strItem57 = "英语水平";
                string strItem58 = "技术特长";

                string strItem59 = "工作经历";
                string strItem60 = "国籍";
                string strItem61 = "户口所在地";
                string strItem62 = "婚姻状况";

                string strItem63 = "教育培训";
                string strItem64 = "联系方式";
                string strItem65 = "所在地区";
                string strItem66 = "健康状况";
                string strItem67 = "婚否";
                string strItem68 = "身高";
                string strItem69 = "户籍";
                string strItem70 = "希望职能";

                string strItem72 = "生日：";
                string strItem73 = "公司：";
                string strItem74 = "职位：";
                string strItem75 = "学校：";
                string strItem76 = "学校行业：";
                string strItem77 = "期望月薪：";
                string strItem78 = "期望薪水";
                string strItem79 = "]公司：";
                string strItem80 = "目前薪资";
                string strItem81 = "项目简介";

                // Position of the first date range such as "2010年3月-2014年6月" or "2010.03～2014.06".
                // Work-history headings are searched only before this point, so the heading
                // nearest above the first dated entry wins.
                int iItem0 = objE.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);

                int iItem1 = objE.GetMatchIndex(strItem0,getTxt);
                objAL.Add(new FlagItem(iItem1, strItem0));

                int iItem2 = objE.GetMatchIndex(strItem1, getTxt);
                objAL.Add(new FlagItem(iItem2, strItem1));

                int iItem3 = objE.GetMatchIndex(strItem2, getTxt);
                objAL.Add(new FlagItem(iItem3, strItem2));

                int iItem4 = objE.GetMatchIndex(strItem3, getTxt);
                objAL.Add(new FlagItem(iItem4, strItem3));

                int iItem5 = objE.GetMatchIndex(strItem4, getTxt);
                objAL.Add(new FlagItem(iItem5, strItem4));

                int iItem6 = objE.GetMatchIndex(strItem5, getTxt);
                objAL.Add(new FlagItem(iItem6, strItem5));

                int iItem7 = objE.GetMatchIndex(strItem6, getTxt);
                objAL.Add(new FlagItem(iItem7, strItem6));

                int iItem8 = objE.GetMatchIndex(strItem7, getTxt);
                objAL.Add(new FlagItem(iItem8, strItem7));

                // iItem9 holds the position of 移动电话 and iItem10 that of 家庭电话; the strItem indices
                // are swapped on purpose relative to the iItem numbers, and later code relies on
                // this pairing.
                int iItem9 = objE.GetMatchIndex(strItem9, getTxt);
                objAL.Add(new FlagItem(iItem9, strItem9));

                int iItem10 = objE.GetMatchIndex(strItem8, getTxt);
                objAL.Add(new FlagItem(iItem10, strItem8));

                int iItem11 = objE.GetMatchIndex(strItem10, getTxt);
                objAL.Add(new FlagItem(iItem11, strItem10));

                int iItem12 = objE.GetMatchIndex(strItem11, getTxt);
                objAL.Add(new FlagItem(iItem12, strItem11));

                int iItem13 = objE.GetMatchIndex(strItem12, getTxt);
                objAL.Add(new FlagItem(iItem13, strItem12));

                int iItem14 = objE.GetMatchIndex(strItem13, getTxt);
                objAL.Add(new FlagItem(iItem14, strItem13));

                int iItem15 = objE.GetMatchIndex(strItem14, getTxt);
                objAL.Add(new FlagItem(iItem15, strItem14));

                int iItem16 = objE.GetMatchIndex(strItem15, getTxt);
                objAL.Add(new FlagItem(iItem16, strItem15));

                int iItem17 = objE.GetMatchIndex(strItem16, getTxt);
                objAL.Add(new FlagItem(iItem17, strItem16));

                int iItem18 = objE.GetMatchIndex(strItem17, getTxt);
                objAL.Add(new FlagItem(iItem18, strItem17));

                int iItem19 = objE.GetMatchIndex(strItem18, getTxt);
                objAL.Add(new FlagItem(iItem19, strItem18));

                int iItem20 = objE.GetMatchIndex(strItem19, getTxt);
                objAL.Add(new FlagItem(iItem20, strItem19));

                int iItem21 = objE.GetMatchIndex(strItem20, getTxt);
                objAL.Add(new FlagItem(iItem21, strItem20));

                int iItem22 = objE.GetMatchIndex(strItem21, getTxt);
                objAL.Add(new FlagItem(iItem22, strItem21));

                int iItem23 = objE.GetMatchIndex(strItem22, getTxt);
                objAL.Add(new FlagItem(iItem23, strItem22));

                int iItem24 = objE.GetMatchIndex(strItem23, getTxt);
                objAL.Add(new FlagItem(iItem24, strItem23));

                int iItem25 = objE.GetMatchIndex(strItem24, getTxt);
                objAL.Add(new FlagItem(iItem25, strItem24));

                int iItem26 = objE.GetMatchIndex(strItem25, getTxt);
                objAL.Add(new FlagItem(iItem26, strItem25));

                int iItem27 = objE.GetMatchIndex(strItem26, getTxt);
                objAL.Add(new FlagItem(iItem27, strItem26));

                int iItem28 = objE.GetMatchIndex(strItem27, getTxt);
                objAL.Add(new FlagItem(iItem28, strItem27));

                int iItem29 = objE.GetMatchIndex(strItem28, getTxt);
                objAL.Add(new FlagItem(iItem29, strItem28));

                int iItem30 = objE.GetMatchIndex(strItem29, getTxt);
                objAL.Add(new FlagItem(iItem30, strItem29));

                int iItem31 = objE.GetMatchIndex(strItem30, getTxt);
                objAL.Add(new FlagItem(iItem31, strItem30));

                int iItem32 = objE.GetMatchIndex(strItem31, getTxt);
                objAL.Add(new FlagItem(iItem32, strItem31));

                int iItem33 = objE.GetMatchIndex(strItem32, getTxt);
                objAL.Add(new FlagItem(iItem33, strItem32));

                int iItem34 = objE.GetMatchIndex(strItem33, getTxt);
                objAL.Add(new FlagItem(iItem34, strItem33));

                int iItem34_1 = objE.GetMatchIndex(strItem34, getTxt);
                objAL.Add(new FlagItem(iItem34_1, strItem34));

                int iItem35 = objE.GetMatchIndex(strItem36, getTxt);
                objAL.Add(new FlagItem(iItem35, strItem36));

                int iItem36 = objE.GetMatchIndex(strItem37, getTxt);
                objAL.Add(new FlagItem(iItem36, strItem37));

                int iItem37 = objE.GetMatchIndex(strItem38, getTxt);
                objAL.Add(new FlagItem(iItem37, strItem38));
                int iItem38 = objE.GetMatchIndex(strItem38_01, getTxt);
                objAL.Add(new FlagItem(iItem38, strItem38_01));
                int iItem39 = objE.GetMatchIndex(strItem38_1, getTxt);
                objAL.Add(new FlagItem(iItem39, strItem38_1));

                int iItem40 = objE.GetMatchIndex(strItem39, getTxt);
                objAL.Add(new FlagItem(iItem40, strItem39));

                int iItem41 = objE.GetMatchIndex(strItem40, getTxt);
                objAL.Add(new FlagItem(iItem41, strItem40));

                int iItem42 = objE.GetMatchIndex(strItem41, getTxt);
                objAL.Add(new FlagItem(iItem42, strItem41));

                int iItem43 = objE.GetMatchIndex(strItem42, getTxt);
                objAL.Add(new FlagItem(iItem43, strItem42));

                int iItem44 = objE.GetMatchIndex(strItem43, getTxt);
                objAL.Add(new FlagItem(iItem44, strItem43));

                int iItem45 = objE.GetMatchIndex(strItem44, getTxt);
                objAL.Add(new FlagItem(iItem45, strItem44));

                int iItem46 = objE.GetMatchIndex(strItem45, getTxt);
                objAL.Add(new FlagItem(iItem46, strItem45));

                int iItem47 = objE.GetMatchIndex(strItem46, getTxt);
                objAL.Add(new FlagItem(iItem47, strItem46));

                // Email and IT技能 are matched case-insensitively by lower-casing both sides. The
                // index stays valid because ToLower does not change the length of these strings.
                int iItem48 = getTxt.ToLower().IndexOf(strItem47.ToLower());
                objAL.Add(new FlagItem(iItem48, strItem47));

                int iItem49 = getTxt.ToLower().IndexOf(strItem48.ToLower());
                objAL.Add(new FlagItem(iItem49, strItem48));

                int iItem50 = objE.GetMatchIndex(strItem49, getTxt);
                objAL.Add(new FlagItem(iItem50, strItem49));

                int iItem51 = objE.GetMatchIndex(strItem50, getTxt);
                objAL.Add(new FlagItem(iItem51, strItem50));
                int iItem52 = objE.GetMatchIndex(strItem51, getTxt);
                objAL.Add(new FlagItem(iItem52, strItem51));
                int iItem53 = objE.GetMatchIndex(strItem52, getTxt);
                objAL.Add(new FlagItem(iItem53, strItem52));
                int iItem54 = objE.GetMatchIndex(strItem53, getTxt);
                objAL.Add(new FlagItem(iItem54, strItem53));
                int iItem55 = objE.GetMatchIndex(strItem54, getTxt);
                objAL.Add(new FlagItem(iItem55, strItem54));
                int iItem56 = objE.GetMatchIndex(strItem55, getTxt);
                objAL.Add(new FlagItem(iItem56, strItem55));
                int iItem57 = objE.GetMatchIndex(strItem56, getTxt);
                objAL.Add(new FlagItem(iItem57, strItem56));
                int iItem58 = objE.GetMatchIndex(strItem57, getTxt);
                objAL.Add(new FlagItem(iItem58, strItem57));
                int iItem59 = objE.GetMatchIndex(strItem58, getTxt);
                objAL.Add(new FlagItem(iItem59, strItem58));

                // iItem60 is the work-history heading used for the stored history text. iItem60_1
                // remembers the heading found before the first date range, or the 工作经验 fallback,
                // and is the second choice for the history text and a start point for 语言能力.
                int iItem60 = -1;

                int iItem60_1 = -1;
                // A date range at index 0 is treated as absent, so no heading can precede it.
                if (iItem0 > 0)
                {
                    iItem60 = getTxt.Substring(0, iItem0).LastIndexOf(strItem59);
                    if (iItem60 == -1)
                    {
                        iItem60 = getTxt.Substring(0, iItem0).LastIndexOf("工作经验");
                        if (iItem60 == -1)
                        {
                            string[] arrF7 = new string[6] { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                            // Tries the alternative headings in array order; the first one found
                            // before the date range wins, and a hit at index 0 is ignored.
                            for (int ii = 0; ii <6; ii++)
                            {
                                int iF71 = getTxt.Substring(0, iItem0).LastIndexOf(arrF7[ii]);
                                if (iF71 > 0)
                                {
                                    iItem60 = iF71;
                                    break;
                                }
                            
                            }
                        }

                    }
                    iItem60_1 = iItem60;
                }
                // No heading above the first date range: use the last 工作经历 anywhere in the text,
                // which may lie after that range.
                if (iItem60 == -1)
                {
                    iItem60 = getTxt.LastIndexOf(strItem59);
                }
                objAL.Add(new FlagItem(iItem60, strItem59));
                if (iItem60_1 == -1)
                {
                    // When 求职意向 appears, the 工作经验 marker is taken from the first occurrence after
                    // it, skipping an earlier one such as a summary line near the top.
                    if (iItem29 > 0)
                    {
                        iItem60_1 = getTxt.IndexOf(strItem35, iItem29);
                        objAL.Add(new FlagItem(iItem60_1, strItem35));
                    }
                    else
                    {
                        iItem60_1 = getTxt.LastIndexOf(strItem35);
                        objAL.Add(new FlagItem(iItem60_1, strItem35));
                    }
                }

                int iItem61 = objE.GetMatchIndex(strItem60, getTxt);
                objAL.Add(new FlagItem(iItem61, strItem60));
                int iItem62 = objE.GetMatchIndex(strItem61, getTxt);
                objAL.Add(new FlagItem(iItem62, strItem61));
                int iItem63 = objE.GetMatchIndex(strItem62, getTxt);
                objAL.Add(new FlagItem(iItem63, strItem62));
                int iItem64 = objE.GetMatchIndex(strItem63, getTxt);
                objAL.Add(new FlagItem(iItem64, strItem63));
                int iItem65 = objE.GetMatchIndex(strItem67, getTxt);
                objAL.Add(new FlagItem(iItem65, strItem67));
                int iItem66 = objE.GetMatchIndex(strItem68, getTxt);
                objAL.Add(new FlagItem(iItem66, strItem68));
                int iItem67 = objE.GetMatchIndex(strItem69, getTxt);
                objAL.Add(new FlagItem(iItem67, strItem69));
                int iItem68 = objE.GetMatchIndex(strItem70, getTxt);
                objAL.Add(new FlagItem(iItem68, strItem70));
                int iItem69 = objE.GetMatchIndex(strItem64, getTxt);
                objAL.Add(new FlagItem(iItem69, strItem64));
                int iItem70 = objE.GetMatchIndex(strItem65, getTxt);
                objAL.Add(new FlagItem(iItem70, strItem65));
                int iItem71 = objE.GetMatchIndex(strItem66, getTxt);
                objAL.Add(new FlagItem(iItem71, strItem66));

                int iItem72 = objE.GetMatchIndex(strItem72, getTxt);
                objAL.Add(new FlagItem(iItem72, strItem72));

                int iItem73 = objE.GetMatchIndex(strItem73, getTxt);
                objAL.Add(new FlagItem(iItem73, strItem73));

                int iItem74 = objE.GetMatchIndex(strItem74, getTxt);
                objAL.Add(new FlagItem(iItem74, strItem74));

                int iItem75 = objE.GetMatchIndex(strItem75, getTxt);
                objAL.Add(new FlagItem(iItem75, strItem75));

                int iItem76 = objE.GetMatchIndex(strItem76, getTxt);
                objAL.Add(new FlagItem(iItem76, strItem76));

                int iItem77 = objE.GetMatchIndex(strItem77, getTxt);
                objAL.Add(new FlagItem(iItem77, strItem77));

                int iItem78 = objE.GetMatchIndex(strItem78, getTxt);
                objAL.Add(new FlagItem(iItem78, strItem78));

                int iItem79 = objE.GetMatchIndex(strItem79, getTxt);
                objAL.Add(new FlagItem(iItem79, strItem79));

                int iItem80 = objE.GetMatchIndex(strItem80, getTxt);
                objAL.Add(new FlagItem(iItem80, strItem80));

                int iItem81 = objE.GetMatchIndex(strItem81, getTxt);
                objAL.Add(new FlagItem(iItem81, strItem81));

                // Gender detection uses the first 男 and 女 in the whole text, not only the text
                // after 性别.
                string strWgx9 = "";
                strWgx9 = "男";
                string strWgx10 = "";
                strWgx10 = "女";


                int iWgx9 = objE.GetMatchIndex(strWgx9, getTxt);
                int iWgx10 = objE.GetMatchIndex(strWgx10, getTxt);
                string strW9 = "";
                // A match at index 0 fails the > 0 test and falls through to the later branches.
                if (iWgx9 > 0 && iWgx10 == -1)
                {
                    strW9 = strWgx9;
                    // Moves the 性别 position to just before the gender character, e.g. 男 at 120
                    // gives 118, so that it matches a "性别男" layout. objAL keeps the original
                    // position, so boundary scans are unaffected.
                    iItem2 = iWgx9 - strItem1.Length;

                }
                else if (iWgx10 > 0 && iWgx9 == -1)
                {
                    strW9 = strWgx10;
                    iItem2 = iWgx10 - strItem1.Length;

                }
                else if (iWgx9 != -1 && iWgx10 != -1 && iWgx9 < iWgx10)
                {
                    strW9 = "男";

                }
                else if (iWgx9 != -1 && iWgx10 != -1 && iWgx10 < iWgx9)
                {
                    strW9 = "女";
                }
                else if (objE.GetMatchIndex("先生", getTxt) > 0)
                {
                    strW9 = "男";
                }
                else if (objE.GetMatchIndex("小姐", getTxt) > 0)
                {
                    strW9 = "女";
                }
                string strA0101 = "";


                // Name is the text between 姓名 and the nearest later label. E.g. 姓名 at 10 and 性别 at
                // 15 gives Substring(12, 3) with colons removed.
                if (iItem1 >= 0)
                {

                    // 1000000 is the "no later label" sentinel. It exceeds any real index here, so
                    // any found label replaces it.
                    int iNext = 1000000;
                    string strNext = "";
                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem1 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            strNext = fi.Value;
                        }

                    }

                    // Guards against a slice longer than the text. The sentinel case still passes
                    // this test for texts over 1000000 characters only.
                    if (getTxt.Length > iNext - iItem1 - strItem0.Length)
                    {
                        strA0101 = getTxt.Substring(iItem1 + strItem0.Length, iNext - iItem1 - strItem0.Length).Replace("：","").Replace(":","");
                    }

                    // Keeps the first three characters unless the next label is 性别; a "姓名：张三 性别"
                    // slice is already short.
                    if (strA0101.Length > 3&&strNext!="性别")
                    {
                        strA0101 = strA0101.Substring(0, 3);
                        
                    }
                    else if (strNext == "性别"&&strA0101.Length>30)
                    {
                        Regex re = new Regex("姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        Match matM = re.Match(getTxt);
                        GroupCollection matG = matM.Groups;
                        strA0101 = matG[0].Value;
                        if (strA0101.Trim() != "")
                        {
                            strA0101 = strA0101.Substring(0, strA0101.IndexOf("性别")).Replace("姓名", "").Replace("：", "");

                        }

                    }
                }
                else
                {
                    // No 姓名 label: take the first run of three CJK characters, but keep it only if
                    // the mail subject also contains it.
                    Regex re1 = new Regex("[\\u4e00-\\u9fa5]{3}");
                    Match matM = re1.Match(getTxt);
                    GroupCollection matG = matM.Groups;

                    string strInfo = matG[0].Value;
                    if (strInfo.Trim() != "")
                    {
                        strA0101 = strInfo;
                        if (getSubject.IndexOf(strA0101) < 0)
                        {
                            strA0101 = "";
                        }

                    }
                    if (strA0101 == "")
                    {
                        // Second form: a 2–3 character name directly followed by "(男/28岁)" or
                        // "（女,30岁）".
                        re1 = new Regex("[\\u4e00-\\u9fa5]{2,3}[\\(（]{1}[男女]{1}[/,]{0,1}[0-9]{2}岁[\\)）]{1}");
                        matM = re1.Match(getTxt);
                        matG = matM.Groups;

                        strInfo = matG[0].Value;
                        if (strInfo.Trim() != "")
                        {
                            // IndexOf > 0 holds because the pattern needs at least two name
                            // characters before the bracket.
                            if (strInfo.IndexOf("（") > 0)
                            {
                                strA0101 = strInfo.Substring(0, strInfo.IndexOf("（"));
                            }
                            else if (strInfo.IndexOf("(") > 0)
                            {
                                strA0101 = strInfo.Substring(0, strInfo.IndexOf("("));
                            }
                        }

                    }
                }

                if (strA0101.Trim() == "")
                {
                    // Form "XXXXXX工作经验|男|": the name is one of the first characters. Candidates
                    // are tried in the order first three, characters two and three, then first
                    // two, and each must appear in the subject. If none does, the first three are
                    // kept.
                    Regex re1 = new Regex("[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                    Match matM = re1.Match(getTxt);
                    GroupCollection matG = matM.Groups;

                    string strInfo = matG[0].Value;
                    // Length > 5 makes Substring(0, 3) and Substring(1, 2) safe.
                    if (strInfo.Trim() != "" && strInfo.Length >5)
                    {
                        strA0101 = strInfo.Substring(0, 3);
                        if (getSubject.IndexOf(strA0101) < 0)
                        {
                            strA0101 = strInfo.Substring(1, 2);
                            if (getSubject.IndexOf(strA0101) < 0)
                            {
                                strA0101 = strInfo.Substring(0, 2);
                                if (getSubject.IndexOf(strA0101) < 0)
                                {
                                    strA0101 = strInfo.Substring(0, 3);
                                }
                            }
                        }

                    }
                    else
                    {

                        // Same candidate order for the "XX应届毕业生|男|" layout.
                        re1 = new Regex("[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                        matM = re1.Match(getTxt);
                        matG = matM.Groups;

                        strInfo = matG[0].Value;
                        if (strInfo.Trim() != "" && strInfo.Length > 5)
                        {
                            strA0101 = strInfo.Substring(0, 3);
                            if (getSubject.IndexOf(strA0101) < 0)
                            {
                                strA0101 = strInfo.Substring(1, 2);
                                if (getSubject.IndexOf(strA0101) < 0)
                                {
                                    strA0101 = strInfo.Substring(0, 2);
                                    if (getSubject.IndexOf(strA0101) < 0)
                                    {
                                        strA0101 = strInfo.Substring(0, 3);
                                    }
                                }
                            }

                        }
                        else
                        {
                            // Layout with a "匹配度：" score after the name; the two-character
                            // candidate is tried only after the three-character one.
                            re1 = new Regex("[\\u4e00-\\u9fa5]{2,3}匹配度：");
                            matM = re1.Match(getTxt);
                            matG = matM.Groups;

                            strInfo = matG[0].Value;
                            if (strInfo.Trim() != "" && strInfo.Length > 5)
                            {
                                strA0101 = strInfo.Substring(0, 3);
                                if (getSubject.IndexOf(strA0101) < 0)
                                {
                                    strA0101 = strInfo.Substring(0, 2);
                                    if (getSubject.IndexOf(strA0101) < 0)
                                    {
                                        strA0101 = strInfo.Substring(0, 3);
                                    }
                                }
                            }

                        }

                    }

                    // Last resort reads the name from the subject: a common surname followed by
                    // two characters, then by one character.
                    if (strA0101.Trim() == "")
                    {
                        re1 = new Regex("[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\\u4e00-\\u9fa5]{2}");
                        matM = re1.Match(getSubject);
                        matG = matM.Groups;
                        strA0101 = matG[0].Value;
                        if (strA0101.Trim()=="")
                        {
                            re1 = new Regex("[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\\u4e00-\\u9fa5]{1}");
                            matM = re1.Match(getSubject);
                            matG = matM.Groups;
                            strA0101 = matG[0].Value;
                        }
                        // Falls back to the whole subject minus document extensions, but only for
                        // subjects under 80 characters, so a long subject leaves the name empty.
                        if (strA0101.Trim() == "" && getSubject.Length<80)
                        {
                            strA0101 = getSubject.Replace(".docx","").Replace(".html", "").Replace(".html", "").Replace(".doc", "");

                        }
                    }
                }
                // Always "" in this method; it fills the A0111 position of the insert.
                string strNextTP401 = "";
                string strA0107 = "";
                // Birth date is taken from the first label present in this order: 出生日期, 出生年月,
                // 出身年月, 生日：. Without one of these an age from 年龄 is used, and otherwise
                // getBirthForOther.
                if (iItem31 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem31 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }

                    if (getTxt.Length > iNext - iItem31 - strItem30.Length)
                    {
                        strA0107 = getTxt.Substring(iItem31 + strItem30.Length, iNext - iItem31 - strItem30.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iItem34 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem34 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }

                    if (getTxt.Length > iNext - iItem34 - strItem33.Length)
                    {
                        strA0107 = getTxt.Substring(iItem34 + strItem33.Length, iNext - iItem34 - strItem33.Length).Replace("：", "").Replace(":", "");
                    }                                
                }
                else if (iItem34_1 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem34_1 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }

                    if (getTxt.Length > iNext - iItem34_1 - strItem34.Length)
                    {
                        strA0107 = getTxt.Substring(iItem34_1 + strItem34.Length, iNext - iItem34_1 - strItem34.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iItem72 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem72 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }

                    if (getTxt.Length > iNext - iItem72 - strItem72.Length)
                    {
                        strA0107 = getTxt.Substring(iItem72 + strItem72.Length, iNext - iItem72 - strItem72.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iItem19 > 0)
                {
                    Regex re1 = new Regex("年龄[：:]{0,1}[0-9]{2}");
                    Match matM = re1.Match(getTxt);
                    GroupCollection matG = matM.Groups;
                    strA0107 = matG[0].Value;
                    if (strA0107.Trim() != "")
                    {
                        // Keeps only the two-digit age, e.g. "年龄：28" gives "28"; in that case
                        // A0103 holds an age, not a date.
                        strA0107 = strA0107.Substring(strA0107.Length - 2, 2);
                    }
                }
                else
                {
                    strA0107 = objE.getBirthForOther(getTxt);
                }
                // Cap at 12 characters, enough for "1990年10月12日" (11 characters).
                if (strA0107.Length > 12)
                {
                    strA0107 = strA0107.Substring(0, 12);
                }

                string strA0128 = "";
                // The phone search starts at the 姓名 label so that numbers printed before the
                // personal block are skipped; when that finds nothing, the whole text is searched.
                if (iItem1 > 0)
                {
                    // iItem1 > 0 excludes a 姓名 at index 0, which then uses the whole-text path.
                    strA0128 = Getphone51job(getTxt.Substring(iItem1, getTxt.Length - iItem1));
                }
                if (strA0128.Trim() == "")
                {
                    strA0128 = GetphoneZhaoPin1(getTxt);
                    if (strA0128.Trim() == "")
                    {
                        strA0128 = Getphone51job(getTxt);
                    }

                }
                   

                string strA0165 = "";

                if (iItem1 > 0)
                {
                    strA0165 = objE.getEmail(getTxt.Substring(iItem1, getTxt.Length - iItem1));
                }
                else
                {
                    strA0165 = objE.getEmail(getTxt);
                }
                // The returned email may carry a preceding label; it is lower-cased and the text
                // up to and including the first label found is dropped.
                if (strA0165 != "")
                {
                    // Lower-casing before the label checks is required because "e-mail" is
                    // compared in lower case.
                    strA0165 = strA0165.ToLower().Replace(".comm", ".com");
                    if (strA0165.IndexOf("电子邮件") >= 0)
                    {
                        int ey = strA0165.IndexOf("电子邮件");
                        // 4 is the length of 电子邮件, 2 of 邮箱 and 6 of e-mail, so the slice starts
                        // right after the label.
                        strA0165 = strA0165.Substring(ey + 4, strA0165.Length - ey - 4);
                    }
                    else if (strA0165.IndexOf("邮箱") >= 0)
                    {
                        int ey = strA0165.IndexOf("邮箱");
                        strA0165 = strA0165.Substring(ey + 2, strA0165.Length - ey - 2);
                    }
                    else if (strA0165.IndexOf("e-mail") >= 0)
                    {
                        int ey = strA0165.IndexOf("e-mail");
                        strA0165 = strA0165.Substring(ey + 6, strA0165.Length - ey - 6);
                    }
                    // 100-character cap for the A0122 column value.
                    if (strA0165.Length > 100)
                    {
                        strA0165 = strA0165.Substring(0, 100);

                    }

                }
                LsDataAccess.TDataAccess objC1 = new TDataAccess();

                //判断Emai，姓名，性别，手机
                if (strA0165.Trim() != ""&&iItem1>0)
                {
                    string strResultSQLCS = "";
                    // Single quotes are doubled because values are spliced into SQL text;
                    // isnull(active,1)=1 treats rows with NULL active as active.
                    strResultSQLCS = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + strA0165.Replace("'", "''") + "'";

                    object ob1234 = objC1.ExecuteScalar(strResultSQLCS);
                    if (ob1234 != null)
                    {
                        SameResume = true;
                        // ExecuteScalar returns the first row's ID; if several rows share the
                        // email, which one is returned is not fixed by this query.
                        SameResumeID = int.Parse(ob1234.ToString());
                        return true;

                    }

                }
                else if (strA0165.Trim() != "" && (strA0165.IndexOf("163.") > 0 || strA0165.IndexOf("126.") > 0 || strA0165.IndexOf("hotmail.") > 0 || strA0165.IndexOf("yahoo.") > 0 || strA0165.IndexOf("qq.com") > 0 || strA0165.IndexOf("sina.") > 0 || strA0165.IndexOf("sohu.") > 0 || strA0165.IndexOf("gmail.") > 0))
                {

                    string strResultSQLCS = "";
                    strResultSQLCS = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + strA0165.Replace("'", "''") + "'";

                    object ob1234 = objC1.ExecuteScalar(strResultSQLCS);
                    if (ob1234 != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(ob1234.ToString());
                        return true;

                    }
                }
                else if (strA0128.Trim() != "")
                {
                    string strResultSQLCS = "";
                    strResultSQLCS = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + strA0128.Trim().Replace("'", "''") + "'";

                    object ob1234 = objC1.ExecuteScalar(strResultSQLCS);
                    if (ob1234 != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(ob1234.ToString());
                        return true;
                    }

                }
                else if (strA0101.Trim()!="" && strW9.Trim() != "" && strA0107.Trim() != "")
                {
                    string strResultSQLCS = "";
                    strResultSQLCS = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + strA0101.Replace("'", "''") + "' and A0102='" + strW9 + "' and A0103='" + strA0107.Replace("'", "''") + "'";

                    object ob1234 = objC1.ExecuteScalar(strResultSQLCS);
                    if (ob1234 != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(ob1234.ToString());                       
                        return true;
                    }

                }
                else if (strA0165.Trim() != "" && strA0128.Trim() != "")
                {
                    string strResultSQLCS = "";
                    strResultSQLCS = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + strA0165.Replace("'", "''") + "' and A0118='" + strA0128.Trim().Replace("'", "''") + "'";

                    object ob1234 = objC1.ExecuteScalar(strResultSQLCS);
                    if (ob1234 != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(ob1234.ToString());
                        return true;
                    }
                }
                else
                {
                    LsDataAccess.TDataAccess objJ1 = new TDataAccess();
                    string strResultSQLCS123 = "";

                    strResultSQLCS123 = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + getSubject.Replace("'", "''") + "' ";
                    if (strA0101 != "")
                    {
                        strResultSQLCS123 = strResultSQLCS123 + " and A0101='" + strA0101.Replace("'", "''") + "'";

                    }
                    if (strW9 != "")
                    {
                        strResultSQLCS123 = strResultSQLCS123 + " and A0102='" + strW9 + "'";
                    }

                    if (strA0128 != "")
                    {
                        strResultSQLCS123 = strResultSQLCS123 + " and A0118='" + strA0128.Replace("'", "''") + "'";

                    }


                    object ob12345 = objJ1.ExecuteScalar(strResultSQLCS123);
                    if (ob12345 != null)
                    {
                        SameResumeID = int.Parse(ob12345.ToString());
                        SameResume = true;
                        return true;

                    }
                }
           
               
                string strIsMarry = "";
                // IndexOf > 0, so marital status at the very start of the text is not detected; 未婚
                // is checked first and wins when both appear.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    strIsMarry = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    strIsMarry = "已婚";
                }

                string strA0111 = "";

                // Residence from 居住地 up to the next label, ignoring 地址 as a boundary so "居住地：北京
                // 地址：…" is not cut at the address.
                if (iItem3 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem3 && fi.Index < iNext && fi.Value != "地址")
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }
                    }

                    // The length must also be positive; a later label that overlaps the value
                    // (e.g. 居住地 inside 现居住地) would otherwise give a negative length.
                    if (getTxt.Length > iNext - iItem3 - strItem2.Length && iNext - iItem3 - strItem2.Length > 0)
                    {
                        strA0111 = getTxt.Substring(iItem3 + strItem2.Length, iNext - iItem3 - strItem2.Length).Replace("：", "").Replace(":", "");
                    }

                }
                else if (iItem32 > 0)
                {
                    int iNext777 = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem32 && fi.Index < iNext777)
                        {
                            iNext777 = fi.Index;
                            string tempA = fi.Value;
                        }

                    }

                    if (getTxt.Length > iNext777 - iItem32 - strItem31.Length)
                    {
                        strA0111 = getTxt.Substring(iItem32 + strItem31.Length,  iNext777 - iItem32 - strItem31.Length).Replace("：", "").Replace(":", "");
                    }
                    
                }

                // Over 50 characters is treated as a bad slice and cut to the first two
                // characters, typically the province or city name.
                if (strA0111.Length > 50)
                {
                    strA0111 = strA0111.Substring(0, 2);
                }

                // When no residence label yields text, GetA0112 extracts it from the whole text.
                if (strA0111.Trim() == "")
                {
                    strA0111 = objE.GetA0112(getTxt);
                }


                string strYear = "";
                strYear = GetnianxianJob(getTxt);

                // The 工作年限 label slice is used only when GetnianxianJob found nothing, and only
                // when a later label bounds it.
                if (strYear.Trim() == "" && iItem4 > 0)
                {
                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem4 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000)
                    {

                        strYear = getTxt.Substring(iItem4 + strItem3.Length, iNext - iItem4 - strItem3.Length).Replace("：", "").Replace(":", "");
                        if (strYear.Length > 50)
                        {
                            strYear = strYear.Substring(0, 49);
                        }
                    }
                }


                // Final fallback scans fixed phrases in array order and keeps the first found, so
                // "一年以上" is chosen before the shorter "一年". A phrase at index 0 is skipped.
                if (strYear.Trim() == "")
                {
                    string sA3 = "在读学生";
                    string sA4 = "应届毕业生";
                    string sA5 = "一年以上";
                    string sA6 = "二年以上";
                    string sA7 = "三年以上";
                    string sA8 = "五年以上";
                    string sA9 = "八年以上";
                    string sA10 = "十年以上";
                    string sA5q = "一年半";
                    string sA5q1 = "一年";
                    string sA6q = "二年半";
                    string sA6q1 = "二年";
                    string sA7q = "三年半";
                    string sA7q1 = "三年";
                    string sA8q = "四年半";
                    string sA8q1 = "四年";
                    string sA9q = "五年半";
                    string sA9q1 = "五年";
                    string sA10q = "半年";
                    string sA15 = "1年以上";
                    string sA16 = "2年以上";
                    string sA17 = "3年以上";

                    string[] str103 = new string[22] { sA3, sA4, sA5, sA6, sA7, sA8, sA9, sA10, sA5q,sA5q1,sA6q,sA6q1, sA7q,sA7q1, sA8q,sA8q1, sA9q,sA9q1,sA10q, sA15, sA16, sA17 };

                    for (int ii = 0; ii < str103.Length; ii++)
                    {
                        if (objE.GetMatchIndex(str103[ii].ToString(), getTxt) > 0)
                        {
                            strYear = str103[ii].Trim().ToString();
                            break;
                        }

                    }
                }

                string strB0110 = "";
                string strB01101 = "";
                // Current annual salary, capped at 50 characters.
                if (iItem6 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem6 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    // This check passes with the 1000000 sentinel for texts shorter than that, so
                    // the slice length can exceed the text when 目前年薪 is the last label.
                    if (iNext - iItem6 - strItem5.Length < getTxt.Length)
                    {
                        strB0110 = getTxt.Substring(iItem6 + strItem5.Length, iNext - iItem6 - strItem5.Length).Replace("：", "").Replace(":", "");
                        if (strB0110.Length > 50)
                        {
                            strB0110 = strB0110.Substring(0, 50);
                        }
                    }
                }

                strB01101 = "";

                // Education block from 教育背景, else 教育经历, else 教育培训. 专业 and 毕业院校 are not boundaries,
                // because they appear inside the block.
                if (iItem42 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem42 && fi.Index < iNext && fi.Value != "专业" && fi.Value != "毕业院校")
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext - iItem42 - strItem41.Length < getTxt.Length)
                    {
                        strB01101 = getTxt.Substring(iItem42 + strItem41.Length, iNext - iItem42 - strItem41.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (iNext == 1000000)
                    {
                        // No later label: the rest of the text is used, capped at 400 characters;
                        // quotes are doubled here and again at the step below.
                        strB01101 = getTxt.Substring(iItem42 + strItem41.Length, getTxt.Length - iItem42 - strItem41.Length).Replace("'", "''");
                        if (strB01101.Length > 400)
                        {
                            strB01101 = strB01101.Substring(0, 400);
                        }
                    }
                }
                else if (iItem43 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem43 && fi.Index < iNext && fi.Value != "专业")
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext - iItem43 - strItem42.Length < getTxt.Length)
                    {
                        strB01101 = getTxt.Substring(iItem43 + strItem42.Length, iNext - iItem43 - strItem42.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (iNext == 1000000)
                    {
                        strB01101 = getTxt.Substring(iItem43 + strItem42.Length, getTxt.Length - iItem43 - strItem42.Length).Replace("'", "''");
                        if (strB01101.Length > 400)
                        {
                            strB01101 = strB01101.Substring(0, 400);
                        }
                    }
                }
                else if (iItem64 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem64 && fi.Index < iNext && fi.Value != "专业")
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext - iItem64 - strItem63.Length < getTxt.Length)
                    {
                        strB01101 = getTxt.Substring(iItem64 + strItem63.Length, iNext - iItem64 - strItem63.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (iNext == 1000000)
                    {
                        strB01101 = getTxt.Substring(iItem64 + strItem63.Length, getTxt.Length - iItem64 - strItem63.Length).Replace("'", "''");
                        if (strB01101.Length > 400)
                        {
                            strB01101 = strB01101.Substring(0, 400);
                        }
                    }
                }
                // Doubles quotes because strB01101 is spliced unparameterised into the A0110
                // update below.
                strB01101 = strB01101.Replace("'", "''");

                string strA0163 = "";


                // Education level is read first from the education block, then from the whole
                // text. Only if both give "" or 未填写 is it taken from the 学历以及专业 or 学历 label.
                if (strB01101 != "")
                {
                    strA0163 = objE.getXueLiWgx2(strB01101);
                }

                if (strA0163 == "" || strA0163 == "未填写")
                {
                    strA0163 = objE.getXueLiWgx2(getTxt);
                }

                if (strA0163 == "" || strA0163 == "未填写")
                {
                    
                    if (iItem35 > 0)
                    {

                        int iNext = 1000000;

                        foreach (FlagItem fi in objAL)
                        {
                            // 专业 is skipped as a boundary so "学历以及专业：本科 专业：计算机" reads the full
                            // value.
                            if (fi.Index > iItem35 && fi.Index < iNext&&fi.Value!=strItem32)
                            {
                                iNext = fi.Index;
                                string tempA = fi.Value;
                            }

                        }
                        if (iNext != 1000000)
                        strA0163 = getTxt.Substring(iItem35 + strItem36.Length, iNext - iItem35 - strItem36.Length).Replace("：", "").Replace(":", "");
                        }
                    else if (iItem17 > 0)
                    {

                        int iNext = 1000000;

                        foreach (FlagItem fi in objAL)
                        {
                            if (fi.Index > iItem17 && fi.Index < iNext)
                            {
                                iNext = fi.Index;
                                string tempA = fi.Value;
                            }

                        }
                        if(iNext - iItem17 - strItem16.Length<getTxt.Length)
                        strA0163 = getTxt.Substring(iItem17 + strItem16.Length, iNext - iItem17 - strItem16.Length).Replace("：", "").Replace(":", "");
                    }
                    // Label slices over 20 characters are discarded as not being a level.
                    if (strA0163.Length > 20)
                    {
                        strA0163 = "";
                    }
                }
                string strA0155 = "";

                DateTime dt = DateTime.Now;
                string strTime = dt.ToString("yyyy-MM-dd HH:mm:ss");

                // The 移动电话 label is read only when the regex searches found no phone, and 电话 is
                // not a boundary, so the 电话 inside 移动电话 does not end it.
                if (iItem9 > 0 && strA0128.Trim() == "")
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem9 && fi.Index < iNext&&fi.Value!="电话")
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext - iItem9 - strItem9.Length > 0 && iNext - iItem9 - strItem9.Length < getTxt.Length)
                    {
                        strA0128 = getTxt.Substring(iItem9 + strItem9.Length, iNext - iItem9 - strItem9.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (iNext == 1000000)
                    {
                        strA0128 = getTxt.Substring(iItem9 + strItem9.Length, getTxt.Length - iItem9 - strItem9.Length).Replace("：", "").Replace(":", "");
                    }

                }
                if (strA0128.Trim() == "")
                {
                    if (iItem18 > 0)
                    {

                        int iNext = 1000000;

                        foreach (FlagItem fi in objAL)
                        {
                            if (fi.Index > iItem18 && fi.Index < iNext&&fi.Value!=strItem27)
                            {
                                iNext = fi.Index;
                                string tempA = fi.Value;
                            }

                        }

                        if (iNext == 1000000 || iNext - iItem18 - strItem17.Length > getTxt.Length)
                        {
                            // With no closing label, up to 8 characters after 联系电话 are taken.
                            strA0128 = getTxt.Substring(iItem18 + strItem17.Length, Math.Min(8, getTxt.Length - iItem18 - strItem17.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strA0128 = getTxt.Substring(iItem18 + strItem17.Length, iNext - iItem18 - strItem17.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iItem28 > 0)
                    {

                        int iNext = 1000000;

                        foreach (FlagItem fi in objAL)
                        {
                            if (fi.Index > iItem28 && fi.Index < iNext)
                            {
                                iNext = fi.Index;
                                string tempA = fi.Value;
                            }

                        }

                        if (iNext == 1000000 || iNext - iItem28 - strItem27.Length > getTxt.Length)
                        {
                            strA0128 = getTxt.Substring(iItem28 + strItem27.Length, Math.Min(8, getTxt.Length - iItem28 - strItem27.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strA0128 = getTxt.Substring(iItem28 + strItem27.Length, iNext - iItem28 - strItem27.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iItem47 > 0)
                    {

                        int iNext = 1000000;

                        foreach (FlagItem fi in objAL)
                        {
                            if (fi.Index > iItem47 && fi.Index < iNext)
                            {
                                iNext = fi.Index;
                                string tempA = fi.Value;
                            }

                        }

                        if (iNext == 1000000 || iNext - iItem47 - strItem46.Length > getTxt.Length)
                        {
                            // With no closing label after 手机, up to 11 characters (one mobile
                            // number) are taken.
                            strA0128 = getTxt.Substring(iItem47 + strItem46.Length, Math.Min(11, getTxt.Length - iItem47 - strItem46.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strA0128 = getTxt.Substring(iItem47 + strItem46.Length, iNext - iItem47 - strItem46.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // Long values keep their first 11 characters only when they start with 1, e.g.
                // "13812345678 (可联系)" gives "13812345678"; others are cleared.
                if (strA0128.Length > 20)
                {
                    if (strA0128.Substring(0, 1) == "1")
                    {
                        strA0128 = strA0128.Substring(0, 11);
                    }
                    else
                    {
                        strA0128 = "";
                    }
                }
                else
                {
                    // Both parts are optional, so this removes every character outside 0x00–0xFF
                    // and every ASCII letter, e.g. "138-1234-5678（手机）" becomes "138-1234-5678()".
                    strA0128 = Regex.Replace(strA0128, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                }

                string strA0114 = "";

                // Registered residence from 户口所在地, then 户口 (only if it comes after 姓名), 原籍, 籍贯 and
                // finally 户籍.
                if (iItem62 > 0)
                {
                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem62 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }

                    if (iNext == 1000000 || iNext - iItem62 - strItem61.Length > getTxt.Length || iNext - iItem62 - strItem61.Length < 0)
                    {
                        // With no usable boundary, up to four characters after 户口所在地 are taken, e.g.
                        // "：北京市" becomes "北京市".
                        strA0114 = getTxt.Substring(iItem62 + strItem61.Length, Math.Min(4, getTxt.Length - iItem62 - strItem61.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        strA0114 = getTxt.Substring(iItem62 + strItem61.Length, iNext - iItem62 - strItem61.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iItem5 > 0 && iItem5 > iItem1)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem5 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000)
                    {
                        strA0114 = getTxt.Substring(iItem5 + strItem4.Length, iNext - iItem5 - strItem4.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iItem37 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem37 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000)
                    {
                        strA0114 = getTxt.Substring(iItem37 + strItem38.Length, iNext - iItem37 - strItem38.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iItem52 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem52 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000)
                    {
                        strA0114 = getTxt.Substring(iItem52 + strItem51.Length, iNext - iItem52 - strItem51.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iItem67 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem67 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000)
                    {
                        strA0114 = getTxt.Substring(iItem67 + strItem69.Length, iNext - iItem67 - strItem69.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Over 100 characters is treated as a bad slice and cut to two characters.
                if (strA0114.Length > 100)
                {
                    strA0114 = strA0114.Substring(0, 2);
                }

                // strGRE1 supplies ten columns from A0101 to A0105 in the insert column list; its
                // value order must match that list exactly. The '' slot is A0110, filled later by
                // the update.
                strGRE1 = "'" + strA0101.Replace("'", "''") + "','" + strW9 + "','" + strA0107.Replace("'", "''") + "','" + strA0111.Replace("'", "''") + "','" + strB0110.Replace("'", "''") + "'";
                strGRE1 = strGRE1 + ",'','" + strA0165.Replace("'", "''") + "','" + strA0155 + "','" + strTime + "','" + strA0128.Replace("'", "''") + "'";
                strGRE1 = strGRE1 + ",'" + strYear.Replace("'", "''") + "','" + strA0114.Replace("'", "''") + "','" + strNextTP401 + "','" + strA0163.Replace("'", "''") + "'";


                string strA4 = "";

                // When 目标职能 is absent, 寻求职位 is used as the desired-position label; the slice still
                // skips strItem55.Length (4) characters, which equals the length of 寻求职位.
                if (iItem56 < 0)
                {
                     iItem56 = objE.GetMatchIndex("寻求职位", getTxt);
                }

                string strA15 = "";
                string strA16 = "";
                string strA17 = "";
                string strA18 = "";
               
                // A0202 (desired location) from 目标地点; 期望工作地点 is used below only when 目标地点 is
                // absent.
                if (iItem54 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem54 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000)
                    {
                        strA16 = getTxt.Substring(iItem54 + strItem53.Length, iNext - iItem54 - strItem53.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // A0205 (salary) from 期望工资, else 期望月薪：, capped at 20 characters.
                if (iItem55 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem55 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000)
                    {
                        strA18 = getTxt.Substring(iItem55 + strItem54.Length, iNext - iItem55 - strItem54.Length).Replace("：", "").Replace(":", "");
                    }
                    if (strA18.Length > 20)
                    {
                        strA18 = strA18.Substring(0, 20);
                    }
                }
                else if (iItem77 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem77 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000)
                    {
                        strA18 = getTxt.Substring(iItem77 + strItem77.Length, iNext - iItem77 - strItem77.Length).Replace("：", "").Replace(":", "");
                    }
                    if (strA18.Length > 20)
                    {
                        strA18 = strA18.Substring(0, 20);
                    }
                }
                if (iItem56 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem56 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }

                    if (iNext - iItem56 - strItem55.Length > 0 && iNext - iItem56 - strItem55.Length < getTxt.Length)
                    {
                        strA17 = getTxt.Substring(iItem56 + strItem55.Length, iNext - iItem56 - strItem55.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // A0203 (industry) from 期望行业 only when 希望行业 is absent.
                if (iItem53 < 0 && iItem25 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem25 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000 && iNext - iItem25 - strItem24.Length > 0)
                    {
                        strA15 = getTxt.Substring(iItem25 + strItem24.Length, iNext - iItem25 - strItem24.Length).Replace("：", "").Replace(":", "");
                        if (strA15.Length > 500)
                        {
                            strA15 = strA15.Substring(0, 500);
                        }
                    }
                }
                // The earlier cap already limits this to 500, so this branch does not change the
                // value here.
                if (strA15.Length > 500)
                {
                    strA15 = strA15.Substring(0, 300);
                }
                if (iItem54 < 0 && iItem24 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem24 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000 && iNext - iItem24 - strItem23.Length > 0)
                    {
                        strA16 = getTxt.Substring(iItem24 + strItem23.Length, iNext - iItem24 - strItem23.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Over 90 characters is treated as a bad slice and cut to two characters.
                if (strA16.Length > 90)
                {
                    strA16 = strA16.Substring(0, 2);
                }
                // 期望职位 is the desired-position source only when neither 目标职能 nor 寻求职位 was found.
                if (iItem56 < 0 && iItem22 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem22 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000 && iNext - iItem22 - strItem21.Length > 0)
                    {
                        strA17 = getTxt.Substring(iItem22 + strItem21.Length, iNext - iItem22 - strItem21.Length).Replace("：", "").Replace(":", "");
                    }
                }


                if (strA17.Length > 100)
                {
                    strA17 = strA17.Substring(0, 100);
                }
                // Quotes are doubled here once, because strA17 is not escaped again when it is
                // added to the insert.
                strA17 = strA17.Replace("'", "''");
                string strC45 = "";
                // Company (F4) prefers the "]公司：" form, cutting out the bracket, and ignores plain
                // 公司： as a boundary so the bracketed label does not end at itself.
                if(iItem79 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem79 && fi.Index < iNext && fi.Value != strItem73)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }


                    }

                    if (iNext != 1000000 && iNext - iItem79 - strItem79.Length > 0)
                    {

                        strC45 = getTxt.Substring(iItem79 + strItem79.Length, iNext - iItem79 - strItem79.Length).Replace("：", "").Replace("]", "");
                        if (strC45.Length > 99)
                        {
                            strC45 = strC45.Substring(0, 99);
                        }


                    }
                }
                else if (iItem73 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem73 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }


                    }

                    if (iNext != 1000000 && iNext - iItem73 - strItem73.Length > 0)
                    {

                        strC45 = getTxt.Substring(iItem73 + strItem73.Length, iNext - iItem73 - strItem73.Length).Replace("：", "");
                        if (strC45.Length > 99)
                        {
                            strC45 = strC45.Substring(0, 99);
                        }


                    }
                }
                string strF14 = "";
                if (iItem74 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem74 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }


                    }

                    if (iNext != 1000000)
                    {

                        strF14 = getTxt.Substring(iItem74 + strItem74.Length, iNext - iItem74 - strItem74.Length).Replace("：", "");
                        // Position values over 10 characters keep the first 6 with 期望 removed, so
                        // text that runs into an 期望… label is cut.
                        if (strF14.Length > 10)
                        {
                            strF14 = strF14.Substring(0, 6).Replace("期望","");
                        }
                    }
                }
                else
                {
                    // No 职位： label: Get51jobA0206 may fill strF14 from a "职位…" pattern instead.
                    Get51jobA0206(getTxt, ref strF14);
                }
                if (strF14.Trim() == "")
                {
                    // Last position fallback reads the text between 所任职位： and 工作地点：, 2–25
                    // characters long.
                    Regex re1 = new Regex("所任职位：[\\u4e00-\\u9fa5\\（\\/\\）]{2,25}工作地点：");
                    Match matM = re1.Match(getTxt);
                    GroupCollection matG = matM.Groups;

                    string strInfo = matG[0].Value;
                    if (strInfo.Trim() != "")
                    {
                        strF14 = strInfo.Replace("所任职位：", "").Replace("工作地点：", "");

                    }
                }

                LsDataAccess.TDataAccess objC = new TDataAccess();

                try
                {
                    string strResultSQL = "";

                    strResultSQL = "";
                    strResultSQL = getUser;
                    // An empty getDate means "now"; otherwise it must parse as a date, and a bad
                    // value throws into the catch below and returns false.
                    if (getDate == "")
                    {
                        dt = DateTime.Now;
                        getDate = dt.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        dt = Convert.ToDateTime(getDate);
                        getDate = dt.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    strGRE2 = "";
                    strGRE2 = strGRE2 + "'" + strA4 + "','" + strA16.Replace("'", "''") + "'";
                    strGRE2 = strGRE2 + ",'" + strA15.Replace("'", "''") + "','" + strA17 + "','" + strA18.Replace("'", "''") + "'";

                    strGRE2 = strGRE2 + "," + strGRE1 + ",'" + strResultSQL.Replace("'", "''") + "'";


                    strGRE2 = strGRE2 + ",'" + getSubject.Replace("'", "''") + "','" + getDate + "','" + strIsMarry + "','"+strC45.Replace("'","''")+"','" + strF14.Replace("'","''") + "' ";

                    string strEXE = "";
                    // Column order here must match the value order built in strGRE2: five A02xx
                    // values, then strGRE1's ten, then the creating user, subject, date, marital
                    // status, company and position.
                    strEXE = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                    strEXE = strEXE + ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105,F4,A0206 ";

                    strSQL = "insert into ZPResumeInfo(" + strEXE + ")values(" + strGRE2 + ")";

                    // @@IDENTITY returns the new row's ID. A trigger inserting into another
                    // identity table would change that value.
                    strSQL = strSQL + "; select @@IDentity";
                    object getOR = objC.ExecuteScalar(strSQL);
                    if (getOR != null)
                    {
                        // From here the row exists, so the result is true even if the follow-up
                        // writes fail.
                        blnResult = true;
                        try
                        {

                            string strSQLNew = "";

                            int iF3 = -1; 
                            int iF4 = -1;
                            int iF5 = -1;
                            int iF6 = -1;
                            int iF7 = -1;
                            int iF8 = -1;
                            int iF9 = -1;

                            string strF11 = "";
                           
                            strF11 = getTxt;

                            // Section headings are added as extra boundaries only now, so they cut
                            // the work-history text without affecting the personal fields read
                            // above.
                            iF3 = objE.GetMatchIndex(strF5, strF11);
                            objAL.Add(new FlagItem(iF3, strF5));

                            iF4 = objE.GetMatchIndex(strF6, strF11);
                            objAL.Add(new FlagItem(iF4, strF6));

                            iF5 = objE.GetMatchIndex(strF7, strF11);
                            if (iF5 < 0)
                            {
                                strF7 = "教育背景";
                                iF5 = objE.GetMatchIndex(strF7, strF11);
                                objAL.Add(new FlagItem(iF5, strF7));
                            }
                            else
                            {
                                objAL.Add(new FlagItem(iF5, strF7));
                            }
                            
                            iF6 = objE.GetMatchIndex(strF8, strF11);
                            objAL.Add(new FlagItem(iF6, strF8));
                            // 语言能力 is searched from the education heading, or from the
                            // work-history start, so that an earlier mention in a summary is not
                            // used as a boundary.
                            if (iF5 > 0)
                            {
                                iF7 = strF11.IndexOf(strF9, iF5);
                                objAL.Add(new FlagItem(iF7, strF9));
                            }
                            else if(iItem60_1>0)
                            {
                                iF7 = strF11.IndexOf(strF9, iItem60_1);
                                objAL.Add(new FlagItem(iF7, strF9));
                            }
                            else
                            {
                                iF7 = objE.GetMatchIndex(strF9, strF11);
                                objAL.Add(new FlagItem(iF7, strF9));
                            }

                            iF8 = objE.GetMatchIndex(strF10, strF11);
                            objAL.Add(new FlagItem(iF8, strF10));

                            iF9 = objE.GetMatchIndex(strF12, strF11);
                            objAL.Add(new FlagItem(iF9, strF12));

                            string strF1 = "";
                            string strF2_1 = "";
                            strF2_1 = objE.GetF2(getTxt);

                            // F2 values over 20 characters are cut to 8.
                            if (strF2_1.Length > 20)
                            {
                                strF2_1 = strF2_1.Substring(0, 8);
                            }

                            if (iItem60 > 0)
                            {
                                int iNext = 1000000;
                                foreach (FlagItem fi in objAL)
                                {
                                    // 居住地 and 专业 are not boundaries, since they appear inside work
                                    // entries.
                                    if (fi.Index > iItem60 && fi.Index < iNext && fi.Value!=strItem2 && fi.Value!=strItem32)
                                    {
                                        iNext = fi.Index;
                                        string tempF2 = fi.Value;
                                    }


                                }
                                if (iNext != 1000000&&iNext-iItem60-strItem59.Length < strF11.Length)
                                {
                                    // Quotes are doubled here and later replaced with ’ before
                                    // binding, so the stored text holds ’’ where the source had '.
                                    strF1 = strF11.Substring(iItem60 + strItem59.Length, iNext - iItem60 - strItem59.Length).Replace("'", "''");
                                }
                                else if (iNext == 1000000)
                                {
                                    strF1 = strF11.Substring(iItem60 + strItem59.Length, strF11.Length  - iItem60 - strItem59.Length).Replace("'", "''");
                                    if (strF1.Length > 800)
                                    {
                                        strF1 = strF1.Substring(0, 800);
                                    }
                                
                                }
                            }
                            else if (iItem60_1 > 0)
                            {
                                int iNext = 1000000;
                                foreach (FlagItem fi in objAL)
                                {
                                    if (fi.Index > iItem60_1 && fi.Index < iNext && fi.Value!=strItem2 && fi.Value != strItem32)
                                    {
                                        iNext = fi.Index;
                                        string tempF2 = fi.Value;
                                    }


                                }
                                if (iNext != 1000000 && iNext - iItem60_1 - strItem35.Length < strF11.Length)
                                {
                                    strF1 = strF11.Substring(iItem60_1 + strItem35.Length, iNext - iItem60_1 - strItem35.Length).Replace("'", "''");
                                }
                                else if (iNext == 1000000)
                                {
                                    strF1 = strF11.Substring(iItem60_1 + strItem35.Length, strF11.Length - iItem60_1 - strItem35.Length).Replace("'", "''");
                                    if (strF1.Length > 800)
                                    {
                                        strF1 = strF1.Substring(0, 800);
                                    }

                                }
                            }

                            if (strF1.Trim() != "")
                            {
                                // The start-of-work year is derived from the work-history text;
                                // the company is taken from it only when no company label was
                                // found.
                                strA4 = objE.GetBeginWorkYear(strF1);
                                if (strC45.Trim() == "")
                                {
                                    strC45 = objE.GetF4(strF1);
                                }
                            }

                            if (strC45.Trim()=="")
                            {
                                strC45 = objE.GetF4(getTxt);
                            }

                            // The update stores the row's own ID in A0125, plus the start year,
                            // education block, work history (as a parameter) and F2.
                            strSQLNew = "update ZPResumeInfo set F4='" + strC45.Replace("'", "''") + "',A0125='" + getOR.ToString() + "',A0201='" + strA4.Replace("'", "''") + "',A0110='" + strB01101 + "',F1=@strF2,F2='" + strF2_1.Replace("'", "''") + "' where ID=" + getOR.ToString();
                            SqlCommand cmdTXT1 = new System.Data.SqlClient.SqlCommand(@strSQLNew);
                            System.Data.SqlClient.SqlParameter parmeTXT1 = cmdTXT1.Parameters.Add("@strF2", SqlDbType.Text);
                            // SqlDbType.Text is used for the history so the long text goes in as a
                            // parameter, not spliced SQL.
                            parmeTXT1.Value = strF1.Replace("'","’");
                            objC1.ExecuteNonQuery(cmdTXT1);

                            strSQLNew="insert into ZPResumeInfo_3 (ResumeID,Content) values ("+getOR.ToString()+",@Content)";

                            SqlCommand cmdTXT = new System.Data.SqlClient.SqlCommand(@strSQLNew);
                            System.Data.SqlClient.SqlParameter parmeTXT = cmdTXT.Parameters.Add("@Content", SqlDbType.Text);
                            parmeTXT.Value = getTxt.Replace("'","’")+"$$$" +strA0101.Replace("'", "’")+"$$$" +strA0165.Replace("'","’")+"$$$" +strA0128.Replace("'","’") +"$$$";
                            objC1.ExecuteNonQuery(cmdTXT);


                            return true;
                        }
                        catch (System.Exception ex)
                        {
                            // Follow-up failures are swallowed: the inserted row stays without the
                            // update and full-text rows, and true is returned.
                            return true;
                        }

                    }
                    else
                    {
                        blnResult = false;
                    }


                
                }
                catch
                {
                    blnResult = false;
                }
                return blnResult;
            }
            catch (System.Exception ex)
            {
                return false;
            }

        }


        /// <summary>
        /// Variant of Flag20Info. It adds a "姓名|个人电话" layout and an extra 11-digit phone duplicate
        /// check, takes the company only from 公司：, and caps the position at 140 characters. It also
        /// has no GetA0112 residence fallback and never fills F4 from GetF4.
        /// </summary>
        public bool Flag20Info1(string getTxt, string getUser, string getSubject, string getDate, string strSource)
        {

            string strSQL = "";
            bool blnResult = false;
            try
            {
                GetBaseInfo objE = new GetBaseInfo();
                ClearHtml objClearHtml = new ClearHtml();
                string strGRE1 = "";
                string strGRE2 = "";
                string strF2 = "基本信息";
                string strF5 = "自我评价";
                string strF6 = "项目经验";
                string strF7 = "教育经历";
                string strF8 = "证书";
                string strF9 = "语言能力";
                string strF10 = "IT技能";
                string strF12 = "培训经历";

                int iF2 = objE.GetMatchIndex(strF2, getTxt);
                if (iF2 < 0)
                {
                    iF2 = objE.GetMatchIndex("个人信息", getTxt);
                }
                ArrayList objAL = new ArrayList();

                string strItem0 = "姓名";
                string strItem1 = "性别";
                string strItem2 = "居住地";
                string strItem3 = "工作年限";
                string strItem4 = "户口";
                string strItem5 = "目前年薪";
                string strItem6 = "地址";
                string strItem7 = "邮编";
                string strItem8 = "家庭电话";
                string strItem9 = "移动电话";
                string strItem10 = "个人主页";
                string strItem11 = "公司电话";

                string strItem12 = "传呼机";
                string strItem13 = "证件类型";
                string strItem14 = "证件号";
                string strItem15 = "毕业学校";
                string strItem16 = "学历";
                string strItem17 = "联系电话";
                string strItem18 = "年龄";
                string strItem19 = "工作类型";

                string strItem20 = "教育程度";
                string strItem21 = "期望职位";
                string strItem22 = "期望薪资";
                string strItem23 = "期望工作地点";
                string strItem24 = "期望行业";
                string strItem25 = "职业专长";
                string strItem26 = "电子邮箱";
                string strItem27 = "电话";
                string strItem28 = "求职意向";

                string strItem29 = "到岗所需时间";
                string strItem30 = "出生日期";
                string strItem31 = "现住址";
                string strItem32 = "专业";
                string strItem33 = "出生年月";
                string strItem34 = "出身年月";


                string strItem35 = "工作经验";
                string strItem36 = "学历以及专业";
                string strItem37 = "E-mail";
                string strItem38 = "原籍";

                string strItem38_01 = "政治面貌";
                string strItem38_1 = "民族";

                string strItem39 = "毕业院校";

                string strItem40 = "自我评价";
                string strItem41 = "教育背景";
                string strItem42 = "教育经历";
                string strItem43 = "项目经验";
                string strItem44 = "语言能力";

                string strItem45 = "现居住地";
                string strItem46 = "手机";
                string strItem47 = "Email";
                string strItem48 = "IT技能";

                string strItem49 = "电子邮件";

                string strItem50 = "特长技能";
                string strItem51 = "籍贯";

                string strItem52 = "希望行业";
                string strItem53 = "目标地点";
                string strItem54 = "期望工资";
                string strItem55 = "目标职能";
                string strItem56 = "期望薪金";
                string strItem57 = "英语水平";
                string strItem58 = "技术特长";

                string strItem59 = "工作经历";
                string strItem60 = "国籍";
                string strItem61 = "户口所在地";
                string strItem62 = "婚姻状况";

                string strItem63 = "教育培训";
                string strItem64 = "联系方式";
                string strItem65 = "所在地区";
                string strItem66 = "健康状况";
                string strItem67 = "婚否";
                string strItem68 = "身高";
                string strItem69 = "户籍";
                string strItem70 = "希望职能";

                string strItem72 = "生日：";
                string strItem73 = "公司：";
                string strItem74 = "职位：";
                string strItem75 = "学校：";
                string strItem76 = "学校行业：";
                string strItem77 = "期望月薪：";
                string strItem78 = "期望薪水";

                int iItem0 = objE.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);

                int iItem1 = objE.GetMatchIndex(strItem0, getTxt);
                objAL.Add(new FlagItem(iItem1, strItem0));

                int iItem2 = objE.GetMatchIndex(strItem1, getTxt);
                objAL.Add(new FlagItem(iItem2, strItem1));

                int iItem3 = objE.GetMatchIndex(strItem2, getTxt);
                objAL.Add(new FlagItem(iItem3, strItem2));

                int iItem4 = objE.GetMatchIndex(strItem3, getTxt);
                objAL.Add(new FlagItem(iItem4, strItem3));

                int iItem5 = objE.GetMatchIndex(strItem4, getTxt);
                objAL.Add(new FlagItem(iItem5, strItem4));

                int iItem6 = objE.GetMatchIndex(strItem5, getTxt);
                objAL.Add(new FlagItem(iItem6, strItem5));

                int iItem7 = objE.GetMatchIndex(strItem6, getTxt);
                objAL.Add(new FlagItem(iItem7, strItem6));

                int iItem8 = objE.GetMatchIndex(strItem7, getTxt);
                objAL.Add(new FlagItem(iItem8, strItem7));

                int iItem9 = objE.GetMatchIndex(strItem9, getTxt);
                objAL.Add(new FlagItem(iItem9, strItem9));

                int iItem10 = objE.GetMatchIndex(strItem8, getTxt);
                objAL.Add(new FlagItem(iItem10, strItem8));

                int iItem11 = objE.GetMatchIndex(strItem10, getTxt);
                objAL.Add(new FlagItem(iItem11, strItem10));

                int iItem12 = objE.GetMatchIndex(strItem11, getTxt);
                objAL.Add(new FlagItem(iItem12, strItem11));

                int iItem13 = objE.GetMatchIndex(strItem12, getTxt);
                objAL.Add(new FlagItem(iItem13, strItem12));

                int iItem14 = objE.GetMatchIndex(strItem13, getTxt);
                objAL.Add(new FlagItem(iItem14, strItem13));

                int iItem15 = objE.GetMatchIndex(strItem14, getTxt);
                objAL.Add(new FlagItem(iItem15, strItem14));

                int iItem16 = objE.GetMatchIndex(strItem15, getTxt);
                objAL.Add(new FlagItem(iItem16, strItem15));

                int iItem17 = objE.GetMatchIndex(strItem16, getTxt);
                objAL.Add(new FlagItem(iItem17, strItem16));

                int iItem18 = objE.GetMatchIndex(strItem17, getTxt);
                objAL.Add(new FlagItem(iItem18, strItem17));

                int iItem19 = objE.GetMatchIndex(strItem18, getTxt);
                objAL.Add(new FlagItem(iItem19, strItem18));

                int iItem20 = objE.GetMatchIndex(strItem19, getTxt);
                objAL.Add(new FlagItem(iItem20, strItem19));

                int iItem21 = objE.GetMatchIndex(strItem20, getTxt);
                objAL.Add(new FlagItem(iItem21, strItem20));

                int iItem22 = objE.GetMatchIndex(strItem21, getTxt);
                objAL.Add(new FlagItem(iItem22, strItem21));

                int iItem23 = objE.GetMatchIndex(strItem22, getTxt);
                objAL.Add(new FlagItem(iItem23, strItem22));

                int iItem24 = objE.GetMatchIndex(strItem23, getTxt);
                objAL.Add(new FlagItem(iItem24, strItem23));

                int iItem25 = objE.GetMatchIndex(strItem24, getTxt);
                objAL.Add(new FlagItem(iItem25, strItem24));

                int iItem26 = objE.GetMatchIndex(strItem25, getTxt);
                objAL.Add(new FlagItem(iItem26, strItem25));

                int iItem27 = objE.GetMatchIndex(strItem26, getTxt);
                objAL.Add(new FlagItem(iItem27, strItem26));

                int iItem28 = objE.GetMatchIndex(strItem27, getTxt);
                objAL.Add(new FlagItem(iItem28, strItem27));

                int iItem29 = objE.GetMatchIndex(strItem28, getTxt);
                objAL.Add(new FlagItem(iItem29, strItem28));

                int iItem30 = objE.GetMatchIndex(strItem29, getTxt);
                objAL.Add(new FlagItem(iItem30, strItem29));

                int iItem31 = objE.GetMatchIndex(strItem30, getTxt);
                objAL.Add(new FlagItem(iItem31, strItem30));

                int iItem32 = objE.GetMatchIndex(strItem31, getTxt);
                objAL.Add(new FlagItem(iItem32, strItem31));

                int iItem33 = objE.GetMatchIndex(strItem32, getTxt);
                objAL.Add(new FlagItem(iItem33, strItem32));

                int iItem34 = objE.GetMatchIndex(strItem33, getTxt);
                objAL.Add(new FlagItem(iItem34, strItem33));

                int iItem34_1 = objE.GetMatchIndex(strItem34, getTxt);
                objAL.Add(new FlagItem(iItem34_1, strItem34));

                int iItem35 = objE.GetMatchIndex(strItem36, getTxt);
                objAL.Add(new FlagItem(iItem35, strItem36));

                int iItem36 = objE.GetMatchIndex(strItem37, getTxt);
                objAL.Add(new FlagItem(iItem36, strItem37));

                int iItem37 = objE.GetMatchIndex(strItem38, getTxt);
                objAL.Add(new FlagItem(iItem37, strItem38));
                int iItem38 = objE.GetMatchIndex(strItem38_01, getTxt);
                objAL.Add(new FlagItem(iItem38, strItem38_01));
                int iItem39 = objE.GetMatchIndex(strItem38_1, getTxt);
                objAL.Add(new FlagItem(iItem39, strItem38_1));

                int iItem40 = objE.GetMatchIndex(strItem39, getTxt);
                objAL.Add(new FlagItem(iItem40, strItem39));

                int iItem41 = objE.GetMatchIndex(strItem40, getTxt);
                objAL.Add(new FlagItem(iItem41, strItem40));

                int iItem42 = objE.GetMatchIndex(strItem41, getTxt);
                objAL.Add(new FlagItem(iItem42, strItem41));

                int iItem43 = objE.GetMatchIndex(strItem42, getTxt);
                objAL.Add(new FlagItem(iItem43, strItem42));

                int iItem44 = objE.GetMatchIndex(strItem43, getTxt);
                objAL.Add(new FlagItem(iItem44, strItem43));

                int iItem45 = objE.GetMatchIndex(strItem44, getTxt);
                objAL.Add(new FlagItem(iItem45, strItem44));

                int iItem46 = objE.GetMatchIndex(strItem45, getTxt);
                objAL.Add(new FlagItem(iItem46, strItem45));

                int iItem47 = objE.GetMatchIndex(strItem46, getTxt);
                objAL.Add(new FlagItem(iItem47, strItem46));

                int iItem48 = getTxt.ToLower().IndexOf(strItem47.ToLower());
                objAL.Add(new FlagItem(iItem48, strItem47));

                int iItem49 = getTxt.ToLower().IndexOf(strItem48.ToLower());
                objAL.Add(new FlagItem(iItem49, strItem48));

                int iItem50 = objE.GetMatchIndex(strItem49, getTxt);
                objAL.Add(new FlagItem(iItem50, strItem49));

                int iItem51 = objE.GetMatchIndex(strItem50, getTxt);
                objAL.Add(new FlagItem(iItem51, strItem50));
                int iItem52 = objE.GetMatchIndex(strItem51, getTxt);
                objAL.Add(new FlagItem(iItem52, strItem51));
                int iItem53 = objE.GetMatchIndex(strItem52, getTxt);
                objAL.Add(new FlagItem(iItem53, strItem52));
                int iItem54 = objE.GetMatchIndex(strItem53, getTxt);
                objAL.Add(new FlagItem(iItem54, strItem53));
                int iItem55 = objE.GetMatchIndex(strItem54, getTxt);
                objAL.Add(new FlagItem(iItem55, strItem54));
                int iItem56 = objE.GetMatchIndex(strItem55, getTxt);
                objAL.Add(new FlagItem(iItem56, strItem55));
                int iItem57 = objE.GetMatchIndex(strItem56, getTxt);
                objAL.Add(new FlagItem(iItem57, strItem56));
                int iItem58 = objE.GetMatchIndex(strItem57, getTxt);
                objAL.Add(new FlagItem(iItem58, strItem57));
                int iItem59 = objE.GetMatchIndex(strItem58, getTxt);
                objAL.Add(new FlagItem(iItem59, strItem58));

                int iItem60 = -1;

                int iItem60_1 = -1;
                if (iItem0 > 0)
                {
                    iItem60 = getTxt.Substring(0, iItem0).LastIndexOf(strItem59);
                    if (iItem60 == -1)
                    {
                        iItem60 = getTxt.Substring(0, iItem0).LastIndexOf("工作经验");
                        if (iItem60 == -1)
                        {
                            string[] arrF7 = new string[6] { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                            for (int ii = 0; ii < 6; ii++)
                            {
                                int iF71 = getTxt.Substring(0, iItem0).LastIndexOf(arrF7[ii]);
                                if (iF71 > 0)
                                {
                                    iItem60 = iF71;
                                    break;
                                }

                            }
                        }

                    }
                    iItem60_1 = iItem60;
                }
                if (iItem60 == -1)
                {
                    iItem60 = getTxt.LastIndexOf(strItem59);
                }
                objAL.Add(new FlagItem(iItem60, strItem59));
                if (iItem60_1 == -1)
                {
                    if (iItem29 > 0)
                    {
                        iItem60_1 = getTxt.IndexOf(strItem35, iItem29);
                        objAL.Add(new FlagItem(iItem60_1, strItem35));
                    }
                    else
                    {
                        iItem60_1 = getTxt.LastIndexOf(strItem35);
                        objAL.Add(new FlagItem(iItem60_1, strItem35));
                    }
                }

                int iItem61 = objE.GetMatchIndex(strItem60, getTxt);
                objAL.Add(new FlagItem(iItem61, strItem60));
                int iItem62 = objE.GetMatchIndex(strItem61, getTxt);
                objAL.Add(new FlagItem(iItem62, strItem61));
                int iItem63 = objE.GetMatchIndex(strItem62, getTxt);
                objAL.Add(new FlagItem(iItem63, strItem62));
                int iItem64 = objE.GetMatchIndex(strItem63, getTxt);
                objAL.Add(new FlagItem(iItem64, strItem63));
                int iItem65 = objE.GetMatchIndex(strItem67, getTxt);
                objAL.Add(new FlagItem(iItem65, strItem67));
                int iItem66 = objE.GetMatchIndex(strItem68, getTxt);
                objAL.Add(new FlagItem(iItem66, strItem68));
                int iItem67 = objE.GetMatchIndex(strItem69, getTxt);
                objAL.Add(new FlagItem(iItem67, strItem69));
                int iItem68 = objE.GetMatchIndex(strItem70, getTxt);
                objAL.Add(new FlagItem(iItem68, strItem70));
                int iItem69 = objE.GetMatchIndex(strItem64, getTxt);
                objAL.Add(new FlagItem(iItem69, strItem64));
                int iItem70 = objE.GetMatchIndex(strItem65, getTxt);
                objAL.Add(new FlagItem(iItem70, strItem65));
                int iItem71 = objE.GetMatchIndex(strItem66, getTxt);
                objAL.Add(new FlagItem(iItem71, strItem66));

                int iItem72 = objE.GetMatchIndex(strItem72, getTxt);
                objAL.Add(new FlagItem(iItem72, strItem72));

                int iItem73 = objE.GetMatchIndex(strItem73, getTxt);
                objAL.Add(new FlagItem(iItem73, strItem73));

                int iItem74 = objE.GetMatchIndex(strItem74, getTxt);
                objAL.Add(new FlagItem(iItem74, strItem74));

                int iItem75 = objE.GetMatchIndex(strItem75, getTxt);
                objAL.Add(new FlagItem(iItem75, strItem75));

                int iItem76 = objE.GetMatchIndex(strItem76, getTxt);
                objAL.Add(new FlagItem(iItem76, strItem76));

                int iItem77 = objE.GetMatchIndex(strItem77, getTxt);
                objAL.Add(new FlagItem(iItem77, strItem77));

                int iItem78 = objE.GetMatchIndex(strItem78, getTxt);
                objAL.Add(new FlagItem(iItem78, strItem78));

                string strWgx9 = "";
                strWgx9 = "男";
                string strWgx10 = "";
                strWgx10 = "女";


                int iWgx9 = objE.GetMatchIndex(strWgx9, getTxt);
                int iWgx10 = objE.GetMatchIndex(strWgx10, getTxt);
                string strW9 = "";
                if (iWgx9 > 0 && iWgx10 == -1)
                {
                    strW9 = strWgx9;
                    iItem2 = iWgx9 - strItem1.Length;

                }
                else if (iWgx10 > 0 && iWgx9 == -1)
                {
                    strW9 = strWgx10;
                    iItem2 = iWgx10 - strItem1.Length;

                }
                else if (iWgx9 != -1 && iWgx10 != -1 && iWgx9 < iWgx10)
                {
                    strW9 = "男";

                }
                else if (iWgx9 != -1 && iWgx10 != -1 && iWgx10 < iWgx9)
                {
                    strW9 = "女";
                }
                else if (objE.GetMatchIndex("先生", getTxt) > 0)
                {
                    strW9 = "男";
                }
                else if (objE.GetMatchIndex("小姐", getTxt) > 0)
                {
                    strW9 = "女";
                }
                string strA0101 = "";
                // Layout where 姓名|个人电话 is a table header: the name follows the header's 7
                // characters. For example, "姓名|个人电话张三13…" gives "张三1", and removing "1" leaves
                // "张三".
                int index01 = getTxt.IndexOf("姓名|个人电话");
                if (index01 > 0)
                {
                    strA0101 = getTxt.Substring(index01 + 7, 3).Replace("1", "").ToString();
                    // Clearing iItem1 makes the phone and email searches use the whole text and
                    // blocks the email-only duplicate branch, which needs iItem1 > 0.
                    iItem1 = -1;

                }
                else if (iItem1 >= 0)
                {

                    int iNext = 1000000;
                    string strNext = "";
                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem1 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            strNext = fi.Value;
                        }

                    }

                    if (getTxt.Length > iNext - iItem1 - strItem0.Length)
                    {
                        strA0101 = getTxt.Substring(iItem1 + strItem0.Length, iNext - iItem1 - strItem0.Length).Replace("：", "").Replace(":", "");
                    }

                    if (strA0101.Length > 3 && strNext != "性别")
                    {
                        strA0101 = strA0101.Substring(0, 3);

                    }
                    else if (strNext == "性别" && strA0101.Length > 30)
                    {
                        Regex re = new Regex("姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        Match matM = re.Match(getTxt);
                        GroupCollection matG = matM.Groups;
                        strA0101 = matG[0].Value;
                        if (strA0101.Trim() != "")
                        {
                            strA0101 = strA0101.Substring(0, strA0101.IndexOf("性别")).Replace("姓名", "").Replace("：", "");

                        }

                    }
                }
                else
                {
                    Regex re1 = new Regex("[\\u4e00-\\u9fa5]{3}");
                    Match matM = re1.Match(getTxt);
                    GroupCollection matG = matM.Groups;

                    string strInfo = matG[0].Value;
                    if (strInfo.Trim() != "")
                    {
                        strA0101 = strInfo;
                        if (getSubject.IndexOf(strA0101) < 0)
                        {
                            strA0101 = "";
                        }

                    }
                    if (strA0101 == "")
                    {
                        re1 = new Regex("[\\u4e00-\\u9fa5]{2,3}[\\(（]{1}[男女]{1}[/,]{0,1}[0-9]{2}岁[\\)）]{1}");
                        matM = re1.Match(getTxt);
                        matG = matM.Groups;

                        strInfo = matG[0].Value;
                        if (strInfo.Trim() != "")
                        {
                            if (strInfo.IndexOf("（") > 0)
                            {
                                strA0101 = strInfo.Substring(0, strInfo.IndexOf("（"));
                            }
                            else if (strInfo.IndexOf("(") > 0)
                            {
                                strA0101 = strInfo.Substring(0, strInfo.IndexOf("("));
                            }
                        }

                    }
                }

                if (strA0101.Trim() == "")
                {
                    Regex re1 = new Regex("[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                    Match matM = re1.Match(getTxt);
                    GroupCollection matG = matM.Groups;

                    string strInfo = matG[0].Value;
                    if (strInfo.Trim() != "" && strInfo.Length > 5)
                    {
                        strA0101 = strInfo.Substring(0, 3);
                        if (getSubject.IndexOf(strA0101) < 0)
                        {
                            strA0101 = strInfo.Substring(1, 2);
                            if (getSubject.IndexOf(strA0101) < 0)
                            {
                                strA0101 = strInfo.Substring(0, 2);
                                if (getSubject.IndexOf(strA0101) < 0)
                                {
                                    strA0101 = strInfo.Substring(0, 3);
                                }
                            }
                        }

                    }
                    else
                    {

                        re1 = new Regex("[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                        matM = re1.Match(getTxt);
                        matG = matM.Groups;

                        strInfo = matG[0].Value;
                        if (strInfo.Trim() != "" && strInfo.Length > 5)
                        {
                            strA0101 = strInfo.Substring(0, 3);
                            if (getSubject.IndexOf(strA0101) < 0)
                            {
                                strA0101 = strInfo.Substring(1, 2);
                                if (getSubject.IndexOf(strA0101) < 0)
                                {
                                    strA0101 = strInfo.Substring(0, 2);
                                    if (getSubject.IndexOf(strA0101) < 0)
                                    {
                                        strA0101 = strInfo.Substring(0, 3);
                                    }
                                }
                            }

                        }
                        else
                        {
                            re1 = new Regex("[\\u4e00-\\u9fa5]{2,3}匹配度：");
                            matM = re1.Match(getTxt);
                            matG = matM.Groups;

                            strInfo = matG[0].Value;
                            if (strInfo.Trim() != "" && strInfo.Length > 5)
                            {
                                strA0101 = strInfo.Substring(0, 3);
                                if (getSubject.IndexOf(strA0101) < 0)
                                {
                                    strA0101 = strInfo.Substring(0, 2);
                                    if (getSubject.IndexOf(strA0101) < 0)
                                    {
                                        strA0101 = strInfo.Substring(0, 3);
                                    }
                                }
                            }

                        }

                    }

                    if (strA0101.Trim() == "")
                    {
                        re1 = new Regex("[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\\u4e00-\\u9fa5]{2}");
                        matM = re1.Match(getSubject);
                        matG = matM.Groups;
                        strA0101 = matG[0].Value;
                        if (strA0101.Trim() == "")
                        {
                            re1 = new Regex("[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\\u4e00-\\u9fa5]{1}");
                            matM = re1.Match(getSubject);
                            matG = matM.Groups;
                            strA0101 = matG[0].Value;
                        }
                        if (strA0101.Trim() == "" && getSubject.Length < 80)
                        {
                            strA0101 = getSubject.Replace(".docx", "").Replace(".html", "").Replace(".html", "").Replace(".doc", "");

                        }
                    }
                }
                string strNextTP401 = "";
                string strA0107 = "";
                if (iItem31 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem31 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }

                    if (getTxt.Length > iNext - iItem31 - strItem30.Length)
                    {
                        strA0107 = getTxt.Substring(iItem31 + strItem30.Length, iNext - iItem31 - strItem30.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iItem34 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem34 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }

                    if (getTxt.Length > iNext - iItem34 - strItem33.Length)
                    {
                        strA0107 = getTxt.Substring(iItem34 + strItem33.Length, iNext - iItem34 - strItem33.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iItem34_1 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem34_1 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }

                    if (getTxt.Length > iNext - iItem34_1 - strItem34.Length)
                    {
                        strA0107 = getTxt.Substring(iItem34_1 + strItem34.Length, iNext - iItem34_1 - strItem34.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iItem72 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem72 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }

                    if (getTxt.Length > iNext - iItem72 - strItem72.Length)
                    {
                        strA0107 = getTxt.Substring(iItem72 + strItem72.Length, iNext - iItem72 - strItem72.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iItem19 > 0)
                {
                    Regex re1 = new Regex("年龄[：:]{0,1}[0-9]{2}");
                    Match matM = re1.Match(getTxt);
                    GroupCollection matG = matM.Groups;
                    strA0107 = matG[0].Value;
                    if (strA0107.Trim() != "")
                    {
                        strA0107 = strA0107.Substring(strA0107.Length - 2, 2);
                    }
                }
                else
                {
                    strA0107 = objE.getBirthForOther(getTxt);
                }
                if (strA0107.Length > 12)
                {
                    strA0107 = strA0107.Substring(0, 12);
                }

                string strA0128 = "";
                if (iItem1 > 0)
                {
                    strA0128 = Getphone51job(getTxt.Substring(iItem1, getTxt.Length - iItem1));
                }
                if (strA0128.Trim() == "")
                {
                    strA0128 = GetphoneZhaoPin1( getTxt);
                    if (strA0128.Trim() == "")
                    {
                  strA0128 = Getphone51job(getTxt);
                    }
                }

                string strA0165 = "";

                if (iItem1 > 0)
                {
                    strA0165 = objE.getEmail(getTxt.Substring(iItem1, getTxt.Length - iItem1));
                }
                else
                {
                    strA0165 = objE.getEmail(getTxt);
                }
                if (strA0165 != "")
                {
                    strA0165 = strA0165.ToLower().Replace(".comm", ".com");
                    if (strA0165.IndexOf("电子邮件") >= 0)
                    {
                        int ey = strA0165.IndexOf("电子邮件");
                        strA0165 = strA0165.Substring(ey + 4, strA0165.Length - ey - 4);

                    }
                    else if (strA0165.IndexOf("邮箱") >= 0)
                    {
                        int ey = strA0165.IndexOf("邮箱");
                        strA0165 = strA0165.Substring(ey + 2, strA0165.Length - ey - 2);

                    }
                    else if (strA0165.IndexOf("e-mail") >= 0)
                    {
                        int ey = strA0165.IndexOf("e-mail");
                        strA0165 = strA0165.Substring(ey + 6, strA0165.Length - ey - 6);

                    }
                    if (strA0165.Length > 100)
                    {
                        strA0165 = strA0165.Substring(0, 100);

                    }

                }
                LsDataAccess.TDataAccess objC1 = new TDataAccess();

                //判断Emai，姓名，性别，手机
                if (strA0165.Trim() != "" && iItem1 > 0)
                {
                    string strResultSQLCS = "";
                    strResultSQLCS = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + strA0165.Replace("'", "''") + "'";

                    object ob1234 = objC1.ExecuteScalar(strResultSQLCS);
                    if (ob1234 != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(ob1234.ToString());
                        return true;

                    }

                }
                else if (strA0165.Trim() != "" && (strA0165.IndexOf("163.") > 0 || strA0165.IndexOf("126.") > 0 || strA0165.IndexOf("hotmail.") > 0 || strA0165.IndexOf("yahoo.") > 0 || strA0165.IndexOf("qq.com") > 0 || strA0165.IndexOf("sina.") > 0 || strA0165.IndexOf("sohu.") > 0 || strA0165.IndexOf("gmail.") > 0))
                {

                    string strResultSQLCS = "";
                    strResultSQLCS = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + strA0165.Replace("'", "''") + "'";

                    object ob1234 = objC1.ExecuteScalar(strResultSQLCS);
                    if (ob1234 != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(ob1234.ToString());
                        return true;

                    }
                }
                else if (strA0101.Trim() != "" && strW9.Trim() != "" && strA0107.Trim() != "")
                {
                    string strResultSQLCS = "";
                    strResultSQLCS = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + strA0101.Replace("'", "''") + "' and A0102='" + strW9 + "' and A0103='" + strA0107.Replace("'", "''") + "'";

                    object ob1234 = objC1.ExecuteScalar(strResultSQLCS);
                    if (ob1234 != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(ob1234.ToString());
                        return true;
                    }

                }
                else if (strA0165.Trim() != "" && strA0128.Trim() != "")
                {
                    string strResultSQLCS = "";
                    strResultSQLCS = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + strA0165.Replace("'", "''") + "' and A0118='" + strA0128.Trim().Replace("'", "''") + "'";

                    object ob1234 = objC1.ExecuteScalar(strResultSQLCS);
                    if (ob1234 != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(ob1234.ToString());
                        return true;
                    }
                }
                else
                {
                    LsDataAccess.TDataAccess objJ1 = new TDataAccess();
                    string strResultSQLCS123 = "";

                    strResultSQLCS123 = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + getSubject.Replace("'", "''") + "' ";
                    if (strA0101 != "")
                    {
                        strResultSQLCS123 = strResultSQLCS123 + " and A0101='" + strA0101.Replace("'", "''") + "'";

                    }
                    if (strW9 != "")
                    {
                        strResultSQLCS123 = strResultSQLCS123 + " and A0102='" + strW9 + "'";
                    }

                    if (strA0128 != "")
                    {
                        strResultSQLCS123 = strResultSQLCS123 + " and A0118='" + strA0128.Replace("'", "''") + "'";

                    }


                    object ob12345 = objJ1.ExecuteScalar(strResultSQLCS123);
                    if (ob12345 != null)
                    {
                        SameResumeID = int.Parse(ob12345.ToString());
                        SameResume = true;
                        return true;

                    }
                }

                // Extra check after the chain: any 11-character phone is looked up on its own,
                // even when an earlier branch already queried by another key.
                if (strA0128.Trim()!=""&&strA0128.Trim().Length==11)
                {
                    string strM1 = "";
                    strM1 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + strA0128.Trim().Replace("'", "''") + "'";

                    object ob1234567 = objC1.ExecuteScalar(strM1);
                    if (ob1234567 != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(ob1234567.ToString());
                        return true;

                    }
                
                }

                string strIsMarry = "";
                if (getTxt.IndexOf("未婚") > 0)
                {
                    strIsMarry = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    strIsMarry = "已婚";
                }

                string strA0111 = "";

                if (iItem3 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem3 && fi.Index < iNext && fi.Value != "地址")
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }
                    }

                    if (getTxt.Length > iNext - iItem3 - strItem2.Length && iNext - iItem3 - strItem2.Length > 0)
                    {
                        strA0111 = getTxt.Substring(iItem3 + strItem2.Length, iNext - iItem3 - strItem2.Length).Replace("：", "").Replace(":", "");
                    }

                }
                else if (iItem32 > 0)
                {
                    int iNext777 = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem32 && fi.Index < iNext777)
                        {
                            iNext777 = fi.Index;
                            string tempA = fi.Value;
                        }

                    }

                    if (getTxt.Length > iNext777 - iItem32 - strItem31.Length && iNext777 - iItem32 - strItem31.Length > 0)
                    {
                        strA0111 = getTxt.Substring(iItem32 + strItem31.Length, iNext777 - iItem32 - strItem31.Length).Replace("：", "").Replace(":", "");
                    }

                }

                // Unlike Flag20Info, an empty residence here is stored as "" without a GetA0112
                // fallback.
                if (strA0111.Length > 50)
                {
                    strA0111 = strA0111.Substring(0, 2);
                }


                string strYear = "";
                strYear = GetnianxianJob(getTxt);

                if (strYear.Trim() == "" && iItem4 > 0)
                {
                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem4 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000)
                    {

                        strYear = getTxt.Substring(iItem4 + strItem3.Length, iNext - iItem4 - strItem3.Length).Replace("：", "").Replace(":", "");
                        if (strYear.Length > 50)
                        {
                            strYear = strYear.Substring(0, 49);
                        }
                    }
                }


                if (strYear.Trim() == "")
                {
                    string sA3 = "在读学生";
                    string sA4 = "应届毕业生";
                    string sA5 = "一年以上";
                    string sA6 = "二年以上";
                    string sA7 = "三年以上";
                    string sA8 = "五年以上";
                    string sA9 = "八年以上";
                    string sA10 = "十年以上";
                    string sA5q = "一年半";
                    string sA5q1 = "一年";
                    string sA6q = "二年半";
                    string sA6q1 = "二年";
                    string sA7q = "三年半";
                    string sA7q1 = "三年";
                    string sA8q = "四年半";
                    string sA8q1 = "四年";
                    string sA9q = "五年半";
                    string sA9q1 = "五年";
                    string sA10q = "半年";
                    string sA15 = "1年以上";
                    string sA16 = "2年以上";
                    string sA17 = "3年以上";

                    string[] str103 = new string[22] { sA3, sA4, sA5, sA6, sA7, sA8, sA9, sA10, sA5q, sA5q1, sA6q, sA6q1, sA7q, sA7q1, sA8q, sA8q1, sA9q, sA9q1, sA10q, sA15, sA16, sA17 };

                    for (int ii = 0; ii < str103.Length; ii++)
                    {
                        if (objE.GetMatchIndex(str103[ii].ToString(), getTxt) > 0)
                        {
                            strYear = str103[ii].Trim().ToString();
                            break;
                        }

                    }
                }

                string strB0110 = "";
                string strB0110_2021 = "";
                if (iItem6 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem6 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext - iItem6 - strItem5.Length < getTxt.Length)
                    {
                        strB0110 = getTxt.Substring(iItem6 + strItem5.Length, iNext - iItem6 - strItem5.Length).Replace("：", "").Replace(":", "");
                        if (strB0110.Length > 50)
                        {
                            strB0110 = strB0110.Substring(0, 50);
                        }
                    }
                }

                strB0110_2021 = "";

                if (iItem42 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem42 && fi.Index < iNext && fi.Value != "专业" && fi.Value != "毕业院校")
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext - iItem42 - strItem41.Length < getTxt.Length)
                    {
                        strB0110_2021 = getTxt.Substring(iItem42 + strItem41.Length, iNext - iItem42 - strItem41.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (iNext == 1000000)
                    {
                        strB0110_2021 = getTxt.Substring(iItem42 + strItem41.Length, getTxt.Length - iItem42 - strItem41.Length).Replace("'", "''");
                        if (strB0110_2021.Length > 400)
                        {
                            strB0110_2021 = strB0110_2021.Substring(0, 400);
                        }
                    }
                }
                else if (iItem43 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem43 && fi.Index < iNext && fi.Value != "专业")
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext - iItem43 - strItem42.Length < getTxt.Length)
                    {
                        strB0110_2021 = getTxt.Substring(iItem43 + strItem42.Length, iNext - iItem43 - strItem42.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (iNext == 1000000)
                    {
                        strB0110_2021 = getTxt.Substring(iItem43 + strItem42.Length, getTxt.Length - iItem43 - strItem42.Length).Replace("'", "''");
                        if (strB0110_2021.Length > 400)
                        {
                            strB0110_2021 = strB0110_2021.Substring(0, 400);
                        }
                    }
                }
                else if (iItem64 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem64 && fi.Index < iNext && fi.Value != "专业")
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext - iItem64 - strItem63.Length < getTxt.Length)
                    {
                        strB0110_2021 = getTxt.Substring(iItem64 + strItem63.Length, iNext - iItem64 - strItem63.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (iNext == 1000000)
                    {
                        strB0110_2021 = getTxt.Substring(iItem64 + strItem63.Length, getTxt.Length - iItem64 - strItem63.Length).Replace("'", "''");
                        if (strB0110_2021.Length > 400)
                        {
                            strB0110_2021 = strB0110_2021.Substring(0, 400);
                        }
                    }
                }
                strB0110_2021 = strB0110_2021.Replace("'", "''");

                string strA0163 = "";


                if (strB0110_2021 != "")
                {
                    strA0163 = objE.getXueLiWgx2(strB0110_2021);
                }

                if (strA0163 == "" || strA0163 == "未填写")
                {
                    strA0163 = objE.getXueLiWgx2(getTxt);
                }

                if (strA0163 == "" || strA0163 == "未填写")
                {

                    if (iItem35 > 0)
                    {

                        int iNext = 1000000;

                        foreach (FlagItem fi in objAL)
                        {
                            if (fi.Index > iItem35 && fi.Index < iNext && fi.Value != strItem32)
                            {
                                iNext = fi.Index;
                                string tempA = fi.Value;
                            }

                        }
                        if (iNext != 1000000)
                            strA0163 = getTxt.Substring(iItem35 + strItem36.Length, iNext - iItem35 - strItem36.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (iItem17 > 0)
                    {

                        int iNext = 1000000;

                        foreach (FlagItem fi in objAL)
                        {
                            if (fi.Index > iItem17 && fi.Index < iNext)
                            {
                                iNext = fi.Index;
                                string tempA = fi.Value;
                            }

                        }
                        if (iNext - iItem17 - strItem16.Length < getTxt.Length)
                            strA0163 = getTxt.Substring(iItem17 + strItem16.Length, iNext - iItem17 - strItem16.Length).Replace("：", "").Replace(":", "");
                    }
                    if (strA0163.Length > 20)
                    {
                        strA0163 = "";
                    }
                }
                string strA0155 = "";
                

                DateTime dt = DateTime.Now;
                string strTime = dt.ToString("yyyy-MM-dd HH:mm:ss");

               

                if (iItem9 > 0 && strA0128.Trim() == "")
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem9 && fi.Index < iNext && fi.Value != "电话")
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext - iItem9 - strItem9.Length > 0 && iNext - iItem9 - strItem9.Length < getTxt.Length)
                    {
                        strA0128 = getTxt.Substring(iItem9 + strItem9.Length, iNext - iItem9 - strItem9.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (iNext == 1000000)
                    {
                        strA0128 = getTxt.Substring(iItem9 + strItem9.Length, getTxt.Length - iItem9 - strItem9.Length).Replace("：", "").Replace(":", "");
                    }

                }
                if (strA0128.Trim() == "")
                {
                    if (iItem18 > 0)
                    {

                        int iNext = 1000000;

                        foreach (FlagItem fi in objAL)
                        {
                            if (fi.Index > iItem18 && fi.Index < iNext && fi.Value != strItem27)
                            {
                                iNext = fi.Index;
                                string tempA = fi.Value;
                            }

                        }

                        if (iNext == 1000000 || iNext - iItem18 - strItem17.Length > getTxt.Length)
                        {
                            strA0128 = getTxt.Substring(iItem18 + strItem17.Length, Math.Min(8, getTxt.Length - iItem18 - strItem17.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strA0128 = getTxt.Substring(iItem18 + strItem17.Length, iNext - iItem18 - strItem17.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iItem28 > 0)
                    {

                        int iNext = 1000000;

                        foreach (FlagItem fi in objAL)
                        {
                            if (fi.Index > iItem28 && fi.Index < iNext)
                            {
                                iNext = fi.Index;
                                string tempA = fi.Value;
                            }

                        }

                        if (iNext == 1000000 || iNext - iItem28 - strItem27.Length > getTxt.Length)
                        {
                            strA0128 = getTxt.Substring(iItem28 + strItem27.Length, Math.Min(8, getTxt.Length - iItem28 - strItem27.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strA0128 = getTxt.Substring(iItem28 + strItem27.Length, iNext - iItem28 - strItem27.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iItem47 > 0)
                    {

                        int iNext = 1000000;

                        foreach (FlagItem fi in objAL)
                        {
                            if (fi.Index > iItem47 && fi.Index < iNext)
                            {
                                iNext = fi.Index;
                                string tempA = fi.Value;
                            }

                        }

                        if (iNext == 1000000 || iNext - iItem47 - strItem46.Length > getTxt.Length)
                        {
                            strA0128 = getTxt.Substring(iItem47 + strItem46.Length, Math.Min(11, getTxt.Length - iItem47 - strItem46.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strA0128 = getTxt.Substring(iItem47 + strItem46.Length, iNext - iItem47 - strItem46.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (strA0128.Length > 20)
                {
                    if (strA0128.Substring(0, 1) == "1")
                    {
                        strA0128 = strA0128.Substring(0, 11);
                    }
                    else
                    {
                        strA0128 = "";
                    }
                }
                else
                {
                    strA0128 = Regex.Replace(strA0128, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                }

                string strA0114 = "";

                if (iItem62 > 0)
                {
                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem62 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }

                    if (iNext == 1000000 || iNext - iItem62 - strItem61.Length > getTxt.Length || iNext - iItem62 - strItem61.Length < 0)
                    {
                        strA0114 = getTxt.Substring(iItem62 + strItem61.Length, Math.Min(4, getTxt.Length - iItem62 - strItem61.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        strA0114 = getTxt.Substring(iItem62 + strItem61.Length, iNext - iItem62 - strItem61.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iItem5 > 0 && iItem5 > iItem1)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem5 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000)
                    {
                        strA0114 = getTxt.Substring(iItem5 + strItem4.Length, iNext - iItem5 - strItem4.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iItem37 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem37 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000)
                    {
                        strA0114 = getTxt.Substring(iItem37 + strItem38.Length, iNext - iItem37 - strItem38.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iItem52 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem52 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000)
                    {
                        strA0114 = getTxt.Substring(iItem52 + strItem51.Length, iNext - iItem52 - strItem51.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iItem67 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem67 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000)
                    {
                        strA0114 = getTxt.Substring(iItem67 + strItem69.Length, iNext - iItem67 - strItem69.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (strA0114.Length > 100)
                {
                    strA0114 = strA0114.Substring(0, 2);
                }

                strGRE1 = "'" + strA0101.Replace("'", "''") + "','" + strW9 + "','" + strA0107.Replace("'", "''") + "','" + strA0111.Replace("'", "''") + "','" + strB0110.Replace("'", "''") + "'";
                strGRE1 = strGRE1 + ",'','" + strA0165.Replace("'", "''") + "','" + strA0155 + "','" + strTime + "','" + strA0128.Replace("'", "''") + "'";
                strGRE1 = strGRE1 + ",'" + strYear.Replace("'", "''") + "','" + strA0114.Replace("'", "''") + "','" + strNextTP401 + "','" + strA0163.Replace("'", "''") + "'";


                string strA4 = "";

                if (iItem56 < 0)
                {
                    iItem56 = objE.GetMatchIndex("寻求职位", getTxt);
                }

                string strA15 = "";
                string strA16 = "";
                string strA17 = "";
                string strA18 = "";

                if (iItem54 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem54 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000)
                    {
                        strA16 = getTxt.Substring(iItem54 + strItem53.Length, iNext - iItem54 - strItem53.Length).Replace("：", "").Replace(":", "");
                    }
                }

                if (iItem55 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem55 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000)
                    {
                        strA18 = getTxt.Substring(iItem55 + strItem54.Length, iNext - iItem55 - strItem54.Length).Replace("：", "").Replace(":", "");
                    }
                    if (strA18.Length > 20)
                    {
                        strA18 = strA18.Substring(0, 20);
                    }
                }
                else if (iItem77 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem77 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000)
                    {
                        strA18 = getTxt.Substring(iItem77 + strItem77.Length, iNext - iItem77 - strItem77.Length).Replace("：", "").Replace(":", "");
                    }
                    if (strA18.Length > 20)
                    {
                        strA18 = strA18.Substring(0, 20);
                    }
                }
                if (iItem56 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem56 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }

                    if (iNext - iItem56 - strItem55.Length > 0 && iNext - iItem56 - strItem55.Length < getTxt.Length)
                    {
                        strA17 = getTxt.Substring(iItem56 + strItem55.Length, iNext - iItem56 - strItem55.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (iItem53 < 0 && iItem25 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem25 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000 && iNext - iItem25 - strItem24.Length > 0)
                    {
                        strA15 = getTxt.Substring(iItem25 + strItem24.Length, iNext - iItem25 - strItem24.Length).Replace("：", "").Replace(":", "");
                        if (strA15.Length > 500)
                        {
                            strA15 = strA15.Substring(0, 500);
                        }
                    }
                }
                if (strA15.Length > 500)
                {
                    strA15 = strA15.Substring(0, 300);
                }
                if (iItem54 < 0 && iItem24 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem24 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000 && iNext - iItem24 - strItem23.Length > 0)
                    {
                        strA16 = getTxt.Substring(iItem24 + strItem23.Length, iNext - iItem24 - strItem23.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (strA16.Length > 90)
                {
                    strA16 = strA16.Substring(0, 2);
                }
                if (iItem56 < 0 && iItem22 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem22 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext != 1000000 && iNext - iItem22 - strItem21.Length > 0)
                    {
                        strA17 = getTxt.Substring(iItem22 + strItem21.Length, iNext - iItem22 - strItem21.Length).Replace("：", "").Replace(":", "");
                    }
                }


                if (strA17.Length > 100)
                {
                    strA17 = strA17.Substring(0, 100);
                }
                strA17 = strA17.Replace("'", "''");
                string strC45 = "";
                // Company only from 公司：; no bracketed "]公司：" form and no later GetF4 fallback in
                // this variant.
                if (iItem73 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem73 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }


                    }

                    if (iNext != 1000000 && iNext - iItem73 - strItem73.Length > 0)
                    {

                        strC45 = getTxt.Substring(iItem73 + strItem73.Length, iNext - iItem73 - strItem73.Length).Replace("：", "");
                        if (strC45.Length > 99)
                        {
                            strC45 = strC45.Substring(0, 99);
                        }


                    }
                }
                string strF14 = "";
                if (iItem74 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem74 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }


                    }

                    if (iNext != 1000000)
                    {

                        strF14 = getTxt.Substring(iItem74 + strItem74.Length, iNext - iItem74 - strItem74.Length).Replace("：", "");
                        // Position capped at 140 characters, unlike the 10/6-character rule in
                        // Flag20Info.
                        if (strF14.Length > 140)
                        {
                            strF14 = strF14.Substring(0, 140);
                        }
                    }
                }

                LsDataAccess.TDataAccess objC = new TDataAccess();

                try
                {
                    string strResultSQL = "";

                    strResultSQL = "";
                    strResultSQL = getUser;
                    if (getDate == "")
                    {
                        dt = DateTime.Now;
                        getDate = dt.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        dt = Convert.ToDateTime(getDate);
                        getDate = dt.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                   
                    strGRE2 = "";
                    strGRE2 = strGRE2 + "'" + strA4 + "','" + strA16.Replace("'", "''") + "'";
                    strGRE2 = strGRE2 + ",'" + strA15.Replace("'", "''") + "','" + strA17 + "','" + strA18.Replace("'", "''") + "'";

                    strGRE2 = strGRE2 + "," + strGRE1 + ",'" + strResultSQL.Replace("'", "''") + "'";


                    strGRE2 = strGRE2 + ",'" + getSubject.Replace("'", "''") + "','" + getDate + "','" + strIsMarry + "','" + strC45.Replace("'", "''") + "','" + strF14.Replace("'", "''") + "' ";

                    string strEXE = "";
                    strEXE = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                    strEXE = strEXE + ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105,F4,A0206 ";

                    strSQL = "insert into ZPResumeInfo(" + strEXE + ")values(" + strGRE2 + ")";

                    strSQL = strSQL + "; select @@IDentity";
                    object getOR = objC.ExecuteScalar(strSQL);
                    if (getOR != null)
                    {
                        blnResult = true;
                        try
                        {

                            string strSQLNew = "";

                            int iF3 = -1;
                            int iF4 = -1;
                            int iF5 = -1;
                            int iF6 = -1;
                            int iF7 = -1;
                            int iF8 = -1;
                            int iF9 = -1;

                            string strF11 = "";

                            strF11 = getTxt;

                            iF3 = objE.GetMatchIndex(strF5, strF11);
                            objAL.Add(new FlagItem(iF3, strF5));

                            iF4 = objE.GetMatchIndex(strF6, strF11);
                            objAL.Add(new FlagItem(iF4, strF6));

                            iF5 = objE.GetMatchIndex(strF7, strF11);
                            if (iF5 < 0)
                            {
                                strF7 = "教育背景";
                                iF5 = objE.GetMatchIndex(strF7, strF11);
                                objAL.Add(new FlagItem(iF5, strF7));
                            }
                            else
                            {
                                objAL.Add(new FlagItem(iF5, strF7));
                            }

                            iF6 = objE.GetMatchIndex(strF8, strF11);
                            objAL.Add(new FlagItem(iF6, strF8));
                            if (iF5 > 0)
                            {
                                iF7 = strF11.IndexOf(strF9, iF5);
                                objAL.Add(new FlagItem(iF7, strF9));
                            }
                            else if (iItem60_1 > 0)
                            {
                                iF7 = strF11.IndexOf(strF9, iItem60_1);
                                objAL.Add(new FlagItem(iF7, strF9));
                            }
                            else
                            {
                                iF7 = objE.GetMatchIndex(strF9, strF11);
                                objAL.Add(new FlagItem(iF7, strF9));
                            }

                            iF8 = objE.GetMatchIndex(strF10, strF11);
                            objAL.Add(new FlagItem(iF8, strF10));

                            iF9 = objE.GetMatchIndex(strF12, strF11);
                            objAL.Add(new FlagItem(iF9, strF12));

                            string strF1 = "";
                            string strF2_1 = "";
                            strF2_1 = objE.GetF2(getTxt);

                            if (strF2_1.Length > 20)
                            {
                                strF2_1 = strF2_1.Substring(0, 8);
                            }

                            if (iItem60 > 0)
                            {
                                int iNext = 1000000;
                                foreach (FlagItem fi in objAL)
                                {
                                    if (fi.Index > iItem60 && fi.Index < iNext && fi.Value != strItem2 && fi.Value != strItem32)
                                    {
                                        iNext = fi.Index;
                                        string tempF2 = fi.Value;
                                    }


                                }
                                if (iNext != 1000000 && iNext - iItem60 - strItem59.Length < strF11.Length)
                                {
                                    strF1 = strF11.Substring(iItem60 + strItem59.Length, iNext - iItem60 - strItem59.Length).Replace("'", "''");
                                }
                                else if (iNext == 1000000)
                                {
                                    strF1 = strF11.Substring(iItem60 + strItem59.Length, strF11.Length - iItem60 - strItem59.Length).Replace("'", "''");
                                    if (strF1.Length > 800)
                                    {
                                        strF1 = strF1.Substring(0, 800);
                                    }

                                }
                            }
                            else if (iItem60_1 > 0)
                            {
                                int iNext = 1000000;
                                foreach (FlagItem fi in objAL)
                                {
                                    if (fi.Index > iItem60_1 && fi.Index < iNext && fi.Value != strItem2 && fi.Value != strItem32)
                                    {
                                        iNext = fi.Index;
                                        string tempF2 = fi.Value;
                                    }


                                }
                                if (iNext != 1000000 && iNext - iItem60_1 - strItem35.Length < strF11.Length)
                                {
                                    strF1 = strF11.Substring(iItem60_1 + strItem35.Length, iNext - iItem60_1 - strItem35.Length).Replace("'", "''");
                                }
                                else if (iNext == 1000000)
                                {
                                    strF1 = strF11.Substring(iItem60_1 + strItem35.Length, strF11.Length - iItem60_1 - strItem35.Length).Replace("'", "''");
                                    if (strF1.Length > 800)
                                    {
                                        strF1 = strF1.Substring(0, 800);
                                    }

                                }
                            }

                            if (strF1.Trim() != "")
                            {
                                strA4 = objE.GetBeginWorkYear(strF1);
                            }

                            // F4 and A0206 are not part of this update; they keep the values from
                            // the insert.
                            strSQLNew = "update ZPResumeInfo set A0125='" + getOR.ToString() + "',A0201='" + strA4.Replace("'", "''") + "',A0110='" + strB0110_2021 + "',F1=@strF2,F2='" + strF2_1.Replace("'", "''") + "' where ID=" + getOR.ToString();
                            SqlCommand cmdTXT1 = new System.Data.SqlClient.SqlCommand(@strSQLNew);
                            System.Data.SqlClient.SqlParameter parmeTXT1 = cmdTXT1.Parameters.Add("@strF2", SqlDbType.Text);
                            parmeTXT1.Value = strF1.Replace("'", "’");
                            objC1.ExecuteNonQuery(cmdTXT1);

                            strSQLNew = "insert into ZPResumeInfo_3 (ResumeID,Content) values (" + getOR.ToString() + ",@Content)";

                            SqlCommand cmdTXT = new System.Data.SqlClient.SqlCommand(@strSQLNew);
                            System.Data.SqlClient.SqlParameter parmeTXT = cmdTXT.Parameters.Add("@Content", SqlDbType.Text);
                            parmeTXT.Value = getTxt.Replace("'", "’") + "$$$" + strA0101.Replace("'", "’") + "$$$" + strA0165.Replace("'", "’") + "$$$" + strA0128.Replace("'", "’") + "$$$";
                            objC1.ExecuteNonQuery(cmdTXT);


                            return true;
                        }
                        catch (System.Exception ex)
                        {
                            return true;
                        }

                    }
                    else
                    {
                        blnResult = false;
                    }



                }
                catch
                {
                    blnResult = false;
                }
                return blnResult;
            }
            catch (System.Exception ex)
            {
                return false;
            }

        }

        /// <summary>
        /// Overload for mail-sourced résumés. It also stores MessageID, ResumeName (A0123), subject
        /// and the given Date. Its label list differs: 出生年月 is checked after 出生日期, 目前所在地 is an
        /// extra residence label, and all later iItem numbers are shifted by these additions.
        /// Unlike the other entry points it has no outer catch, so failures during parsing
        /// propagate to the caller.
        /// </summary>
        public bool Flag20Info(string getTxt, string getUser, string MessageID, string ResumeName,string subject,string Date)
        {
            string strSQL = "";
            bool blnResult = false;
            GetBaseInfo objE = new GetBaseInfo();
            ClearHtml objClearHtml = new ClearHtml();
            // strGRE8 plays the role of strGRE2 in the other overloads.
            string strGRE1 = "";
            string strGRE8 = "";
            string strF2 = "基本信息";
            string strF3 = "求职意向";
            string strF5 = "自我评价";
            string strF6 = "项目经验";
            string strF7 = "教育经历";
            string strF8 = "证书";
            string strF9 = "语言能力";
            string strF10 = "IT技能";
            string strF12 = "培训经历";

            int iF2 = objE.GetMatchIndex(strF2, getTxt);
            if (iF2 < 0)
            {
                iF2 = objE.GetMatchIndex("个人信息", getTxt);
            }
            ArrayList objAL = new ArrayList();

            string strItem0 = "姓名";
            string strItem1 = "性别";
            string strItem2 = "居住地";
            string strItem3 = "工作年限";
            string strItem4 = "户口";
            string strItem5 = "目前年薪";
            string strItem6 = "地址";
            string strItem7 = "邮编";
            string strItem8 = "家庭电话";
            string strItem9 = "移动电话";
            string strItem10 = "个人主页";
            string strItem11 = "公司电话";

            string strItem12 = "传呼机";
            string strItem13 = "证件类型";
            string strItem14 = "证件号";
            string strItem15 = "毕业学校";
            string strItem16 = "学历";
            string strItem17 = "联系电话";
            string strItem18 = "年龄";
            string strItem19 = "工作类型";

            string strItem20 = "教育程度";
            string strItem21 = "期望职位";
            string strItem21_1 = "期望薪资";
            string strItem22 = "期望工作地点";
            string strItem23 = "期望行业";
            string strItem24 = "职业专长";
            string strItem25 = "电子邮箱";
            string strItem26 = "电话";
            string strItem27 = "求职意向";

            string strItem28 = "到岗所需时间";
            string strItem29_01 = "出生日期";
            string strItem29 = "出生年月";
            string strItem30 = "现住址";
            string strItem31 = "目前所在地";
            string strItem32 = "专业";
            string strItem33 = "出身年月";
            string strItem34 = "工作经验";

            string strItem35 = "学历以及专业";
            string strItem36 = "E-mail";
            string strItem37 = "原籍";

            string strItem38 = "政治面貌";
            string strItem39 = "民族";

            string strItem40 = "毕业院校";

            string strItem41 = "自我评价";
            string strItem42 = "教育背景";
            string strItem43 = "教育经历";
            string strItem44 = "项目经验";
            string strItem45 = "语言能力";

            string strItem46 = "现居住地";
            string strItem47 = "手机";
            string strItem48 = "Email";
            string strItem49 = "IT技能";

            string strItem50 = "电子邮件";

            string strItem51 = "特长技能";
            string strItem52 = "籍贯";

            string strItem53 = "希望行业";
            string strItem54 = "目标地点";
            string strItem55 = "期望工资";
            string strItem56 = "目标职能";
            string strItem57 = "期望薪金";
            string strItem58 = "英语水平";
            string strItem59 = "技术特长";

            string strItem60 = "工作经历";
            string strItem61 = "国籍";
            string strItem62 = "户口所在地";
            string strItem63 = "婚姻状况";

            string strItem64 = "教育培训";
            string strItem65 = "联系方式";
            string strItem66 = "所在地区";
            string strItem67 = "健康状况";
            string strItem68 = "婚否";
            string strItem69 = "身高";
            string strItem70 = "户籍";
            string strItem71 = "希望职能";

            int iItem0 = objE.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);

            int iItem1 = objE.GetMatchIndex(strItem0,getTxt);
            objAL.Add(new FlagItem(iItem1, strItem0));

            int iItem2 = objE.GetMatchIndex(strItem1, getTxt);
            objAL.Add(new FlagItem(iItem2, strItem1));

            int iItem3 = objE.GetMatchIndex(strItem2, getTxt);
            objAL.Add(new FlagItem(iItem3, strItem2));

            int iItem4 = objE.GetMatchIndex(strItem3, getTxt);
            objAL.Add(new FlagItem(iItem4, strItem3));

            int iItem5 = objE.GetMatchIndex(strItem4, getTxt);
            objAL.Add(new FlagItem(iItem5, strItem4));

            int iItem6 = objE.GetMatchIndex(strItem5, getTxt);
            objAL.Add(new FlagItem(iItem6, strItem5));

            int iItem7 = objE.GetMatchIndex(strItem6, getTxt);
            objAL.Add(new FlagItem(iItem7, strItem6));

            int iItem8 = objE.GetMatchIndex(strItem7, getTxt);
            objAL.Add(new FlagItem(iItem8, strItem7));

            int iItem9 = objE.GetMatchIndex(strItem9, getTxt);
            objAL.Add(new FlagItem(iItem9, strItem9));

            int iItem10 = objE.GetMatchIndex(strItem8, getTxt);
            objAL.Add(new FlagItem(iItem10, strItem8));

            int iItem11 = objE.GetMatchIndex(strItem10, getTxt);
            objAL.Add(new FlagItem(iItem11, strItem10));

            int iItem12 = objE.GetMatchIndex(strItem11, getTxt);
            objAL.Add(new FlagItem(iItem12, strItem11));

            int iItem13 = objE.GetMatchIndex(strItem12, getTxt);
            objAL.Add(new FlagItem(iItem13, strItem12));

            int iItem14 = objE.GetMatchIndex(strItem13, getTxt);
            objAL.Add(new FlagItem(iItem14, strItem13));

            int iItem15 = objE.GetMatchIndex(strItem14, getTxt);
            objAL.Add(new FlagItem(iItem15, strItem14));

            int iItem16 = objE.GetMatchIndex(strItem15, getTxt);
            objAL.Add(new FlagItem(iItem16, strItem15));

            int iItem17 = objE.GetMatchIndex(strItem16, getTxt);
            objAL.Add(new FlagItem(iItem17, strItem16));

            int iItem18 = objE.GetMatchIndex(strItem17, getTxt);
            objAL.Add(new FlagItem(iItem18, strItem17));

            int iItem19 = objE.GetMatchIndex(strItem18, getTxt);
            objAL.Add(new FlagItem(iItem19, strItem18));

            int iItem20 = objE.GetMatchIndex(strItem19, getTxt);
            objAL.Add(new FlagItem(iItem20, strItem19));

            int iItem21 = objE.GetMatchIndex(strItem20, getTxt);
            objAL.Add(new FlagItem(iItem21, strItem20));

            int iItem22 = objE.GetMatchIndex(strItem21, getTxt);
            objAL.Add(new FlagItem(iItem22, strItem21));

            int iItem23 = objE.GetMatchIndex(strItem21_1, getTxt);
            objAL.Add(new FlagItem(iItem23, strItem21_1));

            int iItem24 = objE.GetMatchIndex(strItem22, getTxt);
            objAL.Add(new FlagItem(iItem24, strItem22));

            int iItem25 = objE.GetMatchIndex(strItem23, getTxt);
            objAL.Add(new FlagItem(iItem25, strItem23));

            int iItem26 = objE.GetMatchIndex(strItem24, getTxt);
            objAL.Add(new FlagItem(iItem26, strItem24));

            int iItem27 = objE.GetMatchIndex(strItem25, getTxt);
            objAL.Add(new FlagItem(iItem27, strItem25));

            int iItem28 = objE.GetMatchIndex(strItem26, getTxt);
            objAL.Add(new FlagItem(iItem28, strItem26));

            int iItem29 = objE.GetMatchIndex(strItem27, getTxt);
            objAL.Add(new FlagItem(iItem29, strItem27));

            int iItem30 = objE.GetMatchIndex(strItem28, getTxt);
            objAL.Add(new FlagItem(iItem30, strItem28));

            int iItem31 = objE.GetMatchIndex(strItem29_01, getTxt);
            objAL.Add(new FlagItem(iItem31, strItem29_01));

            int iItem32 = objE.GetMatchIndex(strItem30, getTxt);
            objAL.Add(new FlagItem(iItem32, strItem30));

            int iItem33 = objE.GetMatchIndex(strItem31, getTxt);
            objAL.Add(new FlagItem(iItem33, strItem31));

            int iItem34 = objE.GetMatchIndex(strItem32, getTxt);
            objAL.Add(new FlagItem(iItem34, strItem32));

            int iItem35 = objE.GetMatchIndex(strItem29, getTxt);
            objAL.Add(new FlagItem(iItem35, strItem29));

            int iItem36 = objE.GetMatchIndex(strItem33, getTxt);
            objAL.Add(new FlagItem(iItem36, strItem33));

            int iItem37 = objE.GetMatchIndex(strItem35, getTxt);
            objAL.Add(new FlagItem(iItem37, strItem35));

            int iItem38 = objE.GetMatchIndex(strItem36, getTxt);
            objAL.Add(new FlagItem(iItem38, strItem36));

            int iItem39 = objE.GetMatchIndex(strItem37, getTxt);
            objAL.Add(new FlagItem(iItem39, strItem37));

            int iItem40 = objE.GetMatchIndex(strItem38, getTxt);
            objAL.Add(new FlagItem(iItem40, strItem38));

            int iItem41 = objE.GetMatchIndex(strItem39, getTxt);
            objAL.Add(new FlagItem(iItem41, strItem39));

            int iItem42 = objE.GetMatchIndex(strItem40, getTxt);
            objAL.Add(new FlagItem(iItem42, strItem40));

            int iItem43 = objE.GetMatchIndex(strItem41, getTxt);
            objAL.Add(new FlagItem(iItem43, strItem41));

            int iItem44 = objE.GetMatchIndex(strItem42, getTxt);
            objAL.Add(new FlagItem(iItem44, strItem42));

            int iItem45 = objE.GetMatchIndex(strItem43, getTxt);
            objAL.Add(new FlagItem(iItem45, strItem43));

            int iItem46 = objE.GetMatchIndex(strItem44, getTxt);
            objAL.Add(new FlagItem(iItem46, strItem44));

            int iItem47 = objE.GetMatchIndex(strItem45, getTxt);
            objAL.Add(new FlagItem(iItem47, strItem45));

            int iItem48 = objE.GetMatchIndex(strItem46, getTxt);
            objAL.Add(new FlagItem(iItem48, strItem46));

            int iItem49 = objE.GetMatchIndex(strItem47, getTxt);
            objAL.Add(new FlagItem(iItem49, strItem47));

            int iItem50 = getTxt.ToLower().IndexOf(strItem48.ToLower());
            objAL.Add(new FlagItem(iItem50, strItem48));

            int iItem51 = getTxt.ToLower().IndexOf(strItem49.ToLower());
            objAL.Add(new FlagItem(iItem51, strItem49));

            int iItem52 = objE.GetMatchIndex(strItem50, getTxt);
            objAL.Add(new FlagItem(iItem52, strItem50));

            int iItem53 = objE.GetMatchIndex(strItem51, getTxt);
            objAL.Add(new FlagItem(iItem53, strItem51));
            int iItem54 = objE.GetMatchIndex(strItem52, getTxt);
            objAL.Add(new FlagItem(iItem54, strItem52));
            int iItem55 = objE.GetMatchIndex(strItem53, getTxt);
            objAL.Add(new FlagItem(iItem55, strItem53));
            int iItem56 = objE.GetMatchIndex(strItem54, getTxt);
            objAL.Add(new FlagItem(iItem56, strItem54));
            int iItem57 = objE.GetMatchIndex(strItem55, getTxt);
            objAL.Add(new FlagItem(iItem57, strItem55));
            int iItem58 = objE.GetMatchIndex(strItem56, getTxt);
            objAL.Add(new FlagItem(iItem58, strItem56));
            int iItem59 = objE.GetMatchIndex(strItem57, getTxt);
            objAL.Add(new FlagItem(iItem59, strItem57));
            int iItem60 = objE.GetMatchIndex(strItem58, getTxt);
            objAL.Add(new FlagItem(iItem60, strItem58));
            int iItem61 = objE.GetMatchIndex(strItem59, getTxt);
            objAL.Add(new FlagItem(iItem61, strItem59));

            int iItem62 = -1;

            int iItem62_1 = -1;
            if (iItem0 > 0)
            {
                // Headings before the first date range are limited to 工作经历 and 工作经验 here; the
                // alternative headings are tried later, only when building the history text.
                iItem62 = getTxt.Substring(0, iItem0).LastIndexOf(strItem60);
                if (iItem62 == -1)
                {
                    iItem62 = getTxt.Substring(0, iItem0).LastIndexOf("工作经验");
                }
                iItem62_1 = iItem62;
            }
            if (iItem62 == -1)
            {
                iItem62 = getTxt.LastIndexOf(strItem60);
            }
            objAL.Add(new FlagItem(iItem62, strItem60));
            if (iItem62_1 == -1)
            {
                // iItem29 here is the position of 求职意向 (strItem27), matching the other methods
                // despite the shifted numbering.
                if (iItem29 > 0)
                {
                    iItem62_1 = getTxt.IndexOf(strItem34, iItem29);
                    objAL.Add(new FlagItem(iItem62_1, strItem34));
                }
                else
                {
                    iItem62_1 = getTxt.LastIndexOf(strItem34);
                    objAL.Add(new FlagItem(iItem62_1, strItem34));
                }
            }

            int iItem63 = objE.GetMatchIndex(strItem61, getTxt);
            objAL.Add(new FlagItem(iItem63, strItem61));
            int iItem64 = objE.GetMatchIndex(strItem62, getTxt);
            objAL.Add(new FlagItem(iItem64, strItem62));
            int iItem65 = objE.GetMatchIndex(strItem63, getTxt);
            objAL.Add(new FlagItem(iItem65, strItem63));
            int iItem66 = objE.GetMatchIndex(strItem64, getTxt);
            objAL.Add(new FlagItem(iItem66, strItem64));
            int iItem67 = objE.GetMatchIndex(strItem65, getTxt);
            objAL.Add(new FlagItem(iItem67, strItem65));
            int iItem68 = objE.GetMatchIndex(strItem66, getTxt);
            objAL.Add(new FlagItem(iItem68, strItem66));
            int iItem69 = objE.GetMatchIndex(strItem67, getTxt);
            objAL.Add(new FlagItem(iItem69, strItem67));
            int iItem70 = objE.GetMatchIndex(strItem68, getTxt);
            objAL.Add(new FlagItem(iItem70, strItem68));
            int iItem71 = objE.GetMatchIndex(strItem69, getTxt);
            objAL.Add(new FlagItem(iItem71, strItem69));
            int iItem72 = objE.GetMatchIndex(strItem70, getTxt);
            objAL.Add(new FlagItem(iItem72, strItem70));
            int iItem73 = objE.GetMatchIndex(strItem71, getTxt);
            objAL.Add(new FlagItem(iItem73, strItem71));

            string strWgx9 = "";
            strWgx9 = "男";
            string strWgx10 = "";
            strWgx10 = "女";


            int iWgx9 = objE.GetMatchIndex(strWgx9, getTxt);
            int iWgx10 = objE.GetMatchIndex(strWgx10, getTxt);
            string strW9 = "";
            if (iWgx9 > 0 && iWgx10 == -1)
            {
                strW9 = strWgx9;
                iItem2 = iWgx9 - strItem1.Length;

            }
            else if (iWgx10 > 0 && iWgx9 == -1)
            {
                strW9 = strWgx10;
                iItem2 = iWgx10 - strItem1.Length;

            }
            else if (iWgx9 != -1 && iWgx10 != -1 && iWgx9 < iWgx10)
            {
                strW9 = "男";

            }
            else if (iWgx9 != -1 && iWgx10 != -1 && iWgx10 < iWgx9)
            {
                strW9 = "女";
            }
            else if (objE.GetMatchIndex("先生", getTxt) > 0)
            {
                strW9 = "男";
            }
            else if (objE.GetMatchIndex("小姐", getTxt) > 0)
            {
                strW9 = "女";
            }
            string strA0101 = "";
            if (iItem1 >= 0)
            {

                int iNext = 1000000;
                string strNext = "";
                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem1 && fi.Index < iNext)
                    {
                        iNext = fi.Index;
                        strNext = fi.Value;
                    }

                }

                if (getTxt.Length > iNext - iItem1 - strItem0.Length)
                {
                    strA0101 = getTxt.Substring(iItem1 + strItem0.Length, iNext - iItem1 - strItem0.Length).Replace("：", "").Replace(":", "");
                }

                // Both branches cut to three characters, so the name is always at most three
                // characters regardless of the next label.
                if (strA0101.Length > 3 && strNext != "性别")
                {
                    strA0101 = strA0101.Substring(0, 3);

                }
                else if (strA0101.Length > 3)
                {
                    strA0101 = strA0101.Substring(0, 3);

                }
            }
            if (strA0101.Trim() == "")
            {
                // Fallback for a "张三简历编号：12…" layout; the name is what precedes 简历编号：.
                Regex re1 = new Regex("[\\u4e00-\\u9fa5]{2,3}简历编号：[0-9]{2}");
                Match matM = re1.Match(getTxt);
                GroupCollection matG = matM.Groups;

                string strInfo = matG[0].Value;
                if (strInfo.Trim() != "")
                {
                    int iItem80 = strInfo.IndexOf("简历编号：");
                    strA0101 = strInfo.Substring(0, iItem80);

                }
            }
            string strNextTP401 = "";
            string strA0111 = "";
            // strA0111 is always empty here, so the 现居住地： pattern is always tried first.
            if (strA0111.Trim() == "")
            {
                // Takes exactly two CJK characters after 现居住地：, e.g. "现居住地：上海浦东" gives "上海".
                Regex re1 = new Regex("现居住地：[\\u4e00-\\u9fa5]{2}");
                Match matM = re1.Match(getTxt);
                GroupCollection matG = matM.Groups;
                strA0111 = matG[0].Value;
                if (strA0111.Trim() != "")
                {
                    strA0111 = strA0111.Replace("现居住地：", "");
                }
            }
            if (strA0111.Trim() == "")
            {
                if (iItem3 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem3 && fi.Index < iNext && fi.Value != "地址")
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }
                    }

                    if (iNext != 1000000)
                    {
                        strA0111 = getTxt.Substring(iItem3 + strItem2.Length, iNext - iItem3 - strItem2.Length).Replace("：", "").Replace(":", "");
                    }

                }
                else if (iItem32 > 0)
                {
                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem32 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }
                    }

                    if (iNext != 1000000)
                    {
                        strA0111 = getTxt.Substring(iItem32 + strItem30.Length, iNext - iItem32 - strItem30.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iItem33 > 0)
                {
                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem33 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }
                    }

                    if (iNext != 1000000)
                    {
                        strA0111 = getTxt.Substring(iItem33 + strItem31.Length, iNext - iItem33 - strItem31.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }

            if (strA0111.Length > 50)
            {
                strA0111 = strA0111.Substring(0, 2);
            }

            string strA0107 = "";
            if (iItem31 > 0)
            {

                int iNext = 1000000;
               
                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem31 && fi.Index < iNext)
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }

                // Birth slices are taken only when a later label bounds them.
                if (iNext != 1000000)
                {
                    strA0107 = getTxt.Substring(iItem31 + strItem29_01.Length, iNext - iItem31 - strItem29_01.Length).Replace("：","").Replace(":","");
                }
            }
            else if (iItem35 > 0)
            {

                int iNext = 1000000;

                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem35 && fi.Index < iNext)
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }

                if (iNext != 1000000)
                {
                    strA0107 = getTxt.Substring(iItem35 + strItem29.Length, iNext - iItem35 - strItem29.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (iItem36 > 0)
            {

                int iNext = 1000000;

                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem36 && fi.Index < iNext)
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }

                if (iNext != 1000000)
                {
                    strA0107 = getTxt.Substring(iItem36 + strItem33.Length, iNext - iItem36 - strItem33.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (iItem19 > 0)
            {
                Regex re1 = new Regex("年龄[：:]{0,1}[0-9]{2}");
                Match matM = re1.Match(getTxt);
                GroupCollection matG = matM.Groups;
                strA0107 = matG[0].Value;
                if (strA0107.Trim() != "")
                {
                    strA0107 = strA0107.Substring(strA0107.Length - 2, 2);
                }
            }
            else
            {
                strA0107 = objE.getBirthForOther(getTxt);
            }
            // When the birth text is 12 characters or fewer it is replaced by the "岁（yyyy年m月d日）|"
            // pattern when that pattern is present, and is kept otherwise. E.g. "28岁（1995年3月5日）|" gives
            // "1995年3月5日".
            if (strA0107.Length > 12)
            {
                strA0107 = strA0107.Substring(0, 12);
            }
            else
            {
                Regex re1 = new Regex("岁\\（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日\\）\\|");
                Match matM = re1.Match(getTxt);
                GroupCollection matG = matM.Groups;
                if (matG[0].Value.Trim() != "")
                {
                    strA0107 = matG[0].Value.Replace("岁（", "").Replace("）|", "");
                }
            }

            string strA0128 = "";
            // Phone comes from the first 11-digit mobile anywhere in the text; labels are read
            // only when that fails.
            strA0128 = Getphone51job(getTxt);

            string strA0155 = "";

            DateTime dt = DateTime.Now;
            string strTime = dt.ToString("yyyy-MM-dd HH:mm:ss");

            if (iItem9 > 0 && strA0128.Trim() == "")
            {

                int iNext = 1000000;

                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem9 && fi.Index < iNext && fi.Value != "电话")
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }
                if (iNext != 1000000)
                {
                    strA0128 = getTxt.Substring(iItem9 + strItem9.Length, iNext - iItem9 - strItem9.Length).Replace("：", "").Replace(":", "");
                }

            }
            // Labelled 联系电话/电话/手机 values are read only when no 移动电话, 家庭电话 or 公司电话 label exists.
            if (iItem9 == -1 && iItem10 == -1 && iItem12 == -1 && strA0128.Trim() == "")
            {
                if (iItem18 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem18 && fi.Index < iNext && fi.Value != strItem26)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }

                    if (iNext == 1000000 || iNext - iItem18 - strItem17.Length > getTxt.Length)
                    {
                        strA0128 = getTxt.Substring(iItem18 + strItem17.Length, Math.Min(8, getTxt.Length - iItem18 - strItem17.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        strA0128 = getTxt.Substring(iItem18 + strItem17.Length, iNext - iItem18 - strItem17.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iItem28 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem28 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }

                    if (iNext == 1000000 || iNext - iItem28 - strItem26.Length > getTxt.Length)
                    {
                        strA0128 = getTxt.Substring(iItem28 + strItem26.Length, Math.Min(8, getTxt.Length - iItem28 - strItem26.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        strA0128 = getTxt.Substring(iItem28 + strItem26.Length, iNext - iItem28 - strItem26.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iItem49 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem49 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }

                    if (iNext == 1000000 || iNext - iItem49 - strItem47.Length > getTxt.Length)
                    {
                        strA0128 = getTxt.Substring(iItem49 + strItem47.Length, Math.Min(11, getTxt.Length - iItem49 - strItem47.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        strA0128 = getTxt.Substring(iItem49 + strItem47.Length, iNext - iItem49 - strItem47.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Labelled phone text over 40 characters is cut to 30.
                if (strA0128.Length > 40)
                {
                    strA0128 = strA0128.Substring(0, 30);
                }
            }
            // Removes non-ASCII characters and ASCII letters, as in the other methods, but here
            // for every phone value.
            strA0128 = Regex.Replace(strA0128, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");

            LsDataAccess.TDataAccess objC1 = new TDataAccess();

            // Only an exact 11-character phone is used as a duplicate key here; the email is not
            // extracted until after these checks and plays no part in them.
            if (strA0128.Length == 11)
            {
                string strResultSQLCS = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + strA0128.Replace("'", "''") + "'";

                object ob1234 = objC1.ExecuteScalar(strResultSQLCS);
                if (ob1234 != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(ob1234.ToString());
                    return true;
                }
            }
            else if (strA0101.Trim() != "" && strW9.Trim() != "" && strA0107.Trim() != "")
            {
                string strResultSQLCS = "";
                strResultSQLCS = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + strA0101.Replace("'", "''") + "' and A0102='" + strW9 + "' and A0103='" + strA0107.Replace("'", "''") + "'";

                object ob1234 = objC1.ExecuteScalar(strResultSQLCS);
                if (ob1234 != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(ob1234.ToString());
                    return true;
                }

            }
            else
            {
                // Subject fallback here is narrowed by name, phone and birth date, not gender.
                string strResultSQLCS123 = "";

                strResultSQLCS123 = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + subject.Replace("'", "''") + "' ";
                if (strA0101 != "")
                {
                    strResultSQLCS123 = strResultSQLCS123 + " and A0101='" + strA0101.Replace("'", "''") + "'";

                }
                if (strA0128.Trim()!="")
                {
                    strResultSQLCS123 = strResultSQLCS123 + " and A0118='" + strA0128.Trim().Replace("'", "''") + "'";
                
                }
                if (strA0107 != "")
                {
                    strResultSQLCS123 = strResultSQLCS123 + " and A0103='" + strA0107.Replace("'", "''") + "'";
                }

                object ob12345 = objC1.ExecuteScalar(strResultSQLCS123);
                if (ob12345 != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(ob12345.ToString());
                    return true;

                }
            }

            string strIsMarry = "";
            if (getTxt.IndexOf("未婚") > 0)
            {
                strIsMarry = "未婚";
            }
            else if (getTxt.IndexOf("已婚") > 0)
            {
                strIsMarry = "已婚";
            }

            string strA0165 = "";

            if (iItem1 > 0)
            {
                strA0165 = objE.getEmail(getTxt.Substring(iItem1, getTxt.Length - iItem1));
            }
            else
            {
                strA0165 = objE.getEmail(getTxt);
            }
            if (strA0165 != "")
            {
                // Lower-cased without the ".comm" correction the other methods apply.
                strA0165 = strA0165.ToLower();
                if (strA0165.IndexOf("电子邮件") >= 0)
                {
                    int ey = strA0165.IndexOf("电子邮件");
                    strA0165 = strA0165.Substring(ey + 4, strA0165.Length - ey - 4);

                }
                else if (strA0165.IndexOf("邮箱") >= 0)
                {
                    int ey = strA0165.IndexOf("邮箱");
                    strA0165 = strA0165.Substring(ey + 2, strA0165.Length - ey - 2);

                }
                else if (strA0165.IndexOf("e-mail") >= 0)
                {
                    int ey = strA0165.IndexOf("e-mail");
                    strA0165 = strA0165.Substring(ey + 6, strA0165.Length - ey - 6);

                }
                if (strA0165.Length > 100)
                {
                    strA0165 = strA0165.Substring(0, 100);

                }

            }

            string strYear = "";
            strYear = GetnianxianJob(getTxt);

            if (strYear.Trim() == "" && iItem4 > 0)
            {
                int iNext = 1000000;

                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem4 && fi.Index < iNext)
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }
                if (iNext != 1000000)
                {

                    strYear = getTxt.Substring(iItem4 + strItem3.Length, iNext - iItem4 - strItem3.Length).Replace("：", "").Replace(":", "");
                    if (strYear.Length > 50)
                    {
                        strYear = strYear.Substring(0, 49);
                    }
                }
            }


            if (strYear.Trim() == "")
            {
                string sA3 = "在读学生";
                string sA4 = "应届毕业生";
                string sA5 = "一年以上";
                string sA6 = "二年以上";
                string sA7 = "三年以上";
                string sA8 = "五年以上";
                string sA9 = "八年以上";
                string sA10 = "十年以上";
                string sA5q = "一年半";
                string sA5q1 = "一年";
                string sA6q = "二年半";
                string sA6q1 = "二年";
                string sA7q = "三年半";
                string sA7q1 = "三年";
                string sA8q = "四年半";
                string sA8q1 = "四年";
                string sA9q = "五年半";
                string sA9q1 = "五年";
                string sA10q = "半年";
                string sA15 = "1年以上";
                string sA16 = "2年以上";
                string sA17 = "3年以上";

                string[] str103 = new string[22] { sA3, sA4, sA5, sA6, sA7, sA8, sA9, sA10, sA5q, sA5q1, sA6q, sA6q1, sA7q, sA7q1, sA8q, sA8q1, sA9q, sA9q1, sA10q, sA15, sA16, sA17 };

                for (int ii = 0; ii < str103.Length; ii++)
                {
                    if (objE.GetMatchIndex(str103[ii].ToString(), getTxt) > 0)
                    {
                        strYear = str103[ii].Trim().ToString();
                        break;
                    }

                }
            }
          

            string strB0110 = "";
            string strB0110_2021 = "";
            if (iItem6 > 0)
            {

                int iNext = 1000000;

                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem6 && fi.Index < iNext)
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }
                if (iNext - iItem6 - strItem5.Length < getTxt.Length)
                {
                    strB0110 = getTxt.Substring(iItem6 + strItem5.Length, iNext - iItem6 - strItem5.Length).Replace("：", "").Replace(":", "");
                    if (strB0110.Length > 50)
                    {
                        strB0110 = strB0110.Substring(0, 50);
                    }
                }
            }

            strB0110_2021 = "";

            if (iItem44 > 0)
            {

                int iNext = 1000000;

                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem44 && fi.Index < iNext && fi.Value != "专业" && fi.Value != "毕业院校")
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }
                if (iNext - iItem44 - strItem42.Length < getTxt.Length)
                {
                    strB0110_2021 = getTxt.Substring(iItem44 + strItem42.Length, iNext - iItem44 - strItem42.Length).Replace("：", "").Replace(":", "");
                }
                else if (iNext == 1000000)
                {
                    strB0110_2021 = getTxt.Substring(iItem44 + strItem42.Length, getTxt.Length - iItem44 - strItem42.Length).Replace("'", "''");
                    if (strB0110_2021.Length > 400)
                    {
                        strB0110_2021 = strB0110_2021.Substring(0, 400);
                    }
                }
            }
            else if (iItem45 > 0)
            {

                int iNext = 1000000;

                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem45 && fi.Index < iNext && fi.Value != "专业")
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }
                if (iNext - iItem45 - strItem43.Length < getTxt.Length)
                {
                    strB0110_2021 = getTxt.Substring(iItem45 + strItem43.Length, iNext - iItem45 - strItem43.Length).Replace("：", "").Replace(":", "");
                }
                else if (iNext == 1000000)
                {
                    strB0110_2021 = getTxt.Substring(iItem45 + strItem43.Length, getTxt.Length - iItem45 - strItem43.Length).Replace("'", "''");
                    if (strB0110_2021.Length > 400)
                    {
                        strB0110_2021 = strB0110_2021.Substring(0, 400);
                    }
                }
            }
            else if (iItem66 > 0)
            {

                int iNext = 1000000;

                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem66 && fi.Index < iNext && fi.Value != "专业")
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }
                if (iNext - iItem66 - strItem64.Length < getTxt.Length)
                {
                    strB0110_2021 = getTxt.Substring(iItem66 + strItem64.Length, iNext - iItem66 - strItem64.Length).Replace("：", "").Replace(":", "");
                }
                else if (iNext == 1000000)
                {
                    strB0110_2021 = getTxt.Substring(iItem66 + strItem64.Length, getTxt.Length - iItem66 - strItem64.Length).Replace("'", "''");
                    if (strB0110_2021.Length > 400)
                    {
                        strB0110_2021 = strB0110_2021.Substring(0, 400);
                    }
                }
            }
            strB0110_2021 = strB0110_2021.Replace("'", "''");
            string strA0163 = "";
            if (strB0110_2021 != "")
            {
                strA0163 = objE.getXueLiWgx2(strB0110_2021);
            }

            if (strA0163 == "" || strA0163 == "未填写")
            {
                strA0163 = objE.getXueLiWgx2(getTxt);
            }

            if (strA0163 == "" || strA0163 == "未填写")
            {

                if (iItem37 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem37 && fi.Index < iNext && fi.Value != strItem32)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext - iItem37 - strItem35.Length < getTxt.Length)
                        strA0163 = getTxt.Substring(iItem37 + strItem35.Length, iNext - iItem37 - strItem35.Length).Replace("：", "").Replace(":", "");
                }
                else if (iItem17 > 0)
                {

                    int iNext = 1000000;

                    foreach (FlagItem fi in objAL)
                    {
                        if (fi.Index > iItem17 && fi.Index < iNext)
                        {
                            iNext = fi.Index;
                            string tempA = fi.Value;
                        }

                    }
                    if (iNext - iItem17 - strItem16.Length < getTxt.Length)
                        strA0163 = getTxt.Substring(iItem17 + strItem16.Length, iNext - iItem17 - strItem16.Length).Replace("：", "").Replace(":", "");
                }
                if (strA0163.Length > 20)
                {
                    strA0163 = "";
                }
            }

            string strA0114 = "";

            if (iItem64 > 0)
            {
                int iNext = 1000000;

                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem64 && fi.Index < iNext)
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }

                if (iNext == 1000000 || iNext - iItem64 - strItem62.Length > getTxt.Length || iNext - iItem64 - strItem62.Length < 0)
                {
                    strA0114 = getTxt.Substring(iItem64 + strItem62.Length, Math.Min(4, getTxt.Length - iItem64 - strItem62.Length)).Replace("：", "").Replace(":", "");
                }
                else
                {
                    strA0114 = getTxt.Substring(iItem64 + strItem62.Length, iNext - iItem64 - strItem62.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (iItem5 > 0 && iItem5 > iItem1)
            {

                int iNext = 1000000;

                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem5 && fi.Index < iNext)
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }
                if (iNext != 1000000)
                {
                    strA0114 = getTxt.Substring(iItem5 + strItem4.Length, iNext - iItem5 - strItem4.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (iItem39 > 0)
            {

                int iNext = 1000000;

                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem39 && fi.Index < iNext)
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }
                if (iNext != 1000000)
                {
                    strA0114 = getTxt.Substring(iItem39 + strItem37.Length, iNext - iItem39 - strItem37.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (iItem54 > 0)
            {

                int iNext = 1000000;

                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem54 && fi.Index < iNext)
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }
                if (iNext != 1000000)
                {
                    strA0114 = getTxt.Substring(iItem54 + strItem52.Length, iNext - iItem54 - strItem52.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (iItem72 > 0)
            {

                int iNext = 1000000;

                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem72 && fi.Index < iNext)
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }
                if (iNext != 1000000)
                {
                    strA0114 = getTxt.Substring(iItem72 + strItem70.Length, iNext - iItem72 - strItem70.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (strA0114.Length > 100)
            {
                strA0114 = strA0114.Substring(0, 2);
            }

            strGRE1 = "'" + strA0101.Replace("'", "''") + "','" + strW9 + "','" + strA0107.Replace("'", "''") + "','" + strA0111.Replace("'", "''") + "','" + strB0110.Replace("'", "''") + "'";
            strGRE1 = strGRE1 + ",'','" + strA0165.Replace("'", "''") + "','" + strA0155 + "','" + strTime + "','" + strA0128.Replace("'", "''") + "'";
            strGRE1 = strGRE1 + ",'" + strYear.Replace("'", "''") + "','" + strA0114.Replace("'", "''") + "','" + strNextTP401 + "','" + strA0163.Replace("'", "''") + "'";

            string strA4 = "";

            // Desired position uses 目标职能 (iItem58 here) or 寻求职位; both are 4 characters, matching
            // the strItem56.Length offset.
            if (iItem58 < 0)
            {
                iItem58 = objE.GetMatchIndex("寻求职位", getTxt);
            }

            string strA15 = "";
            string strA16 = "";
            string strA17 = "";
            string strA18 = "";
           
            // In this overload A0203 comes from 希望行业 and A0202 from 目标地点, matching the shifted
            // iItem numbers.
            if (iItem55 > 0)
            {

                int iNext = 1000000;

                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem55 && fi.Index < iNext)
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }
                if (iNext != 1000000)
                {
                    strA15 = getTxt.Substring(iItem55 + strItem53.Length, iNext - iItem55 - strItem53.Length).Replace("：", "").Replace(":", "");
                }
            }

            if (iItem56 > 0)
            {

                int iNext = 1000000;

                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem56 && fi.Index < iNext)
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }
                if (iNext != 1000000)
                {
                    strA16 = getTxt.Substring(iItem56 + strItem54.Length, iNext - iItem56 - strItem54.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (iItem57 > 0)
            {

                int iNext = 1000000;

                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem57 && fi.Index < iNext)
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }
                if (iNext != 1000000)
                {
                    strA18 = getTxt.Substring(iItem57 + strItem55.Length, iNext - iItem57 - strItem55.Length).Replace("：", "").Replace(":", "");
                }
                if (strA18.Length > 20)
                {
                    strA18 = strA18.Substring(0, 20);
                }
            }
            if (iItem58 > 0)
            {

                int iNext = 1000000;

                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem58 && fi.Index < iNext)
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }

                if (iNext - iItem58 - strItem56.Length > 0 && iNext - iItem58 - strItem56.Length < getTxt.Length)
                {
                    strA17 = getTxt.Substring(iItem58 + strItem56.Length, iNext - iItem58 - strItem56.Length).Replace("：", "").Replace(":", "");
                }
            }
            // 期望行业 (iItem25 here) is used only when 希望行业 is absent.
            if (iItem55 < 0 && iItem25 > 0)
            {

                int iNext = 1000000;

                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem25 && fi.Index < iNext)
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }
                if (iNext != 1000000 && iNext - iItem25 - strItem23.Length > 0)
                {
                    strA15 = getTxt.Substring(iItem25 + strItem23.Length, iNext - iItem25 - strItem23.Length).Replace("：", "").Replace(":", "");
                    if (strA15.Length > 500)
                    {
                        strA15 = strA15.Substring(0, 500);
                    }
                }
            }
            if (strA15.Length > 500)
            {
                strA15 = strA15.Substring(0, 300);
            }
            if (iItem56 < 0 && iItem24 > 0)
            {

                int iNext = 1000000;

                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem24 && fi.Index < iNext)
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }
                if (iNext != 1000000 && iNext - iItem24 - strItem22.Length > 0)
                {
                    strA16 = getTxt.Substring(iItem24 + strItem22.Length, iNext - iItem24 - strItem22.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (strA16.Length > 90)
            {
                strA16 = strA16.Substring(0, 2);
            }
            if (iItem58 < 0 && iItem22 > 0)
            {

                int iNext = 1000000;

                foreach (FlagItem fi in objAL)
                {
                    if (fi.Index > iItem22 && fi.Index < iNext)
                    {
                        iNext = fi.Index;
                        string tempA = fi.Value;
                    }

                }
                if (iNext != 1000000 && iNext - iItem22 - strItem21.Length > 0)
                {
                    strA17 = getTxt.Substring(iItem22 + strItem21.Length, iNext - iItem22 - strItem21.Length).Replace("：", "").Replace(":", "");
                }
            }
           

            if (strA17.Length > 100)
            {
                strA17 = strA17.Substring(0, 100);
            }
            strA17 = strA17.Replace("'", "''");

            LsDataAccess.TDataAccess objC = new TDataAccess();

            try
            {
                string strResultSQL = "";

                strResultSQL = "";
                strResultSQL = getUser;

                strGRE8 = "";
                strGRE8 = strGRE8 + "'" + strA4 + "','" + strA16.Replace("'", "''") + "'";
                strGRE8 = strGRE8 + ",'" + strA15.Replace("'", "''") + "','" + strA17 + "','" + strA18.Replace("'", "''") + "'";

                strGRE8 = strGRE8 + "," + strGRE1 + ",'" + strResultSQL.Replace("'", "''") + "'";

                string strEXE = "";
                strEXE = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                // The column list adds MessageID and A0123 and has no F4/A0206; those two are
                // filled by the update below.
                strEXE = strEXE + ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,MessageID,A0123,subject,RDate,A0105 ";

                // Date must parse; a bad value throws into the catch and the method returns false
                // before inserting.
                dt = Convert.ToDateTime(Date);
                strSQL = "insert into ZPResumeInfo(" + strEXE + ")values(" + strGRE8 + ",'" + MessageID.Replace("'", "''") + "','" + ResumeName.Replace("'", "''") + "','" + subject.Replace("'", "''") + "','" + dt.ToString("yyyy-MM-dd HH:mm:ss") + "','" + strIsMarry + "')";

                strSQL = strSQL + "; select @@IDentity";
                object getOR = objC.ExecuteScalar(strSQL);
                if (getOR != null)
                {
                    blnResult = true;
                    try
                    {
                        string strSQLNew = "";
                        int iF3 = objE.GetMatchIndex(strF3, getTxt);
                        objAL.Add(new FlagItem(iF3, strF3));

                        int iF4 = -1; 
                        int iF6 = -1;
                        int iF7 = -1;
                        int iF8 = -1;
                        int iF9 = -1;
                        int iF10 = -1;
                        int iF11 = -1;

                        string strF11 = "";
                           
                        strF11 = getTxt;

                        iF4 = objE.GetMatchIndex(strF5, strF11);
                        objAL.Add(new FlagItem(iF4, strF5));

                        iF6 = objE.GetMatchIndex(strF6, strF11);
                        objAL.Add(new FlagItem(iF6, strF6));

                        iF7 = objE.GetMatchIndex(strF7, strF11);
                        if (iF7 < 0)
                        {
                            strF7 = "教育背景";
                            iF7 = objE.GetMatchIndex(strF7, strF11);
                            objAL.Add(new FlagItem(iF7, strF7));
                        }
                        else
                        {
                            objAL.Add(new FlagItem(iF7, strF7));
                        }
                            
                        iF8 = objE.GetMatchIndex(strF8, strF11);
                        objAL.Add(new FlagItem(iF8, strF8));
                        if (iF7 > 0)
                        {
                            iF9 = strF11.IndexOf(strF9, iF7);
                            objAL.Add(new FlagItem(iF9, strF9));
                        }
                        else
                        {
                            iF9 = objE.GetMatchIndex(strF9, strF11);
                            objAL.Add(new FlagItem(iF9, strF9));
                        }

                        iF10 = objE.GetMatchIndex(strF10, strF11);
                        objAL.Add(new FlagItem(iF10, strF10));

                        iF11 = objE.GetMatchIndex(strF12, strF11);
                        objAL.Add(new FlagItem(iF11, strF12));

                        string strF1 = "";
                        string strF2_1 = "";
                        strF2_1 = objE.GetF2(getTxt);
                        if (strF2_1.Length > 20)
                        {
                            strF2_1 = strF2_1.Substring(0, 8);
                        }

                        string strA0184 = "";
                        if (iItem62 > 0)
                        {
                            int iNext = 1000000;
                            foreach (FlagItem fi in objAL)
                            {
                                if (fi.Index > iItem62 && fi.Index < iNext && fi.Value != strItem2 && fi.Value != strItem32)
                                {
                                    iNext = fi.Index;
                                    string tempF2 = fi.Value;
                                }


                            }
                            if (iNext != 1000000 && iNext - iItem62 - strItem60.Length < strF11.Length)
                            {
                                strF1 = strF11.Substring(iItem62 + strItem60.Length, iNext - iItem62 - strItem60.Length).Replace("'", "''");
                            }
                            else if (iNext == 1000000)
                            {
                                strF1 = strF11.Substring(iItem62 + strItem60.Length, strF11.Length - iItem62 - strItem60.Length).Replace("'", "''");
                                if (strF1.Length > 800)
                                {
                                    strF1 = strF1.Substring(0, 800);
                                }

                            }

                        }
                        else
                        {
                            // Alternative work headings are searched here over the whole text,
                            // last occurrence, only when a date range exists and no 工作经验 fallback
                            // was found.
                            if (iItem0 > 0 && iItem62_1 < 0)
                            {
                                string[] arrF7 = new string[6] { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                                for (int ii = 0; ii < 6; ii++)
                                {
                                    int iF71 = getTxt.LastIndexOf(arrF7[ii]);
                                    if (iF71 > 0)
                                    {
                                        iItem62_1 = iF71;
                                        break;
                                    }
                                }
                            }
                            if (iItem62_1 > 0)
                            {
                                int iNext = 1000000;
                                foreach (FlagItem fi in objAL)
                                {
                                    if (fi.Index > iItem62_1 && fi.Index < iNext && fi.Value != strItem2 && fi.Value != strItem32)
                                    {
                                        iNext = fi.Index;
                                        string tempF2 = fi.Value;
                                    }


                                }
                                if (iNext != 1000000 && iNext - iItem62_1 - strItem34.Length < strF11.Length)
                                {
                                    strF1 = strF11.Substring(iItem62_1 + strItem34.Length, iNext - iItem62_1 - strItem34.Length).Replace("'", "''");
                                }
                                else if (iNext == 1000000)
                                {
                                    strF1 = strF11.Substring(iItem62_1 + strItem34.Length, strF11.Length - iItem62_1 - strItem34.Length).Replace("'", "''");
                                    if (strF1.Length > 800)
                                    {
                                        strF1 = strF1.Substring(0, 800);
                                    }

                                }
                            }
                        }

                        if (strF1.Trim() != "")
                        {
                            strA4 = objE.GetBeginWorkYear(strF1);
                            // Company comes from the work-history text, then the whole text, then
                            // a "月：…公司[" pattern, e.g. "月：某某科技有限公司[" becomes "某某科技有限公司".
                            strA0184 = objE.GetF4(strF1);
                        }

                        if (strA0184.Trim() == "")
                        {
                            strA0184 = objE.GetF4(getTxt);
                        }
                        if (strA0184.Trim() == "")
                        {
                            Regex re1 = new Regex("月：[\\u4e00-\\u9fa5]{2,30}[公司集团]{2}\\[");
                            Match matM = re1.Match(getTxt);
                            GroupCollection matG = matM.Groups;

                            string strInfo = matG[0].Value;
                            if (strInfo.Trim() != "")
                            {
                                strA0184 = strInfo.Replace("月：", "").Replace("[", "");

                            }
                        }

                        string strF14 = "";
                        // strF14 is always empty here, so the 所任职位…工作地点 pattern is always applied.
                        if (strF14.Trim() == "")
                        {
                            Regex re1 = new Regex("所任职位：[\\u4e00-\\u9fa5\\（\\/\\）]{2,25}工作地点：");
                            Match matM = re1.Match(getTxt);
                            GroupCollection matG = matM.Groups;

                            string strInfo = matG[0].Value;
                            if (strInfo.Trim() != "")
                            {
                                strF14 = strInfo.Replace("所任职位：", "").Replace("工作地点：", "");

                            }
                        }

                        strSQLNew = "update ZPResumeInfo set A0206='" + strF14.Replace("'", "''") + "',F4='" + strA0184.Replace("'", "''") + "',A0125='" + getOR.ToString() + "',A0201='" + strA4.Replace("'", "''") + "',A0110='" + strB0110_2021 + "',F1=@strF2,F2='" + strF2_1.Replace("'", "''") + "' where ID=" + getOR.ToString();
                        SqlCommand cmdTXT1 = new System.Data.SqlClient.SqlCommand(@strSQLNew);
                        System.Data.SqlClient.SqlParameter parmeTXT1 = cmdTXT1.Parameters.Add("@strF2", SqlDbType.Text);
                        parmeTXT1.Value = strF1.Replace("'","’");
                        objC1.ExecuteNonQuery(cmdTXT1);

                        // Here the full text is spliced into SQL with quotes doubled, not bound as
                        // a parameter. Apostrophes therefore keep their form in the text part but
                        // become ’ in the appended fields.
                        strSQLNew = "insert into ZPResumeInfo_3 (ResumeID,Content) values (" + getOR.ToString() + ",'" + getTxt.Replace("'", "''") + "$$$" + strA0101.Replace("'", "’") + "$$$" + strA0165.Replace("'", "’") + "$$$" + strA0128.Replace("'", "’") + "$$$')";
                        objC.ExecuteNonQuery(strSQLNew);

                        return true;
                    }
                    catch (System.Exception ex)
                    {
                        // As in the other overloads, follow-up failures leave the inserted row and
                        // still return true.
                        return true;
                    }

                }
                else
                {
                    blnResult = false;
                }

              
            }
            catch
            {
                blnResult = false;
            }
            return blnResult;

        }
    }
}
