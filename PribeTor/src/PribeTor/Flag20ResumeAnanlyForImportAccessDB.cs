/*
 * Parses the plain text of one résumé into a fixed set of fields and saves them as a new
 * ZPResumeInfo row. After the insert, the code updates that row and adds a ZPResumeInfo_3 row
 * holding the full text. Both Flag20Info overloads use the same scheme. Every known label is
 * located in the text and recorded as a FlagItem of position and label, and a field's value is the
 * text between its own label and the nearest later recorded label. The private helpers supply
 * regex fallbacks for work years and phone, and quote doubling for SQL literals. The six-argument
 * overload first looks for an existing active row with the same identifying values; on a hit it
 * records that row in SameResume and SameResumeID and inserts nothing.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;



namespace PribeTor
{
    /// <summary>
    /// Within an instance, calls share only SameResume and SameResumeID. Every parsed value, the
    /// label list and both data-access objects are local to a single Flag20Info call, so one call
    /// cannot leak labels or positions into another.
    /// </summary>
    public  class Flag20ResumeAnanlyForImportAccessDB
    {
        /// <summary>
        /// Set to true by the six-argument Flag20Info when an active row already matches the parsed
        /// identity. No code in this class sets it back to false, so an instance reused after a hit
        /// keeps reporting a duplicate on later calls.
        /// </summary>
        public bool SameResume = false;
        /// <summary>
        /// ID of the matching row, parsed from the text of the first value returned by the
        /// duplicate query. It stays 0 until a hit and then keeps the last hit's ID.
        /// </summary>
        public int SameResumeID = 0;

        /// <summary>
        /// 取得前程无忧工作年限
        /// </summary>
        private string GetnianxianJob(string getTxt)
        {
            ClearHtml docClear = new ClearHtml();
            string vRet = "";

            // First try: a count of one or two digits or Chinese numerals directly followed by
            // 年工作经验, returned whole. Examples are 3年工作经验 and 十二年工作经验; the count is not turned into
            // a number.
            string _reg = @"[一二三四五六七八九十0-9]{1,2}年工作经验";
            Regex rg = new Regex(_reg);
            Match mMath = rg.Match(getTxt);
            GroupCollection gc = mMath.Groups;
            // A failed Match has an empty Value rather than null, so vRet is "" when nothing
            // matches and the Trim test below always has a string to work on.
            vRet = gc[0].Value;
            if (vRet.Trim() == "")
            {
                // Second try: 工作年限, an optional half-width or full-width colon, one or two digits
                // or numerals, and an optional 年. The label and both kinds of colon are then
                // removed, so 工作年限：3年 yields 3年.
                _reg = @"工作年限[:：]{0,1}[一二三四五六七八九十0-9]{1,2}[年]{0,1}";
                rg = new Regex(_reg);
                mMath = rg.Match(getTxt);
                gc = mMath.Groups;
                vRet = gc[0].Value;
                if (vRet.Trim() != "")
                {
                    vRet = vRet.Replace("工作年限", "").Replace(":", "").Replace("：", "");
                }
                else
                {
                    // Last try: a graduation date such as 2015年7月毕业, returned unchanged. Callers
                    // store this text in the work-years column in place of a count. If all three
                    // patterns fail the result is empty, and Flag20Info moves on to its label
                    // search and keyword list.
                    _reg = @"[0-9]{4}年[0-9]{1,2}月毕业";
                    rg = new Regex(_reg);
                    mMath = rg.Match(getTxt);
                    gc = mMath.Groups;
                    vRet = gc[0].Value;
                }

            }
            return vRet;
        }

        /// <summary>
        /// 取得前程无忧电话
        /// </summary>
        private string Getphone51job(string getTxt)
        {
            ClearHtml docClear = new ClearHtml();
            string vRet = "";

            // Returns the first run of 11 or 12 digits anywhere in the text. The quantifier is
            // greedy, so a run of 15 digits yields its first 12, and text with no run of at least
            // 11 digits yields an empty string. Flag20Info calls this only after its phone labels
            // gave nothing.
            string _reg = @"[0-9]{11,12}";
            Regex rg = new Regex(_reg);
            Match mMath = rg.Match(getTxt);
            GroupCollection gc = mMath.Groups;
            vRet = gc[0].Value;


            return vRet;

        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private string SqlText(string value)
        {
            // A null value becomes an empty string, so callers can concatenate the result directly
            // into SQL text. Otherwise each single quote is doubled, so it's becomes it''s and
            // stays inside the surrounding quoted literal.
            if (value == null)
            {
                return "";
            }
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 分析前程无忧简历，然后存入数据库
        /// </summary>
        public bool Flag20Info(string getTxt, string getUser, string getSubject, string getDate)
        {
            // The whole parse and save runs inside this try. Any exception that the nested blocks
            // do not catch themselves makes this overload return false instead of reaching the
            // caller.
            try
            {
                // getFlag supplies the label search GetMatchIndex and the field extractors used
                // below. Its search results are used directly as positions in getTxt, and a
                // negative result is treated as a missing label.
                GetBaseInfo getFlag = new GetBaseInfo(); ClearHtml docClear = new ClearHtml();
                string strBaseInfo = "";
                string strSql = "";
                // Section headings. str3 to str9 join the boundary list only after the row has
                // been inserted, so they can end the work-history slice but never the basic fields
                // saved by the insert.
                string str1 = "基本信息";
                string str3 = "自我评价";
                string str4 = "项目经验";
                string str5 = "教育经历";
                string str6 = "证书";
                string str7 = "语言能力";
                string str8 = "IT技能";
                string str9 = "培训经历";
                int tmpIndex = getFlag.GetMatchIndex(str1, getTxt);
                if (tmpIndex < 0)
                {
                    tmpIndex = getFlag.GetMatchIndex("个人信息", getTxt);
                }

                // Every known label is appended here as a FlagItem before any field is cut,
                // because each field ends at the nearest recorded label after its own. A label
                // that was not found carries a negative index, and the scans below only accept
                // positions after the field's own label, so a missing label never ends a field.
                System.Collections.ArrayList arrList = new System.Collections.ArrayList();
                // Some label texts contain others, for example 电话 inside 联系电话 and 移动电话, 居住地 inside
                // 现居住地, and 学历 inside 学历以及专业. A few of the boundary scans below explicitly skip
                // one of these labels.
                string strKey1 = "姓名";
                string strKey2 = "性别";
                string strKey3 = "居住地";
                string strKey4 = "工作年限";
                string strKey5 = "户口";
                string strKey6 = "目前年薪";
                string strKey7 = "地址";
                string strKey8 = "邮编";
                string strKey9 = "家庭电话";
                string strKey10 = "移动电话";
                string strKey11 = "个人主页";
                string strKey12 = "公司电话";
                string strKey13 = "传呼机";
                string strKey14 = "证件类型";
                string strKey15 = "证件号";
                string strKey16 = "毕业学校";
                string strKey17 = "学历";
                string strKey18 = "联系电话";
                string strKey19 = "年龄";
                string strKey20 = "工作类型";
                string strKey21 = "教育程度";
                string strKey22 = "期望职位";
                string strKey23 = "期望薪资";
                string strKey24 = "期望工作地点";
                string strKey25 = "期望行业";
                string strKey26 = "职业专长";
                string strKey27 = "电子邮箱";
                string strKey28 = "电话";
                string strKey29 = "求职意向";
                string strKey30 = "到岗所需时间";
                string strKey31 = "出生日期";
                string strKey32 = "现住址";
                string strKey33 = "专业";
                string strKey34 = "出生年月";
                string strKey35 = "出身年月";
                string strKey36 = "工作经验";
                string strKey37 = "学历以及专业";
                string strKey38 = "E-mail";
                string strKey39 = "原籍";
                string strKey40 = "政治面貌";
                string strKey41 = "民族";
                string strKey42 = "毕业院校";
                string strKey43 = "自我评价";
                string strKey44 = "教育背景";
                string strKey45 = "教育经历";
                string strKey46 = "项目经验";
                string strKey47 = "语言能力";
                string strKey48 = "现居住地";
                string strKey49 = "手机";
                string strKey50 = "Email";
                string strKey51 = "IT技能";
                string strKey52 = "电子邮件";
                string strKey53 = "特长技能";
                string strKey54 = "籍贯";
                string strKey55 = "希望行业";
                string strKey56 = "目标地点";
                string strKey57 = "期望工资";
                string strKey58 = "目标职能";
                string strKey59 = "期望薪金";
                string strKey60 = "英语水平";
                string strKey61 = "技术特长";
                string strKey62 = "工作经历";
                string strKey63 = "国籍";
                string strKey100 = "户口所在地";
                string strKey101 = "婚姻状况";
                string strKey102 = "教育培训";
                string strKey103 = "婚否";
                string strKey104 = "身高";
                string strKey105 = "户籍";
                string strKey106 = "希望职能";
                string strKey107 = "联系方式";
                string strKey108 = "所在地区";
                string strKey109 = "健康状况";

                // 找出工作年限的出现位置序号
                int tmpFlagInt1 = getFlag.GetMatchIndex(@"[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}", getTxt);
                // 姓名
                int indexx1 = getFlag.GetMatchIndex(strKey1, getTxt);
                // Labels are appended in a fixed order. When two labels share a position, every
                // boundary scan keeps the one appended first, because a scan replaces its
                // candidate only on a strictly smaller index.
                arrList.Add(new FlagItem(indexx1, strKey1));
                // 性别
                int indexx2 = getFlag.GetMatchIndex(strKey2, getTxt);
                arrList.Add(new FlagItem(indexx2, strKey2));
                // 居住地
                int indexx3 = getFlag.GetMatchIndex(strKey3, getTxt);
                arrList.Add(new FlagItem(indexx3, strKey3));

                // 工作年限
                int indexx4 = getFlag.GetMatchIndex(strKey4, getTxt);
                arrList.Add(new FlagItem(indexx4, strKey4));
                // 户口
                int indexx5 = getFlag.GetMatchIndex(strKey5, getTxt);
                arrList.Add(new FlagItem(indexx5, strKey5));
                // 目前年薪
                int indexx6 = getFlag.GetMatchIndex(strKey6, getTxt);
                arrList.Add(new FlagItem(indexx6, strKey6));
                // 地址
                int indexx7 = getFlag.GetMatchIndex(strKey7, getTxt);
                arrList.Add(new FlagItem(indexx7, strKey7));
                // 邮编
                int indexx8 = getFlag.GetMatchIndex(strKey8, getTxt);
                arrList.Add(new FlagItem(indexx8, strKey8));

                // 移动电话
                int indexx10 = getFlag.GetMatchIndex(strKey10, getTxt);
                arrList.Add(new FlagItem(indexx10, strKey10));
                // 家庭电话
                int indexx9 = getFlag.GetMatchIndex(strKey9, getTxt);
                arrList.Add(new FlagItem(indexx9, strKey9));
                // 个人主页
                int indexx11 = getFlag.GetMatchIndex(strKey11, getTxt);
                arrList.Add(new FlagItem(indexx11, strKey11));
                // 公司电话
                int indexx12 = getFlag.GetMatchIndex(strKey12, getTxt);
                arrList.Add(new FlagItem(indexx12, strKey12));
                // 传呼机
                int indexx13 = getFlag.GetMatchIndex(strKey13, getTxt);
                arrList.Add(new FlagItem(indexx13, strKey13));
                // 证件类型
                int indexx14 = getFlag.GetMatchIndex(strKey14, getTxt);
                arrList.Add(new FlagItem(indexx14, strKey14));
                // 证件号
                int indexx15 = getFlag.GetMatchIndex(strKey15, getTxt);
                arrList.Add(new FlagItem(indexx15, strKey15));
                // 毕业学校
                int indexx16 = getFlag.GetMatchIndex(strKey16, getTxt);
                arrList.Add(new FlagItem(indexx16, strKey16));
                // 学历
                int indexx17 = getFlag.GetMatchIndex(strKey17, getTxt);
                arrList.Add(new FlagItem(indexx17, strKey17));
                // 联系电话
                int indexx18 = getFlag.GetMatchIndex(strKey18, getTxt);
                arrList.Add(new FlagItem(indexx18, strKey18));
                // 年龄
                int indexx19 = getFlag.GetMatchIndex(strKey19, getTxt);
                arrList.Add(new FlagItem(indexx19, strKey19));
                // 工作类型
                int indexx20 = getFlag.GetMatchIndex(strKey20, getTxt);
                arrList.Add(new FlagItem(indexx20, strKey20));
                // 教育程度
                int indexx21 = getFlag.GetMatchIndex(strKey21, getTxt);
                arrList.Add(new FlagItem(indexx21, strKey21));
                // 期望职位
                int indexx22 = getFlag.GetMatchIndex(strKey22, getTxt);
                arrList.Add(new FlagItem(indexx22, strKey22));
                // 期望薪资
                int indexx23 = getFlag.GetMatchIndex(strKey23, getTxt);
                arrList.Add(new FlagItem(indexx23, strKey23));
                // 期望工作地点
                int indexx24 = getFlag.GetMatchIndex(strKey24, getTxt);
                arrList.Add(new FlagItem(indexx24, strKey24));
                // 期望行业
                int indexx25 = getFlag.GetMatchIndex(strKey25, getTxt);
                arrList.Add(new FlagItem(indexx25, strKey25));
                // 职业专长
                int indexx26 = getFlag.GetMatchIndex(strKey26, getTxt);
                arrList.Add(new FlagItem(indexx26, strKey26));
                // 电子邮箱
                int indexx27 = getFlag.GetMatchIndex(strKey27, getTxt);
                arrList.Add(new FlagItem(indexx27, strKey27));
                // 电话
                int indexx28 = getFlag.GetMatchIndex(strKey28, getTxt);
                arrList.Add(new FlagItem(indexx28, strKey28));
                // 求职意向
                int indexx29 = getFlag.GetMatchIndex(strKey29, getTxt);
                arrList.Add(new FlagItem(indexx29, strKey29));
                // 到岗所需时间
                int indexx30 = getFlag.GetMatchIndex(strKey30, getTxt);
                arrList.Add(new FlagItem(indexx30, strKey30));
                // 出生日期
                int indexx31 = getFlag.GetMatchIndex(strKey31, getTxt);
                arrList.Add(new FlagItem(indexx31, strKey31));
                // 现住址
                int indexx32 = getFlag.GetMatchIndex(strKey32, getTxt);
                arrList.Add(new FlagItem(indexx32, strKey32));
                // 专业
                int indexx33 = getFlag.GetMatchIndex(strKey33, getTxt);
                arrList.Add(new FlagItem(indexx33, strKey33));
                // 出生年月
                int indexx34 = getFlag.GetMatchIndex(strKey34, getTxt);
                arrList.Add(new FlagItem(indexx34, strKey34));
                // 出身年月
                int indexx35 = getFlag.GetMatchIndex(strKey35, getTxt);
                arrList.Add(new FlagItem(indexx35, strKey35));
                // 学历以及专业
                int indexx37 = getFlag.GetMatchIndex(strKey37, getTxt);
                arrList.Add(new FlagItem(indexx37, strKey37));
                // E-mail
                int indexx38 = getFlag.GetMatchIndex(strKey38, getTxt);
                arrList.Add(new FlagItem(indexx38, strKey38));
                // 原籍
                int indexx39 = getFlag.GetMatchIndex(strKey39, getTxt);
                arrList.Add(new FlagItem(indexx39, strKey39));
                // 政治面貌
                int indexx40 = getFlag.GetMatchIndex(strKey40, getTxt);
                arrList.Add(new FlagItem(indexx40, strKey40));
                // 民族
                int indexx41 = getFlag.GetMatchIndex(strKey41, getTxt);
                arrList.Add(new FlagItem(indexx41, strKey41));
                // 毕业院校
                int indexx42 = getFlag.GetMatchIndex(strKey42, getTxt);
                arrList.Add(new FlagItem(indexx42, strKey42));
                // 自我评价
                int indexx43 = getFlag.GetMatchIndex(strKey43, getTxt);
                arrList.Add(new FlagItem(indexx43, strKey43));
                // 教育背景
                int indexx44 = getFlag.GetMatchIndex(strKey44, getTxt);
                arrList.Add(new FlagItem(indexx44, strKey44));
                // 教育经历
                int indexx45 = getFlag.GetMatchIndex(strKey45, getTxt);
                arrList.Add(new FlagItem(indexx45, strKey45));
                // 项目经验
                int indexx46 = getFlag.GetMatchIndex(strKey46, getTxt);
                arrList.Add(new FlagItem(indexx46, strKey46));
                // 语言能力
                int indexx47 = getFlag.GetMatchIndex(strKey47, getTxt);
                arrList.Add(new FlagItem(indexx47, strKey47));
                // 现居住地
                int indexx48 = getFlag.GetMatchIndex(strKey48, getTxt);
                arrList.Add(new FlagItem(indexx48, strKey48));
                // 手机
                int indexx49 = getFlag.GetMatchIndex(strKey49, getTxt);
                arrList.Add(new FlagItem(indexx49, strKey49));
                // Email
                int indexx50 = getTxt.ToLower().IndexOf("email");
                arrList.Add(new FlagItem(indexx50, strKey50));
                // IT技能
                int indexx51 = getTxt.ToLower().IndexOf("it技能");
                arrList.Add(new FlagItem(indexx51, strKey51));
                // 电子邮件
                int indexx52 = getFlag.GetMatchIndex(strKey52, getTxt);
                arrList.Add(new FlagItem(indexx52, strKey52));
                // 特长技能
                int indexx53 = getFlag.GetMatchIndex(strKey53, getTxt);
                arrList.Add(new FlagItem(indexx53, strKey53));
                // 籍贯
                int indexx54 = getFlag.GetMatchIndex(strKey54, getTxt);
                arrList.Add(new FlagItem(indexx54, strKey54));
                // 希望行业
                int indexx55 = getFlag.GetMatchIndex(strKey55, getTxt);
                arrList.Add(new FlagItem(indexx55, strKey55));
                // 目标地点
                int indexx56 = getFlag.GetMatchIndex(strKey56, getTxt);
                arrList.Add(new FlagItem(indexx56, strKey56));
                // 期望工资
                int indexx57 = getFlag.GetMatchIndex(strKey57, getTxt);
                arrList.Add(new FlagItem(indexx57, strKey57));
                // 目标职能
                int indexx58 = getFlag.GetMatchIndex(strKey58, getTxt);
                arrList.Add(new FlagItem(indexx58, strKey58));
                // 期望薪金
                int indexx59 = getFlag.GetMatchIndex(strKey59, getTxt);
                arrList.Add(new FlagItem(indexx59, strKey59));
                // 英语水平
                int indexx60 = getFlag.GetMatchIndex(strKey60, getTxt);
                arrList.Add(new FlagItem(indexx60, strKey60));
                // 技术特长
                int indexx61 = getFlag.GetMatchIndex(strKey61, getTxt);
                arrList.Add(new FlagItem(indexx61, strKey61));

                // 工作经历
                int indexx62_1 = -1;
                int indexx62_2 = -1;
                // The pattern searched above describes a date range such as 2008.07-2010.05 or
                // 2008年7月至2010年5月. When such a range lies past position 0, the work-history
                // heading is sought only in the text before it. The order is the last 工作经历, then
                // the last 工作经验, then the alternative headings below. The heading nearest before
                // the first dated entry therefore wins.
                if (tmpFlagInt1 > 0)
                {
                    indexx62_1 = getTxt.Substring(0, tmpFlagInt1).LastIndexOf(strKey62);
                    if (indexx62_1 == -1)
                    {
                        indexx62_1 = getTxt.Substring(0, tmpFlagInt1).LastIndexOf("工作经验");
                        if (indexx62_1 == -1)
                        {
                            string[] weir2 = new string[] { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                            // The alternatives are tried in array order, and the first one found
                            // past position 0 is taken even if a later alternative sits closer to
                            // the date. A hit at position 0 counts as not found.
                            for (int i = 0; i < 6; i++)
                            {
                                int getVal = getTxt.Substring(0, tmpFlagInt1).LastIndexOf(weir2[i]);
                                if (getVal > 0)
                                {
                                    indexx62_1 = getVal;
                                    break;
                                }
                            }
                        }
                    }
                    // indexx62_2 copies the heading found before the date, including -1 when none
                    // was found. A -1 here makes the 工作经验 search below run.
                    indexx62_2 = indexx62_1;
                }
                // With no date range, or no heading before it, the last 工作经历 anywhere in the text
                // is used instead. That position is recorded as a boundary even when it is -1.
                if (indexx62_1 == -1)
                {
                    indexx62_1 = getTxt.LastIndexOf(strKey62);
                }
                arrList.Add(new FlagItem(indexx62_1, strKey62));
                // When no heading was tied to a date range, a 工作经验 position is recorded as a
                // second candidate. It is the first 工作经验 after 求职意向 when that label lies past
                // position 0, otherwise the last 工作经验 in the text. This position also becomes a
                // boundary for other fields.
                if (indexx62_2 == -1)
                {
                    if (indexx29 > 0)
                    {
                        indexx62_2 = getTxt.IndexOf(strKey36, indexx29);
                        arrList.Add(new FlagItem(indexx62_2, strKey36));
                    }
                    else
                    {
                        indexx62_2 = getTxt.LastIndexOf(strKey36);
                        arrList.Add(new FlagItem(indexx62_2, strKey36));
                    }
                }

                // 国籍
                int indexx63 = getFlag.GetMatchIndex(strKey63, getTxt);
                arrList.Add(new FlagItem(indexx63, strKey63));
                // 户口所在地
                int indexx100 = getFlag.GetMatchIndex(strKey100, getTxt);
                arrList.Add(new FlagItem(indexx100, strKey100));
                // 婚姻状况
                int indexx101 = getFlag.GetMatchIndex(strKey101, getTxt);
                arrList.Add(new FlagItem(indexx101, strKey101));
                // 教育培训
                int indexx102 = getFlag.GetMatchIndex(strKey102, getTxt);
                arrList.Add(new FlagItem(indexx102, strKey102));

                // 婚否
                int indexx103 = getFlag.GetMatchIndex(strKey103, getTxt);
                arrList.Add(new FlagItem(indexx103, strKey103));
                // 身高
                int indexx104 = getFlag.GetMatchIndex(strKey104, getTxt);
                arrList.Add(new FlagItem(indexx104, strKey104));
                // 户籍
                int indexx105 = getFlag.GetMatchIndex(strKey105, getTxt);
                arrList.Add(new FlagItem(indexx105, strKey105));
                // 希望职能
                int indexx106 = getFlag.GetMatchIndex(strKey106, getTxt);
                arrList.Add(new FlagItem(indexx106, strKey106));
                // 联系方式
                int indexx107 = getFlag.GetMatchIndex(strKey107, getTxt);
                arrList.Add(new FlagItem(indexx107, strKey107));
                // 地区
                int indexx108 = getFlag.GetMatchIndex(strKey108, getTxt);
                arrList.Add(new FlagItem(indexx108, strKey108));
                //健康状况
                int indexx109 = getFlag.GetMatchIndex(strKey109, getTxt);
                arrList.Add(new FlagItem(indexx109, strKey109));
                // Gender is taken from the first of these tests that finds its text past position
                // 0: the character 男, then 女, then the words 先生 and 小姐. Because 男 is tested first
                // anywhere in the text, a résumé containing both characters is stored as 男. With
                // none of the four, blackA0107 stays empty.
                string strA0107 = "男";
                string strA0108 = "女";
                int indexA0107 = getFlag.GetMatchIndex(strA0107, getTxt);
                int indexA0108 = getFlag.GetMatchIndex(strA0108, getTxt);
                string blackA0107 = "";
                if (indexA0107 > 0)
                {
                    blackA0107 = strA0107;
                    indexx2 = indexA0107 - strKey2.Length;
                }
                else if (indexA0108 > 0)
                {
                    blackA0107 = strA0108;
                    indexx2 = indexA0108 - strKey2.Length;
                }
                else if (getFlag.GetMatchIndex("先生", getTxt) > 0)
                {
                    blackA0107 = "男";
                }
                else if (getFlag.GetMatchIndex("小姐", getTxt) > 0)
                {
                    blackA0107 = "女";
                }


                // The name is the text from the end of 姓名 up to the nearest later label, with
                // colons removed. Example: 姓名：AB性别：男 with 姓名 at 10 and 性别 at 15. The slice starts
                // at 12 with length 15-10-2=3, giving ：AB, and removing the full-width colon
                // leaves AB.
                string strA0101 = "";
                if (indexx1 >= 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx1 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    // With no later label, nextIndex keeps the sentinel 1000000. This test then
                    // fails for any text shorter than roughly a million characters, and the name
                    // stays empty.
                    if (getTxt.Length > nextIndex - indexx1 - strKey1.Length)
                    {
                        strA0101 = (getTxt.Substring(indexx1 + strKey1.Length, nextIndex - indexx1 - strKey1.Length)).Replace("：", "").Replace(":", "");
                    }
                    // A name longer than three characters is cut to three unless the next label is
                    // 性别. If 性别 follows with 4 to 30 characters between, the slice is kept as is.
                    // If more than 30 lie between, a compact pattern is used instead: 姓名, optional
                    // colon, two or three CJK characters, 性别, optional colon, 男 or 女. Its part
                    // before 性别, minus 姓名 and the colon, becomes the name, or the name is empty if
                    // the pattern is absent.
                    if (strA0101.Length > 3 && nextFlag != "性别")
                    {
                        strA0101 = strA0101.Substring(0, 3);
                    }
                    else if (nextFlag == "性别" && strA0101.Length > 30)
                    {
                        Regex rg1 = new Regex(@"姓名[：]{0,1}[\u4e00-\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        Match mMath = rg1.Match(getTxt);
                        GroupCollection gc = mMath.Groups;
                        strA0101 = gc[0].Value;
                        if (strA0101.Trim() != "")
                        {
                            strA0101 = strA0101.Substring(0, strA0101.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }

                // strA0105 is never filled in this overload. It occupies the A0125 slot of the
                // insert, which the follow-up UPDATE overwrites with the new row's ID.
                string strA0105 = "";
                string strA0104 = "";
                // Birth information comes from the first of 出生日期, 出生年月 and 出身年月 found past
                // position 0, cut at the next label with the name's text-length test. Without
                // those labels, 年龄 followed by two digits gives just the digits, so 年龄：28 yields
                // 28. Otherwise getBirthForOther scans the whole text. Every result is cut to 12
                // characters.
                if (indexx31 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx31 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (getTxt.Length > nextIndex - indexx31 - strKey31.Length)
                    {
                        strA0104 = (getTxt.Substring(indexx31 + strKey31.Length, nextIndex - indexx31 - strKey31.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indexx34 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx34 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (getTxt.Length > nextIndex - indexx34 - strKey34.Length)
                    {
                        strA0104 = (getTxt.Substring(indexx34 + strKey34.Length, nextIndex - indexx34 - strKey34.Length)).Replace("：", "").Replace(":", "");
                    }

                }
                else if (indexx35 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx35 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (getTxt.Length > nextIndex - indexx35 - strKey35.Length)
                    {
                        strA0104 = (getTxt.Substring(indexx35 + strKey35.Length, nextIndex - indexx35 - strKey35.Length)).Replace("：", "").Replace(":", "");
                    }

                }
                else if (indexx19 > 0)
                {

                    Regex rg1 = new Regex(@"年龄[：:]{0,1}[0-9]{2}");
                    Match mMath = rg1.Match(getTxt);
                    GroupCollection gc = mMath.Groups;
                    strA0104 = gc[0].Value;
                    if (strA0104.Trim() != "")
                    {
                        // The last two characters of the age match are the two digits, whether or
                        // not a colon came between the label and the number.
                        strA0104 = strA0104.Substring(strA0104.Length - 2, 2);
                    }
                }
                else
                {
                    strA0104 = getFlag.getBirthForOther(getTxt);
                }
                if (strA0104.Length > 12)
                    strA0104 = strA0104.Substring(0, 12);

                string strA0116 = "";

                // The email search covers the text from 姓名 onward when that label lies past
                // position 0, so an address that appears before the name is never considered.
                // Otherwise the whole text is searched.
                if (indexx1 > 0)
                {
                    strA0116 = getFlag.getEmail(getTxt.Substring(indexx1, getTxt.Length - indexx1));
                }
                else
                {
                    strA0116 = getFlag.getEmail(getTxt);
                }

                if (strA0116 != "")
                {
                    strA0116 = strA0116.ToLower();
                    if (strA0116.IndexOf("电子邮件") >= 0)
                    {
                        int flag = strA0116.IndexOf("电子邮件");
                        strA0116 = strA0116.Substring(flag + 4, strA0116.Length - flag - 4);
                    }
                    else if (strA0116.IndexOf("邮箱") >= 0)
                    {
                        int flag = strA0116.IndexOf("邮箱");
                        strA0116 = strA0116.Substring(flag + 2, strA0116.Length - flag - 2);
                    }
                    else if (strA0116.IndexOf("email") >= 0)
                    {
                        int flag = strA0116.IndexOf("email");
                        strA0116 = strA0116.Substring(flag + 5, strA0116.Length - flag - 5);
                    }
                    else if (strA0116.IndexOf("e-mail") >= 0)
                    {
                        int flag = strA0116.IndexOf("e-mail");
                        strA0116 = strA0116.Substring(flag + 6, strA0116.Length - flag - 6);
                    }
                    if (strA0116.Length > 100)
                    {
                        strA0116 = strA0116.Substring(0, 100);
                    }

                }
                
                // myDA runs the two parameterised statements after the insert. daResume, created
                // later, runs the insert itself.
                LsDataAccess.TDataAccess myDA = new LsDataAccess.TDataAccess();
                string tmpStr1 = "";
                // Marital status is 未婚 if it appears past position 0, else 已婚, else empty. It is
                // written to column A0105 at the end of the insert, not into the basic-info list.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    tmpStr1 = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    tmpStr1 = "已婚";
                }

              


                string strA0111 = "";
                // Residence is cut from after 居住地 to the next label, with 地址 not counted as a
                // boundary. When 居住地 is absent, the text after 现住址 is used instead. The same
                // text-length test as for the name applies, so with no later label the residence
                // stays empty.
                if (indexx3 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx3 && fg.Index < nextIndex && fg.Value !="地址")
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (getTxt.Length > nextIndex - indexx3 - strKey3.Length)
                    {
                        strA0111 = (getTxt.Substring(indexx3 + strKey3.Length, nextIndex - indexx3 - strKey3.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indexx32 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx32 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (getTxt.Length > nextIndex - indexx32 - strKey32.Length)
                    {
                        strA0111 = (getTxt.Substring(indexx32 + strKey32.Length, nextIndex - indexx32 - strKey32.Length)).Replace("：", "").Replace(":", "");
                    }													
                }

              


                // An overlong residence is reduced to its first two characters rather than cut at
                // 50. A 60-character slice starting with 北京 therefore keeps only 北京.
                if (strA0111.Length > 50)
                {
                    strA0111 = strA0111.Substring(0, 2);
                }

                string strA0110 = "";
                // Work-experience length is tried in three stages, each running only while the
                // value is still blank. First come GetnianxianJob's regexes. Next comes the text
                // after 工作年限 up to the next label, taken only when some label follows. Last comes
                // the keyword list below.
                strA0110 = GetnianxianJob(getTxt);
                if (strA0110.Trim() == "")
                {
                    if (indexx4 > 0)
                    {
                        int nextIndex = 1000000;
                        string nextFlag = "";
                        foreach (FlagItem fg in arrList)
                        {
                            if (fg.Index > indexx4 && fg.Index < nextIndex)
                            {
                                nextIndex = fg.Index;
                                nextFlag = fg.Value;
                            }
                        }
                        if (nextIndex != 1000000)
                        {
                            strA0110 = (getTxt.Substring(indexx4 + strKey4.Length, nextIndex - indexx4 - strKey4.Length)).Replace("：", "").Replace(":", "");

                        }


                    }
                }

                if (strA0110.Trim() == "")
                {
                    // The keywords are tested in array order, and the first one found past
                    // position 0 becomes the stored value itself. Longer phrases listed before
                    // their prefixes take precedence: 一年以上 and 一年半 are both tested before 一年, so
                    // text containing 一年半 stores 一年半, not 一年.
                    string y_1 = "在读学生";
                    string y_2 = "应届毕业生";
                    string y_3 = "一年以上";
                    string y_4 = "二年以上";
                    string y_5 = "三年以上";
                    string y_6 = "五年以上";
                    string y_7 = "八年以上";
                    string y_8 = "十年以上";
                    string y_9 = "一年半";
                    string y_10 = "一年";
                    string y_11 = "二年半";
                    string y_12 = "二年";
                    string y_13 = "三年半";
                    string y_14 = "三年";
                    string y_15 = "四年半";
                    string y_16 = "四年";
                    string y_17 = "五年半";
                    string y_18 = "五年";
                    string y_19 = "半年";
                    string y_20 = "1年以上";
                    string y_21 = "2年以上";
                    string y_22 = "3年以上";

                    string[] weir = new string[] { y_1, y_2, y_3, y_4, y_5, y_6, y_7, y_8, y_9, y_10, y_11, y_12, y_13, y_14, y_15, y_16, y_17, y_18, y_19, y_20, y_21, y_22 };
                    for (int i = 0; i < weir.Length; i++)
                    {
                        if (getFlag.GetMatchIndex(weir[i].ToString(), getTxt) > 0)
                        {
                            strA0110 = weir[i].Trim().ToString();
                            break;
                        }
                    }
                }

                string strA0122 = "";
                string strA0123 = "";
                // Current salary is the text after 目前年薪 up to the next label, cut to 50
                // characters. This test is written the other way round but has the same effect:
                // with the sentinel 1000000 the slice length exceeds the text length, and nothing
                // is taken.
                if (indexx6 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx6 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex - indexx6 - strKey6.Length < getTxt.Length)
                    {
                        strA0122 = (getTxt.Substring(indexx6 + strKey6.Length, nextIndex - indexx6 - strKey6.Length)).Replace("：", "").Replace(":", "");
                        if (strA0122.Length > 50)
                        {
                            strA0122 = strA0122.Substring(0, 50);
                        }
                    }
                }

                strA0123 = "";
                // The education section is cut from the first heading found among 教育背景, 教育经历 and
                // 教育培训. 专业 never ends the section, and for 教育背景 neither does 毕业院校, so those labels
                // stay inside it. When no label follows at all, the remainder of the text is
                // taken, quote-doubled and cut to 400 characters.
                if (indexx44 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx44 && fg.Index < nextIndex && fg.Value != "专业" && fg.Value != "毕业院校")
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex - indexx44 - strKey44.Length < getTxt.Length)
                    {
                        strA0123 = (getTxt.Substring(indexx44 + strKey44.Length, nextIndex - indexx44 - strKey44.Length)).Replace("：", "").Replace(":", "");
                    }
                    else if (nextIndex == 1000000)
                    {
                        strA0123 = getTxt.Substring(indexx44 + strKey44.Length, getTxt.Length - indexx44 - strKey44.Length).Replace("'", "''");
                        if (strA0123.Length > 400)
                        {
                            strA0123 = strA0123.Substring(0, 400);
                        }
                    }

                }
                else if (indexx45 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx45 && fg.Index < nextIndex && fg.Value != "专业")
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex - indexx45 - strKey45.Length < getTxt.Length)
                    {
                        strA0123 = (getTxt.Substring(indexx45 + strKey45.Length, nextIndex - indexx45 - strKey45.Length)).Replace("：", "").Replace(":", "");
                    }
                    else if (nextIndex == 1000000)
                    {
                        strA0123 = getTxt.Substring(indexx45 + strKey45.Length, getTxt.Length - indexx45 - strKey45.Length).Replace("'", "''");
                        if (strA0123.Length > 400)
                        {
                            strA0123 = strA0123.Substring(0, 400);
                        }
                    }

                }
                else if (indexx102 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx102 && fg.Index < nextIndex && fg.Value != "专业")
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex - indexx102 - strKey102.Length < getTxt.Length)
                    {
                        strA0123 = (getTxt.Substring(indexx102 + strKey102.Length, nextIndex - indexx102 - strKey102.Length)).Replace("：", "").Replace(":", "");
                    }
                    else if (nextIndex == 1000000)
                    {
                        strA0123 = getTxt.Substring(indexx102 + strKey102.Length, getTxt.Length - indexx102 - strKey102.Length).Replace("'", "''");
                        if (strA0123.Length > 400)
                        {
                            strA0123 = strA0123.Substring(0, 400);
                        }
                    }

                }


                // strA0123 is later placed into the UPDATE text directly, without SqlText, so
                // single quotes are doubled here for every branch above.
                strA0123 = strA0123.Replace("'", "''");

                string strA0121 = "";
                // The degree is first asked of getXueLiWgx2 on the education section, then on the
                // whole text. A result of 未填写 counts as no answer, like an empty one. Only after
                // that are the 学历以及专业 and 学历 labels read directly, and 专业 does not end the first
                // of them.
                if (strA0123 != "")
                {
                    strA0121 = getFlag.getXueLiWgx2(strA0123);
                }
                if (strA0121 == "" || strA0121 == "未填写")
                {
                    strA0121 = getFlag.getXueLiWgx2(getTxt);
                }
                if (strA0121 == "" || strA0121 == "未填写")
                {
                    if (indexx37 > 0)
                    {
                        int nextIndex = 1000000;
                        string nextFlag = "";
                        foreach (FlagItem fg in arrList)
                        {
                            if (fg.Index > indexx37 && fg.Index < nextIndex && fg.Value != strKey33)
                            {
                                nextIndex = fg.Index;
                                nextFlag = fg.Value;
                            }
                        }
                        if (nextIndex != 1000000)
                        {
                            strA0121 = getTxt.Substring(indexx37 + strKey37.Length, nextIndex - indexx37 - strKey37.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (indexx17 > 0)
                    {
                        int nextIndex = 1000000;
                        string nextFlag = "";
                        foreach (FlagItem fg in arrList)
                        {
                            if (fg.Index > indexx17 && fg.Index < nextIndex)
                            {
                                nextIndex = fg.Index;
                                nextFlag = fg.Value;
                            }
                        }
                        if (nextIndex - indexx17 - strKey17.Length < getTxt.Length)
                        {
                            strA0121 = (getTxt.Substring(indexx17 + strKey17.Length, nextIndex - indexx17 - strKey17.Length)).Replace("：", "").Replace(":", "");

                        }
                    }
                    // Only a degree taken from a label is checked here. One over 20 characters is
                    // discarded entirely rather than cut, and results from getXueLiWgx2 are kept
                    // at any length.
                    if (strA0121.Length > 20)
                    {
                        strA0121 = "";
                    }
                }
                string strA0125 = "";

                string strA0124 = "";
                // strCurDate is the parse time formatted as yyyy-MM-dd HH:mm:ss and fills column
                // A0117. strA0124 is never assigned and fills A0116 with an empty value.
                DateTime dtNow = DateTime.Now;
                string strCurDate = dtNow.ToString("yyyy-MM-dd HH:mm:ss");
                // The phone comes from 移动电话 first, with 电话 not counted as a boundary. When no
                // label follows, the remainder of the text is taken.
                if (indexx10 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx10 && fg.Index < nextIndex && fg.Value != "电话")
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex - indexx10 - strKey10.Length < getTxt.Length)
                    {
                        strA0125 = (getTxt.Substring(indexx10 + strKey10.Length, nextIndex - indexx10 - strKey10.Length)).Replace("：", "").Replace(":", "");

                    }
                    else if (nextIndex == 1000000)
                    {
                        strA0125 = (getTxt.Substring(indexx10 + strKey10.Length, getTxt.Length - indexx10 - strKey10.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                // Only if 移动电话 gave blank text are 联系电话, 电话 and 手机 considered. Just the first of
                // them found past position 0 is read, even if its slice turns out blank. After
                // that, Getphone51job's digit run is the last resort.
                if (strA0125.Trim() == "")
                {
                    if (indexx18 > 0)
                    {
                        int nextIndex = 1000000;
                        string nextFlag = "";
                        foreach (FlagItem fg in arrList)
                        {
                            // 联系电话 also skips 电话 as a boundary, and the slice needs a later label.
                            // Otherwise the length cap in the comment below applies.
                            if (fg.Index > indexx18 && fg.Index < nextIndex && fg.Value != strKey28)
                            {
                                nextIndex = fg.Index;
                                nextFlag = fg.Value;
                            }
                        }
                        if (nextIndex == 1000000 || nextIndex - indexx18 - strKey18.Length > getTxt.Length)
                        {
                            // With no bounding label, up to 8 characters are read after the
                            // label; for 手机 below it is up to 11.
                            strA0125 = (getTxt.Substring(indexx18 + strKey18.Length, Math.Min(8, getTxt.Length - indexx18 - strKey18.Length))).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strA0125 = (getTxt.Substring(indexx18 + strKey18.Length, nextIndex - indexx18 - strKey18.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (indexx28 > 0)
                    {
                        int nextIndex = 1000000;
                        string nextFlag = "";
                        foreach (FlagItem fg in arrList)
                        {
                            if (fg.Index > indexx28 && fg.Index < nextIndex)
                            {
                                nextIndex = fg.Index;
                                nextFlag = fg.Value;
                            }
                        }
                        if (nextIndex == 1000000 || nextIndex - indexx28 - strKey28.Length > getTxt.Length)
                        {
                            strA0125 = (getTxt.Substring(indexx28 + strKey28.Length, Math.Min(8, getTxt.Length - indexx28 - strKey28.Length))).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strA0125 = (getTxt.Substring(indexx28 + strKey28.Length, nextIndex - indexx28 - strKey28.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (indexx49 > 0)
                    {
                        int nextIndex = 1000000;
                        string nextFlag = "";
                        foreach (FlagItem fg in arrList)
                        {
                            if (fg.Index > indexx49 && fg.Index < nextIndex)
                            {
                                nextIndex = fg.Index;
                                nextFlag = fg.Value;
                            }
                        }
                        if (nextIndex == 1000000 || nextIndex - indexx49 - strKey49.Length > getTxt.Length)
                        {
                            strA0125 = (getTxt.Substring(indexx49 + strKey49.Length, Math.Min(11, getTxt.Length - indexx49 - strKey49.Length))).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strA0125 = (getTxt.Substring(indexx49 + strKey49.Length, nextIndex - indexx49 - strKey49.Length)).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (strA0125.Trim() == "")
                    {
                        strA0125 = Getphone51job(getTxt);
                    }
                }
                // Clean-up by length. A value over 20 characters that starts with 1 keeps its
                // first 11 characters. One over 20 that starts otherwise is dropped. A shorter
                // value loses every character outside 0x00-0xFF and every ASCII letter. Example:
                // 13000000000（手机） has 15 characters; the full-width brackets and the two CJK
                // characters are removed, leaving the 11 digits.
                if (strA0125.Length > 20 && strA0125.Substring(0,1) == "1")
                {
                    strA0125 = strA0125.Substring(0, 11);
                }
                else if (strA0125.Length > 20)
                {
                    strA0125 = "";
                }
                else
                {
                    strA0125 = Regex.Replace(strA0125, "[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");

                }
                if (strA0125.Length > 20)
                {
                    strA0125 = strA0125.Substring(0, 18);
                }
                string strA0105_1 = "";
                // Household registration comes from the first of these labels found past position
                // 0. 户口所在地 is read up to the next label, or its next four characters when no label
                // follows. 户口 is used only when its position is beyond 姓名's. 原籍, 籍贯 and 户籍 follow,
                // and each of these four needs a later label to yield anything.
                if (indexx100 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx100 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex == 1000000 || nextIndex - indexx100 - strKey100.Length > getTxt.Length)
                    {
                        // With no bounding label, only up to 4 characters after 户口所在地 are read.
                        strA0105_1 = (getTxt.Substring(indexx100 + strKey100.Length, Math.Min(4, getTxt.Length - indexx100 - strKey100.Length))).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        strA0105_1 = getTxt.Substring(indexx100 + strKey100.Length, nextIndex - indexx100 - strKey100.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indexx5 > 0 && indexx5 > indexx1)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx5 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex != 1000000)
                    {
                        strA0105_1 = getTxt.Substring(indexx5 + strKey5.Length, nextIndex - indexx5 - strKey5.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indexx39 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx39 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex != 1000000)
                    {
                        strA0105_1 = getTxt.Substring(indexx39 + strKey39.Length, nextIndex - indexx39 - strKey39.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indexx54 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx54 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex != 1000000)
                    {
                        strA0105_1 = getTxt.Substring(indexx54 + strKey54.Length, nextIndex - indexx54 - strKey54.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indexx105 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx105 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex != 1000000)
                    {
                        strA0105_1 = getTxt.Substring(indexx105 + strKey105.Length, nextIndex - indexx105 - strKey105.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // A registration value over 100 characters is reduced to its first two characters,
                // not cut at 100.
                if (strA0105_1.Length > 100)
                {
                    strA0105_1 = strA0105_1.Substring(0, 2);
                }


                // strBaseInfo holds 14 quoted literals that match, by position, the columns from
                // A0101 to A0124 in the insert below. In order: name, gender, birth, residence
                // (A0112), salary (A0109), an empty A0110, email (A0122), empty A0116, parse time
                // (A0117), phone (A0118), work years (A0104), registration (A0111), empty A0125
                // and degree (A0124). The column order, not the variable names, decides where each
                // value lands.
                strBaseInfo = "'" + SqlText(strA0101) + "','" + blackA0107 + "','" + SqlText(strA0104) + "','"
                       + SqlText(strA0111) + "','" + SqlText(strA0122) + "'" + ",'','" + SqlText(strA0116) + "','"
                       + strA0124 + "','" + strCurDate + "','" + SqlText(strA0125) + "'";

                strBaseInfo = strBaseInfo + ",'" + SqlText(strA0110) + "','" + SqlText(strA0105_1) + "','"
                               + strA0105 + "','" + SqlText(strA0121) + "'";

                // strZPResumeInfo_SQL1 is still empty when the insert runs, so A0201 starts empty.
                // The follow-up UPDATE fills it once the work-history text has been cut.
                string strZPResumeInfo_SQL1 = "";
                // 寻求职位 takes the place of a missing 目标职能. It is not added to arrList, so it never
                // ends any other field.
                if (indexx58 < 0)
                {
                    indexx58 = getFlag.GetMatchIndex("寻求职位", getTxt);
                }
                string strA0141 = "";
                string strA0139 = "";
                string strA0138 = "";
                string strA0601 = "";
                // Job-intention fields follow. Industry comes after 希望行业, place after 目标地点, salary
                // after 期望工资 (cut to 20) and position after 目标职能 or 寻求职位 (cut to 100). Each ends
                // at the next label. All of them except the position need a later label to be set
                // at all.
                if (indexx55 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx55 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex != 1000000)
                    {
                        strA0139 = (getTxt.Substring(indexx55 + strKey55.Length, nextIndex - indexx55 - strKey55.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                if (indexx56 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx56 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex != 1000000)
                    {
                        strA0138 = (getTxt.Substring(indexx56 + strKey56.Length, nextIndex - indexx56 - strKey56.Length)).Replace("：", "").Replace(":", "");

                    }
                }
                if (indexx57 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx57 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex != 1000000)
                    {
                        strA0141 = (getTxt.Substring(indexx57 + strKey57.Length, nextIndex - indexx57 - strKey57.Length)).Replace("：", "").Replace(":", "");
                    }
                    if (strA0141.Length > 20)
                    {
                        strA0141 = strA0141.Substring(0, 20);
                    }
                }
                if (indexx58 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx58 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex - indexx58 - strKey58.Length < getTxt.Length)
                    {
                        strA0601 = (getTxt.Substring(indexx58 + strKey58.Length, nextIndex - indexx58 - strKey58.Length)).Replace("：", "").Replace(":", "");
                    }
                    if (strA0601.Length > 100)
                    {
                        strA0601 = strA0601.Substring(0, 100);
                    }
                }
                // The fallback labels apply only when the primary label has a negative index: 期望行业
                // for industry, 期望工作地点 for place and 期望职位 for position. A primary label found at
                // position 0 neither supplies a value nor lets its fallback run.
                if (indexx55 < 0 && indexx25 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx25 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex != 1000000)
                    {
                        strA0139 = (getTxt.Substring(indexx25 + strKey25.Length, nextIndex - indexx25 - strKey25.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                if (indexx56 < 0 && indexx24 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx24 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex != 1000000)
                    {
                        strA0138 = (getTxt.Substring(indexx24 + strKey24.Length, nextIndex - indexx24 - strKey24.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                // A place over 90 characters is reduced to its first two characters.
                if (strA0138.Length > 90)
                {
                    strA0138 = strA0138.Substring(0, 2);
                }
                if (indexx58 < 0 && indexx22 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx22 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex != 1000000)
                    {
                        strA0601 = (getTxt.Substring(indexx22 + strKey22.Length, nextIndex - indexx22 - strKey22.Length)).Replace("：", "").Replace(":", "");
                    }
                }




                LsDataAccess.TDataAccess daResume = new LsDataAccess.TDataAccess();

                try
                {
                    string PositionFrom = "";

                    PositionFrom = getUser;
                    // An empty getDate is replaced by the current time. Any other value is parsed
                    // by Convert.ToDateTime and rewritten as yyyy-MM-dd HH:mm:ss. A value that
                    // cannot be parsed throws, and the catch below returns false.
                    if (getDate == "")
                    {
                        dtNow = DateTime.Now;
                        getDate = dtNow.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        dtNow = Convert.ToDateTime(getDate);
                        getDate = dtNow.ToString("yyyy-MM-dd HH:mm:ss");

                    }

                    strSql = "";
                    // Values follow the column list in order: A0201 (still empty), A0202 place,
                    // A0203 industry, A0204 position and A0205 salary. Then come the 14 basic
                    // values, then creator, subject, the formatted date as RDate and marital
                    // status as A0105, for 23 values in all.
                    strSql = strSql + "'" + SqlText(strZPResumeInfo_SQL1) + "','" + SqlText(strA0138) + "'";
                    strSql = strSql + ",'" + SqlText(strA0139) + "','" + SqlText(strA0601) + "','" + SqlText(strA0141) + "'";


                    strSql = strSql + "," + strBaseInfo + ",'" + SqlText(PositionFrom) + "','" + getSubject.Replace("'", "''") + "','" + getDate + "','" + tmpStr1 + "' ";

                    string strInsertSql = "";
                    strInsertSql = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                    strInsertSql = strInsertSql + ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105";

                    strInsertSql = "insert into ZPResumeInfo(" + strInsertSql + ")values(" + strSql + ")";
                    // The appended select @@IDentity makes ExecuteScalar return the identity value
                    // generated by this batch's insert. A null result skips the follow-up, and the
                    // method ends by returning false.
                    strInsertSql = strInsertSql + "; select @@IDentity";
                    object getResume_ID = daResume.ExecuteScalar(strInsertSql);
                    if (getResume_ID != null)
                    {
                        // After a successful insert, any failure in these follow-up statements is
                        // caught and the method still returns true, so the inserted row remains
                        // without the follow-up values.
                        try
                        {
                            string strUPSQL = "";
                            // From here on the remaining section headings join arrList. They can
                            // end the work-history slice below, but the fields already saved did
                            // not see them.
                            int indexwy = getFlag.GetMatchIndex(str3, getTxt);

                            arrList.Add(new FlagItem(indexwy, str3));
                            int indexx43_1 = -1;
                            int indexx45_1 = -1;
                            int indexx46_1 = -1;
                            int indexx47_1 = -1;
                            int indexx48_1 = -1;
                            int indexx49_1 = -1;

                            string resumeText = "";
                            resumeText = getTxt;
                            indexx43_1 = getFlag.GetMatchIndex(str4, resumeText);
                            arrList.Add(new FlagItem(indexx43_1, str4));
                            indexx45_1 = getFlag.GetMatchIndex(str5, resumeText);

                            // When 教育经历 is missing, 教育背景 is tried instead. str5 is reassigned, so
                            // the recorded FlagItem names whichever heading was searched last.
                            if (indexx45_1 < 0)
                            {
                                str5 = "教育背景";
                                indexx45_1 = getFlag.GetMatchIndex(str5, resumeText);
                                arrList.Add(new FlagItem(indexx45_1, str5));
                            }
                            else
                            {
                                arrList.Add(new FlagItem(indexx45_1, str5));
                            }

                            indexx46_1 = getFlag.GetMatchIndex(str6, resumeText);

                            arrList.Add(new FlagItem(indexx46_1, str6));
                            // 语言能力 is searched forward from the education heading, or else from
                            // the 工作经验 position, so a mention earlier in the text is passed over.
                            // IndexOf gives -1 when none follows, and that negative entry can
                            // never end a field.
                            if (indexx45_1 > 0)
                            {
                                indexx47_1 = resumeText.IndexOf(str7, indexx45_1);
                                arrList.Add(new FlagItem(indexx47_1, str7));
                            }
                            else if (indexx62_2 > 0)
                            {
                                indexx47_1 = resumeText.IndexOf(str7, indexx62_2);
                                arrList.Add(new FlagItem(indexx47_1, str7));
                            }
                            else
                            {
                                indexx47_1 = getFlag.GetMatchIndex(str7, resumeText);

                                arrList.Add(new FlagItem(indexx47_1, str7));
                            }

                            indexx48_1 = getFlag.GetMatchIndex(str8, resumeText);

                            arrList.Add(new FlagItem(indexx48_1, str8));



                            indexx49_1 = getFlag.GetMatchIndex(str9, resumeText);

                            arrList.Add(new FlagItem(indexx49_1, str9));
                            string tmpText = "";
                            tmpText = getTxt;
                            string strA0150 = "";

                            string tmpA0201 = "";
                            // GetF2's result goes to column F2. A result longer than 20 characters
                            // is reduced to its first 8.
                            tmpA0201 = getFlag.GetF2(tmpText);

                            if (tmpA0201.Length > 20)
                            {
                                tmpA0201 = tmpA0201.Substring(0,8);
                            }
                    
                            // The work-history text runs from just after the heading to the next
                            // recorded label, with 居住地 and 专业 not counted as boundaries. When no
                            // label follows, it runs to the end of the text and is cut to 800
                            // characters. Single quotes are doubled in both cases.
                            if (indexx62_1 > 0)
                            {
                                int nextIndex = 1000000;
                                string nextFlag = "";
                                foreach (FlagItem fg in arrList)
                                {
                                    if (fg.Index > indexx62_1 && fg.Index < nextIndex && fg.Value != strKey3 && fg.Value != strKey33)
                                    {
                                        nextIndex = fg.Index;
                                        nextFlag = fg.Value;
                                    }
                                }
                                if (nextIndex != 1000000 && nextIndex - indexx62_1 - strKey62.Length < tmpText.Length)
                                {
                                    strA0150 = tmpText.Substring(indexx62_1 + strKey62.Length, nextIndex - indexx62_1 - strKey62.Length).Replace("'", "''");

                                }
                                else if (nextIndex == 1000000)
                                {
                                    strA0150 = tmpText.Substring(indexx62_1 + strKey62.Length, tmpText.Length - indexx62_1 - strKey62.Length).Replace("'", "''");
                                    if (strA0150.Length > 800)
                                    {
                                        strA0150 = strA0150.Substring(0, 800);
                                    }
                                }
                            }
                            else if (indexx62_2 > 0)
                            {
                                int nextIndex = 1000000;
                                string nextFlag = "";
                                foreach (FlagItem fg in arrList)
                                {
                                    if (fg.Index > indexx62_2 && fg.Index < nextIndex && fg.Value != strKey3 && fg.Value != strKey33)
                                    {
                                        nextIndex = fg.Index;
                                        nextFlag = fg.Value;
                                    }
                                }
                                if (nextIndex != 1000000 && nextIndex - indexx62_2 - strKey36.Length < tmpText.Length)
                                {
                                    strA0150 = tmpText.Substring(indexx62_2 + strKey36.Length, nextIndex - indexx62_2 - strKey36.Length).Replace("'", "''");

                                }
                                else if (nextIndex == 1000000)
                                {
                                    strA0150 = tmpText.Substring(indexx62_2 + strKey36.Length, tmpText.Length - indexx62_2 - strKey36.Length).Replace("'", "''");
                                    if (strA0150.Length > 800)
                                    {
                                        strA0150 = strA0150.Substring(0, 800);
                                    }
                                }
                            }
                            // GetBeginWorkYear is called only when some work-history text was cut.
                            // Its result replaces the empty A0201 value in the UPDATE.
                            if (strA0150.Trim() != "")
                            {
                                strZPResumeInfo_SQL1 = getFlag.GetBeginWorkYear(strA0150);
                            }

                            // The follow-up UPDATE writes the new row's ID into A0125, the
                            // start-work result into A0201, the education section into A0110 and
                            // GetF2's value into F2. It passes the work-history text as the @strF2
                            // parameter for F1 and targets the row by the returned ID.
                            strUPSQL = "update ZPResumeInfo set A0125='" + getResume_ID.ToString() + "',A0201='" + SqlText(strZPResumeInfo_SQL1) + "',A0110='" + strA0123 + "',F1=@strF2,F2='" + SqlText(tmpA0201) + "' where ID=" + getResume_ID.ToString();

                            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(strUPSQL);
                            System.Data.SqlClient.SqlParameter param = cmd.Parameters.Add("@strF2", System.Data.SqlDbType.Text);
                            // Each single quote in the parameter value becomes ’. The doubled
                            // quotes from the slice step therefore turn into two ’ characters, so
                            // it''s becomes it’’s.
                            param.Value = strA0150.Replace("'", "’");

                            myDA.ExecuteNonQuery(cmd);


                            // The second table receives one parameterised text value keyed by the
                            // new ID. It holds the full text, name, email and phone, each followed
                            // by $$$, as in text$$$name$$$email$$$phone$$$. Apostrophes in all
                            // four parts become ’.
                            strUPSQL = " insert into ZPResumeInfo_3 (ResumeID,Content) values (" + getResume_ID.ToString() + ",@Content)";
                            cmd = new System.Data.SqlClient.SqlCommand(strUPSQL);
                            param = cmd.Parameters.Add("@Content", System.Data.SqlDbType.Text);
                            param.Value = getTxt.Replace("'", "’") + "$$$" + strA0101.Replace("'", "’") + "$$$" + strA0116.Replace("'", "’") + "$$$" + strA0125.Replace("'", "’") + "$$$";
                            myDA.ExecuteNonQuery(cmd);

                            return true;
                        }
                        catch (System.Exception ex)
                        {
                            return true;
                        }
                    }
                }
                catch
                {
                    // A failure while building or running the insert returns false.
                    return false;
                }
                // Reached only when the insert returned no ID.
                return false;
            }
            catch (System.Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// 分析前程无忧简历，然后存入数据库
        /// </summary>
        public bool Flag20Info(string getTxt, string getUser, string MessageID, string ResumeName, string subject , string Date)
        {
            // This overload follows the same label-and-boundary scheme as the four-argument one,
            // with three differences. It checks for a duplicate before inserting, and it also
            // stores MessageID and ResumeName. It has no try around parsing, so exceptions raised
            // before the insert reach the caller.
            GetBaseInfo getFlag = new GetBaseInfo(); ClearHtml docClear = new ClearHtml();
            string strBaseInfo = "";
            string strSql = "";
            string str1 = "基本信息";
            // str2 (求职意向) joins the boundary list only after the insert, alongside the other
            // section headings. It therefore limits the work-history slice here but no basic
            // field.
            string str2 = "求职意向";
            string str3 = "自我评价";
            string str4 = "项目经验";
            string str5 = "教育经历";
            string str6 = "证书";
            string str7 = "语言能力";
            string str8 = "IT技能";
            string str9 = "培训经历";
            int tmpIndex = getFlag.GetMatchIndex(str1, getTxt);
            if (tmpIndex < 0)
            {
                tmpIndex = getFlag.GetMatchIndex("个人信息", getTxt);
            }

            System.Collections.ArrayList arrList = new System.Collections.ArrayList();
            string strKey1 = "姓名";
            string strKey2 = "性别";
            string strKey3 = "居住地";
            string strKey4 = "工作年限";
            string strKey5 = "户口";
            string strKey6 = "目前年薪";
            string strKey7 = "地址";
            string strKey8 = "邮编";
            string strKey9 = "家庭电话";
            string strKey10 = "移动电话";
            string strKey11 = "个人主页";
            string strKey12 = "公司电话";
            string strKey13 = "传呼机";
            string strKey14 = "证件类型";
            string strKey15 = "证件号";
            string strKey16 = "毕业学校";
            string strKey17 = "学历";
            string strKey18 = "联系电话";
            string strKey19 = "年龄";
            string strKey20 = "工作类型";
            string strKey21 = "教育程度";
            string strKey22 = "期望职位";
            string strKey23 = "期望薪资";
            string strKey24 = "期望工作地点";
            string strKey25 = "期望行业";
            string strKey26 = "职业专长";
            string strKey27 = "电子邮箱";
            string strKey28 = "电话";
            string strKey29 = "求职意向";
            string strKey30 = "到岗所需时间";
            string strKey31 = "出生日期";
            string strKey32 = "现住址";
            string strKey33 = "专业";
            string strKey34 = "出生年月";
            string strKey35 = "出身年月";
            string strKey36 = "工作经验";
            string strKey37 = "学历以及专业";
            string strKey38 = "E-mail";
            string strKey39 = "原籍";
            string strKey40 = "政治面貌";
            string strKey41 = "民族";
            string strKey42 = "毕业院校";
            string strKey43 = "自我评价";
            string strKey44 = "教育背景";
            string strKey45 = "教育经历";
            string strKey46 = "项目经验";
            string strKey47 = "语言能力";
            string strKey48 = "现居住地";
            string strKey49 = "手机";
            string strKey50 = "Email";
            string strKey51 = "IT技能";
            string strKey52 = "电子邮件";
            string strKey53 = "特长技能";
            string strKey54 = "籍贯";
            string strKey55 = "希望行业";
            string strKey56 = "目标地点";
            string strKey57 = "期望工资";
            string strKey58 = "目标职能";
            string strKey59 = "期望薪金";
            string strKey60 = "英语水平";
            string strKey61 = "技术特长";
            string strKey62 = "工作经历";
            string strKey63 = "国籍";

            string strKey100 = "户口所在地";
            string strKey101 = "婚姻状况";
            string strKey102 = "教育培训";

            // 联系方式, 所在地区 and 健康状况 are appended before 婚否 to 希望职能 here. The order matters only when
            // two labels share a position, where the one appended first wins.
            string strKey107 = "联系方式";
            string strKey108 = "所在地区";
            string strKey109 = "健康状况";
            string strKey103 = "婚否";
            string strKey104 = "身高";
            string strKey105 = "户籍";
            string strKey106 = "希望职能";

            // 找出工作年限的出现位置序号
            int tmpFlagInt1 = getFlag.GetMatchIndex(@"[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}", getTxt);
            // 姓名
            int indexx1 = getFlag.GetMatchIndex(strKey1, getTxt);
            arrList.Add(new FlagItem(indexx1, strKey1));
            // 性别
            int indexx2 = getFlag.GetMatchIndex(strKey2, getTxt);
            arrList.Add(new FlagItem(indexx2, strKey2));
            // 居住地
            int indexx3 = getFlag.GetMatchIndex(strKey3, getTxt);
            arrList.Add(new FlagItem(indexx3, strKey3));

            // 工作年限
            int indexx4 = getFlag.GetMatchIndex(strKey4, getTxt);
            arrList.Add(new FlagItem(indexx4, strKey4));
            // 户口
            int indexx5 = getFlag.GetMatchIndex(strKey5, getTxt);
            arrList.Add(new FlagItem(indexx5, strKey5));
            // 目前年薪
            int indexx6 = getFlag.GetMatchIndex(strKey6, getTxt);
            arrList.Add(new FlagItem(indexx6, strKey6));
            // 地址
            int indexx7 = getFlag.GetMatchIndex(strKey7, getTxt);
            arrList.Add(new FlagItem(indexx7, strKey7));
            // 邮编
            int indexx8 = getFlag.GetMatchIndex(strKey8, getTxt);
            arrList.Add(new FlagItem(indexx8, strKey8));

            // 移动电话
            int indexx10 = getFlag.GetMatchIndex(strKey10, getTxt);
            arrList.Add(new FlagItem(indexx10, strKey10));
            // 家庭电话
            int indexx9 = getFlag.GetMatchIndex(strKey9, getTxt);
            arrList.Add(new FlagItem(indexx9, strKey9));
            // 个人主页
            int indexx11 = getFlag.GetMatchIndex(strKey11, getTxt);
            arrList.Add(new FlagItem(indexx11, strKey11));
            // 公司电话
            int indexx12 = getFlag.GetMatchIndex(strKey12, getTxt);
            arrList.Add(new FlagItem(indexx12, strKey12));
            // 传呼机
            int indexx13 = getFlag.GetMatchIndex(strKey13, getTxt);
            arrList.Add(new FlagItem(indexx13, strKey13));
            // 证件类型
            int indexx14 = getFlag.GetMatchIndex(strKey14, getTxt);
            arrList.Add(new FlagItem(indexx14, strKey14));
            // 证件号
            int indexx15 = getFlag.GetMatchIndex(strKey15, getTxt);
            arrList.Add(new FlagItem(indexx15, strKey15));
            // 毕业学校
            int indexx16 = getFlag.GetMatchIndex(strKey16, getTxt);
            arrList.Add(new FlagItem(indexx16, strKey16));
            // 学历
            int indexx17 = getFlag.GetMatchIndex(strKey17, getTxt);
            arrList.Add(new FlagItem(indexx17, strKey17));
            // 联系电话
            int indexx18 = getFlag.GetMatchIndex(strKey18, getTxt);
            arrList.Add(new FlagItem(indexx18, strKey18));
            // 年龄
            int indexx19 = getFlag.GetMatchIndex(strKey19, getTxt);
            arrList.Add(new FlagItem(indexx19, strKey19));
            // 工作类型
            int indexx20 = getFlag.GetMatchIndex(strKey20, getTxt);
            arrList.Add(new FlagItem(indexx20, strKey20));
            // 教育程度
            int indexx21 = getFlag.GetMatchIndex(strKey21, getTxt);
            arrList.Add(new FlagItem(indexx21, strKey21));
            // 期望职位
            int indexx22 = getFlag.GetMatchIndex(strKey22, getTxt);
            arrList.Add(new FlagItem(indexx22, strKey22));
            // 期望薪资
            int indexx23 = getFlag.GetMatchIndex(strKey23, getTxt);
            arrList.Add(new FlagItem(indexx23, strKey23));
            // 期望工作地点
            int indexx24 = getFlag.GetMatchIndex(strKey24, getTxt);
            arrList.Add(new FlagItem(indexx24, strKey24));
            // 期望行业
            int indexx25 = getFlag.GetMatchIndex(strKey25, getTxt);
            arrList.Add(new FlagItem(indexx25, strKey25));
            // 职业专长
            int indexx26 = getFlag.GetMatchIndex(strKey26, getTxt);
            arrList.Add(new FlagItem(indexx26, strKey26));
            // 电子邮箱
            int indexx27 = getFlag.GetMatchIndex(strKey27, getTxt);
            arrList.Add(new FlagItem(indexx27, strKey27));
            // 电话
            int indexx28 = getFlag.GetMatchIndex(strKey28, getTxt);
            arrList.Add(new FlagItem(indexx28, strKey28));
            // 求职意向
            int indexx29 = getFlag.GetMatchIndex(strKey29, getTxt);
            arrList.Add(new FlagItem(indexx29, strKey29));
            // 到岗所需时间
            int indexx30 = getFlag.GetMatchIndex(strKey30, getTxt);
            arrList.Add(new FlagItem(indexx30, strKey30));
            // 出生日期
            int indexx31 = getFlag.GetMatchIndex(strKey31, getTxt);
            arrList.Add(new FlagItem(indexx31, strKey31));
            // 现住址
            int indexx32 = getFlag.GetMatchIndex(strKey32, getTxt);
            arrList.Add(new FlagItem(indexx32, strKey32));
            // 专业
            int indexx33 = getFlag.GetMatchIndex(strKey33, getTxt);
            arrList.Add(new FlagItem(indexx33, strKey33));
            // 出生年月
            int indexx34 = getFlag.GetMatchIndex(strKey34, getTxt);
            arrList.Add(new FlagItem(indexx34, strKey34));
            // 出身年月
            int indexx35 = getFlag.GetMatchIndex(strKey35, getTxt);
            arrList.Add(new FlagItem(indexx35, strKey35));
            // 学历以及专业
            int indexx37 = getFlag.GetMatchIndex(strKey37, getTxt);
            arrList.Add(new FlagItem(indexx37, strKey37));
            // E-mail
            int indexx38 = getFlag.GetMatchIndex(strKey38, getTxt);
            arrList.Add(new FlagItem(indexx38, strKey38));
            // 原籍
            int indexx39 = getFlag.GetMatchIndex(strKey39, getTxt);
            arrList.Add(new FlagItem(indexx39, strKey39));
            // 政治面貌
            int indexx40 = getFlag.GetMatchIndex(strKey40, getTxt);
            arrList.Add(new FlagItem(indexx40, strKey40));
            // 民族
            int indexx41 = getFlag.GetMatchIndex(strKey41, getTxt);
            arrList.Add(new FlagItem(indexx41, strKey41));
            // 毕业院校
            int indexx42 = getFlag.GetMatchIndex(strKey42, getTxt);
            arrList.Add(new FlagItem(indexx42, strKey42));
            // 自我评价
            int indexx43 = getFlag.GetMatchIndex(strKey43, getTxt);
            arrList.Add(new FlagItem(indexx43, strKey43));
            // 教育背景
            int indexx44 = getFlag.GetMatchIndex(strKey44, getTxt);
            arrList.Add(new FlagItem(indexx44, strKey44));
            // 教育经历
            int indexx45 = getFlag.GetMatchIndex(strKey45, getTxt);
            arrList.Add(new FlagItem(indexx45, strKey45));
            // 项目经验
            int indexx46 = getFlag.GetMatchIndex(strKey46, getTxt);
            arrList.Add(new FlagItem(indexx46, strKey46));
            // 语言能力
            int indexx47 = getFlag.GetMatchIndex(strKey47, getTxt);
            arrList.Add(new FlagItem(indexx47, strKey47));
            // 现居住地
            int indexx48 = getFlag.GetMatchIndex(strKey48, getTxt);
            arrList.Add(new FlagItem(indexx48, strKey48));
            // 手机
            int indexx49 = getFlag.GetMatchIndex(strKey49, getTxt);
            arrList.Add(new FlagItem(indexx49, strKey49));
            // Email
            int indexx50 = getTxt.ToLower().IndexOf("email");
            arrList.Add(new FlagItem(indexx50, strKey50));
            // IT技能
            int indexx51 = getTxt.ToLower().IndexOf("it技能");
            arrList.Add(new FlagItem(indexx51, strKey51));
            // 电子邮件
            int indexx52 = getFlag.GetMatchIndex(strKey52, getTxt);
            arrList.Add(new FlagItem(indexx52, strKey52));
            // 特长技能
            int indexx53 = getFlag.GetMatchIndex(strKey53, getTxt);
            arrList.Add(new FlagItem(indexx53, strKey53));
            // 籍贯
            int indexx54 = getFlag.GetMatchIndex(strKey54, getTxt);
            arrList.Add(new FlagItem(indexx54, strKey54));
            // 希望行业
            int indexx55 = getFlag.GetMatchIndex(strKey55, getTxt);
            arrList.Add(new FlagItem(indexx55, strKey55));
            // 目标地点
            int indexx56 = getFlag.GetMatchIndex(strKey56, getTxt);
            arrList.Add(new FlagItem(indexx56, strKey56));
            // 期望工资
            int indexx57 = getFlag.GetMatchIndex(strKey57, getTxt);
            arrList.Add(new FlagItem(indexx57, strKey57));
            // 目标职能
            int indexx58 = getFlag.GetMatchIndex(strKey58, getTxt);
            arrList.Add(new FlagItem(indexx58, strKey58));
            // 期望薪金
            int indexx59 = getFlag.GetMatchIndex(strKey59, getTxt);
            arrList.Add(new FlagItem(indexx59, strKey59));
            // 英语水平
            int indexx60 = getFlag.GetMatchIndex(strKey60, getTxt);
            arrList.Add(new FlagItem(indexx60, strKey60));
            // 技术特长
            int indexx61 = getFlag.GetMatchIndex(strKey61, getTxt);
            arrList.Add(new FlagItem(indexx61, strKey61));

            // 工作经历
            int indexx62_1 = -1;
            int indexx62_2 = -1;
            // The heading search works as in the other overload, except that the six alternative
            // headings are not tried here. They are tried after the insert, over the whole text,
            // when no heading position was found.
            if (tmpFlagInt1 > 0)
            {
                indexx62_1 = getTxt.Substring(0, tmpFlagInt1).LastIndexOf(strKey62);
                if (indexx62_1 == -1)
                {
                    indexx62_1 = getTxt.Substring(0, tmpFlagInt1).LastIndexOf("工作经验");
                }
                indexx62_2 = indexx62_1;
            }
            if (indexx62_1 == -1)
            {
                indexx62_1 = getTxt.LastIndexOf(strKey62);
            }
            arrList.Add(new FlagItem(indexx62_1, strKey62));
            if (indexx62_2 == -1)
            {
                if (indexx29 > 0)
                {
                    indexx62_2 = getTxt.IndexOf(strKey36, indexx29);
                    arrList.Add(new FlagItem(indexx62_2, strKey36));
                }
                else
                {
                    indexx62_2 = getTxt.LastIndexOf(strKey36);
                    arrList.Add(new FlagItem(indexx62_2, strKey36));
                }
            }

            // 国籍
            int indexx63 = getFlag.GetMatchIndex(strKey63, getTxt);
            arrList.Add(new FlagItem(indexx63, strKey63));
            // 户口所在地
            int indexx100 = getFlag.GetMatchIndex(strKey100, getTxt);
            arrList.Add(new FlagItem(indexx100, strKey100));
            // 婚姻状况
            int indexx101 = getFlag.GetMatchIndex(strKey101, getTxt);
            arrList.Add(new FlagItem(indexx101, strKey101));
            // 教育培训
            int indexx102 = getFlag.GetMatchIndex(strKey102, getTxt);
            arrList.Add(new FlagItem(indexx102, strKey102));

            // 联系方式
            int indexx107 = getFlag.GetMatchIndex(strKey107, getTxt);
            arrList.Add(new FlagItem(indexx107, strKey107));
            // 地区
            int indexx108 = getFlag.GetMatchIndex(strKey108, getTxt);
            arrList.Add(new FlagItem(indexx108, strKey108));
            // 健康状况
            int indexx109 = getFlag.GetMatchIndex(strKey109, getTxt);
            arrList.Add(new FlagItem(indexx109, strKey109));
            // 婚否
            int indexx103 = getFlag.GetMatchIndex(strKey103, getTxt);
            arrList.Add(new FlagItem(indexx103, strKey103));
            // 身高
            int indexx104 = getFlag.GetMatchIndex(strKey104, getTxt);
            arrList.Add(new FlagItem(indexx104, strKey104));
            // 户籍
            int indexx105 = getFlag.GetMatchIndex(strKey105, getTxt);
            arrList.Add(new FlagItem(indexx105, strKey105));
            // 希望职能
            int indexx106 = getFlag.GetMatchIndex(strKey106, getTxt);
            arrList.Add(new FlagItem(indexx106, strKey106));


            string strA0107 = "男";
            string strA0108 = "女";
            int indexA0107 = getFlag.GetMatchIndex(strA0107, getTxt);
            int indexA0108 = getFlag.GetMatchIndex(strA0108, getTxt);
            string blackA0107 = "";
            // Gender uses the same order of tests as the other overload: 男, then 女, then 先生, then
            // 小姐, each needing a position past 0.
            if (indexA0107 > 0)
            {
                blackA0107 = strA0107;
                indexx2 = indexA0107 - strKey2.Length;
            }
            else if (indexA0108 > 0)
            {
                blackA0107 = strA0108;
                indexx2 = indexA0108 - strKey2.Length;
            }
            else if (getFlag.GetMatchIndex("先生", getTxt) > 0)
            {
                blackA0107 = "男";
            }
            else if (getFlag.GetMatchIndex("小姐", getTxt) > 0)
            {
                blackA0107 = "女";
            }


            string strA0101 = "";
            if (indexx1 >= 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx1 && fg.Index < nextIndex)
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (getTxt.Length > nextIndex - indexx1 - strKey1.Length)
                {
                    strA0101 = (getTxt.Substring(indexx1 + strKey1.Length, nextIndex - indexx1 - strKey1.Length)).Replace("：", "").Replace(":", "");

                }
                // Both branches cut a name longer than three characters to three, so here the next
                // label makes no difference. The compact 姓名…性别 pattern of the other overload is
                // not used.
                if (strA0101.Length > 3 && nextFlag != "性别")
                {
                    strA0101 = strA0101.Substring(0, 3);
                }
                else if (strA0101.Length > 3)
                {
                    strA0101 = strA0101.Substring(0, 3);
                }
            }

            string strA0111 = "";
            string strA0105 = "";
            // In this overload the residence goes into strA0105 while strA0111 stays empty. It
            // still lands in column A0112, because strBaseInfo puts strA0105 in the fourth slot.
            // It is set only when a later label exists, and over 50 characters it shrinks to its
            // first two.
            if (indexx3 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx3 && fg.Index < nextIndex && fg.Value != "地址")
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex != 1000000)
                {
                    strA0105 = (getTxt.Substring(indexx3 + strKey3.Length, nextIndex - indexx3 - strKey3.Length)).Replace("：", "").Replace(":", "");
                }
            }
            else if (indexx32 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx32 && fg.Index < nextIndex)
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex != 1000000)
                {
                    strA0105 = (getTxt.Substring(indexx32 + strKey32.Length, nextIndex - indexx32 - strKey32.Length)).Replace("：", "").Replace(":", "");

                }
            }
            if (strA0105.Length > 50)
            {
                strA0105 = strA0105.Substring(0, 2);
            }

            string strA0104 = "";
            // Unlike the other overload, the birth labels yield a value only when some label
            // follows (nextIndex is not 1000000). The 年龄 and getBirthForOther fallbacks and the
            // 12-character cut are the same.
            if (indexx31 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx31 && fg.Index < nextIndex)
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex != 1000000)
                {
                    strA0104 = (getTxt.Substring(indexx31 + strKey31.Length, nextIndex - indexx31 - strKey31.Length)).Replace("：", "").Replace(":", "");
                }
            }
            else if (indexx34 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx34 && fg.Index < nextIndex)
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex != 1000000)
                {
                    strA0104 = (getTxt.Substring(indexx34 + strKey34.Length, nextIndex - indexx34 - strKey34.Length)).Replace("：", "").Replace(":", "");
                }

            }
            else if (indexx35 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx35 && fg.Index < nextIndex)
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex != 1000000)
                {
                    strA0104 = (getTxt.Substring(indexx35 + strKey35.Length, nextIndex - indexx35 - strKey35.Length)).Replace("：", "").Replace(":", "");
                }

            }
            else if (indexx19 > 0)
            {

                Regex rg1 = new Regex(@"年龄[：:]{0,1}[0-9]{2}");
                Match mMath = rg1.Match(getTxt);
                GroupCollection gc = mMath.Groups;
                strA0104 = gc[0].Value;
                if (strA0104.Trim() != "")
                {
                    strA0104 = strA0104.Substring(strA0104.Length - 2, 2);
                }
            }
            else
            {
                strA0104 = getFlag.getBirthForOther(getTxt);
            }
            if (strA0104.Length > 12)
                strA0104 = strA0104.Substring(0, 12);

            // myDA first runs the duplicate query. Active rows are those whose active column is 1
            // or NULL. When name, gender and birth are all non-blank, a row with equal A0101,
            // A0102 and A0103 counts as the same résumé.
            LsDataAccess.TDataAccess myDA = new LsDataAccess.TDataAccess();

            // 是否已有同一个简历，有则不进行添加
            if (strA0101.Trim() != "" && blackA0107.Trim() != "" && strA0104.Trim() != "")
            {
                string strSameSql = "";
                strSameSql = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + SqlText(strA0101) + "' and A0102='" + SqlText(blackA0107) + "' and A0103='" + SqlText(strA0104) + "'";
                object getSameID = myDA.ExecuteScalar(strSameSql);
                if (getSameID != null)
                {
                    SameResume = true;
                    // The same true result is returned for a duplicate and for a fresh insert.
                    // Callers tell the two apart by SameResume, and the existing row's ID goes to
                    // SameResumeID.
                    SameResumeID = int.Parse(getSameID.ToString());
                    return true;
                }
            }
            else
            {
                string strSameSql = "";
                // With any of the three blank, the subject becomes the main key, narrowed by
                // whichever of name, gender and birth is non-empty. With all three empty, every
                // active row with the same subject matches.
                strSameSql = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + SqlText(subject) + "' ";
                if (strA0101 != "")
                {
                    strSameSql = strSameSql + " and A0101='" + SqlText(strA0101) + "'";
                }
                if (blackA0107 != "")
                {
                    strSameSql = strSameSql + " and A0102='" + SqlText(blackA0107) + "'";
                }
                if (strA0104 != "")
                {
                    strSameSql = strSameSql + " and A0103='" + SqlText(strA0104) + "'";
                }
                object getSameID = myDA.ExecuteScalar(strSameSql);
                if (getSameID != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(getSameID.ToString());
                    return true;
                }
            }

            string strA0116 = "";
            if (indexx1 > 0)
            {
                // The email is found and cleaned exactly as in the other overload: the search
                // starts from 姓名, the text is lowercased, the leading label is stripped and the
                // result is cut to 100 characters.
                strA0116 = getFlag.getEmail(getTxt.Substring(indexx1, getTxt.Length - indexx1));

            }
            else
            {
                strA0116 = getFlag.getEmail(getTxt);
            }

            if (strA0116 != "")
            {
                strA0116 = strA0116.ToLower();
                if (strA0116.IndexOf("电子邮件") >= 0)
                {
                    int flag = strA0116.IndexOf("电子邮件");
                    strA0116 = strA0116.Substring(flag + 4, strA0116.Length - flag - 4);
                }
                else if (strA0116.IndexOf("邮箱") >= 0)
                {
                    int flag = strA0116.IndexOf("邮箱");
                    strA0116 = strA0116.Substring(flag + 2, strA0116.Length - flag - 2);
                }
                else if (strA0116.IndexOf("email") >= 0)
                {
                    int flag = strA0116.IndexOf("email");
                    strA0116 = strA0116.Substring(flag + 5, strA0116.Length - flag - 5);
                }
                else if (strA0116.IndexOf("e-mail") >= 0)
                {
                    int flag = strA0116.IndexOf("e-mail");
                    strA0116 = strA0116.Substring(flag + 6, strA0116.Length - flag - 6);
                }
                if (strA0116.Length > 100)
                {
                    strA0116 = strA0116.Substring(0, 100);
                }

            }
            string tmpStr1 = "";
            if (getTxt.IndexOf("未婚") > 0)
            {
                tmpStr1 = "未婚";
            }
            else if (getTxt.IndexOf("已婚") > 0)
            {
                tmpStr1 = "已婚";
            }


            string strA0110 = "";
            // Work years follow the same three stages as the other overload: regexes, then the
            // 工作年限 label, then the keyword list in array order.
            strA0110 = GetnianxianJob(getTxt);

            if (strA0110.Trim() == "")
            {
                if (indexx4 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx4 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex != 1000000)
                    {
                        strA0110 = (getTxt.Substring(indexx4 + strKey4.Length, nextIndex - indexx4 - strKey4.Length)).Replace("：", "").Replace(":", "");

                    }
                }
            }

            if (strA0110.Trim() == "")
            {
                string y_1 = "在读学生";
                string y_2 = "应届毕业生";
                string y_3 = "一年以上";
                string y_4 = "二年以上";
                string y_5 = "三年以上";
                string y_6 = "五年以上";
                string y_7 = "八年以上";
                string y_8 = "十年以上";
                string y_9 = "一年半";
                string y_10 = "一年";
                string y_11 = "二年半";
                string y_12 = "二年";
                string y_13 = "三年半";
                string y_14 = "三年";
                string y_15 = "四年半";
                string y_16 = "四年";
                string y_17 = "五年半";
                string y_18 = "五年";
                string y_19 = "半年";
                string y_20 = "1年以上";
                string y_21 = "2年以上";
                string y_22 = "3年以上";

                string[] weir = new string[] { y_1, y_2, y_3, y_4, y_5, y_6, y_7, y_8, y_9, y_10, y_11, y_12, y_13, y_14, y_15, y_16, y_17, y_18, y_19, y_20, y_21, y_22 };
                for (int i = 0; i < weir.Length; i++)
                {
                    if (getFlag.GetMatchIndex(weir[i].ToString(), getTxt) > 0)
                    {
                        strA0110 = weir[i].Trim().ToString();
                        break;
                    }
                }
            }

            string strA0122 = "";
            // The salary, education section and degree below are cut exactly as in the other
            // overload, including the 400-character cap when no label ends the education section.
            if (indexx6 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx6 && fg.Index < nextIndex)
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex - indexx6 - strKey6.Length < getTxt.Length)
                {
                    strA0122 = (getTxt.Substring(indexx6 + strKey6.Length, nextIndex - indexx6 - strKey6.Length)).Replace("：", "").Replace(":", "");
                    if (strA0122.Length > 50)
                    {
                        strA0122 = strA0122.Substring(0, 50);
                    }
                }
            }

            string strA0123 = "";
            if (indexx44 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx44 && fg.Index < nextIndex && fg.Value != "专业" && fg.Value != "毕业院校")
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex - indexx44 - strKey44.Length < getTxt.Length)
                {
                    strA0123 = (getTxt.Substring(indexx44 + strKey44.Length, nextIndex - indexx44 - strKey44.Length)).Replace("：", "").Replace(":", "");
                }
                else if (nextIndex == 1000000)
                {
                    strA0123 = getTxt.Substring(indexx44 + strKey44.Length, getTxt.Length - indexx44 - strKey44.Length).Replace("'", "''");
                    if (strA0123.Length > 400)
                    {
                        strA0123 = strA0123.Substring(0, 400);
                    }
                }

            }
            else if (indexx45 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx45 && fg.Index < nextIndex && fg.Value != "专业")
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex - indexx45 - strKey45.Length < getTxt.Length)
                {
                    strA0123 = (getTxt.Substring(indexx45 + strKey45.Length, nextIndex - indexx45 - strKey45.Length)).Replace("：", "").Replace(":", "");
                }
                else if (nextIndex == 1000000)
                {
                    strA0123 = getTxt.Substring(indexx45 + strKey45.Length, getTxt.Length - indexx45 - strKey45.Length).Replace("'", "''");
                    if (strA0123.Length > 400)
                    {
                        strA0123 = strA0123.Substring(0, 400);
                    }
                }

            }
            else if (indexx102 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx102 && fg.Index < nextIndex && fg.Value != "专业")
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex - indexx102 - strKey102.Length < getTxt.Length)
                {
                    strA0123 = (getTxt.Substring(indexx102 + strKey102.Length, nextIndex - indexx102 - strKey102.Length)).Replace("：", "").Replace(":", "");
                }
                else if (nextIndex == 1000000)
                {
                    strA0123 = getTxt.Substring(indexx102 + strKey102.Length, getTxt.Length - indexx102 - strKey102.Length).Replace("'", "''");
                    if (strA0123.Length > 400)
                    {
                        strA0123 = strA0123.Substring(0, 400);
                    }
                }

            }

            // As in the other overload, the education text is placed into the UPDATE without
            // SqlText, so single quotes are doubled here.
            strA0123 = strA0123.Replace("'", "''");

            string strA0121 = "";
            if (strA0123 != "")
            {
                strA0121 = getFlag.getXueLiWgx2(strA0123);
            }
            if (strA0121 == "" || strA0121 == "未填写")
            {
                strA0121 = getFlag.getXueLiWgx2(getTxt);
            }
            if (strA0121 == "" || strA0121 == "未填写")
            {
                if (indexx37 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx37 && fg.Index < nextIndex && fg.Value != strKey33)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex - indexx37 - strKey37.Length < getTxt.Length)
                    {
                        strA0121 = getTxt.Substring(indexx37 + strKey37.Length, nextIndex - indexx37 - strKey37.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indexx17 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx17 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex - indexx17 - strKey17.Length < getTxt.Length)
                    {
                        strA0121 = (getTxt.Substring(indexx17 + strKey17.Length, nextIndex - indexx17 - strKey17.Length)).Replace("：", "").Replace(":", "");

                    }
                }
                if (strA0121.Length > 20)
                {
                    strA0121 = "";
                }
            }
            string strA0125 = "";
            string strA0124 = "";
            DateTime dtNow = DateTime.Now;
            string strCurDate = dtNow.ToString("yyyy-MM-dd HH:mm:ss");
            // In this overload 移动电话 yields a phone only when some label follows it. When no label
            // follows, the phone stays empty unless a fallback below applies.
            if (indexx10 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx10 && fg.Index < nextIndex && fg.Value != "电话")
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex != 1000000)
                {
                    strA0125 = (getTxt.Substring(indexx10 + strKey10.Length, nextIndex - indexx10 - strKey10.Length)).Replace("：", "").Replace(":", "");

                }
            }
            // The 联系电话, 电话 and 手机 fallbacks run only when 移动电话, 家庭电话 and 公司电话 all come back as -1.
            // A résumé with a 家庭电话 label but no 移动电话 therefore keeps an empty phone, and
            // Getphone51job is not called. A fallback value over 40 characters is cut to 30.
            if (indexx10 == -1 && indexx9 == -1 && indexx12 == -1)
            {
                if (indexx18 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx18 && fg.Index < nextIndex && fg.Value != strKey28)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex == 1000000 || nextIndex - indexx18 - strKey18.Length > getTxt.Length)
                    {
                        strA0125 = (getTxt.Substring(indexx18 + strKey18.Length, Math.Min(8, getTxt.Length - indexx18 - strKey18.Length))).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        strA0125 = (getTxt.Substring(indexx18 + strKey18.Length, nextIndex - indexx18 - strKey18.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indexx28 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx28 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex == 1000000 || nextIndex - indexx28 - strKey28.Length > getTxt.Length)
                    {
                        strA0125 = (getTxt.Substring(indexx28 + strKey28.Length, Math.Min(8, getTxt.Length - indexx28 - strKey28.Length))).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        strA0125 = (getTxt.Substring(indexx28 + strKey28.Length, nextIndex - indexx28 - strKey28.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                else if (indexx49 > 0)
                {
                    int nextIndex = 1000000;
                    string nextFlag = "";
                    foreach (FlagItem fg in arrList)
                    {
                        if (fg.Index > indexx49 && fg.Index < nextIndex)
                        {
                            nextIndex = fg.Index;
                            nextFlag = fg.Value;
                        }
                    }
                    if (nextIndex == 1000000 || nextIndex - indexx49 - strKey49.Length > getTxt.Length)
                    {
                        strA0125 = (getTxt.Substring(indexx49 + strKey49.Length, Math.Min(11, getTxt.Length - indexx49 - strKey49.Length))).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        strA0125 = (getTxt.Substring(indexx49 + strKey49.Length, nextIndex - indexx49 - strKey49.Length)).Replace("：", "").Replace(":", "");
                    }
                }
                if (strA0125.Trim() == "")
                {
                    strA0125 = Getphone51job(getTxt);
                }
                else if (strA0125.Length > 40)
                {
                    strA0125 = strA0125.Substring(0, 30);
                }
            }
            // Here the character filter runs on every value, not only on short ones. It removes
            // every character outside 0x00-0xFF and every ASCII letter, and a value still over 20
            // characters is then cut to 18.
            strA0125 = Regex.Replace(strA0125, "[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");

            if (strA0125.Length > 20)
            {
                strA0125 = strA0125.Substring(0, 18);
            }
            string strA0105_1 = "";
            // Household registration uses the same label order and four-character fallback as the
            // other overload: 户口所在地, then 户口 only beyond 姓名, then 原籍, 籍贯 and 户籍.
            if (indexx100 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx100 && fg.Index < nextIndex)
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex == 1000000 || nextIndex - indexx100 - strKey100.Length > getTxt.Length)
                {
                    strA0105_1 = (getTxt.Substring(indexx100 + strKey100.Length, Math.Min(4, getTxt.Length - indexx100 - strKey100.Length))).Replace("：", "").Replace(":", "");
                }
                else
                {
                    strA0105_1 = getTxt.Substring(indexx100 + strKey100.Length, nextIndex - indexx100 - strKey100.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (indexx5 > 0 && indexx5 > indexx1)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx5 && fg.Index < nextIndex)
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex != 1000000)
                {
                    strA0105_1 = getTxt.Substring(indexx5 + strKey5.Length, nextIndex - indexx5 - strKey5.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (indexx39 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx39 && fg.Index < nextIndex)
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex != 1000000)
                {
                    strA0105_1 = getTxt.Substring(indexx39 + strKey39.Length, nextIndex - indexx39 - strKey39.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (indexx54 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx54 && fg.Index < nextIndex)
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex != 1000000)
                {
                    strA0105_1 = getTxt.Substring(indexx54 + strKey54.Length, nextIndex - indexx54 - strKey54.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (indexx105 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx105 && fg.Index < nextIndex)
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex != 1000000)
                {
                    strA0105_1 = getTxt.Substring(indexx105 + strKey105.Length, nextIndex - indexx105 - strKey105.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (strA0105_1.Length > 100)
            {
                strA0105_1 = strA0105_1.Substring(0, 2);
            }


            // These are the same 14 slots as in the other overload, except that strA0105 (the
            // residence) fills A0112 and the empty strA0111 fills the A0125 slot.
            strBaseInfo = "'" + SqlText(strA0101) + "','" + blackA0107 + "','" + SqlText(strA0104) + "','"
                   + SqlText(strA0105) + "','" + SqlText(strA0122) + "'" + ",'','" + SqlText(strA0116) + "','"
                   + strA0124 + "','" + strCurDate + "','" + SqlText(strA0125) + "'";

            strBaseInfo = strBaseInfo + ",'" + SqlText(strA0110) + "','" + SqlText(strA0105_1) + "','"
                           + strA0111 + "','" + SqlText(strA0121) + "'";

            string strZPResumeInfo_SQL1 = "";
            if (indexx58 < 0)
            {
                indexx58 = getFlag.GetMatchIndex("寻求职位", getTxt);
            }

            string strA0141 = "";
            string strA0139 = "";
            string strA0138 = "";
            string strA0601 = "";
            // The job-intention fields and their fallbacks follow the other overload exactly,
            // including the 20- and 100-character caps and the two-character cut for a place over
            // 90 characters.
            if (indexx55 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx55 && fg.Index < nextIndex)
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex != 1000000)
                {
                    strA0139 = (getTxt.Substring(indexx55 + strKey55.Length, nextIndex - indexx55 - strKey55.Length)).Replace("：", "").Replace(":", "");
                }
            }
            if (indexx56 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx56 && fg.Index < nextIndex)
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex != 1000000)
                {
                    strA0138 = (getTxt.Substring(indexx56 + strKey56.Length, nextIndex - indexx56 - strKey56.Length)).Replace("：", "").Replace(":", "");

                }
            }
            if (indexx57 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx57 && fg.Index < nextIndex)
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex != 1000000)
                {
                    strA0141 = (getTxt.Substring(indexx57 + strKey57.Length, nextIndex - indexx57 - strKey57.Length)).Replace("：", "").Replace(":", "");
                }
                if (strA0141.Length > 20)
                {
                    strA0141 = strA0141.Substring(0, 20);
                }
            }
            if (indexx58 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx58 && fg.Index < nextIndex)
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex - indexx58 - strKey58.Length < getTxt.Length)
                {
                    strA0601 = (getTxt.Substring(indexx58 + strKey58.Length, nextIndex - indexx58 - strKey58.Length)).Replace("：", "").Replace(":", "");
                }
                if (strA0601.Length > 100)
                {
                    strA0601 = strA0601.Substring(0, 100);
                }
            }
            if (indexx55 < 0 && indexx25 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx25 && fg.Index < nextIndex)
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex != 1000000)
                {
                    strA0139 = (getTxt.Substring(indexx25 + strKey25.Length, nextIndex - indexx25 - strKey25.Length)).Replace("：", "").Replace(":", "");
                }
            }
            if (indexx56 < 0 && indexx24 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx24 && fg.Index < nextIndex)
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex != 1000000)
                {
                    strA0138 = (getTxt.Substring(indexx24 + strKey24.Length, nextIndex - indexx24 - strKey24.Length)).Replace("：", "").Replace(":", "");
                }
            }
            if (strA0138.Length > 90)
            {
                strA0138 = strA0138.Substring(0, 2);
            }
            if (indexx58 < 0 && indexx22 > 0)
            {
                int nextIndex = 1000000;
                string nextFlag = "";
                foreach (FlagItem fg in arrList)
                {
                    if (fg.Index > indexx22 && fg.Index < nextIndex)
                    {
                        nextIndex = fg.Index;
                        nextFlag = fg.Value;
                    }
                }
                if (nextIndex != 1000000)
                {
                    strA0601 = (getTxt.Substring(indexx22 + strKey22.Length, nextIndex - indexx22 - strKey22.Length)).Replace("：", "").Replace(":", "");
                }
            }




            LsDataAccess.TDataAccess daResume = new LsDataAccess.TDataAccess();

            try
            {
                string PositionFrom = "";

                PositionFrom = getUser;

                strSql = "";
                strSql = strSql + "'" + SqlText(strZPResumeInfo_SQL1) + "','" + SqlText(strA0138) + "'";
                strSql = strSql + ",'" + SqlText(strA0139) + "','" + SqlText(strA0601) + "','" + SqlText(strA0141) + "'";


                strSql = strSql + "," + strBaseInfo + ",'" + SqlText(PositionFrom) + "'";

                string strInsertSql = "";
                strInsertSql = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                // This column list adds MessageID and A0123. After strSql's 20 values come
                // MessageID, ResumeName (as A0123), subject, the parsed Date as RDate and marital
                // status as A0105, giving 25 values for 25 columns.
                strInsertSql = strInsertSql + ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,MessageID,A0123,subject,RDate,A0105 ";

                // Date is always parsed with Convert.ToDateTime, with no substitution for an empty
                // value. An empty or unparsable Date throws, and the catch below turns that into
                // false.
                strInsertSql = "insert into ZPResumeInfo(" + strInsertSql + ")values(" + strSql + ",'" + SqlText(MessageID) + "','" + SqlText(ResumeName) + "','" + SqlText(subject) + "','" + Convert.ToDateTime(Date).ToString("yyyy-MM-dd HH:mm:ss") + "','" + tmpStr1 + "')";
                strInsertSql = strInsertSql + "; select @@IDentity";
                object getResume_ID = daResume.ExecuteScalar(strInsertSql);
                if (getResume_ID != null)
                {
                    try
                    {
                        string strUPSQL = "";
                        // Here 求职意向 joins 自我评价 and the other section headings as a boundary for
                        // the work-history slice.
                        int indexwy = getFlag.GetMatchIndex(str2, getTxt);

                        arrList.Add(new FlagItem(indexwy, str2));
                        int indexwy1 = -1;
                        int indexx43_1 = -1;
                        int indexx45_1 = -1;
                        int indexx46_1 = -1;
                        int indexx47_1 = -1;
                        int indexx48_1 = -1;
                        int indexx49_1 = -1;

                        string resumeText = "";
                        resumeText = getTxt;
                        indexwy1 = getFlag.GetMatchIndex(str3, resumeText);
                        arrList.Add(new FlagItem(indexwy1, str3));
                        indexx43_1 = getFlag.GetMatchIndex(str4, resumeText);
                        arrList.Add(new FlagItem(indexx43_1, str4));
                        indexx45_1 = getFlag.GetMatchIndex(str5, resumeText);

                        if (indexx45_1 < 0)
                        {
                            str5 = "教育背景";
                            indexx45_1 = getFlag.GetMatchIndex(str5, resumeText);
                            arrList.Add(new FlagItem(indexx45_1, str5));
                        }
                        else
                        {
                            arrList.Add(new FlagItem(indexx45_1, str5));
                        }

                        indexx46_1 = getFlag.GetMatchIndex(str6, resumeText);

                        arrList.Add(new FlagItem(indexx46_1, str6));
                        // 语言能力 is searched forward only from the education heading. Without that
                        // heading the first match anywhere is used, because this overload has no
                        // 工作经验-based starting point.
                        if (indexx45_1 > 0)
                        {
                            indexx47_1 = resumeText.IndexOf(str7, indexx45_1);
                            arrList.Add(new FlagItem(indexx47_1, str7));
                        }
                        else
                        {
                            indexx47_1 = getFlag.GetMatchIndex(str7, resumeText);

                            arrList.Add(new FlagItem(indexx47_1, str7));
                        }

                        indexx48_1 = getFlag.GetMatchIndex(str8, resumeText);

                        arrList.Add(new FlagItem(indexx48_1, str8));



                        indexx49_1 = getFlag.GetMatchIndex(str9, resumeText);

                        arrList.Add(new FlagItem(indexx49_1, str9));
                        string tmpText = "";
                        tmpText = getTxt;
                        string strA0150 = "";

                        string tmpA0201 = "";
                        tmpA0201 = getFlag.GetF2(tmpText);

                        if (tmpA0201.Length > 20)
                        {
                            tmpA0201 = tmpA0201.Substring(0, 8);
                        }
                        if (indexx62_1 > 0)
                        {
                            int nextIndex = 1000000;
                            string nextFlag = "";
                            foreach (FlagItem fg in arrList)
                            {
                                if (fg.Index > indexx62_1 && fg.Index < nextIndex && fg.Value != strKey3 && fg.Value != strKey33)
                                {
                                    nextIndex = fg.Index;
                                    nextFlag = fg.Value;
                                }
                            }
                            if (nextIndex != 1000000 && nextIndex - indexx62_1 - strKey62.Length < tmpText.Length)
                            {
                                strA0150 = tmpText.Substring(indexx62_1 + strKey62.Length, nextIndex - indexx62_1 - strKey62.Length).Replace("'", "''");

                            }
                            else if (nextIndex == 1000000)
                            {
                                strA0150 = tmpText.Substring(indexx62_1 + strKey62.Length, tmpText.Length - indexx62_1 - strKey62.Length).Replace("'", "''");
                                if (strA0150.Length > 800)
                                {
                                    strA0150 = strA0150.Substring(0, 800);
                                }
                            }
                        }
                        else
                        {
                            // Alternative headings are tried only when a date range was found and
                            // no 工作经验 position exists. Each is searched from the end of the whole
                            // text, and the first one found past position 0 is taken. The slice
                            // then uses the four-character length of 工作经验, like the other
                            // overload's second candidate.
                            if (tmpFlagInt1 > 0 && indexx62_2 < 0)
                            {
                                string[] weir2 = new string[] { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                                for (int i = 0; i < 6; i++)
                                {
                                    int getVal = tmpText.LastIndexOf(weir2[i]);
                                    if (getVal > 0)
                                    {
                                        indexx62_2 = getVal;
                                        break;
                                    }
                                }
                            }
                            if (indexx62_2 > 0)
                            {
                                int nextIndex = 1000000;
                                string nextFlag = "";
                                foreach (FlagItem fg in arrList)
                                {
                                    if (fg.Index > indexx62_2 && fg.Index < nextIndex && fg.Value != strKey3 && fg.Value != strKey33)
                                    {
                                        nextIndex = fg.Index;
                                        nextFlag = fg.Value;
                                    }
                                }
                                if (nextIndex != 1000000 && nextIndex - indexx62_2 - strKey36.Length < tmpText.Length)
                                {
                                    strA0150 = tmpText.Substring(indexx62_2 + strKey36.Length, nextIndex - indexx62_2 - strKey36.Length).Replace("'", "''");

                                }
                                else if (nextIndex == 1000000)
                                {
                                    strA0150 = tmpText.Substring(indexx62_2 + strKey36.Length, tmpText.Length - indexx62_2 - strKey36.Length).Replace("'", "''");
                                    if (strA0150.Length > 800)
                                    {
                                        strA0150 = strA0150.Substring(0, 800);
                                    }
                                }
                            }

                        }
                        if (strA0150.Trim() != "")
                        {
                            strZPResumeInfo_SQL1 = getFlag.GetBeginWorkYear(strA0150);
                        }

                        // The follow-up UPDATE is the same as in the other overload: the row ID
                        // goes into A0125, the start-work result into A0201, the education section
                        // into A0110 and the GetF2 value into F2, and the work history is passed
                        // as the @strF2 parameter for F1.
                        strUPSQL = "update ZPResumeInfo set A0125='" + getResume_ID.ToString() + "',A0201='" + SqlText(strZPResumeInfo_SQL1) + "',A0110='" + strA0123 + "',F1=@strF2,F2='" + SqlText(tmpA0201) + "' where ID=" + getResume_ID.ToString();

                        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(strUPSQL);
                        System.Data.SqlClient.SqlParameter param = cmd.Parameters.Add("@strF2", System.Data.SqlDbType.Text);
                        param.Value = strA0150.Replace("'", "’");

                        myDA.ExecuteNonQuery(cmd);

                        // In this overload the archive row is built as literal SQL and run through
                        // daResume. The full text has its single quotes doubled, while name, email
                        // and phone have theirs replaced by ’, and $$$ follows each part.
                        strUPSQL = "insert into ZPResumeInfo_3 (ResumeID,Content) values (" + getResume_ID.ToString() + ",'" + getTxt.Replace("'", "''") + "$$$" + strA0101.Replace("'", "’") + "$$$" + strA0116.Replace("'", "’") + "$$$" + strA0125.Replace("'", "’") + "$$$')";
                        daResume.ExecuteNonQuery(strUPSQL);

                        return true;
                    }
                    catch (System.Exception ex)
                    {
                        // After a successful insert, a failure in these follow-up statements still
                        // returns true, and the row stays without the follow-up values.
                        return true;
                    }
                }
            }
            catch
            {
                // A failure while building or running the insert, including a Date that cannot be
                // parsed, returns false.
                return false;
            }
            // Reached only when the insert returned no ID.
            return false;
        }
    }
}
