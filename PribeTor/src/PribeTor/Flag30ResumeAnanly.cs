/*
 * Turns the text of one résumé into a ZPResumeInfo row. Each public overload records where known
 * Chinese field labels occur as FlagItem entries in an ArrayList, reads each field as the text
 * between its label and the next label found, and falls back to regular expressions and
 * GetBaseInfo helpers when a label is missing. Before writing, it looks for an active row with the
 * same email, phone, name with gender and birth, or subject; a hit sets SameResume and
 * SameResumeID and returns true. Otherwise it inserts the row, takes the new ID from the same
 * batch, then updates that row with work-history fields and copies the full text into
 * ZPResumeInfo_3.
 */
using System;
using System.Linq;
using System.Collections;
using System.Data.SqlClient;
using LsDataAccess;
namespace PribeTor
{
    /// <summary>
    /// An instance carries the result of the duplicate check in its two public fields. The parse
    /// methods keep every other value in locals, so SameResume and SameResumeID are the only state
    /// that survives from one call on the same instance to the next.
    /// </summary>
    public class Flag30ResumeAnanly
    {
        /// <summary>
        /// Set to true just before a parse method returns true because an active ZPResumeInfo row
        /// already matches the résumé. Nothing in this class sets it back to false. After one call
        /// finds a duplicate, a later call on the same instance still reads true even if that later
        /// call inserted a new row, so a new instance per résumé keeps the flag tied to a single
        /// call.
        /// </summary>
        public Boolean SameResume = false;
        /// <summary>
        /// ID of the matching row, read with int.Parse from the scalar that the duplicate query
        /// returned. It stays 0 until a duplicate is found and, like SameResume, keeps its last
        /// value across calls.
        /// </summary>
        public int SameResumeID = 0;

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal. Null becomes an empty string and every
        /// single quote is doubled, so a'b becomes a''b. The parse methods build their statements
        /// by concatenation, and this is the escaping used for most of the concatenated values.
        /// </summary>
        private string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// //取得工作年限
        /// </summary>
        /// <param name="getTxt"></param>
        /// <returns></returns>
        private string GetnianxianJob(string getTxt)
        {
            ClearHtml cl = new ClearHtml();

            string strret = "";
            // Reads a work-experience phrase in three stages and returns the first non-empty hit.
            // The first pattern needs one or two Arabic digits or Chinese numerals directly before
            // 年工作经验, so 3年工作经验 and 十年工作经验 both match, and the whole match is returned with its
            // suffix.
            string pattern = "[一二三四五六七八九十0-9]{1,2}年工作经验";
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(pattern);
            // A failed Match still gives a Groups[0] whose Value is an empty string. That is why
            // every stage in these helpers tests the result against "" instead of checking Success
            // or null.
            System.Text.RegularExpressions.Match m = r.Match(getTxt);
            System.Text.RegularExpressions.GroupCollection mg = m.Groups;
            strret = mg[0].Value;
            if (strret.Trim() == "")
            {
                //工作年限：一年
                pattern = "工作年限[:：]{0,1}[一二三四五六七八九十0-9]{1,2}[年]{0,1}";
                // Second stage, tried only when the first found nothing: the 工作年限 label, an
                // optional half- or full-width colon and a number with optional 年. The label and
                // colons are then removed, so 工作年限：5年 comes back as 5年.
                r = new System.Text.RegularExpressions.Regex(pattern);
                m = r.Match(getTxt);
                mg = m.Groups;
                strret = mg[0].Value;
                if (strret.Trim() != "")
                {
                    strret = strret.Replace("工作年限", "").Replace(":", "").Replace("：", "");
                }
                else
                {

                    //2013年3月毕业 2007年03月毕业
                    pattern = "[0-9]{4}年[0-9]{1,2}月毕业";
                    // Last stage returns a graduation phrase such as 2013年3月毕业 unchanged. Callers
                    // can therefore receive a date instead of a count of years. They treat any
                    // non-empty value as found and stop looking.
                    r = new System.Text.RegularExpressions.Regex(pattern);
                    m = r.Match(getTxt);
                    mg = m.Groups;
                    strret = mg[0].Value;

                }
            }
            // An empty string means none of the three patterns matched. The parse methods then
            // read the 工作年限 label slice and, failing that, a fixed keyword list.
            return strret;
        }

        /// <summary>
        /// 获取成手机    /前程无忧
        /// </summary>
        /// <param name="getTxt"></param>
        /// <returns></returns>
        private string Getphone51job(string getTxt)
        {
            ClearHtml cl = new ClearHtml();

            string strret = "";
            // Finds the first run of 11 digits that starts with 1 followed by a digit from 3 to 9.
            // The pattern has no boundaries, so it can lift 11 digits out of a longer run of
            // digits. Returns an empty string when nothing matches, and callers treat that as not
            // found.
            string pattern = "1[3456789]{1}[0-9]{9}";
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(pattern);
            System.Text.RegularExpressions.Match m = r.Match(getTxt);
            System.Text.RegularExpressions.GroupCollection mg = m.Groups;
            strret = mg[0].Value;
            return strret;
        }
        private string GetphoneZhaoPin1(string getTxt)
        { 
        ClearHtml cl = new ClearHtml();

            string strret = "";
            // First tries a number written directly before the word 手机 in half- or full-width
            // brackets. The brackets and the word are then stripped, so 13812345678（手机） becomes
            // 13812345678.
            string pattern = "1[3456789]{1}[0-9]{9}[\\(（]{1}手机[\\)）]{1}";
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(pattern);
            System.Text.RegularExpressions.Match m = r.Match(getTxt);
            System.Text.RegularExpressions.GroupCollection mg = m.Groups;
            strret = mg[0].Value;
            strret = strret.Replace("(", "").Replace(")", "").Replace("（", "").Replace("）", "").Replace("手机", "");
            if (strret.Trim() == "")
            {
                //手机：号码
                pattern = "手机[：:]{0,1}1[3456789]{1}[0-9]{9}";
                // Second try, used only when no bracketed form matched: 手机 followed by an optional
                // colon and the number, as in 手机：13812345678. The label and both kinds of colon
                // are removed, leaving the digits.
                r = new System.Text.RegularExpressions.Regex(pattern);
                m = r.Match(getTxt);
                mg = m.Groups;
                strret = mg[0].Value;
                strret = strret.Replace("：", "").Replace(":", "").Replace("手机", "");
                if (strret.Trim() == "")
                {
                    pattern = "电话[：:]{0,1}1[3456789]{1}[0-9]{9}";
                    // Third try uses 电话 as the label with the same number shape. When all three
                    // fail the result is empty, and the callers then fall back to Getphone51job
                    // over the whole text.
                    r = new System.Text.RegularExpressions.Regex(pattern);
                    m = r.Match(getTxt);
                    mg = m.Groups;
                    strret = mg[0].Value;
                    strret = strret.Replace("：", "").Replace(":", "").Replace("电话", "");

                }
            }
            return strret;
        }

        /// <summary>
        /// 解析简历信息并保存
        /// </summary>
        /// <param name="getTxt"></param>
        /// <param name="getUser"></param>
        /// <param name="getSubject"></param>
        /// <param name="getDate"></param>
        /// <param name="strSource"></param>
        /// <returns></returns>
        public bool Flag20Info(string getTxt, string getUser, string getSubject, string getDate, string strSource)
        {

            // Everything up to the final return sits in one try. Any exception while parsing, such
            // as a Substring whose length is negative or whose start lies past the end, makes the
            // method return false with nothing written. A true result means either a new row was
            // inserted or an active duplicate was found; only SameResume tells the two apart.
            try
            {
                // gbs supplies the label lookup GetMatchIndex and helpers such as getEmail,
                // getBirthForOther, getXueLiWgx2, GetA0112 and GetBeginWorkYear. Throughout, a
                // negative GetMatchIndex result is treated as not found.
                GetBaseInfo gbs = new GetBaseInfo();
                ClearHtml cl = new ClearHtml();
                string sql = ""; string valb = "";
                //关键字
                string key1 = "基本信息";
                // key2 to key8 are not touched until the insert succeeds. Their positions are then
                // added to arlist as section headings, so the work-history slice stops at the next
                // section instead of running into it.
                string key2 = "自我评价";
                string key3 = "项目经验";
                string key4 = "教育经历";
                string key5 = "证书";
                string key6 = "语言能力";
                string key7 = "IT技能";
                string key8 = "培训经历";

                int tmpPoint1 = gbs.GetMatchIndex(key1, getTxt);//[基本信息]坐标
                if (tmpPoint1 < 0)
                {
                    tmpPoint1 = gbs.GetMatchIndex("个人信息", getTxt);//个人信息
                }
                // arlist holds one FlagItem per label, pairing the position found with the label
                // text. A field is read by scanning arlist for the smallest Index greater than the
                // field's own label position; that entry marks where the field ends. Labels that
                // were not found carry a negative Index and can never be that boundary, because
                // every scan starts from a found position.
                ArrayList arlist = new ArrayList();
                string sValue = "";
                string strStarWorkTime = ""; //出生日期(年月)
                // Position of the first date range in the text, such as 2010.03-2012.05 or
                // 2010年3月至2012年5月: a four-digit year starting with 1 or 2, optional separators and
                // month, a dash, tilde or 至, then a second date of the same shape. It anchors the
                // search for the work-history heading that sits just above the first dated entry.
                int datePoint = gbs.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);
                // Each label is looked up once and recorded in arlist whether or not it was found.
                // The order of these lines does not affect boundaries, because the scans pick the
                // minimum position, but the label strings do: a trailing colon, as in 标题:, is part
                // of the label and is skipped when the value is sliced. 标题: anchors the name here
                // and is where the phone and email searches start.
                string str1 = "标题:"; int zhao1 = gbs.GetMatchIndex(str1, getTxt); arlist.Add(new FlagItem(zhao1, str1));
                string str2 = "性别:"; int zhao2 = gbs.GetMatchIndex(str2, getTxt); arlist.Add(new FlagItem(zhao2, str2));
                string str3 = "居住地"; int zhao3 = gbs.GetMatchIndex(str3, getTxt); arlist.Add(new FlagItem(zhao3, str3));
                string str4 = "工作年限"; int zhao4 = gbs.GetMatchIndex(str4, getTxt); arlist.Add(new FlagItem(zhao4, str4));
                string str5 = "户口"; int zhao5 = gbs.GetMatchIndex(str5, getTxt); arlist.Add(new FlagItem(zhao5, str5));
                string str6 = "目前年薪"; int zhao6 = gbs.GetMatchIndex(str6, getTxt); arlist.Add(new FlagItem(zhao6, str6));
                string str7 = "地址"; int zhao7 = gbs.GetMatchIndex(str7, getTxt); arlist.Add(new FlagItem(zhao7, str7));
                string str8 = "邮编"; int zhao8 = gbs.GetMatchIndex(str8, getTxt); arlist.Add(new FlagItem(zhao8, str8));
                string str10 = "移动电话"; int zhao10 = gbs.GetMatchIndex(str10, getTxt); arlist.Add(new FlagItem(zhao10, str10));
                string str9 = "家庭电话"; int zhao9 = gbs.GetMatchIndex(str9, getTxt); arlist.Add(new FlagItem(zhao9, str9));
                string str11 = "个人主页"; int zhao11 = gbs.GetMatchIndex(str11, getTxt); arlist.Add(new FlagItem(zhao11, str11));
                string str12 = "公司电话"; int zhao12 = gbs.GetMatchIndex(str12, getTxt); arlist.Add(new FlagItem(zhao12, str12));
                string str13 = "传呼机"; int zhao13 = gbs.GetMatchIndex(str13, getTxt); arlist.Add(new FlagItem(zhao13, str13));
                string str14 = "证件类型"; int zhao14 = gbs.GetMatchIndex(str14, getTxt); arlist.Add(new FlagItem(zhao14, str14));
                string str15 = "证件号"; int zhao15 = gbs.GetMatchIndex(str15, getTxt); arlist.Add(new FlagItem(zhao15, str15));
                string str16 = "毕业学校"; int zhao16 = gbs.GetMatchIndex(str16, getTxt); arlist.Add(new FlagItem(zhao16, str16));
                string str17 = "最高学历:"; int zhao17 = gbs.GetMatchIndex(str17, getTxt); arlist.Add(new FlagItem(zhao17, str17));
                string str38 = "联系电话"; int zhao38 = gbs.GetMatchIndex(str38, getTxt); arlist.Add(new FlagItem(zhao38, str38));
                string str39 = "年龄"; int zhao39 = gbs.GetMatchIndex(str39, getTxt); arlist.Add(new FlagItem(zhao39, str39));
                string str40 = "工作类型"; int zhao40 = gbs.GetMatchIndex(str40, getTxt); arlist.Add(new FlagItem(zhao40, str40));
                string str41 = "教育程度"; int zhao41 = gbs.GetMatchIndex(str41, getTxt); arlist.Add(new FlagItem(zhao41, str41));
                string str42 = "期望职位"; int zhao42 = gbs.GetMatchIndex(str42, getTxt); arlist.Add(new FlagItem(zhao42, str42));
                string str43 = "期望薪资"; int zhao43 = gbs.GetMatchIndex(str43, getTxt); arlist.Add(new FlagItem(zhao43, str43));
                string str44 = "期望工作地点"; int zhao44 = gbs.GetMatchIndex(str44, getTxt); arlist.Add(new FlagItem(zhao44, str44));
                string str54 = "期望行业"; int zhao54 = gbs.GetMatchIndex(str54, getTxt); arlist.Add(new FlagItem(zhao54, str54));
                string str46 = "职业专长"; int zhao46 = gbs.GetMatchIndex(str46, getTxt); arlist.Add(new FlagItem(zhao46, str46));
                string str47 = "电子邮箱"; int zhao47 = gbs.GetMatchIndex(str47, getTxt); arlist.Add(new FlagItem(zhao47, str47));
                string str48 = "电话"; int zhao48 = gbs.GetMatchIndex(str48, getTxt); arlist.Add(new FlagItem(zhao48, str48));
                string str49 = "求职意向"; int zhao49 = gbs.GetMatchIndex(str49, getTxt); arlist.Add(new FlagItem(zhao49, str49));
                string str50 = "到岗所需时间"; int zhao50 = gbs.GetMatchIndex(str50, getTxt); arlist.Add(new FlagItem(zhao50, str50));
                string str61 = "出生日期:"; int zhao61 = gbs.GetMatchIndex(str61, getTxt); arlist.Add(new FlagItem(zhao61, str61));
                string str62 = "现住址"; int zhao62 = gbs.GetMatchIndex(str62, getTxt); arlist.Add(new FlagItem(zhao62, str62));
                string str65 = "专业"; int zhao65 = gbs.GetMatchIndex(str65, getTxt); arlist.Add(new FlagItem(zhao65, str65));
                string str92 = "出生年月"; int zhao92 = gbs.GetMatchIndex(str92, getTxt); arlist.Add(new FlagItem(zhao92, str92));
                string str93 = "出身年月"; int zhao93 = gbs.GetMatchIndex(str93, getTxt); arlist.Add(new FlagItem(zhao93, str93));
                // 工作经验 is not looked up or recorded at this point; it enters arlist further down
                // only when the work-history search falls back to it.
                string str66 = "工作经验";
                string str67 = "学历以及专业"; int zhao67 = gbs.GetMatchIndex(str67, getTxt); arlist.Add(new FlagItem(zhao67, str67));
                string str70 = "E-mail"; int zhao70 = gbs.GetMatchIndex(str70, getTxt); arlist.Add(new FlagItem(zhao70, str70));
                string str71 = "原籍"; int zhao71 = gbs.GetMatchIndex(str71, getTxt); arlist.Add(new FlagItem(zhao71, str71));
                string str52 = "信息反馈:"; int zhao52 = gbs.GetMatchIndex(str52, getTxt); arlist.Add(new FlagItem(zhao52, str52));
                string str94 = "民族"; int zhao94 = gbs.GetMatchIndex(str94, getTxt); arlist.Add(new FlagItem(zhao94, str94));
                string str95 = "毕业院校"; int zhao95 = gbs.GetMatchIndex(str95, getTxt); arlist.Add(new FlagItem(zhao95, str95));
                string str19 = "自我评价"; int zhao19 = gbs.GetMatchIndex(str19, getTxt); arlist.Add(new FlagItem(zhao19, str19));
                string str20 = "教育背景"; int zhao20 = gbs.GetMatchIndex(str20, getTxt); arlist.Add(new FlagItem(zhao20, str20));
                string str21 = "教育经历"; int zhao21 = gbs.GetMatchIndex(str21, getTxt); arlist.Add(new FlagItem(zhao21, str21));
                string str22 = "项目经验"; int zhao22 = gbs.GetMatchIndex(str22, getTxt); arlist.Add(new FlagItem(zhao22, str22));
                string str23 = "语言能力"; int zhao23 = gbs.GetMatchIndex(str23, getTxt); arlist.Add(new FlagItem(zhao23, str23));
                string str96 = "现居住地"; int zhao96 = gbs.GetMatchIndex(str96, getTxt); arlist.Add(new FlagItem(zhao96, str96));
                string str97 = "手机"; int zhao97 = gbs.GetMatchIndex(str97, getTxt); arlist.Add(new FlagItem(zhao97, str97));
                // Email and IT技能 are found with IndexOf on a lower-cased copy, so EMAIL or It技能
                // also count, unlike the other labels.
                string str98 = "Email"; int zhao98 = getTxt.ToLower().IndexOf("email"); arlist.Add(new FlagItem(zhao98, str98));
                string str99 = "IT技能"; int zhao99 = getTxt.ToLower().IndexOf("it技能"); arlist.Add(new FlagItem(zhao99, str99));
                string str100 = "电子邮件"; int zhao100 = gbs.GetMatchIndex(str100, getTxt); arlist.Add(new FlagItem(zhao100, str100));
                string str101 = "特长技能"; int zhao101 = gbs.GetMatchIndex(str101, getTxt); arlist.Add(new FlagItem(zhao101, str101));
                string str102 = "籍贯"; int zhao102 = gbs.GetMatchIndex(str102, getTxt); arlist.Add(new FlagItem(zhao102, str102));
                string str103 = "希望行业"; int zhao103 = gbs.GetMatchIndex(str103, getTxt); arlist.Add(new FlagItem(zhao103, str103));
                string str104 = "目标地点"; int zhao104 = gbs.GetMatchIndex(str104, getTxt); arlist.Add(new FlagItem(zhao104, str104));
                string str105 = "期望工资"; int zhao105 = gbs.GetMatchIndex(str105, getTxt); arlist.Add(new FlagItem(zhao105, str105));
                string str106 = "目标职能"; int zhao106 = gbs.GetMatchIndex(str106, getTxt); arlist.Add(new FlagItem(zhao106, str106));
                string str107 = "期望薪金"; int zhao107 = gbs.GetMatchIndex(str107, getTxt); arlist.Add(new FlagItem(zhao107, str107));
                string str108 = "英语水平"; int zhao108 = gbs.GetMatchIndex(str108, getTxt); arlist.Add(new FlagItem(zhao108, str108));
                string str109 = "第一推荐人:"; int zhao109 = gbs.GetMatchIndex(str109, getTxt); arlist.Add(new FlagItem(zhao109, str109));
                //工作经历
                string str130 = "工作经历";
                // workpoint marks the work-history heading and worakexpPoint the work-experience
                // heading. Both start at -1, meaning not found, and later steps test them with >
                // 0.
                int workpoint = -1;
                int worakexpPoint = -1;//工作经验
                if (datePoint > 0)
                {
                    // Takes the last 工作经历 that appears before the first date range, that is the
                    // heading nearest above the first dated entry. Example: with 工作经历 at 120 and
                    // 900 and datePoint at 130, the prefix is the first 130 characters and
                    // workpoint becomes 120.
                    workpoint = getTxt.Substring(0, datePoint).LastIndexOf(str130);
                    if (workpoint == -1)
                    {
                        // If no 工作经历 precedes the first date, the last 工作经验 before it is used
                        // instead.
                        workpoint = getTxt.Substring(0, datePoint).LastIndexOf(str66);
                        if (workpoint == -1)
                        {
                            // Then the alternative headings are tried in array order and the first
                            // one present in the prefix wins, even if a heading later in the list
                            // sits closer to the date. The test isHas > 0 means a heading at
                            // position 0 is never taken.
                            string[] sH = { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                            for (int i = 0; i < 6; i++)
                            {
                                int isHas = getTxt.Substring(0, datePoint).LastIndexOf(sH[i]);
                                if (isHas > 0)
                                {
                                    workpoint = isHas; break;
                                }
                            }


                        }
                    }
                    // The work-experience position copies whatever was found, -1 included, so when
                    // no heading precedes the first date both stay unset for the fallbacks below.
                    worakexpPoint = workpoint;
                }
                if (workpoint == -1)
                {
                    // Without a date range, or with no heading before it, the last 工作经历 anywhere
                    // in the text is used.
                    workpoint = getTxt.LastIndexOf(str130);
                }

                // The heading is recorded even when workpoint is -1; as with the other labels, a
                // negative entry never ends a field.
                arlist.Add(new FlagItem(workpoint, str130));

                //工作经验
                if (worakexpPoint == -1)
                {
                    // When the date search gave nothing, 工作经验 is looked for starting at the 求职意向
                    // label, so an occurrence earlier in the text is skipped.
                    if (zhao49 > 0)
                    {
                        worakexpPoint = getTxt.IndexOf(str66, zhao49);
                        arlist.Add(new FlagItem(worakexpPoint, str66));
                    }
                    else
                    {
                        // Without 求职意向, the last 工作经验 in the whole text is used, or -1 when there
                        // is none.
                        worakexpPoint = getTxt.LastIndexOf(str66);
                        arlist.Add(new FlagItem(worakexpPoint, str66));
                    }
                }

                // These labels are looked up after the heading search but join the same arlist, so
                // they end fields exactly like the earlier ones.
                string str110 = "国籍"; int zhao110 = gbs.GetMatchIndex(str110, getTxt); arlist.Add(new FlagItem(zhao110, str110));
                string str111 = "户口所在地"; int zhao111 = gbs.GetMatchIndex(str111, getTxt); arlist.Add(new FlagItem(zhao111, str111));
                string str112 = "婚姻状况"; int zhao112 = gbs.GetMatchIndex(str112, getTxt); arlist.Add(new FlagItem(zhao112, str112));
                string str113 = "教育培训"; int zhao113 = gbs.GetMatchIndex(str113, getTxt); arlist.Add(new FlagItem(zhao113, str113));
                string str114 = "婚否"; int zhao114 = gbs.GetMatchIndex(str114, getTxt); arlist.Add(new FlagItem(zhao114, str114));
                string str115 = "身高"; int zhao115 = gbs.GetMatchIndex(str115, getTxt); arlist.Add(new FlagItem(zhao115, str115));
                string str116 = "户籍"; int zhao116 = gbs.GetMatchIndex(str116, getTxt); arlist.Add(new FlagItem(zhao116, str116));
                string str117 = "希望职能"; int zhao117 = gbs.GetMatchIndex(str117, getTxt); arlist.Add(new FlagItem(zhao117, str117));
                string str118 = "联系方式"; int zhao118 = gbs.GetMatchIndex(str118, getTxt); arlist.Add(new FlagItem(zhao118, str118));
                string str119 = "所在地区"; int zhao119 = gbs.GetMatchIndex(str119, getTxt); arlist.Add(new FlagItem(zhao119, str119));
                string str120 = "健康状况"; int zhao120 = gbs.GetMatchIndex(str120, getTxt); arlist.Add(new FlagItem(zhao120, str120));
                string str121 = "生日："; int zhao121 = gbs.GetMatchIndex(str121, getTxt); arlist.Add(new FlagItem(zhao121, str121));
                string str122 = "公司:"; int zhao122 = gbs.GetMatchIndex(str122, getTxt); arlist.Add(new FlagItem(zhao122, str122));
                string str123 = "职位:"; int zhao123 = gbs.GetMatchIndex(str123, getTxt); arlist.Add(new FlagItem(zhao123, str123));
                string str125 = "学校："; int zhao125 = gbs.GetMatchIndex(str125, getTxt); arlist.Add(new FlagItem(zhao125, str125));
                string str126 = "学校行业："; int zhao126 = gbs.GetMatchIndex(str126, getTxt); arlist.Add(new FlagItem(zhao126, str126));
                string str127 = "期望月薪："; int zhao127 = gbs.GetMatchIndex(str127, getTxt); arlist.Add(new FlagItem(zhao127, str127));
                string str128 = "期望薪水"; int zhao128 = gbs.GetMatchIndex(str128, getTxt); arlist.Add(new FlagItem(zhao128, str128));
                string str129 = "公司uyyttrrrreeeww："; int zhao129 = gbs.GetMatchIndex(str129, getTxt); arlist.Add(new FlagItem(zhao129, str129));

                string man = "男";
                string woman = "女";
                int manPoint = gbs.GetMatchIndex(man, getTxt);
                int womanPoint = gbs.GetMatchIndex(woman, getTxt);
                string A0102 = "";
                // Gender comes from the first 男 and the first 女 anywhere in the text. If only one
                // appears, at a position above 0, it wins; if both appear, the earlier wins, so 男
                // at 40 and 女 at 300 gives 男. Otherwise 先生 or 小姐 decides. With none of these A0102
                // stays empty, which rules out the name, gender and birth duplicate check.
                if ((manPoint > 0) && (womanPoint == -1))
                {
                    A0102 = man;
                    zhao2 = manPoint - str2.Length;
                }
                else if ((womanPoint > 0) && (manPoint == -1))
                {
                    A0102 = woman;
                    zhao2 = womanPoint - str2.Length;
                }
                else if ((manPoint != -1) && (womanPoint != -1) && (manPoint < womanPoint))
                {
                    A0102 = "男";
                }
                else if ((manPoint != -1) && (womanPoint != -1) && (womanPoint < manPoint))
                {
                    A0102 = "女";
                }
                else if (gbs.GetMatchIndex("先生", getTxt) > 0)
                {
                    A0102 = "男";
                }
                else if (gbs.GetMatchIndex("小姐", getTxt) > 0)
                {
                    A0102 = "女";
                }

                #region
                // 解析姓名
                string A0101 = "";
                // Name when the 标题: label exists: the nearest recorded label after it ends the
                // name. Example: in 标题:张三性别:男, 标题: is at 0 and 性别: at 5, so the slice starts at 3
                // with length 5 - 0 - 3 = 2 and gives 张三; full- and half-width colons are then
                // removed.
                if (zhao1 >= 0)
                {
                    int xingmin = 1000000;
                    string stromgxingming = "";
                    foreach (FlagItem fg in arlist)
                    {
                        if (fg.Index > zhao1)
                        {
                            if (fg.Index < xingmin)
                            {
                                xingmin = fg.Index;
                                stromgxingming = fg.Value;
                            }
                        }
                    }
                    // When no label follows, xingmin stays at the 1000000 sentinel and this test
                    // fails unless the text runs to roughly half a million characters. A0101 then
                    // stays empty and the regex fallbacks below take over.
                    if (getTxt.Length > (xingmin - zhao1 - str1.Length))
                    {
                        A0101 = (getTxt.Substring(zhao1 + str1.Length, xingmin - zhao1 - str1.Length)).Replace("：", "").Replace(":", "");
                    }
                    // A slice longer than three characters keeps only its first three, so 张三丰先生
                    // becomes 张三丰.
                    if ((A0101.Length > 3) && (stromgxingming != "性别"))
                    {
                        A0101 = A0101.Substring(0, 3);
                    }
                    else if ((stromgxingming == "性别") && (A0101.Length > 30))
                    {
                        //当返回的姓名中含有性别时
                        System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        System.Text.RegularExpressions.Match m = r.Match(getTxt);
                        System.Text.RegularExpressions.GroupCollection mg = m.Groups;
                        A0101 = mg[0].Value;
                        if (A0101.Trim() != "")
                        {
                            A0101 = A0101.Substring(0, A0101.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }
                else
                {
                    //直接匹配中文
                    System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{3}");
                    // Without 标题:, the first run of three CJK characters anywhere in the text
                    // becomes the name, but only if the mail subject contains it; otherwise it is
                    // dropped and the next pattern is tried.
                    System.Text.RegularExpressions.Match m = r.Match(getTxt);
                    System.Text.RegularExpressions.GroupCollection mg = m.Groups;
                    string strxingming = mg[0].Value;
                    if (strxingming.Trim() != "")
                    {
                        A0101 = strxingming;
                        if (getSubject.IndexOf(A0101) < 0)
                        {
                            A0101 = "";
                        }
                    }
                    if (A0101 == "")
                    {
                        // Next, two or three CJK characters directly followed by a bracketed
                        // gender and two-digit age, as in 张三（男/28岁）. The part before the full- or
                        // half-width bracket is kept, giving 张三.
                        r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}[\\(（]{1}[男女]{1}[/,]{0,1}[0-9]{2}岁[\\)）]{1}");
                        m = r.Match(getTxt);
                        mg = m.Groups;
                        A0101 = mg[0].Value;
                        if (A0101.Trim() != "")
                        {
                            if (A0101.IndexOf("（") > 0)
                            {
                                A0101 = A0101.Substring(0, A0101.IndexOf("（"));
                            }
                            else if (A0101.IndexOf("(") > 0)
                            {
                                A0101 = A0101.Substring(0, A0101.IndexOf("("));
                            }
                        }
                    }
                }

                // The remaining fallbacks run whenever the name is still empty, whichever route
                // was taken above.
                if (A0101.Trim() == "")
                {
                    // Matches six or seven CJK characters before 工作经验|男| or |女|, then tests pieces
                    // against the subject: the first three characters, then characters 1 and 2,
                    // then the first two, and if none is in the subject it goes back to the first
                    // three. Example: for 李四十年以上工作经验|男| with subject 李四的简历, 李四十 and 四十 fail and 李四
                    // is kept.
                    System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                    System.Text.RegularExpressions.Match m = r.Match(getTxt);
                    System.Text.RegularExpressions.GroupCollection mg = m.Groups;
                    string strxingming = mg[0].Value;
                    if (strxingming.Trim() != "" && strxingming.Length > 5)
                    {
                        A0101 = strxingming.Substring(0, 3);
                        if (getSubject.IndexOf(A0101) < 0)
                        {
                            A0101 = strxingming.Substring(1, 2);
                            if (getSubject.IndexOf(A0101) < 0)
                            {
                                A0101 = strxingming.Substring(0, 2);
                                if (getSubject.IndexOf(A0101) < 0)
                                {
                                    A0101 = strxingming.Substring(0, 3);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Same piece testing for two or three CJK characters before 应届毕业生|男| or
                        // |女|.
                        r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                        m = r.Match(getTxt);
                        mg = m.Groups;
                        strxingming = mg[0].Value;
                        if (strxingming.Trim() != "" && strxingming.Length > 5)
                        {
                            A0101 = strxingming.Substring(0, 3);
                            if (getSubject.IndexOf(A0101) < 0)
                            {
                                A0101 = strxingming.Substring(1, 2);
                                if (getSubject.IndexOf(A0101) < 0)
                                {
                                    A0101 = strxingming.Substring(0, 2);
                                    if (getSubject.IndexOf(A0101) < 0)
                                    {
                                        A0101 = strxingming.Substring(0, 3);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Then two or three CJK characters before 匹配度：. Only the first three
                            // and the first two characters are tried against the subject: for
                            // 张三匹配度： with subject 张三, 张三匹 fails and 张三 is kept, and if neither is
                            // in the subject the three-character piece is kept.
                            r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}匹配度：");
                            m = r.Match(getTxt);
                            mg = m.Groups;
                            strxingming = mg[0].Value;
                            if (strxingming.Trim() != "" && strxingming.Length > 5)
                            {
                                A0101 = strxingming.Substring(0, 3);
                                if (getSubject.IndexOf(A0101) < 0)
                                {
                                    A0101 = strxingming.Substring(0, 2);
                                    if (getSubject.IndexOf(A0101) < 0)
                                    {
                                        A0101 = strxingming.Substring(0, 3);
                                    }
                                }
                            }
                        }
                    }
                    if (A0101.Trim() == "")
                    {
                        // Before falling back to the subject itself, looks in the subject for
                        // three CJK characters that start with one of a fixed list of surname
                        // characters, and then for two.
                        r = new System.Text.RegularExpressions.Regex("[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\\u4e00-\\u9fa5]{2}");
                        m = r.Match(getSubject);
                        mg = m.Groups;
                        A0101 = mg[0].Value;
                        if (A0101.Trim() == "")
                        {
                            r = new System.Text.RegularExpressions.Regex("[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\\u4e00-\\u9fa5]{1}");
                            m = r.Match(getSubject);
                            mg = m.Groups;
                            A0101 = mg[0].Value;
                        }
                        if (A0101.Trim() == "" && getSubject.Length < 80)
                        {
                            // A subject shorter than 80 characters becomes the name once file
                            // extensions are removed. .docx is stripped before .doc, so no stray x
                            // is left: 张三.docx becomes 张三.
                            A0101 = getSubject.Replace(".docx", "").Replace(".html", "").Replace(".html", "").Replace(".doc", "");
                        }
                    }

                }


                #endregion

                #region

                //出生日期(年月)
                if (zhao61 > 0)
                {
                    // Birth value: the labels are tried in the order 出生日期:, 出生年月, 出身年月, 生日：, and
                    // only the first one present is read. The value runs from the end of that
                    // label to the nearest later label, with colons removed.
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao61) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }

                    // Same sentinel test as for the name: with no later label it normally fails
                    // and the value stays empty instead of running to the end of the text.
                    if (getTxt.Length > (chushi - zhao61 - str61.Length))
                    {
                        // Example: in 出生日期:1990-05民族, with 民族 the next recorded label, the slice
                        // gives 1990-05.
                        strStarWorkTime = (getTxt.Substring(zhao61 + str61.Length, chushi - zhao61 - str61.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhao92 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao92) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }

                    if (getTxt.Length > (chushi - zhao92 - str92.Length))
                    {
                        strStarWorkTime = (getTxt.Substring(zhao92 + str92.Length, chushi - zhao92 - str92.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhao93 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao93) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }

                    if (getTxt.Length > (chushi - zhao93 - str93.Length))
                    {
                        strStarWorkTime = (getTxt.Substring(zhao93 + str93.Length, chushi - zhao93 - str93.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhao121 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao121) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }

                    if (getTxt.Length > (chushi - zhao121 - str121.Length))
                    {
                        strStarWorkTime = (getTxt.Substring(zhao121 + str121.Length, chushi - zhao121 - str121.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhao39 > 0)
                {
                    // With no date label but a 年龄 label, the two digits after it are stored
                    // instead: 年龄：28 yields 28, so the birth column can end up holding an age.
                    System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("年龄[：:]{0,1}[0-9]{2}");
                    System.Text.RegularExpressions.Match m = r.Match(getTxt);
                    System.Text.RegularExpressions.GroupCollection mg = m.Groups;
                    strStarWorkTime = mg[0].Value;
                    if (strStarWorkTime.Trim() != "")
                    {
                        strStarWorkTime = strStarWorkTime.Substring(strStarWorkTime.Length - 2, 2);
                    }
                }
                else
                {
                    // With no birth or age label at all, GetBaseInfo.getBirthForOther searches the
                    // whole text.
                    strStarWorkTime = gbs.getBirthForOther(getTxt);
                }
                // Whatever its source, the value is cut to 12 characters before it reaches the
                // duplicate query and the insert.
                if (strStarWorkTime.Length > 12)
                {
                    strStarWorkTime = strStarWorkTime.Substring(0, 12);
                }
                #endregion

                #region
                //A0116
                //手机
                string A0116 = "";
                // Mobile number: when 标题: sits above position 0, only the text from that label on
                // is searched, which skips any number in a header before it. A label at position
                // 0, a missing label or no hit in that tail leads to the bracketed and labelled
                // patterns over the whole text, and then to any matching number anywhere.
                if (zhao1 > 0)
                {
                    A0116 = Getphone51job(getTxt.Substring(zhao1, getTxt.Length - zhao1));
                }
                if (A0116.Trim() == "")
                {
                    A0116 = GetphoneZhaoPin1(getTxt);
                    if (A0116.Trim() == "")
                    {
                        A0116 = Getphone51job(getTxt);
                    }
                }
                //邮箱
                string A0122 = "";
                if (zhao1 > 0)
                {
                    // Email is likewise searched from 标题: on when that label sits above position
                    // 0, and over the whole text otherwise.
                    A0122 = gbs.getEmail(getTxt.Substring(zhao1, getTxt.Length - zhao1));
                }
                else
                {
                    A0122 = gbs.getEmail(getTxt);
                }
                if (A0122 != "")
                {
                    A0122 = A0122.ToLower().Replace(".comm", ".com");
                    if (A0122.IndexOf("电子邮件") >= 0)
                    {
                        int a = A0122.IndexOf("电子邮件");
                        A0122 = A0122.Substring(a + 4, A0122.Length - a - 4);
                    }
                    else if (A0122.IndexOf("邮箱") >= 0)
                    {
                        int b = A0122.IndexOf("邮箱");
                        A0122 = A0122.Substring(b + 2, A0122.Length - b - 2);
                    }
                    else if (A0122.IndexOf("e-mail") >= 0)
                    {
                        int d = A0122.IndexOf("e-mail");
                        A0122 = A0122.Substring(d + 6, A0122.Length - d - 6);
                    }
                    // Capped at 100 characters, the longest value the later query and insert
                    // receive.
                    if (A0122.Length > 100)
                    {
                        A0122 = A0122.Substring(0, 100);
                    }
                }

                // myDataAccess runs the duplicate queries and, after the insert, the follow-up
                // update and the ZPResumeInfo_3 insert.
                LsDataAccess.TDataAccess myDataAccess = new LsDataAccess.TDataAccess();


                // Duplicate check: exactly one branch of this chain runs, chosen by which values
                // were found, and a miss in that branch goes straight on to parsing and insert. So
                // when an email exists and 标题: was found, phone, name and subject are never
                // compared. Without 标题: an email is used only if it contains one of the listed
                // mail-domain fragments.
                if ((A0122.Trim() != "") && (zhao1 > 0))
                {
                    //对邮箱进行判断
                    string strsql1 = "";
                    // isnull(active,1)=1 counts rows whose active is NULL or 1, so only rows with
                    // some other active value are ignored.
                    strsql1 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + A0122.Replace("'", "''") + "'";
                    object o = myDataAccess.ExecuteScalar(strsql1);
                    // A null scalar is treated as no match. Otherwise the first ID returned is
                    // stored and the method reports true without inserting anything.
                    if (o != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(o.ToString());
                        return true;
                    }
                }
                else if ((A0122.Trim() != "") && ((A0122.IndexOf("163.") > 0) || (A0122.IndexOf("126.") > 0) || (A0122.IndexOf("hotmail.") > 0) || (A0122.IndexOf("yahoo.") > 0) || (A0122.IndexOf("qq.com") > 0) || (A0122.IndexOf("sina.") > 0) || (A0122.IndexOf("sohu.") > 0) || (A0122.IndexOf("gmail.") > 0)))
                {
                    //对邮箱进行判断
                    string strsql1 = "";
                    // Reached when 标题: is missing or at position 0. The email is compared only if
                    // one of the listed domain fragments appears after its first character.
                    strsql1 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + A0122.Replace("'", "''") + "'";
                    object o = myDataAccess.ExecuteScalar(strsql1);
                    if (o != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(o.ToString());
                        return true;
                    }
                }
                else if (A0116.Trim() != "")
                {
                    //对手机进行判断
                    string strsql1 = "";
                    // The phone is compared with column A0118 because the positional insert below
                    // writes the extracted mobile number into that column.
                    strsql1 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + SqlText(A0116.Trim()) + "'";
                    object o = myDataAccess.ExecuteScalar(strsql1);
                    if (o != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(o.ToString());
                        return true;
                    }
                }
                else if ((A0101.Trim() != "") && (A0102.Trim() != "") && (strStarWorkTime.Trim() != ""))
                {
                    //对姓名进行判断
                    string strsql1 = "";
                    // Name, gender and birth value must all be non-empty, and they are compared
                    // with A0101, A0102 and A0103, where the insert puts them. Gender is
                    // concatenated without escaping because it can only be 男, 女 or empty.
                    strsql1 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + SqlText(A0101) + "' and A0102='" + A0102 + "' and A0103='" + SqlText(strStarWorkTime) + "'";
                    object o = myDataAccess.ExecuteScalar(strsql1);
                    if (o != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(o.ToString());
                        return true;
                    }
                }
                else
                {
                    //对Subject进行验证
                    TDataAccess mytda222 = new TDataAccess();
                    string strsql111 = "";
                    // Final fallback: same subject, narrowed by name, gender and phone only when
                    // each is non-empty. With all three empty, any active row with the same
                    // subject counts as a duplicate.
                    strsql111 = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + getSubject.Replace("'", "''") + "' ";
                    if (A0101 != "")
                    {
                        strsql111 = strsql111 + " and A0101='" + SqlText(A0101) + "'";
                    }
                    if (A0102 != "")
                    {
                        strsql111 = strsql111 + " and A0102='" + A0102 + "'";
                    }
                    if (A0116 != "")
                    {
                        strsql111 = strsql111 + " and A0118='" + SqlText(A0116) + "'";
                    }
                    object o222 = mytda222.ExecuteScalar(strsql111);
                    if (o222 != null)
                    {
                        SameResumeID = int.Parse(o222.ToString());
                        SameResume = true;
                        return true;
                    }
                }
                #endregion

                #region
                //婚姻状况
                string A0105 = "";
                // Marital status: 未婚 is checked before 已婚, so a text containing both gets 未婚, and
                // a word at position 0 is not seen because the test is > 0.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    A0105 = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    A0105 = "已婚";
                }

                //居住地址
                string A0107 = "";
                // Residence is sliced from 居住地 to the nearest later label other than 地址. In text
                // such as 居住地址 a 地址 entry could sit inside the label itself, two characters after
                // its start, which would make the slice length negative; skipping it lets the next
                // real label end the value. 现住址 is the fallback label.
                if (zhao3 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao3) && (fg.Index < chushi) && (fg.Value != "地址"))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (getTxt.Length > (chushi - zhao3 - str3.Length))
                    {
                        A0107 = (getTxt.Substring(zhao3 + str3.Length, chushi - zhao3 - str3.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhao62 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao62) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (getTxt.Length > (chushi - zhao62 - str62.Length))
                    {
                        A0107 = (getTxt.Substring(zhao62 + str62.Length, chushi - zhao62 - str62.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                // A residence longer than 50 characters is reduced to its first two characters, so
                // a run-on slice beginning 北京市 keeps 北京.
                if (A0107.Length > 50)
                {
                    A0107 = A0107.Substring(0, 2);
                }
                if (A0107.Trim() == "")
                {
                    // Still empty: GetBaseInfo.GetA0112 searches the whole text.
                    A0107 = gbs.GetA0112(getTxt);
                }

                //工作年限
                string A0111 = "";
                // Work years: GetnianxianJob first, then the 工作年限 label slice, then the keyword
                // list.
                A0111 = GetnianxianJob(getTxt);
                if ((A0111.Trim() == "") && (zhao4 > 0))
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao4) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }

                    // The label slice is taken only when a later label exists, and a value over 50
                    // characters is cut to 49.
                    if (chushi != 1000000)
                    {
                        A0111 = (getTxt.Substring(zhao4 + str4.Length, chushi - zhao4 - str4.Length)).Replace("：", "").Replace(":", "");
                        if (A0111.Length > 50)
                        {
                            A0111 = A0111.Substring(0, 49);
                        }
                    }
                }
                if (A0111.Trim() == "")
                {
                    string pp1 = "在读学生";
                    string pp2 = "应届毕业生";
                    string pp3 = "一年以上";
                    string pp4 = "二年以上";
                    string pp5 = "三年以上";
                    string pp6 = "五年以上";
                    string pp7 = "八年以上";
                    string pp8 = "十年以上";
                    string pp9 = "一年半";
                    string pp10 = "一年";
                    string pp11 = "二年半";
                    string pp12 = "二年";
                    string pp13 = "三年半";
                    string pp14 = "三年";
                    string pp15 = "四年半";
                    string pp16 = "四年";
                    string pp17 = "五年半";
                    string pp18 = "五年";
                    string pp19 = "半年";
                    string pp20 = "1年以上";
                    string pp21 = "2年以上";
                    string pp22 = "3年以上";
                    string[] pps = { pp1, pp2, pp3, pp4, pp5, pp6, pp7, pp8, pp9, pp10, pp11, pp12, pp13, pp14, pp15, pp16, pp17, pp18, pp19, pp20, pp21, pp22 };
                    // Keywords are tried in list order and the first one found after position 0
                    // wins. Longer phrases come before the shorter ones they contain, so 一年以上 is
                    // preferred over 一年 and 三年半 over 三年; a text whose only such phrase is 三年半 gets
                    // 三年半.
                    for (int p = 0; p < pps.Length; p++)
                    {
                        if (gbs.GetMatchIndex(pps[p].ToString(), getTxt) > 0)
                        {
                            A0111 = pps[p].Trim().ToString();
                            break;
                        }
                    }
                }

                //年薪
                string A0125 = "";
                string A0110 = "";
                // Current annual salary is read from 目前年薪 to the next label and capped at 50
                // characters. The test compares the slice length with the text length, so without
                // a later label it normally fails and the value stays empty.
                if (zhao6 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao6) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if ((chushi - zhao6 - str6.Length) < getTxt.Length)
                    {
                        A0125 = (getTxt.Substring(zhao6 + str6.Length, chushi - zhao6 - str6.Length)).Replace("：", "").Replace(":", "");
                        if (A0125.Length > 50)
                        {
                            A0125 = A0125.Substring(0, 50);
                        }
                    }
                }

                //教育背景
                A0110 = "";
                // Education text comes from the first of 教育背景, 教育经历 and 教育培训 that appears. 专业 and
                // 毕业院校 do not end it under 教育背景, and 专业 does not under the other two, so major and
                // school lines stay inside the education text.
                if (zhao20 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao20) && (fg.Index < chushi) && (fg.Value != "专业") && (fg.Value != "毕业院校"))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }

                    // With a later label the slice ends there. Without one, chushi is 1000000, the
                    // first test fails for any ordinary text, and the rest of the text is taken,
                    // up to 400 characters.
                    if ((chushi - zhao20 - str20.Length) < getTxt.Length)
                    {
                        A0110 = (getTxt.Substring(zhao20 + str20.Length, chushi - zhao20 - str20.Length)).Replace("：", "").Replace(":", "");
                    }
                    else if (chushi == 1000000)
                    {
                        A0110 = (getTxt.Substring(zhao20 + str20.Length, getTxt.Length - zhao20 - str20.Length)).Replace("'", "''");
                        if (A0110.Length > 400)
                        {
                            A0110 = A0110.Substring(0, 400);
                        }
                    }
                }
                else if (zhao21 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao21) && (fg.Index < chushi) && (fg.Value != "专业"))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if ((chushi - zhao21 - str21.Length) < getTxt.Length)
                    {
                        A0110 = (getTxt.Substring(zhao21 + str21.Length, chushi - zhao21 - str21.Length)).Replace("：", "").Replace(":", "");
                    }
                    else if (chushi == 1000000)
                    {
                        A0110 = (getTxt.Substring(zhao21 + str21.Length, getTxt.Length - zhao21 - str21.Length)).Replace("'", "''");
                        if (A0110.Length > 400)
                        {
                            A0110 = A0110.Substring(0, 400);
                        }
                    }
                }
                else if (zhao113 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao113) && (fg.Index < chushi) && (fg.Value != "专业"))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if ((chushi - zhao113 - str113.Length) < getTxt.Length)
                    {
                        A0110 = (getTxt.Substring(zhao113 + str113.Length, chushi - zhao113 - str113.Length)).Replace("：", "").Replace(":", "");
                    }
                    else if (chushi == 1000000)
                    {
                        A0110 = (getTxt.Substring(zhao113 + str113.Length, getTxt.Length - zhao113 - str113.Length)).Replace("'", "''");
                        if (A0110.Length > 400)
                        {
                            A0110 = A0110.Substring(0, 400);
                        }
                    }
                }
                // Quotes are doubled because A0110 goes into the follow-up update by plain
                // concatenation, without SqlText.
                A0110 = A0110.Replace("'", "''");
                //学历
                string A0117 = "";
                // Education level: getXueLiWgx2 is tried on the education text and then on the
                // whole text; a result of 未填写 counts as empty.
                if (A0110 != "")
                {
                    A0117 = gbs.getXueLiWgx2(A0110);
                }
                if (A0117 == "" || A0117 == "未填写")
                {
                    A0117 = gbs.getXueLiWgx2(getTxt);
                }
                // Then the text after 学历以及专业, where 专业 does not end it, or after 最高学历:. A label
                // value longer than 20 characters is discarded.
                if (A0117 == "" || A0117 == "未填写")
                {
                    if (zhao67 > 0)
                    {
                        int chushi = 1000000;
                        foreach (FlagItem fg in arlist)
                        {
                            if ((fg.Index > zhao67) && (fg.Index < chushi) && (fg.Value != str65))
                            {
                                chushi = fg.Index;
                                string stromgchushi = fg.Value;
                            }
                        }

                        if (chushi != 1000000)
                        {
                            A0117 = (getTxt.Substring(zhao67 + str67.Length, chushi - zhao67 - str67.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (zhao17 > 0)
                    {
                        int chushi = 1000000;
                        foreach (FlagItem fg in arlist)
                        {
                            if ((fg.Index > zhao17) && (fg.Index < chushi))
                            {
                                chushi = fg.Index;
                                string stromgchushi = fg.Value;
                            }
                        }
                        if ((chushi - zhao17 - str17.Length) < getTxt.Length)
                        {
                            A0117 = (getTxt.Substring(zhao17 + str17.Length, chushi - zhao17 - str17.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (A0117.Length > 20)
                    {
                        A0117 = "";
                    }
                }
                //电话
                string A0201 = "";
                // It1 is the current time. Through the positional insert it lands in column A0117,
                // while the empty A0201 lands in A0116.
                System.DateTime It = DateTime.Now; string It1 = It.ToString("yyyy-MM-dd HH:mm:ss");
                // The phone label fallbacks run only when no number was found by pattern. 移动电话
                // comes first; & evaluates both sides but gives the same result as && here.
                if ((zhao10 > 0) & (A0116.Trim() == ""))
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        // 电话 is not a boundary because it is part of 移动电话 itself; an entry two
                        // characters into the label would otherwise end the slice before it
                        // starts.
                        if ((fg.Index > zhao10) && (fg.Index < chushi) && (fg.Value != "电话"))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if ((chushi - zhao10 - str10.Length) < getTxt.Length)
                    {
                        // With no later label the first test normally fails, and the else branch
                        // takes everything to the end of the text; the length rules below then
                        // trim it.
                        A0116 = (getTxt.Substring(zhao10 + str10.Length, chushi - zhao10 - str10.Length)).Replace("：", "").Replace(":", "");
                    }
                    else if (chushi == 1000000)
                    {
                        A0116 = (getTxt.Substring(zhao10 + str10.Length, getTxt.Length - zhao10 - str10.Length)).Replace("：", "").Replace(":", "");
                    }

                }
                // Then 联系电话, 电话 and 手机 are tried in that order, and only the first one present is
                // read.
                if (A0116.Trim() == "")
                {
                    if (zhao38 > 0)
                    {
                        //找手机
                        int chushi = 1000000;
                        foreach (FlagItem fg in arlist)
                        {
                            if ((fg.Index > zhao38) && (fg.Index < chushi) && (fg.Value != "电话"))
                            {
                                chushi = fg.Index;
                                string stromgchushi = fg.Value;
                            }
                        }
                        // Without a later label, a fixed 8 characters after 联系电话 are taken. If
                        // fewer remain, Substring throws and the outer catch makes the method
                        // return false.
                        if ((chushi == 1000000) || ((chushi - zhao38 - str38.Length) > getTxt.Length))
                        {
                            A0116 = (getTxt.Substring(zhao38 + str38.Length, 8)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            A0116 = (getTxt.Substring(zhao38 + str38.Length, chushi - zhao38 - str38.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (zhao48 > 0)
                    {
                        int chushi = 1000000;
                        foreach (FlagItem fg in arlist)
                        {
                            if ((fg.Index > zhao48) && (fg.Index < chushi))
                            {
                                chushi = fg.Index;
                                string stromgchushi = fg.Value;
                            }
                        }
                        if ((chushi == 1000000) || ((chushi - zhao48 - str48.Length) > getTxt.Length))
                        {
                            // Same fixed 8-character read after 电话 when no later label exists.
                            A0116 = (getTxt.Substring(zhao48 + str48.Length, 8)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            A0116 = (getTxt.Substring(zhao48 + str48.Length, chushi - zhao48 - str48.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (zhao97 > 0)
                    {
                        int chushi = 1000000;
                        foreach (FlagItem fg in arlist)
                        {
                            if ((fg.Index > zhao97) && (fg.Index < chushi))
                            {
                                chushi = fg.Index;
                                string stromgchushi = fg.Value;
                            }
                        }
                        if ((chushi == 1000000) || ((chushi - zhao97 - str97.Length) > getTxt.Length))
                        {
                            // After 手机 the fixed read is 11 characters, the length the number
                            // patterns above look for.
                            A0116 = (getTxt.Substring(zhao97 + str97.Length, 11)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            A0116 = (getTxt.Substring(zhao97 + str97.Length, chushi - zhao97 - str97.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // Normalising the phone: a value over 20 characters that starts with 1 is cut to
                // 11, one over 20 that does not is dropped, and anything of 20 characters or fewer
                // is cleaned by the regex.
                if ((A0116.Length > 20) && (A0116.Substring(0, 1) == "1"))
                {
                    A0116 = A0116.Substring(0, 11);
                }
                else if (A0116.Length > 20)
                {
                    A0116 = "";
                }
                else
                {
                    // Every part of the pattern is optional, so it deletes each character outside
                    // 0x00 to 0xFF and each ASCII letter, keeping digits, spaces and punctuation:
                    // 010-12345678转 becomes 010-12345678.
                    A0116 = System.Text.RegularExpressions.Regex.Replace(A0116, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                }
                if (A0116.Length > 20)
                {
                    A0116 = A0116.Substring(0, 18);
                }

                //户口
                string A0109 = "";
                // Household registration: 户口所在地 is read first. With no later label, a later label
                // further than the text length, or a later label that falls inside the label
                // itself, a fixed 4 characters after it are taken.
                if (zhao111 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao111) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if ((chushi == 1000000) || ((chushi - zhao111 - str111.Length) > getTxt.Length) || ((chushi - zhao111 - str111.Length) < 0))
                    {
                        A0109 = (getTxt.Substring(zhao111 + str111.Length, 4)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        A0109 = (getTxt.Substring(zhao111 + str111.Length, chushi - zhao111 - str111.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if ((zhao5 > 0) && (zhao5 > zhao1))
                {
                    // 户口 counts only when it appears after 标题:. After that, 原籍, 籍贯 and 户籍 are
                    // tried in turn, each read only when a later label ends it.
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao5) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (chushi != 1000000)
                    {
                        A0109 = (getTxt.Substring(zhao5 + str5.Length, chushi - zhao5 - str5.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhao71 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao71) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (chushi != 1000000)
                    {
                        A0109 = (getTxt.Substring(zhao71 + str71.Length, chushi - zhao71 - str71.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhao102 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao102) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (chushi != 1000000)
                    {
                        A0109 = (getTxt.Substring(zhao102 + str102.Length, chushi - zhao102 - str102.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhao116 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao116) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (chushi != 1000000)
                    {
                        A0109 = (getTxt.Substring(zhao116 + str116.Length, chushi - zhao116 - str116.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                // A value over 100 characters is reduced to its first two.
                if (A0109.Length > 100)
                {
                    A0109 = A0109.Substring(0, 2);
                }
                #endregion


                // sql is an ordered list of quoted values matched to the insert columns by
                // position, not by name: A0101 name, A0102 gender, A0103 birth value, then local
                // A0107 goes into column A0112 and local A0125 into column A0109.
                sql = "'" + A0101.Replace("'", "''") + "','" + A0102 + "','" + SqlText(strStarWorkTime) + "','" + SqlText(A0107) + "','" + SqlText(A0125) + "'";
                // Continuing by position: an empty string into A0110, the email into A0122, A0201
                // into A0116, It1 into A0117 and the phone into A0118, then work years into A0104,
                // household into A0111, sValue into A0125 and education level into A0124. Moving
                // or removing any value shifts every later column.
                sql = sql + ",'','" + SqlText(A0122) + "','" + A0201 + "','" + It1 + "','" + SqlText(A0116) + "'";

                //第五批
                sql = sql + ",'" + SqlText(A0111) + "','" + SqlText(A0109) + "','" + sValue + "','" + SqlText(A0117) + "'";


                #region
                //期望信息

                string worktime = "";
                // 目标职能 falls back to 寻求职位. Both are four characters long, so slicing with
                // str106.Length still starts right after whichever label was found. The fallback
                // position is not added to arlist, so it never ends another field.
                if (zhao106 < 0)
                {
                    zhao106 = gbs.GetMatchIndex("寻求职位", getTxt);
                }
                string A0173 = "";//期望职位
                string A0166 = "";//期望月薪
                string A0187 = "";//期望工作地
                string A0130 = "";//期望行业
                // Expected location from 目标地点, read only when a later label ends it.
                if (zhao104 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao104) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (chushi != 1000000)
                    {
                        A0187 = (getTxt.Substring(zhao104 + str104.Length, chushi - zhao104 - str104.Length)).Replace("：", "").Replace(":", "");
                    }
                }


                // Expected salary from 期望工资, or else from 期望月薪：, capped at 20 characters either
                // way.
                if (zhao105 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao105) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (chushi != 1000000)
                    {
                        A0166 = (getTxt.Substring(zhao105 + str105.Length, chushi - zhao105 - str105.Length)).Replace("：", "").Replace(":", "");
                    }
                    if (A0166.Length > 20)
                    {
                        A0166 = A0166.Substring(0, 20);
                    }
                }
                else if (zhao127 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao127) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (chushi != 1000000)
                    {
                        A0166 = (getTxt.Substring(zhao127 + str127.Length, chushi - zhao127 - str127.Length)).Replace("：", "").Replace(":", "");
                    }
                    if (A0166.Length > 20)
                    {
                        A0166 = A0166.Substring(0, 20);
                    }
                }

                // Expected position is taken only when the slice length is positive and shorter
                // than the text, which rules out the sentinel case.
                if (zhao106 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao106) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (((chushi - zhao106 - str106.Length) > 0) && ((chushi - zhao106 - str106.Length) < getTxt.Length))
                    {
                        A0173 = (getTxt.Substring(zhao106 + str106.Length, chushi - zhao106 - str106.Length)).Replace("：", "").Replace(":", "");
                    }

                }

                // 期望行业 is read only when 希望行业 was not found; 希望行业 itself is never read here, so
                // its presence leaves the expected industry empty.
                if ((zhao103 < 0) && (zhao54 > 0))
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao54) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (((chushi - zhao54 - str54.Length) > 0) && (chushi != 1000000))
                    {
                        A0130 = (getTxt.Substring(zhao54 + str54.Length, chushi - zhao54 - str54.Length)).Replace("：", "").Replace(":", "");
                        if (A0130.Length > 500)
                        {
                            A0130 = A0130.Substring(0, 500);
                        }
                    }
                }


                if (A0130.Length > 500)
                {
                    A0130 = A0130.Substring(0, 300);
                }
                // 期望工作地点 is used only without 目标地点, and a result over 90 characters is cut to two.
                if ((zhao104 < 0) && (zhao44 > 0))
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao44) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (((chushi - zhao44 - str44.Length) > 0) && (chushi != 1000000))
                    {
                        A0187 = (getTxt.Substring(zhao44 + str44.Length, chushi - zhao44 - str44.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                if (A0187.Length > 90)
                {
                    A0187 = A0187.Substring(0, 2);
                }
                // 期望职位 is used only when neither 目标职能 nor 寻求职位 was found; the result is capped at
                // 100 characters.
                if ((zhao106 < 0) && (zhao42 > 0))
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao42) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (((chushi - zhao42 - str42.Length) > 0) && (chushi != 1000000))
                    {
                        A0173 = (getTxt.Substring(zhao42 + str42.Length, chushi - zhao42 - str42.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                if (A0173.Length > 100)
                {
                    A0173 = A0173.Substring(0, 100);
                }
                // Quotes are doubled here because A0173 is concatenated into the insert without
                // SqlText.
                A0173 = A0173.Replace("'", "''");

                //公司
                string A0179 = "";
                // Company from 公司:. The label already includes the half-width colon, so only a
                // full-width one is removed. Capped at 99 characters; the insert writes it to F4,
                // and the update writes F4 again.
                if (zhao122 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao122) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (((chushi - zhao122 - str122.Length) > 0) && (chushi != 1000000))
                    {
                        A0179 = (getTxt.Substring(zhao122 + str122.Length, chushi - zhao122 - str122.Length)).Replace("：", "");
                        if (A0179.Length > 99)
                        {
                            A0179 = A0179.Substring(0, 99);
                        }
                    }
                }

                //简历来源
                string CVSource = "";
                // 第一推荐人: supplies CVSource, which only the follow-up update writes.
                if (zhao109 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao109) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (((chushi - zhao109 - str109.Length) > 0) && (chushi != 1000000))
                    {
                        CVSource = (getTxt.Substring(zhao109 + str109.Length, chushi - zhao109 - str109.Length)).Replace("：", "");
                        if (CVSource.Length > 99)
                        {
                            CVSource = CVSource.Substring(0, 99);
                        }
                    }
                }

                //职位
                string F4 = "";
                // Job title from 职位:, capped at 140 characters; the insert stores it in column
                // A0206.
                if (zhao123 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao123) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (chushi != 1000000)
                    {
                        F4 = (getTxt.Substring(zhao123 + str123.Length, chushi - zhao123 - str123.Length)).Replace("：", "");
                        if (F4.Length > 140)
                        {
                            F4 = F4.Substring(0, 140);
                        }
                    }
                }
                #endregion

                // Becomes true as soon as the insert returns an ID, and later failures in the
                // follow-up steps do not undo it.
                bool HandleSuccessNew = false;
                try
                {

                    // A separate data-access object runs the insert; the duplicate queries and
                    // follow-up statements go through myDataAccess.
                    TDataAccess myDataAccess1 = new TDataAccess();


                    string A0179_1 = "";
                    A0179_1 = getUser;
                    // An empty getDate means now; any other value is parsed with
                    // Convert.ToDateTime and reformatted as yyyy-MM-dd HH:mm:ss. A value that
                    // cannot be parsed throws here, and the catch below returns false before
                    // anything is inserted.
                    if (getDate == "")
                    {
                        It = DateTime.Now; getDate = It.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        It = Convert.ToDateTime(getDate); getDate = It.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    // valb starts with the five values for A0201 to A0205: worktime, still empty
                    // and filled by the update, then expected location, expected industry,
                    // expected position and expected salary.
                    valb = valb + "'" + worktime + "','" + SqlText(A0187) + "'";
                    // After the sql block come the creating user, subject, RDate, marital status,
                    // company and job title, matching CreUser, subject, RDate, A0105, F4 and A0206
                    // in the column list.
                    valb = valb + ",'" + SqlText(A0130) + "','" + A0173 + "','" + SqlText(A0166) + "'";

                    //姓名
                    valb = valb + "," + sql + ",'" + SqlText(A0179_1) + "','" + getSubject.Replace("'", "''") + "','" + getDate + "','" + A0105 + "','" + A0179.Replace("'", "''") + "','" + F4.Replace("'", "''") + "' ";

                    string strsql = "";

                    // Column list for the positional insert: 25 columns in the same order as the
                    // 25 values assembled in valb.
                    strsql = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                    strsql = strsql + ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105,F4,A0206 ";

                    // The insert and select @@IDentity run as one batch. @@IDENTITY is the last
                    // identity value generated in the session, and the scalar returned is taken as
                    // the new row's ID.
                    string sql1 = "insert into ZPResumeInfo(" + strsql + ")values(" + valb + ")";
                    sql1 = sql1 + "; select @@IDentity";


                    object oo = myDataAccess1.ExecuteScalar(sql1);
                    // A null scalar means no ID came back; the method then returns false.
                    if (oo != null)
                    {
                        //新增记录成功---判断其他的信息是否可以成功
                        HandleSuccessNew = true;
                        #region
                        // The follow-up work has its own try with an empty catch, so a failure
                        // here leaves the inserted row without its work-history fields while the
                        // method still returns true.
                        try
                        {
                            string sql11 = "";
                            int workpoint1 = -1;
                            int jiaoyupoint = -1;
                            int xunhuan = -1;
                            int zhengshu = -1;
                            int yuyan = -1;
                            int itstop = -1;
                            int peixun = -1;
                            string strobjgetTxt = "";
                            strobjgetTxt = getTxt;
                            // Section headings join arlist only now, so they bound the
                            // work-history slice but had no effect on the fields parsed before the
                            // insert.
                            workpoint1 = gbs.GetMatchIndex(key2, strobjgetTxt);
                            arlist.Add(new FlagItem(workpoint1, key2));
                            xunhuan = gbs.GetMatchIndex(key3, strobjgetTxt);
                            arlist.Add(new FlagItem(xunhuan, key3));
                            jiaoyupoint = gbs.GetMatchIndex(key4, strobjgetTxt);
                            // If 教育经历 is absent, 教育背景 is recorded in its place; either way exactly
                            // one education heading is added.
                            if (jiaoyupoint < 0)
                            {
                                key4 = "教育背景";
                                jiaoyupoint = gbs.GetMatchIndex(key4, strobjgetTxt);
                                arlist.Add(new FlagItem(jiaoyupoint, key4));
                            }
                            else
                            {
                                arlist.Add(new FlagItem(jiaoyupoint, key4));
                            }


                            zhengshu = gbs.GetMatchIndex(key5, strobjgetTxt);
                            arlist.Add(new FlagItem(zhengshu, key5));
                            // 语言能力 is searched from the education heading on, or else from the
                            // work-experience heading, so an earlier mention is not taken as the
                            // start of that section.
                            if (jiaoyupoint > 0)
                            {
                                yuyan = strobjgetTxt.IndexOf(key6, jiaoyupoint);
                                arlist.Add(new FlagItem(yuyan, key6));
                            }
                            else if (worakexpPoint > 0)
                            {
                                yuyan = strobjgetTxt.IndexOf(key6, worakexpPoint);
                                arlist.Add(new FlagItem(yuyan, key6));
                            }
                            else
                            {
                                yuyan = gbs.GetMatchIndex(key6, strobjgetTxt);
                                arlist.Add(new FlagItem(yuyan, key6));
                            }
                            itstop = gbs.GetMatchIndex(key7, strobjgetTxt);
                            arlist.Add(new FlagItem(itstop, key7));
                            peixun = gbs.GetMatchIndex(key8, strobjgetTxt);
                            arlist.Add(new FlagItem(peixun, key8));

                            string strWorkExp = "";
                            string strF11 = "";
                            // A GetF2 result longer than 20 characters is cut to its first 8; the
                            // update stores it in F2.
                            strF11 = gbs.GetF2(getTxt); if (strF11.Length > 20) { strF11 = strF11.Substring(0, 8); }
                            // The work-history text runs from the work heading to the nearest
                            // later label or heading, but 居住地 and 专业 do not end it, so those words
                            // inside job entries stay in the text.
                            if (workpoint > 0)
                            {
                                int chushi = 1000000;
                                foreach (FlagItem fg in arlist)
                                {
                                    if ((fg.Index > workpoint) && (fg.Index < chushi) && (fg.Value != str3) && (fg.Value != str65))
                                    {
                                        chushi = fg.Index;
                                        string stromgchushi = fg.Value;
                                    }
                                }

                                if (((chushi != 1000000) && ((chushi - workpoint - str130.Length) < strobjgetTxt.Length)))
                                {
                                    // With a boundary the slice ends there; with none the rest of
                                    // the text is taken, up to 800 characters. Quotes are doubled
                                    // in both cases.
                                    strWorkExp = strobjgetTxt.Substring(workpoint + str130.Length, chushi - workpoint - str130.Length).Replace("'", "''");
                                }
                                else if (chushi == 1000000)
                                {
                                    strWorkExp = strobjgetTxt.Substring(workpoint + str130.Length, strobjgetTxt.Length - workpoint - str130.Length).Replace("'", "''");
                                    if (strWorkExp.Length > 800)
                                    {
                                        strWorkExp = strWorkExp.Substring(0, 800);
                                    }
                                }
                            }
                            else if (worakexpPoint > 0)
                            {
                                // Without a work-history heading, the same slice is taken from the
                                // work-experience heading, skipping the length of 工作经验.
                                int chushi = 1000000;
                                foreach (FlagItem fg in arlist)
                                {
                                    if ((fg.Index > worakexpPoint) && (fg.Index < chushi) && (fg.Value != str3) && (fg.Value != str65))
                                    {
                                        chushi = fg.Index;
                                        string stromgchushi = fg.Value;
                                    }
                                }
                                if ((chushi != 1000000) && ((chushi - worakexpPoint - str66.Length) < strobjgetTxt.Length))
                                {
                                    strWorkExp = strobjgetTxt.Substring(worakexpPoint + str66.Length, chushi - worakexpPoint - str66.Length).Replace("'", "''");
                                }
                                else if (chushi == 1000000)
                                {
                                    strWorkExp = strobjgetTxt.Substring(worakexpPoint + str66.Length, strobjgetTxt.Length - worakexpPoint - str66.Length).Replace("'", "''");
                                    if (strWorkExp.Length > 800)
                                    {
                                        strWorkExp = strWorkExp.Substring(0, 800);
                                    }
                                }
                            }
                            if (strWorkExp.Trim() != "")
                            {
                                // worktime, empty at insert time, is computed from the work text
                                // and written to A0201 by the update.
                                worktime = gbs.GetBeginWorkYear(strWorkExp);
                                // An empty company falls back to GetF4, first on the work text and
                                // then on the whole text.
                                if (A0179.Trim() == "")
                                {
                                    A0179 = gbs.GetF4(strWorkExp);
                                }
                            }
                            if (A0179.Trim() == "")
                            {
                                A0179 = gbs.GetF4(getTxt);
                            }

                            // Update of the new row: CVSource, F4 as the company, A0125 set to the
                            // new ID itself, A0201, A0110, F1 from a parameter and F2. The row is
                            // found by the ID the insert returned.
                            sql11 = "update ZPResumeInfo set CVSource='" + CVSource.Replace("'", "''") + "',F4='" + A0179.Replace("'", "''") + "',A0125='" + oo.ToString() + "',A0201='" + SqlText(worktime) + "',A0110='" + A0110 + "',F1=@strF2,F2='" + SqlText(strF11) + "' where ID=" + oo.ToString();
                            // F1 is passed as a Text parameter rather than concatenated, with
                            // single quotes turned into ’.
                            SqlCommand cmd = new SqlCommand(sql11); SqlParameter param = cmd.Parameters.Add("@strF2", System.Data.SqlDbType.Text);
                            param.Value = strWorkExp.Replace("'", "’");
                            myDataAccess.ExecuteNonQuery(cmd);

                            // The full text is stored again in ZPResumeInfo_3 under the new ID,
                            // through a Text parameter.
                            sql11 = " insert into ZPResumeInfo_3 (ResumeID,Content) values (" + oo.ToString() + ",@Content)";
                            cmd = new SqlCommand(sql11);
                            param = cmd.Parameters.Add("@Content", System.Data.SqlDbType.Text);
                            // Content layout is text$$$name$$$email$$$phone$$$, with single quotes
                            // replaced by ’ in each part, so a reader can split on $$$.
                            param.Value = getTxt.Replace("'", "’") + "$$$" + A0101.Replace("'", "’") + "$$$" + A0122.Replace("'", "’") + "$$$" + A0116.Replace("'", "’")  + "$$$";
                            myDataAccess.ExecuteNonQuery(cmd);
                        }
                        catch (Exception)
                        {
                        }
                        #endregion
                    }
                    else
                    {
                        // No ID came back from the insert, so the follow-up statements are skipped
                        // and false is returned.
                        HandleSuccessNew = false;
                    }
                }
                catch
                {
                    // Errors from date parsing or the insert land here and give false; any row
                    // already written by then is not removed.
                    HandleSuccessNew = false;
                }

                return HandleSuccessNew;
            }
            catch (Exception)
            {
                // Any exception before the insert, in parsing or in a duplicate query, ends here
                // with false; nothing has been written at that point.
                return false;
            }


        }


        /// <summary>
        /// 解析简历信息并保存
        /// </summary>
        /// <param name="getTxt"></param>
        /// <param name="getUser"></param>
        /// <param name="getSubject"></param>
        /// <param name="getDate"></param>
        /// <param name="strSource"></param>
        /// <returns></returns>
        public bool Flag20Info1(string getTxt, string getUser, string getSubject, string getDate, string strSource)
        {

            // Same flow as the other five-argument overload with different label spellings: 姓名
            // instead of 标题: as the anchor, 性别, 学历 and 出生日期 without colons, and 政治面貌 and 技术特长 as
            // extra boundaries. It also reads a 姓名|个人电话 layout, adds an email-with-phone and an
            // 11-character phone duplicate check, skips the GetA0112 address fallback, and its
            // follow-up update leaves CVSource and F4 as inserted.
            try
            {
                GetBaseInfo gbs = new GetBaseInfo();
                ClearHtml cl = new ClearHtml();
                string sql = ""; string valb = "";
                //关键字
                string key1 = "基本信息";
                string key2 = "自我评价";
                string key3 = "项目经验";
                string key4 = "教育经历";
                string key5 = "证书";
                string key6 = "语言能力";
                string key7 = "IT技能";
                string key8 = "培训经历";

                int tmpPoint1 = gbs.GetMatchIndex(key1, getTxt);//[基本信息]坐标
                if (tmpPoint1 < 0)
                {
                    tmpPoint1 = gbs.GetMatchIndex("个人信息", getTxt);//个人信息
                }
                ArrayList arlist = new ArrayList();
                string sValue = "";
                string strStarWorkTime = ""; //出生日期(年月)
                int datePoint = gbs.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);
                // 姓名 anchors the name here. When it sits above position 0 it also limits where the
                // phone and email are searched and allows the first email duplicate branch.
                string str1 = "姓名"; int zhao1 = gbs.GetMatchIndex(str1, getTxt); arlist.Add(new FlagItem(zhao1, str1));
                // This label is 性别 without a colon, so the name branch that reacts to a following
                // 性别 can actually be taken in this overload.
                string str2 = "性别"; int zhao2 = gbs.GetMatchIndex(str2, getTxt); arlist.Add(new FlagItem(zhao2, str2));
                string str3 = "居住地"; int zhao3 = gbs.GetMatchIndex(str3, getTxt); arlist.Add(new FlagItem(zhao3, str3));
                string str4 = "工作年限"; int zhao4 = gbs.GetMatchIndex(str4, getTxt); arlist.Add(new FlagItem(zhao4, str4));
                string str5 = "户口"; int zhao5 = gbs.GetMatchIndex(str5, getTxt); arlist.Add(new FlagItem(zhao5, str5));
                string str6 = "目前年薪"; int zhao6 = gbs.GetMatchIndex(str6, getTxt); arlist.Add(new FlagItem(zhao6, str6));
                string str7 = "地址"; int zhao7 = gbs.GetMatchIndex(str7, getTxt); arlist.Add(new FlagItem(zhao7, str7));
                string str8 = "邮编"; int zhao8 = gbs.GetMatchIndex(str8, getTxt); arlist.Add(new FlagItem(zhao8, str8));
                string str10 = "移动电话"; int zhao10 = gbs.GetMatchIndex(str10, getTxt); arlist.Add(new FlagItem(zhao10, str10));
                string str9 = "家庭电话"; int zhao9 = gbs.GetMatchIndex(str9, getTxt); arlist.Add(new FlagItem(zhao9, str9));
                string str11 = "个人主页"; int zhao11 = gbs.GetMatchIndex(str11, getTxt); arlist.Add(new FlagItem(zhao11, str11));
                string str12 = "公司电话"; int zhao12 = gbs.GetMatchIndex(str12, getTxt); arlist.Add(new FlagItem(zhao12, str12));
                string str13 = "传呼机"; int zhao13 = gbs.GetMatchIndex(str13, getTxt); arlist.Add(new FlagItem(zhao13, str13));
                string str14 = "证件类型"; int zhao14 = gbs.GetMatchIndex(str14, getTxt); arlist.Add(new FlagItem(zhao14, str14));
                string str15 = "证件号"; int zhao15 = gbs.GetMatchIndex(str15, getTxt); arlist.Add(new FlagItem(zhao15, str15));
                string str16 = "毕业学校"; int zhao16 = gbs.GetMatchIndex(str16, getTxt); arlist.Add(new FlagItem(zhao16, str16));
                // The bare 学历 label is the last fallback for the education level, used when
                // getXueLiWgx2 finds nothing and 学历以及专业 is absent.
                string str17 = "学历"; int zhao17 = gbs.GetMatchIndex(str17, getTxt); arlist.Add(new FlagItem(zhao17, str17));
                string str38 = "联系电话"; int zhao38 = gbs.GetMatchIndex(str38, getTxt); arlist.Add(new FlagItem(zhao38, str38));
                string str39 = "年龄"; int zhao39 = gbs.GetMatchIndex(str39, getTxt); arlist.Add(new FlagItem(zhao39, str39));
                string str40 = "工作类型"; int zhao40 = gbs.GetMatchIndex(str40, getTxt); arlist.Add(new FlagItem(zhao40, str40));
                string str41 = "教育程度"; int zhao41 = gbs.GetMatchIndex(str41, getTxt); arlist.Add(new FlagItem(zhao41, str41));
                string str42 = "期望职位"; int zhao42 = gbs.GetMatchIndex(str42, getTxt); arlist.Add(new FlagItem(zhao42, str42));
                string str43 = "期望薪资"; int zhao43 = gbs.GetMatchIndex(str43, getTxt); arlist.Add(new FlagItem(zhao43, str43));
                string str44 = "期望工作地点"; int zhao44 = gbs.GetMatchIndex(str44, getTxt); arlist.Add(new FlagItem(zhao44, str44));
                string str54 = "期望行业"; int zhao54 = gbs.GetMatchIndex(str54, getTxt); arlist.Add(new FlagItem(zhao54, str54));
                string str46 = "职业专长"; int zhao46 = gbs.GetMatchIndex(str46, getTxt); arlist.Add(new FlagItem(zhao46, str46));
                string str47 = "电子邮箱"; int zhao47 = gbs.GetMatchIndex(str47, getTxt); arlist.Add(new FlagItem(zhao47, str47));
                string str48 = "电话"; int zhao48 = gbs.GetMatchIndex(str48, getTxt); arlist.Add(new FlagItem(zhao48, str48));
                string str49 = "求职意向"; int zhao49 = gbs.GetMatchIndex(str49, getTxt); arlist.Add(new FlagItem(zhao49, str49));
                string str50 = "到岗所需时间"; int zhao50 = gbs.GetMatchIndex(str50, getTxt); arlist.Add(new FlagItem(zhao50, str50));
                string str61 = "出生日期"; int zhao61 = gbs.GetMatchIndex(str61, getTxt); arlist.Add(new FlagItem(zhao61, str61));
                string str62 = "现住址"; int zhao62 = gbs.GetMatchIndex(str62, getTxt); arlist.Add(new FlagItem(zhao62, str62));
                string str65 = "专业"; int zhao65 = gbs.GetMatchIndex(str65, getTxt); arlist.Add(new FlagItem(zhao65, str65));
                string str92 = "出生年月"; int zhao92 = gbs.GetMatchIndex(str92, getTxt); arlist.Add(new FlagItem(zhao92, str92));
                string str93 = "出身年月"; int zhao93 = gbs.GetMatchIndex(str93, getTxt); arlist.Add(new FlagItem(zhao93, str93));
                string str66 = "工作经验";
                string str67 = "学历以及专业"; int zhao67 = gbs.GetMatchIndex(str67, getTxt); arlist.Add(new FlagItem(zhao67, str67));
                string str70 = "E-mail"; int zhao70 = gbs.GetMatchIndex(str70, getTxt); arlist.Add(new FlagItem(zhao70, str70));
                string str71 = "原籍"; int zhao71 = gbs.GetMatchIndex(str71, getTxt); arlist.Add(new FlagItem(zhao71, str71));
                // 政治面貌 here, and 技术特长 below, only end other fields; neither is read as a value.
                string str52 = "政治面貌"; int zhao52 = gbs.GetMatchIndex(str52, getTxt); arlist.Add(new FlagItem(zhao52, str52));
                string str94 = "民族"; int zhao94 = gbs.GetMatchIndex(str94, getTxt); arlist.Add(new FlagItem(zhao94, str94));
                string str95 = "毕业院校"; int zhao95 = gbs.GetMatchIndex(str95, getTxt); arlist.Add(new FlagItem(zhao95, str95));
                string str19 = "自我评价"; int zhao19 = gbs.GetMatchIndex(str19, getTxt); arlist.Add(new FlagItem(zhao19, str19));
                string str20 = "教育背景"; int zhao20 = gbs.GetMatchIndex(str20, getTxt); arlist.Add(new FlagItem(zhao20, str20));
                string str21 = "教育经历"; int zhao21 = gbs.GetMatchIndex(str21, getTxt); arlist.Add(new FlagItem(zhao21, str21));
                string str22 = "项目经验"; int zhao22 = gbs.GetMatchIndex(str22, getTxt); arlist.Add(new FlagItem(zhao22, str22));
                string str23 = "语言能力"; int zhao23 = gbs.GetMatchIndex(str23, getTxt); arlist.Add(new FlagItem(zhao23, str23));
                string str96 = "现居住地"; int zhao96 = gbs.GetMatchIndex(str96, getTxt); arlist.Add(new FlagItem(zhao96, str96));
                string str97 = "手机"; int zhao97 = gbs.GetMatchIndex(str97, getTxt); arlist.Add(new FlagItem(zhao97, str97));
                string str98 = "Email"; int zhao98 = getTxt.ToLower().IndexOf("email"); arlist.Add(new FlagItem(zhao98, str98));
                string str99 = "IT技能"; int zhao99 = getTxt.ToLower().IndexOf("it技能"); arlist.Add(new FlagItem(zhao99, str99));
                string str100 = "电子邮件"; int zhao100 = gbs.GetMatchIndex(str100, getTxt); arlist.Add(new FlagItem(zhao100, str100));
                string str101 = "特长技能"; int zhao101 = gbs.GetMatchIndex(str101, getTxt); arlist.Add(new FlagItem(zhao101, str101));
                string str102 = "籍贯"; int zhao102 = gbs.GetMatchIndex(str102, getTxt); arlist.Add(new FlagItem(zhao102, str102));
                string str103 = "希望行业"; int zhao103 = gbs.GetMatchIndex(str103, getTxt); arlist.Add(new FlagItem(zhao103, str103));
                string str104 = "目标地点"; int zhao104 = gbs.GetMatchIndex(str104, getTxt); arlist.Add(new FlagItem(zhao104, str104));
                string str105 = "期望工资"; int zhao105 = gbs.GetMatchIndex(str105, getTxt); arlist.Add(new FlagItem(zhao105, str105));
                string str106 = "目标职能"; int zhao106 = gbs.GetMatchIndex(str106, getTxt); arlist.Add(new FlagItem(zhao106, str106));
                string str107 = "期望薪金"; int zhao107 = gbs.GetMatchIndex(str107, getTxt); arlist.Add(new FlagItem(zhao107, str107));
                string str108 = "英语水平"; int zhao108 = gbs.GetMatchIndex(str108, getTxt); arlist.Add(new FlagItem(zhao108, str108));
                string str109 = "技术特长"; int zhao109 = gbs.GetMatchIndex(str109, getTxt); arlist.Add(new FlagItem(zhao109, str109));
                //工作经历
                string str130 = "工作经历";
                int workpoint = -1;
                int worakexpPoint = -1;//工作经验
                if (datePoint > 0)
                {
                    // The work-heading search matches the other overload: last 工作经历 before the
                    // first date range, then the last 工作经验 before it, then the alternative
                    // headings in order, then the last 工作经历 anywhere.
                    workpoint = getTxt.Substring(0, datePoint).LastIndexOf(str130);
                    if (workpoint == -1)
                    {
                        workpoint = getTxt.Substring(0, datePoint).LastIndexOf(str66);
                        if (workpoint == -1)
                        {
                            string[] sH = { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                            for (int i = 0; i < 6; i++)
                            {
                                int isHas = getTxt.Substring(0, datePoint).LastIndexOf(sH[i]);
                                if (isHas > 0)
                                {
                                    workpoint = isHas; break;
                                }
                            }


                        }
                    }
                    worakexpPoint = workpoint;
                }
                if (workpoint == -1)
                {
                    workpoint = getTxt.LastIndexOf(str130);
                }

                arlist.Add(new FlagItem(workpoint, str130));

                //工作经验
                if (worakexpPoint == -1)
                {
                    if (zhao49 > 0)
                    {
                        // 工作经验 after 求职意向 is used when the date-based search gave nothing; it is
                        // recorded in arlist even when not found.
                        worakexpPoint = getTxt.IndexOf(str66, zhao49);
                        arlist.Add(new FlagItem(worakexpPoint, str66));
                    }
                    else
                    {
                        worakexpPoint = getTxt.LastIndexOf(str66);
                        arlist.Add(new FlagItem(worakexpPoint, str66));
                    }
                }


                string str110 = "国籍"; int zhao110 = gbs.GetMatchIndex(str110, getTxt); arlist.Add(new FlagItem(zhao110, str110));
                string str111 = "户口所在地"; int zhao111 = gbs.GetMatchIndex(str111, getTxt); arlist.Add(new FlagItem(zhao111, str111));
                string str112 = "婚姻状况"; int zhao112 = gbs.GetMatchIndex(str112, getTxt); arlist.Add(new FlagItem(zhao112, str112));
                string str113 = "教育培训"; int zhao113 = gbs.GetMatchIndex(str113, getTxt); arlist.Add(new FlagItem(zhao113, str113));
                string str114 = "婚否"; int zhao114 = gbs.GetMatchIndex(str114, getTxt); arlist.Add(new FlagItem(zhao114, str114));
                string str115 = "身高"; int zhao115 = gbs.GetMatchIndex(str115, getTxt); arlist.Add(new FlagItem(zhao115, str115));
                string str116 = "户籍"; int zhao116 = gbs.GetMatchIndex(str116, getTxt); arlist.Add(new FlagItem(zhao116, str116));
                string str117 = "希望职能"; int zhao117 = gbs.GetMatchIndex(str117, getTxt); arlist.Add(new FlagItem(zhao117, str117));
                string str118 = "联系方式"; int zhao118 = gbs.GetMatchIndex(str118, getTxt); arlist.Add(new FlagItem(zhao118, str118));
                string str119 = "所在地区"; int zhao119 = gbs.GetMatchIndex(str119, getTxt); arlist.Add(new FlagItem(zhao119, str119));
                string str120 = "健康状况"; int zhao120 = gbs.GetMatchIndex(str120, getTxt); arlist.Add(new FlagItem(zhao120, str120));
                string str121 = "生日："; int zhao121 = gbs.GetMatchIndex(str121, getTxt); arlist.Add(new FlagItem(zhao121, str121));
                // 公司： and 职位： use a full-width colon here, unlike the half-width forms in the
                // other overload, so the slice start skips that colon.
                string str122 = "公司："; int zhao122 = gbs.GetMatchIndex(str122, getTxt); arlist.Add(new FlagItem(zhao122, str122));
                string str123 = "职位："; int zhao123 = gbs.GetMatchIndex(str123, getTxt); arlist.Add(new FlagItem(zhao123, str123));
                string str125 = "学校："; int zhao125 = gbs.GetMatchIndex(str125, getTxt); arlist.Add(new FlagItem(zhao125, str125));
                string str126 = "学校行业："; int zhao126 = gbs.GetMatchIndex(str126, getTxt); arlist.Add(new FlagItem(zhao126, str126));
                string str127 = "期望月薪："; int zhao127 = gbs.GetMatchIndex(str127, getTxt); arlist.Add(new FlagItem(zhao127, str127));
                string str128 = "期望薪水"; int zhao128 = gbs.GetMatchIndex(str128, getTxt); arlist.Add(new FlagItem(zhao128, str128));

                string man = "男";
                string woman = "女";
                int manPoint = gbs.GetMatchIndex(man, getTxt);
                int womanPoint = gbs.GetMatchIndex(woman, getTxt);
                string A0102 = "";
                // Gender follows the same rules as in the other overload: a lone 男 or 女 wins, the
                // earlier wins when both occur, and 先生 or 小姐 decide otherwise.
                if ((manPoint > 0) && (womanPoint == -1))
                {
                    A0102 = man;
                    zhao2 = manPoint - str2.Length;
                }
                else if ((womanPoint > 0) && (manPoint == -1))
                {
                    A0102 = woman;
                    zhao2 = womanPoint - str2.Length;
                }
                else if ((manPoint != -1) && (womanPoint != -1) && (manPoint < womanPoint))
                {
                    A0102 = "男";
                }
                else if ((manPoint != -1) && (womanPoint != -1) && (womanPoint < manPoint))
                {
                    A0102 = "女";
                }
                else if (gbs.GetMatchIndex("先生", getTxt) > 0)
                {
                    A0102 = "男";
                }
                else if (gbs.GetMatchIndex("小姐", getTxt) > 0)
                {
                    A0102 = "女";
                }

                #region
                // 解析姓名
                string A0101 = "";
                // A layout where the name follows 姓名|个人电话 directly is handled first. That label is
                // 7 characters long, so the 3 characters after it are taken and any 1 removed:
                // 姓名|个人电话张三138 gives 张三1 and then 张三. If fewer than 3 characters follow, Substring
                // throws and the outer catch returns false.
                int nameTelPoint = getTxt.IndexOf("姓名|个人电话");
                if (nameTelPoint > 0)
                {
                    A0101 = getTxt.Substring(nameTelPoint + 7, 3).Replace("1", "").ToString();
                    // zhao1 becomes -1 so later steps behave as if no 姓名 label existed: phone and
                    // email are searched over the whole text, the first email duplicate branch is
                    // skipped, and any 户口 counts because it lies after -1.
                    zhao1 = -1;
                }
                else if (zhao1 >= 0)
                {
                    // Otherwise the name is the slice from 姓名 to the nearest later label, as in
                    // the other overload, with the same sentinel test.
                    int xingmin = 1000000;
                    string stromgxingming = "";
                    foreach (FlagItem fg in arlist)
                    {
                        if (fg.Index > zhao1)
                        {
                            if (fg.Index < xingmin)
                            {
                                xingmin = fg.Index;
                                stromgxingming = fg.Value;
                            }
                        }
                    }
                    if (getTxt.Length > (xingmin - zhao1 - str1.Length))
                    {
                        A0101 = (getTxt.Substring(zhao1 + str1.Length, xingmin - zhao1 - str1.Length)).Replace("：", "").Replace(":", "");
                    }
                    // Here the next label can really be 性别, so a slice over three characters is
                    // cut to three only when some other label follows. When 性别 follows, a slice of
                    // 4 to 30 characters is kept whole.
                    if ((A0101.Length > 3) && (stromgxingming != "性别"))
                    {
                        A0101 = A0101.Substring(0, 3);
                    }
                    else if ((stromgxingming == "性别") && (A0101.Length > 30))
                    {
                        //当返回的姓名中含有性别时
                        System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        // When 性别 follows and the slice exceeds 30 characters, a regex looks for
                        // 姓名, two or three CJK characters and 性别 with 男 or 女, and keeps the part
                        // between the labels: 姓名：张三性别：男 gives 张三. With no match the name becomes
                        // empty and the fallbacks below run.
                        System.Text.RegularExpressions.Match m = r.Match(getTxt);
                        System.Text.RegularExpressions.GroupCollection mg = m.Groups;
                        A0101 = mg[0].Value;
                        if (A0101.Trim() != "")
                        {
                            A0101 = A0101.Substring(0, A0101.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }
                else
                {
                    //直接匹配中文
                    System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{3}");
                    // No 姓名 label and no special layout: the same three-character run,
                    // bracketed-age, piece-testing and surname fallbacks as in the other overload
                    // follow.
                    System.Text.RegularExpressions.Match m = r.Match(getTxt);
                    System.Text.RegularExpressions.GroupCollection mg = m.Groups;
                    string strxingming = mg[0].Value;
                    if (strxingming.Trim() != "")
                    {
                        A0101 = strxingming;
                        if (getSubject.IndexOf(A0101) < 0)
                        {
                            A0101 = "";
                        }
                    }
                    if (A0101 == "")
                    {
                        r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}[\\(（]{1}[男女]{1}[/,]{0,1}[0-9]{2}岁[\\)）]{1}");
                        m = r.Match(getTxt);
                        mg = m.Groups;
                        A0101 = mg[0].Value;
                        if (A0101.Trim() != "")
                        {
                            if (A0101.IndexOf("（") > 0)
                            {
                                A0101 = A0101.Substring(0, A0101.IndexOf("（"));
                            }
                            else if (A0101.IndexOf("(") > 0)
                            {
                                A0101 = A0101.Substring(0, A0101.IndexOf("("));
                            }
                        }
                    }
                }

                if (A0101.Trim() == "")
                {
                    // Piece testing against the subject as in the other overload: three
                    // characters, then characters 1 and 2, then the first two, else back to the
                    // first three.
                    System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                    System.Text.RegularExpressions.Match m = r.Match(getTxt);
                    System.Text.RegularExpressions.GroupCollection mg = m.Groups;
                    string strxingming = mg[0].Value;
                    if (strxingming.Trim() != "" && strxingming.Length > 5)
                    {
                        A0101 = strxingming.Substring(0, 3);
                        if (getSubject.IndexOf(A0101) < 0)
                        {
                            A0101 = strxingming.Substring(1, 2);
                            if (getSubject.IndexOf(A0101) < 0)
                            {
                                A0101 = strxingming.Substring(0, 2);
                                if (getSubject.IndexOf(A0101) < 0)
                                {
                                    A0101 = strxingming.Substring(0, 3);
                                }
                            }
                        }
                    }
                    else
                    {
                        r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                        m = r.Match(getTxt);
                        mg = m.Groups;
                        strxingming = mg[0].Value;
                        if (strxingming.Trim() != "" && strxingming.Length > 5)
                        {
                            A0101 = strxingming.Substring(0, 3);
                            if (getSubject.IndexOf(A0101) < 0)
                            {
                                A0101 = strxingming.Substring(1, 2);
                                if (getSubject.IndexOf(A0101) < 0)
                                {
                                    A0101 = strxingming.Substring(0, 2);
                                    if (getSubject.IndexOf(A0101) < 0)
                                    {
                                        A0101 = strxingming.Substring(0, 3);
                                    }
                                }
                            }
                        }
                        else
                        {
                            r = new System.Text.RegularExpressions.Regex("[\\u4e00-\\u9fa5]{2,3}匹配度：");
                            m = r.Match(getTxt);
                            mg = m.Groups;
                            strxingming = mg[0].Value;
                            if (strxingming.Trim() != "" && strxingming.Length > 5)
                            {
                                A0101 = strxingming.Substring(0, 3);
                                if (getSubject.IndexOf(A0101) < 0)
                                {
                                    A0101 = strxingming.Substring(0, 2);
                                    if (getSubject.IndexOf(A0101) < 0)
                                    {
                                        A0101 = strxingming.Substring(0, 3);
                                    }
                                }
                            }
                        }
                    }
                    if (A0101.Trim() == "")
                    {
                        r = new System.Text.RegularExpressions.Regex("[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\\u4e00-\\u9fa5]{2}");
                        // The surname-led search runs on the subject, not on the résumé text,
                        // first for three characters and then for two.
                        m = r.Match(getSubject);
                        mg = m.Groups;
                        A0101 = mg[0].Value;
                        if (A0101.Trim() == "")
                        {
                            r = new System.Text.RegularExpressions.Regex("[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\\u4e00-\\u9fa5]{1}");
                            m = r.Match(getSubject);
                            mg = m.Groups;
                            A0101 = mg[0].Value;
                        }
                        if (A0101.Trim() == "" && getSubject.Length < 80)
                        {
                            // A short subject is the final source of the name, with .docx stripped
                            // before .doc.
                            A0101 = getSubject.Replace(".docx", "").Replace(".html", "").Replace(".html", "").Replace(".doc", "");
                        }
                    }

                }


                #endregion

                #region

                //出生日期(年月)
                if (zhao61 > 0)
                {
                    // Birth labels are tried in the order 出生日期, 出生年月, 出身年月, 生日：. Since 出生日期 has no
                    // colon here, the colon after it is removed by the Replace calls instead of
                    // being skipped as part of the label.
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao61) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }

                    if (getTxt.Length > (chushi - zhao61 - str61.Length))
                    {
                        strStarWorkTime = (getTxt.Substring(zhao61 + str61.Length, chushi - zhao61 - str61.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhao92 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao92) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }

                    if (getTxt.Length > (chushi - zhao92 - str92.Length))
                    {
                        strStarWorkTime = (getTxt.Substring(zhao92 + str92.Length, chushi - zhao92 - str92.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhao93 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao93) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }

                    if (getTxt.Length > (chushi - zhao93 - str93.Length))
                    {
                        strStarWorkTime = (getTxt.Substring(zhao93 + str93.Length, chushi - zhao93 - str93.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhao121 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao121) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }

                    if (getTxt.Length > (chushi - zhao121 - str121.Length))
                    {
                        strStarWorkTime = (getTxt.Substring(zhao121 + str121.Length, chushi - zhao121 - str121.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhao39 > 0)
                {
                    // The 年龄 fallback stores a two-digit age, as in the other overload.
                    System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("年龄[：:]{0,1}[0-9]{2}");
                    System.Text.RegularExpressions.Match m = r.Match(getTxt);
                    System.Text.RegularExpressions.GroupCollection mg = m.Groups;
                    strStarWorkTime = mg[0].Value;
                    if (strStarWorkTime.Trim() != "")
                    {
                        strStarWorkTime = strStarWorkTime.Substring(strStarWorkTime.Length - 2, 2);
                    }
                }
                else
                {
                    strStarWorkTime = gbs.getBirthForOther(getTxt);
                }
                if (strStarWorkTime.Length > 12)
                {
                    strStarWorkTime = strStarWorkTime.Substring(0, 12);
                }
                #endregion

                #region
                //A0116
                //手机
                string A0116 = "";
                // Phone and email are searched from 姓名 on when that label sits above position 0;
                // after the 姓名|个人电话 layout zhao1 is -1 and the whole text is searched.
                if (zhao1 > 0)
                {
                    A0116 = Getphone51job(getTxt.Substring(zhao1, getTxt.Length - zhao1));
                }
                if (A0116.Trim() == "")
                {
                    A0116 = GetphoneZhaoPin1(getTxt);
                    if (A0116.Trim() == "")
                    {
                        A0116 = Getphone51job(getTxt);
                    }
                }
                //邮箱
                string A0122 = "";
                if (zhao1 > 0)
                {
                    A0122 = gbs.getEmail(getTxt.Substring(zhao1, getTxt.Length - zhao1));
                }
                else
                {
                    A0122 = gbs.getEmail(getTxt);
                }
                if (A0122 != "")
                {
                    A0122 = A0122.ToLower().Replace(".comm", ".com");
                    if (A0122.IndexOf("电子邮件") >= 0)
                    {
                        int a = A0122.IndexOf("电子邮件");
                        A0122 = A0122.Substring(a + 4, A0122.Length - a - 4);
                    }
                    else if (A0122.IndexOf("邮箱") >= 0)
                    {
                        int b = A0122.IndexOf("邮箱");
                        A0122 = A0122.Substring(b + 2, A0122.Length - b - 2);
                    }
                    else if (A0122.IndexOf("e-mail") >= 0)
                    {
                        int d = A0122.IndexOf("e-mail");
                        A0122 = A0122.Substring(d + 6, A0122.Length - d - 6);
                    }
                    if (A0122.Length > 100)
                    {
                        A0122 = A0122.Substring(0, 100);
                    }
                }

                LsDataAccess.TDataAccess myDataAccess = new LsDataAccess.TDataAccess();


                // Duplicate chain here: email with the 姓名 label, email with a listed domain
                // fragment, then name, gender and birth, then email together with phone, then
                // subject. As before only one branch runs, and a miss falls through to the phone
                // check below.
                if ((A0122.Trim() != "") && (zhao1 > 0))
                {
                    //对邮箱进行判断
                    string strsql1 = "";
                    strsql1 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + A0122.Replace("'", "''") + "'";
                    object o = myDataAccess.ExecuteScalar(strsql1);
                    if (o != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(o.ToString());
                        return true;
                    }
                }
                else if ((A0122.Trim() != "") && ((A0122.IndexOf("163.") > 0) || (A0122.IndexOf("126.") > 0) || (A0122.IndexOf("hotmail.") > 0) || (A0122.IndexOf("yahoo.") > 0) || (A0122.IndexOf("qq.com") > 0) || (A0122.IndexOf("sina.") > 0) || (A0122.IndexOf("sohu.") > 0) || (A0122.IndexOf("gmail.") > 0)))
                {
                    //对邮箱进行判断
                    string strsql1 = "";
                    strsql1 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + A0122.Replace("'", "''") + "'";
                    object o = myDataAccess.ExecuteScalar(strsql1);
                    if (o != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(o.ToString());
                        return true;
                    }
                }
                else if ((A0101.Trim() != "") && (A0102.Trim() != "") && (strStarWorkTime.Trim() != ""))
                {
                    //对姓名进行判断
                    string strsql1 = "";
                    // Name, gender and birth are compared when all three exist. In this overload
                    // this comes before any phone comparison, whereas the other overload checks a
                    // phone alone first.
                    strsql1 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + SqlText(A0101) + "' and A0102='" + A0102 + "' and A0103='" + SqlText(strStarWorkTime) + "'";
                    object o = myDataAccess.ExecuteScalar(strsql1);
                    if (o != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(o.ToString());
                        return true;
                    }
                }
                else if ((A0122.Trim() != "") && (A0116.Trim() != ""))
                {
                    //对邮箱进行判断
                    string strsql1 = "";
                    // Reached with a non-empty email that had neither the 姓名 label nor a listed
                    // domain: a row matches only when both A0122 and A0118 equal the email and
                    // phone.
                    strsql1 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + A0122.Replace("'", "''") + "' and A0118='" + SqlText(A0116.Trim()) + "'";
                    object o = myDataAccess.ExecuteScalar(strsql1);
                    if (o != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(o.ToString());
                        return true;
                    }
                }
                else
                {
                    //对Subject进行验证
                    TDataAccess mytda222 = new TDataAccess();
                    string strsql111 = "";
                    // Subject fallback, narrowed by name, gender and phone when each is present.
                    strsql111 = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + getSubject.Replace("'", "''") + "' ";
                    if (A0101 != "")
                    {
                        strsql111 = strsql111 + " and A0101='" + SqlText(A0101) + "'";
                    }
                    if (A0102 != "")
                    {
                        strsql111 = strsql111 + " and A0102='" + A0102 + "'";
                    }
                    if (A0116 != "")
                    {
                        strsql111 = strsql111 + " and A0118='" + SqlText(A0116) + "'";
                    }
                    object o222 = mytda222.ExecuteScalar(strsql111);
                    if (o222 != null)
                    {
                        SameResumeID = int.Parse(o222.ToString());
                        SameResume = true;
                        return true;
                    }
                }

                // Runs after the chain whenever none of its branches returned: an 11-character
                // phone is compared with A0118 on its own, even if an email branch already ran
                // without a match.
                if ((A0116.Trim() != "") && (A0116.Trim().Length == 11))
                {
                    //对手机进行判断
                    string strsql1 = "";
                    strsql1 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + SqlText(A0116.Trim()) + "'";
                    object o = myDataAccess.ExecuteScalar(strsql1);
                    if (o != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(o.ToString());
                        return true;
                    }
                }
                #endregion

                #region
                //婚姻状况
                string A0105 = "";
                // Marital status, with 未婚 taking precedence over 已婚.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    A0105 = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    A0105 = "已婚";
                }

                //居住地址
                string A0107 = "";
                // Residence from 居住地, with 地址 not a boundary, or from 现住址. There is no GetA0112
                // fallback in this overload, so the value can stay empty.
                if (zhao3 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao3) && (fg.Index < chushi) && (fg.Value != "地址"))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (getTxt.Length > (chushi - zhao3 - str3.Length))
                    {
                        A0107 = (getTxt.Substring(zhao3 + str3.Length, chushi - zhao3 - str3.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhao62 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao62) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (getTxt.Length > (chushi - zhao62 - str62.Length))
                    {
                        A0107 = (getTxt.Substring(zhao62 + str62.Length, chushi - zhao62 - str62.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                if (A0107.Length > 50)
                {
                    A0107 = A0107.Substring(0, 2);
                }

                //工作年限
                string A0111 = "";
                // Work years: GetnianxianJob, then the 工作年限 slice, then the ordered keyword list,
                // as in the other overload.
                A0111 = GetnianxianJob(getTxt);
                if ((A0111.Trim() == "") && (zhao4 > 0))
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao4) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }

                    if (chushi != 1000000)
                    {
                        A0111 = (getTxt.Substring(zhao4 + str4.Length, chushi - zhao4 - str4.Length)).Replace("：", "").Replace(":", "");
                        if (A0111.Length > 50)
                        {
                            A0111 = A0111.Substring(0, 49);
                        }
                    }
                }
                if (A0111.Trim() == "")
                {
                    string pp1 = "在读学生";
                    string pp2 = "应届毕业生";
                    string pp3 = "一年以上";
                    string pp4 = "二年以上";
                    string pp5 = "三年以上";
                    string pp6 = "五年以上";
                    string pp7 = "八年以上";
                    string pp8 = "十年以上";
                    string pp9 = "一年半";
                    string pp10 = "一年";
                    string pp11 = "二年半";
                    string pp12 = "二年";
                    string pp13 = "三年半";
                    string pp14 = "三年";
                    string pp15 = "四年半";
                    string pp16 = "四年";
                    string pp17 = "五年半";
                    string pp18 = "五年";
                    string pp19 = "半年";
                    string pp20 = "1年以上";
                    string pp21 = "2年以上";
                    string pp22 = "3年以上";
                    string[] pps = { pp1, pp2, pp3, pp4, pp5, pp6, pp7, pp8, pp9, pp10, pp11, pp12, pp13, pp14, pp15, pp16, pp17, pp18, pp19, pp20, pp21, pp22 };
                    for (int p = 0; p < pps.Length; p++)
                    {
                        if (gbs.GetMatchIndex(pps[p].ToString(), getTxt) > 0)
                        {
                            A0111 = pps[p].Trim().ToString();
                            break;
                        }
                    }
                }

                //年薪
                string A0125 = "";
                string A0110 = "";
                // Current annual salary from 目前年薪, empty when no later label ends it.
                if (zhao6 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao6) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if ((chushi - zhao6 - str6.Length) < getTxt.Length)
                    {
                        A0125 = (getTxt.Substring(zhao6 + str6.Length, chushi - zhao6 - str6.Length)).Replace("：", "").Replace(":", "");
                        if (A0125.Length > 50)
                        {
                            A0125 = A0125.Substring(0, 50);
                        }
                    }
                }

                //教育背景
                A0110 = "";
                // Education text from 教育背景, 教育经历 or 教育培训, running to the end of the text, up to
                // 400 characters, when no label follows.
                if (zhao20 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao20) && (fg.Index < chushi) && (fg.Value != "专业") && (fg.Value != "毕业院校"))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }

                    if ((chushi - zhao20 - str20.Length) < getTxt.Length)
                    {
                        A0110 = (getTxt.Substring(zhao20 + str20.Length, chushi - zhao20 - str20.Length)).Replace("：", "").Replace(":", "");
                    }
                    else if (chushi == 1000000)
                    {
                        A0110 = (getTxt.Substring(zhao20 + str20.Length, getTxt.Length - zhao20 - str20.Length)).Replace("'", "''");
                        if (A0110.Length > 400)
                        {
                            A0110 = A0110.Substring(0, 400);
                        }
                    }
                }
                else if (zhao21 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao21) && (fg.Index < chushi) && (fg.Value != "专业"))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if ((chushi - zhao21 - str21.Length) < getTxt.Length)
                    {
                        A0110 = (getTxt.Substring(zhao21 + str21.Length, chushi - zhao21 - str21.Length)).Replace("：", "").Replace(":", "");
                    }
                    else if (chushi == 1000000)
                    {
                        A0110 = (getTxt.Substring(zhao21 + str21.Length, getTxt.Length - zhao21 - str21.Length)).Replace("'", "''");
                        if (A0110.Length > 400)
                        {
                            A0110 = A0110.Substring(0, 400);
                        }
                    }
                }
                else if (zhao113 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao113) && (fg.Index < chushi) && (fg.Value != "专业"))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if ((chushi - zhao113 - str113.Length) < getTxt.Length)
                    {
                        A0110 = (getTxt.Substring(zhao113 + str113.Length, chushi - zhao113 - str113.Length)).Replace("：", "").Replace(":", "");
                    }
                    else if (chushi == 1000000)
                    {
                        A0110 = (getTxt.Substring(zhao113 + str113.Length, getTxt.Length - zhao113 - str113.Length)).Replace("'", "''");
                        if (A0110.Length > 400)
                        {
                            A0110 = A0110.Substring(0, 400);
                        }
                    }
                }
                // Doubled because A0110 is concatenated into the follow-up update.
                A0110 = A0110.Replace("'", "''");
                //学历
                string A0117 = "";
                // Education level from the education text, then the whole text, with 未填写 treated
                // as empty.
                if (A0110 != "")
                {
                    A0117 = gbs.getXueLiWgx2(A0110);
                }
                if (A0117 == "" || A0117 == "未填写")
                {
                    A0117 = gbs.getXueLiWgx2(getTxt);
                }
                if (A0117 == "" || A0117 == "未填写")
                {
                    if (zhao67 > 0)
                    {
                        int chushi = 1000000;
                        foreach (FlagItem fg in arlist)
                        {
                            if ((fg.Index > zhao67) && (fg.Index < chushi) && (fg.Value != str65))
                            {
                                chushi = fg.Index;
                                string stromgchushi = fg.Value;
                            }
                        }

                        if (chushi != 1000000)
                        {
                            A0117 = (getTxt.Substring(zhao67 + str67.Length, chushi - zhao67 - str67.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (zhao17 > 0)
                    {
                        // Here the bare 学历 label is the second label choice after 学历以及专业; a slice
                        // longer than 20 characters is discarded just below.
                        int chushi = 1000000;
                        foreach (FlagItem fg in arlist)
                        {
                            if ((fg.Index > zhao17) && (fg.Index < chushi))
                            {
                                chushi = fg.Index;
                                string stromgchushi = fg.Value;
                            }
                        }
                        if ((chushi - zhao17 - str17.Length) < getTxt.Length)
                        {
                            A0117 = (getTxt.Substring(zhao17 + str17.Length, chushi - zhao17 - str17.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (A0117.Length > 20)
                    {
                        A0117 = "";
                    }
                }
                //电话
                string A0201 = "";
                // Current time, which the positional insert writes to column A0117.
                System.DateTime It = DateTime.Now; string It1 = It.ToString("yyyy-MM-dd HH:mm:ss");
                // Phone label fallbacks in the order 移动电话, 联系电话, 电话, 手机, each used only while no
                // number has been found.
                if ((zhao10 > 0) & (A0116.Trim() == ""))
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao10) && (fg.Index < chushi) && (fg.Value != "电话"))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if ((chushi - zhao10 - str10.Length) < getTxt.Length)
                    {
                        A0116 = (getTxt.Substring(zhao10 + str10.Length, chushi - zhao10 - str10.Length)).Replace("：", "").Replace(":", "");
                    }
                    else if (chushi == 1000000)
                    {
                        A0116 = (getTxt.Substring(zhao10 + str10.Length, getTxt.Length - zhao10 - str10.Length)).Replace("：", "").Replace(":", "");
                    }

                }
                if (A0116.Trim() == "")
                {
                    if (zhao38 > 0)
                    {
                        //找手机
                        int chushi = 1000000;
                        foreach (FlagItem fg in arlist)
                        {
                            if ((fg.Index > zhao38) && (fg.Index < chushi) && (fg.Value != "电话"))
                            {
                                chushi = fg.Index;
                                string stromgchushi = fg.Value;
                            }
                        }
                        if ((chushi == 1000000) || ((chushi - zhao38 - str38.Length) > getTxt.Length))
                        {
                            A0116 = (getTxt.Substring(zhao38 + str38.Length, 8)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            A0116 = (getTxt.Substring(zhao38 + str38.Length, chushi - zhao38 - str38.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (zhao48 > 0)
                    {
                        int chushi = 1000000;
                        foreach (FlagItem fg in arlist)
                        {
                            if ((fg.Index > zhao48) && (fg.Index < chushi))
                            {
                                chushi = fg.Index;
                                string stromgchushi = fg.Value;
                            }
                        }
                        if ((chushi == 1000000) || ((chushi - zhao48 - str48.Length) > getTxt.Length))
                        {
                            A0116 = (getTxt.Substring(zhao48 + str48.Length, 8)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            A0116 = (getTxt.Substring(zhao48 + str48.Length, chushi - zhao48 - str48.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (zhao97 > 0)
                    {
                        int chushi = 1000000;
                        foreach (FlagItem fg in arlist)
                        {
                            if ((fg.Index > zhao97) && (fg.Index < chushi))
                            {
                                chushi = fg.Index;
                                string stromgchushi = fg.Value;
                            }
                        }
                        if ((chushi == 1000000) || ((chushi - zhao97 - str97.Length) > getTxt.Length))
                        {
                            A0116 = (getTxt.Substring(zhao97 + str97.Length, 11)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            A0116 = (getTxt.Substring(zhao97 + str97.Length, chushi - zhao97 - str97.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // Same normalising as in the other overload: over 20 characters starting with 1
                // keeps 11, over 20 otherwise is dropped, and shorter values lose non-Latin-1
                // characters and ASCII letters.
                if ((A0116.Length > 20) && (A0116.Substring(0, 1) == "1"))
                {
                    A0116 = A0116.Substring(0, 11);
                }
                else if (A0116.Length > 20)
                {
                    A0116 = "";
                }
                else
                {
                    A0116 = System.Text.RegularExpressions.Regex.Replace(A0116, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                }
                if (A0116.Length > 20)
                {
                    A0116 = A0116.Substring(0, 18);
                }

                //户口
                string A0109 = "";
                // Household registration from 户口所在地, then 户口, 原籍, 籍贯 and 户籍; only 户口所在地 has the
                // fixed 4-character read.
                if (zhao111 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao111) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if ((chushi == 1000000) || ((chushi - zhao111 - str111.Length) > getTxt.Length) || ((chushi - zhao111 - str111.Length) < 0))
                    {
                        A0109 = (getTxt.Substring(zhao111 + str111.Length, 4)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        A0109 = (getTxt.Substring(zhao111 + str111.Length, chushi - zhao111 - str111.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if ((zhao5 > 0) && (zhao5 > zhao1))
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao5) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (chushi != 1000000)
                    {
                        A0109 = (getTxt.Substring(zhao5 + str5.Length, chushi - zhao5 - str5.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhao71 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao71) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (chushi != 1000000)
                    {
                        A0109 = (getTxt.Substring(zhao71 + str71.Length, chushi - zhao71 - str71.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhao102 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao102) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (chushi != 1000000)
                    {
                        A0109 = (getTxt.Substring(zhao102 + str102.Length, chushi - zhao102 - str102.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhao116 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao116) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (chushi != 1000000)
                    {
                        A0109 = (getTxt.Substring(zhao116 + str116.Length, chushi - zhao116 - str116.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                if (A0109.Length > 100)
                {
                    A0109 = A0109.Substring(0, 2);
                }
                #endregion


                // Positional values for the insert, in the same order and with the same column
                // mapping as the other overload.
                sql = "'" + A0101.Replace("'", "''") + "','" + A0102 + "','" + SqlText(strStarWorkTime) + "','" + SqlText(A0107) + "','" + SqlText(A0125) + "'";
                sql = sql + ",'','" + SqlText(A0122) + "','" + A0201 + "','" + It1 + "','" + SqlText(A0116) + "'";

                //第五批
                sql = sql + ",'" + SqlText(A0111) + "','" + SqlText(A0109) + "','" + sValue + "','" + SqlText(A0117) + "'";


                #region
                //期望信息

                string worktime = "";
                // 目标职能 falls back to 寻求职位, which has the same length, so the slice start stays
                // right.
                if (zhao106 < 0)
                {
                    zhao106 = gbs.GetMatchIndex("寻求职位", getTxt);
                }
                string A0173 = "";//期望职位
                string A0166 = "";//期望月薪
                string A0187 = "";//期望工作地
                string A0130 = "";//期望行业
                if (zhao104 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao104) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (chushi != 1000000)
                    {
                        A0187 = (getTxt.Substring(zhao104 + str104.Length, chushi - zhao104 - str104.Length)).Replace("：", "").Replace(":", "");
                    }
                }


                if (zhao105 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao105) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (chushi != 1000000)
                    {
                        A0166 = (getTxt.Substring(zhao105 + str105.Length, chushi - zhao105 - str105.Length)).Replace("：", "").Replace(":", "");
                    }
                    if (A0166.Length > 20)
                    {
                        A0166 = A0166.Substring(0, 20);
                    }
                }
                else if (zhao127 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao127) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (chushi != 1000000)
                    {
                        A0166 = (getTxt.Substring(zhao127 + str127.Length, chushi - zhao127 - str127.Length)).Replace("：", "").Replace(":", "");
                    }
                    if (A0166.Length > 20)
                    {
                        A0166 = A0166.Substring(0, 20);
                    }
                }

                if (zhao106 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao106) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (((chushi - zhao106 - str106.Length) > 0) && ((chushi - zhao106 - str106.Length) < getTxt.Length))
                    {
                        A0173 = (getTxt.Substring(zhao106 + str106.Length, chushi - zhao106 - str106.Length)).Replace("：", "").Replace(":", "");
                    }

                }

                // 期望行业 is read only without 希望行业, and 期望工作地点 below only without 目标地点.
                if ((zhao103 < 0) && (zhao54 > 0))
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao54) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (((chushi - zhao54 - str54.Length) > 0) && (chushi != 1000000))
                    {
                        A0130 = (getTxt.Substring(zhao54 + str54.Length, chushi - zhao54 - str54.Length)).Replace("：", "").Replace(":", "");
                        if (A0130.Length > 500)
                        {
                            A0130 = A0130.Substring(0, 500);
                        }
                    }
                }


                if (A0130.Length > 500)
                {
                    A0130 = A0130.Substring(0, 300);
                }
                if ((zhao104 < 0) && (zhao44 > 0))
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao44) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (((chushi - zhao44 - str44.Length) > 0) && (chushi != 1000000))
                    {
                        A0187 = (getTxt.Substring(zhao44 + str44.Length, chushi - zhao44 - str44.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                if (A0187.Length > 90)
                {
                    A0187 = A0187.Substring(0, 2);
                }
                if ((zhao106 < 0) && (zhao42 > 0))
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao42) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (((chushi - zhao42 - str42.Length) > 0) && (chushi != 1000000))
                    {
                        A0173 = (getTxt.Substring(zhao42 + str42.Length, chushi - zhao42 - str42.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                if (A0173.Length > 100)
                {
                    A0173 = A0173.Substring(0, 100);
                }
                A0173 = A0173.Replace("'", "''");

                //公司
                string A0179 = "";
                // Company from 公司： with a full-width colon. It reaches F4 only through the insert,
                // because the update in this overload does not rewrite F4.
                if (zhao122 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao122) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (((chushi - zhao122 - str122.Length) > 0) && (chushi != 1000000))
                    {
                        A0179 = (getTxt.Substring(zhao122 + str122.Length, chushi - zhao122 - str122.Length)).Replace("：", "");
                        if (A0179.Length > 99)
                        {
                            A0179 = A0179.Substring(0, 99);
                        }
                    }
                }

                //职位
                string F4 = "";
                // Job title from 职位：, capped at 140 characters and stored in A0206 by the insert.
                if (zhao123 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao123) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if (chushi != 1000000)
                    {
                        F4 = (getTxt.Substring(zhao123 + str123.Length, chushi - zhao123 - str123.Length)).Replace("：", "");
                        if (F4.Length > 140)
                        {
                            F4 = F4.Substring(0, 140);
                        }
                    }
                }
                #endregion

                // True once the insert returns an ID, regardless of the follow-up steps.
                bool HandleSuccessNew = false;
                try
                {

                    TDataAccess myDataAccess1 = new TDataAccess();


                    string A0179_1 = "";
                    A0179_1 = getUser;
                    // An empty getDate means now; an unparseable one throws and the catch below
                    // returns false.
                    if (getDate == "")
                    {
                        It = DateTime.Now; getDate = It.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        It = Convert.ToDateTime(getDate); getDate = It.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    valb = valb + "'" + worktime + "','" + SqlText(A0187) + "'";
                    valb = valb + ",'" + SqlText(A0130) + "','" + A0173 + "','" + SqlText(A0166) + "'";

                    //姓名
                    valb = valb + "," + sql + ",'" + SqlText(A0179_1) + "','" + getSubject.Replace("'", "''") + "','" + getDate + "','" + A0105 + "','" + A0179.Replace("'", "''") + "','" + F4.Replace("'", "''") + "' ";

                    string strsql = "";

                    strsql = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                    strsql = strsql + ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105,F4,A0206 ";

                    // Same 25-column positional insert followed by select @@IDentity to read the
                    // new ID.
                    string sql1 = "insert into ZPResumeInfo(" + strsql + ")values(" + valb + ")";
                    sql1 = sql1 + "; select @@IDentity";


                    object oo = myDataAccess1.ExecuteScalar(sql1);
                    if (oo != null)
                    {
                        //新增记录成功---判断其他的信息是否可以成功
                        HandleSuccessNew = true;
                        #region
                        // Follow-up statements are guarded by an empty catch, so their failure
                        // leaves the method returning true.
                        try
                        {
                            string sql11 = "";
                            int workpoint1 = -1;
                            int jiaoyupoint = -1;
                            int xunhuan = -1;
                            int zhengshu = -1;
                            int yuyan = -1;
                            int itstop = -1;
                            int peixun = -1;
                            string strobjgetTxt = "";
                            strobjgetTxt = getTxt;
                            workpoint1 = gbs.GetMatchIndex(key2, strobjgetTxt);
                            arlist.Add(new FlagItem(workpoint1, key2));
                            xunhuan = gbs.GetMatchIndex(key3, strobjgetTxt);
                            arlist.Add(new FlagItem(xunhuan, key3));
                            jiaoyupoint = gbs.GetMatchIndex(key4, strobjgetTxt);
                            if (jiaoyupoint < 0)
                            {
                                key4 = "教育背景";
                                jiaoyupoint = gbs.GetMatchIndex(key4, strobjgetTxt);
                                arlist.Add(new FlagItem(jiaoyupoint, key4));
                            }
                            else
                            {
                                arlist.Add(new FlagItem(jiaoyupoint, key4));
                            }


                            zhengshu = gbs.GetMatchIndex(key5, strobjgetTxt);
                            arlist.Add(new FlagItem(zhengshu, key5));
                            // 语言能力 is searched from the education heading, else from the
                            // work-experience heading, else anywhere.
                            if (jiaoyupoint > 0)
                            {
                                yuyan = strobjgetTxt.IndexOf(key6, jiaoyupoint);
                                arlist.Add(new FlagItem(yuyan, key6));
                            }
                            else if (worakexpPoint > 0)
                            {
                                yuyan = strobjgetTxt.IndexOf(key6, worakexpPoint);
                                arlist.Add(new FlagItem(yuyan, key6));
                            }
                            else
                            {
                                yuyan = gbs.GetMatchIndex(key6, strobjgetTxt);
                                arlist.Add(new FlagItem(yuyan, key6));
                            }
                            itstop = gbs.GetMatchIndex(key7, strobjgetTxt);
                            arlist.Add(new FlagItem(itstop, key7));
                            peixun = gbs.GetMatchIndex(key8, strobjgetTxt);
                            arlist.Add(new FlagItem(peixun, key8));

                            string strWorkExp = "";
                            string strF11 = "";
                            strF11 = gbs.GetF2(getTxt); if (strF11.Length > 20) { strF11 = strF11.Substring(0, 8); }
                            // Work-history slice from the work heading, or else from the
                            // work-experience heading, with 居住地 and 专业 not acting as boundaries
                            // and an 800-character cap when it runs to the end.
                            if (workpoint > 0)
                            {
                                int chushi = 1000000;
                                foreach (FlagItem fg in arlist)
                                {
                                    if ((fg.Index > workpoint) && (fg.Index < chushi) && (fg.Value != str3) && (fg.Value != str65))
                                    {
                                        chushi = fg.Index;
                                        string stromgchushi = fg.Value;
                                    }
                                }

                                if (((chushi != 1000000) && ((chushi - workpoint - str130.Length) < strobjgetTxt.Length)))
                                {
                                    strWorkExp = strobjgetTxt.Substring(workpoint + str130.Length, chushi - workpoint - str130.Length).Replace("'", "''");
                                }
                                else if (chushi == 1000000)
                                {
                                    strWorkExp = strobjgetTxt.Substring(workpoint + str130.Length, strobjgetTxt.Length - workpoint - str130.Length).Replace("'", "''");
                                    if (strWorkExp.Length > 800)
                                    {
                                        strWorkExp = strWorkExp.Substring(0, 800);
                                    }
                                }
                            }
                            else if (worakexpPoint > 0)
                            {
                                int chushi = 1000000;
                                foreach (FlagItem fg in arlist)
                                {
                                    if ((fg.Index > worakexpPoint) && (fg.Index < chushi) && (fg.Value != str3) && (fg.Value != str65))
                                    {
                                        chushi = fg.Index;
                                        string stromgchushi = fg.Value;
                                    }
                                }
                                if ((chushi != 1000000) && ((chushi - worakexpPoint - str66.Length) < strobjgetTxt.Length))
                                {
                                    strWorkExp = strobjgetTxt.Substring(worakexpPoint + str66.Length, chushi - worakexpPoint - str66.Length).Replace("'", "''");
                                }
                                else if (chushi == 1000000)
                                {
                                    strWorkExp = strobjgetTxt.Substring(worakexpPoint + str66.Length, strobjgetTxt.Length - worakexpPoint - str66.Length).Replace("'", "''");
                                    if (strWorkExp.Length > 800)
                                    {
                                        strWorkExp = strWorkExp.Substring(0, 800);
                                    }
                                }
                            }
                            // worktime is computed from the work text. GetF4 is not called in this
                            // overload, so the company stays as parsed before the insert.
                            if (strWorkExp.Trim() != "")
                            {
                                worktime = gbs.GetBeginWorkYear(strWorkExp);
                            }

                            // The update sets A0125 to the new ID, plus A0201, A0110, F1 through a
                            // parameter and F2; CVSource and F4 keep their inserted values.
                            sql11 = "update ZPResumeInfo set A0125='" + oo.ToString() + "',A0201='" + SqlText(worktime) + "',A0110='" + A0110 + "',F1=@strF2,F2='" + SqlText(strF11) + "' where ID=" + oo.ToString();
                            SqlCommand cmd = new SqlCommand(sql11); SqlParameter param = cmd.Parameters.Add("@strF2", System.Data.SqlDbType.Text);
                            param.Value = strWorkExp.Replace("'", "’");
                            myDataAccess.ExecuteNonQuery(cmd);

                            sql11 = " insert into ZPResumeInfo_3 (ResumeID,Content) values (" + oo.ToString() + ",@Content)";
                            cmd = new SqlCommand(sql11);
                            param = cmd.Parameters.Add("@Content", System.Data.SqlDbType.Text);
                            // Same text$$$name$$$email$$$phone$$$ layout as the other overload,
                            // passed as a parameter.
                            param.Value = getTxt.Replace("'", "’") + "$$$" + A0101.Replace("'", "’") + "$$$" + A0122.Replace("'", "’") + "$$$" + A0116.Replace("'", "’")  + "$$$";
                            myDataAccess.ExecuteNonQuery(cmd);




                        }
                        catch (Exception)
                        {
                        }
                        #endregion
                    }
                    else
                    {
                        HandleSuccessNew = false;
                    }
                }
                catch
                {
                    // Date parsing or insert errors give false.
                    HandleSuccessNew = false;
                }

                return HandleSuccessNew;
            }
            catch (Exception)
            {
                // Any exception before the insert gives false with nothing written.
                return false;
            }


        }
        //获取简历详细信息
        /// <summary>
        /// 获取简历详细信息
        /// </summary>
        /// <param name="getTxt"></param>
        /// <param name="getUser"></param>
        /// <param name="MessageID"></param>
        /// <param name="ResumeName"></param>
        /// <param name="subject"></param>
        /// <param name="Date"></param>
        /// <returns></returns>
        public bool Flag20Info(string getTxt, string getUser, string MessageID, string ResumeName, string subject, string Date)
        {
            // Six-argument overload that also records a message ID and a file name. Unlike the
            // five-argument overloads, nothing before the insert sits inside a try, so an
            // exception while parsing or in a duplicate query reaches the caller; only the insert
            // and what follows are guarded. Labels are numbered str1 to str74 differently here,
            // and the duplicate check uses only name, gender and birth or the subject.
            GetBaseInfo gbs = new GetBaseInfo();
            ClearHtml cl = new ClearHtml();
            string sql = ""; string valb = "";
            //关键字
            string key1 = "基本信息";
            // key2 求职意向 is recorded as a section heading only after the insert, where it can end
            // the work-history slice; key3 to key9 correspond to key2 to key8 of the other
            // overloads.
            string key2 = "求职意向";
            string key3 = "自我评价";
            string key4 = "项目经验";
            string key5 = "教育经历";
            string key6 = "证书";
            string key7 = "语言能力";
            string key8 = "IT技能";
            string key9 = "培训经历";

            int tmpPoint1 = gbs.GetMatchIndex(key1, getTxt);//[基本信息]坐标
            if (tmpPoint1 < 0)
            {
                tmpPoint1 = gbs.GetMatchIndex("个人信息", getTxt);//个人信息
            }
            ArrayList arlist = new ArrayList();
            // Position of the first date range, as in the other overloads.
            int datePoint = gbs.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);
            // 姓名 anchors the name and, when above position 0, the start of the email search.
            string str1 = "姓名"; int zhao1 = gbs.GetMatchIndex(str1, getTxt); arlist.Add(new FlagItem(zhao1, str1));
            string str2 = "性别"; int zhao2 = gbs.GetMatchIndex(str2, getTxt); arlist.Add(new FlagItem(zhao2, str2));
            string str3 = "居住地"; int zhao3 = gbs.GetMatchIndex(str3, getTxt); arlist.Add(new FlagItem(zhao3, str3));
            string str4 = "工作年限"; int zhao4 = gbs.GetMatchIndex(str4, getTxt); arlist.Add(new FlagItem(zhao4, str4));
            string str5 = "户口"; int zhao5 = gbs.GetMatchIndex(str5, getTxt); arlist.Add(new FlagItem(zhao5, str5));
            string str6 = "目前年薪"; int zhao6 = gbs.GetMatchIndex(str6, getTxt); arlist.Add(new FlagItem(zhao6, str6));
            string str7 = "地址"; int zhao7 = gbs.GetMatchIndex(str7, getTxt); arlist.Add(new FlagItem(zhao7, str7));
            string str8 = "邮编"; int zhao8 = gbs.GetMatchIndex(str8, getTxt); arlist.Add(new FlagItem(zhao8, str8));
            // In this numbering str9 is 移动电话 and str10 家庭电话; the phone fallbacks below refer to
            // them by these numbers.
            string str9 = "移动电话"; int zhao9 = gbs.GetMatchIndex(str9, getTxt); arlist.Add(new FlagItem(zhao9, str9));
            string str10 = "家庭电话"; int zhao10 = gbs.GetMatchIndex(str10, getTxt); arlist.Add(new FlagItem(zhao10, str10));
            string str11 = "个人主页"; int zhao11 = gbs.GetMatchIndex(str11, getTxt); arlist.Add(new FlagItem(zhao11, str11));
            string str12 = "公司电话"; int zhao12 = gbs.GetMatchIndex(str12, getTxt); arlist.Add(new FlagItem(zhao12, str12));
            string str13 = "传呼机"; int zhao13 = gbs.GetMatchIndex(str13, getTxt); arlist.Add(new FlagItem(zhao13, str13));
            string str14 = "证件类型"; int zhao14 = gbs.GetMatchIndex(str14, getTxt); arlist.Add(new FlagItem(zhao14, str14));
            string str15 = "证件号"; int zhao15 = gbs.GetMatchIndex(str15, getTxt); arlist.Add(new FlagItem(zhao15, str15));
            string str16 = "毕业学校"; int zhao16 = gbs.GetMatchIndex(str16, getTxt); arlist.Add(new FlagItem(zhao16, str16));
            string str17 = "学历"; int zhao17 = gbs.GetMatchIndex(str17, getTxt); arlist.Add(new FlagItem(zhao17, str17));
            string str18 = "联系电话"; int zhao18 = gbs.GetMatchIndex(str18, getTxt); arlist.Add(new FlagItem(zhao18, str18));
            string str19 = "年龄"; int zhao19 = gbs.GetMatchIndex(str19, getTxt); arlist.Add(new FlagItem(zhao19, str19));
            string str20 = "工作类型"; int zhao20 = gbs.GetMatchIndex(str20, getTxt); arlist.Add(new FlagItem(zhao20, str20));
            string str21 = "教育程度"; int zhao21 = gbs.GetMatchIndex(str21, getTxt); arlist.Add(new FlagItem(zhao21, str21));
            string str22 = "期望职位"; int zhao22 = gbs.GetMatchIndex(str22, getTxt); arlist.Add(new FlagItem(zhao22, str22));
            string str23 = "期望薪资"; int zhao23 = gbs.GetMatchIndex(str23, getTxt); arlist.Add(new FlagItem(zhao23, str23));
            string str24 = "期望工作地点"; int zhao24 = gbs.GetMatchIndex(str24, getTxt); arlist.Add(new FlagItem(zhao24, str24));
            string str25 = "期望行业"; int zhao25 = gbs.GetMatchIndex(str25, getTxt); arlist.Add(new FlagItem(zhao25, str25));
            string str26 = "职业专长"; int zhao26 = gbs.GetMatchIndex(str26, getTxt); arlist.Add(new FlagItem(zhao26, str26));
            string str27 = "电子邮箱"; int zhao27 = gbs.GetMatchIndex(str27, getTxt); arlist.Add(new FlagItem(zhao27, str27));
            string str28 = "电话"; int zhao28 = gbs.GetMatchIndex(str28, getTxt); arlist.Add(new FlagItem(zhao28, str28));
            string str29 = "求职意向"; int zhao29 = gbs.GetMatchIndex(str29, getTxt); arlist.Add(new FlagItem(zhao29, str29));
            string str30 = "到岗所需时间"; int zhao30 = gbs.GetMatchIndex(str30, getTxt); arlist.Add(new FlagItem(zhao30, str30));
            string str31 = "出生日期"; int zhao31 = gbs.GetMatchIndex(str31, getTxt); arlist.Add(new FlagItem(zhao31, str31));
            string str32 = "现住址"; int zhao32 = gbs.GetMatchIndex(str32, getTxt); arlist.Add(new FlagItem(zhao32, str32));
            // 目前所在地 is an extra residence label used only in this overload.
            string str33 = "目前所在地"; int zhao33 = gbs.GetMatchIndex(str33, getTxt); arlist.Add(new FlagItem(zhao33, str33));
            string str34 = "专业"; int zhao34 = gbs.GetMatchIndex(str34, getTxt); arlist.Add(new FlagItem(zhao34, str34));
            string str35 = "出生年月"; int zhao35 = gbs.GetMatchIndex(str35, getTxt); arlist.Add(new FlagItem(zhao35, str35));
            string str36 = "出身年月"; int zhao36 = gbs.GetMatchIndex(str36, getTxt); arlist.Add(new FlagItem(zhao36, str36));
            string str37 = "工作经验";
            string str38 = "学历以及专业"; int zhao38 = gbs.GetMatchIndex(str38, getTxt); arlist.Add(new FlagItem(zhao38, str38));
            string str39 = "E-mail"; int zhao39 = gbs.GetMatchIndex(str39, getTxt); arlist.Add(new FlagItem(zhao39, str39));
            string str40 = "原籍"; int zhao40 = gbs.GetMatchIndex(str40, getTxt); arlist.Add(new FlagItem(zhao40, str40));
            string str41 = "政治面貌"; int zhao41 = gbs.GetMatchIndex(str41, getTxt); arlist.Add(new FlagItem(zhao41, str41));
            string str42 = "民族"; int zhao42 = gbs.GetMatchIndex(str42, getTxt); arlist.Add(new FlagItem(zhao42, str42));
            string str43 = "毕业院校"; int zhao43 = gbs.GetMatchIndex(str43, getTxt); arlist.Add(new FlagItem(zhao43, str43));
            string str44 = "自我评价"; int zhao44 = gbs.GetMatchIndex(str44, getTxt); arlist.Add(new FlagItem(zhao44, str44));
            string str45 = "教育背景"; int zhao45 = gbs.GetMatchIndex(str45, getTxt); arlist.Add(new FlagItem(zhao45, str45));
            string str46 = "教育经历"; int zhao46 = gbs.GetMatchIndex(str46, getTxt); arlist.Add(new FlagItem(zhao46, str46));
            string str47 = "项目经验"; int zhao47 = gbs.GetMatchIndex(str47, getTxt); arlist.Add(new FlagItem(zhao47, str47));
            string str48 = "语言能力"; int zhao48 = gbs.GetMatchIndex(str48, getTxt); arlist.Add(new FlagItem(zhao48, str48));
            string str49 = "现居住地"; int zhao49 = gbs.GetMatchIndex(str49, getTxt); arlist.Add(new FlagItem(zhao49, str49));
            string str50 = "手机"; int zhao50 = gbs.GetMatchIndex(str50, getTxt); arlist.Add(new FlagItem(zhao50, str50));
            // Email and IT技能 are matched case-insensitively through a lower-cased copy.
            string str51 = "Email"; int zhao51 = getTxt.ToLower().IndexOf("email"); arlist.Add(new FlagItem(zhao51, str51));
            string str52 = "IT技能"; int zhao52 = getTxt.ToLower().IndexOf("it技能"); arlist.Add(new FlagItem(zhao52, str52));
            string str53 = "电子邮件"; int zhao53 = gbs.GetMatchIndex(str53, getTxt); arlist.Add(new FlagItem(zhao53, str53));
            string str54 = "特长技能"; int zhao54 = gbs.GetMatchIndex(str54, getTxt); arlist.Add(new FlagItem(zhao54, str54));
            string str55 = "籍贯"; int zhao55 = gbs.GetMatchIndex(str55, getTxt); arlist.Add(new FlagItem(zhao55, str55));
            string str56 = "希望行业"; int zhao56 = gbs.GetMatchIndex(str56, getTxt); arlist.Add(new FlagItem(zhao56, str56));
            string str57 = "目标地点"; int zhao57 = gbs.GetMatchIndex(str57, getTxt); arlist.Add(new FlagItem(zhao57, str57));
            string str58 = "期望工资"; int zhao58 = gbs.GetMatchIndex(str58, getTxt); arlist.Add(new FlagItem(zhao58, str58));
            string str59 = "目标职能"; int zhao59 = gbs.GetMatchIndex(str59, getTxt); arlist.Add(new FlagItem(zhao59, str59));
            string str60 = "期望薪金"; int zhao60 = gbs.GetMatchIndex(str60, getTxt); arlist.Add(new FlagItem(zhao60, str60));
            string str61 = "英语水平"; int zhao61 = gbs.GetMatchIndex(str61, getTxt); arlist.Add(new FlagItem(zhao61, str61));
            string str62 = "技术特长"; int zhao62 = gbs.GetMatchIndex(str62, getTxt); arlist.Add(new FlagItem(zhao62, str62));
            //工作经历
            string str63 = "工作经历";
            int workpoint = -1;
            int worakexpPoint = -1;//工作经验
            // The heading search is shorter here: last 工作经历 before the first date, else the last
            // 工作经验 before it. The alternative headings are tried only after the insert.
            if (datePoint > 0)
            {
                workpoint = getTxt.Substring(0, datePoint).LastIndexOf(str63);
                if (workpoint == -1)
                {
                    workpoint = getTxt.Substring(0, datePoint).LastIndexOf("工作经验");
                }
                worakexpPoint = workpoint;
            }
            if (workpoint == -1)
            {
                workpoint = getTxt.LastIndexOf(str63);
            }

            arlist.Add(new FlagItem(workpoint, str63));

            // 工作经验 after 求职意向, else the last one anywhere, recorded in arlist either way.
            if (worakexpPoint == -1)
            {
                if (zhao29 > 0)
                {
                    worakexpPoint = getTxt.IndexOf(str37, zhao29);
                    arlist.Add(new FlagItem(worakexpPoint, str37));
                }
                else
                {
                    worakexpPoint = getTxt.LastIndexOf(str37);
                    arlist.Add(new FlagItem(worakexpPoint, str37));
                }
            }
            // These labels still join arlist and can end any field read below.
            string str64 = "国籍"; int zhao64 = gbs.GetMatchIndex(str64, getTxt); arlist.Add(new FlagItem(zhao64, str64));
            string str65 = "户口所在地"; int zhao65 = gbs.GetMatchIndex(str65, getTxt); arlist.Add(new FlagItem(zhao65, str65));
            string str66 = "婚姻状况"; int zhao66 = gbs.GetMatchIndex(str66, getTxt); arlist.Add(new FlagItem(zhao66, str66));
            string str67 = "教育培训"; int zhao67 = gbs.GetMatchIndex(str67, getTxt); arlist.Add(new FlagItem(zhao67, str67));
            string str68 = "联系方式"; int zhao68 = gbs.GetMatchIndex(str68, getTxt); arlist.Add(new FlagItem(zhao68, str68));
            string str69 = "所在地区"; int zhao69 = gbs.GetMatchIndex(str69, getTxt); arlist.Add(new FlagItem(zhao69, str69));
            string str70 = "健康状况"; int zhao70 = gbs.GetMatchIndex(str70, getTxt); arlist.Add(new FlagItem(zhao70, str70));
            string str71 = "婚否"; int zhao71 = gbs.GetMatchIndex(str71, getTxt); arlist.Add(new FlagItem(zhao71, str71));
            string str72 = "身高"; int zhao72 = gbs.GetMatchIndex(str72, getTxt); arlist.Add(new FlagItem(zhao72, str72));
            string str73 = "户籍"; int zhao73 = gbs.GetMatchIndex(str73, getTxt); arlist.Add(new FlagItem(zhao73, str73));
            string str74 = "希望职能"; int zhao74 = gbs.GetMatchIndex(str74, getTxt); arlist.Add(new FlagItem(zhao74, str74));

            string man = "男";
            string woman = "女";
            int manPoint = gbs.GetMatchIndex(man, getTxt);
            int womanPoint = gbs.GetMatchIndex(woman, getTxt);
            string A0102 = "";
            // Gender rules as in the other overloads, written with the man and woman variables.
            if ((manPoint > 0) && (womanPoint == -1))
            {
                A0102 = man;
                zhao2 = manPoint - str2.Length;
            }
            else if ((womanPoint > 0) && (manPoint == -1))
            {
                A0102 = woman;
                zhao2 = womanPoint - str2.Length;
            }
            else if ((manPoint != -1) && (womanPoint != -1) && (manPoint < womanPoint))
            {
                A0102 = man;
            }
            else if ((manPoint != -1) && (womanPoint != -1) && (womanPoint < manPoint))
            {
                A0102 = woman;
            }
            else if (gbs.GetMatchIndex("先生", getTxt) > 0)
            {
                A0102 = man;
            }
            else if (gbs.GetMatchIndex("小姐", getTxt) > 0)
            {
                A0102 = woman;
            }


            #region
            // 解析姓名
            string A0101 = "";
            // The name is the slice from 姓名 to the nearest later label, colons removed, and cut to
            // three characters whichever label follows. There are no regex or subject fallbacks in
            // this overload, so a résumé without 姓名 gets an empty name.
            if (zhao1 >= 0)
            {
                int xingmin = 1000000;
                string stromgxingming = "";
                foreach (FlagItem fg in arlist)
                {
                    if (fg.Index > zhao1)
                    {
                        if (fg.Index < xingmin)
                        {
                            xingmin = fg.Index;
                            stromgxingming = fg.Value;
                        }
                    }
                }
                if (getTxt.Length > (xingmin - zhao1 - str1.Length))
                {
                    A0101 = (getTxt.Substring(zhao1 + str1.Length, xingmin - zhao1 - str1.Length)).Replace("：", "").Replace(":", "");
                }
                if ((A0101.Length > 3) && (stromgxingming != "性别"))
                {
                    A0101 = A0101.Substring(0, 3);
                }
                else if (A0101.Length > 3)
                {
                    A0101 = A0101.Substring(0, 3);
                }
            }
            #endregion

            string sValue = "";

            //居住地址
            string A0107 = "";
            // Residence from 居住地, 现住址 or 目前所在地, read only when a later label ends it; over 50
            // characters keeps the first two.
            if (zhao3 > 0)
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao3) && (fg.Index < chushi) && (fg.Value != "地址"))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }
                if (chushi != 1000000)
                {
                    A0107 = (getTxt.Substring(zhao3 + str3.Length, chushi - zhao3 - str3.Length)).Replace("：", "").Replace(":", "");
                }
            }
            else if (zhao32 > 0)
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao32) && (fg.Index < chushi))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }
                if (chushi != 1000000)
                {
                    A0107 = (getTxt.Substring(zhao32 + str32.Length, chushi - zhao32 - str32.Length)).Replace("：", "").Replace(":", "");
                }
            }
            else if (zhao33 > 0)
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao33) && (fg.Index < chushi))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }
                if (chushi != 1000000)
                {
                    A0107 = (getTxt.Substring(zhao33 + str33.Length, chushi - zhao33 - str33.Length)).Replace("：", "").Replace(":", "");
                }
            }
            if (A0107.Length > 50)
            {
                A0107 = A0107.Substring(0, 2);
            }

            #region
            //出生日期(年月)
            string strStarWorkTime = "";
            // Birth value from the same labels as elsewhere, but each slice needs a later label or
            // the value stays empty; then the 年龄 age and getBirthForOther fallbacks apply.
            if (zhao31 > 0)
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao31) && (fg.Index < chushi))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }

                if (chushi != 1000000)
                {
                    strStarWorkTime = (getTxt.Substring(zhao31 + str31.Length, chushi - zhao31 - str31.Length)).Replace("：", "").Replace(":", "");
                }
            }
            else if (zhao35 > 0)
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao35) && (fg.Index < chushi))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }

                if (chushi != 1000000)
                {
                    strStarWorkTime = (getTxt.Substring(zhao35 + str35.Length, chushi - zhao35 - str35.Length)).Replace("：", "").Replace(":", "");
                }
            }
            else if (zhao36 > 0)
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao36) && (fg.Index < chushi))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }

                if (chushi != 1000000)
                {
                    strStarWorkTime = (getTxt.Substring(zhao36 + str36.Length, chushi - zhao36 - str36.Length)).Replace("：", "").Replace(":", "");
                }
            }
            else if (zhao19 > 0)
            {
                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("年龄[：:]{0,1}[0-9]{2}");
                System.Text.RegularExpressions.Match m = r.Match(getTxt);
                System.Text.RegularExpressions.GroupCollection mg = m.Groups;
                strStarWorkTime = mg[0].Value;
                if (strStarWorkTime.Trim() != "")
                {
                    strStarWorkTime = strStarWorkTime.Substring(strStarWorkTime.Length - 2, 2);
                }
            }
            else
            {
                strStarWorkTime = gbs.getBirthForOther(getTxt);
            }
            if (strStarWorkTime.Length > 12)
            {
                strStarWorkTime = strStarWorkTime.Substring(0, 12);
            }
            #endregion

            #region
            //手机
            string A0116 = "";
            // The phone is taken only by the plain number pattern over the whole text, before the
            // duplicate check.
            A0116 = Getphone51job(getTxt);

            LsDataAccess.TDataAccess myDataAccess = new LsDataAccess.TDataAccess();

            // Two-way duplicate check: name, gender and birth when all three are present,
            // otherwise the subject. Email is not compared in this overload.
            if (A0101.Trim() != "" && A0102.Trim() != "" && strStarWorkTime.Trim() != "")
            {
                //对姓名进行判断
                string strsql1 = "";
                strsql1 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + SqlText(A0101) + "' and A0102='" + A0102 + "' and A0103='" + SqlText(strStarWorkTime) + "'";
                object o = myDataAccess.ExecuteScalar(strsql1);
                if (o != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(o.ToString());
                    return true;
                }
            }
            else
            {
                //对Subject进行验证
                string strsql111 = "";
                // Subject fallback narrowed by name, phone and birth value, each added only when
                // non-empty.
                strsql111 = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + SqlText(subject) + "' ";
                if (A0101 != "")
                {
                    strsql111 = strsql111 + " and A0101='" + SqlText(A0101) + "'";
                }
                if (A0116.Trim() != "")
                {
                    strsql111 = strsql111 + " and A0118='" + SqlText(A0116.Trim()) + "'";
                }
                if (strStarWorkTime != "")
                {
                    strsql111 = strsql111 + " and A0103='" + SqlText(strStarWorkTime) + "'";
                }
                object o222 = myDataAccess.ExecuteScalar(strsql111);
                if (o222 != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(o222.ToString());
                    return true;
                }
            }
            #endregion

            #region
            //婚姻状况
            string A0105 = "";
            if (getTxt.IndexOf("未婚") > 0)
            {
                A0105 = "未婚";
            }
            else if (getTxt.IndexOf("已婚") > 0)
            {
                A0105 = "已婚";
            }

            //邮箱
            string A0122 = "";
            // Email is extracted after the duplicate check, so it feeds only the insert and
            // ZPResumeInfo_3; unlike the other overloads .comm is not rewritten.
            if (zhao1 > 0)
            {
                A0122 = gbs.getEmail(getTxt.Substring(zhao1, getTxt.Length - zhao1));
            }
            else
            {
                A0122 = gbs.getEmail(getTxt);
            }
            if (A0122 != "")
            {
                A0122 = A0122.ToLower();
                if (A0122.IndexOf("电子邮件") >= 0)
                {
                    int a = A0122.IndexOf("电子邮件");
                    A0122 = A0122.Substring(a + 4, A0122.Length - a - 4);
                }
                else if (A0122.IndexOf("邮箱") >= 0)
                {
                    int b = A0122.IndexOf("邮箱");
                    A0122 = A0122.Substring(b + 2, A0122.Length - b - 2);
                }
                else if (A0122.IndexOf("e-mail") >= 0)
                {
                    int d = A0122.IndexOf("e-mail");
                    A0122 = A0122.Substring(d + 6, A0122.Length - d - 6);
                }
                if (A0122.Length > 100)
                {
                    A0122 = A0122.Substring(0, 100);
                }
            }

            //取得工作年限
            string A0111 = "";
            // Work years: GetnianxianJob, then the 工作年限 slice capped at 49, then the ordered
            // keyword list.
            A0111 = GetnianxianJob(getTxt);
            if ((A0111.Trim() == "") && (zhao4 > 0))
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao4) && (fg.Index < chushi))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }

                if (chushi != 1000000)
                {
                    A0111 = (getTxt.Substring(zhao4 + str4.Length, chushi - zhao4 - str4.Length)).Replace("：", "").Replace(":", "");
                    if (A0111.Length > 50)
                    {
                        A0111 = A0111.Substring(0, 49);
                    }
                }
            }
            if (A0111.Trim() == "")
            {
                string pp1 = "在读学生";
                string pp2 = "应届毕业生";
                string pp3 = "一年以上";
                string pp4 = "二年以上";
                string pp5 = "三年以上";
                string pp6 = "五年以上";
                string pp7 = "八年以上";
                string pp8 = "十年以上";
                string pp9 = "一年半";
                string pp10 = "一年";
                string pp11 = "二年半";
                string pp12 = "二年";
                string pp13 = "三年半";
                string pp14 = "三年";
                string pp15 = "四年半";
                string pp16 = "四年";
                string pp17 = "五年半";
                string pp18 = "五年";
                string pp19 = "半年";
                string pp20 = "1年以上";
                string pp21 = "2年以上";
                string pp22 = "3年以上";
                string[] pps = { pp1, pp2, pp3, pp4, pp5, pp6, pp7, pp8, pp9, pp10, pp11, pp12, pp13, pp14, pp15, pp16, pp17, pp18, pp19, pp20, pp21, pp22 };
                for (int p = 0; p < pps.Length; p++)
                {
                    if (gbs.GetMatchIndex(pps[p].ToString(), getTxt) > 0)
                    {
                        A0111 = pps[p].Trim().ToString();
                        break;
                    }
                }
            }

            //年薪
            string A0125 = "";
            // Current annual salary from 目前年薪, capped at 50 and empty when no later label exists.
            if (zhao6 > 0)
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao6) && (fg.Index < chushi))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }
                if ((chushi - zhao6 - str6.Length) < getTxt.Length)
                {
                    A0125 = (getTxt.Substring(zhao6 + str6.Length, chushi - zhao6 - str6.Length)).Replace("：", "").Replace(":", "");
                    if (A0125.Length > 50)
                    {
                        A0125 = A0125.Substring(0, 50);
                    }
                }
            }


            //教育背景
            string A0110 = "";
            // Education text from 教育背景, 教育经历 or 教育培训, using the numbering of this overload.
            if (zhao45 > 0)
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao45) && (fg.Index < chushi) && (fg.Value != "专业") && (fg.Value != "毕业院校"))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }

                if ((chushi - zhao45 - str45.Length) < getTxt.Length)
                {
                    A0110 = (getTxt.Substring(zhao45 + str45.Length, chushi - zhao45 - str45.Length)).Replace("：", "").Replace(":", "");
                }
                else if (chushi == 1000000)
                {
                    A0110 = (getTxt.Substring(zhao45 + str45.Length, getTxt.Length - zhao45 - str45.Length)).Replace("'", "''");
                    if (A0110.Length > 400)
                    {
                        A0110 = A0110.Substring(0, 400);
                    }
                }
            }
            else if (zhao46 > 0)
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao46) && (fg.Index < chushi) && (fg.Value != "专业"))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }
                if ((chushi - zhao46 - str46.Length) < getTxt.Length)
                {
                    A0110 = (getTxt.Substring(zhao46 + str46.Length, chushi - zhao46 - str46.Length)).Replace("：", "").Replace(":", "");
                }
                else if (chushi == 1000000)
                {
                    A0110 = (getTxt.Substring(zhao46 + str46.Length, getTxt.Length - zhao46 - str46.Length)).Replace("'", "''");
                    if (A0110.Length > 400)
                    {
                        A0110 = A0110.Substring(0, 400);
                    }
                }
            }
            else if (zhao67 > 0)
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao67) && (fg.Index < chushi) && (fg.Value != "专业"))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }
                if ((chushi - zhao67 - str67.Length) < getTxt.Length)
                {
                    A0110 = (getTxt.Substring(zhao67 + str67.Length, chushi - zhao67 - str67.Length)).Replace("：", "").Replace(":", "");
                }
                else if (chushi == 1000000)
                {
                    A0110 = (getTxt.Substring(zhao67 + str67.Length, getTxt.Length - zhao67 - str67.Length)).Replace("'", "''");
                    if (A0110.Length > 400)
                    {
                        A0110 = A0110.Substring(0, 400);
                    }
                }
            }
            // Doubled because A0110 is concatenated into the follow-up update.
            A0110 = A0110.Replace("'", "''");
            //学历
            string A0117 = "";
            if (A0110 != "")
            {
                A0117 = gbs.getXueLiWgx2(A0110);
            }
            if (A0117 == "" || A0117 == "未填写")
            {
                A0117 = gbs.getXueLiWgx2(getTxt);
            }
            if (A0117 == "" || A0117 == "未填写")
            {
                // Education-level fallback from 学历以及专业, where 专业 does not end it, then from the
                // bare 学历; results over 20 characters are discarded.
                if (zhao38 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao38) && (fg.Index < chushi) && (fg.Value != str34))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if ((chushi - zhao38 - str38.Length) < getTxt.Length)
                    {
                        A0117 = (getTxt.Substring(zhao38 + str38.Length, chushi - zhao38 - str38.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhao17 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao17) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if ((chushi - zhao17 - str17.Length) < getTxt.Length)
                    {
                        A0117 = (getTxt.Substring(zhao17 + str17.Length, chushi - zhao17 - str17.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                if (A0117.Length > 20)
                {
                    A0117 = "";
                }
            }
            //电话
            string A0201 = "";
            // Current time for column A0117.
            System.DateTime It = DateTime.Now; string It1 = It.ToString("yyyy-MM-dd HH:mm:ss");
            // 移动电话 is read only when the pattern found no number and a later label ends the slice.
            if ((zhao9 > 0) & (A0116.Trim() == ""))
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao9) && (fg.Index < chushi) && (fg.Value != "电话"))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }
                if (chushi != 1000000)
                {
                    A0116 = (getTxt.Substring(zhao9 + str9.Length, chushi - zhao9 - str9.Length)).Replace("：", "").Replace(":", "");
                }

            }
            // The other phone labels are tried only when none of 移动电话, 家庭电话 and 公司电话 was found at
            // all, not merely when their slices were empty. A value over 40 characters is cut to
            // 30.
            if ((zhao9 == -1) && (zhao10 == -1) && (zhao12 == -1) && (A0116.Trim() == ""))
            {
                if (zhao18 > 0)
                {
                    //找手机
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao18) && (fg.Index < chushi) && (fg.Value != "电话"))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if ((chushi == 1000000) || ((chushi - zhao18 - str18.Length) > getTxt.Length))
                    {
                        A0116 = (getTxt.Substring(zhao18 + str18.Length, 8)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        A0116 = (getTxt.Substring(zhao18 + str18.Length, chushi - zhao18 - str18.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhao28 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao28) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if ((chushi == 1000000) || ((chushi - zhao28 - str28.Length) > getTxt.Length))
                    {
                        A0116 = (getTxt.Substring(zhao28 + str28.Length, 8)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        A0116 = (getTxt.Substring(zhao28 + str28.Length, chushi - zhao28 - str28.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (zhao50 > 0)
                {
                    int chushi = 1000000;
                    foreach (FlagItem fg in arlist)
                    {
                        if ((fg.Index > zhao50) && (fg.Index < chushi))
                        {
                            chushi = fg.Index;
                            string stromgchushi = fg.Value;
                        }
                    }
                    if ((chushi == 1000000) || ((chushi - zhao50 - str50.Length) > getTxt.Length))
                    {
                        A0116 = (getTxt.Substring(zhao50 + str50.Length, 11)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        A0116 = (getTxt.Substring(zhao50 + str50.Length, chushi - zhao50 - str50.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                if (A0116.Length > 40)
                {
                    A0116 = A0116.Substring(0, 30);
                }
            }
            // The character-stripping regex runs on every value here, including one found by
            // pattern; anything still over 20 characters keeps 18.
            A0116 = System.Text.RegularExpressions.Regex.Replace(A0116, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
            if (A0116.Length > 20)
            {
                A0116 = A0116.Substring(0, 18);
            }

            //户口
            string A0109 = "";
            // Household registration from 户口所在地, 户口 after 姓名, 原籍, 籍贯 or 户籍 in that order, with the
            // 4-character fixed read only for 户口所在地.
            if (zhao65 > 0)
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao65) && (fg.Index < chushi))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }
                if ((chushi == 1000000) || ((chushi - zhao65 - str65.Length) > getTxt.Length) || ((chushi - zhao65 - str65.Length) < 0))
                {
                    A0109 = (getTxt.Substring(zhao65 + str65.Length, 4)).Replace("：", "").Replace(":", "");
                }
                else
                {
                    A0109 = (getTxt.Substring(zhao65 + str65.Length, chushi - zhao65 - str65.Length)).Replace("：", "").Replace(":", "");
                }
            }
            else if ((zhao5 > 0) && (zhao5 > zhao1))
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao5) && (fg.Index < chushi))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }
                if (chushi != 1000000)
                {
                    A0109 = (getTxt.Substring(zhao5 + str5.Length, chushi - zhao5 - str5.Length)).Replace("：", "").Replace(":", "");
                }
            }
            else if (zhao40 > 0)
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao40) && (fg.Index < chushi))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }
                if (chushi != 1000000)
                {
                    A0109 = (getTxt.Substring(zhao40 + str40.Length, chushi - zhao40 - str40.Length)).Replace("：", "").Replace(":", "");
                }
            }
            else if (zhao55 > 0)
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao55) && (fg.Index < chushi))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }
                if (chushi != 1000000)
                {
                    A0109 = (getTxt.Substring(zhao55 + str55.Length, chushi - zhao55 - str55.Length)).Replace("：", "").Replace(":", "");
                }
            }
            else if (zhao73 > 0)
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao73) && (fg.Index < chushi))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }
                if (chushi != 1000000)
                {
                    A0109 = (getTxt.Substring(zhao73 + str73.Length, chushi - zhao73 - str73.Length)).Replace("：", "").Replace(":", "");
                }
            }
            if (A0109.Length > 100)
            {
                A0109 = A0109.Substring(0, 2);
            }
            #endregion


            // Positional values for the insert, with the same column mapping as the other
            // overloads.
            sql = "'" + A0101.Replace("'", "''") + "','" + A0102 + "','" + SqlText(strStarWorkTime) + "','" + SqlText(A0107) + "','" + SqlText(A0125) + "'";
            sql = sql + ",'','" + SqlText(A0122) + "','" + A0201 + "','" + It1 + "','" + SqlText(A0116) + "'";

            //第五批
            sql = sql + ",'" + SqlText(A0111) + "','" + SqlText(A0109) + "','" + sValue + "','" + SqlText(A0117) + "'";


            #region
            //期望信息

            string worktime = "";
            // 目标职能 falls back to 寻求职位, which has the same length.
            if (zhao59 < 0)
            {
                zhao59 = gbs.GetMatchIndex("寻求职位", getTxt);
            }
            string A0173 = "";//期望职位
            string A0166 = "";//期望月薪
            string A0187 = "";//期望工作地
            string A0130 = "";//期望行业
            // Here 希望行业 itself supplies the expected industry, and 期望行业 is read only when it is
            // missing.
            if (zhao56 > 0)
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao56) && (fg.Index < chushi))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }
                if (chushi != 1000000)
                {
                    A0130 = (getTxt.Substring(zhao56 + str56.Length, chushi - zhao56 - str56.Length)).Replace("：", "").Replace(":", "");
                }
            }

            // 目标地点 gives the expected location; 期望工作地点 is used only when 目标地点 is absent.
            if (zhao57 > 0)
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao57) && (fg.Index < chushi))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }
                if (chushi != 1000000)
                {
                    A0187 = (getTxt.Substring(zhao57 + str57.Length, chushi - zhao57 - str57.Length)).Replace("：", "").Replace(":", "");
                }
            }

            // Only 期望工资 is read for the expected salary in this overload, capped at 20 characters.
            if (zhao58 > 0)
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao58) && (fg.Index < chushi))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }
                if (chushi != 1000000)
                {
                    A0166 = (getTxt.Substring(zhao58 + str58.Length, chushi - zhao58 - str58.Length)).Replace("：", "").Replace(":", "");
                }
                if (A0166.Length > 20)
                {
                    A0166 = A0166.Substring(0, 20);
                }
            }

            // Expected position from 目标职能 or 寻求职位, taken only when the slice length is positive
            // and shorter than the text.
            if (zhao59 > 0)
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao59) && (fg.Index < chushi))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }
                if (((chushi - zhao59 - str59.Length) > 0) && ((chushi - zhao59 - str59.Length) < getTxt.Length))
                {
                    A0173 = (getTxt.Substring(zhao59 + str59.Length, chushi - zhao59 - str59.Length)).Replace("：", "").Replace(":", "");
                }

            }

            // 期望行业 is used only without 希望行业, capped at 500 characters.
            if ((zhao56 < 0) && (zhao25 > 0))
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao25) && (fg.Index < chushi))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }
                if (((chushi - zhao25 - str25.Length) > 0) && (chushi != 1000000))
                {
                    A0130 = (getTxt.Substring(zhao25 + str25.Length, chushi - zhao25 - str25.Length)).Replace("：", "").Replace(":", "");
                    if (A0130.Length > 500)
                    {
                        A0130 = A0130.Substring(0, 500);
                    }
                }
            }


            if (A0130.Length > 500)
            {
                A0130 = A0130.Substring(0, 300);
            }
            // 期望工作地点 without 目标地点; over 90 characters keeps the first two.
            if ((zhao57 < 0) && (zhao24 > 0))
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao24) && (fg.Index < chushi))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }
                if (((chushi - zhao24 - str24.Length) > 0) && (chushi != 1000000))
                {
                    A0187 = (getTxt.Substring(zhao24 + str24.Length, chushi - zhao24 - str24.Length)).Replace("：", "").Replace(":", "");
                }
            }
            if (A0187.Length > 90)
            {
                A0187 = A0187.Substring(0, 2);
            }
            // 期望职位 only when neither 目标职能 nor 寻求职位 was found; capped at 100 and quote-doubled for
            // the insert.
            if ((zhao59 < 0) && (zhao22 > 0))
            {
                int chushi = 1000000;
                foreach (FlagItem fg in arlist)
                {
                    if ((fg.Index > zhao22) && (fg.Index < chushi))
                    {
                        chushi = fg.Index;
                        string stromgchushi = fg.Value;
                    }
                }
                if (((chushi - zhao22 - str22.Length) > 0) && (chushi != 1000000))
                {
                    A0173 = (getTxt.Substring(zhao22 + str22.Length, chushi - zhao22 - str22.Length)).Replace("：", "").Replace(":", "");

                }
            }
            if (A0173.Length > 100)
            {
                A0173 = A0173.Substring(0, 100);
            }
            A0173 = A0173.Replace("'", "''");
            #endregion

            bool HandleSuccessNew = false;
            try
            {

                TDataAccess myDataAccess1 = new TDataAccess();


                string A0179_1 = "";
                A0179_1 = getUser;
                // First five values for A0201 to A0205, with worktime still empty until the
                // update.
                valb = valb + "'" + worktime + "','" + SqlText(A0187) + "'";
                valb = valb + ",'" + SqlText(A0130) + "','" + A0173 + "','" + SqlText(A0166) + "'";

                //姓名
                valb = valb + "," + sql + ",'" + SqlText(A0179_1) + "'";

                string strsql = "";

                strsql = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                // The column list adds MessageID and A0123 before subject; their values are
                // appended in the insert statement itself, after valb.
                strsql = strsql + ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,MessageID,A0123,subject,RDate,A0105 ";

                // MessageID, ResumeName into A0123, subject, the reformatted Date and marital
                // status complete the 25 values. Convert.ToDateTime throws FormatException on an
                // empty or unparseable Date, which the catch below turns into false before any row
                // is written.
                string sql1 = "insert into ZPResumeInfo(" + strsql + ")values(" + valb + ",'" + SqlText(MessageID) + "','" + SqlText(ResumeName) + "','" + SqlText(subject) + "','" + Convert.ToDateTime(Date).ToString("yyyy-MM-dd HH:mm:ss") + "','" + A0105 + "'" + ")";
                sql1 = sql1 + "; select @@IDentity";

                // The insert and select @@IDentity run as one batch, and the scalar is taken as
                // the new row's ID.
                object oo = myDataAccess1.ExecuteScalar(sql1);
                if (oo != null)
                {
                    //新增记录成功---判断其他的信息是否可以成功
                    HandleSuccessNew = true;
                    #region
                    // Follow-up statements are guarded by an empty catch, so their failure leaves
                    // the method returning true.
                    try
                    {
                        string sql11 = "";
                        // 求职意向 is recorded here as a heading, so it can end the work-history
                        // slice.
                        int yixiangpoint = gbs.GetMatchIndex(key2, getTxt);
                        arlist.Add(new FlagItem(yixiangpoint, key2));
                        int workpoint1 = -1;
                        int xunhuan = -1;
                        int jiaoyupoint = -1;
                        int zhengshu = -1;
                        int yuyan = -1;
                        int itstop = -1;
                        int peixun = -1;
                        string strobjgetTxt = "";
                        strobjgetTxt = getTxt;
                        workpoint1 = gbs.GetMatchIndex(key3, strobjgetTxt);
                        arlist.Add(new FlagItem(workpoint1, key3));
                        xunhuan = gbs.GetMatchIndex(key4, strobjgetTxt);
                        arlist.Add(new FlagItem(xunhuan, key4));
                        jiaoyupoint = gbs.GetMatchIndex(key5, strobjgetTxt);
                        if (jiaoyupoint < 0)
                        {
                            key5 = "教育背景";
                            jiaoyupoint = gbs.GetMatchIndex(key5, strobjgetTxt);
                            arlist.Add(new FlagItem(jiaoyupoint, key5));
                        }
                        else
                        {
                            arlist.Add(new FlagItem(jiaoyupoint, key5));
                        }


                        zhengshu = gbs.GetMatchIndex(key6, strobjgetTxt);
                        arlist.Add(new FlagItem(zhengshu, key6));
                        // 语言能力 is searched from the education heading when there is one, else
                        // anywhere.
                        if (jiaoyupoint > 0)
                        {
                            yuyan = strobjgetTxt.IndexOf(key7, jiaoyupoint);
                            arlist.Add(new FlagItem(yuyan, key7));
                        }
                        else
                        {
                            yuyan = gbs.GetMatchIndex(key7, strobjgetTxt);
                            arlist.Add(new FlagItem(yuyan, key7));
                        }
                        itstop = gbs.GetMatchIndex(key8, strobjgetTxt);
                        arlist.Add(new FlagItem(itstop, key8));
                        peixun = gbs.GetMatchIndex(key9, strobjgetTxt);
                        arlist.Add(new FlagItem(peixun, key9));

                        string strWorkExp = "";
                        string strF11 = "";
                        string strF4 = "";
                        // A GetF2 result over 20 characters is cut to its first 8, for column F2.
                        strF11 = gbs.GetF2(getTxt); if (strF11.Length > 20) { strF11 = strF11.Substring(0, 8); }
                        // Work-history slice from the work heading, with 居住地 and 专业 not acting as
                        // boundaries and an 800-character cap when it runs to the end.
                        if (workpoint > 0)
                        {
                            int chushi = 1000000;
                            foreach (FlagItem fg in arlist)
                            {
                                if ((fg.Index > workpoint) && (fg.Index < chushi) && (fg.Value != str3) && (fg.Value != str34))
                                {
                                    chushi = fg.Index;
                                    string stromgchushi = fg.Value;
                                }
                            }

                            if (((chushi != 1000000) && ((chushi - workpoint - str63.Length) < strobjgetTxt.Length)))
                            {
                                strWorkExp = strobjgetTxt.Substring(workpoint + str63.Length, chushi - workpoint - str63.Length).Replace("'", "''");
                            }
                            else if (chushi == 1000000)
                            {
                                strWorkExp = strobjgetTxt.Substring(workpoint + str63.Length, strobjgetTxt.Length - workpoint - str63.Length).Replace("'", "''");
                                if (strWorkExp.Length > 800)
                                {
                                    strWorkExp = strWorkExp.Substring(0, 800);
                                }
                            }
                        }
                        else
                        {
                            // With no work heading, a date range present and no 工作经验 found, the
                            // alternative headings are searched over the whole text, taking the
                            // last occurrence of the first one present. All six are four
                            // characters long like 工作经验, so slicing with str37.Length starts right
                            // after whichever matched.
                            if ((datePoint > 0) && (worakexpPoint < 0))
                            {
                                string[] sH = { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                                for (int i = 0; i < 6; i++)
                                {
                                    int isHas = getTxt.LastIndexOf(sH[i]);
                                    if (isHas > 0)
                                    {
                                        worakexpPoint = isHas; break;
                                    }
                                }
                            }
                            if (worakexpPoint > 0)
                            {
                                int chushi = 1000000;
                                foreach (FlagItem fg in arlist)
                                {
                                    if ((fg.Index > worakexpPoint) && (fg.Index < chushi) && (fg.Value != str3) && (fg.Value != str34))
                                    {
                                        chushi = fg.Index;
                                        string stromgchushi = fg.Value;
                                    }
                                }
                                if ((chushi != 1000000) && ((chushi - worakexpPoint - str37.Length) < strobjgetTxt.Length))
                                {
                                    strWorkExp = strobjgetTxt.Substring(worakexpPoint + str37.Length, chushi - worakexpPoint - str37.Length).Replace("'", "''");
                                }
                                else if (chushi == 1000000)
                                {
                                    strWorkExp = strobjgetTxt.Substring(worakexpPoint + str37.Length, strobjgetTxt.Length - worakexpPoint - str37.Length).Replace("'", "''");
                                    if (strWorkExp.Length > 800)
                                    {
                                        strWorkExp = strWorkExp.Substring(0, 800);
                                    }
                                }
                            }
                        }
                        // worktime and strF4 come from the work text; strF4 falls back to GetF4
                        // over the whole text.
                        if (strWorkExp.Trim() != "")
                        {
                            worktime = gbs.GetBeginWorkYear(strWorkExp);
                            strF4 = gbs.GetF4(strWorkExp);
                        }
                        if (strF4.Trim() == "")
                        {
                            strF4 = gbs.GetF4(getTxt);
                        }

                        // The update writes F4 from strF4, A0125 as the new ID, A0201, A0110, F1
                        // through a parameter and F2.
                        sql11 = "update ZPResumeInfo set F4='" + strF4.Replace("'", "''") + "',A0125='" + oo.ToString() + "',A0201='" + SqlText(worktime) + "',A0110='" + A0110 + "',F1=@strF2,F2='" + SqlText(strF11) + "' where ID=" + oo.ToString();
                        SqlCommand cmd = new SqlCommand(sql11); SqlParameter param = cmd.Parameters.Add("@strF2", System.Data.SqlDbType.Text);
                        param.Value = strWorkExp.Replace("'", "’");
                        myDataAccess.ExecuteNonQuery(cmd);

                        // ZPResumeInfo_3 gets the same text$$$name$$$email$$$phone$$$ layout,
                        // built here as a literal: quotes in the text are doubled and quotes in
                        // the other parts become ’. It runs through myDataAccess1.
                        sql11 = "insert into ZPResumeInfo_3 (ResumeID,Content) values (" + oo.ToString() + ",'" + getTxt.Replace("'", "''") + "$$$" + A0101.Replace("'", "’") + "$$$" + A0122.Replace("'", "’") + "$$$" + A0116.Replace("'", "’") + "$$$')";
                        myDataAccess1.ExecuteNonQuery(sql11);
                    }
                    catch (Exception)
                    {
                    }
                    #endregion
                }
                else
                {
                    // No ID came back, so nothing further is written and false is returned.
                    HandleSuccessNew = false;
                }
            }
            catch
            {
                // Only insert-stage errors are caught here; parsing errors earlier in this
                // overload propagate to the caller.
                HandleSuccessNew = false;
            }

            // True after a successful insert; a duplicate returns true earlier with SameResume
            // set.
            return HandleSuccessNew;


        }
    }
}
