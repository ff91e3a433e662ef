/*
 * Parses one resume into candidate fields and stores them on members of the partial class. After
 * cleaning getTxt, it records the position of each known label as a FlagItem in alArrayList. Most
 * fields are then read as the text from the end of a label to the nearest label that starts after
 * it. The work-experience section is cut out separately and split, one date range at a time, into
 * TWork entries in alWork; an entry-local list, alWorkDateAndTitle, plays the same boundary role
 * inside each entry. The other sections try labels or regexes in a fixed order until one yields
 * text, and fromFlag 4 or 2 may finally overwrite WorkBegin1 and WorkEnd1.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// Returns true when the body runs to its end and false when an exception reaches the outer
        /// catch. The parsed values are not returned; they are written to members such as alWork,
        /// PA0110, PF4 and PbirthDay. Every stored index refers to getTxt after the cleaning below.
        /// sourceHtml is only searched with regexes and passed to helpers; it is never sliced with
        /// those indices.
        /// </summary>
        public bool FlagFoxmailInfoForChinaHRNew(string sourceHtml, string getTxt, string getUser, int fromFlag)
        {
            string strTitle = "", strTxt = "";
            // Inner try blocks absorb failures in the work, education, project and phone steps. An
            // exception anywhere else, such as a Substring whose bounds come from label positions,
            // lands in the outer catch. Members assigned before that point keep the values they
            // were given.
            try
            {
                // Vertical tabs and question marks (which usually come from characters that could
                // not be decoded) are removed before any index is taken, so every position stored
                // below refers to this cleaned text.
                getTxt = getTxt.Replace("\v", "").Replace("/?", "").Replace("?/", "").Replace("?", "");
                // Getinfo performs nearly every lookup below. Its GetMatchIndex is given both
                // plain labels and regex patterns such as '工作经验[0-9]{4}'. The checks throughout
                // treat a negative result as an absent label, and some of them also reject 0 by
                // requiring a value above 0. cHtml is used once, on the name fragment taken from
                // sourceHtml.
                GetBaseInfo Getinfo = new GetBaseInfo();
                ClearHtml cHtml = new ClearHtml();

                strTitle = "基本信息"; strTxt = "求职意向";
                // PA0100BeginNo holds the basic-information heading, and '个人信息' is tried when
                // '基本信息' is not found. This heading is not added to alArrayList here; '个人信息' is
                // added later as an entry of its own.
                int PA0100BeginNo = Getinfo.GetMatchIndex(strTitle, getTxt);
                if (PA0100BeginNo < 0)
                {
                    PA0100BeginNo = Getinfo.GetMatchIndex("个人信息", getTxt);

                }
                // alArrayList collects one FlagItem (position and label) per lookup, including
                // lookups that failed and have a negative position. Every field scan below keeps
                // only entries whose Index is greater than the field's own start, and it picks the
                // smallest of those. As a result, failed entries never end a field and the order
                // of insertion does not matter. A label added twice, such as '个人评价' or '教育培训',
                // simply gives the same boundary twice.
                System.Collections.ArrayList alArrayList = new ArrayList();
                // workDateNo marks the first date range in the text. The pattern is: a year
                // starting with 1 or 2, an optional '年', '.', '/' or '-', an optional month with
                // '月', then one to three dash-like marks or '至', then a second date of the same
                // shape. '2003.05-2005.07' and '2003年5月至2005年7月' both match. The value is used
                // only to choose which '工作经历' heading the work-history text starts from.
                int workDateNo = Getinfo.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);
                //姓名性别城市年龄 教育程度
                string PA0101IndexTitle = "姓名";
                // The name label is the first entry. In the personal-information section its slice
                // runs to the nearest later label, and whether that label is '性别' decides how the
                // result is trimmed.
                int PA0101BeginNo = Getinfo.GetMatchIndex(PA0101IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(PA0101BeginNo, PA0101IndexTitle));
                string PA0104IndexTitle = "性别";
                // '性别' mainly serves as a boundary. The name step checks whether the label that
                // ends the name slice is this one, and in that case it does not cut the name to
                // three characters.
                int PA0104BeginNo = Getinfo.GetMatchIndex(PA0104IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(PA0104BeginNo, PA0104IndexTitle));
                string PA0112IndexTitle = "居住地";
                int PA0112BeginNo = Getinfo.GetMatchIndex(PA0112IndexTitle, getTxt);
                // The residence label is tried in a fixed order of wordings, from '居住地' down to
                // '工作地点：', and the first one found wins. PA0112IndexTitle always ends up naming
                // the last wording tried, so the residence slice skips exactly that label's
                // length. For example, when only '现居：' exists, at position 50, its three
                // characters are skipped and the value starts at 53.
                if (PA0112BeginNo < 0)
                {
                    PA0112IndexTitle = "目前所在城市";
                    PA0112BeginNo = Getinfo.GetMatchIndex(PA0112IndexTitle, getTxt);
                    if (PA0112BeginNo < 0)
                    {
                        PA0112IndexTitle = "现居：";
                        PA0112BeginNo = Getinfo.GetMatchIndex(PA0112IndexTitle, getTxt);
                    }
                    if (PA0112BeginNo < 0)
                    {
                        PA0112IndexTitle = "家庭住址：";
                        PA0112BeginNo = Getinfo.GetMatchIndex(PA0112IndexTitle, getTxt);
                    }
                    if (PA0112BeginNo < 0)
                    {
                        PA0112IndexTitle = "目前所在地：";
                        PA0112BeginNo = Getinfo.GetMatchIndex(PA0112IndexTitle, getTxt);
                    }
                    if (PA0112BeginNo < 0)
                    {
                        PA0112IndexTitle = "所在地：";
                        PA0112BeginNo = Getinfo.GetMatchIndex(PA0112IndexTitle, getTxt);
                    }
                    if (PA0112BeginNo < 0)
                    {
                        PA0112IndexTitle = "工作地：";
                        PA0112BeginNo = Getinfo.GetMatchIndex(PA0112IndexTitle, getTxt);
                    }
                    if (PA0112BeginNo < 0)
                    {
                        PA0112IndexTitle = "地址：";
                        PA0112BeginNo = Getinfo.GetMatchIndex(PA0112IndexTitle, getTxt);
                    }
                    if (PA0112BeginNo < 0)
                    {
                        PA0112IndexTitle = "城市：";
                        PA0112BeginNo = Getinfo.GetMatchIndex(PA0112IndexTitle, getTxt);
                    }
                    if (PA0112BeginNo < 0)
                    {
                        PA0112IndexTitle = "工作地点：";
                        PA0112BeginNo = Getinfo.GetMatchIndex(PA0112IndexTitle, getTxt);
                    }
                }
                // When every wording failed, the entry has a negative position and the title
                // '工作地点：'. Scans only accept entries beyond their own start, so this entry never
                // cuts another field short. The same position also decides whether one of the
                // mobile-phone searches runs on the text from the residence label onward.
                alArrayList.Add(new FlagItem(PA0112BeginNo, PA0112IndexTitle));
                string PA0166IndexTitle = "工作年限";
                // '工作年限' ends the slice taken after the '个人信息' heading when there is no name
                // label. Its own slice supplies the work-years text when neither the helper nor
                // the stock phrases give one.
                int PA0166BeginNo = Getinfo.GetMatchIndex(PA0166IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(PA0166BeginNo, PA0166IndexTitle));
                string PA0114IndexTitle = "户口";
                int PA0114BeginNo = Getinfo.GetMatchIndex(PA0114IndexTitle, getTxt);
                // '户口' is the second hukou source. Its slice is read only when '户口所在地' is missing,
                // and the scan that starts from '户口所在地' ignores entries that carry this label.
                alArrayList.Add(new FlagItem(PA0114BeginNo, PA0114IndexTitle));
                string PA0116IndexTitle = "目前年薪";
                int PA0116BeginNo = Getinfo.GetMatchIndex(PA0116IndexTitle, getTxt);
                // '目前年薪' is the only label that fills PjobMoneyJob directly. Without it, the value
                // falls back to Getinfo.GetNianXinW and then to the slices after '目前薪金：' or
                // '目前薪资：'.
                alArrayList.Add(new FlagItem(PA0116BeginNo, PA0116IndexTitle));


                //地址
                string PA0107IndexTitle = "地址"; int PA0107BeginNo = Getinfo.GetMatchIndex(PA0107IndexTitle, getTxt);
                // '地址' also occurs inside longer labels such as '家庭地址' and '地址：', so its hit may
                // sit inside another label. The residence scans refuse to end on entries labelled
                // '地址', so such a hit cannot cut a residence value short.
                alArrayList.Add(new FlagItem(PA0107BeginNo, PA0107IndexTitle));
                //邮编
                string PA0108IndexTitle = "邮编"; int PA0108BeginNo = Getinfo.GetMatchIndex(PA0108IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(PA0108BeginNo, PA0108IndexTitle));
                //移动电话
                string PA0122IndexTitle = "移动电话"; int PA0122BeginNo = Getinfo.GetMatchIndex(PA0122IndexTitle, getTxt);
                // '移动电话' and most phone labels added here serve only as boundaries. The mobile
                // number itself comes from the phone helpers run on the text, not from a slice
                // after this label.
                alArrayList.Add(new FlagItem(PA0122BeginNo, PA0122IndexTitle));
                //家庭电话
                string PA0120IndexTitle = "家庭电话"; int PA0120BeginNo = Getinfo.GetMatchIndex(PA0120IndexTitle, getTxt);
                // '家庭电话' is the one phone label that is sliced, into the home-phone value ph5.
                // '家庭电话' contains '电话' two characters in, so the home-phone scan skips entries
                // labelled '电话'; a hit there would otherwise be the nearest boundary and give a
                // negative length.
                alArrayList.Add(new FlagItem(PA0120BeginNo, PA0120IndexTitle));
                //个人主页
                string PA0124IndexTitle = "个人主页"; int PA0124BeginNo = Getinfo.GetMatchIndex(PA0124IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(PA0124BeginNo, PA0124IndexTitle));
                //公司电话
                string PA0126IndexTitle = "公司电话"; int PA0126BeginNo = Getinfo.GetMatchIndex(PA0126IndexTitle, getTxt);
                // '公司电话' is read later by a fixed-width take rather than by a boundary scan, so a
                // label that follows it closely does not shorten ph6.
                alArrayList.Add(new FlagItem(PA0126BeginNo, PA0126IndexTitle));
                //传呼机
                string PA0130IndexTitle = "传呼机"; int PA0130BeginNo = Getinfo.GetMatchIndex(PA0130IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(PA0130BeginNo, PA0130IndexTitle));
                //证件类型
                string PA0132IndexTitle = "证件类型"; int PA0132BeginNo = Getinfo.GetMatchIndex(PA0132IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(PA0132BeginNo, PA0132IndexTitle));
                //证件号
                string PA0134IndexTitle = "证件号"; int PA0134BeginNo = Getinfo.GetMatchIndex(PA0134IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(PA0134BeginNo, PA0134IndexTitle));
                //毕业学校
                string PA0140IndexTitle = "毕业学校"; int PA0140BeginNo = Getinfo.GetMatchIndex(PA0140IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(PA0140BeginNo, PA0140IndexTitle));
                //学历
                string PA0138IndexTitle = "学历"; int PA0138BeginNo = Getinfo.GetMatchIndex(PA0138IndexTitle, getTxt);
                // '学历' feeds the degree value only when Getinfo.getXueLi gives nothing or '未填写'.
                // Even then it is used only when the gap to the next label is under 20 characters,
                // which keeps long runs of text out of that short field.
                alArrayList.Add(new FlagItem(PA0138BeginNo, PA0138IndexTitle));
                //联系电话
                string PA0142IndexTitle = "联系电话"; int PA0142BeginNo = Getinfo.GetMatchIndex(PA0142IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(PA0142BeginNo, PA0142IndexTitle));
                //年龄
                string PA0118IndexTitle = "年龄"; int PA0118BeginNo = Getinfo.GetMatchIndex(PA0118IndexTitle, getTxt);
                // '年龄' is used for the birth value only when none of the birth labels exist. A
                // two-digit age found next to it is turned into a birth year at the end of that
                // section.
                alArrayList.Add(new FlagItem(PA0118BeginNo, PA0118IndexTitle));
                //工作类型
                string PA0160IndexTitle = "工作类型"; int PA0160BeginNo = Getinfo.GetMatchIndex(PA0160IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(PA0160BeginNo, PA0160IndexTitle));
                //教育程度
                string PA0110IndexTitle = "教育程度"; int PA0110BeginNo = Getinfo.GetMatchIndex(PA0110IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(PA0110BeginNo, PA0110IndexTitle));
                //期望职位
                string PQ0102IndexTitle = "期望职位"; int PQ0102BeginNo = Getinfo.GetMatchIndex(PQ0102IndexTitle, getTxt);
                // The expectation labels from here on ('期望职位', '期望薪资', '期望工作地点', '期望行业') act as
                // fallbacks in the job-intent section. Each is read only when the preferred
                // wording of the same field ('目标职能', '期望工资', '目标地点', '希望行业') is absent.
                alArrayList.Add(new FlagItem(PQ0102BeginNo, PQ0102IndexTitle));
                //期望薪资
                string PQ0106IndexTitle = "期望薪资"; int PQ0106BeginNo = Getinfo.GetMatchIndex(PQ0106IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(PQ0106BeginNo, PQ0106IndexTitle));
                ///期望工作地点
                string PQ0104IndexTitle = "期望工作地点"; int PQ0104BeginNo = Getinfo.GetMatchIndex(PQ0104IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(PQ0104BeginNo, PQ0104IndexTitle));
                ///期望行业
                string PQ0110IndexTitle = "期望行业"; int PQ0110BeginNo = Getinfo.GetMatchIndex(PQ0110IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(PQ0110BeginNo, PQ0110IndexTitle));
                ///职业专长
                string PA0316IndexTitle = "职业专长"; int PA0316BeginNo = Getinfo.GetMatchIndex(PA0316IndexTitle, getTxt);
                // '职业专长', and '电子邮箱' on the next pair of lines, are never sliced. They only stop
                // neighbouring fields from running into them.
                alArrayList.Add(new FlagItem(PA0316BeginNo, PA0316IndexTitle));
                ///电子邮箱
                string PA0128IndexTitle = "电子邮箱"; int PA0128BeginNo = Getinfo.GetMatchIndex(PA0128IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(PA0128BeginNo, PA0128IndexTitle));
                ///电话
                string PA0122TIndexTitle = "电话"; int PA0122TBeginNo = Getinfo.GetMatchIndex(PA0122TIndexTitle, getTxt);
                // '电话' is contained in every longer phone label, so its hit may fall inside
                // '移动电话', '家庭电话' or another of them. That is why the home-phone scan excludes
                // entries labelled '电话'.
                alArrayList.Add(new FlagItem(PA0122TBeginNo, PA0122TIndexTitle));
                string PQ0116IndexTitle = "求职意向"; int PQ0116BeginNo = Getinfo.GetMatchIndex(PQ0116IndexTitle, getTxt);
                // '求职意向' is stored only as a boundary, so a field read just before the intent
                // block stops at that heading.
                alArrayList.Add(new FlagItem(PQ0116BeginNo, PQ0116IndexTitle));
                string JK501IndexTitle = "到岗所需时间"; int JK501BeginNo = Getinfo.GetMatchIndex(JK501IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK501BeginNo, JK501IndexTitle));
                string JK500IndexTitle = "出生日期"; int JK500BeginNo = Getinfo.GetMatchIndex(JK500IndexTitle, getTxt);
                // Three birth wordings are recorded: '出生日期', then '出生年月', and the variant spelling
                // '出身年月'. The birth section tries them in that order, after 'DateofBirth：' or
                // '生日：'.
                alArrayList.Add(new FlagItem(JK500BeginNo, JK500IndexTitle));
                string JK507IndexTitle = "现住址"; int JK507BeginNo = Getinfo.GetMatchIndex(JK507IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK507BeginNo, JK507IndexTitle));
                string JK513IndexTitle = "专业"; int JK513BeginNo = Getinfo.GetMatchIndex(JK513IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK513BeginNo, JK513IndexTitle));
                string JK500IndexTitle2 = "出生年月"; int JK500BeginNo2 = Getinfo.GetMatchIndex(JK500IndexTitle2, getTxt);
                alArrayList.Add(new FlagItem(JK500BeginNo2, JK500IndexTitle2));
                string JK500ChuSheng = "出身年月"; int JK500ChuShengNo = Getinfo.GetMatchIndex(JK500ChuSheng, getTxt);
                alArrayList.Add(new FlagItem(JK500ChuShengNo, JK500ChuSheng));
                string JK475IndexTitle = "工作经验"; int JK475BeginNo = getTxt.LastIndexOf(JK475IndexTitle);
                // Unlike the other labels, '工作经验' is located with LastIndexOf. This entry
                // therefore marks the last occurrence, and an earlier phrase such as '3年工作经验' in a
                // summary line never becomes this entry. The work-years fallback and the work-text
                // fallback both slice from here.
                alArrayList.Add(new FlagItem(JK475BeginNo, JK475IndexTitle));
                string PA0914IndexTitle = "学历以及专业";
                int PA0914BeginNo = Getinfo.GetMatchIndex(PA0914IndexTitle, getTxt);
                // '学历以及专业' contains '专业' four characters in. The degree scan that starts from this
                // label ignores entries labelled '专业', so such a hit inside the label cannot end
                // the slice before the label does.
                alArrayList.Add(new FlagItem(PA0914BeginNo, PA0914IndexTitle));
                //---------------证件表------------------
                string PA0120IndexTitle2 = "E-mail";
                int PA0120BeginNo2 = Getinfo.GetMatchIndex(PA0120IndexTitle2, getTxt);
                // 'E-mail' is only a boundary. The address itself comes from Getinfo.getEmail, and
                // the case-insensitive 'Email' search below covers another spelling.
                alArrayList.Add(new FlagItem(PA0120BeginNo2, PA0120IndexTitle2));
                string PA0122IndexTitle2 = "原籍";
                int PA0122BeginNo2 = Getinfo.GetMatchIndex(PA0122IndexTitle2, getTxt);
                // '原籍' is the third hukou source and is read only when both '户口所在地' and '户口' are
                // missing.
                alArrayList.Add(new FlagItem(PA0122BeginNo2, PA0122IndexTitle2));
                string PA0124IndexTitle2 = "政治面貌";
                int PA0124BeginNo2 = Getinfo.GetMatchIndex(PA0124IndexTitle2, getTxt);
                alArrayList.Add(new FlagItem(PA0124BeginNo2, PA0124IndexTitle2));
                string PA0138IndexTitle2 = "民族：";
                int PA0138BeginNo2 = Getinfo.GetMatchIndex(PA0138IndexTitle2, getTxt);
                alArrayList.Add(new FlagItem(PA0138BeginNo2, PA0138IndexTitle2));
                string JK492IndexTitle = "毕业院校";
                int JK492BeginNo = Getinfo.GetMatchIndex(JK492IndexTitle, getTxt);
                // '毕业院校' is only a boundary; it keeps school names out of the slices that would
                // otherwise run into them.
                alArrayList.Add(new FlagItem(JK492BeginNo, JK492IndexTitle));
                string JK485IndexTitle = "自我评价";
                int JK485BeginNo = Getinfo.GetMatchIndex(JK485IndexTitle, getTxt);
                // '自我评价' also gates the work-years fallback from '工作经验': that slice is taken only
                // when this heading comes after the last '工作经验'.
                alArrayList.Add(new FlagItem(JK485BeginNo, JK485IndexTitle));
                ///教育经历
                string PA0110IndexTitle2 = "教育经历";
                int PA0110BeginNo2 = Getinfo.GetMatchIndex(PA0110IndexTitle2, getTxt);
                // '教育经历' is the first of three headings the education section tries, ahead of
                // '教育背景' and '教育培训'. eduText uses the same two headings in the opposite order.
                alArrayList.Add(new FlagItem(PA0110BeginNo2, PA0110IndexTitle2));
                string JK501IndexTitle2 = "教育背景";
                int JK501BeginNo2 = Getinfo.GetMatchIndex(JK501IndexTitle2, getTxt);
                alArrayList.Add(new FlagItem(JK501BeginNo2, JK501IndexTitle2));
                ///项目经验
                string JK490IndexTitle = "项目经验";
                // The project heading is tried as '项目经验', then '项目经历：', then '项目经历'. The title
                // that matched is kept because the project slice subtracts its length. With the
                // five-character '项目经历：', that slice begins one character into the heading, at
                // '目经历：', and the project section then deletes that text.
                int JK490BeginNo = Getinfo.GetMatchIndex(JK490IndexTitle, getTxt);
                if (JK490BeginNo < 0)
                {

                    JK490IndexTitle = "项目经历：";
                    JK490BeginNo = Getinfo.GetMatchIndex(JK490IndexTitle, getTxt);
                    if (JK490BeginNo < 0)
                    {
                        JK490IndexTitle = "项目经历";
                        JK490BeginNo = Getinfo.GetMatchIndex(JK490IndexTitle, getTxt);
                    }
                }
                alArrayList.Add(new FlagItem(JK490BeginNo, JK490IndexTitle));
                string PA0312IndexTitle = "语言能力";
                int PA0312BeginNo = Getinfo.GetMatchIndex(PA0312IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(PA0312BeginNo, PA0312IndexTitle));
                string PA0128IndexTitle2 = "手机";
                int PA0128BeginNo2 = Getinfo.GetMatchIndex(PA0128IndexTitle2, getTxt);
                alArrayList.Add(new FlagItem(PA0128BeginNo2, PA0128IndexTitle2));
                string JK5681IndexTitle = "Email";
                // The email label is found case-insensitively by searching a lowercased copy.
                // string.ToLower maps each char to exactly one char, so the index found in the
                // copy is also valid in getTxt.
                int JK5681BeginNo = getTxt.ToLower().IndexOf("email");
                alArrayList.Add(new FlagItem(JK5681BeginNo, JK5681IndexTitle));
                string JK5682IndexTitle = "IT技能";
                // '技能' is found with the same lowercased search, so 'it技能' or 'It技能' also match.
                // The stored title keeps the upper-case spelling, which has the same length.
                int JK5682BeginNo = getTxt.ToLower().IndexOf("it技能");
                alArrayList.Add(new FlagItem(JK5682BeginNo, JK5682IndexTitle));
                string PA0130IndexTitle2 = "电子邮件";
                int PA0130BeginNo2 = Getinfo.GetMatchIndex(PA0130IndexTitle2, getTxt);
                alArrayList.Add(new FlagItem(PA0130BeginNo2, PA0130IndexTitle2));
                string JK5692IndexTitle = "特长技能";
                // The skills label is tried as '特长技能' and then with the words reversed, as '技能特长'.
                int JK5692BeginNo = Getinfo.GetMatchIndex(JK5692IndexTitle, getTxt);
                if (JK5692BeginNo < 0)
                {
                    JK5692IndexTitle = "技能特长";
                    JK5692BeginNo = Getinfo.GetMatchIndex(JK5692IndexTitle, getTxt);
                }
                alArrayList.Add(new FlagItem(JK5692BeginNo, JK5692IndexTitle));
                string JK504IndexTitle = "籍贯";
                int JK504BeginNo = Getinfo.GetMatchIndex(JK504IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK504BeginNo, JK504IndexTitle));
                string JK509IndexTitle = "希望行业";
                int JK509BeginNo = Getinfo.GetMatchIndex(JK509IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK509BeginNo, JK509IndexTitle));
                string JK514IndexTitle = "目标地点";
                int JK514BeginNo = Getinfo.GetMatchIndex(JK514IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK514BeginNo, JK514IndexTitle));
                string JK519IndexTitle = "期望工资";
                int JK519BeginNo = Getinfo.GetMatchIndex(JK519IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK519BeginNo, JK519IndexTitle));
                string JK524IndexTitle = "目标职能";
                int JK524BeginNo = Getinfo.GetMatchIndex(JK524IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK524BeginNo, JK524IndexTitle));
                string JK534IndexTitle = "期望薪金";
                int JK534BeginNo = Getinfo.GetMatchIndex(JK534IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK534BeginNo, JK534IndexTitle));
                ///对语言的掌握情况
                string JK544IndexTitle = "英语水平";
                int JK544BeginNo = Getinfo.GetMatchIndex(JK544IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK544BeginNo, JK544IndexTitle));
                ///技术特长
                string JK552IndexTitle = "技术特长";
                int JK552BeginNo = Getinfo.GetMatchIndex(JK552IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK552BeginNo, JK552IndexTitle));
                ///工作经历
                string JK530IndexTitle = "工作经历";
                int JK530BeginNo = -1;
                // For the work-history heading, the code prefers the last '工作经历' before the first
                // date range. An earlier mention is passed over in favour of the heading that
                // directly precedes the dates. When there is no date range, or no such heading
                // before it, the first occurrence is used.
                if (workDateNo > 0)
                {
                    // Example: the first date range starts at 500 and '工作经历' occurs at 20 and at
                    // 480. Substring(0, 500).LastIndexOf returns 480, which becomes this entry.
                    JK530BeginNo = getTxt.Substring(0, workDateNo).LastIndexOf(JK530IndexTitle);
                }
                if (JK530BeginNo == -1)
                {
                    JK530BeginNo = Getinfo.GetMatchIndex(JK530IndexTitle, getTxt);
                }
                alArrayList.Add(new FlagItem(JK530BeginNo, JK530IndexTitle));
                string JK482IndexTitle = "出生地";
                int JK482BeginNo = Getinfo.GetMatchIndex(JK482IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK482BeginNo, JK482IndexTitle));
                string JK532IndexTitle = "宿舍电话";
                int JK532BeginNo = Getinfo.GetMatchIndex(JK532IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK532BeginNo, JK532IndexTitle));
                string JK536IndexTitle = "户口所在地";
                int JK536BeginNo = Getinfo.GetMatchIndex(JK536IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK536BeginNo, JK536IndexTitle));
                string JK540IndexTitle = "期望工作地区";
                int JK540BeginNo = Getinfo.GetMatchIndex(JK540IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK540BeginNo, JK540IndexTitle));
                string PA0136IndexTitle = "目前单位";
                int PA0136BeginNo = Getinfo.GetMatchIndex(PA0136IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(PA0136BeginNo, PA0136IndexTitle));
                string PA0102IndexTitle = "个人评价";     
                int PA0102BeginNo = Getinfo.GetMatchIndex(PA0102IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(PA0102BeginNo, PA0102IndexTitle));
                string JK790IndexTitle = "培训经历";
                int JK790BeginNo = Getinfo.GetMatchIndex(JK790IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK790BeginNo, JK790IndexTitle));
                string JK696IndexTitle = "项目经历";
                int JK696BeginNo = Getinfo.GetMatchIndex(JK696IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK696BeginNo, JK696IndexTitle));
                ///国籍
                string JK460IndexTitle = "国籍";
                int JK460BeginNo = Getinfo.GetMatchIndex(JK460IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK460BeginNo, JK460IndexTitle));
                string JK5651IndexTitle = "QQ";
                int JK5651BeginNo = Getinfo.GetMatchIndex(JK5651IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK5651BeginNo, JK5651IndexTitle));
                string JK400IndexTitle = "期望从事职业";
                // '期望从事职业' supplies the desired function only when '目标职能', '寻求职位' and '期望职位' are
                // all missing. In that case it replaces any value already taken from '目前从事岗位'.
                int JK400BeginNo = Getinfo.GetMatchIndex(JK400IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK400BeginNo, JK400IndexTitle));
                string JK0888IndexTitle = "教育培训";
                int JK0888BeginNo = Getinfo.GetMatchIndex(JK0888IndexTitle, getTxt);
                // '教育培训' is the third source of eduText, after '教育背景' and '教育经历'. The same wording
                // is recorded again further down for the education section.
                alArrayList.Add(new FlagItem(JK0888BeginNo, JK0888IndexTitle));
                string JK0992IndexTitle = "语言水平";
                int JK0992BeginNo = Getinfo.GetMatchIndex(JK0992IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK0992BeginNo, JK0992IndexTitle));
                ///对当前状况
                string JK0454IndexTitle = "目前状况";
                int JK0454BeginNo = Getinfo.GetMatchIndex(JK0454IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK0454BeginNo, JK0454IndexTitle));
                ///到岗时间
                string JK500IndexTitle3 = "到岗时间";
                int JK500BeginNo3 = Getinfo.GetMatchIndex(JK500IndexTitle3, getTxt);
                alArrayList.Add(new FlagItem(JK500BeginNo3, JK500IndexTitle3));
                ///婚姻状况
                string JK7032IndexTitle = "婚姻状况";
                int JK7032BeginNo = Getinfo.GetMatchIndex(JK7032IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK7032BeginNo, JK7032IndexTitle));
                ///期望年薪
                string JK0925IndexTitle = "期望年薪";
                int JK0925BeginNo = Getinfo.GetMatchIndex(JK0925IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK0925BeginNo, JK0925IndexTitle));
                string JK406IndexTitle = "家庭地址";
                // '家庭地址' is the second residence source and is used only when none of the
                // residence wordings was found.
                int JK406BeginNo = Getinfo.GetMatchIndex(JK406IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK406BeginNo, JK406IndexTitle));
                string JK211IndexTitle = "附加信息";
                int JK211BeginNo = Getinfo.GetMatchIndex(JK211IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK211BeginNo, JK211IndexTitle));
                ////期望从事行业
                string JK200IndexTitle = "期望从事行业";
                // '期望从事行业' gives the desired industry only when '希望行业' is absent. A later '期望行业'
                // slice can still replace it.
                int JK200BeginNo = Getinfo.GetMatchIndex(JK200IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK200BeginNo, JK200IndexTitle));
                string JK300IndexTitle = "期望月薪";
                // '期望月薪' is the third salary fallback, after '期望薪资' and '期望薪金', and it is read
                // only when '期望工资' is absent.
                int JK300BeginNo = Getinfo.GetMatchIndex(JK300IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK300BeginNo, JK300IndexTitle));
                string JK103IndexTitle = "性別";
                // '性別' is written with the traditional character, so text in that script still
                // gets a boundary here.
                int JK103BeginNo = Getinfo.GetMatchIndex(JK103IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK103BeginNo, JK103IndexTitle));
                string JK104IndexTitle = "身高";
                int JK104BeginNo = Getinfo.GetMatchIndex(JK104IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK104BeginNo, JK104IndexTitle));
                string JK111IndexTitle = "公司性质";
                int JK111BeginNo = Getinfo.GetMatchIndex(JK111IndexTitle, getTxt);
                // '公司性质' falls back to '期望单位性质：'. Either way the entry is only a boundary.
                if (JK111BeginNo < 0)
                {
                    JK111IndexTitle = "期望单位性质：";
                    JK111BeginNo = Getinfo.GetMatchIndex(JK111IndexTitle, getTxt);
                }
                alArrayList.Add(new FlagItem(JK111BeginNo, JK111IndexTitle));
                string JK112IndexTitle = "工作性质";
                int JK112BeginNo = Getinfo.GetMatchIndex(JK112IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK112BeginNo, JK112IndexTitle));
                string JK113IndexTitle = "期望薪水";
                int JK113BeginNo = Getinfo.GetMatchIndex(JK113IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK113BeginNo, JK113IndexTitle));
                string JK210IndexTitle = "身份证号";
                int JK210BeginNo = Getinfo.GetMatchIndex(JK210IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK210BeginNo, JK210IndexTitle));
                string JK220IndexTitle = "薪酬要求";
                int JK220BeginNo = Getinfo.GetMatchIndex(JK220IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK220BeginNo, JK220IndexTitle));
                string JK300IndexTitle2 = "目前从事工作情况";
                int JK300BeginNo2 = Getinfo.GetMatchIndex(JK300IndexTitle2, getTxt);
                alArrayList.Add(new FlagItem(JK300BeginNo2, JK300IndexTitle2));
                string JK350IndexTitle = "工作简历";
                // '工作简历' is the third source for workText, after the '工作经历' entry and the last
                // '工作经验'.
                int JK350BeginNo = Getinfo.GetMatchIndex(JK350IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK350BeginNo, JK350IndexTitle));
                string JK360IndexTitle = "个人技能及特长";
                int JK360BeginNo = Getinfo.GetMatchIndex(JK360IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK360BeginNo, JK360IndexTitle));
                string JK400IndexTitle2 = "学习简历";
                // '学习简历' is the last source for eduText; it is reached only when none of the three
                // education headings exists.
                int JK400BeginNo2 = Getinfo.GetMatchIndex(JK400IndexTitle2, getTxt);
                alArrayList.Add(new FlagItem(JK400BeginNo2, JK400IndexTitle2));
                string JK450IndexTitle = "外语及水平";
                int JK450BeginNo = Getinfo.GetMatchIndex(JK450IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK450BeginNo, JK450IndexTitle));
                string JK500IndexTitle4 = "目前从事岗位";
                // '目前从事岗位' supplies the desired function when '目标职能' and '寻求职位' are absent. '期望职位'
                // or '期望从事职业' can still override it.
                int JK500BeginNo4 = Getinfo.GetMatchIndex(JK500IndexTitle4, getTxt);
                alArrayList.Add(new FlagItem(JK500BeginNo4, JK500IndexTitle4));
                string JK508IndexTitle = "户籍所在地";
                // '户籍所在地' is the last label-based hukou source. When it also fails, the two
                // characters after '户口：' are tried.
                int JK508BeginNo = Getinfo.GetMatchIndex(JK508IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK508BeginNo, JK508IndexTitle));
                string JK509IndexTitle2 = "从事现岗位时间";
                int JK509BeginNo2 = Getinfo.GetMatchIndex(JK509IndexTitle2, getTxt);
                alArrayList.Add(new FlagItem(JK509BeginNo2, JK509IndexTitle2));
                string JK1058IndexTitle = "公司名称：";
                // '公司名称：' is the second source of the current company PF4, after '所在公司：'.
                int JK1058BeginNo = Getinfo.GetMatchIndex(JK1058IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK1058BeginNo, JK1058IndexTitle));
                string JK1057IndexTitle = "所任职位：";
                // '所任职位：' is the second text source for the current position PA0206, after
                // '目前岗位：'. Both are used only when the HTML helpers give nothing.
                int JK1057BeginNo = Getinfo.GetMatchIndex(JK1057IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK1057BeginNo, JK1057IndexTitle));
                string JK513IndexTitle2 = "目前薪金：";
                // '目前薪金：' supplies PnianxinJob when there is neither a '目前年薪' slice nor a helper
                // result.
                int JK513BeginNo2 = Getinfo.GetMatchIndex(JK513IndexTitle2, getTxt);
                alArrayList.Add(new FlagItem(JK513BeginNo2, JK513IndexTitle2));
                string JK514IndexTitle2 = "职业发展意向：";
                int JK514BeginNo2 = Getinfo.GetMatchIndex(JK514IndexTitle2, getTxt);
                alArrayList.Add(new FlagItem(JK514BeginNo2, JK514IndexTitle2));
                string JK515IndexTitle = "期望地点：";
                // '期望地点：' fills the desired location only when the earlier location sources left
                // it blank.
                int JK515BeginNo = Getinfo.GetMatchIndex(JK515IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK515BeginNo, JK515IndexTitle));
                string JK516IndexTitle = "期望月薪：";
                int JK516BeginNo = Getinfo.GetMatchIndex(JK516IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK516BeginNo, JK516IndexTitle));
                string JK520IndexTitle = "所在地：";
                // '所在地：' is also one of the residence wordings, but its own entry here matters at
                // the end. Its slice fills PjuzhuAdd only when every other residence source is
                // empty, and the result is cut to four characters when it is longer than five.
                int JK520BeginNo = Getinfo.GetMatchIndex(JK520IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK520BeginNo, JK520IndexTitle));
                string JK95341IndexTitle = "个人信息";
                // '个人信息' is recorded again, as JK95341. When there is no name label, the name
                // section uses it together with '工作年限' as a fixed frame around the name.
                int JK95341BeginNo = Getinfo.GetMatchIndex(JK95341IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK95341BeginNo, JK95341IndexTitle));
                string JK521IndexTitle = "所属行业";
                int JK521BeginNo = Getinfo.GetMatchIndex(JK521IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK521BeginNo, JK521IndexTitle));
                string JK528IndexTitle = "目前岗位：";
                // '目前岗位：' is the first text source for PA0206 after the HTML helpers.
                int JK528BeginNo = Getinfo.GetMatchIndex(JK528IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK528BeginNo, JK528IndexTitle));
                string JK531IndexTitle = "目前薪资：";
                // '目前薪资：' is the last source for PnianxinJob, and only its first two characters
                // are kept.
                int JK531BeginNo = Getinfo.GetMatchIndex(JK531IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK531BeginNo, JK531IndexTitle));
                string JK536IndexTitle2 = "公司：";
                // '公司：' occurs inside '所在公司：' and ']公司：', so its hit may point into one of them.
                // The company scans that start from those two labels ignore entries carrying this
                // label.
                int JK536BeginNo2 = Getinfo.GetMatchIndex(JK536IndexTitle2, getTxt);
                alArrayList.Add(new FlagItem(JK536BeginNo2, JK536IndexTitle2));
                string JK526IndexTitle = "职位：";
                int JK526BeginNo = 0;
                // '职位：' is searched first in the text from '公司：' onward, and the relative hit is
                // moved back into getTxt's coordinates. For example, '公司：' at 200 and '职位：' 15
                // characters into that slice give 215. The slice begins at '公司：' itself, so a
                // relative 0 cannot be '职位：'. When the label is not found after the company, or
                // '公司：' is absent, the whole text is searched instead.
                if (JK536BeginNo2 > 0 && JK536BeginNo2 < getTxt.Length)
                {
                    JK526BeginNo = Getinfo.GetMatchIndex(JK526IndexTitle, getTxt.Substring(JK536BeginNo2, getTxt.Length - JK536BeginNo2));
                    if (JK526BeginNo > 0) JK526BeginNo += JK536BeginNo2;
                    alArrayList.Add(new FlagItem(JK526BeginNo, JK526IndexTitle));
                }
                // Both branches may add an entry for '职位：', one of them negative. The negative
                // entry is ignored by every scan.
                if (JK526BeginNo <= 0)
                {
                    JK526BeginNo = Getinfo.GetMatchIndex(JK526IndexTitle, getTxt);
                    alArrayList.Add(new FlagItem(JK526BeginNo, JK526IndexTitle));
                }
                string JK537IndexTitle = "行业：";
                int JK537BeginNo = Getinfo.GetMatchIndex(JK537IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK537BeginNo, JK537IndexTitle));
                string JK538IndexTitle = "]公司：";
                // ']公司：' matches a company label preceded by a closing bracket; it is the third
                // source of PF4.
                int JK538BeginNo = Getinfo.GetMatchIndex(JK538IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK538BeginNo, JK538IndexTitle));
                string JK542IndexTitle = "所在公司：";
                // '所在公司：' falls back to '公司：'. In that case JK542IndexTitle equals the '公司：'
                // label, whose entries the company scan skips, so that scan ends only at some
                // other label.
                int JK542BeginNo = Getinfo.GetMatchIndex(JK542IndexTitle, getTxt);
                if (JK542BeginNo < 0)
                {
                    JK542IndexTitle = "公司：";
                    JK542BeginNo = Getinfo.GetMatchIndex(JK542IndexTitle, getTxt);
                }
                alArrayList.Add(new FlagItem(JK542BeginNo, JK542IndexTitle));
                string JK544IndexTitle2 = "工作描叙：";
                int JK544BeginNo2 = Getinfo.GetMatchIndex(JK544IndexTitle2, getTxt);
                alArrayList.Add(new FlagItem(JK544BeginNo2, JK544IndexTitle2));
                string JK545IndexTitle = "工作职位：";
                int JK545BeginNo = Getinfo.GetMatchIndex(JK545IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK545BeginNo, JK545IndexTitle));
                string JK547IndexTitle = "最近工作";
                int JK547BeginNo = Getinfo.GetMatchIndex(JK547IndexTitle, getTxt);
                // '最近工作' is also used to cut the position taken after '职位：' when it appears inside
                // that value.
                alArrayList.Add(new FlagItem(JK547BeginNo, JK547IndexTitle));
                string JK548IndexTitle = "推荐职位：";
                int JK548BeginNo = Getinfo.GetMatchIndex(JK548IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK548BeginNo, JK548IndexTitle));
                string JK552IndexTitle2 = "CurrentWorkingPlace:";
                int JK552BeginNo2 = Getinfo.GetMatchIndex(JK552IndexTitle2, getTxt);
                // 'CurrentWorkingPlace:' is the third residence source. It is read when no
                // residence wording and no '家庭地址' was found.
                alArrayList.Add(new FlagItem(JK552BeginNo2, JK552IndexTitle2));
                //DateofBirth
                string JK500DateofBirth = "DateofBirth：";
                int JK500DateofBirthForNo = Getinfo.GetMatchIndex(JK500DateofBirth, getTxt);
                // 'DateofBirth：' falls back to '生日：'. Whichever one matched is the first birth
                // source, ahead of the Chinese birth labels.
                if (JK500DateofBirthForNo < 0)
                {
                    JK500DateofBirth = "生日：";
                    JK500DateofBirthForNo = Getinfo.GetMatchIndex(JK500DateofBirth, getTxt);
                }
                alArrayList.Add(new FlagItem(JK500DateofBirthForNo, JK500DateofBirth));
                string JK0659IndexTitle = "中文名：";
                int JK0659BeginNo = Getinfo.GetMatchIndex(JK0659IndexTitle, getTxt);
                // '中文名：' is the second name source and is used when '姓名' is absent.
                alArrayList.Add(new FlagItem(JK0659BeginNo, JK0659IndexTitle));
                //////////////////////////////////////////新增字段
                //学校
                string JK0660IndexTitle = "学校：";
                int JK0660BeginNo = Getinfo.GetMatchIndex(JK0660IndexTitle, getTxt);
                // The labels from here to '个人评价' are extra boundaries. Only '教育培训' is read as a
                // value elsewhere, as the third education heading.
                alArrayList.Add(new FlagItem(JK0660BeginNo, JK0660IndexTitle));
                //汇报对象 
                string JK0661IndexTitle = "汇报对象";
                int JK0661BeginNo = Getinfo.GetMatchIndex(JK0661IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK0661BeginNo, JK0661IndexTitle));
                //教育培训 
                string JK0662IndexTitle = "教育培训";
                int JK0662BeginNo = Getinfo.GetMatchIndex(JK0662IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK0662BeginNo, JK0662IndexTitle));
                //其它技能 
                string JK0663IndexTitle = "其它技能";
                int JK0663BeginNo = Getinfo.GetMatchIndex(JK0663IndexTitle, getTxt);
                if (JK0663BeginNo < 0)
                {
                    JK0663IndexTitle = "其他：";
                    JK0663BeginNo = Getinfo.GetMatchIndex(JK0663IndexTitle, getTxt);
                }
                alArrayList.Add(new FlagItem(JK0663BeginNo, JK0663IndexTitle));
                //部门
                string JK0664IndexTitle = "部门：";
                int JK0664BeginNo = Getinfo.GetMatchIndex(JK0664IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK0664BeginNo, JK0664IndexTitle));
                //个人评价 
                string JK0665IndexTitle = "个人评价";
                int JK0665BeginNo = Getinfo.GetMatchIndex(JK0665IndexTitle, getTxt);
                alArrayList.Add(new FlagItem(JK0665BeginNo, JK0665IndexTitle));

                ///从ZP得到一些信息
                string nan = "男"; string nv = "女"; int nanNo = Getinfo.GetMatchIndex(nan, getTxt); int nvNo = Getinfo.GetMatchIndex(nv, getTxt);
                string js = "";
                if (nanNo > 0 && (nvNo <= 0 || nanNo < nvNo))
                {
                    js = nan;
                    PA0104BeginNo = nanNo - PA0104IndexTitle.Length;
                }
                else
                {
                    if (nvNo > 0)
                    {
                        js = nv;
                        PA0104BeginNo = nvNo - PA0104IndexTitle.Length;
                    }
                    else
                    {
                        // When neither character is found past index 0, the honorifics '先生' and
                        // then '小姐' decide. If none of them is found, js stays empty.
                        if (Getinfo.GetMatchIndex("先生", getTxt) > 0) js = "男";
                        else if (Getinfo.GetMatchIndex("小姐", getTxt) > 0) js = "女";
                    }
                }

                // r, m and g are scratch regex variables shared by all the sections below. Each
                // use overwrites them, and g is also overwritten inside the work loop, so no
                // section may rely on a value left by an earlier one.
                Regex r = null;
                Match m = null;
                GroupCollection g = null;
                // Pusernamejob is a local that shadows the member of the same name; it is copied
                // to this.Pusernamejob near the end. ph2 has two uses: inside the work loop it
                // holds the date label of the current entry, and from the personal-information
                // section on it holds the birth value.
                string Pusernamejob = "", ph2 = "";

                #region 工作经验开始
                // wkjy receives the text of the work-experience section. It is also the first
                // input to the current-company helper when no company label gives PF4.
                string wkjy = "";
                try
                {
                    // begini is the number of characters after ebginno to skip. The value 4 covers
                    // a four-character heading such as '工作经验', '工作经历' or '工作履历'. When the section
                    // start is found by a date followed by '至今', begini becomes 0 so that the date
                    // stays in the section.
                    int begini = 4;
                    // The section start is searched from the most specific form down. First comes
                    // '工作经验' directly followed by a four-digit year, then the same with one or two
                    // separators from '：★◆:' in between.
                    int ebginno = Getinfo.GetMatchIndex("工作经验[0-9]{4}", getTxt);
                    if (ebginno < 0)
                    {
                        ebginno = Getinfo.GetMatchIndex("工作经验[\\:：★◆]{1}[0-9]{4}", getTxt);
                    }
                    if (ebginno < 0)
                    {
                        ebginno = Getinfo.GetMatchIndex("工作经验[\\:：★◆]{1}[\\:：★◆]{1}[0-9]{4}", getTxt);
                    }
                    if (ebginno < 0)
                    {
                        // This LastIndexOf succeeds whenever '工作经验' occurs anywhere. The '工作经历',
                        // '工作履历' and date-based fallbacks below therefore run only for text that
                        // lacks that word.
                        ebginno = getTxt.LastIndexOf("工作经验");
                    }
                    if (ebginno < 0)
                    {
                        ebginno = Getinfo.GetMatchIndex("工作经历[0-9]{4}", getTxt);
                        // These fallbacks test for a value below 1, so a hit at index 0 is also
                        // replaced by the next pattern's result.
                        if (ebginno < 1)
                        {
                            ebginno = Getinfo.GetMatchIndex("工作经验WorkingExperience", getTxt);
                        }
                    }
                    if (ebginno < 0)
                    {
                        ebginno = Getinfo.GetMatchIndex("工作经历[：★◆\\:]{1}[0-9]{4}", getTxt);
                        if (ebginno < 1)
                        {
                            ebginno = Getinfo.GetMatchIndex("工作经历[：★◆\\:]{1}[：★◆\\:]{1}[0-9]{4}", getTxt);
                        }
                        if (ebginno < 1)
                        {
                            ebginno = Getinfo.GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                        }
                    }
                    if (ebginno < 0)
                    {
                        // '工作履历' may have an optional colon before its year.
                        ebginno = Getinfo.GetMatchIndex("工作履历[\\:：]{0,1}[0-9]{4}", getTxt);
                    }
                    if (ebginno < 0)
                    {
                        // As the last structured attempt, the first 'year.month-至今' or 'year-至今'
                        // run marks the start. The month digits are limited to 0–8 by the class
                        // '[0-8]'. When either form is found, begini drops to 0.
                        ebginno = Getinfo.GetMatchIndex("[0-9]{4}[\\.]{0,1}[0-8]{1,2}[\\-]{1,2}至今", getTxt);
                        if (ebginno < 0) ebginno = Getinfo.GetMatchIndex("[0-9]{4}[\\-]{1,2}至今", getTxt);
                        if (ebginno > 0) begini = 0;
                    }

                    if (ebginno < 0)
                    {

                        // Finally, '工作经历' or '工作经验' followed at some later point by any four
                        // digits is accepted. The index found is the position of the heading.
                        ebginno = Getinfo.GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                        if (ebginno < 1)
                        {
                            ebginno = Getinfo.GetMatchIndex("工作经验.+[0-9]{4}", getTxt);
                        }
                    }

                    // projectBegin, eduBegin, YuyanBegin and SkillBegin are candidate ends for the
                    // work section. Each is searched with its own fallback chain and may stay
                    // negative.
                    int projectBegin = Getinfo.GetMatchIndex("项目经验[0-9]{4}", getTxt);
                    if (projectBegin < 0)
                    {
                        projectBegin = Getinfo.GetMatchIndex("项目经验ProjectExperience", getTxt);


                        if (projectBegin < 0)
                        {
                            // In '项目经验.-.', each '.' stands for any single character. The pattern
                            // therefore accepts the heading followed by one character, a hyphen
                            // and one more character.
                            projectBegin = Getinfo.GetMatchIndex("项目经验.-.", getTxt);
                        }

                        if (projectBegin < 0)
                        {
                            projectBegin = Getinfo.GetMatchIndex("项目经验时间：[0-9]{4}", getTxt);
                        }
                        if (projectBegin < 0)
                        {
                            projectBegin = Getinfo.GetMatchIndex("项目经历：[0-9]{4}", getTxt);
                        }
                        if (projectBegin < 0)
                        {
                            projectBegin = Getinfo.GetMatchIndex("项目经验[：\\:]{1}", getTxt);
                        }

                        if (projectBegin < 0)
                        {
                            projectBegin = Getinfo.GetMatchIndex("项目经历[：\\:]{1}", getTxt);
                        }
                        if (projectBegin < 0)
                        {
                            projectBegin = Getinfo.GetMatchIndex("项目经历[0-9]{4}", getTxt);
                        }
                    }
                    // The education end marker is tried as '教育背景' with a year, then with a
                    // separator and a year, then followed by 'top', then as '教育经历' with or without
                    // a year.
                    int eduBegin = Getinfo.GetMatchIndex("教育背景[0-9]{4}", getTxt);
                    if (eduBegin < 0)
                    {
                        eduBegin = Getinfo.GetMatchIndex("教育背景[：★◆\\:]{1}[0-9]{4}", getTxt);
                    }
                    if (eduBegin < 0)
                    {
                        eduBegin = Getinfo.GetMatchIndex("教育背景top", getTxt);
                    }
                    if (eduBegin < 0)
                    {
                        eduBegin = Getinfo.GetMatchIndex("教育经历[0-9]{4}", getTxt);
                        if (eduBegin < 0)
                        {
                            // Bare '教育经历' is accepted here. The year-prefixed '教育经历：', '教育及培训' and
                            // '教育培训' forms below therefore apply only when the text has no '教育经历'
                            // at all.
                            eduBegin = Getinfo.GetMatchIndex("教育经历", getTxt);
                        }
                    }
                    if (eduBegin < 0)
                    {
                        eduBegin = Getinfo.GetMatchIndex("教育经历：[0-9]{4}", getTxt);
                        if (eduBegin < 0)
                        {
                            eduBegin = Getinfo.GetMatchIndex("教育及培训[0-9]{4}", getTxt);
                        }
                        if (eduBegin < 0)
                        {
                            eduBegin = Getinfo.GetMatchIndex("教育培训[：★◆:]{1}[0-9]{4}", getTxt);
                        }
                    }
                    if (eduBegin < 0)
                    {
                        eduBegin = Getinfo.GetMatchIndex("教育背景", getTxt);
                    }
                    // YuyanBegin is '语言能力', or '语言及方言' as a fallback. SkillBegin prefers '自我评价',
                    // then '其它技能', then '技能证书' with an optional mark, then '职业概况/求职意向'.
                    int YuyanBegin = Getinfo.GetMatchIndex("语言能力", getTxt);
                    if (YuyanBegin < 0)
                    {
                        YuyanBegin = Getinfo.GetMatchIndex("语言及方言", getTxt);
                    }
                    int SkillBegin = Getinfo.GetMatchIndex("自我评价", getTxt);
                    if (SkillBegin < 0)
                    {
                        SkillBegin = Getinfo.GetMatchIndex("其它技能", getTxt);
                    }
                    if (SkillBegin < 0)
                    {
                        SkillBegin = Getinfo.GetMatchIndex("技能证书[：★◆:]{0,1}", getTxt);
                    }
                    if (SkillBegin < 0)
                    {
                        SkillBegin = Getinfo.GetMatchIndex("职业概况\\/求职意向", getTxt);
                    }
                    // The end of wkjy is chosen by priority, not by nearness. The order is: the
                    // project heading if it lies more than four characters after the start, else
                    // the education heading, else the language heading, else the skills heading,
                    // else the end of the text. Example: ebginno 500, projectBegin 1200 and begini
                    // 4 give Substring(504, 696), even if an education heading sits at 900.
                    if (ebginno > 0 && projectBegin > 0 && projectBegin - ebginno - 4 > 0)
                    {
                        wkjy = getTxt.Substring(ebginno + begini, projectBegin - ebginno - begini);
                    }
                    else
                    {
                        if (ebginno > 0 && eduBegin > 0 && eduBegin - ebginno - 4 > 0)
                        {
                            wkjy = getTxt.Substring(ebginno + begini, eduBegin - ebginno - begini);

                        }
                        else
                        {
                            // The language and skill branches require their marker after ebginno.
                            // The 'more than four characters after' test already implies this.
                            if (ebginno > 0 && YuyanBegin > 0 & YuyanBegin > ebginno && YuyanBegin - ebginno - 4 > 0)
                            {
                                wkjy = getTxt.Substring(ebginno + begini, YuyanBegin - ebginno - begini);

                            }
                            else
                            {
                                if (ebginno > 0 && SkillBegin > 0 & SkillBegin > ebginno && SkillBegin - ebginno - 4 > 0)
                                {
                                    wkjy = getTxt.Substring(ebginno + begini, SkillBegin - ebginno - begini);
                                }
                                else
                                {
                                    // When there is no usable end marker, the rest of the text is
                                    // taken, provided more than ten characters follow ebginno.
                                    if (ebginno > 0 && getTxt.Length > ebginno + 10)
                                    {
                                        wkjy = getTxt.Substring(ebginno + begini, getTxt.Length - ebginno - begini);
                                    }
                                }
                            }
                        }
                    }
                    // tempStr is consumed one entry at a time: each pass cuts one entry off its
                    // front into work1data. alWork is recreated here, so entries from an earlier
                    // call are dropped.
                    string tempStr = wkjy;
                    alWork = new System.Collections.ArrayList();
                    int mIndex = 0;
                    // The loop needs a positive ebginno. When no work section is found, or the
                    // section is at index 0, alWork stays empty.
                    while (ebginno > 0 && tempStr.Length > 0)
                    {
                        try
                        {
                            mIndex += 1;
                            // mIndex counts every pass, including passes ended by continue. At
                            // most 20 passes run, and a resume with more chunks keeps only what
                            // those passes produced.
                            if (mIndex > 20) break;

                            if (tempStr.Trim() != "")
                            {
                                // After trimming, one leading '：', ':', '★', '◆', 'u' or 'ü' is
                                // dropped, followed by a leading 'top'. Only one such character is
                                // removed per pass.
                                tempStr = tempStr.Trim();
                                if (tempStr.Trim().IndexOf("：") == 0 || tempStr.Trim().IndexOf(":") == 0 || tempStr.Trim().IndexOf("★") == 0 || tempStr.Trim().IndexOf("◆") == 0 || tempStr.Trim().IndexOf("u") == 0 || tempStr.Trim().IndexOf("ü") == 0) tempStr = tempStr.Substring(1, tempStr.Length - 1);
                                if (tempStr.IndexOf("top") == 0) tempStr = tempStr.Substring(3, tempStr.Length - 3);
                            }

                            string zp = "";
                            // alWorkDateAndTitle is the entry-local counterpart of alArrayList. It
                            // holds the positions of the date range and of the labels inside
                            // work1data, which serve as boundaries when the company, title and
                            // other parts are sliced.
                            System.Collections.ArrayList alWorkDateAndTitle = new ArrayList();
                            TWork twork = new TWork(); Regex r1 = null; Match m1 = null; GroupCollection g1 = null;

                            string time1 = "";
                            int getno1 = -1;
                            string wenjiantime1 = @"[0-9]{4}年[0-9]{1,2}月\-\-";
                            // The date that begins the next entry is searched in tempStr without
                            // its first character, so the date at the very front of the current
                            // entry is not found whole. A hit at getno1 therefore sits at getno1 +
                            // 1 in tempStr. The patterns are tried in list order, and the first
                            // pattern that occurs anywhere wins, even when a different form
                            // appears earlier in the text.
                            getno1 = Getinfo.GetMatchIndex(wenjiantime1, tempStr.Substring(1, tempStr.Length - 1), ref time1);
                            if (getno1 < 0)
                            {
                                // After the parenthesised '(yyyy.m)' search, wenjiantime1 is set
                                // to the 'yyyy.m-' pattern whether or not the search matched. When
                                // getno1 came from the parenthesised form, that is the pattern the
                                // date test on work1data uses.
                                wenjiantime1 = @"\([0-9]{4}\.[0-9]{1,2}\)";
                                getno1 = Getinfo.GetMatchIndex(wenjiantime1, tempStr.Substring(1, tempStr.Length - 1), ref time1);
                                wenjiantime1 = @"[0-9]{4}\.[0-9]{1,2}\-";

                            }
                            if (getno1 < 0)
                            {
                                wenjiantime1 = @"[0-9]{4}\.[0-9]{1,2}\-";
                                getno1 = Getinfo.GetMatchIndex(wenjiantime1, tempStr.Substring(1, tempStr.Length - 1), ref time1);
                            }
                            if (getno1 < 0)
                            {
                                // This full range form accepts '～', '-', '—', '–', '~', '.' or '/'
                                // between year and month, and also '至' between the two dates. Both
                                // '2008.3至2010.5' and '2008/03~2010/05' match.
                                wenjiantime1 = @"[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}[～\-—–~至]{1,2}[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}";
                                getno1 = Getinfo.GetMatchIndex(wenjiantime1, tempStr.Substring(1, tempStr.Length - 1), ref time1);
                            }
                            if (getno1 < 0)
                            {
                                wenjiantime1 = @"[0-9]{4}\/[0-9]{1,2}\-\-";
                                getno1 = Getinfo.GetMatchIndex(wenjiantime1, tempStr.Substring(1, tempStr.Length - 1), ref time1);
                            }
                            if (getno1 < 0)
                            {
                                wenjiantime1 = @"[0-9]{4}\/[0-9]{1,2}\-";
                                getno1 = Getinfo.GetMatchIndex(wenjiantime1, tempStr.Substring(1, tempStr.Length - 1), ref time1);
                            }
                            if (getno1 < 0)
                            {
                                wenjiantime1 = @"[0-9]{4}年[0-9]{1,2}月\-";
                                getno1 = Getinfo.GetMatchIndex(wenjiantime1, tempStr.Substring(1, tempStr.Length - 1), ref time1);
                            }
                            if (getno1 < 0)
                            {
                                wenjiantime1 = @"[0-9]{4}年[0-9]{1,2}月–";
                                getno1 = Getinfo.GetMatchIndex(wenjiantime1, tempStr.Substring(1, tempStr.Length - 1), ref time1);
                            }
                            if (getno1 < 0)
                            {
                                wenjiantime1 = @"[0-9]{4}年[0-9]{1,2}月[～\-—–~]{1,2}";
                                getno1 = Getinfo.GetMatchIndex(wenjiantime1, tempStr.Substring(1, tempStr.Length - 1), ref time1);
                            }
                            if (getno1 < 0)
                            {
                                wenjiantime1 = @"[0-9]{4}\.[0-9]{1,2}[～\-—–~至]{1,2}";
                                getno1 = Getinfo.GetMatchIndex(wenjiantime1, tempStr.Substring(1, tempStr.Length - 1), ref time1);
                            }
                            if (getno1 < 0)
                            {
                                wenjiantime1 = @"[0-9]{4}年[0-9]{1,2}月至";
                                getno1 = Getinfo.GetMatchIndex(wenjiantime1, tempStr.Substring(1, tempStr.Length - 1), ref time1);
                            }
                            if (getno1 < 0)
                            {
                                // 'yyyy年--' accepts two or three hyphens after a year that has no
                                // month.
                                wenjiantime1 = @"[0-9]{4}年[\-]{2,3}";
                                getno1 = Getinfo.GetMatchIndex(wenjiantime1, tempStr.Substring(1, tempStr.Length - 1), ref time1);
                            }
                            if (getno1 < 0)
                            {

                                wenjiantime1 = @"[0-9]{4}\.[0-9]{1,2}[～\-—–~]{1,2}";
                                getno1 = Getinfo.GetMatchIndex(wenjiantime1, tempStr.Substring(1, tempStr.Length - 1), ref time1);
                            }
                            if (getno1 < 0)
                            {
                                // The six-digit form reads 'yyyymm' on both sides, as in
                                // '200103-200405'.
                                wenjiantime1 = @"[0-9]{6}[－～\-—–~\.]{1,2}[0-9]{6}";
                                getno1 = Getinfo.GetMatchIndex(wenjiantime1, tempStr.Substring(1, tempStr.Length - 1), ref time1);
                            }
                            if (getno1 < 0)
                            {
                                // This form takes two years that begin with 2, as in '2003-2006',
                                // with no months.
                                wenjiantime1 = @"2[0-9]{3}[～\-—–~]{1,2}2[0-9]{3}";
                                getno1 = Getinfo.GetMatchIndex(wenjiantime1, tempStr.Substring(1, tempStr.Length - 1), ref time1);
                            }
                            if (getno1 < 0)
                            {
                                wenjiantime1 = @"[0-9]{4}[～\-—–~]{1,2}[0-9]{1,2}到";
                                getno1 = Getinfo.GetMatchIndex(wenjiantime1, tempStr.Substring(1, tempStr.Length - 1), ref time1);
                            }
                            string work1data = "";
                            string GSname1 = "";
                            if (getno1 > 0)
                            {
                                // work1data is the text before the next entry's date, getno1 + 1
                                // characters long. If it already contains a date of the form that
                                // was found, or GetBaseInfo.IsNum accepts its first two
                                // characters, it is treated as a complete entry and tempStr moves
                                // past it.
                                work1data = tempStr.Substring(0, getno1 + 1);
                                if (Getinfo.GetMatchIndex(wenjiantime1, work1data) >= 0 || GetBaseInfo.IsNum(work1data.Substring(0, 2)))
                                {
                                    tempStr = tempStr.Substring(getno1 + 1, tempStr.Length - getno1 - 1);
                                }
                                else
                                {
                                    // A short prefix with no date is treated as a heading when it
                                    // contains '按时间', starts with '一' or equals '时间：'. Every copy
                                    // of it is removed from tempStr and the pass restarts, which
                                    // still counts towards the cap of 20 passes.
                                    if (work1data.Trim() != "" && work1data.Length < 20)
                                    {
                                        if (work1data.IndexOf("按时间") >= 0 || work1data.IndexOf("一") == 0 || work1data == "时间：")
                                        {
                                            tempStr = tempStr.Replace(work1data, "");
                                            continue;
                                        }
                                    }
                                    // Otherwise the prefix with no date is taken as a company name
                                    // (GSname1). The entry's text is then extended into what
                                    // follows, up to a sentence mark before the next date.
                                    if (work1data.Trim() != "" && tempStr.Length > work1data.Length)
                                    {
                                        try
                                        {
                                            string tempStr11 = tempStr;
                                            tempStr11 = tempStr11.Substring(work1data.Length, tempStr11.Length - work1data.Length);
                                            if (tempStr11.Length > 10)
                                            {
                                                string tititile = "";

                                                // The next date, or '所属行业：' if that comes sooner, is
                                                // searched from the tenth character of the
                                                // remainder. titlength is relative to that point, so
                                                // the span kept is titlength + 10 characters.
                                                // titlength must be more than ten, meaning the next
                                                // marker lies more than twenty characters in.
                                                int titlength = Getinfo.GetMatchIndex(wenjiantime1, tempStr11.Substring(10, tempStr11.Length - 10), ref tititile);
                                                int tihyendustty = Getinfo.GetMatchIndex("所属行业：", tempStr11.Substring(10, tempStr11.Length - 10), ref tititile);
                                                if (tihyendustty > 0 && tihyendustty < titlength) titlength = tihyendustty;
                                                if (titlength > 0 && tititile.Trim() != "" && titlength > 10)
                                                {
                                                    tempStr11 = tempStr11.Substring(0, titlength + 10);
                                                    ArrayList arrNam011 = new ArrayList();
                                                    arrNam011.Add(".");
                                                    arrNam011.Add("。");
                                                    arrNam011.Add(";");
                                                    arrNam011.Add("；");
                                                    arrNam011.Add("：");
                                                    arrNam011.Add("、");
                                                    arrNam011.Add("!");
                                                    arrNam011.Add("！");
                                                    arrNam011.Add("/");
                                                    int tedn = 0;
                                                    foreach (string strs in arrNam011)
                                                    {
                                                        if (tempStr11.LastIndexOf(strs) > 0 && tempStr11.LastIndexOf(strs) > tedn)
                                                        {
                                                            if (strs == ".")
                                                            {
                                                                if (tempStr11.IndexOf("www.") < 0 && tempStr11.IndexOf(".com") < 0) tedn = tempStr11.LastIndexOf(strs);
                                                            }
                                                            else tedn = tempStr11.LastIndexOf(strs);
                                                        }
                                                    }
                                                    // The cut needs a mark past index 0 with at least
                                                    // one character after it. The entry is then the
                                                    // company prefix plus the span up to and including
                                                    // that mark, and String.Replace removes that whole
                                                    // text from tempStr wherever it occurs.
                                                    if (tedn != 9999999 && tedn > 0 && tempStr11.Length > tedn + 1)
                                                    {
                                                        GSname1 = work1data;
                                                        tempStr11 = work1data + tempStr11.Substring(0, tedn + 1);
                                                        work1data = tempStr11;
                                                        tempStr = tempStr.Replace(work1data, "");
                                                    }
                                                    else
                                                    {
                                                        // With no usable mark, the whole remaining text
                                                        // becomes this entry and tempStr is emptied, which
                                                        // ends the loop after this pass. The same happens
                                                        // below when the remainder has ten characters or
                                                        // fewer, or when cutting fails.
                                                        work1data = tempStr; tempStr = "";
                                                    }
                                                }
                                                else
                                                {
                                                    GSname1 = work1data;
                                                    work1data = tempStr; tempStr = "";
                                                }
                                            }
                                            else { work1data = tempStr; tempStr = ""; }
                                        }
                                        catch (Exception)
                                        {
                                            work1data = tempStr; tempStr = "";
                                        }

                                    }
                                    else { work1data = tempStr; tempStr = ""; }
                                }
                            }
                            else { work1data = tempStr; tempStr = ""; }
                            // WorkexpIndex is set to 1 only by the closed-range form whose year
                            // and month are separated by dash-like marks. It moves the split
                            // between the begin and end dates to the dash after the month.
                            int WorkexpIndex = 0;//title filter
                            // The open-ended forms that end in '至今' or '现在' are tried first. They
                            // are nested so that each one runs only when every form before it
                            // failed. The first match in work1data fixes the entry's start date
                            // and leaves the end as '至今'.
                            r1 = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今");
                            m1 = r1.Match(work1data);
                            g1 = m1.Groups;
                            if (g1[0].Value == "")
                            {
                                r1 = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今");
                                m1 = r1.Match(work1data);
                                g1 = m1.Groups;
                                if (g1[0].Value == "")
                                {
                                    r1 = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今");
                                    m1 = r1.Match(work1data);
                                    g1 = m1.Groups;
                                    if (g1[0].Value == "")
                                    {
                                        r1 = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-至今");
                                        m1 = r1.Match(work1data);
                                        g1 = m1.Groups;
                                        if (g1[0].Value == "")
                                        {
                                            // '[至今现在]{2}' is a character class, so any two of
                                            // those four characters match, for example '至今' or
                                            // '现在'.
                                            r1 = new Regex("[0-9]{4}\\.[0-9]{1,2}–[至今现在]{2}");
                                            m1 = r1.Match(work1data);
                                            g1 = m1.Groups;
                                            if (g1[0].Value == "")
                                            {
                                                r1 = new Regex("[0-9]{4}年[0-9]{1,2}月\\-[至今现在]{2}");
                                                m1 = r1.Match(work1data);
                                                g1 = m1.Groups;
                                                if (g1[0].Value == "")
                                                {
                                                    r1 = new Regex("[0-9]{4}年[0-9]{1,2}月–[至今现在]{2}");
                                                    m1 = r1.Match(work1data);
                                                    g1 = m1.Groups;
                                                    if (g1[0].Value == "")
                                                    {
                                                        r1 = new Regex("[0-9]{4}\\.[0-9]{1,2}—至今");
                                                        m1 = r1.Match(work1data);
                                                        g1 = m1.Groups;
                                                        if (g1[0].Value == "")
                                                        {
                                                            r1 = new Regex("[0-9]{4}年[0-9]{1,2}月–至今");
                                                            m1 = r1.Match(work1data);
                                                            g1 = m1.Groups;
                                                            if (g1[0].Value == "")
                                                            {
                                                                r1 = new Regex("[0-9]{4}年[0-9]{1,2}月—至今");
                                                                m1 = r1.Match(work1data);
                                                                g1 = m1.Groups;
                                                                if (g1[0].Value == "")
                                                                {
                                                                    r1 = new Regex("[0-9]{4}年[0-9]{1,2}月——至今");
                                                                    m1 = r1.Match(work1data);
                                                                    g1 = m1.Groups;
                                                                    if (g1[0].Value == "")
                                                                    {
                                                                        r1 = new Regex("[0-9]{4}年[0-9]{1,2}月至今");
                                                                        m1 = r1.Match(work1data);
                                                                        g1 = m1.Groups;
                                                                        if (g1[0].Value == "")
                                                                        {
                                                                            r1 = new Regex("[0-9]{4}年[\\-]{2,3}至今");
                                                                            m1 = r1.Match(work1data);
                                                                            g1 = m1.Groups;
                                                                            if (g1[0].Value == "")
                                                                            {
                                                                                r1 = new Regex("[0-9]{4}[\\-]{1,2}至今");
                                                                                m1 = r1.Match(work1data);
                                                                                g1 = m1.Groups;
                                                                                if (g1[0].Value == "")
                                                                                {
                                                                                    r1 = new Regex("[0-9]{4}\\.[0-9]{1,2}~至今");
                                                                                    m1 = r1.Match(work1data);
                                                                                    g1 = m1.Groups;
                                                                                    if (g1[0].Value == "")
                                                                                    {
                                                                                        r1 = new Regex("[0-9]{4}\\.[0-9]{1,2}~现在");
                                                                                        m1 = r1.Match(work1data);
                                                                                        g1 = m1.Groups;
                                                                                        if (g1[0].Value == "")
                                                                                        {
                                                                                            r1 = new Regex("[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}至今");
                                                                                            m1 = r1.Match(work1data);
                                                                                            g1 = m1.Groups;
                                                                                            if (g1[0].Value == "")
                                                                                            {
                                                                                                r1 = new Regex("[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}至今");
                                                                                                m1 = r1.Match(work1data);
                                                                                                g1 = m1.Groups;
                                                                                                if (g1[0].Value == "")
                                                                                                {
                                                                                                    r1 = new Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}至今");
                                                                                                    m1 = r1.Match(work1data);
                                                                                                    g1 = m1.Groups;
                                                                                                    if (g1[0].Value == "")
                                                                                                    {
                                                                                                        r1 = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今");
                                                                                                        m1 = r1.Match(work1data);
                                                                                                        g1 = m1.Groups;
                                                                                                        if (g1[0].Value == "")
                                                                                                        {
                                                                                                            r1 = new Regex("[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今");
                                                                                                            m1 = r1.Match(work1data);
                                                                                                            g1 = m1.Groups;
                                                                                                            if (g1[0].Value == "")
                                                                                                            {
                                                                                                                r1 = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}至今");
                                                                                                                m1 = r1.Match(work1data);
                                                                                                                g1 = m1.Groups;
                                                                                                                if (g1[0].Value == "")
                                                                                                                {
                                                                                                                    // The last open form is a lone parenthesised
                                                                                                                    // 'yyyy.mm'. A match here is read as a start date
                                                                                                                    // with the end '至今'.
                                                                                                                    r1 = new Regex("\\([0-9]{4}\\.[0-9]{2}\\)");
                                                                                                                    m1 = r1.Match(work1data);
                                                                                                                    g1 = m1.Groups;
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
                                }
                            }
                            // ph2 and ph2getno1 describe the entry's date range for the slices
                            // below. ph2getno1 starts at 0, not -1, so when no date is found, the
                            // slices measured from the date start at the beginning of work1data
                            // and skip nothing.
                            ph2 = "";
                            int ph2getno1 = 0;
                            if (g1[0].Value == "")
                            {
                                // Closed ranges are tried only when no open-ended form matched.
                                // They are again tried in list order, and the first match wins:
                                // '年月--年月', 'y.m-y.m', the slash forms, '年月-年月', and so on down to
                                // '2003-2006'.
                                r1 = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月");
                                m1 = r1.Match(work1data);
                                g1 = m1.Groups;
                                if (g1[0].Value == "")
                                {
                                    r1 = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-[0-9]{4}\\.[0-9]{1,2}");
                                    m1 = r1.Match(work1data);
                                    g1 = m1.Groups;
                                }
                                if (g1[0].Value == "")
                                {
                                    r1 = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-[0-9]{4}\\/[0-9]{1,2}");
                                    m1 = r1.Match(work1data);
                                    g1 = m1.Groups;
                                }
                                if (g1[0].Value == "")
                                {
                                    r1 = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-[0-9]{4}\\/[0-9]{1,2}");
                                    m1 = r1.Match(work1data);
                                    g1 = m1.Groups;
                                }
                                if (g1[0].Value == "")
                                {
                                    r1 = new Regex("[0-9]{4}年[0-9]{1,2}月\\-[0-9]{4}年[0-9]{1,2}月");
                                    m1 = r1.Match(work1data);
                                    g1 = m1.Groups;
                                }
                                if (g1[0].Value == "")
                                {
                                    r1 = new Regex("[0-9]{4}\\.[0-9]{1,2}—[0-9]{4}\\.[0-9]{1,2}");
                                    m1 = r1.Match(work1data);
                                    g1 = m1.Groups;
                                }
                                if (g1[0].Value == "")
                                {
                                    r1 = new Regex("[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月");
                                    m1 = r1.Match(work1data);
                                    g1 = m1.Groups;
                                }
                                if (g1[0].Value == "")
                                {
                                    r1 = new Regex("[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月");
                                    m1 = r1.Match(work1data);
                                    g1 = m1.Groups;
                                }
                                if (g1[0].Value == "")
                                {
                                    r1 = new Regex("[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月");
                                    m1 = r1.Match(work1data);
                                    g1 = m1.Groups;
                                }
                                if (g1[0].Value == "")
                                {
                                    r1 = new Regex("[0-9]{4}年[0-9]{1,2}月至[0-9]{4}年[0-9]{1,2}月");
                                    m1 = r1.Match(work1data);
                                    g1 = m1.Groups;
                                }
                                if (g1[0].Value == "")
                                {
                                    r1 = new Regex("[0-9]{4}年[\\-]{2,3}[0-9]{4}年");
                                    m1 = r1.Match(work1data);
                                    g1 = m1.Groups;
                                }
                                if (g1[0].Value == "")
                                {
                                    r1 = new Regex("[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}[0-9]{4}\\.[0-9]{1,2}");
                                    m1 = r1.Match(work1data);
                                    g1 = m1.Groups;
                                }
                                if (g1[0].Value == "")
                                {
                                    r1 = new Regex("[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}[0-9]{4}年[0-9]{1,2}月");
                                    m1 = r1.Match(work1data);
                                    g1 = m1.Groups;
                                }
                                if (g1[0].Value == "")
                                {
                                    r1 = new Regex("[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}");
                                    m1 = r1.Match(work1data);
                                    g1 = m1.Groups;
                                    // WorkexpIndex marks this dash-separated form, for example
                                    // '2008-3-2010-5'. Here the first '-' lies between year and
                                    // month rather than between the two dates.
                                    if (g1[0].Value != "") WorkexpIndex = 1;
                                }
                                if (g1[0].Value == "")
                                {
                                    r1 = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}");
                                    m1 = r1.Match(work1data);
                                    g1 = m1.Groups;
                                }
                                if (g1[0].Value == "")
                                {
                                    r1 = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}到[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}");
                                    m1 = r1.Match(work1data);
                                    g1 = m1.Groups;
                                }
                                if (g1[0].Value == "")
                                {
                                    r1 = new Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}");
                                    m1 = r1.Match(work1data);
                                    g1 = m1.Groups;
                                }
                                if (g1[0].Value == "")
                                {
                                    r1 = new Regex("2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}");
                                    m1 = r1.Match(work1data);
                                    g1 = m1.Groups;
                                }
                                if (g1[0].Value == "")
                                {
                                    r1 = new Regex("[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}至[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}");
                                    m1 = r1.Match(work1data);
                                    g1 = m1.Groups;
                                }

                                // When a closed range matched, getpos locates the separator
                                // between its two dates. It tries '--', '到', '-', the long dashes,
                                // the tildes and '－', and finally '至' when the range contains no
                                // '至今'.
                                if (g1[0].Value != "")
                                {

                                    int getpos = g1[0].Value.IndexOf("--");
                                    if (getpos < 0) getpos = g1[0].Value.IndexOf("到");
                                    if (getpos < 0)
                                    {
                                        getpos = g1[0].Value.IndexOf("-");
                                        // For the WorkexpIndex form, the first '-' is the
                                        // year-month dash. So the prefix 'year-sep-month-sep' is
                                        // matched instead, and getpos becomes its length minus
                                        // one. Example: '2008-3-2010-5' matches '2008-3-', which
                                        // has length 7, so getpos is 6.
                                        if (getpos > 0 && WorkexpIndex == 1)
                                        {
                                            string tempStr0 = g1[0].Value;
                                            r1 = new Regex("[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}[～\\-—–~]{1,2}");
                                            m1 = r1.Match(tempStr0);
                                            g = m1.Groups;
                                            if (g[0].Value != "") getpos = g[0].Value.Length - 1;
                                        }
                                    }
                                    if (getpos < 0) getpos = g1[0].Value.IndexOf("—");
                                    if (getpos < 0) getpos = g1[0].Value.IndexOf("–");
                                    if (getpos < 0) getpos = g1[0].Value.IndexOf("~");
                                    if (getpos < 0) getpos = g1[0].Value.IndexOf("～");
                                    if (getpos < 0) getpos = g1[0].Value.IndexOf("－");
                                    if (getpos < 0 && g1[0].Value.IndexOf("至今") < 0) getpos = g1[0].Value.IndexOf("至");



                                    // strBegin is the text before the separator and strEnd is the
                                    // rest. For '2008.03-2010.05', getpos is 7, strBegin is
                                    // '2008.03', and strEnd is '-2010.05', which the dash
                                    // stripping turns into '2010.05'.
                                    twork.strBegin = g1[0].Value.Substring(0, getpos);
                                    twork.strEnd = g1[0].Value.Substring(getpos, g1[0].Value.Length - getpos);
                                    // An end that starts with '到' only loses that character, so
                                    // hyphens inside it survive. Any other end has '--', '-', '—',
                                    // '–', '～' and '~' removed.
                                    if (twork.strEnd.Length > 2 && twork.strEnd.Substring(0, 1) == "到") twork.strEnd = twork.strEnd.Substring(1, twork.strEnd.Length - 1);
                                    else
                                        twork.strEnd = twork.strEnd.Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("～", "").Replace("~", "");
                                    if (WorkexpIndex == 1)
                                    {
                                        // For the WorkexpIndex form the end is rebuilt without
                                        // stripping, because stripping would also remove the
                                        // year-month dash. '-2010-5' becomes '2010-5', not
                                        // '20105'.
                                        twork.strEnd = g1[0].Value.Substring(getpos, g1[0].Value.Length - getpos);
                                        twork.strEnd = twork.strEnd.Substring(1, twork.strEnd.Length - 1);
                                    }
                                    // A remaining '至' is deleted unless the end reads '至今'. For
                                    // '2003年5月至2005年7月', the separator is the '至' at 7, strEnd
                                    // starts as '至2005年7月', and it ends up as '2005年7月'.
                                    if (twork.strEnd.Trim() != "" && twork.strEnd.IndexOf("至今") < 0)
                                        twork.strEnd = twork.strEnd.Replace("至", "");
                                    // ph2 is a prefix of a fixed 22-character literal, cut to the
                                    // length of the match, so only ph2.Length matters: it is how
                                    // far the company and title slices skip past the date. A range
                                    // longer than 22 characters makes Substring throw, and the
                                    // per-pass catch then leaves the loop.
                                    ph2 = "2011年04月--2011年04月----".Substring(0, g1[0].Value.Length);
                                    ph2getno1 = g1[0].Index;
                                    alWorkDateAndTitle.Add(new FlagItem(ph2getno1, ph2));
                                }
                            }
                            else
                            {
                                // In this branch an open-ended form matched. The begin date is the
                                // text before the first separator, tried in the order '--', '到',
                                // '-', '–', '—', '~', '～', '－', '至'. '2010.06-至今' gives '2010.06',
                                // and '2010年6月至今' gives '2010年6月'.
                                int getpos = g1[0].Value.IndexOf("--");
                                if (getpos < 0) getpos = g1[0].Value.IndexOf("到");
                                if (getpos < 0) getpos = g1[0].Value.IndexOf("-");
                                if (getpos < 0) getpos = g1[0].Value.IndexOf("–");
                                if (getpos < 0) getpos = g1[0].Value.IndexOf("—");
                                if (getpos < 0) getpos = g1[0].Value.IndexOf("~");
                                if (getpos < 0) getpos = g1[0].Value.IndexOf("～");
                                if (getpos < 0) getpos = g1[0].Value.IndexOf("－");
                                if (getpos < 0) getpos = g1[0].Value.IndexOf("至");
                                if (getpos > 0)
                                {
                                    twork.strBegin = g1[0].Value.Substring(0, getpos);
                                    twork.strEnd = "至今";
                                }
                                else
                                {
                                    // A match such as '(2010.05)' has no separator, so the
                                    // brackets are dropped and the inner date becomes the start.
                                    if (g1[0].Value.Trim().IndexOf("(") == 0 && g1[0].Value.Trim().IndexOf(")") > 0)
                                    {
                                        twork.strBegin = g1[0].Value.Trim().Replace("(", "").Replace(")", "");
                                        twork.strEnd = "至今";
                                    }
                                }
                                // As in the closed-range case, ph2 only provides the length of the
                                // match, here taken from a 17-character literal.
                                ph2 = "2011年04月--至今-----".Substring(0, g1[0].Value.Length);
                                ph2getno1 = g1[0].Index;
                                alWorkDateAndTitle.Add(new FlagItem(ph2getno1, ph2));
                            }
                            try
                            {
                                // zp keeps the matched date text, or stays empty. It is later
                                // stripped from a short company slice.
                                if (System.Convert.IsDBNull(g1[0].Value) == false && g1[0].Value != null) zp = g1[0].Value;
                            }
                            catch (Exception)
                            {
                            }
                            try
                            {
                                // If an earlier entry already has exactly this begin and end, this
                                // chunk is appended to it. That entry is removed, its detail gains
                                // this text with line breaks set around known field labels, it may
                                // be given a title, and it is re-added at the end of alWork. The
                                // current twork still goes through every step below.
                                if (twork.strBegin.Trim() != "" && twork.strEnd.Trim() != "")
                                {
                                    for (int rem = 0; rem < alWork.Count; rem++)
                                    {
                                        TWork twork11 = (TWork)alWork[rem];
                                        if (twork11.strBegin == twork.strBegin && twork11.strEnd == twork.strEnd)
                                        {
                                            alWork.RemoveAt(rem);
                                            twork11.strDetail = twork11.strDetail + work1data.Replace("。", "。\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司介绍：", "公司介绍：\r\n").Replace("所属行业：", "所属行业：\r\n").Replace("公司性质：", "公司性质：\r\n").Replace("公司规模：", "公司规模：\r\n").Replace("职位类别：", "职位类别：\r\n").Replace("汇报对象：", "汇报对象：\r\n").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "职位月薪（税前）：\r\n").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "职责描述：\r\n").Replace("工作业绩及成果：", "工作业绩及成果：\r\n"); ;
                                            if (twork11.strTitle.Trim() == "" && twork11.strDetail.Trim() != "")
                                            {
                                                // A missing title is recovered from the first run of
                                                // letters or CJK characters followed by 'yyyy.m' in
                                                // the detail. The date and '未填写' are removed from
                                                // it, and GetWorkInfoTitleIndex's output replaces
                                                // the result when it is not blank.
                                                r1 = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[0-9]{4}\\.[0-9]{1,2}");
                                                m1 = r1.Match(twork11.strDetail.Trim());
                                                g1 = m1.Groups;
                                                if (g1[0].Value != "")
                                                {
                                                    twork11.strTitle = g1[0].Value;
                                                    r1 = new Regex("[0-9]{4}\\.[0-9]{1,2}");
                                                    m1 = r1.Match(twork11.strTitle.Trim());
                                                    g1 = m1.Groups;
                                                    if (g1[0].Value.Trim() != "")
                                                    {
                                                        twork11.strTitle = twork11.strTitle.Replace(g1[0].Value.Trim(), "").Replace("未填写", "");
                                                        if (twork11.strTitle.Trim() != "")
                                                        {
                                                            string titleoutput = "";
                                                            GetWorkInfoTitleIndex(twork11.strTitle, ref titleoutput);
                                                            if (titleoutput.Trim() != "") { twork11.strTitle = titleoutput; }
                                                        }
                                                    }
                                                }
                                            }
                                            alWork.Add(twork11);
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                            //for zhilian
                            string strwork = "公司介绍：";
                            // These entry-local labels are located with IndexOf in work1data and
                            // stored, with -1 when absent, as boundaries for the company, title
                            // and city slices below.
                            int nocompanyInfo = work1data.IndexOf(strwork);
                            alWorkDateAndTitle.Add(new FlagItem(nocompanyInfo, strwork));

                            string strwork1 = "所属行业：";
                            int nocompanySSHY = work1data.IndexOf(strwork1);
                            alWorkDateAndTitle.Add(new FlagItem(nocompanySSHY, strwork1));

                            string strwork2 = "公司性质：";
                            int nocompanyxingzhi = work1data.IndexOf(strwork2);
                            alWorkDateAndTitle.Add(new FlagItem(nocompanyxingzhi, strwork2));

                            string strwork3 = "公司规模：";
                            int nocompanyguimo = work1data.IndexOf(strwork3);
                            alWorkDateAndTitle.Add(new FlagItem(nocompanyguimo, strwork3));

                            string strwork4 = "职位类别：";
                            int noWorkType = work1data.IndexOf(strwork4);
                            alWorkDateAndTitle.Add(new FlagItem(noWorkType, strwork4));

                            string strwork5 = "汇报对象：";
                            int noHuibao = work1data.IndexOf(strwork5);
                            alWorkDateAndTitle.Add(new FlagItem(noHuibao, strwork5));

                            string strwork6 = "下属人数：";
                            int noXiashu = work1data.IndexOf(strwork6);
                            alWorkDateAndTitle.Add(new FlagItem(noXiashu, strwork6));

                            string strwork7 = "职位月薪（税前）：";
                            int noWorkShuiqianYuexin = work1data.IndexOf(strwork7);
                            alWorkDateAndTitle.Add(new FlagItem(noWorkShuiqianYuexin, strwork7));

                            string strwork8 = "工作地点：";
                            int noprojectWorkAdd = work1data.IndexOf(strwork8);
                            alWorkDateAndTitle.Add(new FlagItem(noprojectWorkAdd, strwork8));

                            string strwork9 = "职责描述：";
                            int noprojectZZMS = work1data.IndexOf(strwork9);
                            alWorkDateAndTitle.Add(new FlagItem(noprojectZZMS, strwork9));

                            string strwork10 = "工作业绩及成果：";
                            int noprojectGZYJCG = work1data.IndexOf(strwork10);
                            alWorkDateAndTitle.Add(new FlagItem(noprojectGZYJCG, strwork10));

                            string strwork1011 = "月薪：";
                            // '月薪：' falls back to the spelling with an ASCII colon, '月薪:'.
                            int nowprojectyuexin = work1data.IndexOf(strwork1011);
                            if (nowprojectyuexin < 0)
                            {
                                strwork1011 = "月薪:";
                                nowprojectyuexin = work1data.IndexOf(strwork1011);
                            }
                            alWorkDateAndTitle.Add(new FlagItem(nowprojectyuexin, strwork1011));

                            string strwork1020 = "企业性质：";
                            int nowprojectqyxingzhi = work1data.IndexOf(strwork1020);
                            if (nowprojectqyxingzhi < 0)
                            {
                                strwork1020 = "企业性质/规模：";
                                nowprojectqyxingzhi = work1data.IndexOf(strwork1020);
                            }
                            alWorkDateAndTitle.Add(new FlagItem(nowprojectqyxingzhi, strwork1020));
                            string strwork1024 = "工作描述：";
                            int nowprojectGZMS = work1data.IndexOf(strwork1024);
                            if (nowprojectGZMS < 0)
                            {
                                strwork1024 = "工作内容描述：";
                                nowprojectGZMS = work1data.IndexOf(strwork1024);
                            }
                            alWorkDateAndTitle.Add(new FlagItem(nowprojectGZMS, strwork1024));

                            string strwork1021 = "公司描述：";
                            int nowprojectgsms = work1data.IndexOf(strwork1021);//公司描述：
                            alWorkDateAndTitle.Add(new FlagItem(nowprojectgsms, strwork1021));

                            string strwork10211 = "公司行业：";
                            int nowprojectgsyhy = work1data.IndexOf(strwork10211);//公司行业：
                            alWorkDateAndTitle.Add(new FlagItem(nowprojectgsyhy, strwork10211));

                            string strwork1022 = "工作职责：";
                            int nowprojectgzzz = work1data.IndexOf(strwork1022);//工作职责：
                            if (nowprojectgzzz < 0)
                            {
                                // The duty label is tried as '工作职责：', then '工作职责和业绩：', then the
                                // bare '工作职责'. Whether any of these was found also decides whether
                                // '职责：' is recorded.
                                strwork1022 = "工作职责和业绩：";
                                nowprojectgzzz = work1data.IndexOf(strwork1022);
                                if (nowprojectgzzz < 0)
                                {
                                    strwork1022 = "工作职责";
                                    nowprojectgzzz = work1data.IndexOf(strwork1022);
                                }
                            }
                            alWorkDateAndTitle.Add(new FlagItem(nowprojectgzzz, strwork1022));

                            string strwork2031 = "职务：";
                            int nowprojectgzzw = work1data.IndexOf(strwork2031); //职务：
                            // '担任职务：' contains '职务：' two characters in. When it appears past index
                            // 0, the label and position switch to it; otherwise the title slice
                            // would start inside that longer label.
                            if (work1data.IndexOf("担任职务：") > 0)
                            {
                                strwork2031 = "担任职务：";
                                nowprojectgzzw = work1data.IndexOf(strwork2031);
                            }
                            alWorkDateAndTitle.Add(new FlagItem(nowprojectgzzw, strwork2031));

                            string strwork20311 = "职位：";
                            int nowprojectgzzw11 = work1data.IndexOf(strwork20311);
                            alWorkDateAndTitle.Add(new FlagItem(nowprojectgzzw11, strwork20311));
                            // '规模:' with an ASCII colon is recorded only when '公司规模：' is absent.
                            if (nocompanyguimo < 0)
                            {
                                string strwork202311 = "规模:";
                                int nowprojectgzzz1 = work1data.IndexOf(strwork202311);
                                alWorkDateAndTitle.Add(new FlagItem(nowprojectgzzz1, strwork202311));
                            }
                            string strwork2023 = "所在部门：";
                            int nowprojectgzbm = work1data.IndexOf(strwork2023);//所在部门：
                            if (nowprojectgzbm < 0)
                            {
                                strwork2023 = "所属部门：";
                                nowprojectgzbm = work1data.IndexOf(strwork2023);
                            }
                            // Department labels are tried as '所在部门：', '所属部门：', '部门：' and '部门:'.
                            // The first three are recorded only when found past index 0; the last
                            // is recorded either way.
                            if (nowprojectgzbm > 0)
                            {
                                alWorkDateAndTitle.Add(new FlagItem(nowprojectgzbm, strwork2023));
                            }
                            else
                            {
                                strwork2023 = "部门：";
                                nowprojectgzbm = work1data.IndexOf(strwork2023);
                                if (nowprojectgzbm > 0)
                                {
                                    alWorkDateAndTitle.Add(new FlagItem(nowprojectgzbm, strwork2023));
                                }
                                else
                                {
                                    strwork2023 = "部门:";
                                    nowprojectgzbm = work1data.IndexOf(strwork2023);
                                    alWorkDateAndTitle.Add(new FlagItem(nowprojectgzbm, strwork2023));
                                }
                            }

                            string strwork20231 = "简介：";
                            int nowprojectjianjie = work1data.IndexOf(strwork20231); //简 介：
                            alWorkDateAndTitle.Add(new FlagItem(nowprojectjianjie, strwork20231));
                            string strwork2025 = "主要职责：";
                            int nowprojectZYZZ = work1data.IndexOf(strwork2025);
                            alWorkDateAndTitle.Add(new FlagItem(nowprojectZYZZ, strwork2025));
                            string strwork2026 = "工作内容：";
                            int nowprojectgzNR = work1data.IndexOf(strwork2026);
                            alWorkDateAndTitle.Add(new FlagItem(nowprojectgzNR, strwork2026));
                            string strwork20264 = "工作职责及内容：";
                            int nowprojectgzzznr = work1data.IndexOf(strwork20264);
                            if (nowprojectgzzznr < 0)
                            {
                                strwork20264 = "工作职责及内容";
                                nowprojectgzzznr = work1data.IndexOf(strwork20264);
                                if (nowprojectgzzznr < 0)
                                {
                                    strwork20264 = "具体内容：";
                                    nowprojectgzzznr = work1data.IndexOf(strwork20264);
                                }
                            }
                            alWorkDateAndTitle.Add(new FlagItem(nowprojectgzzznr, strwork20264));
                            string strwork2027 = "历任：";
                            int nowprojectlirenNR = work1data.IndexOf(strwork2027);
                            alWorkDateAndTitle.Add(new FlagItem(nowprojectlirenNR, strwork2027));
                            string strwork20272 = "任职：";
                            int nowprojectrenzhiNR = work1data.IndexOf(strwork20272);
                            alWorkDateAndTitle.Add(new FlagItem(nowprojectrenzhiNR, strwork20272));
                            // '职责：', or the bare '职责', is recorded only when neither '主要职责：' nor a
                            // '工作职责' form was found. Those longer labels contain it, so a hit here
                            // would otherwise lie inside one of them.
                            if (nowprojectZYZZ < 0 && nowprojectgzzz < 0)
                            {
                                string strwork20273 = "职责：";
                                int nowprojectrzNR22 = work1data.IndexOf(strwork20273);
                                if (nowprojectrzNR22 < 0)
                                {
                                    strwork20273 = "职责";
                                    nowprojectrzNR22 = work1data.IndexOf(strwork20273);
                                }
                                alWorkDateAndTitle.Add(new FlagItem(nowprojectrzNR22, strwork20273));
                            }

                            string strwork202728 = "任职岗位：";
                            int nowprojectrzNR28 = work1data.IndexOf(strwork202728);
                            // The post label is tried as '任职岗位：', '岗位：', '职位名称：' and the bare
                            // '职能'. It is the third source for the title when none was found
                            // otherwise.
                            if (nowprojectrzNR28 < 0)
                            {
                                strwork202728 = "岗位：";
                                nowprojectrzNR28 = work1data.IndexOf(strwork202728);
                                if (nowprojectrzNR28 < 0)
                                {
                                    strwork202728 = "职位名称：";
                                    nowprojectrzNR28 = work1data.IndexOf(strwork202728);
                                    if (nowprojectrzNR28 < 0)
                                    {
                                        strwork202728 = "职能";
                                        nowprojectrzNR28 = work1data.IndexOf(strwork202728);
                                    }
                                }
                            }
                            alWorkDateAndTitle.Add(new FlagItem(nowprojectrzNR28, strwork202728));


                            string strwork202727 = "所在地区：";
                            int nowprojectrzNR27 = work1data.IndexOf(strwork202727);
                            if (nowprojectrzNR27 < 0)
                            {
                                strwork202727 = "负责区域：";
                                nowprojectrzNR27 = work1data.IndexOf(strwork202727);
                            }
                            alWorkDateAndTitle.Add(new FlagItem(nowprojectrzNR27, strwork202727));

                            string strwork202729 = "单位名称：";
                            int nowprojectgzdwmc = work1data.IndexOf(strwork202729);
                            alWorkDateAndTitle.Add(new FlagItem(nowprojectgzdwmc, strwork202729));
                            string strwork202726 = "主要产品：";
                            int nowprojectgzzycp = work1data.IndexOf(strwork202726);
                            alWorkDateAndTitle.Add(new FlagItem(nowprojectgzzycp, strwork202726));
                            string strwork202724 = "汇报上级：";
                            int nowprojecthbsj = work1data.IndexOf(strwork202724);
                            alWorkDateAndTitle.Add(new FlagItem(nowprojecthbsj, strwork202724));

                            string strwork202725 = "管理下级：";
                            int nowprojectglxj = work1data.IndexOf(strwork202725);
                            alWorkDateAndTitle.Add(new FlagItem(nowprojectglxj, strwork202725));

                            string strwork202722 = "直线上级：";
                            int nowprojectzxsj = work1data.IndexOf(strwork202722);
                            if (nowprojectzxsj < 0)
                            {
                                strwork202722 = "直接上级：";
                                nowprojectzxsj = work1data.IndexOf(strwork202722);
                            }
                            alWorkDateAndTitle.Add(new FlagItem(nowprojectzxsj, strwork202722));

                            // When there is a '单位名称：' label, the company is the text from its end
                            // to the nearest later entry-local label, so '单位名称：甲公司所属行业：…' gives
                            // '甲公司'. Without a later label, compart stays 1000000, the length test
                            // fails, and nothing is taken.
                            if (nowprojectgzdwmc >= 0)
                            {
                                int compart = 1000000; string comstr = "";
                                foreach (FlagItem f1 in alWorkDateAndTitle)
                                {
                                    if (f1.Index > nowprojectgzdwmc && f1.Index < compart)
                                    {
                                        compart = f1.Index;
                                        comstr = f1.Value;
                                    }
                                }
                                if (compart - nowprojectgzdwmc - strwork202729.Length < work1data.Length)
                                {
                                    twork.strCompany = work1data.Substring(nowprojectgzdwmc + strwork202729.Length, compart - nowprojectgzdwmc - strwork202729.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                }
                            }
                            else if (GSname1.Trim() != "" && GSname1.Length > 1)
                            {
                                // Otherwise the heading prefix kept during splitting is the
                                // company, minus a trailing '('.
                                if (GSname1.Substring(GSname1.Length - 1, 1) == "(") twork.strCompany = GSname1.Substring(0, GSname1.Length - 1);
                                else
                                    twork.strCompany = GSname1;
                            }
                            else if (ph2getno1 >= 0)
                            {
                                int compart = 1000000; string comstr = "";
                                foreach (FlagItem f1 in alWorkDateAndTitle)
                                {
                                    if (f1.Index > ph2getno1 && f1.Index < compart)
                                    {
                                        compart = f1.Index;
                                        comstr = f1.Value;
                                    }
                                }
                                if (compart - ph2getno1 - ph2.Length < work1data.Length)
                                {
                                    string tmpstr = work1data.Substring(ph2getno1 + ph2.Length, compart - ph2getno1 - ph2.Length).Replace("：", "").Replace(":", "").Replace("公司名称", "");
                                    // When that text is split by '|', the first part is the
                                    // company. For '甲公司|销售经理（3年）' the company is '甲公司'. The rest
                                    // is cut at its last '（' unless it holds one of the listed
                                    // city names in full-width brackets, and the text after any
                                    // further '|' becomes the title, here '销售经理'.
                                    int gsno = tmpstr.IndexOf("|");
                                    if (gsno > 0)
                                    {
                                        twork.strCompany = tmpstr.Substring(0, gsno);
                                        tmpstr = tmpstr.Substring(gsno + 1, tmpstr.Length - gsno - 1);
                                        gsno = tmpstr.LastIndexOf("（");
                                        if (gsno > 0 && tmpstr.IndexOf("（北京）") < 0 && tmpstr.IndexOf("（上海）") < 0 && tmpstr.IndexOf("（广州）") < 0 && tmpstr.IndexOf("（深圳）") < 0 && tmpstr.IndexOf("（杭州）") < 0 && tmpstr.IndexOf("（成都）") < 0 && tmpstr.IndexOf("（重庆）") < 0 && tmpstr.IndexOf("（南京）") < 0 && tmpstr.IndexOf("（苏州）") < 0 && tmpstr.IndexOf("（厦门）") < 0 && tmpstr.IndexOf("（大连）") < 0 && tmpstr.IndexOf("（武汉）") < 0)
                                        {
                                            tmpstr = tmpstr.Substring(0, gsno);
                                            gsno = tmpstr.IndexOf("|");
                                            if (gsno > 0)
                                            {
                                                twork.strTitle = tmpstr.Substring(gsno + 1, tmpstr.Length - gsno - 1);
                                            }
                                            else
                                                twork.strTitle = tmpstr;
                                        }
                                        else
                                        {
                                            if (tmpstr.IndexOf("|") > 0)
                                            {

                                                // When the rest still contains '|',
                                                // GetWorkInfoTitleIndex picks the title. If it gives
                                                // nothing, the text after '人|' is used with '民营公司',
                                                // '国有公司' and '外资公司' removed, provided '人|' is not
                                                // within the last three characters.
                                                GetWorkInfoTitleIndex(tmpstr, ref twork.strTitle);
                                                if (twork.strTitle.Trim() == "")
                                                {
                                                    int gszwno1 = tmpstr.IndexOf("人|");
                                                    if (gszwno1 > 0 && gszwno1 < tmpstr.Length - 3)
                                                    {
                                                        twork.strTitle = tmpstr.Substring(gszwno1 + 1, tmpstr.Length - gszwno1 - 1).Replace("民营公司", "").Replace("国有公司", "").Replace("外资公司", "");
                                                    }
                                                    else twork.strTitle = tmpstr;
                                                }
                                            }
                                            else
                                                twork.strTitle = tmpstr;
                                        }
                                    }
                                    else if (tmpstr.Length < 40 && zp.Trim() != "")
                                    {
                                        // A slice without '|' that is under 40 characters becomes
                                        // the company once the matched date text zp is removed
                                        // from it.
                                        twork.strCompany = tmpstr.Replace(zp, "");
                                    }
                                    if (twork.strCompany.Trim() != "" && twork.strTitle.Trim() == "")
                                    {
                                        // With a company but no title, salary wording supplies the
                                        // title. '销售经理8000元/月' gives '销售经理', '|销售经理|月薪：' gives
                                        // '销售经理', and '公司销售经理|月薪：' gives '销售经理|', whose '|' is
                                        // removed when the entry is assembled.
                                        r1 = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[0-9]+元\\/月");
                                        m1 = r1.Match(work1data);
                                        g1 = m1.Groups;
                                        if (g1[0].Value != "")
                                        {
                                            twork.strTitle = g1[0].Value;
                                            r1 = new Regex("[0-9]+元\\/月");
                                            m1 = r1.Match(work1data);
                                            g1 = m1.Groups;
                                            if (g1[0].Value != "") twork.strTitle = twork.strTitle.Replace(g1[0].Value, "").Replace("未填写", "");

                                        }
                                        else
                                        {
                                            r1 = new Regex("\\|[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：");
                                            m1 = r1.Match(work1data);
                                            g1 = m1.Groups;
                                            if (g1[0].Value != "")
                                            {
                                                twork.strTitle = g1[0].Value.Replace("|", "").Replace("月薪：", "");
                                            }
                                            else
                                            {
                                                r1 = new Regex("公司[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：");
                                                m1 = r1.Match(work1data);
                                                g1 = m1.Groups;
                                                if (g1[0].Value != "")
                                                {
                                                    twork.strTitle = g1[0].Value.Replace("公司", "").Replace("月薪：", "");
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                            // If there is still no title, the text after the date range up to the
                            // nearest label becomes the title, minus a leading ')'.
                            if (twork.strTitle.Trim() == "" && ph2getno1 >= 0)
                            {
                                int compart = 1000000; string comstr = "";
                                foreach (FlagItem f1 in alWorkDateAndTitle)
                                {
                                    if (f1.Index > ph2getno1 && f1.Index < compart)
                                    {
                                        compart = f1.Index;
                                        comstr = f1.Value;
                                    }
                                }
                                if (compart - ph2getno1 - ph2.Length < work1data.Length)
                                {
                                    string tmpstr = work1data.Substring(ph2getno1 + ph2.Length, compart - ph2getno1 - ph2.Length).Replace("：", "").Replace(":", "").Replace("公司名称", "");
                                    if (tmpstr.Length >= 2 && tmpstr.Substring(0, 1) == ")") twork.strTitle = tmpstr.Substring(1, tmpstr.Length - 1);
                                    else
                                        twork.strTitle = tmpstr;
                                }
                            }




                            // strCity receives the text between '公司性质：' and the next entry-local
                            // label, with colons and '|' removed.
                            if (nocompanyxingzhi >= 0)
                            {
                                int compart = 1000000; string comstr = "";
                                foreach (FlagItem f1 in alWorkDateAndTitle)
                                {
                                    if (f1.Index > nocompanyxingzhi && f1.Index < compart)
                                    {
                                        compart = f1.Index;
                                        comstr = f1.Value;
                                    }
                                }
                                if (compart - nocompanyxingzhi - strwork2.Length < work1data.Length)
                                {
                                    twork.strCity = work1data.Substring(nocompanyxingzhi + strwork2.Length, compart - nocompanyxingzhi - strwork2.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                }
                            }
                            if (twork.strCompany.Trim() != "")
                            {
                                // The detail is the text after the company name within work1data,
                                // with line breaks set before known field labels and after
                                // sentence marks. If a '）' appears within its first ten
                                // characters, as in '（3年）负责…', it is cut off together with
                                // everything before it.
                                int detai1 = work1data.IndexOf(twork.strCompany);
                                if (detai1 > 0)
                                {
                                    twork.strDetail = work1data.Substring(detai1 + twork.strCompany.Length, work1data.Length - detai1 - twork.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                    detai1 = twork.strDetail.IndexOf("）");
                                    if (detai1 > 0 && detai1 < 10) twork.strDetail = twork.strDetail.Substring(detai1 + 1, twork.strDetail.Length - detai1 - 1);
                                }
                                else if (detai1 == 0 && work1data.Length > twork.strCompany.Length + 3)
                                {
                                    // When work1data begins with the company, the detail starts at
                                    // '所属行业：' if that label lies past index 0 with more than six
                                    // characters after its start; otherwise it starts right after
                                    // the company name. A company that is not found in work1data
                                    // leaves the detail as it was.
                                    int detai1wenzi = work1data.IndexOf("所属行业：");
                                    if (detai1wenzi > 0 && detai1wenzi + 6 < work1data.Length)
                                    {
                                        twork.strDetail = work1data.Substring(detai1wenzi, work1data.Length - detai1wenzi).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：").Replace("所属部门：", "\r\n所属部门：").Replace("工作内容描述：", "\r\n工作内容描述：");
                                    }
                                    else
                                        twork.strDetail = work1data.Substring(twork.strCompany.Length, work1data.Length - twork.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：").Replace("所属部门：", "\r\n所属部门：").Replace("工作内容描述：", "\r\n工作内容描述：");
                                }
                            }
                            // Entries with a company or a title are assembled here. The rest go to
                            // the branch that guesses both from the raw text.
                            if (twork.strCompany.Trim() != "" || twork.strTitle.Trim() != "")
                            {
                                #region 组合
                                twork.strTitle = twork.strTitle.Trim().Replace("|", "");
                                twork.strCompany = GetBaseInfo.FormatCompanyName(twork.strCompany.Trim());
                                // The title text is removed from the company unless the two are
                                // equal, so a company string that ends with the job title is
                                // shortened to the company alone.
                                if (twork.strTitle.Trim() != "" && twork.strCompany.Trim() != twork.strTitle.Trim())
                                    twork.strCompany = twork.strCompany.Trim().Replace(twork.strTitle, "");
                                if (twork.strTitle.Trim() == "")
                                {
                                    try
                                    {
                                        // When there is no title yet, it is read after '职务：' (or
                                        // '担任职务：'), else after '职位：', else after the post label,
                                        // each time up to the next entry-local label. The tests
                                        // for a positive length keep a negative length away from
                                        // Substring.
                                        if (nowprojectgzzw >= 0)
                                        {
                                            int compart = 1000000; string comstr = "";
                                            foreach (FlagItem f1 in alWorkDateAndTitle)
                                            {
                                                if (f1.Index > nowprojectgzzw && f1.Index < compart && f1.Value != "任职")
                                                {
                                                    compart = f1.Index;
                                                    comstr = f1.Value;
                                                }
                                            }
                                            if (compart - nowprojectgzzw - strwork2031.Length < work1data.Length && compart - nowprojectgzzw - strwork2031.Length > 0)
                                            {
                                                twork.strTitle = work1data.Substring(nowprojectgzzw + strwork2031.Length, compart - nowprojectgzzw - strwork2031.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }
                                        }
                                        else if (nowprojectgzzw11 >= 0)
                                        {
                                            int compart = 1000000; string comstr = "";
                                            foreach (FlagItem f1 in alWorkDateAndTitle)
                                            {
                                                if (f1.Index > nowprojectgzzw11 && f1.Index < compart)
                                                {
                                                    compart = f1.Index;
                                                    comstr = f1.Value;
                                                }
                                            }
                                            if (compart - nowprojectgzzw11 - strwork20311.Length < work1data.Length && compart - nowprojectgzzw11 - strwork20311.Length > 0)
                                            {
                                                twork.strTitle = work1data.Substring(nowprojectgzzw11 + strwork20311.Length, compart - nowprojectgzzw11 - strwork20311.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }
                                        }

                                        else if (nowprojectrzNR28 >= 0)
                                        {
                                            int compart = 1000000; string comstr = "";
                                            foreach (FlagItem f1 in alWorkDateAndTitle)
                                            {
                                                if (f1.Index > nowprojectrzNR28 && f1.Index < compart)
                                                {
                                                    compart = f1.Index;
                                                    comstr = f1.Value;
                                                }
                                            }
                                            if (compart - nowprojectrzNR28 - strwork202728.Length < work1data.Length && compart - nowprojectrzNR28 - strwork202728.Length > 0)
                                            {
                                                twork.strTitle = work1data.Substring(nowprojectrzNR28 + strwork202728.Length, compart - nowprojectrzNR28 - strwork202728.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }
                                        }
                                        // A title longer than 30 characters is replaced by
                                        // GetWorkInfoTitleIndex's result, or cut to its first ten
                                        // characters when that result is blank.
                                        if (twork.strTitle.Trim() != "" && twork.strTitle.Length > 30)
                                        {
                                            string zp2 = "";
                                            GetWorkInfoTitleIndex(twork.strTitle, ref zp2);
                                            if (zp2.Trim() != "")
                                                twork.strTitle = zp2;
                                            else
                                                twork.strTitle = twork.strTitle.Substring(0, 10);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                try
                                {
                                    // A company that contains a duration such as '（2年' is cut
                                    // before it, and the text after its last '）' becomes the
                                    // title. '甲公司（2年）销售经理' gives the company '甲公司' and the title
                                    // '销售经理'. The same applies to '（N个月'.
                                    r1 = new Regex("（[0-9]+年");
                                    m1 = r1.Match(twork.strCompany);
                                    g1 = m1.Groups;
                                    if (g1[0].Value != "")
                                    {
                                        string strCompany = twork.strCompany.Substring(0, g1[0].Index);
                                        int getno = twork.strCompany.LastIndexOf("）");
                                        if (getno > 0 && twork.strCompany.Length - getno - 1 > 0)
                                            twork.strTitle = twork.strCompany.Substring(getno + 1, twork.strCompany.Length - getno - 1);
                                        twork.strCompany = strCompany;
                                    }
                                    else
                                    {
                                        r1 = new Regex("（[0-9]+个月");
                                        m1 = r1.Match(twork.strCompany);
                                        g1 = m1.Groups;
                                        if (g1[0].Value != "")
                                        {
                                            string strCompany = twork.strCompany.Substring(0, g1[0].Index);
                                            int getno = twork.strCompany.LastIndexOf("）");
                                            if (getno > 0 && twork.strCompany.Length - getno - 1 > 0)
                                                twork.strTitle = twork.strCompany.Substring(getno + 1, twork.strCompany.Length - getno - 1);
                                            twork.strCompany = strCompany;
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                                //格式化withou title
                                try
                                {
                                    // When TitleCityIndex reports a positive position in a title
                                    // that contains '年' or '月', the title and company are swapped.
                                    // The company takes the part of the old title from that
                                    // position on, cut at '['.
                                    if (twork.strTitle.Trim() != "" && TitleCityIndex(twork.strTitle) > 0)
                                    {
                                        if (twork.strTitle.IndexOf("年") > 0 || twork.strTitle.IndexOf("月") > 0)
                                        {
                                            // If such a title contains '部' and one of the listed
                                            // cities in full-width brackets, the cut is made at
                                            // the last '部门' or '部' instead. A leading '部' is then
                                            // dropped when more than three characters remain.
                                            if (twork.strTitle.IndexOf("部") > 0 && (twork.strTitle.IndexOf("（北京）") > 0 || twork.strTitle.IndexOf("（上海）") > 0 || twork.strTitle.IndexOf("（广州）") > 0 || twork.strTitle.IndexOf("（深圳）") > 0 || twork.strTitle.IndexOf("（成都）") > 0 || twork.strTitle.IndexOf("（重庆）") > 0 || twork.strTitle.IndexOf("（南京）") > 0 || twork.strTitle.IndexOf("（厦门）") > 0 || twork.strTitle.IndexOf("（杭州）") > 0 || twork.strTitle.IndexOf("（南京）") > 0 || twork.strTitle.IndexOf("（苏州）") > 0 || twork.strTitle.IndexOf("（无锡）") > 0 || twork.strTitle.IndexOf("（大连）") > 0))
                                            {
                                                String title1 = twork.strTitle; int strlength = twork.strTitle.LastIndexOf("部门");
                                                if (strlength < 0) strlength = twork.strTitle.LastIndexOf("部");
                                                title1 = title1.Substring(strlength, title1.Length - strlength);
                                                twork.strTitle = twork.strCompany;
                                                strlength = title1.IndexOf("[");
                                                if (strlength > 0) title1 = title1.Substring(0, strlength);
                                                if (title1.Length > 3 && title1.Substring(0, 1) == "部") title1 = title1.Substring(1, title1.Length - 1);
                                                twork.strCompany = title1;
                                            }
                                            else
                                            {
                                                String title1 = twork.strTitle; int strlength = TitleCityIndex(twork.strTitle);
                                                title1 = title1.Substring(strlength, title1.Length - strlength);
                                                twork.strTitle = twork.strCompany;
                                                strlength = title1.IndexOf("[");
                                                if (strlength > 0) title1 = title1.Substring(0, strlength);
                                                twork.strCompany = title1;
                                            }
                                        }
                                    }
                                    else if (twork.strTitle.Trim() == "" && TitleCityIndex(twork.strCompany) > 0)
                                    {
                                        int tc = TitleCityIndex(twork.strCompany);
                                        string cpname = "", cpnormame = "";
                                        cpname = twork.strCompany.Substring(0, tc);
                                        cpnormame = twork.strCompany.Replace(cpname, "");
                                        if (cpnormame.Length > cpname.Length && cpname.IndexOf("中国") < 0 && cpname.IndexOf("公司") < 0 && cpname.IndexOf("(") < 0 && cpname.IndexOf("（") < 0)
                                        {
                                            twork.strTitle = twork.strCompany.Substring(0, tc);
                                            twork.strCompany = twork.strCompany.Replace(twork.strTitle, "");
                                        }
                                    }
                                    if (twork.strCompany.Trim() != "" && twork.strTitle.Trim() == "")
                                    {
                                        // GetWorkInfoTitleIndex then looks for a title inside the
                                        // company text. If one is found, it is removed from the
                                        // company, keeping the part up to GetCompanyLastName's
                                        // position when that position lies strictly inside.
                                        // Otherwise the whole entry text is searched and any
                                        // result is removed from the company.
                                        GetWorkInfoTitleIndex(twork.strCompany, ref twork.strTitle);
                                        if (twork.strTitle.Trim() != "")
                                        {
                                            string lwAreaStr = "";
                                            int lwAreaEndNo = GetCompanyLastName(twork.strCompany, ref lwAreaStr);
                                            if (lwAreaEndNo > 0 && lwAreaEndNo < twork.strCompany.Length - 1)
                                                twork.strCompany = twork.strCompany.Substring(0, lwAreaEndNo) + lwAreaStr.Replace(twork.strTitle, "");
                                            else
                                                twork.strCompany = twork.strCompany.Replace(twork.strTitle, "");
                                            if (twork.strCompany.Trim() != "" && twork.strTitle.Trim() != "")
                                                twork.strCompany = twork.strCompany.Replace(twork.strTitle, "");
                                        }
                                        else
                                        {
                                            GetWorkInfoTitleIndex(work1data, ref twork.strTitle);
                                            if (twork.strTitle.Trim() != "")
                                            {
                                                twork.strCompany = twork.strCompany.Replace(twork.strTitle, "");
                                            }
                                        }
                                        if (twork.strTitle.Trim() == "")
                                        {
                                            int gsindex = twork.strCompany.IndexOf("有限公司");
                                            if (gsindex > 0 && twork.strCompany.Length > gsindex + 1)
                                            {
                                                string theStr = twork.strCompany.Substring(gsindex, twork.strCompany.Length - gsindex);
                                                if (theStr.IndexOf("中国") < 0 && theStr.IndexOf("公司") < 0)
                                                {
                                                    twork.strTitle = twork.strCompany.Substring(gsindex, twork.strCompany.Length - gsindex).Replace("有限公司", "");
                                                    if (twork.strTitle.Trim() != "")
                                                    {
                                                        twork.strCompany = twork.strCompany.Replace(twork.strTitle, "");
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                                catch (Exception)
                                {
                                }
                                if (twork.strTitle.Trim() != "")
                                {
                                    twork.strTitle = twork.strTitle.Replace("，", "").Replace(",", "");
                                }
                                if (twork.strCompany.Trim() != "")
                                {
                                    // Durations in ASCII brackets are stripped from the company,
                                    // such as '(2年3月)', '(6个月)', '(2年6个月)' and '[1年2个月]'. Commas
                                    // and '～' are removed afterwards.
                                    twork.strCompany = System.Text.RegularExpressions.Regex.Replace(twork.strCompany, @"\([0-9]{1,2}年[0-9]{0,1}月{0,1}\)", ""); twork.strCompany = System.Text.RegularExpressions.Regex.Replace(twork.strCompany, @"\([0-9]{1,2}个月{0,1}\)", ""); twork.strCompany = System.Text.RegularExpressions.Regex.Replace(twork.strCompany, @"\([0-9]{1,2}年[0-9]{1,2}个月\)", "");
                                    twork.strCompany = System.Text.RegularExpressions.Regex.Replace(twork.strCompany, @"\([0-9]{1,2}个月\)", "");
                                    twork.strCompany = System.Text.RegularExpressions.Regex.Replace(twork.strCompany, @"\[[0-9]{1,2}年[0-9]{1,2}个月\]", "");
                                    twork.strCompany = twork.strCompany.Replace("，", "").Replace(",", "").Replace("～", "");
                                }
                                if (twork.strDetail.Trim() != "")
                                {
                                    // The detail gets line breaks before duty headings and before
                                    // the markers '1)', '1、', '（1）', '1。' and '2、' to '5、'.
                                    // Doubled breaks are then collapsed twice.
                                    twork.strDetail = twork.strDetail.Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("工作内容：", "\r\n工作内容：").Replace("工作内容如下：", "\r\n工作内容如下：").Replace("1)", "\r\n1)").Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("工作业绩:", "\r\n工作业绩:").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    // Dotted numbering from '1.' to '16.' is broken onto separate
                                    // lines only when '1.', '2.' and '3.' all occur, so a lone
                                    // decimal figure is not split.
                                    if (twork.strDetail.IndexOf("1.") >= 0 && twork.strDetail.IndexOf("2.") > 0 && twork.strDetail.IndexOf("3.") > 0)
                                    {
                                        twork.strDetail = twork.strDetail.Replace("1.", "\r\n1.").Replace("2.", "\r\n2.").Replace("3.", "\r\n3.").Replace("4.", "\r\n4.").Replace("5.", "\r\n5.").Replace("6.", "\r\n6.").Replace("7.", "\r\n7.").Replace("8.", "\r\n8.").Replace("9.", "\r\n9.").Replace("10.", "\r\n10.").Replace("11.", "\r\n11.").Replace("12.", "\r\n12.").Replace("13.", "\r\n13.").Replace("14.", "\r\n14.").Replace("15.", "\r\n15.").Replace("16.", "\r\n16.").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                        // The previous pass splits two-digit numbers. '11.' first
                                        // becomes '1\r\n1.', which this line turns into '\r\n11.';
                                        // '12.' to '19.' are repaired the same way.
                                        twork.strDetail = twork.strDetail.Replace("1\r\n1.", "\r\n11.").Replace("1\r\n2.", "\r\n12.").Replace("1\r\n3.", "\r\n13.").Replace("1\r\n4.", "\r\n14.").Replace("1\r\n5.", "\r\n15.").Replace("1\r\n6.", "\r\n16.").Replace("1\r\n7.", "\r\n17.").Replace("1\r\n8.", "\r\n18.").Replace("1\r\n9.", "\r\n19.");
                                    }
                                    r1 = new Regex("[0-9]{4}\\.[0-9]{1,2}");
                                    m1 = r1.Match(twork.strDetail);
                                    g1 = m1.Groups; if (g1[0].Value == "")
                                    {
                                        twork.strDetail = twork.strDetail.Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");

                                    }
                                }
                                // If the last entry in alWork has the same begin and end, this
                                // entry is merged into it. A missing company or title is filled
                                // from this entry, this detail is appended, and the pass moves on
                                // without adding a new entry.
                                if (alWork.Count > 0 && twork.strBegin.Trim() != "" && twork.strEnd.Trim() != "")
                                {
                                    try
                                    {
                                        int lastint = alWork.Count - 1;
                                        TWork twork111 = (TWork)alWork[lastint];
                                        if (twork111.strBegin == twork.strBegin && twork111.strEnd == twork.strEnd)
                                        {
                                            if (twork111.strCompany == "" && twork.strCompany != "") (alWork[lastint] as TWork).strCompany = twork.strCompany;
                                            if (twork111.strTitle == "" && twork.strTitle != "") (alWork[lastint] as TWork).strTitle = twork.strTitle;
                                            if (twork.strDetail != "") (alWork[lastint] as TWork).strDetail = (alWork[lastint] as TWork).strDetail + twork.strDetail;
                                            continue;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                // A title longer than 50 characters is replaced by
                                // GetWorkInfoTitleIndex's result when that result is not empty.
                                if (twork.strTitle.Trim() != "" && twork.strTitle.Length > 50)
                                {
                                    string theTitle = "";
                                    GetWorkInfoTitleIndex(twork.strTitle, ref theTitle);
                                    if (theTitle != "") twork.strTitle = theTitle;
                                }
                                // Two company-name formatters are applied in turn to a non-blank
                                // company.
                                if (twork.strCompany.Trim() != "")
                                {
                                    twork.strCompany = FormatCompanyName(twork.strCompany.Trim());
                                    twork.strCompany = FormatCompanyNameForChinaHR(twork.strCompany);
                                }
                                if (twork.strTitle.Trim() != "")
                                {
                                    // Salary phrases such as '8000以下/月' or '5000至8000/月' are
                                    // removed from the title.
                                    twork.strTitle = System.Text.RegularExpressions.Regex.Replace(twork.strTitle, @"[0-9]{4,5}以下\/月", "");
                                    twork.strTitle = System.Text.RegularExpressions.Regex.Replace(twork.strTitle, @"[0-9]{4,5}至[0-9]{4,5}\/月", "");
                                }
                            
                                if (twork.strDetail.Trim() != "")
                                {
                                    twork.strDetail = FormatCompanyDetail(twork.strDetail);
                                }
                                if (twork.strCompany.Trim() != "")
                                {
                                    // A company that still contains '所属行业：' past index 0 is cut
                                    // before it.
                                    int sshyIndex = twork.strCompany.IndexOf("所属行业：");
                                    if (sshyIndex > 0) twork.strCompany = twork.strCompany.Substring(0, sshyIndex);
                                }
                                alWork.Add(twork);
                                #endregion
                            }
                            else
                            {
                                #region 没有公司和职位的情况
                                // For an entry with neither company nor title,
                                // GetWorkInfoTitleIndex is asked for a title and its position. The
                                // company is the text before that position, cut at the first '，',
                                // ',' or '搜索同事'. The dates, dash-like marks, colons, '现在', '从事'
                                // and every '在' are then removed from it.
                                if (twork.strCompany.Trim() == "" && twork.strTitle.Trim() == "" && twork.strDetail == "" && work1data.Trim() != "")
                                {
                                    try
                                    {
                                        string gzzw1 = "";
                                        int gzzwno1 = GetWorkInfoTitleIndex(work1data, ref gzzw1);
                                        if (gzzw1.Trim() != "" && gzzwno1 > 0)
                                        {
                                            twork.strTitle = gzzw1;
                                            twork.strCompany = work1data.Substring(0, gzzwno1);
                                            if (twork.strCompany.IndexOf("，") > 0)
                                            {
                                                int pos = twork.strCompany.IndexOf("，");
                                                twork.strCompany = twork.strCompany.Substring(0, pos).Replace("至今", "");
                                            }
                                            else if (twork.strCompany.IndexOf(",") > 0)
                                            {
                                                int pos = twork.strCompany.IndexOf(",");
                                                twork.strCompany = twork.strCompany.Substring(0, pos).Replace("至今", "");
                                            }
                                            else if (twork.strCompany.IndexOf("搜索同事") > 0)
                                            {
                                                int pos = twork.strCompany.IndexOf("搜索同事");
                                                twork.strCompany = twork.strCompany.Substring(0, pos).Replace("至今", "");
                                            }
                                            if (twork.strBegin.Trim() != "")
                                                twork.strCompany = twork.strCompany.Replace(twork.strBegin.Trim(), "");
                                            if (twork.strEnd.Trim() != "")
                                                twork.strCompany = twork.strCompany.Replace(twork.strEnd.Trim(), "");
                                            twork.strCompany = twork.strCompany.Replace("－", "").Replace("-", "").Replace("现在", "").Replace("–", "").Replace("—", "").Replace("~", "").Replace("～", "").Replace("：", "").Replace(":", "").Replace("从事", "").Replace("在", "");
                                            // The detail is the text after the title that was
                                            // found, with the usual line breaks.
                                            twork.strDetail = work1data.Substring(gzzwno1 + gzzw1.Length, work1data.Length - gzzwno1 - gzzw1.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                            // The entry is added only if no existing entry has the
                                            // same non-blank begin and end. Unlike the merge
                                            // above, this check covers all of alWork, not only the
                                            // last entry.
                                            bool yesno = false;
                                            foreach (TWork tw in alWork)
                                            {
                                                if (tw.strBegin.Trim() != "" && tw.strEnd.Trim() != "" && tw.strBegin == twork.strBegin && tw.strEnd == twork.strEnd)
                                                {
                                                    yesno = true;
                                                }
                                            }
                                            if (yesno == false)
                                            {
                                                if (twork.strDetail.Trim() != "")
                                                {
                                                    twork.strDetail = twork.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                                }
                                                if (twork.strCompany != "")
                                                {
                                                    // Durations '(N年N月)' and '(N月)' are removed from the
                                                    // company here.
                                                    twork.strCompany = System.Text.RegularExpressions.Regex.Replace(twork.strCompany, @"\([0-9]{1,2}年[0-9]{1,2}月\)", ""); twork.strCompany = System.Text.RegularExpressions.Regex.Replace(twork.strCompany, @"\([0-9]{1,2}月\)", "");
                                                }
                                                if (twork.strCompany.Trim() != "")
                                                {
                                                    twork.strCompany = FormatCompanyName(twork.strCompany.Trim());
                                                    twork.strCompany = FormatCompanyNameForChinaHR(twork.strCompany);
                                                }
                                                if (twork.strDetail.Trim() != "")
                                                {
                                                    twork.strDetail = FormatCompanyDetail(twork.strDetail);
                                                }
                                                alWork.Add(twork);
                                            }
                                        }
                                        else 
                                            if (work1data.Trim() != "" && twork.strBegin !="" && twork.strEnd !="") {
                                            string ActWork = "";
                                            // When no title is found but both dates are present,
                                            // GetWorkInfoBigCompanyIndex supplies a company and
                                            // its position, and the detail is the text after it.
                                            // The same duplicate check decides whether the entry
                                            // is added.
                                            int Actinfo = GetWorkInfoBigCompanyIndex(work1data, ref ActWork);
                                            if (ActWork.Trim() != "" && Actinfo > 0)
                                            {
                                                twork.strCompany = ActWork;
                                                twork.strDetail = work1data.Substring(Actinfo + ActWork.Length, work1data.Length - Actinfo - ActWork.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                                bool yesno = false;
                                                foreach (TWork tw in alWork)
                                                {
                                                    if (tw.strBegin.Trim() != "" && tw.strEnd.Trim() != "" && tw.strBegin == twork.strBegin && tw.strEnd == twork.strEnd)
                                                    {
                                                        yesno = true;
                                                    }
                                                }
                                                if (yesno == false)
                                                {
                                                    if (twork.strDetail.Trim() != "")
                                                    {
                                                        twork.strDetail = twork.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                                    }
                                                    if (twork.strCompany.Trim() != "")
                                                    {
                                                        twork.strCompany = FormatCompanyName(twork.strCompany.Trim());
                                                        twork.strCompany = FormatCompanyNameForChinaHR(twork.strCompany);
                                                    }
                                                    if (twork.strDetail.Trim() != "")
                                                    {
                                                        twork.strDetail = FormatCompanyDetail(twork.strDetail);
                                                    }
                                                    alWork.Add(twork);
                                                }
                                            } 
                                          }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                #endregion
                            }

                            // An empty tempStr means the last chunk was taken, so the loop stops.
                            if (tempStr == "")
                            {
                                break;
                            }
                        }
                        catch (Exception)
                        {
                            // An exception while one chunk is being handled ends the whole loop;
                            // entries already in alWork stay.
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                }
                #endregion  工作经验结束
                #region 教育经历开始
                try
                {
                    // PA0110 comes from the first available heading: '教育经历', then '教育背景', then
                    // '教育培训'. Each is four characters long, so the start BeginNo + Length - 4 is
                    // the heading itself, which the Replace calls then remove. Example: '教育经历' at
                    // 300 and the next label at 420 give Substring(300, 120).
                    if (PA0110BeginNo2 > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > PA0110BeginNo2 && fItem.Index < tempint)
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (tempint - PA0110BeginNo2 - PA0110IndexTitle2.Length < getTxt.Length)
                        {
                            PA0110 = getTxt.Substring(PA0110BeginNo2 + PA0110IndexTitle2.Length - 4, tempint - PA0110BeginNo2 - PA0110IndexTitle2.Length + 4).Replace("教育经历", "").Replace("教育背景", "");
                            // A line break is added after each '是否统招：是' or '是否统招：否'. Tabs go
                            // before '专业：', '学历：' and '是否统招：', and a line break follows each
                            // degree word such as '本科' or '硕士'.
                            PA0110 = PA0110.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            PA0110 = PA0110.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            PA0110 = PA0110.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                        }
                        else if (tempint == 1000000 && tmpStr == "" && getTxt.Length > PA0110BeginNo2)
                        {
                            // When no label follows the heading, the rest of the text from the
                            // heading onward is used.
                            PA0110 = getTxt.Substring(PA0110BeginNo2, getTxt.Length - PA0110BeginNo2).Replace("教育经历", "").Replace("教育背景", "");
                            PA0110 = PA0110.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            PA0110 = PA0110.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            PA0110 = PA0110.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                        }
                    }
                    else if (JK501BeginNo2 > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > JK501BeginNo2 && fItem.Index < tempint)
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (tempint - JK501BeginNo2 - JK501IndexTitle2.Length < getTxt.Length)
                        {
                            PA0110 = getTxt.Substring(JK501BeginNo2 + JK501IndexTitle2.Length - 4, tempint - JK501BeginNo2 - JK501IndexTitle2.Length + 4).Replace("教育背景", "");
                            PA0110 = PA0110.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            PA0110 = PA0110.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            if (PA0110.Trim().Length > 3)
                            {
                                // For '教育背景', a colon left at the start after the heading is
                                // dropped, provided the trimmed text has more than three
                                // characters.
                                if (PA0110.Substring(0, 1) == "：" || PA0110.Substring(0, 1) == ":") PA0110 = PA0110.Substring(1, PA0110.Length - 1);
                            }
                            PA0110 = PA0110.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                        }
                        else if (tempint == 1000000 && tmpStr == "" && JK501BeginNo2 + 8 < getTxt.Length)
                        {
                            // Here the case with no later label also requires more than eight
                            // characters after the heading.
                            PA0110 = getTxt.Substring(JK501BeginNo2 + JK501IndexTitle2.Length - 4, getTxt.Length - JK501BeginNo2 - JK501IndexTitle2.Length + 4).Replace("教育背景", "");
                            PA0110 = PA0110.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            PA0110 = PA0110.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            if (PA0110.Trim().Length > 3)
                            {
                                if (PA0110.Substring(0, 1) == "：" || PA0110.Substring(0, 1) == ":") PA0110 = PA0110.Substring(1, PA0110.Length - 1);
                            }
                            PA0110 = PA0110.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                        }
                    }
                    else if (JK0662BeginNo > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > JK0662BeginNo && fItem.Index < tempint)
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (tempint - JK0662BeginNo - JK0662IndexTitle.Length < getTxt.Length)
                        {
                            PA0110 = getTxt.Substring(JK0662BeginNo + JK0662IndexTitle.Length - 4, tempint - JK0662BeginNo - JK0662IndexTitle.Length + 4).Replace("教育培训", "");
                            PA0110 = PA0110.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            PA0110 = PA0110.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            PA0110 = PA0110.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                        }
                        else if (tempint == 1000000 && tmpStr == "" && JK0662BeginNo + 8 < getTxt.Length)
                        {
                            PA0110 = getTxt.Substring(JK0662BeginNo + JK0662IndexTitle.Length - 4, getTxt.Length - JK0662BeginNo - JK0662IndexTitle.Length + 4).Replace("教育培训", "");
                            PA0110 = PA0110.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            PA0110 = PA0110.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            PA0110 = PA0110.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                        }
                    }
                    if (PA0110.Trim() != "")
                    {
                        // Whichever source was used, one leading colon is removed.
                        if (PA0110.Substring(0, 1) == ":" || PA0110.Substring(0, 1) == "：") PA0110 = PA0110.Substring(1, PA0110.Length - 1);
                    }
                    // GetEducationalExperience fills alEducation from the text. When it yields
                    // entries, PA0110 is rebuilt from them and the slice above is discarded.
                    GetEducationalExperience(getTxt, 0);
                    if (alEducation.Count > 0)
                    {
                        PA0110 = "";
                        foreach (TWork twork in alEducation)
                        {
                            // Each entry becomes 'begin--end', then company, dept and title
                            // separated by tabs, then a line break, the detail and a blank line.
                            PA0110 = PA0110 + twork.strBegin + "--" + twork.strEnd + "\t" + twork.strCompany + "\t" + twork.strDept + "\t" + twork.strTitle + "\r\n" + twork.strDetail + "\r\n" + "\r\n";
                        }
                    }
                }
                catch (Exception)
                {
                }
                #endregion 教育经历结束

                #region 项目经验
                string strWorkIngo = "";
                try
                {

                    // The project text runs from the project heading to the nearest later label.
                    // Entries labelled '手机', '公司：', '所在公司：' and '职务：' are ignored, along with the
                    // project sub-labels named in the condition.
                    if (JK490BeginNo > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > JK490BeginNo && fItem.Index < tempint && fItem.Value != "手机" && fItem.Value != "公司：" && fItem.Value != "项目职务：" && fItem.Value != "所在公司：" && fItem.Value != "项目简介：" && fItem.Value != "项目职责：" && fItem.Value != "项目业绩：" && fItem.Value != "职务：")
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (tempint - JK490BeginNo - JK490IndexTitle.Length < getTxt.Length)
                        {
                            strWorkIngo = getTxt.Substring(JK490BeginNo + JK490IndexTitle.Length - 4, tempint - JK490BeginNo - JK490IndexTitle.Length + 4).Replace("项目经历", "").Replace("目经历：", "");
                            // Line breaks go before the project sub-labels and after '。' and '；',
                            // and PPX1 receives the result.
                            strWorkIngo = strWorkIngo.Replace("责任描述：", "\r\n责任描述：").Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                            PPX1 = strWorkIngo;
                        }
                    }
                }
                catch (Exception)
                {
                }
                #endregion  项目经验结束
                #region 开始个人信息过滤
                // ph2 is cleared here. From now on it holds the birth value: a date, a year
                // derived from an age, or a bare age that is converted at the end of the birth
                // section.
                ph2 = "";
                // The name is read after '姓名' when that label exists, including at index 0.
                // Otherwise it is read after '中文名：', then between '个人信息' and '工作年限', and finally
                // from sourceHtml and age patterns.
                if (PA0101BeginNo >= 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > PA0101BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint - PA0101BeginNo - PA0101IndexTitle.Length < getTxt.Length)
                    {
                        // The slice runs from the end of '姓名' to the nearest later label, with
                        // colons removed. When there is no later label, nothing is taken.
                        Pusernamejob = getTxt.Substring(PA0101BeginNo + PA0101IndexTitle.Length, tempint - PA0101BeginNo - PA0101IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                    // A slice of the form 'CandidateName…推荐日期…' keeps only the part before '推荐日期',
                    // without the English prefix.
                    if (Pusernamejob.IndexOf("CandidateName") == 0 && Pusernamejob.IndexOf("推荐日期") > 0)
                    {
                        Pusernamejob = Pusernamejob.Substring(0, Pusernamejob.IndexOf("推荐日期")).Replace("CandidateName", "").Trim();
                    }
                    // When the next label is not '性别', the name is cut to three characters. When
                    // it is '性别' and the slice has more than 30 characters, the regex '姓名…性别男/女'
                    // is used and the name is the part before '性别'. A slice of four to thirty
                    // characters followed by '性别' is kept whole.
                    if (Pusernamejob.Length > 3 && tmpStr != "性别") Pusernamejob = Pusernamejob.Substring(0, 3);
                    else
                    {
                        if (tmpStr == "性别" && Pusernamejob.Length > 30)
                        {
                            r = new Regex("姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                            m = r.Match(getTxt);
                            g = m.Groups;
                            Pusernamejob = g[0].Value;
                            if (Pusernamejob.Trim() != "")
                            {
                                Pusernamejob = Pusernamejob.Substring(0, Pusernamejob.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                            }
                        }
                    }
                }
                else if (JK0659BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK0659BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    // The '中文名：' slice needs a later label at a positive distance, and a result of
                    // more than three characters is cut to three.
                    if (tempint - JK0659BeginNo - JK0659IndexTitle.Length < getTxt.Length && tempint - JK0659BeginNo - JK0659IndexTitle.Length > 0)
                    {
                        Pusernamejob = getTxt.Substring(JK0659BeginNo + JK0659IndexTitle.Length, tempint - JK0659BeginNo - JK0659IndexTitle.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                    if (Pusernamejob.Trim().Length > 3) Pusernamejob = Pusernamejob.Substring(0, 3);
                }
                else if (JK95341BeginNo >= 0 && PA0166BeginNo > 0 && PA0166BeginNo > JK95341BeginNo + 6)
                {
                    // Between '个人信息' and '工作年限', the name starts six characters after the heading.
                    // With '个人信息' at 0 and '工作年限' at 12, Substring(6, 6) is taken. A result of
                    // more than 20 characters is cut to three.
                    Pusernamejob = getTxt.Substring(JK95341BeginNo + 6, PA0166BeginNo - 6 - JK95341BeginNo);
                    if (Pusernamejob.Length > 20) Pusernamejob = Pusernamejob.Substring(0, 3);
                }
                else
                {
                    string pphone = "";
                    // When there is no name label at all, sourceHtml is searched for an H1 or H2
                    // heading up to a SPAN tag, in either letter case. The fragment found is
                    // cleaned below.
                    r = new Regex("<H1>.*<SPAN class=bas>|<H1>.*<SPAN|<h1>.*<span class=bas>|<h1>.*<span|<H2>.*<SPAN class=bas>|<H2>.*<SPAN|<h2>.*<span class=bas>|<h2>.*<span");
                    m = r.Match(sourceHtml);
                    g = m.Groups;
                    pphone = g[0].Value;
                    if (pphone.Trim() == "")
                    {
                        // Next, a <span> holding two or three CJK characters is accepted, and its
                        // tags are removed.
                        r = new Regex("\\<span\\>[\\u4e00-\\u9fa5]{2,3}\\<\\/span\\>");
                        m = r.Match(sourceHtml);
                        g = m.Groups;
                        pphone = g[0].Value;
                        if (pphone.Trim() != "") pphone = pphone.Replace("<span>", "").Replace("</span>", "");
                    }
                    if (pphone.Trim() == "")
                    {
                        // The looser variants allow attributes on the heading tag. An 'H1 style='
                        // line is the last HTML attempt.
                        r = new Regex("<H1.*<SPAN class=bas>|<H1.*<SPAN|<h1>.*<span class=bas>|<h1.*<span|<H2.*<SPAN class=bas>|<H2>.*<SPAN|<h2.*<span class=bas>|<h2.*<span");
                        m = r.Match(sourceHtml);
                        g = m.Groups;
                        pphone = g[0].Value;
                        if (pphone.Trim() == "")
                        {
                            r = new Regex("<H1 style=.*|<h1 style=.*");
                            m = r.Match(sourceHtml);
                            g = m.Groups;
                            pphone = g[0].Value;
                        }
                    }
                    // The fragment goes through cHtml.parsehtml, loses its carriage returns, is
                    // upper-cased and loses any '<SPAN'. A result of more than 20 characters is
                    // discarded.
                    pphone = cHtml.parsehtml(pphone);
                    pphone = Regex.Replace(pphone, @"\r", "");
                    pphone = pphone.ToUpper().Replace("<SPAN", "");
                    if (pphone.Trim().Length > 20) pphone = "";
                    if (pphone.Trim() == "")
                    {
                        // When there is no HTML name, the text is searched for a two- or
                        // three-character name followed by gender and age. The forms are
                        // '(男,30岁)', '(…)(男,30岁)', '（男30岁）', '男30岁' and '-->男30岁', and the name is
                        // the part before the bracket or before the gender-age text that is
                        // removed.
                        r = new Regex("[\\u4e00-\\u9fa5]{2,3}\\([男女]{1},[0-9]{2}岁\\)");
                        m = r.Match(getTxt);
                        g = m.Groups;
                        pphone = g[0].Value;
                        if (pphone.Trim() != "")
                        {
                            pphone = pphone.Substring(0, pphone.IndexOf("("));
                        }
                        else
                        {
                            r = new Regex("[\\u4e00-\\u9fa5]{2,3}\\(.*\\)\\([男女]{1},[0-9]{2}岁\\)");
                            m = r.Match(getTxt);
                            g = m.Groups;
                            pphone = g[0].Value;
                            if (pphone.Trim() != "")
                            {
                                pphone = pphone.Substring(0, pphone.IndexOf("("));
                            }
                            else
                            {
                                r = new Regex("[\\u4e00-\\u9fa5]{2,3}（[男女]{1}[0-9]{2}岁）");
                                m = r.Match(getTxt);
                                g = m.Groups;
                                pphone = g[0].Value;
                                if (pphone.Trim() != "")
                                {
                                    pphone = pphone.Substring(0, pphone.IndexOf("（"));
                                }
                                else
                                {
                                    r = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}[0-9]{2}岁");
                                    m = r.Match(getTxt);
                                    g = m.Groups;
                                    pphone = g[0].Value;
                                    if (pphone.Trim() != "")
                                    {
                                        pphone = Regex.Replace(pphone, @"[男女]{1}[0-9]{2}岁", "");
                                    }
                                    else
                                    {
                                        r = new Regex("[\\u4e00-\\u9fa5]{2,3}\\-\\-\\>[男女]{1}[0-9]{2}岁");
                                        m = r.Match(getTxt);
                                        g = m.Groups;
                                        pphone = g[0].Value;
                                        if (pphone.Trim() != "")
                                        {
                                            pphone = Regex.Replace(pphone, @"\-\-\>[男女]{1}[0-9]{2}岁", "");
                                        }
                                    }
                                }
                            }
                        }

                        // In the same fallback, birth is read as the bracketed date from
                        // '30岁（yyyy年m月d日）', or from '男|30岁|' as the current year minus the age,
                        // here minus 30.
                        r = new Regex("[1-9]{1}[0-9]{1}岁（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日）");
                        m = r.Match(getTxt);
                        g = m.Groups;
                        ph2 = g[0].Value;
                        if (ph2.Trim() != "")
                        {
                            int birthnoIndex = ph2.IndexOf("（");
                            ph2 = ph2.Substring(birthnoIndex + 1, ph2.Length - birthnoIndex - 1).Replace("）", "");

                        }
                        if (ph2.Trim() == "")
                        {
                            r = new Regex("[男女]{1}\\|[0-9]{2}岁\\|");
                            m = r.Match(getTxt);
                            g = m.Groups;
                            ph2 = g[0].Value;
                            if (ph2.Trim() != "")
                            {
                                ph2 = Regex.Replace(ph2, @"[男女]{1}\|", "");
                                ph2 = ph2.Replace("岁|", "");
                                // IsNum is checked first, so int.Parse only sees text that
                                // GetBaseInfo accepts as a number.
                                if (GetBaseInfo.IsNum(ph2))
                                    ph2 = Convert.ToString(DateTime.Now.Year - int.Parse(ph2)).ToString();
                            }
                        }
                        // A bare 'NN岁' is used only when no birth label exists and nothing else
                        // was found. It must be exactly three characters, two digits and '岁',
                        // before it becomes the current year minus the age.
                        if (JK500BeginNo < 0 && JK500BeginNo2 < 0 && JK500ChuShengNo < 0 && ph2.Trim() == "")
                        {
                            r = new Regex("[1-9]{1}[0-9]{1}岁");
                            m = r.Match(getTxt);
                            g = m.Groups;
                            ph2 = g[0].Value;
                            if (ph2.Length == 3)
                            {
                                ph2 = ph2.Replace("岁", "");
                                if (GetBaseInfo.IsNum(ph2))
                                    ph2 = Convert.ToString(DateTime.Now.Year - int.Parse(ph2)).ToString();
                            }
                        }
                    }
                    // The HTML or pattern result is taken even when it is empty, which lets the
                    // fallbacks below run.
                    Pusernamejob = pphone;
                }
                if (Pusernamejob.Trim() == "")
                {
                    // While the name is still blank, further fallbacks run in order, each a regex
                    // for a layout where the name sits next to a fixed marker. The first one looks
                    // for a name before '简历编号：'.
                    r = new Regex("[\\u4e00-\\u9fa5]{2,3}简历编号：");
                    m = r.Match(getTxt);
                    g = m.Groups;
                    Pusernamejob = g[0].Value;
                    if (Pusernamejob.Trim() != "")
                    {
                        Pusernamejob = Pusernamejob.Replace("简历编号：", "");
                    }
                }
                if (Pusernamejob.Trim() == "")
                {
                    // Otherwise the three characters before '简历编号' are taken, with 'p' removed.
                    // Requiring resumeNoIndex to be at least 3 keeps Substring in range.
                    int resumeNoIndex = getTxt.IndexOf("简历编号");
                    if (resumeNoIndex >= 3)
                    {
                        Pusernamejob = getTxt.Substring(resumeNoIndex - 3, 3);
                        Pusernamejob = Pusernamejob.Replace("p", "");
                    }
                }
                if (Pusernamejob.Trim() == "")
                {
                    string nameMatch = "";
                    r = new Regex("[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                    m = r.Match(getTxt);
                    g = m.Groups;
                    nameMatch = g[0].Value;
                    if (nameMatch.Trim() != "" && nameMatch.Length > 5)
                    {
                        Pusernamejob = nameMatch.Substring(0, 3);
                    }
                    else
                    {
                        r = new Regex("[\\u4e00-\\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|");
                        m = r.Match(getTxt);
                        g = m.Groups;
                        nameMatch = g[0].Value;
                        if (nameMatch.Trim() != "" && nameMatch.Length > 5)
                        {
                            Pusernamejob = nameMatch.Substring(0, 3);
                        }
                        else
                        {
                            r = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
                            m = r.Match(getTxt);
                            g = m.Groups;
                            nameMatch = g[0].Value;
                            if (nameMatch.Trim() != "" && nameMatch.Length > 5)
                            {
                                Pusernamejob = nameMatch.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                            }
                            else
                            {
                                r = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|[男,女]+\\|");
                                m = r.Match(getTxt);
                                g = m.Groups;
                                nameMatch = g[0].Value;
                                if (nameMatch.Trim() != "" && nameMatch.Length > 5)
                                {
                                    Pusernamejob = nameMatch.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                                }
                                else
                                {
                                    r = new Regex("[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                                    m = r.Match(getTxt);
                                    g = m.Groups;
                                    nameMatch = g[0].Value;
                                    if (nameMatch.Trim() != "" && nameMatch.Length > 5)
                                    {
                                        Pusernamejob = nameMatch.Substring(0, 3);
                                    }
                                    else
                                    {
                                        r = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年工作经验\\|");
                                        m = r.Match(getTxt);
                                        g = m.Groups;
                                        nameMatch = g[0].Value;
                                        if (nameMatch.Trim() != "" && nameMatch.Length > 5)
                                        {
                                            Pusernamejob = nameMatch.Substring(0, 3);
                                        }
                                        else
                                        {
                                            r = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|");
                                            m = r.Match(getTxt);
                                            g = m.Groups;
                                            nameMatch = g[0].Value;
                                            if (nameMatch.Trim() != "" && nameMatch.Length > 5)
                                            {
                                                Pusernamejob = nameMatch.Substring(0, 3);
                                            }
                                            else
                                            {
                                                r = new Regex("\\%[\\u4e00-\\u9fa5]{2,3}流程状态：");
                                                m = r.Match(getTxt);
                                                g = m.Groups;
                                                Pusernamejob = g[0].Value;
                                                Pusernamejob = Pusernamejob.Replace("流程状态：", "").Replace("%", "");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (Pusernamejob.Trim() == "")
                {
                    r = new Regex("[\\u4e00-\\u9fa5]{2}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
                    m = r.Match(getTxt);
                    g = m.Groups;
                    Pusernamejob = g[0].Value;
                    if (Pusernamejob.Trim().Length > 4)
                    {
                        Pusernamejob = Pusernamejob.Substring(0, 2);
                    }
                }
                if (Pusernamejob.Trim() == "")
                {
                    r = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}目前公司：");
                    m = r.Match(getTxt);
                    g = m.Groups;
                    Pusernamejob = g[0].Value;
                    if (Pusernamejob.Length > 4)
                    {
                        int sexIndex = Pusernamejob.LastIndexOf("男");
                        if (sexIndex > 0)
                        {
                            Pusernamejob = Pusernamejob.Substring(0, sexIndex);
                        }
                        else
                        {
                            sexIndex = Pusernamejob.LastIndexOf("女");
                            if (sexIndex > 0)
                            {
                                Pusernamejob = Pusernamejob.Substring(0, sexIndex);
                            }
                        }
                    }
                }
                if (Pusernamejob.Trim() == "")
                {
                    r = new Regex("[0-9]{1}[\\u4e00-\\u9fa5]{2,3}流程状态：标签：ID\\:");
                    m = r.Match(getTxt);
                    g = m.Groups;
                    Pusernamejob = g[0].Value;
                    if (Pusernamejob.Trim() != "")
                    {
                        Pusernamejob = Pusernamejob.Replace("流程状态：标签：ID:", "").Replace("0", "").Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                    }
                }
                if (Pusernamejob.Trim() == "")
                {
                    Pusernamejob = Getinfo.getName(sourceHtml, getTxt);
                }
                if (Pusernamejob.Trim() == "")
                {
                    r = new Regex("[\\u4e00-\\u9fa5]{2,3}简历编号：");
                    m = r.Match(getTxt);
                    g = m.Groups;
                    Pusernamejob = g[0].Value;
                    if (Pusernamejob.Trim() != "")
                    {
                        Pusernamejob = Pusernamejob.Substring(0, Pusernamejob.IndexOf("简历编号："));
                    }
                    else
                    {
                        r = new Regex("[\\u4e00-\\u9fa5]{2,3}（[男女]{1}，[0-9]{2}岁）");
                        m = r.Match(getTxt);
                        g = m.Groups;
                        Pusernamejob = g[0].Value;
                        if (Pusernamejob.Trim() != "")
                        {
                            string nameAge = Pusernamejob;
                            int bracketIndex = nameAge.IndexOf("（");
                            if (bracketIndex > 0)
                            {
                                Pusernamejob = nameAge.Substring(0, bracketIndex).Replace("出", "");
                                nameAge = nameAge.Substring(bracketIndex + 1, nameAge.Length - bracketIndex - 1);
                                ph2 = nameAge.Replace("男", "").Replace("女", "").Replace("，", "").Replace("岁", "").Replace("）", "");
                            }
                        }
                    }
                }
                if (Pusernamejob.Trim() == "")
                {
                    r = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女][0-9]{2}岁\\([0-9]{4}年[0-9]{1,2}月\\)");
                    m = r.Match(getTxt);
                    g = m.Groups;
                    Pusernamejob = g[0].Value;
                    if (Pusernamejob.Trim() != "")
                    {
                        int sexIndex = Pusernamejob.IndexOf("男");
                        if (sexIndex > 0)
                        {
                            Pusernamejob = Pusernamejob.Substring(0, sexIndex);
                        }
                        else
                        {
                            sexIndex = Pusernamejob.IndexOf("女");
                            if (sexIndex > 0)
                            {
                                Pusernamejob = Pusernamejob.Substring(0, sexIndex);
                            }
                        }
                    }
                }
                if (Pusernamejob.Trim() == "")
                {
                    r = new Regex("名：[\\u4e00-\\u9fa5]{2,3}");
                    m = r.Match(getTxt);
                    g = m.Groups;
                    Pusernamejob = g[0].Value;
                    if (Pusernamejob.Trim() != "")
                    {
                        Pusernamejob = Pusernamejob.Replace("名：", "").Replace("性", "");
                    }
                    else
                    {
                        r = new Regex("[\\u4e00-\\u9fa5]{2,3}性别\\:");
                        m = r.Match(getTxt);
                        g = m.Groups;
                        Pusernamejob = g[0].Value;
                        if (Pusernamejob.Trim() != "")
                        {
                            Pusernamejob = Pusernamejob.Replace("性别:", "");
                        }
                    }
                }
                if (Pusernamejob.Trim() == "")
                {
                    r = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}[0-9]{2}岁（");
                    m = r.Match(getTxt);
                    g = m.Groups;
                    Pusernamejob = g[0].Value;
                    if (Pusernamejob.Trim() != "")
                    {
                        Pusernamejob = Pusernamejob.Trim().Substring(0, 3);
                        if (Pusernamejob.Substring(2, 1) == "男" || Pusernamejob.Substring(2, 1) == "女")
                        {
                            Pusernamejob = Pusernamejob.Substring(0, 2);
                        }
                    }
                }
                if (Pusernamejob.Trim() == "")
                {
                    r = new Regex("[\\u4e00-\\u9fa5]{2,3}手机：1[0-9]{10}[男女]{1}");
                    m = r.Match(getTxt);
                    g = m.Groups;
                    Pusernamejob = g[0].Value;
                    if (Pusernamejob.Trim() != "")
                    {
                        int phoneIndex = Pusernamejob.IndexOf("1");
                        if (phoneIndex > 0)
                        {
                            Pusernamejob = Pusernamejob.Substring(0, phoneIndex).Replace("手机：", "");
                        }
                    }
                }
                if (Pusernamejob.Trim() != "")
                {
                    Pusernamejob = FormatName(Pusernamejob.Trim());
                }
                if (Pusernamejob.Trim() == "")
                {
                    GetNameIndex(getTxt, ref Pusernamejob, "");
                    if (Pusernamejob.Length > 2 && Pusernamejob.Substring(2, 1) == "编" && getTxt.IndexOf(Pusernamejob + "号") > 0)
                    {
                        Pusernamejob = Pusernamejob.Substring(0, 2);
                    }
                }
                if (Pusernamejob.Trim() != "")
                {
                    PPYDM = GetBaseInfo.Convert(Pusernamejob, false);
                }
                #endregion

                #region 居住地
                string namePYDM = "";
                string juzhuAdd = "";
                r = new Regex("[男女]{1}\\|[0-9]{2}岁\\|[\\u4e00-\\u9fa5]{2,3}\\|");
                m = r.Match(getTxt);
                g = m.Groups;
                juzhuAdd = g[0].Value;
                if (juzhuAdd.Trim() != "")
                {
                    juzhuAdd = Regex.Replace(juzhuAdd, "[男女]{1}\\|[0-9]{2}岁\\|", "").Replace("|", "");
                }
                if (juzhuAdd.Trim() == "")
                {
                    if (PA0112BeginNo > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > PA0112BeginNo && fItem.Index < tempint && fItem.Value != "地址")
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (tempint - PA0112BeginNo - PA0112IndexTitle.Length < getTxt.Length && tempint - PA0112BeginNo - PA0112IndexTitle.Length > 0)
                        {
                            juzhuAdd = getTxt.Substring(PA0112BeginNo + PA0112IndexTitle.Length, tempint - PA0112BeginNo - PA0112IndexTitle.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (JK406BeginNo > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > JK406BeginNo && fItem.Index < tempint && fItem.Value != "地址")
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (tempint - JK406BeginNo - JK406IndexTitle.Length < getTxt.Length && tempint - JK406BeginNo - JK406IndexTitle.Length > 0)
                        {
                            juzhuAdd = getTxt.Substring(JK406BeginNo + JK406IndexTitle.Length, tempint - JK406BeginNo - JK406IndexTitle.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (JK552BeginNo2 > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > JK552BeginNo2 && fItem.Index < tempint && fItem.Value != "地址")
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (tempint - JK552BeginNo2 - JK552IndexTitle2.Length < getTxt.Length && tempint - JK552BeginNo2 - JK552IndexTitle2.Length > 0)
                        {
                            juzhuAdd = getTxt.Substring(JK552BeginNo2 + JK552IndexTitle2.Length, tempint - JK552BeginNo2 - JK552IndexTitle2.Length).Replace("：", "").Replace(":", "").Trim();
                        }
                    }
                    else if (JK507BeginNo > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > JK507BeginNo && fItem.Index < tempint)
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (tempint - JK507BeginNo - JK507IndexTitle.Length < getTxt.Length && tempint - JK507BeginNo - JK507IndexTitle.Length > 0)
                        {
                            juzhuAdd = getTxt.Substring(JK507BeginNo + JK507IndexTitle.Length, tempint - JK507BeginNo - JK507IndexTitle.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (juzhuAdd.Trim() == "")
                {
                    string xianjuTitle = "现居住于";
                    int xianjuNo = Getinfo.GetMatchIndex(xianjuTitle, getTxt);
                    if (xianjuNo > 0) juzhuAdd = getTxt.Substring(xianjuNo + xianjuTitle.Length, 2).Trim();
                }
                if (juzhuAdd.Trim() == "" || juzhuAdd.Length > 20)
                {
                    juzhuAdd = Getinfo.GetA0112(getTxt);
                }
                if (juzhuAdd.Trim() == "" && alWork.Count > 0)
                {
                    string firstCompany = ((TWork)alWork[0]).strCompany;
                    juzhuAdd = GetCompanyCity(firstCompany);
                }
                if (juzhuAdd.Length > 2)
                {
                    juzhuAdd = juzhuAdd.Replace("-", "").Replace("广东省", "").Replace("广东", "").Replace("福建省", "").Replace("福建", "").Replace("江西省", "").Replace("江西", "").Replace("浙江省", "").Replace("浙江", "").Replace("江苏省", "").Replace("江苏", "").Replace("山东省", "").Replace("山东", "").Replace("河南省", "").Replace("河南", "").Replace("河北省", "").Replace("河北", "").Replace("辽宁省", "").Replace("辽宁", "").Replace("海南省", "").Replace("海南", "");
                    if (juzhuAdd.Length > 2) juzhuAdd = juzhuAdd.Substring(0, 2);
                }
                if (juzhuAdd.Trim() == "公司" || juzhuAdd.Trim() == "自我") juzhuAdd = "";
                #endregion

                #region 出生日期
                if (ph2.Trim() == "")
                {
                    if (JK500DateofBirthForNo > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > JK500DateofBirthForNo && fItem.Index < tempint)
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (tempint - JK500DateofBirthForNo - JK500DateofBirth.Length < getTxt.Length && tempint - JK500DateofBirthForNo - JK500DateofBirth.Length > 0)
                        {
                            ph2 = getTxt.Substring(JK500DateofBirthForNo + JK500DateofBirth.Length, tempint - JK500DateofBirthForNo - JK500DateofBirth.Length).Replace("：", "").Replace(":", "").Trim();
                        }
                        if (ph2.Length > 15) ph2 = ph2.Substring(0, 4);
                    }
                    else if (JK500BeginNo > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > JK500BeginNo && fItem.Index < tempint)
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (getTxt.Length > tempint - JK500BeginNo - JK500IndexTitle.Length)
                        {
                            if (tempint - JK500BeginNo - JK500IndexTitle.Length > 12)
                                ph2 = getTxt.Substring(JK500BeginNo + JK500IndexTitle.Length, 10).Replace("：", "").Replace(":", "");
                            else
                                ph2 = getTxt.Substring(JK500BeginNo + JK500IndexTitle.Length, tempint - JK500BeginNo - JK500IndexTitle.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (JK500BeginNo2 > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > JK500BeginNo2 && fItem.Index < tempint)
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (getTxt.Length > tempint - JK500BeginNo2 - JK500IndexTitle2.Length)
                        {
                            if (tempint - JK500BeginNo2 - JK500IndexTitle2.Length > 12)
                                ph2 = getTxt.Substring(JK500BeginNo2 + JK500IndexTitle2.Length, 10).Replace("：", "").Replace(":", "");
                            else
                                ph2 = getTxt.Substring(JK500BeginNo2 + JK500IndexTitle2.Length, tempint - JK500BeginNo2 - JK500IndexTitle2.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (JK500ChuShengNo > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > JK500ChuShengNo && fItem.Index < tempint)
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (getTxt.Length > tempint - JK500ChuShengNo - JK500ChuSheng.Length)
                        {
                            if (tempint - JK500ChuShengNo - JK500ChuSheng.Length > 12)
                                ph2 = getTxt.Substring(JK500ChuShengNo + JK500ChuSheng.Length, 10).Replace("：", "").Replace(":", "");
                            else
                                ph2 = getTxt.Substring(JK500ChuShengNo + JK500ChuSheng.Length, tempint - JK500ChuShengNo - JK500ChuSheng.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (PA0118BeginNo > 0)
                    {
                        r = new Regex("年龄[：:]{0,1}[0-9]{2}");
                        m = r.Match(getTxt);
                        g = m.Groups;
                        ph2 = g[0].Value;
                        if (ph2.Trim() != "")
                        {
                            ph2 = ph2.Substring(ph2.Length - 2, 2);
                        }
                        else
                        {
                            int tempint = 1000000; string tmpStr = "";
                            foreach (FlagItem fItem in alArrayList)
                            {
                                if (fItem.Index > PA0118BeginNo && fItem.Index < tempint)
                                {
                                    tempint = fItem.Index;
                                    tmpStr = fItem.Value;
                                }
                            }
                            if (getTxt.Length > tempint - PA0118BeginNo - PA0118IndexTitle.Length)
                            {
                                ph2 = getTxt.Substring(PA0118BeginNo + PA0118IndexTitle.Length, tempint - PA0118BeginNo - PA0118IndexTitle.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                }
                if (ph2.Trim() == "")
                {
                    ph2 = Getinfo.getBirthForZhiLian(getTxt).ToString();
                }
                ph2 = ph2.Trim().Replace("工作", "").Replace("最近", "").Replace("公", "");
                if (ph2.Length == 2 && GetBaseInfo.IsNum(ph2))
                {
                    ph2 = Convert.ToString(DateTime.Now.Year - int.Parse(ph2)).ToString();
                }
                #endregion
                string PA0105Info = "";
                if (getTxt.IndexOf("未婚") > 0)
                {
                    PA0105Info = "未婚";
                }
                else
                {
                    if (getTxt.IndexOf("已婚") > 0)
                    {
                        PA0105Info = "已婚";
                    }
                }
                string jlxxx = Getinfo.getEmail(getTxt).ToString();
                if (jlxxx != "")
                {
                    jlxxx = jlxxx.ToLower();
                    if (jlxxx.IndexOf("电子邮件") >= 0)
                    {
                        int getno = jlxxx.IndexOf("电子邮件");
                        jlxxx = jlxxx.Substring(getno + 4, jlxxx.Length - getno - 4);
                    }
                    else
                    {
                        if (jlxxx.IndexOf("email") >= 0)
                        {
                            int getno = jlxxx.IndexOf("email");
                            jlxxx = jlxxx.Substring(getno + 5, jlxxx.Length - getno - 5);
                        }
                        else
                        {
                            if (jlxxx.IndexOf("e-mail") >= 0)
                            {
                                int getno = jlxxx.IndexOf("e-mail");
                                jlxxx = jlxxx.Substring(getno + 6, jlxxx.Length - getno - 6);
                            }
                            else
                            {
                                if (jlxxx.IndexOf("邮件") >= 0)
                                {
                                    int getno = jlxxx.IndexOf("邮件");
                                    if (getno < jlxxx.Length - 5)
                                        jlxxx = jlxxx.Substring(getno + 2, jlxxx.Length - getno - 2);
                                }
                            }
                        }
                    }
                    if (jlxxx.IndexOf("工作经历") > 0)
                    {
                        int getno = jlxxx.IndexOf("工作经历"); jlxxx = jlxxx.Substring(0, getno);
                    }
                }
                if (jlxxx.Length > 80)
                {
                    jlxxx = Getinfo.getEmailFor51job(getTxt);
                    if (jlxxx.Length > 80) jlxxx = "";
                }

                #region 工作年限开始
                string A0806 = ""; A0806 = GetnianxianJob(getTxt);
                if (A0806 == "")
                {
                    string zj = "在读学生"; string zj1 = "应届毕业生"; string zj2 = "一年以上"; string zj3 = "二年以上"; string zj4 = "三年以上"; string zj5 = "五年以上"; string zj6 = "八年以上"; string zj7 = "十年以上"; string zj8 = "一年半"; string zj9 = "一年";
                    string zj10 = "二年半"; string zj11 = "二年"; string zj12 = "三年半"; string zj13 = "三年"; string zj14 = "四年半"; string zj15 = "四年"; string zj16 = "五年半"; string zj17 = "五年"; string zj18 = "半年";
                    string pp1 = "1年工作经验"; string pp2 = "2年工作经验";
                    string pp3 = "3年工作经验"; string pp4 = "4年工作经验"; string pp5 = "5年工作经验";
                    string pp6 = "6年工作经验";
                    string pp7 = "7年工作经验";
                    string pp8 = "8年工作经验";
                    string pp9 = "9年工作经验";
                    string pp10 = "10年工作经验";
                    string[] strczwk = { zj, zj1, zj2, zj3, zj4, zj5, zj6, zj7, zj8, zj9, zj10, zj11, zj12, zj13, zj14, zj15, zj16, zj17, zj18, pp1, pp2, pp3, pp4, pp5, pp6, pp7, pp8, pp9, pp10 };
                    for (int ii = 0; ii < strczwk.Length; ii++)
                    {
                        if (Getinfo.GetMatchIndex(strczwk[ii].ToString(), getTxt) > 0)
                        {
                            A0806 = strczwk[ii].Trim().ToString();
                            break;
                        }
                    }
                }
                if (A0806.Trim() == "")
                {
                    A0806 = "";
                    if (PA0166BeginNo > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > PA0166BeginNo && fItem.Index < tempint)
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (getTxt.Length > tempint - PA0166BeginNo - PA0166IndexTitle.Length)
                        {
                            A0806 = getTxt.Substring(PA0166BeginNo + PA0166IndexTitle.Length, tempint - PA0166BeginNo - PA0166IndexTitle.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (JK475BeginNo > 0 && JK485BeginNo > JK475BeginNo)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > JK475BeginNo && fItem.Index < tempint && fItem.Value != "所属行业")
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (getTxt.Length > tempint - JK475BeginNo - JK475IndexTitle.Length)
                        {
                            A0806 = getTxt.Substring(JK475BeginNo + JK475IndexTitle.Length, tempint - JK475BeginNo - JK475IndexTitle.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (A0806.Length > 15) A0806 = "";
                }
                #endregion

                #region 恢复薪水 
                string PjobMoneyJob = "''";
                string PjobBizhong = "''";
                if (PA0116BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > PA0116BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (getTxt.Length > tempint - PA0116BeginNo - PA0116IndexTitle.Length)
                    {
                        PjobMoneyJob = getTxt.Substring(PA0116BeginNo + PA0116IndexTitle.Length, tempint - PA0116BeginNo - PA0116IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    PjobMoneyJob = "";
                    PjobBizhong = "";
                }
                #endregion

                string ph4 = "";
                string ph5 = "";
                string ph6 = "";
                try
                {
                    ph4 = GetphoneZhaoPin1(getTxt);
                    if (ph4.Trim() == "")
                    {

                        if (PA0101BeginNo > 0)
                        {
                            ph4 = Getphone51job(getTxt.Substring(PA0101BeginNo, getTxt.Length - PA0101BeginNo));
                        }
                        if (PA0112BeginNo > 0 && ph4 == "")
                        {
                            ph4 = Getphone51job(getTxt.Substring(PA0112BeginNo, getTxt.Length - PA0112BeginNo));
                        }
                        if (ph4.Trim() == "")
                        {
                            ph4 = Getphone51job(getTxt);
                        }
                    }
                }
                catch (Exception)
                {

                }
                if (PA0120BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > PA0120BeginNo && fItem.Index < tempint && fItem.Value != "电话")
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (getTxt.Length > tempint - PA0120BeginNo - PA0120IndexTitle.Length && tempint - PA0120BeginNo - PA0120IndexTitle.Length > 0)
                    {
                        ph5 = getTxt.Substring(PA0120BeginNo + PA0120IndexTitle.Length, tempint - PA0120BeginNo - PA0120IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (PA0126BeginNo > 0)
                {
                    // Takes up to 16 characters after "公司电话", fewer when the text ends sooner.
                    ph6 = getTxt.Substring(PA0126BeginNo + PA0126IndexTitle.Length, Math.Min(16, getTxt.Length - PA0126BeginNo - PA0126IndexTitle.Length)).Trim().Replace("：", "").Replace(":", "");
                }
                else
                    ph6 = "";
                ph4 = Regex.Replace(ph4, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                jlxxx = jlxxx.Replace("目前正在找工作", "");
                if (jlxxx.Trim() != "" && ph4.Trim() != "" && jlxxx.IndexOf(ph4) == 0 && jlxxx.IndexOf(ph4 + "@") != 0 && jlxxx.IndexOf("@139.com") < 0)
                {
                    if (jlxxx.Length > 13)
                    {
                        jlxxx = jlxxx.Substring(11, jlxxx.Length - 11);
                    }
                    int techIndex = jlxxx.IndexOf("@");
                    if (techIndex > 0 && jlxxx.Substring(0, techIndex).Length > 15)
                        jlxxx = jlxxx.Replace(ph4, "").Replace(".coml", ".com");
                }
                else if (ph4.Trim() != "" && jlxxx.Trim() != "" && jlxxx.IndexOf(ph4 + "@") < 0 && jlxxx.IndexOf(ph4) > 0)
                {
                    int getno = jlxxx.IndexOf(ph4);
                    if (jlxxx.Length - getno - ph4.Length > 0)
                        jlxxx = jlxxx.Substring(getno + ph4.Length, jlxxx.Length - getno - ph4.Length);
                }

                string nci = "";
                if (JK536BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK536BeginNo && fItem.Index < tempint && fItem.Value != "户口")
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (getTxt.Length > tempint - JK536BeginNo - JK536IndexTitle.Length && tempint - JK536BeginNo - JK536IndexTitle.Length > 0)
                    {
                        nci = getTxt.Substring(JK536BeginNo + JK536IndexTitle.Length, tempint - JK536BeginNo - JK536IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (PA0114BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > PA0114BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (getTxt.Length > tempint - PA0114BeginNo - PA0114IndexTitle.Length)
                    {
                        nci = getTxt.Substring(PA0114BeginNo + PA0114IndexTitle.Length, tempint - PA0114BeginNo - PA0114IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (PA0122BeginNo2 > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > PA0122BeginNo2 && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (getTxt.Length > tempint - PA0122BeginNo2 - PA0122IndexTitle2.Length)
                    {
                        nci = getTxt.Substring(PA0122BeginNo2 + PA0122IndexTitle2.Length, tempint - PA0122BeginNo2 - PA0122IndexTitle2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (JK504BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK504BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint - JK504BeginNo - JK504IndexTitle.Length < getTxt.Length)
                    {
                        if (tempint - JK504BeginNo - JK504IndexTitle.Length > 20)
                            nci = getTxt.Substring(JK504BeginNo + JK504IndexTitle.Length, 3).Replace("：", "").Replace(":", "");
                        else
                            nci = getTxt.Substring(JK504BeginNo + JK504IndexTitle.Length, tempint - JK504BeginNo - JK504IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (JK482BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK482BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint - JK482BeginNo - JK482IndexTitle.Length < getTxt.Length)
                    {
                        nci = getTxt.Substring(JK482BeginNo + JK482IndexTitle.Length, tempint - JK482BeginNo - JK482IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (JK508BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK508BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (getTxt.Length > tempint - JK508BeginNo - JK508IndexTitle.Length && tempint - JK508BeginNo - JK508IndexTitle.Length > 0)
                    {
                        nci = getTxt.Substring(JK508BeginNo + JK508IndexTitle.Length, tempint - JK508BeginNo - JK508IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (nci.Length > 20) nci = nci.Substring(0, 2);
                if (nci.Trim() == "")
                {
                    string pphk = "户口：";
                    int pphkno = Getinfo.GetMatchIndex(pphk, getTxt);
                    if (pphkno > 0) nci = getTxt.Substring(pphkno + pphk.Length, 2).Trim();
                }
                string nci1 = "";
                string PjobNamej = "教育经历";
                nci1 = Getinfo.getXueLi(getTxt, PjobNamej);
                if (nci1 == "未填写" || nci1 == "")
                {
                    if (PA0138BeginNo > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > PA0138BeginNo && fItem.Index < tempint)
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (tempint - PA0138BeginNo - PA0138IndexTitle.Length < getTxt.Length && tempint - PA0138BeginNo - PA0138IndexTitle.Length < 20)
                        {
                            nci1 = getTxt.Substring(PA0138BeginNo + PA0138IndexTitle.Length, tempint - PA0138BeginNo - PA0138IndexTitle.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (PA0914BeginNo > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > PA0914BeginNo && fItem.Index < tempint && fItem.Value != JK513IndexTitle)
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (getTxt.Length > tempint - PA0914BeginNo - PA0914IndexTitle.Length && tempint - PA0914BeginNo - PA0914IndexTitle.Length < 20)
                        {
                            nci1 = getTxt.Substring(PA0914BeginNo + PA0914IndexTitle.Length, tempint - PA0914BeginNo - PA0914IndexTitle.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (nci1.Trim() == "")
                {
                    string PPJOBGG = "教育经历";
                    nci1 = Getinfo.getXueLi(getTxt, PPJOBGG);
                }
                Getinfo.GetMatchIndex(strTxt, getTxt);

                #region 求职意向
                string jobXingzhi = "";
                if (JK524BeginNo < 0)
                {
                    JK524BeginNo = Getinfo.GetMatchIndex("寻求职位", getTxt);
                }
                string qiwangHangye = "", qiwangAddress = "", qiwangGZ = "", qiwangZhineng = "";
                if (JK509BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK509BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (getTxt.Length > tempint - JK509BeginNo - JK509IndexTitle.Length && tempint - JK509BeginNo - JK509IndexTitle.Length > 0)
                    {
                        qiwangHangye = getTxt.Substring(JK509BeginNo + JK509IndexTitle.Length, tempint - JK509BeginNo - JK509IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (JK200BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK200BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (getTxt.Length > tempint - JK200BeginNo - JK200IndexTitle.Length && tempint - JK200BeginNo - JK200IndexTitle.Length > 0)
                    {
                        qiwangHangye = getTxt.Substring(JK200BeginNo + JK200IndexTitle.Length, tempint - JK200BeginNo - JK200IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (JK514BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK514BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (getTxt.Length > tempint - JK514BeginNo - JK514IndexTitle.Length && tempint - JK514BeginNo - JK514IndexTitle.Length > 0)
                    {
                        qiwangAddress = getTxt.Substring(JK514BeginNo + JK514IndexTitle.Length, tempint - JK514BeginNo - JK514IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (JK519BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK519BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (getTxt.Length > tempint - JK519BeginNo - JK519IndexTitle.Length && tempint - JK519BeginNo - JK519IndexTitle.Length > 0)
                    {
                        qiwangGZ = getTxt.Substring(JK519BeginNo + JK519IndexTitle.Length, tempint - JK519BeginNo - JK519IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (JK0925BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK0925BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (getTxt.Length > tempint - JK0925BeginNo - JK0925IndexTitle.Length && tempint - JK0925BeginNo - JK0925IndexTitle.Length > 0)
                    {
                        qiwangGZ = getTxt.Substring(JK0925BeginNo + JK0925IndexTitle.Length, tempint - JK0925BeginNo - JK0925IndexTitle.Length).Replace("：", "").Replace(":", "") + "年薪";
                    }
                }
                if (JK524BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK524BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint - JK524BeginNo - JK524IndexTitle.Length < getTxt.Length)
                    {
                        if (tempint - JK524BeginNo - JK524IndexTitle.Length > 100)
                            qiwangZhineng = getTxt.Substring(JK524BeginNo + JK524IndexTitle.Length, 99).Replace("：", "").Replace(":", "");
                        else
                            qiwangZhineng = getTxt.Substring(JK524BeginNo + JK524IndexTitle.Length, tempint - JK524BeginNo - JK524IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (JK500BeginNo4 > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK500BeginNo4 && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (getTxt.Length > tempint - JK500BeginNo4 - JK500IndexTitle4.Length && tempint - JK500BeginNo4 - JK500IndexTitle4.Length > 0)
                    {
                        qiwangZhineng = getTxt.Substring(JK500BeginNo4 + JK500IndexTitle4.Length, tempint - JK500BeginNo4 - JK500IndexTitle4.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (JK509BeginNo < 0 && PQ0110BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > PQ0110BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (getTxt.Length > tempint - PQ0110BeginNo - PQ0110IndexTitle.Length && tempint - PQ0110BeginNo - PQ0110IndexTitle.Length > 0)
                    {
                        qiwangHangye = getTxt.Substring(PQ0110BeginNo + PQ0110IndexTitle.Length, tempint - PQ0110BeginNo - PQ0110IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (JK514BeginNo < 0)
                {
                    if (PQ0104BeginNo > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > PQ0104BeginNo && fItem.Index < tempint)
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (getTxt.Length > tempint - PQ0104BeginNo - PQ0104IndexTitle.Length && tempint - PQ0104BeginNo - PQ0104IndexTitle.Length > 0)
                        {
                            qiwangAddress = getTxt.Substring(PQ0104BeginNo + PQ0104IndexTitle.Length, tempint - PQ0104BeginNo - PQ0104IndexTitle.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (JK540BeginNo > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > JK540BeginNo && fItem.Index < tempint)
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (tempint - JK540BeginNo - JK540IndexTitle.Length < getTxt.Length)
                        {
                            qiwangAddress = getTxt.Substring(JK540BeginNo + JK540IndexTitle.Length, tempint - JK540BeginNo - JK540IndexTitle.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (JK519BeginNo < 0)
                {
                    if (PQ0106BeginNo > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > PQ0106BeginNo && fItem.Index < tempint)
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (getTxt.Length > tempint - PQ0106BeginNo - PQ0106IndexTitle.Length && tempint - PQ0106BeginNo - PQ0106IndexTitle.Length > 0)
                        {
                            qiwangGZ = getTxt.Substring(PQ0106BeginNo + PQ0106IndexTitle.Length, tempint - PQ0106BeginNo - PQ0106IndexTitle.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (JK534BeginNo > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > JK534BeginNo && fItem.Index < tempint)
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (getTxt.Length > tempint - JK534BeginNo - JK534IndexTitle.Length)
                        {
                            qiwangGZ = getTxt.Substring(JK534BeginNo + JK534IndexTitle.Length, tempint - JK534BeginNo - JK534IndexTitle.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (JK300BeginNo > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > JK300BeginNo && fItem.Index < tempint)
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (getTxt.Length > tempint - JK300BeginNo - JK300IndexTitle.Length)
                        {
                            qiwangGZ = getTxt.Substring(JK300BeginNo + JK300IndexTitle.Length, tempint - JK300BeginNo - JK300IndexTitle.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (JK524BeginNo < 0)
                {
                    if (PQ0102BeginNo > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > PQ0102BeginNo && fItem.Index < tempint)
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (getTxt.Length > tempint - PQ0102BeginNo - PQ0102IndexTitle.Length && tempint - PQ0102BeginNo - PQ0102IndexTitle.Length > 0)
                        {
                            qiwangZhineng = getTxt.Substring(PQ0102BeginNo + PQ0102IndexTitle.Length, tempint - PQ0102BeginNo - PQ0102IndexTitle.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (JK400BeginNo > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > JK400BeginNo && fItem.Index < tempint)
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (getTxt.Length > tempint - JK400BeginNo - JK400IndexTitle.Length)
                        {
                            qiwangZhineng = getTxt.Substring(JK400BeginNo + JK400IndexTitle.Length, tempint - JK400BeginNo - JK400IndexTitle.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                #endregion

                #region 教育与工作经历文本
                string eduText = "";
                string workText = "";
                if (JK501BeginNo2 > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK501BeginNo2 && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint - JK501BeginNo2 - JK501IndexTitle2.Length < getTxt.Length)
                    {
                        eduText = getTxt.Substring(JK501BeginNo2 + JK501IndexTitle2.Length, tempint - JK501BeginNo2 - JK501IndexTitle2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (PA0110BeginNo2 > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > PA0110BeginNo2 && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint - PA0110BeginNo2 - PA0110IndexTitle2.Length < getTxt.Length)
                    {
                        eduText = getTxt.Substring(PA0110BeginNo2 + PA0110IndexTitle2.Length, tempint - PA0110BeginNo2 - PA0110IndexTitle2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (JK0888BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK0888BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint - JK0888BeginNo - JK0888IndexTitle.Length < getTxt.Length && tempint - JK0888BeginNo - JK0888IndexTitle.Length > 0)
                    {
                        eduText = getTxt.Substring(JK0888BeginNo + JK0888IndexTitle.Length, tempint - JK0888BeginNo - JK0888IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (JK400BeginNo2 > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK400BeginNo2 && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint - JK400BeginNo2 - JK400IndexTitle2.Length < getTxt.Length)
                    {
                        eduText = getTxt.Substring(JK400BeginNo2 + JK400IndexTitle2.Length, tempint - JK400BeginNo2 - JK400IndexTitle2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (JK530BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK530BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint - JK530BeginNo - JK530IndexTitle.Length < getTxt.Length)
                    {
                        workText = getTxt.Substring(JK530BeginNo + JK530IndexTitle.Length, tempint - JK530BeginNo - JK530IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (JK475BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK475BeginNo && fItem.Index < tempint && fItem.Value != "所属行业")
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint - JK475BeginNo - JK475IndexTitle.Length < getTxt.Length)
                    {
                        workText = getTxt.Substring(JK475BeginNo + JK475IndexTitle.Length, tempint - JK475BeginNo - JK475IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (JK350BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK350BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint - JK350BeginNo - JK350IndexTitle.Length < getTxt.Length)
                    {
                        workText = getTxt.Substring(JK350BeginNo + JK350IndexTitle.Length, tempint - JK350BeginNo - JK350IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                #endregion

                #region 目前职位
                string positionHtml = "";
                Get51jobA0206(sourceHtml, ref positionHtml, ref PA0206);
                if (PA0206.Trim() == "")
                {
                    GetZhaopinA0206(sourceHtml, ref positionHtml, ref PA0206, "");
                }
                if (PA0206 == "" && JK528BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK528BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint != 1000000 && tempint - JK528BeginNo - JK528IndexTitle.Length > 0)
                    {
                        PA0206 = getTxt.Substring(JK528BeginNo + JK528IndexTitle.Length, tempint - JK528BeginNo - JK528IndexTitle.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && JK1057BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK1057BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint != 1000000 && tempint - JK1057BeginNo - JK1057IndexTitle.Length > 0)
                    {
                        PA0206 = getTxt.Substring(JK1057BeginNo + JK1057IndexTitle.Length, tempint - JK1057BeginNo - JK1057IndexTitle.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && JK526BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK526BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint != 1000000 && tempint - JK526BeginNo - JK526IndexTitle.Length > 0)
                    {
                        PA0206 = getTxt.Substring(JK526BeginNo + JK526IndexTitle.Length, tempint - JK526BeginNo - JK526IndexTitle.Length).Replace("：", "").Replace(":", "").Replace("最高", "").Trim();
                        if (PA0206.IndexOf("最近工作") > 0) PA0206 = PA0206.Substring(0, PA0206.IndexOf("最近工作"));
                    }
                    PA0206 = PA0206.Replace("最高", "");
                }
                if (PA0206.Length > 150) PA0206 = PA0206.Substring(0, 149);
                #endregion

                GetWorkBeginEndDateFor51Job(getTxt, ref WorkBegin1, ref WorkEnd1);
                if (workText.Trim() == "")
                {
                    string resumeIndexTitle = "简历";
                    int resumeBeginNo = Getinfo.GetMatchIndex(resumeIndexTitle, getTxt);
                    alArrayList.Add(new FlagItem(resumeBeginNo, resumeIndexTitle));
                    if (resumeBeginNo > 0)
                    {
                        int tempint = 1000000; string tmpStr = "";
                        foreach (FlagItem fItem in alArrayList)
                        {
                            if (fItem.Index > resumeBeginNo && fItem.Index < tempint)
                            {
                                tempint = fItem.Index;
                                tmpStr = fItem.Value;
                            }
                        }
                        if (tempint - resumeBeginNo - resumeIndexTitle.Length < getTxt.Length)
                        {
                            workText = getTxt.Substring(resumeBeginNo + resumeIndexTitle.Length, tempint - resumeBeginNo - resumeIndexTitle.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (workText.Trim() != "")
                {
                    jobXingzhi = Getinfo.GetBeginWorkYearForBZ(workText);
                }
                PF1 = eduText.Replace("'", "''");
                PF2 = workText.Replace("'", "''");
                PF3 = Getinfo.GetF2(getTxt);
                this.Pusernamejob = Pusernamejob;
                PjobuseSex = js;
                if (ph2.Length > 15) ph2 = ph2.Substring(0, 12);
                PbirthDay = ph2;
                if (juzhuAdd.Trim() == "")
                {
                    juzhuAdd = Getinfo.GetA0112ChinaHr(getTxt);
                }
                PjuzhuAdd = juzhuAdd;

                #region 目前公司
                if (JK542BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        // "公司：" is skipped, because it sits inside "所在公司：".
                        if (fItem.Index > JK542BeginNo && fItem.Index < tempint && fItem.Value != JK536IndexTitle2)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint != 1000000 && tempint - JK542BeginNo - JK542IndexTitle.Length > 0)
                    {
                        PF4 = getTxt.Substring(JK542BeginNo + JK542IndexTitle.Length, tempint - JK542BeginNo - JK542IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (JK1058BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK1058BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint != 1000000 && tempint - JK1058BeginNo - JK1058IndexTitle.Length > 0)
                    {
                        PF4 = getTxt.Substring(JK1058BeginNo + JK1058IndexTitle.Length, tempint - JK1058BeginNo - JK1058IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (JK538BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK538BeginNo && fItem.Index < tempint && fItem.Value != JK536IndexTitle2)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint != 1000000 && tempint - JK538BeginNo - JK538IndexTitle.Length > 0)
                    {
                        PF4 = getTxt.Substring(JK538BeginNo + JK538IndexTitle.Length, tempint - JK538BeginNo - JK538IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (JK536BeginNo2 > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK536BeginNo2 && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint != 1000000 && tempint - JK536BeginNo2 - JK536IndexTitle2.Length > 0)
                    {
                        PF4 = getTxt.Substring(JK536BeginNo2 + JK536IndexTitle2.Length, tempint - JK536BeginNo2 - JK536IndexTitle2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (PF4 == "")
                {
                    GetBaseInfo companyInfo = new GetBaseInfo();
                    if (wkjy != "")
                    {
                        PF4 = companyInfo.GetF4ForChinaHR(wkjy);
                    }
                    if (PF4 == "")
                    {
                        PF4 = companyInfo.GetF4(getTxt);
                        if (PF4.Trim() == "")
                        {
                            r = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                            m = r.Match(getTxt);
                            g = m.Groups;
                            if (g[0].Value == "")
                            {
                                r = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                m = r.Match(getTxt);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                m = r.Match(getTxt);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                m = r.Match(getTxt);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new Regex("[0-9]{4}\\.[0-9]{1,2}–至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                m = r.Match(getTxt);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new Regex("[0-9]{4}年[0-9]{1,2}月\\-至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                m = r.Match(getTxt);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new Regex("[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                m = r.Match(getTxt);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new Regex("[0-9]{4}\\.[0-9]{1,2}—至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                m = r.Match(getTxt);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new Regex("[0-9]{4}年[0-9]{1,2}月—至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                m = r.Match(getTxt);
                                g = m.Groups;
                            }
                            if (g[0].Value == "")
                            {
                                r = new Regex("[0-9]{4}年[0-9]{1,2}月——至今[a-zA-Z\\u4e00-\\u9fa5]+");
                                m = r.Match(getTxt);
                                g = m.Groups;
                            }
                            if (g[0].Value != "")
                            {
                                string nowCompany = g[0].Value;
                                int nowIndex = nowCompany.IndexOf("至今");
                                if (nowIndex > 0)
                                {
                                    PF4 = nowCompany.Substring(nowIndex, nowCompany.Length - nowIndex).Replace("至今", "");
                                }
                            }
                            if (PF4.Trim() == "")
                            {
                                PF4 = companyInfo.GetF4ForChinaHR(getTxt);
                            }
                        }
                    }
                }
                #endregion
                if (PjuzhuAdd.Trim() == "" && JK520BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK520BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint - JK520BeginNo - JK520IndexTitle.Length < getTxt.Length)
                    {
                        PjuzhuAdd = getTxt.Substring(JK520BeginNo + JK520IndexTitle.Length, tempint - JK520BeginNo - JK520IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                    if (PjuzhuAdd.Length > 5) PjuzhuAdd = PjuzhuAdd.Substring(0, 4);
                }
                if (PjobMoneyJob.Length > 20) PjobMoneyJob = PjobMoneyJob.Substring(0, 19);
                if (PjobMoneyJob == "") PjobMoneyJob = Getinfo.GetNianXinW(getTxt);
                PnianxinJob = PjobMoneyJob;
                if (PnianxinJob.Trim() == "" && JK513BeginNo2 > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK513BeginNo2 && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint - JK513BeginNo2 - JK513IndexTitle2.Length < getTxt.Length)
                    {
                        PnianxinJob = getTxt.Substring(JK513BeginNo2 + JK513IndexTitle2.Length, tempint - JK513BeginNo2 - JK513IndexTitle2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (PnianxinJob.Trim() == "" && JK531BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK531BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint - JK531BeginNo - JK531IndexTitle.Length < getTxt.Length)
                    {
                        PnianxinJob = getTxt.Substring(JK531BeginNo + JK531IndexTitle.Length, tempint - JK531BeginNo - JK531IndexTitle.Length).Replace("：", "").Replace(":", "");
                        if (PnianxinJob.Length > 2) PnianxinJob = PnianxinJob.Substring(0, 2);
                    }
                }
                PbizhongJob = PjobBizhong;
                Pemail = jlxxx;
                Phomephone51job = ph5;
                Pworkphone51job = ph6;
                if (ph4.Length > 20) ph4 = ph4.Substring(0, 19);
                Pphone51job = ph4.Replace("'", "''");
                PnianxianJob = A0806;
                PhukouAdd = nci;
                PnamePYDM = namePYDM;
                Pxueli = nci1;
                PjobXingzhi = jobXingzhi;
                if (qiwangAddress.Length > 100) qiwangAddress = qiwangAddress.Substring(0, 99);
                PqiwangWorkAddress = qiwangAddress;
                if (PqiwangWorkAddress.Trim() == "" && JK515BeginNo > 0)
                {
                    int tempint = 1000000; string tmpStr = "";
                    foreach (FlagItem fItem in alArrayList)
                    {
                        if (fItem.Index > JK515BeginNo && fItem.Index < tempint)
                        {
                            tempint = fItem.Index;
                            tmpStr = fItem.Value;
                        }
                    }
                    if (tempint - JK515BeginNo - JK515IndexTitle.Length < getTxt.Length)
                    {
                        PqiwangWorkAddress = getTxt.Substring(JK515BeginNo + JK515IndexTitle.Length, tempint - JK515BeginNo - JK515IndexTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                PqiwangWorkJob = qiwangHangye;
                PqiwangZhineng = qiwangZhineng;
                if (qiwangGZ.Length > 20) qiwangGZ = qiwangGZ.Substring(0, 19);
                PqiwangGZ = qiwangGZ;
                PA0105 = PA0105Info;
                if (fromFlag == 4)
                {
                    r = new Regex("工作经历[：]{0,1}[0-9]{4}[\\.0-9\\/\\-至今]{2,30}");
                    m = r.Match(getTxt);
                    g = m.Groups;
                    string workDate = g[0].Value;
                    if (workDate.Trim() != "")
                    {
                        workDate = workDate.Replace("工作经历", "").Replace("：", "");
                        int datePos = workDate.IndexOf("-");
                        if (datePos > 0)
                        {
                            WorkBegin1 = workDate.Substring(0, datePos);
                            WorkEnd1 = workDate.Substring(datePos + 1, workDate.Length - datePos - 1);
                        }
                    }
                    else
                    {
                        // Without a year right after the heading the range may start with a
                        // month, as in "工作经历08/2003-09/2005".
                        r = new Regex("工作经历[：]{0,1}[\\.0-9\\/\\-至今]{2,30}");
                        m = r.Match(getTxt);
                        g = m.Groups;
                        workDate = g[0].Value;
                        if (workDate.Trim() != "")
                        {
                            workDate = workDate.Replace("工作经历", "").Replace("：", "");
                            int datePos = workDate.IndexOf("-");
                            if (datePos > 0)
                            {
                                WorkBegin1 = workDate.Substring(0, datePos);
                                WorkEnd1 = workDate.Substring(datePos + 1, workDate.Length - datePos - 1);
                            }
                        }
                    }
                }
                else if (fromFlag == 2)
                {
                    r = new Regex("工作经验[0-9\\/\\-至今]{2,30}：");
                    m = r.Match(getTxt);
                    g = m.Groups;
                    string workDate = g[0].Value;
                    if (workDate.Trim() != "")
                    {
                        workDate = workDate.Replace("工作经验", "");
                        int datePos = workDate.IndexOf("--");
                        if (datePos > 0)
                        {
                            WorkBegin1 = workDate.Substring(0, datePos);
                            WorkEnd1 = workDate.Substring(datePos + 2, workDate.Length - datePos - 2);
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

    }
}
