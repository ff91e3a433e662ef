/*
 * Parses the flattened text of a 51job resume into separate fields, looks in ZPResumeInfo for an
 * earlier copy of the same person, and otherwise inserts a new row and stores the raw text.
 * Flag20Info1 first records the position of every known Chinese label in flagList. Most fields are
 * then cut out as the text between their own label and the nearest label found after it. Helpers
 * on GetBaseInfo and on other parts of this partial class find label positions and parse email,
 * phone, birth date, schooling and work years. All duplicate lookups run before the insert, and
 * the follow-up update and raw-text insert both use the identity that insert returns.
 */
using System;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Data.SqlClient;

namespace PribeTor
{
    public partial class www51jobcom
    {
        /// <summary>
        /// 51job中文全角分解函数，按照从简历中的位置调整
        /// </summary>
        public bool Flag20Info1(string getTxt, string getUser, string getSubject, string getDate)
        {
            // The outer try turns any exception outside the insert block into a false return. A
            // true return means one of two things: a matching earlier resume was found, with
            // SameResume and SameResumeID set, or the new row was inserted. False means the insert
            // returned no identity or something threw.
            try
            {
                // GetMatchIndex gives label positions. The code treats a negative result as "label
                // not present", and most tests require a result greater than zero, so those tests
                // also treat a label at position 0 as absent.
                GetBaseInfo gbfunction = new GetBaseInfo();
                ClearHtml clsHtml = new ClearHtml();
                // strPart and strValues build the comma-separated, single-quoted value list for
                // the insert. Their order must match strFields exactly.
                string strPart = "";
                string strValues = "";
                // flagList gets a FlagItem (position, label text) for every label searched,
                // including ones that were not found. Each later extraction scans it for the
                // smallest position after its own label, so every label added here can end the
                // field before it.
                ArrayList flagList = new ArrayList();

                // Section headings. Each one's position goes into flagList, and several also steer
                // where later searches start.
                string qiuzhiYixiang = "求职意向";
                string ziWoPingJia = "自我评价";
                string gongZuoJingYan = "工作经验";
                string xiangMuJingYan = "项目经验";
                string jiaoYuJingli = "教育经历";
                string zhengshu = "证书";
                string yuyanNengli = "语言能力";
                string IT_skill = "IT技能";
                string peixunJingli = "培训经历";

                #region 获得各项信息的索引
                // Every section index starts at -1, which the later checks treat as absent.
                int indexQiuZhiYiXiang = -1, indexZiWoPingJia = -1, indexGongZuoJingYan = -1;
                int indexXiangMuJingYan = -1, indexJiaoYuJingLi = -1, indexZhengShu = -1;
                int indexYuYanNengLi = -1, indexIT_Skill = -1, indexPeixunJingli = -1;

                indexQiuZhiYiXiang = gbfunction.GetMatchIndex(qiuzhiYixiang, getTxt);
                flagList.Add(new FlagItem(indexQiuZhiYiXiang, qiuzhiYixiang));
                indexZiWoPingJia = gbfunction.GetMatchIndex(ziWoPingJia, getTxt);
                flagList.Add(new FlagItem(indexZiWoPingJia, ziWoPingJia));
                indexXiangMuJingYan = gbfunction.GetMatchIndex(xiangMuJingYan, getTxt);
                flagList.Add(new FlagItem(indexXiangMuJingYan, xiangMuJingYan));
                indexJiaoYuJingLi = gbfunction.GetMatchIndex(jiaoYuJingli, getTxt);
                // When 教育经历 is missing, the label variable itself is switched to 教育背景. The
                // FlagItem added then records whichever wording the text actually has.
                if (indexJiaoYuJingLi < 0)
                {
                    jiaoYuJingli = "教育背景";
                    indexJiaoYuJingLi = gbfunction.GetMatchIndex(jiaoYuJingli, getTxt);
                    flagList.Add(new FlagItem(indexJiaoYuJingLi, jiaoYuJingli));
                }
                else
                {
                    flagList.Add(new FlagItem(indexJiaoYuJingLi, jiaoYuJingli));
                }
                indexZhengShu = gbfunction.GetMatchIndex(zhengshu, getTxt);
                flagList.Add(new FlagItem(indexZhengShu, zhengshu));
                // When an education section was found past position 0, 语言能力 is searched only from
                // that section onward, so earlier occurrences of the words are skipped.
                if (indexJiaoYuJingLi > 0)
                {
                    indexYuYanNengLi = getTxt.IndexOf(yuyanNengli, indexJiaoYuJingLi);
                    flagList.Add(new FlagItem(indexYuYanNengLi, yuyanNengli));
                }
                else if (indexGongZuoJingYan > 0)
                {
                    indexYuYanNengLi = getTxt.IndexOf(yuyanNengli, indexGongZuoJingYan);
                    flagList.Add(new FlagItem(indexYuYanNengLi, yuyanNengli));
                }
                else
                {
                    indexYuYanNengLi = gbfunction.GetMatchIndex(yuyanNengli, getTxt);
                    flagList.Add(new FlagItem(indexYuYanNengLi, yuyanNengli));
                }
                // LastIndexOf takes the final occurrence of IT技能, unlike the first-match searches
                // around it.
                indexIT_Skill = getTxt.LastIndexOf(IT_skill);
                flagList.Add(new FlagItem(indexIT_Skill, IT_skill));
                indexPeixunJingli = gbfunction.GetMatchIndex(peixunJingli, getTxt);
                flagList.Add(new FlagItem(indexPeixunJingli, peixunJingli));


                // If 求职意向 is present past position 0, 工作经验 is searched from there onward, so any
                // occurrence before that section is skipped. Otherwise the first match anywhere is
                // used. indexGongZuoJingYan later selects the work-experience text saved after the
                // insert.
                if (indexQiuZhiYiXiang > 0)
                {
                    indexGongZuoJingYan = getTxt.IndexOf(gongZuoJingYan, indexQiuZhiYiXiang);
                    flagList.Add(new FlagItem(indexGongZuoJingYan, gongZuoJingYan));
                }
                else
                {
                    indexGongZuoJingYan = gbfunction.GetMatchIndex(gongZuoJingYan, getTxt);
                    flagList.Add(new FlagItem(indexGongZuoJingYan, gongZuoJingYan));
                }
                #endregion

                #region 基本标签
                // Field labels. Each is searched once below and its position is recorded in
                // flagList. Several are near-synonyms (期望薪资, 期望工资, 期望薪金, 期望薪水; 教育背景, 教育经历) because
                // the extraction code falls back from one wording to another.
                string xingming = "姓名";
                string xingbie = "性别";
                string jjzhudi = "居住地";
                string gzNianxian = "工作年限";
                string huKou = "户口";
                string nianXin = "目前年薪";
                string diZhi = "地址";
                string youzheng = "邮编";
                string jtDianhua = "家庭电话";
                string yidongDianhua = "移动电话";
                string gerenZhuyeye = "个人主页";
                string GSdianhua = "公司电话";
                string zjLeixing = "证件类型";
                string zjLeixing1 = "证件号";
                string shuYuDaoxue = "毕业学校";
                string shuYu1 = "学历";
                string dianhua = "联系电话";
                string gzLeixing = "工作类型";
                string xueliLeixing = "教育程度";
                string qwZhwei = "期望职位";
                string qwXinzi = "期望薪资";
                string qwDidian = "期望工作地点";
                string qwHangYe = "期望行业";
                string zhiyeZhuanChang = "职业专长";
                string email = "电子邮箱";
                string qiuzhiYiXiang1 = "求职意向";
                string ddszsj = "到岗所需时间";

                string qwchushengDate = "出生日期";
                string gzjingyan = "工作经验";
                string zzMianmao = "政治面貌";
                string Minzu = "民族";
                string jyBeijing = "教育背景";
                string jyJingLi = "教育经历";

                string dianziyoujian = "电子邮件";
                string teZhngjiNeng = "特长技能";
                string qwhangye = "希望行业";
                string dianziyoujian2 = "目标地点";
                string qiwangXinZhi = "期望工资";

                string muBiaoZhn = "目标职能";
                string qWXinzi1 = "期望薪金";
                string tezhengjine = "技术特长";

                string gznIngli = "工作经历";
                string guoJi = "国籍";
                string hunYinZhuangKuang = "婚姻状况";
                string isHunYing2 = "婚否";
                string gaoDu = "身高";
                string muBiaoZhiNeng2 = "希望职能";

                string yidongDianhua3 = "手机";
                string jianliDashi = "简历个人信息";
                string getDqZw = "职位：";
                string getZgXl = "最高学历";
                // ]公司： includes the leading bracket, so only that exact form of the label matches.
                string getGsName = "]公司：";
                string getGsTrade = "所属行业：";
                string getSchoolLevel = "学历：";
                string getSchoolName = "学校：";
                string getSchoolTrade = "学校行业：";
                string getMonthSalary = "期望月薪：";
                string getQwXinshui = "期望薪水";


                // 姓名 and 性别 use plain IndexOf instead of GetMatchIndex. a0101 is later tested with
                // >= 0, so a name label at the very start of the text still counts for the name.
                int a0101 = getTxt.IndexOf(xingming);
                flagList.Add(new FlagItem(a0101, xingming));
                int a0104 = getTxt.IndexOf(xingbie);
                flagList.Add(new FlagItem(a0104, xingbie));

                // From here on each label is searched with GetMatchIndex and paired with its own
                // FlagItem. The variable names (a0102, a0111, zxh, zxq1…zxq50) are what the
                // extraction code below refers to.
                int a0102 = gbfunction.GetMatchIndex(jjzhudi, getTxt);
                flagList.Add(new FlagItem(a0102, jjzhudi));
                int a0111 = gbfunction.GetMatchIndex(gzNianxian, getTxt);
                flagList.Add(new FlagItem(a0111, gzNianxian));
                int zxh = gbfunction.GetMatchIndex(huKou, getTxt);
                flagList.Add(new FlagItem(zxh, huKou));
                int zxhh = gbfunction.GetMatchIndex(nianXin, getTxt);
                flagList.Add(new FlagItem(zxhh, nianXin));
                int zxhhh = gbfunction.GetMatchIndex(diZhi, getTxt);
                flagList.Add(new FlagItem(zxhhh, diZhi));
                int zxq1 = gbfunction.GetMatchIndex(youzheng, getTxt);
                flagList.Add(new FlagItem(zxq1, youzheng));
                int a0206 = gbfunction.GetMatchIndex(yidongDianhua, getTxt);
                flagList.Add(new FlagItem(a0206, yidongDianhua));
                int zxq3 = gbfunction.GetMatchIndex(jtDianhua, getTxt);
                flagList.Add(new FlagItem(zxq3, jtDianhua));
                int zxq4 = gbfunction.GetMatchIndex(gerenZhuyeye, getTxt);
                flagList.Add(new FlagItem(zxq4, gerenZhuyeye));
                int zxq5 = gbfunction.GetMatchIndex(GSdianhua, getTxt);
                flagList.Add(new FlagItem(zxq5, GSdianhua));
                int zxq6 = gbfunction.GetMatchIndex(zjLeixing, getTxt);
                flagList.Add(new FlagItem(zxq6, zjLeixing));
                int zxq7 = gbfunction.GetMatchIndex(zjLeixing1, getTxt);
                flagList.Add(new FlagItem(zxq7, zjLeixing1));
                int zxq8 = gbfunction.GetMatchIndex(shuYuDaoxue, getTxt);
                flagList.Add(new FlagItem(zxq8, shuYuDaoxue));
                int zxq9 = gbfunction.GetMatchIndex(shuYu1, getTxt);
                flagList.Add(new FlagItem(zxq9, shuYu1));
                int zxq10 = gbfunction.GetMatchIndex(dianhua, getTxt);
                flagList.Add(new FlagItem(zxq10, dianhua));
                int zxq11 = gbfunction.GetMatchIndex(gzLeixing, getTxt);
                flagList.Add(new FlagItem(zxq11, gzLeixing));
                int zxq12 = gbfunction.GetMatchIndex(xueliLeixing, getTxt);
                flagList.Add(new FlagItem(zxq12, xueliLeixing));
                int zxq13 = gbfunction.GetMatchIndex(qwZhwei, getTxt);
                flagList.Add(new FlagItem(zxq13, qwZhwei));
                int zxq14 = gbfunction.GetMatchIndex(qwXinzi, getTxt);
                flagList.Add(new FlagItem(zxq14, qwXinzi));
                int zxq15 = gbfunction.GetMatchIndex(qwDidian, getTxt);
                flagList.Add(new FlagItem(zxq15, qwDidian));
                int zxq16 = gbfunction.GetMatchIndex(qwHangYe, getTxt);
                flagList.Add(new FlagItem(zxq16, qwHangYe));
                int zxq17 = gbfunction.GetMatchIndex(zhiyeZhuanChang, getTxt);
                flagList.Add(new FlagItem(zxq17, zhiyeZhuanChang));
                int zxq18 = gbfunction.GetMatchIndex(email, getTxt);
                flagList.Add(new FlagItem(zxq18, email));
                int zxq19 = gbfunction.GetMatchIndex(qiuzhiYiXiang1, getTxt);
                flagList.Add(new FlagItem(zxq19, qiuzhiYiXiang1));
                int zxq20 = gbfunction.GetMatchIndex(ddszsj, getTxt);
                flagList.Add(new FlagItem(zxq20, ddszsj));
                int zxq21 = gbfunction.GetMatchIndex(qwchushengDate, getTxt);
                flagList.Add(new FlagItem(zxq21, qwchushengDate));
                int zxq22 = gbfunction.GetMatchIndex(zzMianmao, getTxt);
                flagList.Add(new FlagItem(zxq22, zzMianmao));
                int zxq23 = gbfunction.GetMatchIndex(Minzu, getTxt);
                flagList.Add(new FlagItem(zxq23, Minzu));
                int zxq24 = gbfunction.GetMatchIndex(jyBeijing, getTxt);
                flagList.Add(new FlagItem(zxq24, jyBeijing));
                int zxq25 = gbfunction.GetMatchIndex(jyJingLi, getTxt);
                flagList.Add(new FlagItem(zxq25, jyJingLi));
                int zxq26 = gbfunction.GetMatchIndex(dianziyoujian, getTxt);
                flagList.Add(new FlagItem(zxq26, dianziyoujian));
                int zxq27 = gbfunction.GetMatchIndex(teZhngjiNeng, getTxt);
                flagList.Add(new FlagItem(zxq27, teZhngjiNeng));
                int zxq28 = gbfunction.GetMatchIndex(qwhangye, getTxt);
                flagList.Add(new FlagItem(zxq28, qwhangye));
                int zxq29 = gbfunction.GetMatchIndex(dianziyoujian2, getTxt);
                flagList.Add(new FlagItem(zxq29, dianziyoujian2));
                int zxq30 = gbfunction.GetMatchIndex(qiwangXinZhi, getTxt);
                flagList.Add(new FlagItem(zxq30, qiwangXinZhi));
                int zxq31 = gbfunction.GetMatchIndex(muBiaoZhn, getTxt);
                flagList.Add(new FlagItem(zxq31, muBiaoZhn));
                int zxq32 = gbfunction.GetMatchIndex(qWXinzi1, getTxt);
                flagList.Add(new FlagItem(zxq32, qWXinzi1));
                int zxq33 = gbfunction.GetMatchIndex(tezhengjine, getTxt);
                flagList.Add(new FlagItem(zxq33, tezhengjine));
                int zxq34 = gbfunction.GetMatchIndex(gznIngli, getTxt);
                flagList.Add(new FlagItem(zxq34, gznIngli));
                int zxq35 = gbfunction.GetMatchIndex(guoJi, getTxt);
                flagList.Add(new FlagItem(zxq35, guoJi));
                int zxq36 = gbfunction.GetMatchIndex(hunYinZhuangKuang, getTxt);
                flagList.Add(new FlagItem(zxq36, hunYinZhuangKuang));
                int zxq37 = gbfunction.GetMatchIndex(isHunYing2, getTxt);
                flagList.Add(new FlagItem(zxq37, isHunYing2));
                int zxq38 = gbfunction.GetMatchIndex(gaoDu, getTxt);
                flagList.Add(new FlagItem(zxq38, gaoDu));
                int zxq39 = gbfunction.GetMatchIndex(muBiaoZhiNeng2, getTxt);
                flagList.Add(new FlagItem(zxq39, muBiaoZhiNeng2));
                int zxq40 = gbfunction.GetMatchIndex(yidongDianhua3, getTxt);
                flagList.Add(new FlagItem(zxq40, yidongDianhua3));
                int zxq41 = gbfunction.GetMatchIndex(jianliDashi, getTxt);
                flagList.Add(new FlagItem(zxq41, jianliDashi));
                int zxq42 = gbfunction.GetMatchIndex(getDqZw, getTxt);
                flagList.Add(new FlagItem(zxq42, getDqZw));
                int zxq43 = gbfunction.GetMatchIndex(getZgXl, getTxt);
                flagList.Add(new FlagItem(zxq43, getZgXl));
                int zxq44 = gbfunction.GetMatchIndex(getGsName, getTxt);
                flagList.Add(new FlagItem(zxq44, getGsName));
                int zxq45 = gbfunction.GetMatchIndex(getGsTrade, getTxt);
                flagList.Add(new FlagItem(zxq45, getGsTrade));
                int zxq46 = gbfunction.GetMatchIndex(getSchoolLevel, getTxt);
                flagList.Add(new FlagItem(zxq46, getSchoolLevel));
                int zxq47 = gbfunction.GetMatchIndex(getSchoolName, getTxt);
                flagList.Add(new FlagItem(zxq47, getSchoolName));
                int zxq48 = gbfunction.GetMatchIndex(getSchoolTrade, getTxt);
                flagList.Add(new FlagItem(zxq48, getSchoolTrade));
                int zxq49 = gbfunction.GetMatchIndex(getMonthSalary, getTxt);
                flagList.Add(new FlagItem(zxq49, getMonthSalary));
                int zxq50 = gbfunction.GetMatchIndex(getQwXinshui, getTxt);
                flagList.Add(new FlagItem(zxq50, getQwXinshui));



                // 工作经验 is added to flagList again, this time after 求职意向 when that label is past
                // position 0, otherwise at its last occurrence. A duplicate entry does no harm
                // because only the smallest position after a label is used.
                int zxq2 = -1;
                if (zxq19 > 0)
                {
                    zxq2 = getTxt.IndexOf(gzjingyan, zxq19);
                    flagList.Add(new FlagItem(zxq2, gzjingyan));
                }
                else
                {
                    zxq2 = getTxt.LastIndexOf(gzjingyan);
                    flagList.Add(new FlagItem(zxq2, gzjingyan));
                }
                #endregion


                // sex stays empty when none of the tests below match. An empty sex keeps the
                // name/sex/birth duplicate query from running.
                string nanSheng = "男";
                string nvSheng = "女";

                // Sex is decided by where 男 and 女 occur in the text.
                int a0104FindNan = gbfunction.GetMatchIndex(nanSheng, getTxt);
                int a0104findNv = gbfunction.GetMatchIndex(nvSheng, getTxt);
                string sex = "";

                // 先生/女士 itself contains 女. When the phrase is present, both characters are
                // searched again only in the text after it (the phrase is five characters long,
                // hence +5), so that 女 is not counted. Positions found this way are relative to
                // that tail.
                int xinShengIndex = gbfunction.GetMatchIndex("先生/女士", getTxt);
                if (xinShengIndex > 0)
                {
                    if (getTxt.Length > xinShengIndex + 5)
                    {
                        a0104FindNan = gbfunction.GetMatchIndex(nanSheng, getTxt.Substring(xinShengIndex + 5, getTxt.Length - xinShengIndex - 5));
                        a0104findNv = gbfunction.GetMatchIndex(nvSheng, getTxt.Substring(xinShengIndex + 5, getTxt.Length - xinShengIndex - 5));
                    }
                }

                // Worked cases: 男 found at 40 with 女 absent gives 男. Both found, at 40 and 55,
                // gives 男 because it comes first. Neither found falls through to 先生, then 小姐,
                // anywhere in the text. The first two branches require a position above 0, so a
                // match at 0 is handled only by the comparison branches.
                if (a0104FindNan > 0 && a0104findNv == -1)
                {
                    sex = nanSheng;
                    // a0104 is moved back from the found character by the length of 性别. The
                    // FlagItem already in flagList keeps the earlier position.
                    a0104 = a0104FindNan - xingbie.Length;
                }
                else if (a0104findNv > 0 && a0104FindNan == -1)
                {
                    sex = nvSheng;
                    a0104 = a0104findNv - xingbie.Length;
                }
                else if (a0104FindNan != -1 && a0104findNv != -1 && a0104FindNan < a0104findNv)
                {
                    sex = "男";
                }
                else if (a0104FindNan != -1 && a0104findNv != -1 && a0104findNv < a0104FindNan)
                {
                    sex = "女";
                }
                else if (gbfunction.GetMatchIndex("先生", getTxt) > 0)
                {
                    sex = "男";
                }
                else if (gbfunction.GetMatchIndex("小姐", getTxt) > 0)
                {
                    sex = "女";
                }

                // A0101 is first taken as the text between 姓名 and the nearest later label, with
                // both colon forms removed. It then passes through a chain of fallbacks, and each
                // fallback runs only while A0101 is still blank.
                string A0101 = "";
                if (a0101 >= 0)
                {
                    // 1000000 is the sentinel for "no later label". Every scan like this keeps the
                    // FlagItem with the smallest Index greater than the label's own position.
                    // Absent labels (-1) never qualify.
                    int minIndex = 1000000;
                    string Item = "";
                    foreach (FlagItem f in flagList)
                    {
                        if (f.Index > a0101 && f.Index < minIndex)
                        {
                            minIndex = f.Index;
                            Item = f.Value;
                        }
                    }

                    // This guard fails when minIndex is still the sentinel and the text is shorter
                    // than about a million characters, so a trailing 姓名 with no later label yields
                    // no name. Example: 姓名 at 10 and 性别 at 15 gives Substring(12, 3), a colon plus
                    // two characters. Removing the colon leaves the two characters.
                    if (getTxt.Length > minIndex - a0101 - xingming.Length)
                    {
                        A0101 = getTxt.Substring(a0101 + xingming.Length, minIndex - a0101 - xingming.Length).Replace("：", "").Replace(":", "");
                    }

                    // A capture longer than three characters is cut to three, unless the next
                    // label is 性别. In that case a capture over 30 characters is replaced by the
                    // 姓名…性别 regex match, which keeps only the two or three Chinese characters
                    // between the labels.
                    if (A0101.Length > 3 && Item != "性别")
                    {
                        A0101 = A0101.Substring(0, 3);
                    }
                    else if (Item == "性别" && A0101.Length > 30)
                    {
                        Regex cs1 = new Regex("姓名[：]{0,1}[\u4e00-\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        Match Match1 = cs1.Match(getTxt);
                        GroupCollection GroupCollection1 = Match1.Groups;
                        A0101 = GroupCollection1[0].Value;
                        if (A0101.Trim() != "")
                        {
                            A0101 = A0101.Substring(0, A0101.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }

                }

                // Fallback: the text between 简历个人信息 (six characters, hence +6) and 工作年限. A piece
                // longer than 20 characters is cut to its first three.
                if (A0101.Trim() == "")
                {
                    if (zxq41 > 0 && a0111 > 0 && a0111 > zxq41 + 6)
                    {
                        A0101 = getTxt.Substring(zxq41 + 6, a0111 - 6 - zxq41);
                        if (A0101.Length > 20)
                        {
                            A0101 = A0101.Substring(0, 3);
                        }
                    }
                }
                // Fallbacks for header lines such as characters followed by 工作经验|男| or 应届毕业生|男|.
                // The first three characters are kept if they appear in the mail subject.
                // Otherwise the first two are kept if those appear. Otherwise the first three are
                // used anyway.
                if (A0101.Trim() == "")
                {
                    string s1 = "";
                    Regex cs1 = new Regex("[\u4e00-\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                    Match Match1 = cs1.Match(getTxt);
                    GroupCollection GroupCollection1 = Match1.Groups;
                    s1 = GroupCollection1[0].Value;
                    if (s1.Trim() != "" && s1.Length > 5)
                    {
                        A0101 = s1.Substring(0, 3);
                        if (getSubject.IndexOf(A0101) < 0)
                        {
                            A0101 = s1.Substring(0, 2);
                            if (getSubject.IndexOf(A0101) < 0)
                            {
                                A0101 = s1.Substring(0, 3);
                                // In this first pattern only, a third character from 一 to 八 is
                                // dropped, leaving two characters. A following count such as 三年
                                // therefore does not stay attached to a two-character name.
                                string last = A0101.Substring(2, 1);
                                if (last == "一" || last == "二" || last == "三" || last == "四" || last == "五" || last == "六" || last == "七" || last == "八")
                                {
                                    A0101 = A0101.Substring(0, 2);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The second pattern allows commas and full-width colons among 9 or 10
                        // leading characters. The subject check is the same but without the
                        // numeral trimming.
                        cs1 = new Regex("[\u4e00-\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|");
                        Match1 = cs1.Match(getTxt);
                        GroupCollection1 = Match1.Groups;
                        s1 = GroupCollection1[0].Value;
                        if (s1.Trim() != "" && s1.Length > 5)
                        {
                            A0101 = s1.Substring(0, 3);
                            if (getSubject.IndexOf(A0101) < 0)
                            {
                                A0101 = s1.Substring(0, 2);
                                if (getSubject.IndexOf(A0101) < 0)
                                {
                                    A0101 = s1.Substring(0, 3);
                                }
                            }
                        }
                        else
                        {
                            // Third pattern: two or three characters between 简历个人信息 and 工作年限：,
                            // with both labels then removed.
                            cs1 = new Regex("简历个人信息[\u4e00-\u9fa5]{2,3}工作年限：");
                            Match1 = cs1.Match(getTxt);
                            GroupCollection1 = Match1.Groups;
                            A0101 = GroupCollection1[0].Value;
                            if (A0101.Trim() != "")
                            {
                                A0101 = A0101.Replace("简历个人信息", "").Replace("工作年限：", "");
                            }
                            if (A0101.Trim() == "")
                            {
                                cs1 = new Regex("[\u4e00-\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                                Match1 = cs1.Match(getTxt);
                                GroupCollection1 = Match1.Groups;
                                s1 = GroupCollection1[0].Value;
                                if (s1.Trim() != "" && s1.Length > 5)
                                {
                                    A0101 = s1.Substring(0, 3);
                                    if (getSubject.IndexOf(A0101) < 0)
                                    {
                                        A0101 = s1.Substring(0, 2);
                                        if (getSubject.IndexOf(A0101) < 0)
                                        {
                                            A0101 = s1.Substring(0, 3);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The last fallbacks take two or three characters just before 流程状态：标签：ID, then
                // before 流程状态：, then before 匹配度：. A failed Match has an empty Groups[0].Value, so
                // each failed step leaves A0101 blank for the next one.
                if (A0101.Trim() == "")
                {
                    Regex cs1 = new Regex("[\u4e00-\u9fa5]{2,3}流程状态：标签：ID");
                    Match Match1 = cs1.Match(getTxt);
                    GroupCollection GroupCollection1 = Match1.Groups;
                    A0101 = GroupCollection1[0].Value.Replace("流程状态：标签：ID", "");
                }
                if (A0101.Trim() == "")
                {
                    Regex cs1 = new Regex("[\u4e00-\u9fa5]{2,3}流程状态：");
                    Match Match1 = cs1.Match(getTxt);
                    GroupCollection GroupCollection1 = Match1.Groups;
                    A0101 = GroupCollection1[0].Value.Replace("流程状态：", "");
                }
                if (A0101.Trim() == "")
                {
                    Regex cs1 = new Regex("[\u4e00-\u9fa5]{2,3}匹配度：");
                    Match Match1 = cs1.Match(getTxt);
                    GroupCollection GroupCollection1 = Match1.Groups;
                    A0101 = GroupCollection1[0].Value.Replace("匹配度：", "");
                }
                // A three-character result loses any 性. A two-character name captured together
                // with the start of 性别 becomes two characters again.
                if (A0101.Length == 3)
                {
                    A0101 = A0101.Replace("性", "");
                }
                // a0107 stays empty. It fills A0125 in the insert, and the update after the insert
                // sets A0125 to the new row's ID.
                string a0107 = "";
                string birth = "";
                // birth is the text after 出生日期 up to the next label, with the same sentinel guard
                // as the name. Without that label, getBirthForOther scans the whole text.
                if (zxq21 > 0)
                {
                    int minIndex = 1000000;
                    string Item = "";
                    foreach (FlagItem f in flagList)
                    {
                        if (f.Index > zxq21 && f.Index < minIndex)
                        {
                            minIndex = f.Index;
                            Item = f.Value;
                        }
                    }

                    if (getTxt.Length > minIndex - zxq21 - qwchushengDate.Length)
                    {
                        birth = getTxt.Substring(zxq21 + qwchushengDate.Length, minIndex - zxq21 - qwchushengDate.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    birth = gbfunction.getBirthForOther(getTxt);
                }


                // A birth text over 20 characters keeps only its first 10.
                if (birth.Length > 20)
                {
                    birth = birth.Substring(0, 10);
                }

                // The email search starts at 姓名 when that label is past position 0. Otherwise it
                // starts at 工作年限 when the 简历个人信息 fallback applied, and otherwise it covers the
                // whole text. Text before the chosen start is never passed to getEmail.
                string email1 = "";
                if (a0101 > 0)
                {
                    email1 = gbfunction.getEmail(getTxt.Substring(a0101, getTxt.Length - a0101));
                }
                else if (zxq41 > 0 && a0111 > 0 && a0111 > zxq41 + 6)
                {
                    email1 = gbfunction.getEmail(getTxt.Substring(a0111, getTxt.Length - a0111));
                }
                else
                {
                    email1 = gbfunction.getEmail(getTxt);
                }
                if (email1 != "")
                {
                    // The text is lower-cased first so the prefix checks below only need
                    // lower-case forms. .comd becomes .com and .cnd becomes .cn. If 电子邮件 (4
                    // characters), email (5) or e-mail (6) is stuck to the address, everything up
                    // to the end of that label is removed.
                    email1 = email1.ToLower().Replace(".comd", ".com").Replace(".cnd", ".cn");
                    if (email1.IndexOf("电子邮件") >= 0)
                    {
                        int eml = email1.IndexOf("电子邮件");
                        email1 = email1.Substring(eml + 4, email1.Length - eml - 4);
                    }
                    else if (email1.IndexOf("email") >= 0)
                    {
                        int eml = email1.IndexOf("email");
                        email1 = email1.Substring(eml + 5, email1.Length - eml - 5);
                    }
                    else if (email1.IndexOf("e-mail") >= 0)
                    {
                        int eml = email1.IndexOf("e-mail");
                        email1 = email1.Substring(eml + 6, email1.Length - eml - 6);
                    }
                }
                // A0107 is the phone number. Two helpers from this partial class are tried first,
                // then the text after 移动电话, then the text after 手机.
                string A0107 = "";
                A0107 = GetphoneZhaoPin1(getTxt);
                if (A0107.Trim() == "")
                {
                    A0107 = Getphone51job(getTxt);
                }
                // This scan skips entries whose value is 电话. For text shorter than about a million
                // characters, the first branch runs whenever a later label exists. With no later
                // label, the second branch takes everything from 移动电话 to the end.
                if (a0206 > 0 && A0107.Trim() == "")
                {
                    int minIndex = 1000000;
                    string Item = "";
                    foreach (FlagItem f in flagList)
                    {
                        if (f.Index > a0206 && f.Index < minIndex && f.Value != "电话")
                        {
                            minIndex = f.Index;
                            Item = f.Value;
                        }
                    }

                    if (minIndex - a0206 - yidongDianhua.Length < getTxt.Length)
                    {
                        A0107 = getTxt.Substring(a0206 + yidongDianhua.Length, minIndex - a0206 - yidongDianhua.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (minIndex == 1000000)
                    {
                        A0107 = getTxt.Substring(a0206 + yidongDianhua.Length, getTxt.Length - a0206 - yidongDianhua.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // 手机 is used only when none of the other phone labels exist. Without a following
                // label, up to 11 characters are taken after 手机 and its colon.
                if (a0206 == -1 && zxq3 == -1 && zxq5 == -1 && A0107 == "" && zxq40 > 0)
                {
                    int minIndex = 1000000;
                    string Item = "";
                    foreach (FlagItem f in flagList)
                    {
                        if (f.Index > zxq40 && f.Index < minIndex)
                        {
                            minIndex = f.Index;
                            Item = f.Value;
                        }
                    }
                    if (minIndex == 1000000 || minIndex - zxq40 - yidongDianhua3.Length > getTxt.Length)
                    {
                        // TrimStart removes a run of colons before the 11-character cut, so the
                        // colon does not use up one of the 11 characters.
                        string strPhoneTail = getTxt.Substring(zxq40 + yidongDianhua3.Length).TrimStart('：', ':');
                        A0107 = strPhoneTail.Substring(0, Math.Min(11, strPhoneTail.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        A0107 = getTxt.Substring(zxq40 + yidongDianhua3.Length, minIndex - zxq40 - yidongDianhua3.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // The pattern removes every character above U+00FF and every ASCII letter, leaving
                // digits, spaces and ASCII punctuation. Example: "Tel：12-34" becomes "12-34",
                // because the full-width colon is above U+00FF. A result over 20 characters keeps
                // its first 18.
                A0107 = System.Text.RegularExpressions.Regex.Replace(A0107, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                if (A0107.Length > 20)
                {
                    A0107 = A0107.Substring(0, 18);
                }

                // Duplicate check, run before any insert. The email query runs alone when an email
                // exists. The name+sex+birth query runs only when there is no email. The subject
                // query runs when neither applies. The phone query follows whenever none of these
                // returned. Any hit sets SameResume and SameResumeID from the first ID returned
                // and returns true without inserting.
                LsDataAccess.TDataAccess ourDb = new LsDataAccess.TDataAccess();
                string strSQL = "";

                if (email1.Trim() != "")
                {
                    // isnull(active,1)=1 counts rows whose active column is NULL as active. Only
                    // rows with some other active value are skipped.
                    strSQL = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + email1.Replace("'", "''") + "'";
                    object o = ourDb.ExecuteScalar(strSQL);
                    if (o != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(o.ToString());
                        return true;
                    }
                }
                else if (A0101.Trim() != "" && sex.Trim() != "" && birth.Trim() != "")
                {
                    strSQL = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + A0101.Replace("'", "''") + "' and A0102='" + sex + "' and A0103='" + birth.Replace("'", "''") + "'";
                    object o = ourDb.ExecuteScalar(strSQL);
                    if (o != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(o.ToString());
                        return true;
                    }
                }
                else
                {
                    // This query always filters on the mail subject. It adds the A0101, A0102 and
                    // A0103 filters only for values that are non-empty.
                    strSQL = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + getSubject.Replace("'", "''") + "' ";
                    if (A0101 != "")
                    {
                        strSQL += " and A0101='" + A0101.Replace("'", "''") + "'";
                    }
                    if (sex != "")
                    {
                        strSQL += " and A0102='" + sex + "'";
                    }

                    if (birth != "")
                    {
                        strSQL += " and A0103='" + birth.Replace("'", "''") + "'";
                    }
                    object o1 = ourDb.ExecuteScalar(strSQL);
                    if (o1 != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(o1.ToString());
                        return true;
                    }
                }
                if (A0107.Trim() != "")
                {
                    strSQL = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + A0107.Replace("'", "''") + "'";
                    object o2 = ourDb.ExecuteScalar(strSQL);
                    if (o2 != null)
                    {
                        this.SameResume = true;
                        this.SameResumeID = int.Parse(o2.ToString());
                        return true;
                    }
                }

                // A0192 is the text after 居住地 up to the next label other than 地址. It uses the same
                // sentinel guard as the name.
                string A0192 = "";
                if (a0102 > 0)
                {
                    int minIndex = 1000000;
                    string Item = "";
                    foreach (FlagItem f in flagList)
                    {
                        if (f.Index > a0102 && f.Index < minIndex && f.Value != "地址")
                        {
                            minIndex = f.Index;
                            Item = f.Value;
                        }
                    }
                    if (getTxt.Length > minIndex - a0102 - jjzhudi.Length)
                    {
                        A0192 = getTxt.Substring(a0102 + jjzhudi.Length, minIndex - a0102 - jjzhudi.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // A capture over 80 characters is treated as not a single value and cleared.
                if (A0192.Length > 80)
                {
                    A0192 = "";
                }
                // 未婚 is checked before 已婚, so text containing both yields 未婚. A match at position
                // 0 is not counted.
                string sflG = "";
                if (getTxt.IndexOf("未婚") > 0)
                {
                    sflG = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    sflG = "已婚";
                }
                string A0148 = "";
                // A0148, the work-years text, comes from after 工作年限 and is cut to 9 characters
                // when over 10. Unlike the name, it is taken only when a later label exists.
                if (A0148.Trim() == "" && a0111 > 0)
                {
                    int minIndex = 1000000;
                    string Item = "";
                    foreach (FlagItem f in flagList)
                    {
                        if (f.Index > a0111 && f.Index < minIndex)
                        {
                            minIndex = f.Index;
                            Item = f.Value;
                        }
                    }
                    if (minIndex != 1000000)
                    {
                        A0148 = getTxt.Substring(a0111 + gzNianxian.Length, minIndex - a0111 - gzNianxian.Length).Replace("：", "").Replace(":", "");
                    }
                    if (A0148.Length > 10)
                    {
                        A0148 = A0148.Substring(0, 9);
                    }
                }
                // If no value came from the label, fixed wordings are searched in the whole text.
                if (A0148.Trim() == "")
                {
                    #region 如果没有显示具体年限，出现统一话的文字说明，按这个方式处理
                    string s0 = "在读学生";
                    string s01 = "应届毕业生";
                    string s1 = "一年以上";
                    string s2 = "二年以上";
                    string s3 = "三年以上";
                    string s4 = "五年以上";
                    string s5 = "八年以上";
                    string s6 = "十年以上";
                    string s7 = "一年半";
                    string s8 = "一年";
                    string s9 = "二年半";
                    string s10 = "二年";
                    string s11 = "三年半";
                    string s12 = "三年";
                    string s13 = "四年半";
                    string s14 = "四年";
                    string s15 = "五年半";
                    string s16 = "五年";
                    string s17 = "半年";
                    string s18 = "1年以上";
                    string s19 = "2年以上";
                    string s20 = "3年以上";
                    // Phrases are tested in array order and the first one found wins, so longer
                    // phrases come before their substrings: 一年以上 and 一年半 both precede 一年. Example:
                    // text containing 一年半 but not 一年以上 stops at 一年半, not 一年.
                    string[] s = { s0, s01, s1, s2, s3, s4, s5, s6, s7, s8, s9, s10, s11, s12, s13, s14, s15, s16, s17, s18, s19, s20 };
                    for (int i = 0; i < s.Length; i++)
                    {
                        if (gbfunction.GetMatchIndex(s[i].ToString(), getTxt) > 0)
                        {
                            A0148 = s[i].Trim().ToString();
                            break;
                        }
                    }

                    #endregion
                }
                // GetnianxianJob, from this partial class, is the last attempt when no label value
                // or fixed phrase was found.
                if (A0148.Trim() == "")
                {
                    A0148 = GetnianxianJob(getTxt);
                }


                // A0121 is the text after 目前年薪, cut to 9 characters.
                string A0121 = "";
                if (zxhh > 0)
                {
                    int minIndex = 1000000;
                    string Item = "";
                    foreach (FlagItem f in flagList)
                    {
                        if (f.Index > zxhh && f.Index < minIndex)
                        {
                            minIndex = f.Index;
                            Item = f.Value;
                        }
                    }
                    if (minIndex - zxhh - nianXin.Length < getTxt.Length)
                    {
                        A0121 = getTxt.Substring(zxhh + nianXin.Length, minIndex - zxhh - nianXin.Length).Replace("：", "").Replace(":", "");
                        if (A0121.Length > 9)
                        {
                            A0121 = A0121.Substring(0, 9);
                        }
                    }
                }

                // A0132C, the education section, comes from 教育背景, or from 教育经历 when 教育背景 is not
                // past position 0.
                string A0132C = "";
                if (zxq24 > 0)
                {
                    int minIndex = 1000000;
                    string Item = "";
                    foreach (FlagItem f in flagList)
                    {
                        if (f.Index > zxq24 && f.Index < minIndex && f.Value != "专业" && f.Value != "毕业院校")
                        {
                            minIndex = f.Index;
                            Item = f.Value;
                        }
                    }
                    // For text shorter than about a million characters, the first branch runs when
                    // a later label exists. With none, the text runs from the label to the end,
                    // cut to 400 characters.
                    if (minIndex - zxq24 - jyBeijing.Length < getTxt.Length)
                    {
                        A0132C = getTxt.Substring(zxq24 + jyBeijing.Length, minIndex - zxq24 - jyBeijing.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (minIndex == 1000000)
                    {
                        A0132C = getTxt.Substring(zxq24 + jyBeijing.Length, getTxt.Length - zxq24 - jyBeijing.Length).Replace("'", "''");
                        if (A0132C.Length > 400)
                        {
                            A0132C = A0132C.Substring(0, 400);
                        }
                    }
                }
                else if (zxq25 > 0)
                {
                    int minIndex = 1000000;
                    string Item = "";
                    foreach (FlagItem f in flagList)
                    {
                        if (f.Index > zxq25 && f.Index < minIndex && f.Value != "专业")
                        {
                            minIndex = f.Index;
                            Item = f.Value;
                        }
                    }
                    if (minIndex - zxq25 - jyJingLi.Length < getTxt.Length)
                    {
                        A0132C = getTxt.Substring(zxq25 + jyJingLi.Length, minIndex - zxq25 - jyJingLi.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (minIndex == 1000000)
                    {
                        A0132C = getTxt.Substring(zxq25 + jyJingLi.Length, getTxt.Length - zxq25 - jyJingLi.Length).Replace("'", "''");
                        if (A0132C.Length > 400)
                        {
                            A0132C = A0132C.Substring(0, 400);
                        }
                    }
                }


                // A0132C goes into strPart below without another Replace, so its quotes are
                // doubled here.
                A0132C = A0132C.Replace("'", "''");
                string str_xueli = "";
                if (A0132C.Trim() != "")
                {
                    str_xueli = gbfunction.getXueLiWgx2(A0132C);
                }

                // If the education section gives nothing or 未填写, the schooling level is parsed
                // from the whole text.
                if (str_xueli == "" || str_xueli == "未填写")
                {
                    str_xueli = gbfunction.getXueLiWgx2(getTxt);
                }


                // A0121_1 can be replaced later by the text around 所属行业： when that path applies.
                string A0121_1 = "";
                if (zxq42 > 0)
                {
                    int minIndex = 1000000;
                    string Item = "";
                    foreach (FlagItem f in flagList)
                    {
                        if (f.Index > zxq42 && f.Index < minIndex)
                        {
                            minIndex = f.Index;
                            Item = f.Value;
                        }
                    }
                    // With no following label, up to 11 characters after 职位： are taken.
                    // The result is limited to 138 characters when over 140.
                    if (minIndex == 1000000 || minIndex - zxq42 - getDqZw.Length > getTxt.Length)
                    {
                        A0121_1 = getTxt.Substring(zxq42 + getDqZw.Length, Math.Min(11, getTxt.Length - zxq42 - getDqZw.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        A0121_1 = getTxt.Substring(zxq42 + getDqZw.Length, minIndex - zxq42 - getDqZw.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (A0121_1.Length > 140)
                {
                    A0121_1 = A0121_1.Substring(0, 138);
                }


                // A9999_2 is the text after ]公司：. With no later label, up to 11 characters are
                // taken.
                string A9999_2 = "";
                if (zxq44 > 0)
                {
                    int minIndex = 1000000;
                    string Item = "";
                    foreach (FlagItem f in flagList)
                    {
                        if (f.Index > zxq44 && f.Index < minIndex)
                        {
                            minIndex = f.Index;
                            Item = f.Value;
                        }
                    }
                    if (minIndex == 1000000 || minIndex - zxq44 - getGsName.Length > getTxt.Length)
                    {
                        A9999_2 = getTxt.Substring(zxq44 + getGsName.Length, Math.Min(11, getTxt.Length - zxq44 - getGsName.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        A9999_2 = getTxt.Substring(zxq44 + getGsName.Length, minIndex - zxq44 - getGsName.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (A9999_2.Length > 98)
                {
                    A9999_2 = A9999_2.Substring(0, 96);
                }
                // Anything from 行业 onward (when found past position 0) is dropped. For example,
                // "XYZ行业…" becomes "XYZ".
                if (A9999_2 != "" && A9999_2.IndexOf("行业") > 0)
                {
                    A9999_2 = A9999_2.Substring(0, A9999_2.IndexOf("行业"));
                }



                //内容
                string A1701 = "";
                // SJ1 is the current time in yyyy-MM-dd HH:mm:ss and fills one fixed column
                // through strPart.
                DateTime SJ = System.DateTime.Now;
                string SJ1 = SJ.ToString("yyyy-MM-dd HH:mm:ss");
                string A0181 = "";
                // A0181 is the text after 户口, taken only when a later label exists. A capture over
                // 50 characters keeps its first 3.
                if (zxh > 0)
                {
                    int minIndex = 1000000;
                    string Item = "";
                    foreach (FlagItem f in flagList)
                    {
                        if (f.Index > zxh && f.Index < minIndex)
                        {
                            minIndex = f.Index;
                            Item = f.Value;
                        }
                    }
                    if (minIndex != 1000000)
                    {
                        A0181 = getTxt.Substring(zxh + huKou.Length, minIndex - zxh - huKou.Length).Replace("：", "").Replace(":", "");
                    }
                    if (A0181.Length > 50)
                    {
                        A0181 = A0181.Substring(0, 3);
                    }
                }

                // strPart holds 14 quoted values whose order must match the columns A0101 through
                // A0124 in strFields. A0101←A0101, A0102←sex, A0103←birth, A0112←A0192,
                // A0109←A0121, A0110←A0132C, A0122←email1, A0116←A1701, A0117←SJ1, A0118←A0107,
                // A0104←A0148, A0111←A0181, A0125←a0107, A0124←str_xueli. Adding or moving a value
                // means changing both lists.
                strPart = "'" + A0101.Replace("'", "''") + "','" + sex + "','" + birth.Replace("'", "''") + "','" + A0192.Replace("'", "''") + "','" + A0121.Replace("'", "''") + "'";
                strPart += ",'" + A0132C + "','" + email1.Replace("'", "''") + "','" + A1701 + "','" + SJ1 + "','" + A0107.Replace("'", "''") + "'";
                strPart += ",'" + A0148.Replace("'", "''") + "','" + A0181.Replace("'", "''") + "','" + a0107 + "','" + str_xueli.Replace("'", "''") + "'";

                // A0201 stays empty until the update after the insert fills it from the
                // work-experience text.
                string A0201 = "";
                // 寻求职位 stands in for 目标职能 only as a position. It has the same length (4), so the
                // muBiaoZhn.Length offsets below still land after it. It is not added to flagList,
                // so it never ends another field.
                if (zxq31 < 0)
                {
                    zxq31 = gbfunction.GetMatchIndex("寻求职位", getTxt);
                }
                string A0203 = "";
                string A0202 = "";
                string A0205 = "";
                string A0204 = "";
                string A02031 = "";
                // When 所属行业： lies past position 50, industry and position come from the text
                // around that label. Otherwise they come from the 希望行业/期望行业 and 目标职能/期望职位 labels.
                // Any exception in the first path is swallowed, leaving whatever was already set.
                if (zxq45 > 50)
                {
                    try
                    {
                        if (A9999_2.Trim() == "")
                        {
                            // With no company name, the 40 characters before 所属行业： are taken, and
                            // everything up to their last full-width colon is dropped. This keeps
                            // only the value after the previous label.
                            string hangYe = getTxt.Substring(zxq45 - 40, 40);
                            int colonIndex = hangYe.LastIndexOf("：");
                            if (colonIndex > 0)
                            {
                                hangYe = hangYe.Substring(colonIndex + 1, hangYe.Length - colonIndex - 1);
                            }
                            A9999_2 = hangYe;
                        }
                        // Runs only when at least 50 characters follow the label. The 38-character
                        // window starts at the label itself. GetA0203 returns a position and fills
                        // strA0203 by ref. If the position lies inside the window, the text after
                        // strA0203 becomes A0204 and A0121_1. Otherwise the whole window is used
                        // for A0203, A0204 and A0121_1.
                        if (getTxt.Length > zxq45 + 50)
                        {
                            string strA0203 = "";
                            string tradeText = getTxt.Substring(zxq45, 38);
                            int a0203Index = GetA0203(tradeText, ref strA0203);
                            if (a0203Index > 0 && a0203Index < tradeText.Length)
                            {
                                A0203 = strA0203;
                                A0204 = tradeText.Substring(a0203Index + strA0203.Length, tradeText.Length - a0203Index - strA0203.Length);
                                A0121_1 = A0204;
                            }
                            else
                            {
                                A0203 = tradeText;
                                A0204 = tradeText;
                                A0121_1 = tradeText;
                            }
                            if (strA0203 != "")
                            {
                                // The match is reversed: a bm_a0203_Find row qualifies when its
                                // mc0000 appears anywhere inside the extracted text, and that
                                // row's bm0000 becomes A02031. The IsDBNull check covers a NULL
                                // bm0000.
                                strSQL = "select bm0000 from bm_a0203_Find where '" + strA0203.Replace("'", "''") + "' like '%'+mc0000+'%'";
                                object o3 = ourDb.ExecuteScalar(strSQL);
                                if (!Convert.IsDBNull(o3) && o3 != null)
                                {
                                    A02031 = o3.ToString();
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // 希望行业 fills A0203 only when a later label exists and the captured length is
                    // positive.
                    if (zxq28 > 0)
                    {
                        int minIndex = 1000000;
                        string Item = "";
                        foreach (FlagItem f in flagList)
                        {
                            if (f.Index > zxq28 && f.Index < minIndex)
                            {
                                minIndex = f.Index;
                                Item = f.Value;
                            }
                        }
                        if (minIndex != 1000000 && minIndex - zxq28 - qwhangye.Length < getTxt.Length && minIndex - zxq28 - qwhangye.Length > 0)
                        {
                            A0203 = getTxt.Substring(zxq28 + qwhangye.Length, minIndex - zxq28 - qwhangye.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    // A0204 comes from 目标职能, or from 寻求职位 through the reassigned zxq31, and is cut
                    // to 400 characters.
                    if (zxq31 > 0)
                    {
                        int minIndex = 1000000;
                        string Item = "";
                        foreach (FlagItem f in flagList)
                        {
                            if (f.Index > zxq31 && f.Index < minIndex)
                            {
                                minIndex = f.Index;
                                Item = f.Value;
                            }
                        }
                        if (minIndex != 1000000 && minIndex - zxq31 - muBiaoZhn.Length < getTxt.Length && minIndex - zxq31 - muBiaoZhn.Length > 0)
                        {
                            A0204 = getTxt.Substring(zxq31 + muBiaoZhn.Length, minIndex - zxq31 - muBiaoZhn.Length).Replace("：", "").Replace(":", "");
                            if (A0204.Length > 400)
                            {
                                A0204 = A0204.Substring(0, 400);
                            }
                        }
                    }
                    // 期望行业 is used only when 希望行业 was not found.
                    if (zxq28 < 0 && zxq16 > 0)
                    {
                        int minIndex = 1000000;
                        string Item = "";
                        foreach (FlagItem f in flagList)
                        {
                            if (f.Index > zxq16 && f.Index < minIndex)
                            {
                                minIndex = f.Index;
                                Item = f.Value;
                            }
                        }
                        if (minIndex != 1000000)
                        {
                            A0203 = getTxt.Substring(zxq16 + qwHangYe.Length, minIndex - zxq16 - qwHangYe.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    // Same reverse-match lookup as above, here applied to A0203 from the label
                    // path.
                    if (A0203 != "")
                    {
                        strSQL = "select bm0000 from bm_a0203_Find where '" + A0203.Replace("'", "''") + "' like '%'+mc0000+'%'";
                        object o4 = ourDb.ExecuteScalar(strSQL);
                        if (!Convert.IsDBNull(o4) && o4 != null)
                        {
                            A02031 = o4.ToString();
                        }
                    }
                    // 期望职位 fills A0204 only when neither 目标职能 nor 寻求职位 was found.
                    if (zxq31 < 0 && zxq13 > 0)
                    {
                        int minIndex = 1000000;
                        string Item = "";
                        foreach (FlagItem f in flagList)
                        {
                            if (f.Index > zxq13 && f.Index < minIndex)
                            {
                                minIndex = f.Index;
                                Item = f.Value;
                            }
                        }
                        if (minIndex != 1000000 && minIndex - zxq13 - qwZhwei.Length > 0 && getTxt.Length > zxq13 + qwZhwei.Length)
                        {
                            A0204 = getTxt.Substring(zxq13 + qwZhwei.Length, minIndex - zxq13 - qwZhwei.Length).Replace("：", "").Replace(":", "");
                            if (A0204.Length > 400)
                            {
                                A0204 = A0204.Substring(0, 400);
                            }
                        }
                    }
                }
                // A0202 comes from 目标地点 and is cut to 10 characters. 期望工作地点 is tried below only
                // when 目标地点 was not found.
                if (zxq29 > 0)
                {
                    int minIndex = 1000000;
                    string Item = "";
                    foreach (FlagItem f in flagList)
                    {
                        if (f.Index > zxq29 && f.Index < minIndex)
                        {
                            minIndex = f.Index;
                            Item = f.Value;
                        }
                    }
                    if (minIndex != 1000000)
                    {
                        A0202 = getTxt.Substring(zxq29 + dianziyoujian2.Length, minIndex - zxq29 - dianziyoujian2.Length).Replace("：", "").Replace(":", "");
                        if (A0202.Length > 10)
                        {
                            A0202 = A0202.Substring(0, 10);
                        }
                    }
                }
                // A0205 comes from 期望工资, taken only when a later label exists and the captured
                // length is positive.
                if (zxq30 > 0)
                {
                    int minIndex = 1000000;
                    string Item = "";
                    foreach (FlagItem f in flagList)
                    {
                        if (f.Index > zxq30 && f.Index < minIndex)
                        {
                            minIndex = f.Index;
                            Item = f.Value;
                        }
                    }
                    if (minIndex != 1000000 && minIndex - zxq30 - qiwangXinZhi.Length < getTxt.Length && minIndex - zxq30 - qiwangXinZhi.Length > 0)
                    {
                        A0205 = getTxt.Substring(zxq30 + qiwangXinZhi.Length, minIndex - zxq30 - qiwangXinZhi.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (zxq29 < 0 && zxq15 > 0)
                {
                    int minIndex = 1000000;
                    string Item = "";
                    foreach (FlagItem f in flagList)
                    {
                        if (f.Index > zxq15 && f.Index < minIndex)
                        {
                            minIndex = f.Index;
                            Item = f.Value;
                        }
                    }
                    if (minIndex != 1000000)
                    {
                        A0202 = getTxt.Substring(zxq15 + qwDidian.Length, minIndex - zxq15 - qwDidian.Length).Replace("：", "").Replace(":", "");
                        if (A0202.Length > 10)
                        {
                            A0202 = A0202.Substring(0, 10);
                        }
                    }
                }
                // 期望薪资, and after it 期望薪金, are tried only when 期望工资 was not found. Each needs a
                // positive captured length that is shorter than the text.
                if (zxq30 < 0)
                {
                    if (zxq14 > 0)
                    {
                        int minIndex = 1000000;
                        string Item = "";
                        foreach (FlagItem f in flagList)
                        {
                            if (f.Index > zxq14 && f.Index < minIndex)
                            {
                                minIndex = f.Index;
                                Item = f.Value;
                            }
                        }
                        if (minIndex - zxq14 - qwXinzi.Length < getTxt.Length && minIndex - zxq14 - qwXinzi.Length > 0)
                        {
                            A0205 = getTxt.Substring(zxq14 + qwXinzi.Length, minIndex - zxq14 - qwXinzi.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (zxq32 > 0)
                    {
                        int minIndex = 1000000;
                        string Item = "";
                        foreach (FlagItem f in flagList)
                        {
                            if (f.Index > zxq32 && f.Index < minIndex)
                            {
                                minIndex = f.Index;
                                Item = f.Value;
                            }
                        }
                        if (minIndex - zxq32 - qWXinzi1.Length < getTxt.Length && minIndex - zxq32 - qWXinzi1.Length > 0)
                        {
                            A0205 = getTxt.Substring(zxq32 + qWXinzi1.Length, minIndex - zxq32 - qWXinzi1.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }

                // The insert runs on ourDb1. The follow-up update uses ourDb, and the raw-text
                // insert goes back to ourDb1.
                LsDataAccess.TDataAccess ourDb1 = new LsDataAccess.TDataAccess();
                bool result;
                try
                {
                    string creUser = "";
                    creUser = getUser;
                    // An empty getDate becomes the current time. Otherwise it is parsed and
                    // reformatted as yyyy-MM-dd HH:mm:ss. A date Convert.ToDateTime cannot parse
                    // throws, and the catch below turns that into false.
                    if (getDate == "")
                    {
                        SJ = System.DateTime.Now;
                        getDate = SJ.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        SJ = Convert.ToDateTime(getDate);
                        getDate = SJ.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    // The first five values are A0201 (still empty), A0202, A0203, A0204 and
                    // A0205, each with single quotes doubled.
                    strValues = "";
                    strValues += "'" + A0201 + "','" + A0202.Replace("'", "''") + "'";
                    strValues += ",'" + A0203.Replace("'", "''") + "','" + A0204.Replace("'", "''") + "','" + A0205.Replace("'", "''") + "'";
                    strValues += "," + strPart + ",'" + creUser.Replace("'", "''") + "','" + getSubject.Replace("'", "''") + "'";
                    strValues += ",'" + getDate + "','" + sflG + "','" + A0121_1.Replace("'", "''") + "','" + A9999_2.Replace("'", "''") + "','" + A02031.Replace("'", "''") + "' ";
                    string strFields = "";
                    // 26 columns against 26 values: the five A02xx values, the 14 from strPart,
                    // CreUser and subject, then RDate←getDate, A0105←sflG, A0206←A0121_1,
                    // F4←A9999_2 and A02031←A02031.
                    strFields = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                    strFields += ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105,A0206,F4,A02031 ";
                    strSQL = "insert into ZPResumeInfo(";
                    strSQL += strFields + ")values(";
                    strSQL += strValues + ")";
                    // select @@IDentity returns the identity generated by the insert, which
                    // ExecuteScalar hands back as o0. A null o0 is treated as failure.
                    strSQL += "; select @@IDentity";
                    object o0 = ourDb1.ExecuteScalar(strSQL);
                    if (o0 != null)
                    {
                        result = true;
                        // Follow-up work on the new row. Any exception here is ignored and result
                        // stays true, because the main row already exists.
                        try
                        {
                            strSQL = "";
                            string A9999_3 = "";
                            // GetF2's result goes to F2. A value over 20 characters keeps its
                            // first 8.
                            string A0134 = gbfunction.GetF2(getTxt);
                            if (A0134.Length > 20)
                            {
                                A0134 = A0134.Substring(0, 8);
                            }
                            // A9999_3 is the work-experience section starting at 工作经验. Labels 居住地
                            // and 所属行业： are skipped, so they do not end the section. With no later
                            // label, the rest of the text is kept, up to 800 characters.
                            if (indexGongZuoJingYan > 0)
                            {
                                int minIndex = 1000000;
                                string Item = "";
                                foreach (FlagItem f in flagList)
                                {
                                    if (f.Index > indexGongZuoJingYan && f.Index < minIndex && f.Value != jjzhudi
                                         && f.Value != getGsTrade)
                                    {
                                        minIndex = f.Index;
                                        Item = f.Value;
                                    }
                                }
                                if (minIndex != 1000000 && minIndex - indexGongZuoJingYan - gongZuoJingYan.Length < getTxt.Length)
                                {
                                    A9999_3 = getTxt.Substring(indexGongZuoJingYan + gongZuoJingYan.Length, minIndex - indexGongZuoJingYan - gongZuoJingYan.Length).Replace("'", "''");
                                }
                                else if (minIndex == 1000000)
                                {
                                    A9999_3 = getTxt.Substring(indexGongZuoJingYan + gongZuoJingYan.Length, getTxt.Length - indexGongZuoJingYan - gongZuoJingYan.Length).Replace("'", "''");
                                    if (A9999_3.Length > 800)
                                    {
                                        A9999_3 = A9999_3.Substring(0, 800);
                                    }
                                }

                            }
                            else if (zxq34 > 0)
                            {
                                // Same extraction from 工作经历, used when 工作经验 was not found past
                                // position 0.
                                int minIndex = 1000000;
                                string Item = "";
                                foreach (FlagItem f in flagList)
                                {
                                    if (f.Index > zxq34 && f.Index < minIndex && f.Value != jjzhudi
                                         && f.Value != getGsTrade)
                                    {
                                        minIndex = f.Index;
                                        Item = f.Value;
                                    }
                                }
                                if (minIndex != 1000000 && minIndex - zxq34 - gznIngli.Length < getTxt.Length)
                                {
                                    A9999_3 = getTxt.Substring(zxq34 + gznIngli.Length, minIndex - zxq34 - gznIngli.Length).Replace("'", "''");
                                }
                                else if (minIndex == 1000000)
                                {
                                    A9999_3 = getTxt.Substring(zxq34 + gznIngli.Length, getTxt.Length - zxq34 - gznIngli.Length).Replace("'", "''");
                                    if (A9999_3.Length > 800)
                                    {
                                        A9999_3 = A9999_3.Substring(0, 800);
                                    }
                                }

                            }
                            string _Marker = "附加信息";
                            int ffindex = gbfunction.GetMatchIndex(_Marker, getTxt);
                            flagList.Add(new FlagItem(ffindex, _Marker));

                            // GetBeginWorkYearForBZ derives A0201 from the work-experience text,
                            // and only when that text is non-blank.
                            if (A9999_3.Trim() != "")
                            {
                                A0201 = gbfunction.GetBeginWorkYearForBZ(A9999_3);

                            }
                            // The row's own ID is written into A0125. F1 is sent through the
                            // @strF2 parameter typed SqlDbType.Text, not inside the SQL string,
                            // and its single quotes become ’.
                            strSQL = "update ZPResumeInfo set A0125='" + o0.ToString() + "',A0201='" + A0201.Replace("'", "''") + "',F1=@strF2,F2='" + A0134.Replace("'", "''") + "' where ID=" + o0.ToString() + "";
                            SqlCommand sqlcmd = new SqlCommand(strSQL);
                            SqlParameter myParameter = sqlcmd.Parameters.Add("@strF2", SqlDbType.Text);
                            myParameter.Value = A9999_3.Replace("'", "’");
                            ourDb.ExecuteNonQuery(sqlcmd);


                            // ZPResumeInfo_3 stores the full text followed by name, email and
                            // phone, with $$$ before each and a closing $$$. Quotes in the full
                            // text are doubled, while in the three appended values they become ’.
                            strSQL = "insert into ZPResumeInfo_3 (ResumeID,Content) values (" + o0.ToString() + ",'" + getTxt.Replace("'", "''");
                            strSQL += "$$$" + A0101.Replace("'", "’");
                            strSQL += "$$$" + email1.Replace("'", "’");

                            strSQL += "$$$" + A0107.Replace("'", "’");
                            strSQL += "$$$')";

                            ourDb1.ExecuteNonQuery(strSQL);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        // Reached when the insert returned no identity; nothing further is
                        // written.
                        result = false;
                    }
                }
                catch
                {
                    // Any exception during the insert, including an unparseable getDate, gives
                    // false.
                    result = false;
                }
                return result;
            }
            catch (Exception)
            {
            }
            // Reached only when an exception escaped the outer try.
            return false;
        }
    }
}
