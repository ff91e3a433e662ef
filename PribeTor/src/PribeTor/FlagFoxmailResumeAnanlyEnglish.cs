/*
 * Reads personal details out of the plain text of an English-labelled resume, with the HTML used
 * only for a name, and stores them in public string fields. FlagFoxmailInfo lowercases the text
 * and records where each of several dozen label words sits, as FlagItem entries in one shared
 * list. It reads each field as the text between its label and the nearest later label in that
 * list; regular expressions and GetBaseInfo helpers fill fields that have no label. GetnianxianJob
 * is its private helper for years of experience. Callers run FlagFoxmailInfo first and read the
 * fields only after it returns true.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;
namespace PribeTor
{
    //英文简历
    public class FlagFoxmailResumeAnanlyEnglish
    {
        /// <summary>
        /// Candidate name: the text after the name label, or, when that label is absent, an H1/H2
        /// heading from the HTML or a Chinese name-with-gender pattern in the text.
        /// </summary>
        public string Pusernamejob = "";
        public string PjobuseSex = "";
        /// <summary>
        /// Holds whichever source was found: a date slice, a two-digit age taken after 年龄, the raw
        /// text after the year-of-birth label, or the string form of getBirthForFoxmail's result.
        /// </summary>
        public string PbirthDay = "";
        public string PjuzhuAdd = "";
        /// <summary>
        /// Text after the current-salary label. It is empty when that label is missing, and two
        /// apostrophes when the label is found but the slice is skipped.
        /// </summary>
        public string PnianxinJob = "";
        /// <summary>
        /// FlagFoxmailInfo writes only two values here: two apostrophes when the current-salary
        /// label is found, and an empty string otherwise.
        /// </summary>
        public string PbizhongJob = "";
        public string Pemail = "";
        /// <summary>
        /// Home phone: the text between the hometel label and the next label after it.
        /// </summary>
        public string Phomephone51job = "";
        /// <summary>
        /// Work phone: at most 16 characters after the worktel label, trimmed.
        /// </summary>
        public string Pworkphone51job ="";
        /// <summary>
        /// Main phone. It comes from the mobile label, from the cellphone, hp: or telephone
        /// fallbacks, or from GetBaseInfo.getPhone when none of mobile, cellphone, telephone or
        /// 宿舍电话 is present.
        /// </summary>
        public string Pphone51job="";
        /// <summary>
        /// Years of experience as matched text: a year count, a graduation month, one entry of a
        /// fixed Chinese phrase list, or a short slice after an experience label.
        /// </summary>
        public string PnianxianJob="";
        /// <summary>
        /// Registered residence or place of origin. A value longer than 20 characters is cut to its
        /// first two.
        /// </summary>
        public string PhukouAdd="";
        /// <summary>
        /// FlagFoxmailInfo always writes an empty string here.
        /// </summary>
        public string PnamePYDM="";
        /// <summary>
        /// Education level from GetBaseInfo.getXueLiWgx2ForEnglish, or a short slice after 学历 or
        /// 学历以及专业 when that call gives nothing usable.
        /// </summary>
        public string Pxueli="";
        /// <summary>
        /// Job nature: the first of 全职, 兼职 or 全/兼职 found past the start of the text.
        /// </summary>
        public string PjobXingzhi="";
        /// <summary>
        /// Desired work location, from desiredlocation, then placeobjective, then 期望工作地区.
        /// </summary>
        public string PqiwangWorkAddress="";
        /// <summary>
        /// Desired industry, from 希望行业 or 期望从事行业, overridden by industryobjective when 希望行业 is
        /// missing.
        /// </summary>
        public string PqiwangWorkJob="";
        /// <summary>
        /// Desired position, from desiredposition or 寻求职位 (capped at 99 characters), otherwise from
        /// positionobjective or 期望从事职业.
        /// </summary>
        public string PqiwangZhineng="";
        /// <summary>
        /// Desired salary, from desiredsalary, or 期望年薪 with 年薪 appended. When desiredsalary is
        /// missing it comes from wageobjective, 期望薪金 or 期望月薪.
        /// </summary>
        public string PqiwangGZ="";
        /// <summary>
        /// Education section text, taken after educational, education or educationbackground in
        /// that order of preference.
        /// </summary>
        public string PF1= "";
        /// <summary>
        /// Work experience section text, taken after workexperience or workingexperience.
        /// </summary>
        public string PF2= "";
        /// <summary>
        /// Language section text, taken after languages or languageskills, with no entity
        /// replacement.
        /// </summary>
        public string PF3= "";
        public string PA0206 ="";   //目前状况 / 到岗时间
        public string PA0105 ="";   //婚姻状态
        
        //根据内容识别工作年限
        private string GetnianxianJob(string getTxt)
        {
            // Tries three patterns on the raw text in turn and returns the first non-blank match.
            // A Regex match that fails has an empty Value, and that moves control on to the next
            // pattern. The result is an empty string when none of the three matches.
            ClearHtml chtml = new ClearHtml();
            string retVal = "";
            // The count is one or two digits or Chinese numerals, so '3年工作经验' and '十二年工作经验' match
            // whole. Because the pattern is not anchored, a longer count such as '120年工作经验'
            // matches only its last two characters.
            string s1 = "[一二三四五六七八九十0-9]{1,2}年工作经验";
            Regex reg1 = new Regex(s1);
            Match mc1 = reg1.Match(getTxt);
            GroupCollection gc1 = mc1.Groups;
            retVal = gc1[0].Value;
            if (retVal.Trim() == "")
            {
                // The colon may be ASCII or full-width or absent, and 年 is optional. So both
                // '工作年限：5年' and '工作年限:5' match.
                s1 = "工作年限[:：]{0,1}[一二三四五六七八九十0-9]{1,2}[年]{0,1}";
                reg1 = new Regex(s1);
                mc1 = reg1.Match(getTxt);
                gc1 = mc1.Groups;
                retVal = gc1[0].Value;
                if (retVal.Trim() != "")
                {
                    // Dropping the label and both kinds of colon leaves just the count, for
                    // example '工作年限：5年' becomes '5年'.
                    retVal = retVal.Replace("工作年限", "").Replace(":", "").Replace("：", "");
                }
                else
                {
                    // Last resort: a four-digit year and a month before 毕业, such as '2012年7月毕业',
                    // returned unchanged. So the result can be a graduation date rather than a
                    // year count.
                    s1 = "[0-9]{4}年[0-9]{1,2}月毕业";
                    reg1 = new Regex(s1);
                    mc1 = reg1.Match(getTxt);
                    gc1 = mc1.Groups;
                    retVal = gc1[0].Value;
                }
            }

            // An empty result makes FlagFoxmailInfo go on to its fixed phrase list and then to
            // label slices.
            return retVal;
        }


        /// <summary>
        /// Parses one resume. sourceHtml is read only for the H1/H2 name fallback, and every other
        /// field comes from getTxt. The method returns true after copying every local result into
        /// the public fields at the end. It returns false when any step throws, for example a
        /// Substring whose computed start or length falls outside getTxt.
        /// </summary>
        public bool FlagFoxmailInfo(string sourceHtml, string getTxt, string getUser)
        {
            try
            {
                // Label positions are searched in this lowercased copy, but fields are sliced from
                // getTxt at those same positions, so the values keep their original case. This
                // relies on lowercasing leaving every character index unchanged.
                string t1 = getTxt.ToLower();
                GetBaseInfo gbi = new GetBaseInfo();
                ClearHtml chtml = new ClearHtml();//清理Html
                string retVal = "";
                //==================================================基本属性====================================================
                string gr_jbxx = "personalinformation";
                int index_gr_jbxx = gbi.GetMatchIndex(gr_jbxx, getTxt);
                if (index_gr_jbxx < 0)
                {
                    index_gr_jbxx = gbi.GetMatchIndex("个人信息", getTxt);
                }

                // al_key is the boundary list shared by every field below. It holds one FlagItem
                // (position, label) per label searched. A field's text runs from the end of its
                // own label to the smallest Index in this list that is greater than the label's
                // position. Labels whose search result is negative are still added, but no scan
                // ever picks them, because every scan asks for an Index above a non-negative
                // position.
                ArrayList al_key = new ArrayList();
                // The English labels are lowercase and contain no spaces, so they match t1 only
                // where the words are run together, as in 'workexperience'.
                string item_name = "name";//姓名
                string item_sex = "gender";//性别
                string item_dddz = "residency";//当地地址
                string item_worksql = "workexperience";//工作年限
                string item_hkszd = "hukou";//户口所在地
                string item_xinzi = "currentsalary";//工资
                string item_jzdz = "address:";//家住地址
                string item_zcode = "zipcode";//邮编
                string item_jzdh = "hometel";//家住电话
                string item_mobile = "mobile";//移动电话
                string item_gr_zy = "个人主页";//个人主页
                string item_gz_tel = "worktel";//工作电话
                string item_gz_yd = "mobilephone";//移动电话
                string item_zj = "证件类型";//证件类型
                string item_zj_num = "证件号";//证件号
                string item_hxxx = "毕业学校";//毕业学校
                string item_xueli = "学历";//学历
                string item_jd_yd = "cellphone";//移动电话
                string item_nl = "yearofbirth";//出生年份

                string item_xzlx = "工作类型";//性质类型
                string item_jyjb = "教育程度";//教育级别
                string item_qzlx = "positionobjective";//期望职位
                string item_qzxz = "wageobjective";//期望薪资
                string item_qzdq = "placeobjective";//期望地区
                string item_qzhy = "industryobjective";//期望行业

                string item_qzzy = "";
                string item_email = "电子邮箱";//电子邮箱
                string item_tel = "telephone";//电话
                string item_zywz = "careerobjective";//职业目标
                string item_rzsj = "到岗所需时间";//入职时间
                string item_csrq = "dateofbirth";//出生日期
                string item_xjszd = "address";//现家住地
                string item_zy = "专业";//专业
                string item_csrq1 = "birthdate";
                string item_whcd = "dateofborn";
                string item_gzjy = "workingexperience";//工作经验
                string item_xlzy = "学历以及专业";//学历专业
                string item_email2 = "E-mail";
                string item_yj = "原籍";//原籍
                string item_zzmm = "政治面貌";//政治面貌
                string item_mz = "民族";//民族
                string item_hxyx = "毕业院校";//毕业院校
                string item_zwpjhs = "selfassessment";//自我评价
                string item_jy_edu = "education";
                string item_jy_edu1 = "educational";
                string item_jy_lsf = "careeraccomplishments";//执业经历
                string item_yy = "languages";
                string item_yyjn = "languageskills";//语言技能
                string item_rzzt = "resident";//入住状态
                string item_hp = "hp:";

                string item_jydq = "email";
                string item_ittj = "itskills";//IT 技能
                string item_email3 = "e-mail";

                string item_tctj = "特长技能";//特长技能
                string item_csdz = "origin";//出生地
                string item_qzhy1 = "希望行业";//期望行业
                string item_qzdq1 = "desiredlocation";//期望地区
                string item_qzxz1 = "desiredsalary";//期望薪资
                string item_qznl = "desiredposition";//期望从事职位
                string item_qzxz2 = "期望薪金";//期望薪资
                string item_ywjn = "englishskills";
                string item_jsyj = "技术特长";//技术特长
                string item_workexperience = "workexperience";
                string item_csdd = "出生地";
                string item_ssdh = "宿舍电话";
                string item_hkszd1 = "户口所在地";
                string item_qzgzqy = "期望工作地区";
                string item_gsdw = "目前单位";
                string item_gdpj = "个人评价";
                string item_pxjy = "training";
                string item_xmjy = "projectexperience";
                string item_mz2 = "nationality";
                string item_tel2 = "tel:";
                string item_qzcsj = "期望从事职业";
                string item_jyjl = "educationbackground";
                string v_rggz_zt = "目前状况";
                string v_rggz_sj = "到岗时间";
                string v_marry = "maritalstatus";
                string v_nx = "期望年薪";
                string v_jtzz = "家庭地址";
                string v_fjxx = "附加信息";
                string v_hope_job = "期望从事行业";
                string v_hope_salary = "期望月薪";
                string v_gr_sex = "sex:";
                string v_gr_sg = "身高";
                string v_os_ggxz = "公司性质";//经营单位性质

                string v_gz_xz = "工作性质";//工作性质

                // Position of the first dated range, such as '2010.09-2014.06' or '2010/9~2014/6'.
                // Each side is four digits, an optional separator, up to two month digits and an
                // optional 月, joined by one or two dash or tilde characters. It is used below to
                // pick the experience heading closest before the first dated entry.
                int gznx1 = gbi.GetMatchIndex("\\d{4}[./-]{0,1}\\d{0,2}[月]{0,1}[-～—~]{1,2}\\d{4}[./-]{0,1}\\d{0,2}[月]{0,1}", t1);

                // Each label's position goes into a local pos_ variable, which later marks where
                // that field starts, and into al_key, which marks where other fields end. The
                // order of adding does not matter, because each boundary search takes the minimum
                // qualifying Index.
                int pos_username = gbi.GetMatchIndex(item_name, t1);
                al_key.Add(new FlagItem(pos_username, item_name));
                int pos_sex = gbi.GetMatchIndex(item_sex, t1);
                al_key.Add(new FlagItem(pos_sex, item_sex));
                int pos_dddz = gbi.GetMatchIndex(item_dddz, t1);
                al_key.Add(new FlagItem(pos_dddz, item_dddz));
                int pos_worksql = gbi.GetMatchIndex(item_worksql, t1);
                al_key.Add(new FlagItem(pos_worksql, item_worksql));
                int pos_hkszd = gbi.GetMatchIndex(item_hkszd, t1);
                al_key.Add(new FlagItem(pos_hkszd, item_hkszd));
                int pos_xinzi = gbi.GetMatchIndex(item_xinzi, t1);
                al_key.Add(new FlagItem(pos_xinzi, item_xinzi));
                int pos_jzdz = gbi.GetMatchIndex(item_jzdz, t1);
                al_key.Add(new FlagItem(pos_jzdz, item_jzdz));
                int pos_zcode = gbi.GetMatchIndex(item_zcode, t1);
                al_key.Add(new FlagItem(pos_zcode, item_zcode));
                int pos_mobile = gbi.GetMatchIndex(item_mobile, t1);
                al_key.Add(new FlagItem(pos_mobile, item_mobile));
                int pos_jzdh = gbi.GetMatchIndex(item_jzdh, t1);
                al_key.Add(new FlagItem(pos_jzdh, item_jzdh));
                int pos_gr_zy = gbi.GetMatchIndex(item_gr_zy, t1);
                al_key.Add(new FlagItem(pos_gr_zy, item_gr_zy));
                int pos_gz_tel = gbi.GetMatchIndex(item_gz_tel, t1);
                al_key.Add(new FlagItem(pos_gz_tel, item_gz_tel));
                int pos_gz_yd = gbi.GetMatchIndex(item_gz_yd, t1);
                al_key.Add(new FlagItem(pos_gz_yd, item_gz_yd));
                int pos_zj = gbi.GetMatchIndex(item_zj, t1);
                al_key.Add(new FlagItem(pos_zj, item_zj));
                int pos_zj_num = gbi.GetMatchIndex(item_zj_num, t1);
                al_key.Add(new FlagItem(pos_zj_num, item_zj_num));
                int pos_hxxx = gbi.GetMatchIndex(item_hxxx, t1);
                al_key.Add(new FlagItem(pos_hxxx, item_hxxx));
                int pos_xueli = gbi.GetMatchIndex(item_xueli, t1);
                al_key.Add(new FlagItem(pos_xueli, item_xueli));
                int pos_jd_yd = gbi.GetMatchIndex(item_jd_yd, t1);
                al_key.Add(new FlagItem(pos_jd_yd, item_jd_yd));
                int pos_nl = gbi.GetMatchIndex(item_nl, t1);
                al_key.Add(new FlagItem(pos_nl, item_nl));

                int pos_xzlx = gbi.GetMatchIndex(item_xzlx, t1);
                al_key.Add(new FlagItem(pos_xzlx, item_xzlx));
                int pos_jyjb = gbi.GetMatchIndex(item_jyjb, t1);
                al_key.Add(new FlagItem(pos_jyjb, item_jyjb));
                int pos_qzlx = gbi.GetMatchIndex(item_qzlx, t1);
                al_key.Add(new FlagItem(pos_qzlx, item_qzlx));
                int pos_qzxz = gbi.GetMatchIndex(item_qzxz, t1);
                al_key.Add(new FlagItem(pos_qzxz, item_qzxz));
                int pos_qzdq = gbi.GetMatchIndex(item_qzdq, t1);
                al_key.Add(new FlagItem(pos_qzdq, item_qzdq));
                int pos_qzhy = gbi.GetMatchIndex(item_qzhy, t1);
                al_key.Add(new FlagItem(pos_qzhy, item_qzhy));
                int pos_qzzy = gbi.GetMatchIndex(item_qzzy, t1);
                al_key.Add(new FlagItem(pos_qzzy, item_qzzy));
                int pos_email = gbi.GetMatchIndex(item_email, t1);
                al_key.Add(new FlagItem(pos_email, item_email));
                int pos_tel = gbi.GetMatchIndex(item_tel, t1);
                al_key.Add(new FlagItem(pos_tel, item_tel));
                int pos_zywz = gbi.GetMatchIndex(item_zywz, t1);
                al_key.Add(new FlagItem(pos_zywz, item_zywz));
                int pos_rzsj = gbi.GetMatchIndex(item_rzsj, t1);
                al_key.Add(new FlagItem(pos_rzsj, item_rzsj));
                int pos_csrq = gbi.GetMatchIndex(item_csrq, t1);
                al_key.Add(new FlagItem(pos_csrq, item_csrq));
                int pos_xjszd = gbi.GetMatchIndex(item_xjszd, t1);
                al_key.Add(new FlagItem(pos_xjszd, item_xjszd));
                int pos_zy = gbi.GetMatchIndex(item_zy, t1);
                al_key.Add(new FlagItem(pos_zy, item_zy));
                int pos_csrq1 = gbi.GetMatchIndex(item_csrq1, t1);
                al_key.Add(new FlagItem(pos_csrq1, item_csrq1));
                int pos_whcd = gbi.GetMatchIndex(item_whcd, t1);
                al_key.Add(new FlagItem(pos_whcd, item_whcd));

                int pos_gzjy = -1; //首选：工作经验填写时间段，然后查找到它之前的“工作经验”为准
                if (gznx1 > 0)
                {
                    // LastIndexOf over the text before the first date range finds the closest
                    // preceding heading. Example: with 'workingexperience' at 300 and 1200 and the
                    // first range at 1250, the result is 1200. When the heading is not there, a -1
                    // entry is added and the search below adds a second entry; the -1 entry never
                    // acts as a boundary.
                    pos_gzjy = t1.Substring(0, gznx1).LastIndexOf(item_gzjy);
                    al_key.Add(new FlagItem(pos_gzjy, item_gzjy));
                }
                // Also reached when gznx1 is 0 or negative, that is, no date range at all or one
                // at the very start, and then GetMatchIndex decides the position.
                if (pos_gzjy == -1)
                {
                    pos_gzjy = gbi.GetMatchIndex(item_gzjy, t1);
                    al_key.Add(new FlagItem(pos_gzjy, item_gzjy));
                }

                int pos_xlzy = gbi.GetMatchIndex(item_xlzy, t1);
                al_key.Add(new FlagItem(pos_xlzy, item_xlzy));
                int pos_email2 = gbi.GetMatchIndex(item_email2, t1);
                al_key.Add(new FlagItem(pos_email2, item_email2));
                int pos_yj = gbi.GetMatchIndex(item_yj, t1);
                al_key.Add(new FlagItem(pos_yj, item_yj));
                int pos_zzmm = gbi.GetMatchIndex(item_zzmm, t1);
                al_key.Add(new FlagItem(pos_zzmm, item_zzmm));
                int pos_mz = gbi.GetMatchIndex(item_mz, t1);
                al_key.Add(new FlagItem(pos_mz, item_mz));
                int pos_hxyx = gbi.GetMatchIndex(item_hxyx, t1);
                al_key.Add(new FlagItem(pos_hxyx, item_hxyx));
                int pos_zwpjhs = gbi.GetMatchIndex(item_zwpjhs, t1);
                al_key.Add(new FlagItem(pos_zwpjhs, item_zwpjhs));
                int pos_jy_edu = gbi.GetMatchIndex(item_jy_edu, t1);
                al_key.Add(new FlagItem(pos_jy_edu, item_jy_edu));
                int pos_jy_edu1 = gbi.GetMatchIndex(item_jy_edu1, t1);
                al_key.Add(new FlagItem(pos_jy_edu1, item_jy_edu1));
                int pos_jy_lsf = gbi.GetMatchIndex(item_jy_lsf, t1);
                al_key.Add(new FlagItem(pos_jy_lsf, item_jy_lsf));
                int pos_yy = gbi.GetMatchIndex(item_yy, t1);
                al_key.Add(new FlagItem(pos_yy, item_yy));
                int pos_rzzt = gbi.GetMatchIndex(item_rzzt, t1);
                al_key.Add(new FlagItem(pos_rzzt, item_rzzt));
                int pos_hp = gbi.GetMatchIndex(item_hp, t1);
                al_key.Add(new FlagItem(pos_hp, item_hp));

                // Uses plain IndexOf here instead of GetMatchIndex; t1 is already lowercase, so
                // the extra ToLower leaves the result unchanged.
                int pos_jydq = t1.ToLower().IndexOf("email");
                al_key.Add(new FlagItem(pos_jydq, item_jydq));
                // The position of the Chinese 'it技能' is stored under the English label text
                // 'itskills'. The entry only serves as a boundary, so the label text matters
                // nowhere.
                int pos_ittj = t1.ToLower().IndexOf("it技能");
                al_key.Add(new FlagItem(pos_ittj, item_ittj));
                int pos_email3 = gbi.GetMatchIndex(item_email3, t1);
                al_key.Add(new FlagItem(pos_email3, item_email3));

                int pos_tctj = gbi.GetMatchIndex(item_tctj, t1);
                al_key.Add(new FlagItem(pos_tctj, item_tctj));
                int pos_csdz = gbi.GetMatchIndex(item_csdz, t1);
                al_key.Add(new FlagItem(pos_csdz, item_csdz));
                int pos_qzhy1 = gbi.GetMatchIndex(item_qzhy1, t1);
                al_key.Add(new FlagItem(pos_qzhy1, item_qzhy1));
                int pos_qzdq1 = gbi.GetMatchIndex(item_qzdq1, t1);
                al_key.Add(new FlagItem(pos_qzdq1, item_qzdq1));
                int pos_qzxz1 = gbi.GetMatchIndex(item_qzxz1, t1);
                al_key.Add(new FlagItem(pos_qzxz1, item_qzxz1));
                int pos_qznl = gbi.GetMatchIndex(item_qznl, t1);
                al_key.Add(new FlagItem(pos_qznl, item_qznl));
                int pos_qzxz2 = gbi.GetMatchIndex(item_qzxz2, t1);
                al_key.Add(new FlagItem(pos_qzxz2, item_qzxz2));
                int pos_ywjn = gbi.GetMatchIndex(item_ywjn, t1);
                al_key.Add(new FlagItem(pos_ywjn, item_ywjn));
                int pos_jsyj = gbi.GetMatchIndex(item_jsyj, t1);
                al_key.Add(new FlagItem(pos_jsyj, item_jsyj));

                int pos_workexperience = -1;
                if (gznx1 > 0)
                {
                    // Same rule as for the workingexperience heading: take the nearest
                    // 'workexperience' before the first date range. Without a range, or without a
                    // heading before it, the last occurrence in the whole text is used rather than
                    // the first.
                    pos_workexperience = t1.Substring(0, gznx1).LastIndexOf(item_workexperience);
                    al_key.Add(new FlagItem(pos_workexperience, item_workexperience));
                }
                if (pos_workexperience == -1)
                {
                    pos_workexperience = t1.LastIndexOf(item_workexperience);
                    al_key.Add(new FlagItem(pos_workexperience, item_workexperience));
                }


                int pos_csdd = gbi.GetMatchIndex(item_csdd, t1);
                al_key.Add(new FlagItem(pos_csdd, item_csdd));
                int pos_ssdh = gbi.GetMatchIndex(item_ssdh, t1);
                al_key.Add(new FlagItem(pos_ssdh, item_ssdh));
                int pos_hkszd1 = gbi.GetMatchIndex(item_hkszd1, t1);
                al_key.Add(new FlagItem(pos_hkszd1, item_hkszd1));
                int pos_qzgzqy = gbi.GetMatchIndex(item_qzgzqy, t1);
                al_key.Add(new FlagItem(pos_qzgzqy, item_qzgzqy));
                int pos_gsdw = gbi.GetMatchIndex(item_gsdw, t1);
                al_key.Add(new FlagItem(pos_gsdw, item_gsdw));
                int pos_gdpj = gbi.GetMatchIndex(item_gdpj, t1);
                al_key.Add(new FlagItem(pos_gdpj, item_gdpj));
                int pos_pxjy = gbi.GetMatchIndex(item_pxjy, t1);
                al_key.Add(new FlagItem(pos_pxjy, item_pxjy));
                int pos_xmjy = gbi.GetMatchIndex(item_xmjy, t1);
                al_key.Add(new FlagItem(pos_xmjy, item_xmjy));
                int pos_mz2 = gbi.GetMatchIndex(item_mz2, t1);
                al_key.Add(new FlagItem(pos_mz2, item_mz2));
                int pos_tel2 = gbi.GetMatchIndex(item_tel2, t1);
                al_key.Add(new FlagItem(pos_tel2, item_tel2));
                int pos_qzgzlx = gbi.GetMatchIndex(item_qzcsj, t1);
                al_key.Add(new FlagItem(pos_qzgzlx, item_qzcsj));
                int pos_jyjl = gbi.GetMatchIndex(item_jyjl, t1);
                al_key.Add(new FlagItem(pos_jyjl, item_jyjl));
                int pos_yyjn = gbi.GetMatchIndex(item_yyjn, t1);
                al_key.Add(new FlagItem(pos_yyjn, item_yyjn));
                int pos_rggh_zt = gbi.GetMatchIndex(v_rggz_zt, t1);
                al_key.Add(new FlagItem(pos_rggh_zt, v_rggz_zt));
                int pos_rggz_sj = gbi.GetMatchIndex(v_rggz_sj, t1);
                al_key.Add(new FlagItem(pos_rggz_sj, v_rggz_sj));
                int pos_marry = gbi.GetMatchIndex(v_marry, t1);
                al_key.Add(new FlagItem(pos_marry, v_marry));
                int pos_nianxin = gbi.GetMatchIndex(v_nx, t1);
                al_key.Add(new FlagItem(pos_nianxin, v_nx));
                int pos_jtzz = gbi.GetMatchIndex(v_jtzz, t1);
                al_key.Add(new FlagItem(pos_jtzz, v_jtzz));
                int pos_fjxx = gbi.GetMatchIndex(v_fjxx, t1);
                al_key.Add(new FlagItem(pos_fjxx, v_fjxx));
                int pos_hope_job = gbi.GetMatchIndex(v_hope_job, t1);
                al_key.Add(new FlagItem(pos_hope_job, v_hope_job));
                int pos_hope_salary = gbi.GetMatchIndex(v_hope_salary, t1);
                al_key.Add(new FlagItem(pos_hope_salary, v_hope_salary));
                int pos_gr_sex = gbi.GetMatchIndex(v_gr_sex, t1);
                al_key.Add(new FlagItem(pos_gr_sex, v_gr_sex));
                int pos_sg = gbi.GetMatchIndex(v_gr_sg, t1);
                al_key.Add(new FlagItem(pos_sg, v_gr_sg));

                int pos_gs_xz = gbi.GetMatchIndex(v_os_ggxz, t1);
                al_key.Add(new FlagItem(pos_gs_xz, v_os_ggxz));

                int pos_gz_xz = gbi.GetMatchIndex(v_gz_xz, t1);
                al_key.Add(new FlagItem(pos_gz_xz, v_gz_xz));

                //性别的处理
                string fxm = "male";
                string fsex = "female";
                // 'female' is tested before 'male' because 'female' contains 'male', so a text
                // saying female would otherwise also produce a hit for male. Only hits past
                // position 0 count.
                int pos_man = gbi.GetMatchIndex(fxm, t1);
                int pos_woman = gbi.GetMatchIndex(fsex, t1);
                string str_p_sex = "";

                if (pos_woman > 0)
                {
                    str_p_sex = fsex;
                    pos_sex = pos_woman - item_sex.Length;
                }
                else if (pos_man > 0)
                {
                    str_p_sex = fxm;
                    pos_sex = pos_man - item_sex.Length;
                }
                else if (gbi.GetMatchIndex("先生", getTxt) > 0)
                {
                    str_p_sex = "男";
                }
                else if (gbi.GetMatchIndex("小姐", getTxt) > 0)
                {
                    str_p_sex = "女";
                }

                //=======================================解析基本属性=================================
                //姓名
                string pusernamejob = "";
                string pbirthDay = "";
                Regex reg = null;
                Match mc = null;
                GroupCollection gc = null;
                // A name label found even at position 0 is read from the text; otherwise the name
                // comes from the HTML heading and Chinese patterns in the else branch.
                if (pos_username >= 0)
                {
                    // Boundary search used by every field below. last_pos starts at 1000000 and
                    // ends at the smallest label position after the name label, and last_key
                    // records which label that was. Example: name at 10 and gender at 25 give
                    // last_pos 25, so the slice is getTxt from 14 for 11 characters, with colons
                    // then removed.
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_username)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    // With no later label, last_pos stays 1000000 and this test fails for any text
                    // shorter than about a million characters, leaving the name empty. A slice
                    // that would still run past the end throws, and the catch turns that into a
                    // false return.
                    if (last_pos - pos_username - item_name.Length < getTxt.Length)
                    {
                        pusernamejob = getTxt.Substring(pos_username + item_name.Length, last_pos - pos_username - item_name.Length).Replace("：", "").Replace(":", "");
                    }

                    // A name over 100 characters is cut to its first 99.
                    if (pusernamejob.Length > 100 && last_key != "性别")
                    {
                        pusernamejob = pusernamejob.Substring(0, 99);
                    }
                    else if (last_key == "性别" && pusernamejob.Length > 100)
                    {
                        // In this branch the name is read from '姓名' followed by two or three Han
                        // characters and then 性别 with 男 or 女. Only the characters between the two
                        // labels are kept, and the name becomes empty when nothing matches.
                        reg = new Regex("姓名[：]{0,1}[\u4e00-\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        mc = reg.Match(getTxt);
                        gc = mc.Groups;
                        pusernamejob = gc[0].Value;
                        if (pusernamejob.Trim() != "")
                        {
                            pusernamejob = pusernamejob.Substring(0, pusernamejob.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }
                else
                {
                    //H1/H2 标签中的姓名
                    string name_h1 = "";
                    // No name label: look in the HTML for an H1 or H2 opening tag followed later
                    // by a SPAN tag, in upper or lower case. '.' does not cross a line break and
                    // '.*' is greedy, so the match runs to the last span on the same line as the
                    // heading.
                    reg = new Regex("<H1>.*<SPAN class=bas>|<H1>.*<SPAN|<h1>.*<span class=bas>|<h1>.*<span|<H2>.*<SPAN class=bas>|<H2>.*<SPAN|<h2>.*<span class=bas>|<h2>.*<span");
                    mc = reg.Match(sourceHtml);
                    gc = mc.Groups;
                    name_h1 = gc[0].Value;
                    if (name_h1.Trim() == "")   //解析无果就重新解析
                    {
                        // Second try: most alternatives no longer need '>' right after the tag
                        // name, so headings with attributes can match.
                        reg = new Regex("<H1.*<SPAN class=bas>|<H1.*<SPAN|<h1>.*<span class=bas>|<h1.*<span|<H2.*<SPAN class=bas>|<H2>.*<SPAN|<h2.*<span class=bas>|<h2.*<span");
                        mc = reg.Match(sourceHtml);
                        gc = mc.Groups;
                        name_h1 = gc[0].Value;

                        if (name_h1.Trim() == "")    //解析无果就重新解析
                        {
                            // Third try: a styled H1 tag and the rest of its line.
                            reg = new Regex("<H1 style=.*|<h1 style=.*");
                            mc = reg.Match(sourceHtml);
                            gc = mc.Groups;
                            name_h1 = gc[0].Value;

                        }
                    }
                    // The heading text goes through ClearHtml.parsehtml. Carriage returns are then
                    // removed and the text is uppercased before any leftover '<SPAN' is dropped,
                    // so a Latin-letter name ends up in upper case.
                    name_h1 = chtml.parsehtml(name_h1);
                    name_h1 = System.Text.RegularExpressions.Regex.Replace(name_h1, "\\r", "");
                    name_h1 = name_h1.ToUpper().Replace("<SPAN", "");
                    // More than 20 characters after trimming is not accepted as a name.
                    if (name_h1.Trim().Length > 20)
                    {
                        name_h1 = "";
                    }
                    // Plain-text fallbacks are tried in order. The first is two or three Han
                    // characters directly before '性别：' with a full-width colon and 男 or 女; the
                    // part before 性别 is kept.
                    if (name_h1.Length > 100 || name_h1.Trim() == "")
                    {
                        reg = new Regex(@"[\u4e00-\u9fa5]{2,3}性别：[男女]{1}");  //姓名 性别
                        mc = reg.Match(getTxt);
                        gc = mc.Groups;
                        name_h1 = gc[0].Value;
                        if (name_h1.Trim() != "")
                        {
                            name_h1 = name_h1.Substring(0, name_h1.IndexOf("性别："));
                        }
                    }
                    if (name_h1.Trim() == "")
                    {
                        // Next comes 'name(女,25岁)' with ASCII parentheses and comma and a
                        // two-digit age. The part before '(' is kept as the name.
                        reg = new Regex("[\u4e00-\u9fa5]{2,3}\\([男女]{1},[0-9]{2}岁\\)");   //姓名(女,25岁)
                        mc = reg.Match(getTxt);
                        gc = mc.Groups;
                        name_h1 = gc[0].Value;
                        if (name_h1.Trim() != "")
                        {
                            name_h1 = name_h1.Substring(0, name_h1.IndexOf("("));
                        }
                        else
                        {
                            // Same, but with an extra parenthesised part between the name and the
                            // gender-age group. The greedy '.*' may span several parentheses, but
                            // only the text before the first '(' is kept.
                            reg = new Regex("[\u4e00-\u9fa5]{2,3}\\(.*\\)\\([男女]{1},[0-9]{2}岁\\)"); //姓名(...)(男,26岁)
                            mc = reg.Match(getTxt);
                            gc = mc.Groups;
                            name_h1 = gc[0].Value;
                            if (name_h1.Trim() != "")
                            {
                                name_h1 = name_h1.Substring(0, name_h1.IndexOf("("));
                            }
                            else
                            {
                                // Last fallback uses full-width parentheses and no comma, as in
                                // 'name（男38岁）'.
                                reg = new Regex(@"[\u4e00-\u9fa5]{2,3}（[男女]{1}[0-9]{2}岁）"); //姓名（男38岁）
                                mc = reg.Match(getTxt);
                                gc = mc.Groups;
                                name_h1 = gc[0].Value;
                                if (name_h1.Trim() != "")
                                {
                                    name_h1 = name_h1.Substring(0, name_h1.IndexOf("（"));
                                }
                            }
                        }
                        if (pos_csrq < 0 && pos_csrq1 < 0 && pos_whcd < 0) //无出生日期时取年龄
                        {
                            // Two digits from 10 to 99 written before 岁.
                            reg = new Regex("[1-9]{1}[0-9]{1}岁");     //20岁
                            mc = reg.Match(getTxt);
                            gc = mc.Groups;
                            pbirthDay = gc[0].Value;
                        }
                    }


                    // Whatever the heading and pattern search leaves, possibly an empty string,
                    // becomes the name.
                    pusernamejob = name_h1;
                }

                string pnamePYDM = "";
                //居住地址
                string pjuzhuAdd = "";
                // Address sources in priority order are resident, residency, 家庭地址 and address, and
                // only the first one found past position 0 is read. 'resident' is a prefix of
                // 'residency', so this branch leaves the residency label out of the boundary
                // candidates.
                if (pos_rzzt > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_rzzt)
                        {
                            if (fi.Index < last_pos && fi.Value != item_dddz)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (last_pos - pos_rzzt - item_rzzt.Length < getTxt.Length)
                    {
                        pjuzhuAdd = getTxt.Substring(pos_rzzt + item_rzzt.Length, last_pos - pos_rzzt - item_rzzt.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pos_dddz > 0)
                {
                    // Reached only without 'resident' past position 0. The slice ends at the next
                    // label of any kind.
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_dddz)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (last_pos - pos_dddz - item_dddz.Length < getTxt.Length)
                    {
                        pjuzhuAdd = getTxt.Substring(pos_dddz + item_dddz.Length, last_pos - pos_dddz - item_dddz.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pos_jtzz > 0)
                {
                    // 家庭地址 is used only when neither English residence label was found.
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_jtzz)
                        {
                            if (fi.Index < last_pos && fi.Value != "地址")
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (last_pos - pos_jtzz - v_jtzz.Length < getTxt.Length)
                    {
                        pjuzhuAdd = getTxt.Substring(pos_jtzz + v_jtzz.Length, last_pos - pos_jtzz - v_jtzz.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pos_xjszd > 0)
                {
                    // Last address source is the bare 'address' label. Its position also matches
                    // the start of 'address:', which is searched separately as item_jzdz.
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_xjszd)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (last_pos - pos_xjszd - item_xjszd.Length < getTxt.Length)
                    {
                        pjuzhuAdd = getTxt.Substring(pos_xjszd + item_xjszd.Length, last_pos - pos_xjszd - item_xjszd.Length).Replace("：", "").Replace(":", "");
                    }
                }

                //出生日期  
                if (pos_csrq > 0)
                {
                    // Birth-date sources in order are dateofbirth, birthdate, dateofborn and
                    // yearofbirth, then GetBaseInfo.getBirthForFoxmail. The first label found past
                    // position 0 decides which source is used.
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_csrq)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > last_pos - pos_csrq - item_csrq.Length)
                    {
                        // A gap longer than 12 characters to the next label takes only the 10
                        // characters after the label, enough for a date like 1990-05-12. Example:
                        // dateofbirth at 100 (length 11) and next label at 140 give a gap of 29,
                        // so getTxt from 111 for 10 characters is taken, then colons are removed.
                        if (last_pos - pos_csrq - item_csrq.Length > 12)
                        {
                            pbirthDay = getTxt.Substring(pos_csrq + item_csrq.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            pbirthDay = getTxt.Substring(pos_csrq + item_csrq.Length, last_pos - pos_csrq - item_csrq.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if(pos_csrq1 > 0)
                {
                    // Same 12/10 rule for the 'birthdate' label, used only when 'dateofbirth' is
                    // absent.
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_csrq1)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > last_pos - pos_csrq1 - item_csrq1.Length)
                    {
                        if (last_pos - pos_csrq1 - item_csrq1.Length > 12)
                        {
                            pbirthDay = getTxt.Substring(pos_csrq1 + item_csrq1.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            pbirthDay = getTxt.Substring(pos_csrq1 + item_csrq1.Length, last_pos - pos_csrq1 - item_csrq1.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (pos_whcd > 0)
                {
                    // Same 12/10 rule for 'dateofborn'.
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_whcd)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > last_pos - pos_whcd - item_whcd.Length)
                    {
                        if (last_pos - pos_whcd - item_whcd.Length > 12)
                        {
                            pbirthDay = getTxt.Substring(pos_whcd + item_whcd.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            pbirthDay = getTxt.Substring(pos_whcd + item_whcd.Length, last_pos - pos_whcd - item_whcd.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (pos_nl > 0)
                {
                    // 年龄 with an optional colon and two digits. The last two characters, the age,
                    // are kept, so '年龄：28' gives '28'.
                    reg = new Regex("年龄[：:]{0,1}[0-9]{2}");
                    mc = reg.Match(getTxt);
                    gc = mc.Groups;
                    pbirthDay = gc[0].Value;
                    if (pbirthDay.Trim() != "")
                    {
                        pbirthDay = pbirthDay.Substring(pbirthDay.Length - 2, 2);
                    }
                    else
                    {
                        // Without a 年龄 match the whole slice after yearofbirth is used, with no
                        // 10-character cap.
                        int last_pos = 1000000;
                        string last_key = "";
                        foreach (FlagItem fi in al_key)
                        {
                            if (fi.Index > pos_nl)
                            {
                                if (fi.Index < last_pos)
                                {
                                    last_pos = fi.Index;
                                    last_key = fi.Value;
                                }
                            }
                        }
                        if (getTxt.Length > last_pos - pos_nl - item_nl.Length)
                        {
                            pbirthDay = getTxt.Substring(pos_nl + item_nl.Length, last_pos - pos_nl - item_nl.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else
                {
                    //解析出生日期
                    pbirthDay = gbi.getBirthForFoxmail(getTxt).ToString();
                }

                //婚姻状态
                string unmarry = "未婚";
                // 未婚 is checked before 已婚, and a word at position 0 is ignored. With neither word,
                // PA0105 ends empty.
                string marry = "已婚";
                string marry_tmp = "";
                if (getTxt.IndexOf(unmarry) > 0)
                {
                    marry_tmp = unmarry;
                }
                else if (getTxt.IndexOf(marry) > 0)
                {
                    marry_tmp = marry;
                }

                //电子邮件
                string pemail = gbi.getEmail(getTxt).ToString();
                if (pemail != "")
                {
                    pemail = pemail.ToLower();
                    if (pemail.IndexOf("email") >= 0)
                    {
                        int tmp_pos = pemail.IndexOf("email");
                        pemail = pemail.Substring(tmp_pos + 4, pemail.Length - tmp_pos - 4);
                    }
                    else if (pemail.IndexOf("e-mail") >= 0)
                    {
                        int tmp_pos = pemail.IndexOf("e-mail");
                        pemail = pemail.Substring(tmp_pos + 5, pemail.Length - tmp_pos - 5);
                    }
                }
                // An address longer than 80 characters is discarded.
                if (pemail.Length > 80)
                {
                    pemail = "";
                }
                string pnianxianJob = "";
                // Years of experience: the regex helper first, then the phrase list, then a slice
                // after an experience label.
                pnianxianJob = GetnianxianJob(getTxt);
                if (pnianxianJob == "")
                {
                    // The phrases are tried in this order and the first one found past position 0
                    // wins. Phrases come ahead of their own prefixes: '一年以上' and '一年半' ahead of
                    // '一年', '三年半' ahead of '三年'. The matched phrase itself becomes the value.
                    string s1 = "在读学生";
                    string s2 = "应届毕业生";
                    string s3 = "一年以上";
                    string s4 = "二年以上";
                    string s5 = "三年以上";
                    string s6 = "五年以上";
                    string s7 = "八年以上";
                    string s8 = "十年以上";
                    string s9 = "一年半";
                    string s10 = "一年";
                    string s11 = "二年半";
                    string s12 = "二年";
                    string s13 = "三年半";
                    string s14 = "三年";
                    string s15 = "四年半";
                    string s16 = "四年";
                    string s17 = "五年半";
                    string s18 = "五年";
                    string s19 = "半年";
                    string s20 = "1年工作经验";
                    string s21 = "2年工作经验";
                    string s22 = "3年工作经验";
                    string s23 = "4年工作经验";
                    string s24 = "5年工作经验";
                    string s25 = "6年工作经验";
                    string s26 = "7年工作经验";
                    string s27 = "8年工作经验";
                    string s28 = "9年工作经验";
                    string s29 = "10年工作经验";
                    string[] strs = new string[] { s1, s2, s3, s4, s5, s6, s7, s8, s9, s10, s11, s12, s13, s14, s15, s16, s17, s18, s19, s20, s21, s22, s23, s24, s25, s26, s27, s28, s29 };
                    foreach (string str in strs)
                    {
                        if (gbi.GetMatchIndex(str.ToString(), getTxt) > 0)
                        {
                            pnianxianJob = str.Trim().ToString();
                            break;
                        }
                    }
                }
                if (pnianxianJob.Trim() == "")
                {
                    pnianxianJob = "";
                    // Slice after the first 'workexperience' label, ending at the next label.
                    if (pos_worksql > 0)
                    {

                        int last_pos = 1000000;
                        string last_key = "";
                        foreach (FlagItem fi in al_key)
                        {
                            if (fi.Index > pos_worksql)
                            {
                                if (fi.Index < last_pos)
                                {
                                    last_pos = fi.Index;
                                    last_key = fi.Value;
                                }
                            }
                        }
                        if (getTxt.Length > last_pos - pos_worksql - item_worksql.Length)
                        {
                            pnianxianJob = getTxt.Substring(pos_worksql + item_worksql.Length, last_pos - pos_worksql - item_worksql.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (pos_gzjy > 0 && pos_zwpjhs > pos_gzjy)
                    {
                        int last_pos = 1000000;
                        string last_key = "";
                        foreach (FlagItem fi in al_key)
                        {
                            if (fi.Index > pos_gzjy)
                            {
                                if (fi.Index < last_pos)
                                {
                                    last_pos = fi.Index;
                                    last_key = fi.Value;
                                }
                            }
                        }
                        if (getTxt.Length > last_pos - pos_gzjy - item_gzjy.Length)
                        {
                            pnianxianJob = getTxt.Substring(pos_gzjy + item_gzjy.Length, last_pos - pos_gzjy - item_gzjy.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    // A slice longer than 15 characters is discarded as not being a year count.
                    if (pnianxianJob.Length > 15)
                    {
                        pnianxianJob = "";
                    }
                }
                string pnianxinJob = "人民币";
                string pbizhongJob = "港币";
                string pbizhongJob1 = "美元";
                string pbizhongJob2 = "日元";
                string pbizhongJob3 = "欧元";
                string pbizhongJob4 = "其他";
                // Default of two apostrophe characters. It stays that way when the salary label is
                // found but the slice is skipped.
                string pnianxinJoblocal = "''";
                string pbizhongJoblocal = "''";
                if (pos_xinzi > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_xinzi)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    // Slice after 'currentsalary', ending at the next label.
                    if (getTxt.Length > last_pos - pos_xinzi - item_xinzi.Length)
                    {
                        pnianxinJoblocal = getTxt.Substring(pos_xinzi + item_xinzi.Length, last_pos - pos_xinzi - item_xinzi.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    pnianxinJoblocal = "";
                    pbizhongJoblocal = "";
                }
                string pusernamejobs = "";
                string phomephone51job = "";
                string pworkphone51job = "";
                // The mobile slice fills the main phone.
                if (pos_mobile > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_mobile)
                        {
                            if (fi.Index < last_pos && fi.Value != "电话")
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (last_pos - pos_mobile - item_mobile.Length < getTxt.Length)
                    {
                        pusernamejobs = getTxt.Substring(pos_mobile + item_mobile.Length, last_pos - pos_mobile - item_mobile.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (pos_jzdh > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        // Only labels starting at or after the end of 'hometel' can end this
                        // slice. This keeps out a label found inside it, for example 'tel:' inside
                        // 'hometel:' at hometel's position plus 4, which would give a negative
                        // length.
                        if (fi.Index >= pos_jzdh + item_jzdh.Length)
                        {
                            if (fi.Index < last_pos && fi.Value != "电话")
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > last_pos - pos_jzdh - item_jzdh.Length)
                    {
                        phomephone51job = getTxt.Substring(pos_jzdh + item_jzdh.Length, last_pos - pos_jzdh - item_jzdh.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // The work phone is up to 16 characters after the label (fewer when the text ends
                // sooner), trimmed afterwards.
                if (pos_gz_tel > 0)
                {
                    pworkphone51job = getTxt.Substring(pos_gz_tel + item_gz_tel.Length, Math.Min(16, getTxt.Length - pos_gz_tel - item_gz_tel.Length)).Trim().Replace("：", "").Replace(":", "");
                }
                else
                {
                    pworkphone51job = "";
                }
                // The -1 tests mean these fallbacks run only when all three labels are absent, not
                // when one sits at position 0.
                if (pos_mobile == -1 && pos_jzdh == -1 && pos_gz_tel == -1)
                {
                    if (pos_jd_yd > 0)
                    {
                        int last_pos = 1000000;
                        string last_key = "";
                        foreach (FlagItem fi in al_key)
                        {
                            // 'telephone' is skipped as a boundary here. With no later label, or a
                            // gap longer than the text, a fixed 11 characters after 'cellphone'
                            // are taken.
                            if (fi.Index > pos_jd_yd && fi.Value != item_tel)
                            {
                                if (fi.Index < last_pos)
                                {
                                    last_pos = fi.Index;
                                    last_key = fi.Value;
                                }
                            }

                        }
                        if (last_pos == 1000000 || last_pos - pos_jd_yd - item_jd_yd.Length > getTxt.Length)
                        {
                            pusernamejobs = getTxt.Substring(pos_jd_yd + item_jd_yd.Length, 11).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            pusernamejobs = getTxt.Substring(pos_jd_yd + item_jd_yd.Length, last_pos - pos_jd_yd - item_jd_yd.Length).Replace("：", "").Replace(":", "");

                        }
                    }
                    else if (pos_hp > 0)
                    {
                        int last_pos = 1000000;
                        string last_key = "";
                        foreach (FlagItem fi in al_key)
                        {
                            if (fi.Index > pos_hp)
                            {
                                if (fi.Index < last_pos)
                                {
                                    last_pos = fi.Index;
                                    last_key = fi.Value;
                                }
                            }

                        }
                        // Unlike the other fallbacks, 'hp:' gives an empty phone when no later
                        // label exists.
                        if (last_pos == 1000000 || last_pos - pos_hp - item_hp.Length > getTxt.Length)
                        {
                            pusernamejobs = "";
                        }
                        else
                        {
                            pusernamejobs = getTxt.Substring(pos_hp + item_hp.Length, last_pos - pos_hp - item_hp.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (pos_tel > 0)
                    {
                        int last_pos = 1000000;
                        string last_key = "";
                        foreach (FlagItem fi in al_key)
                        {
                            if (fi.Index > pos_tel)
                            {
                                if (fi.Index < last_pos)
                                {
                                    last_pos = fi.Index;
                                    last_key = fi.Value;
                                }
                            }

                        }
                        // Same fixed 11-character rule as for cellphone when no later label
                        // follows 'telephone'.
                        if (last_pos == 1000000 || last_pos - pos_tel - item_tel.Length > getTxt.Length)
                        {
                            pusernamejobs = getTxt.Substring(pos_tel + item_tel.Length, 11).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            pusernamejobs = getTxt.Substring(pos_tel + item_tel.Length, last_pos - pos_tel - item_tel.Length).Replace("：", "").Replace(":", "");

                        }
                    }
                }
                // Each match removes at most one character above 0xFF and an optional following
                // ASCII letter. Because either part may be empty, every non-Latin-1 character and
                // every ASCII letter is removed. Example: '138-1234 (Home)' becomes '138-1234 ()'.
                pusernamejobs = System.Text.RegularExpressions.Regex.Replace(pusernamejobs, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                // A result over 20 characters is cut to its first 18.
                if (pusernamejobs.Length > 20)
                {
                    pusernamejobs = pusernamejobs.Substring(0, 18);
                }
                string phukouAdd = "";
                // Hukou sources in order are 户口所在地, hukou, 原籍, origin and 出生地. The Chinese full
                // label is preferred over the English one.
                if (pos_hkszd1 > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_hkszd1)
                        {
                            if (fi.Index < last_pos && fi.Value != "户口")
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > last_pos - pos_hkszd1 - item_hkszd1.Length)
                    {
                        phukouAdd = getTxt.Substring(pos_hkszd1 + item_hkszd1.Length, last_pos - pos_hkszd1 - item_hkszd1.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pos_hkszd > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_hkszd)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > last_pos - pos_hkszd - item_hkszd.Length)
                    {
                        phukouAdd = getTxt.Substring(pos_hkszd + item_hkszd.Length, last_pos - pos_hkszd - item_hkszd.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pos_yj > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_yj)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > last_pos - pos_yj - item_yj.Length)
                    {
                        phukouAdd = getTxt.Substring(pos_yj + item_yj.Length, last_pos - pos_yj - item_yj.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pos_csdz > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_csdz)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > last_pos - pos_csdz - item_csdz.Length)
                    {
                        if (last_pos - pos_csdz - item_csdz.Length > 20)
                        {
                            // For 'origin', a gap longer than 20 characters takes just 3
                            // characters after the label.
                            phukouAdd = getTxt.Substring(pos_csdz + item_csdz.Length, 3).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            phukouAdd = getTxt.Substring(pos_csdz + item_csdz.Length, last_pos - pos_csdz - item_csdz.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (pos_csdd > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_csdd)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > last_pos - pos_csdd - item_csdd.Length)
                    {
                        phukouAdd = getTxt.Substring(pos_csdd + item_csdd.Length, last_pos - pos_csdd - item_csdd.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // Any result over 20 characters is cut to its first two characters.
                if (phukouAdd.Length > 20)
                {
                    phukouAdd = phukouAdd.Substring(0, 2);
                }
                string pxueli = "";
                pxueli = gbi.getXueLiWgx2ForEnglish(getTxt);
                // The label slices are used only when the helper returns 未填写 or an empty string.
                if (pxueli == "未填写" || pxueli == "")
                {
                    if (pos_xueli > 0)
                    {

                        int last_pos = 1000000;
                        string last_key = "";
                        foreach (FlagItem fi in al_key)
                        {
                            if (fi.Index > pos_xueli)
                            {
                                if (fi.Index < last_pos)
                                {
                                    last_pos = fi.Index;
                                    last_key = fi.Value;
                                }
                            }
                        }
                        // A slice after 学历 is accepted only when it is shorter than 20 characters.
                        if (last_pos - pos_xueli - item_xueli.Length < getTxt.Length && last_pos - pos_xueli - item_xueli.Length < 20)
                        {
                            pxueli = getTxt.Substring(pos_xueli + item_xueli.Length, last_pos - pos_xueli - item_xueli.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (pos_xlzy > 0)
                    {
                        int last_pos = 1000000;
                        string last_key = "";
                        foreach (FlagItem fi in al_key)
                        {
                            if (fi.Index > pos_xlzy)
                            {
                                // 专业 is excluded as a boundary because it appears inside the
                                // 学历以及专业 label itself, four characters in. A position found there
                                // would end the slice inside its own label.
                                if (fi.Index < last_pos && fi.Value != item_zy)
                                {
                                    last_pos = fi.Index;
                                    last_key = fi.Value;
                                }
                            }
                        }
                        if (getTxt.Length > last_pos - pos_xlzy - item_xlzy.Length && last_pos - pos_xlzy - item_xlzy.Length < 20)
                        {
                            pxueli = getTxt.Substring(pos_xlzy + item_xlzy.Length, last_pos - pos_xlzy - item_xlzy.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }

                //工作性质：全职、兼职
                string trur = "全职";
                // The first of these found past position 0 becomes PjobXingzhi.
                string trur1 = "兼职";
                string trur2 = "全/兼职";
                string p_gzxz = "";
                string[] strs1 = new string[] { trur, trur1, trur2 };
                foreach (string str in strs1)
                {
                    if (gbi.GetMatchIndex(str.ToString(), getTxt) > 0)
                    {
                        p_gzxz = str.ToString();
                        break;
                    }
                }

                // When 'desiredposition' is missing, '寻求职位' is searched in getTxt. It is not added
                // to al_key, and item_qznl is reassigned so the later slice skips this
                // four-character label rather than the English one.
                if (pos_qznl < 0)
                {
                    item_qznl = "寻求职位";
                    pos_qznl = gbi.GetMatchIndex(item_qznl, getTxt);
                }

                string pqiwangWorkAddress = "";
                string pqiwangWorkJob = "";
                string pqiwangZhineng = "";
                string pqiwangGZ = "";
                // Desired industry: 希望行业 first, then 期望从事行业.
                if (pos_qzhy1 > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_qzhy1)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > last_pos - pos_qzhy1 - item_qzhy1.Length)
                    {
                        pqiwangWorkJob = getTxt.Substring(pos_qzhy1 + item_qzhy1.Length, last_pos - pos_qzhy1 - item_qzhy1.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pos_hope_job > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_hope_job)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > last_pos - pos_hope_job - v_hope_job.Length)
                    {
                        pqiwangWorkJob = getTxt.Substring(pos_hope_job + v_hope_job.Length, last_pos - pos_hope_job - v_hope_job.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Desired location from 'desiredlocation'; 'placeobjective' and 期望工作地区 are used
                // further down only when this label is missing.
                if (pos_qzdq1 > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_qzdq1)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > last_pos - pos_qzdq1 - item_qzdq1.Length)
                    {
                        pqiwangWorkAddress = getTxt.Substring(pos_qzdq1 + item_qzdq1.Length, last_pos - pos_qzdq1 - item_qzdq1.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Desired salary from 'desiredsalary', else from 期望年薪.
                if (pos_qzxz1 > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_qzxz1)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > last_pos - pos_qzxz1 - item_qzxz1.Length)
                    {
                        pqiwangGZ = getTxt.Substring(pos_qzxz1 + item_qzxz1.Length, last_pos - pos_qzxz1 - item_qzxz1.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pos_nianxin > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_nianxin)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > last_pos - pos_nianxin - v_nx.Length)
                    {
                        // The 期望年薪 slice gets 年薪 appended, so '20万' becomes '20万年薪'.
                        pqiwangGZ = getTxt.Substring(pos_nianxin + v_nx.Length, last_pos - pos_nianxin - v_nx.Length).Replace("：", "").Replace(":", "") + "年薪";
                    }
                }
                if (pos_qznl > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_qznl)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (last_pos - pos_qznl - item_qznl.Length < getTxt.Length)
                    {
                        // A position slice longer than 100 characters is replaced by the first 99
                        // characters after the label.
                        if (last_pos - pos_qznl - item_qznl.Length > 100)
                        {
                            pqiwangZhineng = getTxt.Substring(pos_qznl + item_qznl.Length, 99).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            pqiwangZhineng = getTxt.Substring(pos_qznl + item_qznl.Length, last_pos - pos_qznl - item_qznl.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // When 希望行业 is missing, 'industryobjective' overwrites any value taken from 期望从事行业
                // above.
                if (pos_qzhy1 < 0 && pos_qzhy > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_qzhy)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (getTxt.Length > last_pos - pos_qzhy - item_qzhy.Length)
                    {
                        pqiwangWorkJob = getTxt.Substring(pos_qzhy + item_qzhy.Length, last_pos - pos_qzhy - item_qzhy.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Location fallbacks: placeobjective, then 期望工作地区.
                if (pos_qzdq1 < 0)
                {
                    if (pos_qzdq > 0)
                    {
                        int last_pos = 1000000;
                        string last_key = "";
                        foreach (FlagItem fi in al_key)
                        {
                            if (fi.Index > pos_qzdq)
                            {
                                if (fi.Index < last_pos)
                                {
                                    last_pos = fi.Index;
                                    last_key = fi.Value;
                                }
                            }
                        }
                        if (getTxt.Length > last_pos - pos_qzdq - item_qzdq.Length)
                        {
                            pqiwangWorkAddress = getTxt.Substring(pos_qzdq + item_qzdq.Length, last_pos - pos_qzdq - item_qzdq.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (pos_qzgzqy > 0)
                    {
                        int last_pos = 1000000;
                        string last_key = "";
                        foreach (FlagItem fi in al_key)
                        {
                            if (fi.Index > pos_qzgzqy)
                            {
                                if (fi.Index < last_pos)
                                {
                                    last_pos = fi.Index;
                                    last_key = fi.Value;
                                }
                            }
                        }
                        if (last_pos - pos_qzgzqy - item_qzgzqy.Length < getTxt.Length)
                        {
                            pqiwangWorkAddress = getTxt.Substring(pos_qzgzqy + item_qzgzqy.Length, last_pos - pos_qzgzqy - item_qzgzqy.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // Salary fallbacks when desiredsalary is missing: wageobjective, 期望薪金, then 期望月薪.
                // Any of them overwrites a 期望年薪 value set above.
                if (pos_qzxz1 < 0)
                {
                    if (pos_qzxz > 0)
                    {
                        int last_pos = 1000000;
                        string last_key = "";
                        foreach (FlagItem fi in al_key)
                        {
                            if (fi.Index > pos_qzxz)
                            {
                                if (fi.Index < last_pos)
                                {
                                    last_pos = fi.Index;
                                    last_key = fi.Value;
                                }
                            }
                        }
                        if (getTxt.Length > last_pos - pos_qzxz - item_qzxz.Length)
                        {
                            pqiwangGZ = getTxt.Substring(pos_qzxz + item_qzxz.Length, last_pos - pos_qzxz - item_qzxz.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (pos_qzxz2 > 0)
                    {
                        int last_pos = 1000000;
                        string last_key = "";
                        foreach (FlagItem fi in al_key)
                        {
                            if (fi.Index > pos_qzxz2)
                            {
                                if (fi.Index < last_pos)
                                {
                                    last_pos = fi.Index;
                                    last_key = fi.Value;
                                }
                            }
                        }
                        if (getTxt.Length > last_pos - pos_qzxz2 - item_qzxz2.Length)
                        {
                            pqiwangGZ = getTxt.Substring(pos_qzxz2 + item_qzxz2.Length, last_pos - pos_qzxz2 - item_qzxz2.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (pos_hope_salary > 0)
                    {
                        int last_pos = 1000000;
                        string last_key = "";
                        foreach (FlagItem fi in al_key)
                        {
                            if (fi.Index > pos_hope_salary)
                            {
                                if (fi.Index < last_pos)
                                {
                                    last_pos = fi.Index;
                                    last_key = fi.Value;
                                }
                            }
                        }
                        if (getTxt.Length > last_pos - pos_hope_salary - v_hope_salary.Length)
                        {
                            pqiwangGZ = getTxt.Substring(pos_hope_salary + v_hope_salary.Length, last_pos - pos_hope_salary - v_hope_salary.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // Position fallbacks run only when neither desiredposition nor 寻求职位 was found:
                // positionobjective, then 期望从事职业.
                if (pos_qznl < 0)
                {
                    if (pos_qzlx > 0)
                    {
                        int last_pos = 1000000;
                        string last_key = "";
                        foreach (FlagItem fi in al_key)
                        {
                            if (fi.Index > pos_qzlx)
                            {
                                if (fi.Index < last_pos)
                                {
                                    last_pos = fi.Index;
                                    last_key = fi.Value;
                                }
                            }
                        }
                        if (getTxt.Length > last_pos - pos_qzlx - item_qzlx.Length)
                        {
                            pqiwangZhineng = getTxt.Substring(pos_qzlx + item_qzlx.Length, last_pos - pos_qzlx - item_qzlx.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (pos_qzgzlx > 0)
                    {
                        int last_pos = 1000000;
                        string last_key = "";
                        foreach (FlagItem fi in al_key)
                        {
                            if (fi.Index > pos_qzgzlx)
                            {
                                if (fi.Index < last_pos)
                                {
                                    last_pos = fi.Index;
                                    last_key = fi.Value;
                                }
                            }
                        }
                        if (getTxt.Length > last_pos - pos_qzgzlx - item_qzcsj.Length)
                        {
                            pqiwangZhineng = getTxt.Substring(pos_qzgzlx + item_qzcsj.Length, last_pos - pos_qzgzlx - item_qzcsj.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                //==================================================基本属性结束====================================================
                string pf1 = "";
                string pf2 = "";
                string pf3 = "";
                // 'educational' is tried before 'education', since the shorter label also matches
                // the start of the longer one.
                if (pos_jy_edu1 > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_jy_edu1)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (last_pos - pos_jy_edu1 - item_jy_edu1.Length < getTxt.Length)
                    {
                        pf1 = getTxt.Substring(pos_jy_edu1 + item_jy_edu1.Length, last_pos - pos_jy_edu1 - item_jy_edu1.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pos_jy_edu > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_jy_edu)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (last_pos - pos_jy_edu - item_jy_edu.Length < getTxt.Length)
                    {
                        pf1 = getTxt.Substring(pos_jy_edu + item_jy_edu.Length, last_pos - pos_jy_edu - item_jy_edu.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pos_jyjl > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_jyjl)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (last_pos - pos_jyjl - item_jyjl.Length < getTxt.Length)
                    {
                        pf1 = getTxt.Substring(pos_jyjl + item_jyjl.Length, last_pos - pos_jyjl - item_jyjl.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // pos_workexperience is the heading picked relative to the first date range above,
                // so this section starts at the heading nearest before the dated entries.
                if (pos_workexperience > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_workexperience)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (last_pos - pos_workexperience - item_workexperience.Length < getTxt.Length)
                    {
                        pf2 = getTxt.Substring(pos_workexperience + item_workexperience.Length, last_pos - pos_workexperience - item_workexperience.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pos_gzjy > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_gzjy)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (last_pos - pos_gzjy - item_gzjy.Length < getTxt.Length)
                    {
                        pf2 = getTxt.Substring(pos_gzjy + item_gzjy.Length, last_pos - pos_gzjy - item_gzjy.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Language section from 'languages', else from 'languageskills'.
                if (pos_yy > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_yy)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (last_pos - pos_yy - item_yy.Length < getTxt.Length)
                    {
                        pf3 = getTxt.Substring(pos_yy + item_yy.Length, last_pos - pos_yy - item_yy.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pos_yyjn > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_yyjn)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (last_pos - pos_yyjn - item_yyjn.Length < getTxt.Length)
                    {
                        pf3 = getTxt.Substring(pos_yyjn + item_yyjn.Length, last_pos - pos_yyjn - item_yyjn.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // PA0206 is written straight to the public field here. So it is set even if a
                // later step throws and the method returns false.
                if (pos_rggh_zt > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_rggh_zt)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (last_pos - pos_rggh_zt - v_rggz_zt.Length < getTxt.Length)
                    {
                        PA0206 = getTxt.Substring(pos_rggh_zt + v_rggz_zt.Length, last_pos - pos_rggh_zt - v_rggz_zt.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pos_rggz_sj > 0)
                {
                    int last_pos = 1000000;
                    string last_key = "";
                    foreach (FlagItem fi in al_key)
                    {
                        if (fi.Index > pos_rggz_sj)
                        {
                            if (fi.Index < last_pos)
                            {
                                last_pos = fi.Index;
                                last_key = fi.Value;
                            }
                        }
                    }
                    if (last_pos - pos_rggz_sj - v_rggz_sj.Length < getTxt.Length)
                    {
                        // The 到岗时间 value is stored with that label and a space in front, so
                        // readers can tell it apart from a 目前状况 value.
                        PA0206 = "到岗时间 " + getTxt.Substring(pos_rggz_sj + v_rggz_sj.Length, last_pos - pos_rggz_sj - v_rggz_sj.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // When mobile, cellphone, telephone and 宿舍电话 are all absent, getPhone's result
                // replaces the phone. This includes a value taken from hometel or 'hp:', and it
                // skips the letter stripping and the 18-character cut above.
                if (pos_mobile < 0 && pos_jd_yd < 0 && pos_tel < 0 && pos_ssdh < 0)
                {
                    pusernamejobs = gbi.getPhone(getTxt);
                }

                // Turns the em dash and right single quote HTML entities left in the text back
                // into characters. "&Oslash;" becomes a space.
                PF1 = pf1.Replace("&#8212;", "—").Replace("&Oslash;", " ").Replace("&#8217;", "’");
                PF2 = pf2.Replace("&#8212;", "—").Replace("&Oslash;", " ").Replace("&#8217;", "’");
                // PF3 is copied as is, without the entity replacement applied to PF1 and PF2.
                PF3 = pf3;

                // The public fields are written only here, after every step has succeeded. An
                // exception earlier leaves them at their previous values, apart from PA0206.
                Pusernamejob = pusernamejob;
                PjobuseSex = str_p_sex;
                PbirthDay = pbirthDay;
                PjuzhuAdd = pjuzhuAdd;
                PnianxinJob = pnianxinJoblocal;
                PbizhongJob = pbizhongJoblocal;
                Pemail = pemail;
                Phomephone51job = phomephone51job;
                Pworkphone51job = pworkphone51job;
                Pphone51job = pusernamejobs;
                PnianxianJob = pnianxianJob;
                PhukouAdd = phukouAdd;
                PnamePYDM = pnamePYDM;
                Pxueli = pxueli;
                PjobXingzhi = p_gzxz;
                PqiwangWorkAddress = pqiwangWorkAddress;
                PqiwangWorkJob = pqiwangWorkJob;
                PqiwangZhineng = pqiwangZhineng;
                PqiwangGZ = pqiwangGZ;
                PA0105 = marry_tmp;
                return true;
            }
            catch (Exception)
            {
                // Any exception, such as an out-of-range Substring, ends parsing with false and no
                // further fields are written.
                return false;
            }
        }
    }
}
