/*
 * Parses one candidate profile from a saved LinkedIn page (sourceHtml) and its plain text
 * (getTxt), writing the results into fields of the partial class rather than returning them. First
 * it records the position of every known Chinese caption in the text as FlagItem entries. A
 * caption's value is later read from the end of the caption up to the nearest entry that starts
 * after it. It then cuts the work-experience block out of the HTML between section markers and
 * splits it into TWork entries in alWork, and passes the education block to
 * GetEducationalExperienceForLinkedinEnglish. Name, birth, city, contacts, salary and expectations
 * are each filled through a chain of fallbacks that runs only while the value is still empty, so
 * the order of attempts decides which source wins.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// Returns true when the pass completes and false when an exception escapes the outer try;
        /// fields written before such a failure keep their values. A non-empty strFileName switches
        /// phone parsing to the home and work phone captions and turns off the Phone/Email span
        /// fallback. blAnanlyProject gates reading the name, email and mobile number, and fromFlag
        /// 4 or 2 selects the final overall date-range pass.
        /// </summary>
        public bool FlagFoxmailInfoForLinkedInNewForEnglish(string sourceHtml, string getTxt, string getUser, int fromFlag, string strFileName, bool blAnanlyProject)
        {

            // True when the page carries the notification aria-label marker after position 0; it
            // is also set when the name is later read from that same marker. The work-entry
            // finishing step reads it to take a missing title from the text before the company.
            bool blLinkedInNewForEnglish = false;
            if (sourceHtml.IndexOf("aria-label=\"Manage notifications about") > 0)
            {
                blLinkedInNewForEnglish = true;
            }
            // Everything below runs inside this try. Inner tries swallow their own errors so that
            // one failed section does not stop the rest, and only an error raised outside them
            // reaches the catch that returns false.
            try
            {
            // getZHkey supplies the position searches used throughout. The code treats a negative
            // result as not found, and most checks are written as > 0, so a caption at position 0
            // counts as missing too. ExtractPersonalInformation turns HTML chunks into text.
            GetBaseInfo getZHkey = new GetBaseInfo();
            ClearHtml ExtractPersonalInformation = new ClearHtml();

            string baseInfoKey = "基本信息";
            int jbxxIndex = getZHkey.GetMatchIndex(baseInfoKey, getTxt);
            if (jbxxIndex < 0)
            {
                jbxxIndex = getZHkey.GetMatchIndex("个人信息", getTxt);
            }
            // alFlagItem gets a FlagItem (position, caption) for every caption searched below,
            // found or not. A caption's value ends at the smallest entry position greater than the
            // caption's start, so every caption, wanted or not, also acts as a boundary for its
            // neighbours. Entries with a negative position can never be that boundary, and the
            // order of adds does not matter because only the minimum is kept.
            ArrayList alFlagItem = new ArrayList();
            // The key strings are resume captions such as name, sex, place of residence, years of
            // work, household registration and current annual salary. Several are substrings of
            // others, for example 电话 inside 家庭电话 and 公司电话, 地址 inside 家庭地址, and 户口 inside 户口所在地.
            // Where a shorter caption could end a value inside the longer caption, later lookups
            // skip it by its text.
            string key48 = "姓名";
            string key47 = "性别";
            string key60 = "居住地";
            string dkey1 = "工作年限";
            string key54 = "户口";
            string dkey2 = "目前年薪";

            string key31 = "地址";
            string key32 = "邮编";
            string key20 = "家庭电话";
            string key35 = "移动电话";
            string key38 = "个人主页";
            string key33 = "公司电话";
            string key34 = "传呼机";
            string key6 = "证件类型";
            string key27 = "证件号";
            string key11 = "毕业学校";
            string dkey3 = "学历";
            string key14 = "联系电话";
            string key5 = "年龄";
            string key15 = "工作类型";
            string key12 = "教育程度";
            string dkey4 = "期望职位";
            string dkey5 = "期望薪资";
            string dkey6 = "期望工作地点";
            string dkey7 = "期望行业";

            string key53 = "职业专长";
            string key37 = "电子邮箱";
            // 电话 is used only as a caption and boundary. Because it also occurs inside 家庭电话, 移动电话,
            // 公司电话 and 联系电话, its recorded position can fall inside one of those captions, which is
            // why the home-phone lookup ignores it.
            string key16 = "电话";
            string key66 = "求职意向";
            string key7 = "到岗所需时间";
            string key4 = "出生日期";
            string dkey8 = "现住址";
            string key56 = "专业";
            string key61 = "出生年月";
            string key10 = "出身年月";
            string key8 = "工作经验";
            string key45 = "学历以及专业";
            string dkey9 = "E-mail";
            string dkey10 = "原籍";
            string dkey11 = "政治面貌";
            string key79 = "民族";
            string key9 = "毕业院校";

            string key51 = "自我评价";
            string dkey12 = "教育背景";
            string key72 = "教育经历";

            string key80 = "项目经验";
            string key64 = "语言能力";
            string dkey13 = "手机";
            // Ekey1 only labels the entry for the case-insensitive email position computed from
            // the lowered text.
            string Ekey1 = "Email";
            string dkey14 = "IT技能";
            string dkey15 = "电子邮件";
            string key41 = "特长技能";
            string key57 = "籍贯";
            string key55 = "希望行业";
            string key44 = "目标地点";
            string key13 = "期望工资";
            string key19 = "目标职能";
            string key40 = "期望薪金";
            string key63 = "英语水平";
            string key30 = "技术特长";
            string key26 = "工作经历";
            string key1 = "出生地";
            string key21 = "宿舍电话";
            string key42 = "户口所在地";
            string dkey34 = "期望工作地区";
            string key28 = "目前单位";

            string key50 = "个人评价";
            string key70 = "培训经历";
            string key39 = "项目经历";
            string key59 = "国籍";
            string dkey16 = "QQ";


            string key18 = "期望从事职业";
            string key67 = "教育培训";
            string key65 = "语言水平";
            string dkey17 = "目前状况";
            string dkey18 = "到岗时间";
            string dkey19 = "婚姻状况";
            string key3 = "期望年薪";
            string key75 = "家庭地址";
            string key69 = "附加信息";
            string key17 = "期望从事行业";
            string dkey20 = "期望月薪";
            string dkey21 = "性別";
            string dkey22 = "身高";
            string dkey23 = "公司性质";
            string dkey24 = "工作性质";
            string dkey25 = "期望薪水";
            string dkey26 = "身份证号";
            string dkey27 = "薪酬要求";
            string dkey28 = "目前从事工作情况";
            string key36 = "工作简历";
            string key71 = "个人技能及特长";
            string key73 = "学习简历";
            string key43 = "外语及水平";
            string key22 = "目前从事岗位";
            string key52 = "户籍所在地";
            string key77 = "从事现岗位时间";

            // From here on the captions end with a full-width colon, so they match only where the
            // text has that colon right after the caption.
            string key82 = "公司名称：";
            string key83 = "所任职位：";
            string key84 = "目前薪金：";
            string key58 = "职业发展意向：";
            string key24 = "期望地点：";
            string key86 = "期望月薪：";
            string key87 = "所在地：";

            string key88 = "个人信息";
            string key89 = "所属行业";
            string key90 = "职位：";
            string key91 = "目前岗位：";
            string key92 = "目前薪资：";
            string key93 = "公司：";
            string key94 = "行业：";
            // ]公司： contains 公司：, so both are found at nearby positions. The current-company lookup
            // for ]公司： therefore ignores the 公司： entry when looking for the end of its value.
            string key95 = "]公司：";
            string key96 = "所在公司：";
            string key97 = "工作描叙：";
            string key98 = "工作职位：";
            string key99 = "最近工作";
            string key100 = "推荐职位：";
            // These two captions are English words written without spaces. DateofBirth ends in a
            // full-width colon, while CurrentWorkingPlace ends in an ASCII one.
            string key101 = "CurrentWorkingPlace:";
            string key102 = "DateofBirth：";
            string key103 = "中文名：";
            string key23 = "学校：";
            string key29 = "汇报对象";

            // key25 has the same text as key67, so two entries share one position. The duplicate
            // has no effect, because boundary searches keep only the smallest later position.
            string key25 = "教育培训";
            string key46 = "其它技能";
            // gzjlIndex is the position of the first year-to-year range, such as 2015年3月-2018年6月
            // or 2015.03～2018.06, where each year must start with 1 or 2. It is used only to
            // choose the 工作经历 caption that sits before the first dated entry.
            int gzjlIndex = getZHkey.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);
            // Each caption's position is recorded as soon as it is found. Many of these locals are
            // read again far below as the start of a value, so renaming or reordering them changes
            // which value is read.
            int A0101Index = getZHkey.GetMatchIndex(key48, getTxt);
            alFlagItem.Add(new FlagItem(A0101Index, key48));

            int sexIndex = getZHkey.GetMatchIndex(key47, getTxt);
            alFlagItem.Add(new FlagItem(sexIndex, key47));

            int A0192AIndex = getZHkey.GetMatchIndex(key60, getTxt);
            alFlagItem.Add(new FlagItem(A0192AIndex, key60));
            int nianxianIndex = getZHkey.GetMatchIndex(dkey1, getTxt);
            alFlagItem.Add(new FlagItem(nianxianIndex, dkey1));
            int hukouIndex = getZHkey.GetMatchIndex(key54, getTxt);
            alFlagItem.Add(new FlagItem(hukouIndex, key54));
            int nianxinIndex = getZHkey.GetMatchIndex(dkey2, getTxt);
            alFlagItem.Add(new FlagItem(nianxinIndex, dkey2));

            int addressIndex = getZHkey.GetMatchIndex(key31, getTxt);
            alFlagItem.Add(new FlagItem(addressIndex, key31));
            int zipIndex = getZHkey.GetMatchIndex(key32, getTxt);
            alFlagItem.Add(new FlagItem(zipIndex, key32));
            int mp = getZHkey.GetMatchIndex(key35, getTxt);
            alFlagItem.Add(new FlagItem(mp, key35));
            int telphone = getZHkey.GetMatchIndex(key20, getTxt);
            alFlagItem.Add(new FlagItem(telphone, key20));
            int Em = getZHkey.GetMatchIndex(key38, getTxt);
            alFlagItem.Add(new FlagItem(Em, key38));
            int worktel = getZHkey.GetMatchIndex(key33, getTxt);
            alFlagItem.Add(new FlagItem(worktel, key33));

            int bippho = getZHkey.GetMatchIndex(key34, getTxt);
            alFlagItem.Add(new FlagItem(bippho, key34));

            int zjTypeIndex = getZHkey.GetMatchIndex(key6, getTxt);
            alFlagItem.Add(new FlagItem(zjTypeIndex, key6));
            int zjNoIndex = getZHkey.GetMatchIndex(key27, getTxt);
            alFlagItem.Add(new FlagItem(zjNoIndex, key27));

            int schoolIndex = getZHkey.GetMatchIndex(key11, getTxt);
            alFlagItem.Add(new FlagItem(schoolIndex, key11));

            int educateIndex = getZHkey.GetMatchIndex(dkey3, getTxt);
            alFlagItem.Add(new FlagItem(educateIndex, dkey3));

            int mobjphoneIds = getZHkey.GetMatchIndex(key14, getTxt);
            alFlagItem.Add(new FlagItem(mobjphoneIds, key14));

            int A0107Index = getZHkey.GetMatchIndex(key5, getTxt);
            alFlagItem.Add(new FlagItem(A0107Index, key5));
            int gongzuoType = getZHkey.GetMatchIndex(key15, getTxt);
            alFlagItem.Add(new FlagItem(gongzuoType, key15));
            int edcateTypeIndex = getZHkey.GetMatchIndex(key12, getTxt);
            alFlagItem.Add(new FlagItem(edcateTypeIndex, key12));
            int MA0101OneIndex = getZHkey.GetMatchIndex(dkey4, getTxt);
            alFlagItem.Add(new FlagItem(MA0101OneIndex, dkey4));
            int MA0174OneIndex = getZHkey.GetMatchIndex(dkey5, getTxt);
            alFlagItem.Add(new FlagItem(MA0174OneIndex, dkey5));
            int MA0192AOneIndex = getZHkey.GetMatchIndex(dkey6, getTxt);
            alFlagItem.Add(new FlagItem(MA0192AOneIndex, dkey6));

            int MA0179OneIndex = getZHkey.GetMatchIndex(dkey7, getTxt);
            alFlagItem.Add(new FlagItem(MA0179OneIndex, dkey7));

            int A0136Index = getZHkey.GetMatchIndex(key53, getTxt);
            alFlagItem.Add(new FlagItem(A0136Index, key53));
            int A0116Index = getZHkey.GetMatchIndex(key37, getTxt);
            alFlagItem.Add(new FlagItem(A0116Index, key37));
            int A0111Index = getZHkey.GetMatchIndex(key16, getTxt);
            alFlagItem.Add(new FlagItem(A0111Index, key16));

            int qiuzhiIndex = getZHkey.GetMatchIndex(key66, getTxt);
            alFlagItem.Add(new FlagItem(qiuzhiIndex, key66));

            int begDateIndex = getZHkey.GetMatchIndex(key7, getTxt);
            alFlagItem.Add(new FlagItem(begDateIndex, key7));

            int birIndex = getZHkey.GetMatchIndex(key4, getTxt);
            alFlagItem.Add(new FlagItem(birIndex, key4));

            int j0101_1Index = getZHkey.GetMatchIndex(dkey8, getTxt);
            alFlagItem.Add(new FlagItem(j0101_1Index, dkey8));

            int zhuanIndex = getZHkey.GetMatchIndex(key56, getTxt);
            alFlagItem.Add(new FlagItem(zhuanIndex, key56));

            int out2Index = getZHkey.GetMatchIndex(key61, getTxt);
            alFlagItem.Add(new FlagItem(out2Index, key61));
            int out1INdex = getZHkey.GetMatchIndex(key10, getTxt);
            alFlagItem.Add(new FlagItem(out1INdex, key10));
            // Unlike the other captions, 工作经验 is located with LastIndexOf, so its entry marks the
            // last occurrence in the text rather than the first.
            int expIndex = getTxt.LastIndexOf(key8);
            alFlagItem.Add(new FlagItem(expIndex, key8));
            int xlandzyIndex = getZHkey.GetMatchIndex(key45, getTxt);
            alFlagItem.Add(new FlagItem(xlandzyIndex, key45));
            int dz2Index = getZHkey.GetMatchIndex(dkey9, getTxt);
            alFlagItem.Add(new FlagItem(dz2Index, dkey9));
            int dz1Index = getZHkey.GetMatchIndex(dkey10, getTxt);
            alFlagItem.Add(new FlagItem(dz1Index, dkey10));
            int zM_MIndex = getZHkey.GetMatchIndex(dkey11, getTxt);
            alFlagItem.Add(new FlagItem(zM_MIndex, dkey11));
            int nationIndex = getZHkey.GetMatchIndex(key79, getTxt);
            alFlagItem.Add(new FlagItem(nationIndex, key79));
            int collegeIndex = getZHkey.GetMatchIndex(key9, getTxt);
            alFlagItem.Add(new FlagItem(collegeIndex, key9));
            int ss = getZHkey.GetMatchIndex(key51, getTxt);
            alFlagItem.Add(new FlagItem(ss, key51));
            int eduBackIndex = getZHkey.GetMatchIndex(dkey12, getTxt);
            alFlagItem.Add(new FlagItem(eduBackIndex, dkey12));
            int eduExpIndex = getZHkey.GetMatchIndex(key72, getTxt);
            alFlagItem.Add(new FlagItem(eduExpIndex, key72));


            int methodIndex = getZHkey.GetMatchIndex(key80, getTxt);
            alFlagItem.Add(new FlagItem(methodIndex, key80));
            int jobTeclend = getZHkey.GetMatchIndex(key64, getTxt);
            alFlagItem.Add(new FlagItem(jobTeclend, key64));

            int mobIndex = getZHkey.GetMatchIndex(dkey13, getTxt);
            alFlagItem.Add(new FlagItem(mobIndex, dkey13));
            // The text is lowered before the search, so Email, EMAIL and email all match. E-mail
            // does not match here; it has its own entry through dkey9.
            int emailIndex = getTxt.ToLower().IndexOf("email");
            alFlagItem.Add(new FlagItem(emailIndex, Ekey1));
            int ITIndex = getTxt.ToLower().IndexOf("it技能");

            alFlagItem.Add(new FlagItem(ITIndex, dkey14));
            int mobIndex23 = getZHkey.GetMatchIndex(dkey15, getTxt);
            alFlagItem.Add(new FlagItem(mobIndex23, dkey15));
            int A0137Index = getZHkey.GetMatchIndex(key41, getTxt);
            alFlagItem.Add(new FlagItem(A0137Index, key41));
            int K0119Index = getZHkey.GetMatchIndex(key57, getTxt);
            alFlagItem.Add(new FlagItem(K0119Index, key57));
            int K0120Index = getZHkey.GetMatchIndex(key55, getTxt);
            alFlagItem.Add(new FlagItem(K0120Index, key55));
            int K0121Index = getZHkey.GetMatchIndex(key44, getTxt);
            alFlagItem.Add(new FlagItem(K0121Index, key44));
            int K0122Index = getZHkey.GetMatchIndex(key13, getTxt);
            alFlagItem.Add(new FlagItem(K0122Index, key13));
            int K0123Index = getZHkey.GetMatchIndex(key19, getTxt);
            alFlagItem.Add(new FlagItem(K0123Index, key19));
            int K0124Index = getZHkey.GetMatchIndex(key40, getTxt);
            alFlagItem.Add(new FlagItem(K0124Index, key40));
            int K0125Index = getZHkey.GetMatchIndex(key63, getTxt);
            alFlagItem.Add(new FlagItem(K0125Index, key63));
            int K0110AIndex = getZHkey.GetMatchIndex(key30, getTxt);
            alFlagItem.Add(new FlagItem(K0110AIndex, key30));
            // mIndex1 prefers the last 工作经历 before the first dated range. Example: in
            // 个人信息…工作经历…工作经历：2015.03-2018.06, the range is found first, the text before it is
            // searched backwards, and the second caption is chosen. With no range (gzjlIndex not
            // above 0), or no caption before the range, the first match anywhere in the text is
            // used.
            int mIndex1 = -1;
            if (gzjlIndex > 0)
            {
                mIndex1 = getTxt.Substring(0, gzjlIndex).LastIndexOf(key26);
            }
            if (mIndex1 == -1)
            {
                mIndex1 = getZHkey.GetMatchIndex(key26, getTxt);
            }
            alFlagItem.Add(new FlagItem(mIndex1, key26));
            int K0112Index = getZHkey.GetMatchIndex(key1, getTxt);
            alFlagItem.Add(new FlagItem(K0112Index, key1));
            int K0113Index = getZHkey.GetMatchIndex(key21, getTxt);
            alFlagItem.Add(new FlagItem(K0113Index, key21));
            int YPD0109Index = getZHkey.GetMatchIndex(key42, getTxt);
            alFlagItem.Add(new FlagItem(YPD0109Index, key42));
            int YPD0110Index = getZHkey.GetMatchIndex(dkey34, getTxt);
            alFlagItem.Add(new FlagItem(YPD0110Index, dkey34));
            int YPD0111Index = getZHkey.GetMatchIndex(key28, getTxt);
            alFlagItem.Add(new FlagItem(YPD0111Index, key28));
            int A0189Index = getZHkey.GetMatchIndex(key50, getTxt);
            alFlagItem.Add(new FlagItem(A0189Index, key50));
            int trainIndex = getZHkey.GetMatchIndex(key70, getTxt);
            alFlagItem.Add(new FlagItem(trainIndex, key70));
            int Index5 = getZHkey.GetMatchIndex(key39, getTxt);
            alFlagItem.Add(new FlagItem(Index5, key39));
            int Index7 = getZHkey.GetMatchIndex(key59, getTxt);
            alFlagItem.Add(new FlagItem(Index7, key59));
            int Index8 = getZHkey.GetMatchIndex(dkey16, getTxt);
            alFlagItem.Add(new FlagItem(Index8, dkey16));
            int Index9 = getZHkey.GetMatchIndex(key18, getTxt);
            alFlagItem.Add(new FlagItem(Index9, key18));
            int Index10 = getZHkey.GetMatchIndex(key67, getTxt);
            alFlagItem.Add(new FlagItem(Index10, key67));
            int Index11 = getZHkey.GetMatchIndex(key65, getTxt);
            alFlagItem.Add(new FlagItem(Index11, key65));
            int Index12 = getZHkey.GetMatchIndex(dkey17, getTxt);
            alFlagItem.Add(new FlagItem(Index12, dkey17));
            int Index13 = getZHkey.GetMatchIndex(dkey18, getTxt);
            alFlagItem.Add(new FlagItem(Index13, dkey18));
            int Index14 = getZHkey.GetMatchIndex(dkey19, getTxt);
            alFlagItem.Add(new FlagItem(Index14, dkey19));
            int Index15 = getZHkey.GetMatchIndex(key3, getTxt);
            alFlagItem.Add(new FlagItem(Index15, key3));
            int Index16 = getZHkey.GetMatchIndex(key75, getTxt);
            alFlagItem.Add(new FlagItem(Index16, key75));
            int Index17 = getZHkey.GetMatchIndex(key69, getTxt);
            alFlagItem.Add(new FlagItem(Index17, key69));
            int Index18 = getZHkey.GetMatchIndex(key17, getTxt);
            alFlagItem.Add(new FlagItem(Index18, key17));
            int Index19 = getZHkey.GetMatchIndex(dkey20, getTxt);
            alFlagItem.Add(new FlagItem(Index19, dkey20));
            int Index20 = getZHkey.GetMatchIndex(dkey21, getTxt);
            alFlagItem.Add(new FlagItem(Index20, dkey21));
            int Index21 = getZHkey.GetMatchIndex(dkey22, getTxt);
            alFlagItem.Add(new FlagItem(Index21, dkey22));
            int Index22 = getZHkey.GetMatchIndex(dkey23, getTxt);
            alFlagItem.Add(new FlagItem(Index22, dkey23));
            int Index23 = getZHkey.GetMatchIndex(dkey24, getTxt);
            alFlagItem.Add(new FlagItem(Index23, dkey24));
            int Index24 = getZHkey.GetMatchIndex(dkey25, getTxt);
            alFlagItem.Add(new FlagItem(Index24, dkey25));
            int Index25 = getZHkey.GetMatchIndex(dkey26, getTxt);
            alFlagItem.Add(new FlagItem(Index25, dkey26));
            int Index26 = getZHkey.GetMatchIndex(dkey27, getTxt);
            alFlagItem.Add(new FlagItem(Index26, dkey27));
            int Index27 = getZHkey.GetMatchIndex(dkey28, getTxt);
            alFlagItem.Add(new FlagItem(Index27, dkey28));
            int Index28 = getZHkey.GetMatchIndex(key36, getTxt);
            alFlagItem.Add(new FlagItem(Index28, key36));
            int Index29 = getZHkey.GetMatchIndex(key71, getTxt);
            alFlagItem.Add(new FlagItem(Index29, key71));
            int Index30 = getZHkey.GetMatchIndex(key73, getTxt);
            alFlagItem.Add(new FlagItem(Index30, key73));
            int Index31 = getZHkey.GetMatchIndex(key43, getTxt);
            alFlagItem.Add(new FlagItem(Index31, key43));
            int Index32 = getZHkey.GetMatchIndex(key22, getTxt);
            alFlagItem.Add(new FlagItem(Index32, key22));
            int Index33 = getZHkey.GetMatchIndex(key52, getTxt);
            alFlagItem.Add(new FlagItem(Index33, key52));
            int Index34 = getZHkey.GetMatchIndex(key77, getTxt);
            alFlagItem.Add(new FlagItem(Index34, key77));

            int Index35 = getZHkey.GetMatchIndex(key82, getTxt);
            alFlagItem.Add(new FlagItem(Index35, key82));
            int Index36 = getZHkey.GetMatchIndex(key83, getTxt);
            alFlagItem.Add(new FlagItem(Index36, key83));
            int Index37 = getZHkey.GetMatchIndex(key84, getTxt);
            alFlagItem.Add(new FlagItem(Index37, key84));
            int Index38 = getZHkey.GetMatchIndex(key58, getTxt);
            alFlagItem.Add(new FlagItem(Index38, key58));
            int Index39 = getZHkey.GetMatchIndex(key24, getTxt);
            alFlagItem.Add(new FlagItem(Index39, key24));
            int Index40 = getZHkey.GetMatchIndex(key86, getTxt);
            alFlagItem.Add(new FlagItem(Index40, key86));
            int Index41 = getZHkey.GetMatchIndex(key87, getTxt);
            alFlagItem.Add(new FlagItem(Index41, key87));
            int Index42 = getZHkey.GetMatchIndex(key88, getTxt);
            alFlagItem.Add(new FlagItem(Index42, key88));
            int Index43 = getZHkey.GetMatchIndex(key89, getTxt);
            alFlagItem.Add(new FlagItem(Index43, key89));

            int Index47 = getZHkey.GetMatchIndex(key91, getTxt);
            alFlagItem.Add(new FlagItem(Index47, key91));
            int Index48 = getZHkey.GetMatchIndex(key92, getTxt);
            alFlagItem.Add(new FlagItem(Index48, key92));
            int Index49 = getZHkey.GetMatchIndex(key93, getTxt);
            alFlagItem.Add(new FlagItem(Index49, key93));
            // Index46 is the 职位： caption searched only after the first 公司：, then shifted back to a
            // whole-text position. Example: 公司： at 100 and 职位： 12 characters into the rest of the
            // text gives 112. If 公司： is missing, or no match above 0 follows it, a whole-text
            // search result is added as a further entry.
            int Index46 = 0;
            if (Index49 > 0 && Index49 < getTxt.Length)
            {
                Index46 = getZHkey.GetMatchIndex(key90, getTxt.Substring(Index49, getTxt.Length - Index49));
                if (Index46 > 0)
                {
                    Index46 += Index49;
                }
                alFlagItem.Add(new FlagItem(Index46, key90));
            }
            if (Index46 <= 0)
            {
                Index46 = getZHkey.GetMatchIndex(key90, getTxt);
                alFlagItem.Add(new FlagItem(Index46, key90));
            }
            int Index50 = getZHkey.GetMatchIndex(key94, getTxt);
            alFlagItem.Add(new FlagItem(Index50, key94));
            int Index51 = getZHkey.GetMatchIndex(key95, getTxt);
            alFlagItem.Add(new FlagItem(Index51, key95));
            int Index52 = getZHkey.GetMatchIndex(key96, getTxt);
            alFlagItem.Add(new FlagItem(Index52, key96));
            int Index53 = getZHkey.GetMatchIndex(key97, getTxt);
            alFlagItem.Add(new FlagItem(Index53, key97));
            int Index54 = getZHkey.GetMatchIndex(key98, getTxt);
            alFlagItem.Add(new FlagItem(Index54, key98));
            int Index55 = getZHkey.GetMatchIndex(key99, getTxt);
            alFlagItem.Add(new FlagItem(Index55, key99));
            int Index56 = getZHkey.GetMatchIndex(key100, getTxt);
            alFlagItem.Add(new FlagItem(Index56, key100));
            int Index57 = getZHkey.GetMatchIndex(key101, getTxt);
            alFlagItem.Add(new FlagItem(Index57, key101));
            int Index58 = getZHkey.GetMatchIndex(key102, getTxt);
            alFlagItem.Add(new FlagItem(Index58, key102));
            int Index59 = getZHkey.GetMatchIndex(key103, getTxt);
            alFlagItem.Add(new FlagItem(Index59, key103));
            int Index60 = getZHkey.GetMatchIndex(key23, getTxt);
            alFlagItem.Add(new FlagItem(Index60, key23));
            int Index61 = getZHkey.GetMatchIndex(key29, getTxt);
            alFlagItem.Add(new FlagItem(Index61, key29));
            int Index62 = getZHkey.GetMatchIndex(key25, getTxt);
            alFlagItem.Add(new FlagItem(Index62, key25));
            int Index63 = getZHkey.GetMatchIndex(key46, getTxt);
            alFlagItem.Add(new FlagItem(Index63, key46));
            // Sex is decided by whichever of 男 or 女 appears first at a position above 0. Example:
            // 女 at 30 and 男 at 80 gives 女. Without either, 先生 or 小姐 decides, and with none of
            // these sexStr stays empty.
            string int3 = "男";
            string int2 = "女";
            int int1 = getZHkey.GetMatchIndex(int3, getTxt);
            int int0 = getZHkey.GetMatchIndex(int2, getTxt);
            string sexStr = "";
            if (int1 > 0 && (int0 <= 0 || int1 < int0))
            {
                sexStr = int3;
                sexIndex = int1 - key47.Length;
            }
            else if (int0 > 0)
            {
                sexStr = int2;
                sexIndex = int0 - key47.Length;
            }
            else if (getZHkey.GetMatchIndex("先生", getTxt) > 0)
            {
                sexStr = "男";
            }
            else if (getZHkey.GetMatchIndex("小姐", getTxt) > 0)
            {
                sexStr = "女";
            }

            Regex reg = null;
            Match mat = null;
            GroupCollection groups = null;
            ExtractPersonalInformation.parsehtmlEnglish1(sourceHtml);


            // strList will hold the work-experience block cut from the HTML, and the loop consumes
            // it entry by entry. strBD keeps the full block for the current-company fallback.
            // intChinaHr3, 4 and 5 become the starts of the experience, project and education
            // sections, and intChinaHr6 the end of education.
            string strList = "";
            string strBD = "";
            int intChinaHr3 = -1;
            int intChinaHr4 = -1;
            int intChinaHr5 = -1;
            int intChinaHr6 = -1;
            try
            {
                // spIndex1 is the number of characters after intChinaHr3 at which the block
                // starts. 4 skips a four-character caption such as 工作经历, and 0 starts at a date.
                // The sentinel 9999 means the start is an HTML marker that stays in the block.
                int spIndex1 = 4;
                intChinaHr3 = -1;
                // First source: a semibold h3 title. When it matches, its position starts the
                // block and none of the other experience searches below run.
                reg = new Regex("class\\=\"Sans\\-17px\\-black\\-85\\%\\-semibold\"\\>.+\\<\\/h3\\>");
                mat = reg.Match(sourceHtml);
                groups = mat.Groups;
                if (groups[0].Value != "")
                {
                    spIndex1 = 9999;
                    intChinaHr3 = groups[0].Index;
                }
                if (intChinaHr3 < 0)
                {
                    // Second source: the hidden Experience span of the newer layout.
                    intChinaHr3 = sourceHtml.IndexOf("<span class=\"visually-hidden\"><!---->Experience<!----></span>");

                    if (intChinaHr3 > 0)
                    {
                        spIndex1 = 9999;
                        // Company rows without a logo get alt="" inserted after their placeholder
                        // div, so the entry splitter, which splits at alt=, finds them as well.
                        // The entry step later recognises these rows because their text starts
                        // with alt="". Every search after this point runs on the modified HTML.
                        sourceHtml = sourceHtml.Replace("<div class=\"EntityPhoto-square-3-ghost-company ivm-view-attr__ghost-entity  \">", "<div class=\"EntityPhoto-square-3-ghost-company ivm-view-attr__ghost-entity  \">alt=\"\"");
                    }
                }
                if (intChinaHr3 < 0)
                {
                    // Next come Chinese captions followed by a year. These checks use < 1, so a
                    // match at position 0 also falls through to the next pattern.
                    intChinaHr3 = getZHkey.GetMatchIndex("工作经历[0-9]{4}", sourceHtml);
                    if (intChinaHr3 < 1)
                    {
                        intChinaHr3 = getZHkey.GetMatchIndex("工作经验WorkingExperience", sourceHtml);
                    }
                }
                if (intChinaHr3 < 0)
                {
                    intChinaHr3 = getZHkey.GetMatchIndex("工作经历：[0-9]{4}", sourceHtml);
                    if (intChinaHr3 < 1)
                    {
                        intChinaHr3 = getZHkey.GetMatchIndex("工作经历.+[0-9]{4}", sourceHtml);
                    }
                }
                if (intChinaHr3 < 0)
                {
                    intChinaHr3 = getZHkey.GetMatchIndex("工作履历[:：]{0,1}[0-9]{4}", sourceHtml);
                }
                if (intChinaHr3 < 0)
                {
                    // Dated fallback: the first range ending in 至今, for example 2016.3-至今 or
                    // 2016--至今. The block then starts at the date itself, so spIndex1 is set to 0.
                    intChinaHr3 = getZHkey.GetMatchIndex("[0-9]{4}[\\.]{0,1}[0-8]{1,2}[\\-]{1,2}至今", sourceHtml);
                    if (intChinaHr3 < 0)
                    {
                        intChinaHr3 = getZHkey.GetMatchIndex("[0-9]{4}[\\-]{1,2}至今", sourceHtml);
                    }
                    if (intChinaHr3 > 0)
                    {
                        spIndex1 = 0;
                    }
                }
                if (intChinaHr3 < 0)
                {
                    intChinaHr3 = getZHkey.GetMatchIndex("工作经历.+[0-9]{4}", sourceHtml);
                    if (intChinaHr3 < 1)
                    {
                        intChinaHr3 = getZHkey.GetMatchIndex("工作经验.+[0-9]{4}", sourceHtml);
                    }
                }
                if (intChinaHr3 < 0)
                {
                    // Plain English markers are the last fallbacks. The bare word Experience comes
                    // last because it can match in many places.
                    intChinaHr3 = sourceHtml.IndexOf("Experience</h2>");
                }
                if (intChinaHr3 < 0)
                {
                    intChinaHr3 = sourceHtml.IndexOf("pv-profile-section__card-heading");
                }
                if (intChinaHr3 < 0)
                {
                    intChinaHr3 = getZHkey.GetMatchIndex("Experience", sourceHtml);
                }



                // intChinaHr4, the start of the project section, is tried first as the end of the
                // block. Only Chinese captions are searched for it.
                intChinaHr4 = getZHkey.GetMatchIndex("项目经验[0-9]{4}", sourceHtml);
                if (intChinaHr4 < 0)
                {
                    intChinaHr4 = getZHkey.GetMatchIndex("项目经验ProjectExperience", sourceHtml);
                    if (intChinaHr4 < 0)
                    {
                        intChinaHr4 = getZHkey.GetMatchIndex("项目经验.-.", sourceHtml);
                    }
                    if (intChinaHr4 < 0)
                    {
                        intChinaHr4 = getZHkey.GetMatchIndex("项目经验时间：[0-9]{4}", sourceHtml);
                    }
                    //项目经历：
                    if (intChinaHr4 < 0)
                    {
                        intChinaHr4 = getZHkey.GetMatchIndex("项目经历：[0-9]{4}", sourceHtml);
                    }
                }


                intChinaHr5 = -1;
                // Education start: first the h2 heading of the older layout, then the Education
                // span of the newer one, then Chinese captions. 教育背景 and the bare word Education
                // use LastIndexOf, so they take the last occurrence.
                reg = new Regex("Sans\\-21px\\-black\\-85\\%\"\\>Education\\<\\/h2\\>");
                mat = reg.Match(sourceHtml);
                groups = mat.Groups;
                if (groups[0].Value != "")
                {
                    intChinaHr5 = groups[0].Index;
                }
                if (intChinaHr5 < 0)
                {
                    intChinaHr5 = sourceHtml.IndexOf("<span aria-hidden=\"true\"><!---->Education<!----></span>");
                }

                if (intChinaHr5 < 0)
                {
                    intChinaHr5 = getZHkey.GetMatchIndex("教育经历[0-9]{4}", sourceHtml);
                    if (intChinaHr5 < 0)
                    {
                        intChinaHr5 = getZHkey.GetMatchIndex("教育经历", sourceHtml);
                    }
                }
                if (intChinaHr5 < 0)
                {
                    intChinaHr5 = getZHkey.GetMatchIndex("教育经历：[0-9]{4}", sourceHtml);
                    if (intChinaHr5 < 0)
                    {
                        intChinaHr5 = getZHkey.GetMatchIndex("教育及培训[0-9]{4}", sourceHtml);
                    }
                    if (intChinaHr5 < 0)
                    {
                        intChinaHr5 = getZHkey.GetMatchIndex("教育培训：[0-9]{4}", sourceHtml);
                    }
                    if (intChinaHr5 < 0)
                    {
                        intChinaHr5 = sourceHtml.LastIndexOf("教育背景");
                    }
                    if (intChinaHr5 < 0)
                    {
                        intChinaHr5 = sourceHtml.IndexOf("<!---->Education<!---->");
                    }
                    if (intChinaHr5 < 0)
                    {
                        intChinaHr5 = sourceHtml.LastIndexOf("Education");
                    }
                }
                // intChinaHr6 ends up as the earliest found of the Interests, Skills, Languages,
                // Recommendations and Licenses headings. A candidate replaces it when the
                // candidate is earlier, or when nothing has been found yet. Example: Interests at
                // 9000, Skills at 7000 and no Languages gives 7000. A padded Interests text is the
                // last resort.
                intChinaHr6 = sourceHtml.IndexOf("<span aria-hidden=\"true\"><!---->Interests<!----></span>");
                int intTep = sourceHtml.IndexOf("<span aria-hidden=\"true\"><!---->Skills<!----></span>");

                if ((intChinaHr6 > 0 && intTep > 0 && intTep < intChinaHr6) || intChinaHr6 < 0)
                {
                    intChinaHr6 = intTep;
                }
                intTep = sourceHtml.IndexOf("<span aria-hidden=\"true\"><!---->Languages<!----></span>");
                if ((intChinaHr6 > 0 && intTep > 0 && intTep < intChinaHr6) || intChinaHr6 < 0)
                {
                    intChinaHr6 = intTep;
                }
                intTep = sourceHtml.IndexOf("<span aria-hidden=\"true\"><!---->Recommendations<!----></span>");
                if ((intChinaHr6 > 0 && intTep > 0 && intTep < intChinaHr6) || intChinaHr6 < 0)
                {
                    intChinaHr6 = intTep;
                }
                intTep = sourceHtml.IndexOf("<span aria-hidden=\"true\"><!---->Licenses &amp; certifications<!----></span>");
                if ((intChinaHr6 > 0 && intTep > 0 && intTep < intChinaHr6) || intChinaHr6 < 0)
                {
                    intChinaHr6 = intTep;
                }
                if (intChinaHr6 < 0)
                {
                    intChinaHr6 = sourceHtml.IndexOf("    Interests");
                }

                // spIndex2 is one more possible end marker. It is used only when the project,
                // education and section-heading ends all fail.
                int spIndex2 = sourceHtml.IndexOf("Licenses & Certifications");
                if (spIndex2 < 0)
                {
                    spIndex2 = sourceHtml.IndexOf("Skills & Endorsements");
                }
                if (spIndex2 < 0)
                {
                    spIndex2 = getZHkey.GetMatchIndex("个人成就", sourceHtml);
                }
                if (spIndex2 < 0)
                {
                    spIndex2 = getZHkey.GetMatchIndex("查看联系人", sourceHtml);
                }
                if (spIndex2 < 0)
                {
                    spIndex2 = getZHkey.GetMatchIndex("联系方式及个人信息", sourceHtml);
                }
                if (spIndex2 < 0)
                {
                    spIndex2 = getZHkey.GetMatchIndex("Featured Skills & Endorsements", sourceHtml);
                }
                // The block ends at the first usable of: project start, education start,
                // section-heading end, spIndex2. Each must lie more than 4 characters after the
                // start. Example: start 1000, spIndex1 4 and project at 3000 give Substring(1004,
                // 1996), ending just before the project caption. With the sentinel, the cut starts
                // at the marker itself.
                if (intChinaHr3 > 0 && intChinaHr4 > 0 && intChinaHr4 - intChinaHr3 - 4 > 0)
                {
                    if (spIndex1 == 9999)
                    {
                        strList = sourceHtml.Substring(intChinaHr3, intChinaHr4 - intChinaHr3);
                    }
                    else
                    {
                        strList = sourceHtml.Substring(intChinaHr3 + spIndex1, intChinaHr4 - intChinaHr3 - spIndex1);
                    }
                }
                else if (intChinaHr3 > 0 && intChinaHr5 > 0 && intChinaHr5 - intChinaHr3 - 4 > 0)
                {
                    if (spIndex1 == 9999)
                    {
                        // In the education branch the sentinel case still skips 4 characters,
                        // unlike the other branches.
                        strList = sourceHtml.Substring(intChinaHr3 + 4, intChinaHr5 - intChinaHr3 - 4);
                    }
                    else
                    {
                        strList = sourceHtml.Substring(intChinaHr3 + spIndex1, intChinaHr5 - intChinaHr3 - spIndex1);
                    }
                }
                else if (intChinaHr3 > 0 && intChinaHr6 > 0 & intChinaHr6 > intChinaHr3 && intChinaHr6 - intChinaHr3 - 4 > 0)
                {
                    if (spIndex1 == 9999)
                    {
                        strList = sourceHtml.Substring(intChinaHr3, intChinaHr6 - intChinaHr3);
                    }
                    else
                    {
                        strList = sourceHtml.Substring(intChinaHr3 + spIndex1, intChinaHr6 - intChinaHr3 - spIndex1);
                    }
                }
                else if (intChinaHr3 > 0 && spIndex2 > 0 & spIndex2 > intChinaHr3 && spIndex2 - intChinaHr3 - 4 > 0)
                {
                    if (spIndex1 == 9999)
                    {
                        strList = sourceHtml.Substring(intChinaHr3, spIndex2 - intChinaHr3);
                    }
                    else
                    {
                        strList = sourceHtml.Substring(intChinaHr3 + spIndex1, spIndex2 - intChinaHr3 - spIndex1);
                    }
                }
                else if (intChinaHr3 > 0 && sourceHtml.Length > intChinaHr3 + 5000)
                {
                    // With no end marker the rest of the page is taken, but only when more than
                    // 5000 characters follow the start. Otherwise strList stays empty and no
                    // entries are parsed.
                    strList = sourceHtml.Substring(intChinaHr3 + (spIndex1 == 9999 ? 0 : spIndex1), sourceHtml.Length - intChinaHr3 - (spIndex1 == 9999 ? 0 : spIndex1));
                }

                // This applies only to blocks that start at a text caption. The block is trimmed,
                // a leading colon is dropped, and everything before the first alt= is discarded,
                // so the first chunk begins at a logo attribute when there is one.
                if (strList.Trim() != "" && spIndex1 != 9999)
                {
                    strList = strList.Trim();
                    if (strList.Trim().IndexOf("：") == 0 || strList.Trim().IndexOf(":") == 0)
                    {
                        strList = strList.Substring(1, strList.Length - 1);
                    }
                    int intx1 = strList.IndexOf("alt=");
                    if (intx1 > 0)
                    {
                        strList = strList.Substring(intx1, strList.Length - intx1);
                    }
                }
                else
                {
                    spIndex1 = 4;
                }
                // strBD is copied here because the loop below shortens strList until nothing is
                // left.
                strBD = strList;

                // alWork is replaced on every call, so entries from an earlier profile never carry
                // over.
                alWork = new ArrayList();
                int intFlag = 0;
                // Each pass cuts one entry off the front of strList. The loop stops after 20
                // passes, when strList is empty, when no experience start was found, or on the
                // first exception inside a pass.
                while (intChinaHr3 > 0 && strList.Length > 0)
                {
                    try
                    {
                        intFlag++;
                        if (intFlag > 20)
                        {
                            break;
                        }
                        string redDate = "";
                        ArrayList alFlagItem1 = new ArrayList();

                        TWork sp2 = new TWork();
                        string keyTemp1 = "Sans-17px-black-85%-semibold";
                        // The search starts at index 1 so that the marker which began the current
                        // chunk is not found again, and the result is relative to that shifted
                        // text. Example: alt= at 0 and again at 10 gives index1 9. The chunk is
                        // then characters 0–9, and strList restarts at 10.
                        int index1 = getZHkey.GetMatchIndex(keyTemp1, strList.Substring(1, strList.Length - 1));
                        if (index1 < 0)
                        {
                            keyTemp1 = "alt=";
                            index1 = getZHkey.GetMatchIndex(keyTemp1, strList.Substring(1, strList.Length - 1));
                        }
                        if (index1 < 0)
                        {
                            // The date-range patterns cover text resumes. Forms with a month and a
                            // separator come before looser ones, because the first pattern that
                            // matches anywhere in the rest decides where the chunk is split.
                            keyTemp1 = "[0-9]{4}\\.[0-9]{1,2}\\-";
                            index1 = getZHkey.GetMatchIndex(keyTemp1, strList.Substring(1, strList.Length - 1));
                        }
                        if (index1 < 0)
                        {
                            keyTemp1 = "[0-9]{4}\\/[0-9]{1,2}\\-\\-";
                            index1 = getZHkey.GetMatchIndex(keyTemp1, strList.Substring(1, strList.Length - 1));
                        }
                        if (index1 < 0)
                        {
                            keyTemp1 = "[0-9]{4}\\/[0-9]{1,2}\\-";
                            index1 = getZHkey.GetMatchIndex(keyTemp1, strList.Substring(1, strList.Length - 1));
                        }
                        if (index1 < 0)
                        {
                            keyTemp1 = "[0-9]{4}年[0-9]{1,2}月\\-";
                            index1 = getZHkey.GetMatchIndex(keyTemp1, strList.Substring(1, strList.Length - 1));
                        }
                        if (index1 < 0)
                        {
                            keyTemp1 = "[0-9]{4}年[0-9]{1,2}月–";
                            index1 = getZHkey.GetMatchIndex(keyTemp1, strList.Substring(1, strList.Length - 1));
                        }

                        if (index1 < 0)
                        {
                            keyTemp1 = "[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}";
                            index1 = getZHkey.GetMatchIndex(keyTemp1, strList.Substring(1, strList.Length - 1));
                        }
                        if (index1 < 0)
                        {
                            keyTemp1 = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~]{1,2}";
                            index1 = getZHkey.GetMatchIndex(keyTemp1, strList.Substring(1, strList.Length - 1));
                        }

                        if (index1 < 0)
                        {
                            keyTemp1 = "[0-9]{4}年[0-9]{1,2}月至";
                            index1 = getZHkey.GetMatchIndex(keyTemp1, strList.Substring(1, strList.Length - 1));
                        }
                        if (index1 < 0)
                        {
                            keyTemp1 = "2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}";
                            index1 = getZHkey.GetMatchIndex(keyTemp1, strList.Substring(1, strList.Length - 1));
                        }
                        if (index1 < 0)
                        {
                            keyTemp1 = "[0-9]{4}年[\\-]{2,3}";
                            index1 = getZHkey.GetMatchIndex(keyTemp1, strList.Substring(1, strList.Length - 1));
                        }
                        if (index1 < 0)
                        {
                            keyTemp1 = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~]{1,2}";
                            index1 = getZHkey.GetMatchIndex(keyTemp1, strList.Substring(1, strList.Length - 1));
                        }
                        string czzS1 = "";
                        // A split at index1 0, meaning a marker right at position 1, is treated as
                        // no marker, so the whole remainder becomes the last chunk.
                        if (index1 > 0)
                        {
                            czzS1 = strList.Substring(0, index1 + 1);
                            strList = strList.Substring(index1 + 1, strList.Length - index1 - 1);
                        }
                        else
                        {
                            czzS1 = strList;
                            strList = "";
                        }
                        // czzSCOy keeps the raw HTML of the chunk for tag-based patterns, while
                        // czzS1 and eeString hold its text form.
                        string czzSCOy = czzS1;

                        // Each replace of two spaces deletes pairs. After the three passes a run
                        // of 5 spaces shrinks to 1 and a run of 4 disappears. eeString keeps this
                        // text for detail extraction, while czzS1 is edited further.
                        string eeString = ExtractPersonalInformation.parsehtmlHaveSpace1(czzS1).Replace("  ", "").Replace("  ", "").Replace("  ", "");


                        czzS1 = ExtractPersonalInformation.parsehtmlHaveSpace1(czzS1).Replace("  ", "").Replace("  ", "").Replace("  ", "");

                        try
                        {
                            // Older English layout: the captions Company Name, Dates Employed and
                            // Employment Duration split the text. Example: EngineerCompany
                            // NameExample CoDates EmployedJan 2015 – Mar 2018Employment Duration…
                            // gives title Engineer, company Example Co, and dates split at the en
                            // dash before FormatEnglishYM.
                            czzS1 = czzS1.Replace("Sans-17px-black-85%-semibold\">", "");
                            int ChinaHr44 = czzS1.IndexOf("Company Name");
                            if (ChinaHr44 > 0)
                            {
                                sp2.strTitle = czzS1.Substring(0, ChinaHr44);
                                int ChinaHr56 = czzS1.IndexOf("Dates Employed");
                                if (ChinaHr56 > 0)
                                {
                                    sp2.strCompany = czzS1.Substring(ChinaHr44, ChinaHr56 - ChinaHr44).Replace("Company Name", "");


                                    int ChinaHr57 = czzS1.IndexOf("Employment Duration");
                                    if (ChinaHr57 > 0)
                                    {
                                        string czzSDD1 = czzS1.Substring(ChinaHr56, ChinaHr57 - ChinaHr56).Replace("Dates Employed", "");

                                        int FF1 = czzSDD1.IndexOf("–");
                                        if (FF1 > 0)
                                        {
                                            sp2.strBegin = FormatEnglishYM(czzSDD1.Substring(0, FF1));
                                            sp2.strEnd = FormatEnglishYM(czzSDD1.Substring(FF1 + 1, czzSDD1.Length - FF1 - 1));
                                            // The detail starts at Employment Duration and gets
                                            // line breaks before bullets and hyphen items and
                                            // after City, China. The two final passes shrink
                                            // doubled breaks.
                                            sp2.strDetail = czzS1.Substring(ChinaHr57, czzS1.Length - ChinaHr57).Replace("...", "").Replace("See more", "")
                                                .Replace("City, China", "City, China\r\n")
                                                .Replace("Location", " Location ")
                                                .Replace("&amp;", " ")
                                                .Replace("Employment Duration", "Employment Duration ").Replace("- ", "\r\n- ")
                                                .Replace("●", "\r\n●")
                                                .Replace("<h3 class=", "")
                                                .Replace("\r\n\r\n", "\r\n")
                                                .Replace("\r\n\r\n", "\r\n");
                                            // A period directly followed by one of the capitals A
                                            // to G gets a line break, which splits sentences that
                                            // had run together.
                                            sp2.strDetail = sp2.strDetail.Replace(".A", ".\r\nA")
                                                .Replace(".B", ".\r\nB").Replace(".C", ".\r\nC").Replace(".D", ".\r\nD").Replace(".E", ".\r\nE").Replace(".F", ".\r\nF").Replace(".G", ".\r\nG");
                                            // A title that still starts with alt= keeps only the
                                            // text after its last '>', and only when at least two
                                            // characters follow that '>'.
                                            if (sp2.strTitle.Trim() != "" && sp2.strTitle.IndexOf("alt=") == 0)
                                            {
                                                FF1 = sp2.strTitle.LastIndexOf(">");
                                                if (FF1 > 0 && FF1 < sp2.strTitle.Length - 2)
                                                {
                                                    sp2.strTitle = sp2.strTitle.Substring(FF1 + 1, sp2.strTitle.Length - FF1 - 1);
                                                }
                                            }
                                            // Only entries with both a company and a title are
                                            // added, and their detail is cut before any <img. The
                                            // continue ends this chunk once its dates were split,
                                            // whether or not the entry was added.
                                            if (sp2.strCompany.Trim() != "" && sp2.strTitle.Trim() != "")
                                            {
                                                FF1 = sp2.strDetail.IndexOf("<img");
                                                if (FF1 > 0 && FF1 < sp2.strDetail.Length - 2)
                                                {
                                                    sp2.strDetail = sp2.strDetail.Substring(0, FF1);
                                                }



                                                alWork.Add(sp2);
                                            }
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                        // Fallback date reading: an English range ending in Present, such as Mar
                        // 2016 - Present, with spaces around the hyphen.
                        reg = new Regex("[A-Z]{1}[A-Z-a-z]{2}\\ [0-9]{4}\\ \\-\\ Present");
                        mat = reg.Match(czzS1);
                        groups = mat.Groups;
                        string headContent = "";
                        int contentIndex1 = 0;
                        if (groups[0].Value == "")
                        {
                            // Otherwise a closed range such as Jan 2015 - Mar 2018 is split at its
                            // first hyphen. The begin is "Jan 2015 " and the end " Mar 2018" once
                            // dashes are removed; each is passed to FormatEnglishYM when not
                            // empty.
                            reg = new Regex("[A-Z]{1}[a-z]{2,3}\\ [0-9]{4}\\ \\-\\ [A-Z]{1}[a-z]{2,3}\\ [0-9]{4}");
                            mat = reg.Match(czzS1);
                            groups = mat.Groups;
                            if (groups[0].Value != "")
                            {
                                int contentIndex2 = groups[0].Value.IndexOf("-");
                                if (contentIndex2 < 0)
                                {
                                    contentIndex2 = groups[0].Value.IndexOf("-");
                                }
                                if (contentIndex2 < 0)
                                {
                                    contentIndex2 = groups[0].Value.IndexOf("—");
                                }
                                if (contentIndex2 < 0)
                                {
                                    contentIndex2 = groups[0].Value.IndexOf("–");
                                }
                                if (contentIndex2 < 0)
                                {
                                    contentIndex2 = groups[0].Value.IndexOf("~");
                                }
                                if (contentIndex2 < 0)
                                {
                                    contentIndex2 = groups[0].Value.IndexOf("～");
                                }
                                if (contentIndex2 < 0 && groups[0].Value.IndexOf("至今") < 0)
                                {
                                    contentIndex2 = groups[0].Value.IndexOf("至");
                                }

                                sp2.strBegin = groups[0].Value.Substring(0, contentIndex2);
                                sp2.strEnd = groups[0].Value.Substring(contentIndex2, groups[0].Value.Length - contentIndex2).Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("～", "").Replace("~", "");
                                if (sp2.strEnd.Trim() != "" && sp2.strEnd.IndexOf("至今") < 0)
                                {
                                    sp2.strEnd = sp2.strEnd.Replace("至", "");
                                }
                                if (sp2.strBegin!="")
                                {
                                    sp2.strBegin = FormatEnglishYM(sp2.strBegin);
                                }
                                if (sp2.strEnd != "")
                                {
                                    sp2.strEnd = FormatEnglishYM(sp2.strEnd);
                                }
                            }
                        }
                        else
                        {
                            // For an open range, the begin is the text before the first separator
                            // found, and the end is set to 至今. Example: Mar 2016 - Present has its
                            // hyphen at 9, so FormatEnglishYM receives "Mar 2016 ".
                            int FF1 = groups[0].Value.IndexOf("--");
                            if (FF1 < 0)
                            {
                                FF1 = groups[0].Value.IndexOf("-");
                            }
                            if (FF1 < 0)
                            {
                                FF1 = groups[0].Value.IndexOf("–");
                            }
                            if (FF1 < 0)
                            {
                                FF1 = groups[0].Value.IndexOf("—");
                            }
                            if (FF1 < 0)
                            {
                                FF1 = groups[0].Value.IndexOf("~");
                            }
                            if (FF1 < 0)
                            {
                                FF1 = groups[0].Value.IndexOf("～");
                            }
                            if (FF1 < 0)
                            {
                                FF1 = groups[0].Value.IndexOf("至");
                            }
                            if (FF1 > 0)
                            {
                                sp2.strBegin = FormatEnglishYM(groups[0].Value.Substring(0, FF1));
                                sp2.strEnd = "至今";
                            }
                        }

                        try
                        {
                            // redDate is the matched date text, or empty when no range matched. It
                            // is removed from a short company candidate further on.
                            if (!Convert.IsDBNull(groups[0].Value) && groups[0].Value != null)
                            {
                                redDate = groups[0].Value;
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                        try
                        {
                            // When the chunk's begin and end equal those of an entry already in
                            // alWork, that entry is removed from the list. It gets this chunk's
                            // text appended, with breaks around Chinese captions, may get a title,
                            // and is added back at the end. Only the first such entry is merged,
                            // and processing of the current chunk continues afterwards.
                            if (sp2.strBegin.Trim() != "" && sp2.strEnd.Trim() != "")
                            {
                                for (int k1 = 0; k1 < alWork.Count; k1++)
                                {
                                    TWork ww1 = (TWork)alWork[k1];
                                    if (ww1.strBegin == sp2.strBegin && ww1.strEnd == sp2.strEnd)
                                    {
                                        alWork.RemoveAt(k1);
                                        ww1.strDetail = ww1.strDetail + czzS1.Replace("。", "。\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：")
                                            .Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司介绍：", "公司介绍：\r\n")
                                            .Replace("所属行业：", "所属行业：\r\n").Replace("公司性质：", "公司性质：\r\n").Replace("公司规模：", "公司规模：\r\n").Replace("职位类别：", "职位类别：\r\n")
                                            .Replace("汇报对象：", "汇报对象：\r\n").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "职位月薪（税前）：\r\n").Replace("工作地点：", "\r\n工作地点：")
                                            .Replace("职责描述：", "职责描述：\r\n").Replace("工作业绩及成果：", "工作业绩及成果：\r\n");

                                        if (ww1.strTitle.Trim() == "" && ww1.strDetail.Trim() != "")
                                        {
                                            // A missing title is taken from the first letters or
                                            // Chinese characters directly followed by a yyyy.m
                                            // date. Example: 销售经理2016.3 becomes 销售经理 once the date
                                            // and 未填写 are removed. GetWorkInfoTitleIndex may then
                                            // replace it when its own result is not blank.
                                            reg = new Regex("[a-zA-Z\u4e00-\u9fa5]+[0-9]{4}\\.[0-9]{1,2}");
                                            mat = reg.Match(ww1.strDetail.Trim());
                                            groups = mat.Groups;
                                            if (groups[0].Value != "")
                                            {
                                                ww1.strTitle = groups[0].Value;
                                                reg = new Regex("[0-9]{4}\\.[0-9]{1,2}");
                                                mat = reg.Match(ww1.strTitle.Trim());
                                                groups = mat.Groups;
                                                if (groups[0].Value.Trim() != "")
                                                {
                                                    ww1.strTitle = ww1.strTitle.Replace(groups[0].Value.Trim(), "").Replace("未填写", "");
                                                    if (ww1.strTitle.Trim() != "")
                                                    {
                                                        string titleTep = "";
                                                        GetWorkInfoTitleIndex(ww1.strTitle, ref titleTep);
                                                        if (titleTep.Trim() != "")
                                                        {
                                                            ww1.strTitle = titleTep;
                                                        }

                                                    }
                                                }
                                            }
                                        }
                                        alWork.Add(ww1);
                                        break;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                        // alFlagItem1 repeats the caption-boundary scheme inside one chunk. The
                        // positions of the company, industry, scale, reporting, salary and duty
                        // captions end the company and city values read below.
                        string strGSJS1 = "公司介绍：";
                        int GSJS1 = czzS1.IndexOf(strGSJS1);
                        alFlagItem1.Add(new FlagItem(GSJS1, strGSJS1));
                        string strSSHY1 = "所属行业：";
                        int SSHY1 = czzS1.IndexOf(strSSHY1);
                        alFlagItem1.Add(new FlagItem(SSHY1, strSSHY1));
                        string strGSXZ1 = "公司性质：";
                        int GSXZ1 = czzS1.IndexOf(strGSXZ1);
                        alFlagItem1.Add(new FlagItem(GSXZ1, strGSXZ1));
                        string strGSGM1 = "公司规模：";
                        int GSGM1 = czzS1.IndexOf(strGSGM1);
                        alFlagItem1.Add(new FlagItem(GSGM1, strGSGM1));
                        string strZWLB1 = "职位类别：";
                        int ZWLB1 = czzS1.IndexOf(strZWLB1);
                        alFlagItem1.Add(new FlagItem(ZWLB1, strZWLB1));
                        string strHBDX1 = "汇报对象：";
                        int HBDX1 = czzS1.IndexOf(strHBDX1);
                        alFlagItem1.Add(new FlagItem(HBDX1, strHBDX1));

                        string strXSRS1 = "下属人数：";
                        int XSRS1 = czzS1.IndexOf(strXSRS1);
                        alFlagItem1.Add(new FlagItem(XSRS1, strXSRS1));

                        string strZWYX1 = "职位月薪（税前）：";
                        int ZWYX1 = czzS1.IndexOf(strZWYX1);
                        alFlagItem1.Add(new FlagItem(ZWYX1, strZWYX1));

                        string strGZDD1 = "工作地点：";
                        int GZDD1 = czzS1.IndexOf(strGZDD1);
                        alFlagItem1.Add(new FlagItem(GZDD1, strGZDD1));

                        string strZZMS1 = "职责描述：";
                        int ZZMS1 = czzS1.IndexOf(strZZMS1);
                        alFlagItem1.Add(new FlagItem(ZZMS1, strZZMS1));
                        string strGZYJJCG1 = "工作业绩及成果：";
                        int GZYJJCG1 = czzS1.IndexOf(strGZYJJCG1);
                        alFlagItem1.Add(new FlagItem(GZYJJCG1, strGZYJJCG1));
                        string strYX = "月薪：";
                        int YX = czzS1.IndexOf(strYX);
                        alFlagItem1.Add(new FlagItem(YX, strYX));




                        string strZZMS111 = "企业性质：";
                        int ZZMS111 = czzS1.IndexOf(strZZMS111);
                        alFlagItem1.Add(new FlagItem(ZZMS111, strZZMS111));

                        string strZZMS112 = "工作描述：";
                        int ZZMS112 = czzS1.IndexOf(strZZMS112);
                        alFlagItem1.Add(new FlagItem(ZZMS112, strZZMS112));

                        string strZZMS113 = "公司描述：";
                        int ZZMS113 = czzS1.IndexOf(strZZMS113);
                        alFlagItem1.Add(new FlagItem(ZZMS113, strZZMS113));

                        string strZZMS114 = "公司行业：";
                        int ZZMS114 = czzS1.IndexOf(strZZMS114);
                        alFlagItem1.Add(new FlagItem(ZZMS114, strZZMS114));

                        string strZZMS115 = "工作职责：";
                        int ZZMS115 = czzS1.IndexOf(strZZMS115);
                        alFlagItem1.Add(new FlagItem(ZZMS115, strZZMS115));



                        // 职务： also occurs inside 担任职务：, so when the longer caption is present, its
                        // position and text replace the shorter one.
                        string strZY = "职务：";
                        int ZY = czzS1.IndexOf(strZY);
                        if (czzS1.IndexOf("担任职务：") > 0)
                        {
                            strZY = "担任职务：";
                            ZY = czzS1.IndexOf(strZY);
                        }
                        alFlagItem1.Add(new FlagItem(ZY, strZY));

                        string strZYtwo = "职位：";
                        int ZYtwo = czzS1.IndexOf(strZYtwo);
                        alFlagItem1.Add(new FlagItem(ZYtwo, strZYtwo));
                        // The ASCII-colon form 规模: is recorded only when 公司规模： is missing.
                        if (GSGM1 < 0)
                        {
                            string strGM = "规模:";
                            int intGM = czzS1.IndexOf(strGM);
                            alFlagItem1.Add(new FlagItem(intGM, strGM));
                        }

                        // 部门： with a full-width colon is preferred. Otherwise the ASCII form is
                        // recorded, whether or not it is found.
                        string strPST = "部门：";
                        int intPST = czzS1.IndexOf(strPST);
                        if (intPST > 0)
                        {
                            alFlagItem1.Add(new FlagItem(intPST, strPST));
                        }
                        else
                        {
                            strPST = "部门:";
                            intPST = czzS1.IndexOf(strPST);
                            alFlagItem1.Add(new FlagItem(intPST, strPST));
                        }


                        string strJJ2 = "简介：";
                        int JJ2 = czzS1.IndexOf(strJJ2);
                        alFlagItem1.Add(new FlagItem(JJ2, strJJ2));

                        string strmainWork = "主要职责：";
                        int mainWork = czzS1.IndexOf(strmainWork);
                        alFlagItem1.Add(new FlagItem(mainWork, strmainWork));

                        string strWorkTxt = "工作内容：";
                        int workTxt = czzS1.IndexOf(strWorkTxt);
                        alFlagItem1.Add(new FlagItem(workTxt, strWorkTxt));
                        // Everything up to and including the first '>' is dropped from the text,
                        // but only when that character lies past position 0.
                        int KKFF11 = czzS1.IndexOf(">");
                        if (KKFF11 > 0)
                        {
                            czzS1 = czzS1.Substring(KKFF11 + 1, czzS1.Length - KKFF11 - 1);
                            // Label positions are moved to match the shortened text. Labels that
                            // were in the dropped part count as not found.
                            ArrayList alFlagItem2 = new ArrayList();
                            foreach (FlagItem fi1 in alFlagItem1)
                            {
                                alFlagItem2.Add(new FlagItem(fi1.Index > KKFF11 ? fi1.Index - KKFF11 - 1 : -1, fi1.Value));
                            }
                            alFlagItem1 = alFlagItem2;
                            // GSXZ1 is read directly further down, so it is shifted the same way
                            // as the list entries.
                            GSXZ1 = GSXZ1 > KKFF11 ? GSXZ1 - KKFF11 - 1 : -1;
                            // Chinese layout: the title comes before 公司名称, and the company lies
                            // between that caption and 入职日期. The detail starts after the first of
                            // 所在地区, 任职时长, 入职日期 or 公司名称 found in eeString. Each of these captions
                            // is four characters long, hence the +4.
                            int ChinaHr2131 = czzS1.IndexOf("公司名称");
                            if (ChinaHr2131 > 0)
                            {
                                sp2.strTitle = czzS1.Substring(0, ChinaHr2131);
                                ChinaHr2131 = czzS1.IndexOf("入职日期");
                                if (ChinaHr2131 > 0)
                                {
                                    // The company is the text before 入职日期 with the title and the
                                    // 公司名称 caption removed.
                                    sp2.strCompany = czzS1.Substring(0, ChinaHr2131).Replace(sp2.strTitle, "").Replace("公司名称", "");
                                    int endIndex1 = eeString.IndexOf("所在地区");
                                    if (endIndex1 < 0)
                                    {
                                        endIndex1 = eeString.IndexOf("任职时长");
                                    }
                                    if (endIndex1 < 0)
                                    {
                                        endIndex1 = eeString.IndexOf("入职日期");
                                    }
                                    if (endIndex1 < 0)
                                    {
                                        endIndex1 = eeString.IndexOf("公司名称");
                                    }
                                    if (endIndex1 > 0)
                                    {
                                        sp2.strDetail = eeString.Substring(endIndex1 + 4, eeString.Length - endIndex1 - 4).Replace("  ", "").Replace("所在地区", "\r\n所在地区").Replace("所在地区", "\r\n所在地区")
                                            .Replace("。", "。\r\n")
                                            .Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：")
                                            .Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：")
                                            .Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：")
                                            .Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：")
                                             .Replace("工作描述：", "\r\n工作描述：");
                                        // The detail ends at the last 收起收起 when present, otherwise
                                        // at the last '<'.
                                        if (sp2.strDetail.LastIndexOf("收起收起") > 0)
                                        {
                                            sp2.strDetail = sp2.strDetail.Substring(0, sp2.strDetail.LastIndexOf("收起收起"));
                                        }
                                        else if (sp2.strDetail.LastIndexOf("<") > 0)
                                        {
                                            sp2.strDetail = sp2.strDetail.Substring(0, sp2.strDetail.LastIndexOf("<"));
                                        }
                                    }
                                    else
                                    {
                                        // When eeString has none of those captions, the detail
                                        // comes from czzS1 after 入职日期.
                                        sp2.strDetail = czzS1.Substring(ChinaHr2131 + 4, czzS1.Length - ChinaHr2131 - 4).Replace("所在地区", "\r\n所在地区").Replace("所在地区", "\r\n所在地区")
                                            .Replace("。", "。\r\n")
                                            .Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：")
                                            .Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：")
                                            .Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：")
                                            .Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：")
                                             .Replace("工作描述：", "\r\n工作描述：");
                                        if (sp2.strDetail.LastIndexOf("收起收起") > 0)
                                        {
                                            sp2.strDetail = sp2.strDetail.Substring(0, sp2.strDetail.LastIndexOf("收起收起"));
                                        }
                                        else if (sp2.strDetail.LastIndexOf("<") > 0)
                                        {
                                            sp2.strDetail = sp2.strDetail.Substring(0, sp2.strDetail.LastIndexOf("<"));
                                        }
                                    }
                                }
                            }
                            else
                            {
                                try
                                {
                                    if (czzSCOy.Trim() != "")
                                    {
                                        // Without a 公司名称 caption, company and title are read from
                                        // the raw HTML. First comes the link text just before
                                        // </a></h5></header><div, with the leading '>' dropped.
                                        // Failing that, the logo alt text is used after &amp; is
                                        // turned into &: alt="Example Co logo" gives "Example Co "
                                        // with its trailing space.
                                        reg = new Regex(">[a-zA-Z\\ \\(\\)（）\u4e00-\u9fa5\\.\\,]+<\\/a><\\/h5><\\/header><div");
                                        mat = reg.Match(czzSCOy);
                                        groups = mat.Groups;
                                        if (groups[0].Value.Trim() != "")
                                        {
                                            string strT = groups[0].Value.Trim();
                                            strT = strT.Substring(1, strT.Length - 1);
                                            sp2.strCompany = strT.Replace("</a></h5></header><div", "");
                                        }
                                        else
                                        {
                                            czzSCOy = czzSCOy.Replace("&amp;", "&");
                                            reg = new Regex("alt=\"[a-zA-Z\\ \\(\\)（）\u4e00-\u9fa5\\.\\,\\-\\&’]+logo\"");
                                            mat = reg.Match(czzSCOy);
                                            groups = mat.Groups;
                                            if (groups[0].Value.Trim() != "")
                                            {
                                                string strT = groups[0].Value.Trim();
                                                sp2.strCompany = strT.Replace("alt=\"", "").Replace("logo\"", "");
                                            }
                                        }

                                        // The title is the link text before </a></h4><h5, or else
                                        // the first run of letters between two <!----> markers.
                                        reg = new Regex(">[a-zA-Z\\ \\(\\)（）\u4e00-\u9fa5\\.\\,&]+<\\/a><\\/h4><h5");
                                        mat = reg.Match(czzSCOy);
                                        groups = mat.Groups;
                                        if (groups[0].Value.Trim() != "")
                                        {
                                            string strT = groups[0].Value.Trim();
                                            strT = strT.Substring(1, strT.Length - 1);
                                            sp2.strTitle = strT.Replace("</a></h4><h5", "");
                                        }
                                        else
                                        {
                                            reg = new Regex("<!---->[a-zA-Z\\ \\(\\)（）\u4e00-\u9fa5\\.\\,\\-\\/&]+<!---->");
                                            mat = reg.Match(czzSCOy);
                                            groups = mat.Groups;
                                            if (groups[0].Value.Trim() != "")
                                            {
                                                string strT = groups[0].Value.Trim();
                                                sp2.strTitle = strT.Replace("<!---->", "");

                                                // When that run equals the company, ignoring case,
                                                // it was the company line, so the title is searched
                                                // again. GetWorkInfoTitleIndex is tried on the text
                                                // first. After that comes the first <!----> run
                                                // after the display-flex div that follows the last
                                                // mention of the company.
                                                if (sp2.strCompany.Trim() != "" && sp2.strCompany.ToLower().Trim() == sp2.strTitle.ToLower().Trim())
                                                {
                                                    sp2.strTitle = "";
                                                    GetWorkInfoTitleIndex(czzS1, ref sp2.strTitle);
                                                    if (sp2.strTitle.Trim() == "")
                                                    {
                                                        int yy1 = czzSCOy.LastIndexOf(sp2.strCompany.Trim());
                                                        if (yy1 > 0)
                                                        {
                                                            strT = czzSCOy.Substring(yy1, czzSCOy.Length - yy1);

                                                            yy1 = strT.IndexOf("<div class=\"display-flex align-items-center");
                                                            if (yy1 > 0)
                                                            {
                                                                strT = strT.Substring(yy1, strT.Length - yy1);
                                                                reg = new Regex("<!---->[a-zA-Z\\ \\(\\)（）\u4e00-\u9fa5\\.\\,\\-&]+<!---->");
                                                                mat = reg.Match(strT);
                                                                groups = mat.Groups;
                                                                if (groups[0].Value.Trim() != "")
                                                                {
                                                                    sp2.strTitle = groups[0].Value.Trim().Replace("<!---->", "");
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // The detail is the text after the first occurrence of the
                                        // title in eeString, with captions moved onto new lines. A
                                        // title found only at position 0 leaves the detail empty.
                                        if (sp2.strTitle.Trim() != "" && eeString.IndexOf(sp2.strTitle.Trim()) > 0)
                                        {
                                            int yy1 = eeString.IndexOf(sp2.strTitle.Trim());
                                            string strT = eeString.Substring(yy1 + sp2.strTitle.Trim().Length, eeString.Length - yy1 - sp2.strTitle.Trim().Length);
                                            sp2.strDetail = strT.Replace("  ", "").Replace("所在地区", "\r\n所在地区").Replace("所在地区", "\r\n所在地区")
                                           .Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：")
                                            .Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：")
                                            .Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：")
                                            .Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：")
                                            .Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：")
                                            .Replace("工作描述：", "\r\n工作描述：");
                                        }
                                    }
                                }

                                catch (Exception ex)
                                {

                                }
                            }
                        }
                        // This handles rows marked with the inserted alt="" that have no company
                        // yet. The company comes from the first t-14 t-normal span and the title
                        // from the first display-flex div. yy2 is measured from the start of the
                        // cut text while yy1 is a page position, and the test requires yy2 below
                        // yy1 + 150; yy1 40 allows yy2 up to 189. The +7 skips the seven-character
                        // <!----> marker.
                        if (sp2.strCompany.Trim() == "" && czzS1.IndexOf("alt=\"\"") == 0)
                        {
                            try
                            {
                                int yy1 = czzSCOy.IndexOf("<span class=\"t-14 t-normal\">");
                                if (yy1 > 0)
                                {
                                    string strT = czzSCOy.Substring(yy1, czzSCOy.Length - yy1);
                                    int yy2 = strT.IndexOf("</span>");
                                    if (yy2 > 0 && yy1 + 150 > yy2)
                                    {
                                        strT = strT.Substring(0, yy2);
                                        int yy3 = strT.IndexOf("<!---->");
                                        if (yy3 > 0)
                                        {
                                            // Employment-type suffixes such as · Full-time are
                                            // removed from the company.
                                            sp2.strCompany = strT.Substring(yy3 + 7, strT.Length - yy3 - 7).Replace("<!---->", "").Replace("· Permanent", "").Replace("· Full-time", "").Trim();
                                        }
                                    }
                                }

                                yy1 = czzSCOy.IndexOf("<div class=\"display-flex align-items-center");
                                if (yy1 > 0)
                                {
                                    string strT = czzSCOy.Substring(yy1, czzSCOy.Length - yy1);
                                    int yy2 = strT.IndexOf("</span>");
                                    if (yy2 > 0 && yy1 + 150 > yy2)
                                    {
                                        strT = strT.Substring(0, yy2);
                                        int yy3 = strT.IndexOf("<!---->");
                                        if (yy3 > 0)
                                        {
                                            sp2.strTitle = strT.Substring(yy3 + 7, strT.Length - yy3 - 7).Replace("<!---->", "").Trim();
                                            if (sp2.strCompany.Trim() != "" && sp2.strCompany.ToLower() == sp2.strTitle.ToLower())
                                            {
                                                sp2.strTitle = "";
                                                GetWorkInfoTitleIndex(czzS1, ref sp2.strTitle);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {

                            }
                        }
                        // contentIndex1 and headContent keep their initial values, 0 and empty, in
                        // this method. So the company candidate is the chunk text from its start
                        // up to the first chunk caption. Without any caption, yy1 stays 1000000
                        // and the length test fails for any chunk shorter than that.
                        if (contentIndex1 >= 0 && sp2.strCompany.Trim() == "")
                        {
                            int yy1 = 1000000;
                            // yy1 becomes the nearest chunk caption after contentIndex1, and
                            // 1000000 stands for none.
                            foreach (FlagItem ww1 in alFlagItem1)
                            {
                                if (ww1.Index > contentIndex1 && ww1.Index < yy1)
                                {
                                    yy1 = ww1.Index;
                                }
                            }
                            if (yy1 - contentIndex1 - headContent.Length < czzS1.Length)
                            {
                                string strT = czzS1.Substring(contentIndex1 + headContent.Length, yy1 - contentIndex1 - headContent.Length).Replace("：", "").Replace(":", "").Replace("公司名称", "");
                                // A pipe-separated line is split into company and title. Example:
                                // 某公司|销售部|经理（2年） gives company 某公司. The rest is cut at the last （
                                // to 销售部|经理, and the title is 经理. Without a second pipe, the whole
                                // remainder becomes the title.
                                int yy2 = strT.IndexOf("|");
                                if (yy2 > 0)
                                {
                                    sp2.strCompany = strT.Substring(0, yy2);
                                    strT = strT.Substring(yy2 + 1, strT.Length - yy2 - 1);
                                    yy2 = strT.LastIndexOf("（");
                                    if (yy2 > 0)
                                    {
                                        strT = strT.Substring(0, yy2);
                                        yy2 = strT.IndexOf("|");
                                        if (yy2 > 0)
                                        {
                                            sp2.strTitle = strT.Substring(yy2 + 1, strT.Length - yy2 - 1);

                                        }
                                        else
                                        {
                                            sp2.strTitle = strT;
                                        }
                                    }
                                    else
                                    {
                                        sp2.strTitle = strT;
                                    }
                                }
                                else if (strT.Length < 40 && redDate.Trim() != "")
                                {
                                    sp2.strCompany = strT.Replace(redDate, "");
                                }

                                if (sp2.strCompany.Trim() != "" && sp2.strTitle.Trim() == "")
                                {
                                    // A missing title is then looked for in salary phrases. First,
                                    // a caption followed by digits and 元/月, so 销售经理8000元/月 gives
                                    // 销售经理. Next, text between pipes before 月薪：, then text between
                                    // 公司 and |月薪：.
                                    reg = new Regex("[a-zA-Z\u4e00-\u9fa5]+[0-9]+元\\/月");
                                    mat = reg.Match(czzS1);
                                    groups = mat.Groups;
                                    if (groups[0].Value != "")
                                    {
                                        sp2.strTitle = groups[0].Value;
                                        reg = new Regex("[0-9]+元\\/月");
                                        mat = reg.Match(czzS1);
                                        groups = mat.Groups;
                                        if (groups[0].Value != "")
                                        {
                                            sp2.strTitle = sp2.strTitle.Replace(groups[0].Value, "").Replace("未填写", "");
                                        }
                                    }
                                    else
                                    {
                                        reg = new Regex("\\|[a-zA-Z\u4e00-\u9fa5]+\\|月薪：");
                                        mat = reg.Match(czzS1);
                                        groups = mat.Groups;
                                        if (groups[0].Value != "")
                                        {
                                            sp2.strTitle = groups[0].Value.Replace("|", "").Replace("月薪：", "");

                                        }
                                        else
                                        {
                                            reg = new Regex("公司[a-zA-Z\u4e00-\u9fa5]+\\|月薪：");
                                            mat = reg.Match(czzS1);
                                            groups = mat.Groups;
                                            if (groups[0].Value != "")
                                            {
                                                sp2.strTitle = groups[0].Value.Replace("公司", "").Replace("月薪：", "");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The text after 公司性质： up to the next chunk caption is stored in strCity,
                        // with colons and pipes removed.
                        if (GSXZ1 >= 0)
                        {
                            int yy1 = 1000000;
                            foreach (FlagItem ww1 in alFlagItem1)
                            {
                                if (ww1.Index > GSXZ1 && ww1.Index < yy1)
                                {
                                    yy1 = ww1.Index;
                                }
                            }
                            if (yy1 - GSXZ1 - strGSXZ1.Length < czzS1.Length)
                            {
                                sp2.strCity = czzS1.Substring(GSXZ1 + strGSXZ1.Length, yy1 - GSXZ1 - strGSXZ1.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                            }
                        }

                        // A company without detail takes the text after the company's first
                        // occurrence as its detail. A full-width ） within the first 10 characters
                        // is dropped together with everything before it, so （3年）负责… becomes 负责….
                        if (sp2.strCompany.Trim() != "" && sp2.strDetail.Trim() == "")
                        {
                            int yy1 = czzS1.IndexOf(sp2.strCompany);
                            if (yy1 > 0)
                            {
                                sp2.strDetail = czzS1.Substring(yy1 + sp2.strCompany.Length, czzS1.Length - yy1 - sp2.strCompany.Length).Replace("。", "。\r\n")
                                    .Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：")
                                            .Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：")
                                            .Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：")
                                            .Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：")
                                            .Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：")
                                            .Replace("工作描述：", "\r\n工作描述：");
                                yy1 = sp2.strDetail.IndexOf("）");
                                if (yy1 > 0 && yy1 < 10)
                                {
                                    sp2.strDetail = sp2.strDetail.Substring(yy1 + 1, sp2.strDetail.Length - yy1 - 1);
                                }
                            }
                        }
                        // Only chunks with a company or a title get this finishing step and can be
                        // added. The else branch below handles chunks where nothing was found.
                        if (sp2.strCompany.Trim() != "" || sp2.strTitle.Trim() != "")
                        {
                            if (sp2.strTitle.Trim() != "")
                            {
                                sp2.strTitle = sp2.strTitle.Replace("，", "").Replace(",", "");
                            }
                            if (sp2.strCompany.Trim() != "")
                            {
                                // Bracketed durations such as (3年) or (2年6月) are removed from the
                                // company, then commas and ～.
                                sp2.strCompany = Regex.Replace(sp2.strCompany, "\\([0-9]{1,2}年[0-9]{0,1}月{0,1}\\)", "");
                                sp2.strCompany = sp2.strCompany.Replace("，", "").Replace(",", "").Replace("～", "");



                            }
                            if (sp2.strDetail.Trim() != "")
                            {
                                // Numbered items are put on their own lines. When 1., 2. and 3.
                                // all occur, every n. up to 16 gets a break, and that also splits
                                // 11. into 1, a break and 1.. The second pass joins such pairs
                                // back, so 12. ends up as a break followed by 12..
                                sp2.strDetail = sp2.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                if (sp2.strDetail.IndexOf("1.") >= 0 && sp2.strDetail.IndexOf("2.") > 0 && sp2.strDetail.IndexOf("3.") > 0)
                                {
                                    sp2.strDetail = sp2.strDetail.Replace("1.", "\r\n1.").Replace("2.", "\r\n2.").Replace("3.", "\r\n3.").Replace("4.", "\r\n4.")
                                        .Replace("5.", "\r\n5.").Replace("6.", "\r\n6.").Replace("7.", "\r\n7.").Replace("8.", "\r\n8.").Replace("9.", "\r\n9.")
                                        .Replace("10.", "\r\n10.").Replace("11.", "\r\n11.").Replace("12.", "\r\n12.").Replace("13.", "\r\n13.").Replace("14.", "\r\n14.")
                                        .Replace("15.", "\r\n15.").Replace("16.", "\r\n16.").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    sp2.strDetail = sp2.strDetail.Replace("1\r\n1.", "\r\n11.").Replace("1\r\n2.", "\r\n12.").Replace("1\r\n3.", "\r\n13.").Replace("1\r\n4.", "\r\n14.")
                                        .Replace("1\r\n5.", "\r\n15.").Replace("1\r\n6.", "\r\n16.").Replace("1\r\n7.", "\r\n17.").Replace("1\r\n8.", "\r\n18.").Replace("1\r\n9.", "\r\n19.");
                                }
                            }
                            if (sp2.strDetail.Trim() != "")
                            {
                                // After FormatCompanyDetail, the text up to the last · Full-time
                                // is dropped. That marker is 11 characters long, and the cut
                                // happens only when something follows it.
                                sp2.strDetail = FormatCompanyDetail(sp2.strDetail);
                                int kkk1 = sp2.strDetail.LastIndexOf("· Full-time");
                                if (kkk1 > 0 && sp2.strDetail.Length - kkk1 - 11 > 0)
                                {
                                    sp2.strDetail = sp2.strDetail.Substring(kkk1 + 11, sp2.strDetail.Length - kkk1 - 11);
                                }
                            }
                            if (sp2.strTitle.Trim() != "" && sp2.strTitle.IndexOf("alt=") == 0)
                            {
                                int kkk = sp2.strTitle.LastIndexOf(">");
                                if (kkk > 0 && kkk < sp2.strTitle.Length - 2)
                                {
                                    sp2.strTitle = sp2.strTitle.Substring(kkk + 1, sp2.strTitle.Length - kkk - 1);
                                }
                            }
                            // In the newer English layout a missing title is the text before the
                            // company in czzS1. It is kept only when it is 40 characters or fewer.
                            if (blLinkedInNewForEnglish && sp2.strTitle.Trim() == "" && sp2.strCompany.Trim() != "" && sp2.strBegin.Trim() != "")
                            {
                                sp2.strCompany = sp2.strCompany.Trim();
                                int kkk = czzS1.IndexOf(sp2.strCompany);
                                if (kkk > 0)
                                {
                                    sp2.strTitle = czzS1.Substring(0, kkk).Trim();
                                    if (sp2.strTitle.Length > 40)
                                    {
                                        sp2.strTitle = "";
                                    }
                                }
                            }
                            // An entry is added when it has a company and either a title or a
                            // begin date; && binds tighter than ||.
                            if (sp2.strCompany.Trim() != "" && sp2.strTitle.Trim() != "" || sp2.strCompany.Trim() != "" && sp2.strBegin.Trim() != "")
                            {
                                alWork.Add(sp2);
                            }
                        }
                        else if (sp2.strCompany.Trim() == "" && sp2.strTitle.Trim() == "" && sp2.strDetail == "" && czzS1.Trim() != "")
                        {
                            try
                            {
                                string titileTep = "";
                                int ss4 = GetWorkInfoTitleIndex(czzS1, ref titileTep);
                                if (titileTep.Trim() != "" && ss4 > 0)
                                {

                                    sp2.strTitle = titileTep;
                                    sp2.strCompany = czzS1.Substring(0, ss4);
                                    // The company is cut at the first full-width comma, else at an
                                    // ASCII comma, else at 搜索同事.
                                    if (sp2.strCompany.IndexOf("，") > 0)
                                    {
                                        int ss4t = sp2.strCompany.IndexOf("，");
                                        sp2.strCompany = sp2.strCompany.Substring(0, ss4t).Replace("至今", "");
                                    }
                                    else if (sp2.strCompany.IndexOf(",") > 0)
                                    {
                                        int ss4t = sp2.strCompany.IndexOf(",");
                                        sp2.strCompany = sp2.strCompany.Substring(0, ss4t).Replace("至今", "");
                                    }
                                    else if (sp2.strCompany.IndexOf("搜索同事") > 0)
                                    {
                                        int ss4t = sp2.strCompany.IndexOf("搜索同事");
                                        sp2.strCompany = sp2.strCompany.Substring(0, ss4t).Replace("至今", "");
                                    }
                                    // Date texts, dashes, 现在, alt markup, logo and every 在
                                    // character are removed from the company.
                                    if (sp2.strBegin.Trim() != "")
                                    {
                                        sp2.strCompany = sp2.strCompany.Replace(sp2.strBegin.Trim(), "");
                                    }
                                    if (sp2.strEnd.Trim() != "")
                                    {
                                        sp2.strCompany = sp2.strCompany.Replace(sp2.strEnd.Trim(), "");
                                    }
                                    sp2.strCompany = sp2.strCompany.Replace("-", "").Replace("现在", "")
                                        .Replace("–", "").Replace("—", "").Replace("~", "").Replace("～", "")
                                        .Replace("alt=\"", "").Replace("\">", "").Replace("在", "");
                                    sp2.strCompany = sp2.strCompany.Replace("rienceExperience", "").Replace("logo", "").Trim();
                                    // The detail starts right after the title, so ss4 plus the
                                    // title length skips both the company text and the title.
                                    sp2.strDetail = czzS1.Substring(ss4 + titileTep.Length, czzS1.Length - ss4 - titileTep.Length).Replace("。", "。\r\n")
                                        .Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：")
                                            .Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：")
                                            .Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：")
                                            .Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：")
                                            .Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：")
                                            .Replace("工作描述：", "\r\n工作描述：");
                                    // The entry is skipped when alWork already holds one with the
                                    // same non-empty begin and end. Otherwise it is added only
                                    // when company, title and begin date are all present.
                                    bool blflg11 = false;
                                    foreach (TWork ww1 in alWork)
                                    {
                                        if (ww1.strBegin.Trim() != "" && ww1.strEnd.Trim() != "" && ww1.strBegin == sp2.strBegin && ww1.strEnd == sp2.strEnd)
                                        {
                                            blflg11 = true;
                                        }
                                    }
                                    if (!blflg11)
                                    {
                                        if (sp2.strDetail.Trim() != "")
                                        {
                                            sp2.strDetail = sp2.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）")
                                            .Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：")
                                            .Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                        }

                                        if (sp2.strDetail.Trim() != "")
                                        {
                                            sp2.strDetail = FormatCompanyDetail(sp2.strDetail);
                                        }

                                        if (sp2.strTitle.Trim() != "" && sp2.strTitle.IndexOf("alt=") == 0)
                                        {
                                            int kkk = sp2.strTitle.LastIndexOf(">");
                                            // Here the cut needs only one character after the '>',
                                            // while the earlier finishing step needs two.
                                            if (kkk > 0 && kkk < sp2.strTitle.Length - 1)
                                            {
                                                sp2.strTitle = sp2.strTitle.Substring(kkk + 1, sp2.strTitle.Length - kkk - 1);
                                            }
                                        }
                                        if (sp2.strCompany.Trim() != "" && sp2.strTitle.Trim() != "" && sp2.strBegin.Trim() != "")
                                        {
                                            alWork.Add(sp2);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {

                            }
                        }
                        // An empty strList means the last chunk has been processed.
                        if (strList == "")
                        {
                            break;
                        }

                    }
                    catch (Exception ex)
                    {
                        // An exception in one chunk ends the loop, and the entries already in
                        // alWork remain.
                        break;
                    }

                }
            }
            catch (Exception ex)
            {

            }
            try
            {
                // Education is parsed only when both its start and the next-section start were
                // found, in that order. The slice between them goes to
                // GetEducationalExperienceForLinkedinEnglish.
                if (intChinaHr5 > 0 && intChinaHr6 > 0 && intChinaHr5 < intChinaHr6)
                {
                    string JYJL1 = sourceHtml.Substring(intChinaHr5, intChinaHr6 - intChinaHr5);

                    GetEducationalExperienceForLinkedinEnglish(JYJL1);
                }
            }
            catch (Exception ex)
            {

            }
            string projectInfo = "";
            try
            {
                // Project text is read from the plain text, from the 项目经验 caption up to the
                // nearest later caption, skipping the listed captions. key80 is four characters
                // long, so the start methodIndex + 4 - 4 is methodIndex itself and the caption is
                // part of the cut. 项目经历 is then removed, and the result goes to PPX1.
                if (methodIndex > 0)
                {
                    int PPX2 = 1000000;
                    foreach (FlagItem ww1 in alFlagItem)
                    {

                        if (ww1.Index > methodIndex && ww1.Index < PPX2 && ww1.Value != "手机" && ww1.Value != "公司：" && ww1.Value != "项目职务：" && ww1.Value != "所在公司："
                            && ww1.Value != "项目简介：" && ww1.Value != "项目职责：" && ww1.Value != "项目业绩：" && ww1.Value != "职务：")
                        {
                            PPX2 = ww1.Index;
                        }
                    }
                    // With no later caption PPX2 stays 1000000, and this test fails unless the
                    // text is longer than that.
                    if ((PPX2 - methodIndex - key80.Length) < getTxt.Length)
                    {
                        projectInfo = getTxt.Substring(methodIndex + key80.Length - 4, PPX2 - methodIndex - key80.Length + 4).Replace("项目经历", "");
                        projectInfo = projectInfo.Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：")
                            .Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：")
                            .Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                        PPX1 = projectInfo;
                    }
                }
            }
            catch (Exception ex)
            {

            }
            string PA0101 = "";
            string PA0102 = "";
            // The name is read from the HTML only when blAnanlyProject is set. It comes from the
            // first of these that yields text: the top-card h1, the test-id name span, the entity
            // lockup title, the notification aria-label, and the t-24 heading.
            if (blAnanlyProject)
            {
                string strhc1 = "<h1 class=\"pv-top-card-section__name Sans-26px-black-85% mb1\">";
                int ish1 = sourceHtml.IndexOf(strhc1);
                if (ish1 > 0)
                {
                    // The end tag is searched in the text after the opening tag, so iwSJKSJ1 is
                    // already the name's length.
                    int iwSJKSJ1 = sourceHtml.Substring(ish1 + strhc1.Length, sourceHtml.Length - ish1 - strhc1.Length).IndexOf("</h1>");
                    if (iwSJKSJ1 > 0)
                    {
                        PA0101 = sourceHtml.Substring(ish1 + strhc1.Length, iwSJKSJ1);
                    }
                }
                if (PA0101.Trim() == "")
                {
                    reg = new Regex("data-testid=\"data-test-profile-basic-card-name\">[a-zA-Z\\(\\)\\ （）\u4e00-\u9fa5]+</span>");
                    mat = reg.Match(sourceHtml);
                    groups = mat.Groups;
                    string strx1 = groups[0].Value;
                    if (strx1.Trim() != "")
                    {
                        // The span prefix and closing tag are removed, leaving the letters,
                        // brackets and Chinese characters the pattern allows.
                        PA0101 = strx1.Replace("data-testid=\"data-test-profile-basic-card-name\">", "").Replace("</span>", "");
                    }
                }
                if (PA0101.Trim() == "")
                {

                    strhc1 = "class=\"artdeco-entity-lockup__title ember-view\">";
                    ish1 = sourceHtml.IndexOf(strhc1);
                    if (ish1 > 0)
                    {
                        int iwSJKSJ1 = sourceHtml.Substring(ish1 + strhc1.Length, sourceHtml.Length - ish1 - strhc1.Length).IndexOf("</div>");
                        if (iwSJKSJ1 > 0)
                        {
                            PA0101 = sourceHtml.Substring(ish1 + strhc1.Length, iwSJKSJ1);
                        }
                    }
                }
                if (PA0101.Trim() == "")
                {

                    strhc1 = "aria-label=\"Manage notifications about";
                    ish1 = sourceHtml.IndexOf(strhc1);
                    if (ish1 > 0)
                    {
                        // The name runs from the end of the marker to the next double quote.
                        // Finding it here also marks the page as the newer layout.
                        int ssff1 = sourceHtml.Substring(ish1 + strhc1.Length, sourceHtml.Length - ish1 - strhc1.Length).IndexOf("\"");
                        if (ssff1 > 0)
                        {
                            blLinkedInNewForEnglish = true;
                            PA0101 = sourceHtml.Substring(ish1 + strhc1.Length, ssff1);
                        }
                    }
                }
                if (PA0101.Trim() == "")
                {
                    strhc1 = "inline t-24 v-align-middle break-words\">";
                    ish1 = sourceHtml.IndexOf(strhc1);
                    if (ish1 > 0)
                    {

                        // This IndexOf starts at the marker, so the result is a page position, and
                        // the length subtracts both the marker position and the marker's length.
                        int iwSJKSJ1 = sourceHtml.IndexOf("</h1>", ish1);
                        if (iwSJKSJ1 > 0)
                        {
                            PA0101 = sourceHtml.Substring(ish1 + strhc1.Length, iwSJKSJ1 - ish1 - strhc1.Length);
                        }
                    }
                }
            }
            // The text-based fallbacks that follow cover Chinese job-site exports. Each runs only
            // while the name is still empty, so their order sets the priority.
            if (PA0101.Trim() == "")
            {
                if (PA0101.Trim() == "")
                {
                    // Two or three Chinese characters directly before 简历编号：.
                    reg = new Regex("[\u4e00-\u9fa5]{2,3}简历编号：");
                    mat = reg.Match(getTxt);
                    groups = mat.Groups;
                    PA0101 = groups[0].Value;
                    if (PA0101.Trim() != "")
                    {
                        PA0101 = PA0101.Replace("简历编号：", "");
                    }
                }
                if (PA0101.Trim() == "")
                {
                    // Otherwise the three characters before 简历编号 are taken, with p removed. The >=
                    // 3 check keeps the start index from going negative.
                    int otdz1 = getTxt.IndexOf("简历编号");
                    if (otdz1 >= 3)
                    {
                        PA0101 = getTxt.Substring(otdz1 - 3, 3);
                        PA0101 = PA0101.Replace("p", "");
                    }
                }
                if (PA0101.Trim() == "")
                {
                    // A name before a work-experience summary with a pipe and a sex. Only the
                    // first three characters of the match are kept; the patterns below differ only
                    // in the years text.
                    reg = new Regex("[\u4e00-\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                    mat = reg.Match(getTxt);
                    groups = mat.Groups;
                    string aa4 = groups[0].Value;
                    if (aa4.Trim() != "" && aa4.Length>5)
                    {
                        PA0101 =aa4.Substring(0,3);
                    }
                    else
                    {
                        reg = new Regex("[\u4e00-\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|");
                        mat = reg.Match(getTxt);
                        groups = mat.Groups;
                        aa4 = groups[0].Value;
                        if (aa4.Trim() != "" && aa4.Length>5)
                        {
                            PA0101 = aa4.Substring(0, 3);
                        }
                        else
                        {
                            reg = new Regex("[\u4e00-\u9fa5]{2,3}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
                            mat = reg.Match(getTxt);
                            groups = mat.Groups;
                            aa4 = groups[0].Value;
                            if (aa4.Trim() != "" && aa4.Length>5)
                            {
                                // When the name has two characters, the first three characters of
                                // the match include the first digit of the years, so the digits 1
                                // to 9 are deleted.
                                PA0101 =aa4.Substring(0,3).Replace("1", "").Replace("2", "").Replace("3", "")
                                    .Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "")
                                    .Replace("8", "").Replace("9", "");
                            }
                            else
                            {
                                reg = new Regex("[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|[男,女]+\\|");
                                mat = reg.Match(getTxt);
                                groups = mat.Groups;
                                aa4 = groups[0].Value;
                                if (aa4.Trim() != "" && aa4.Length>5)
                                {
                                    PA0101 = aa4.Substring(0, 3)
                                        .Replace("1", "").Replace("2", "").Replace("3", "")
                                    .Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "")
                                    .Replace("8", "").Replace("9", "");
                                }
                                else
                                {
                                    reg = new Regex("[\u4e00-\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                                    mat = reg.Match(getTxt);
                                    groups = mat.Groups;
                                    aa4 = groups[0].Value;
                                    if (aa4.Trim() != "" && aa4.Length>5)
                                    {
                                        PA0101 = aa4.Substring(0, 3);
                                    }
                                    else
                                    {
                                        reg = new Regex("[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年工作经验\\|");
                                        mat = reg.Match(getTxt);
                                        groups = mat.Groups;
                                        aa4 = groups[0].Value;
                                        if (aa4.Trim() != "" && aa4.Length>5)
                                        {
                                            PA0101 = aa4.Substring(0, 3);
                                        }
                                        else
                                        {
                                            reg = new Regex("[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|");
                                            mat = reg.Match(getTxt);
                                            groups = mat.Groups;
                                            aa4 = groups[0].Value;
                                            if (aa4.Trim() != "" && aa4.Length>5)
                                            {
                                                PA0101 = aa4.Substring(0, 3);
                                            }
                                            else
                                            {
                                                // Last in this chain: the text between % and 流程状态：.
                                                reg = new Regex("\\%[\u4e00-\u9fa5]{2,3}流程状态：");
                                                mat = reg.Match(getTxt);
                                                groups = mat.Groups;
                                                PA0101 = groups[0].Value;
                                                PA0101 = PA0101.Replace("流程状态：", "").Replace("%", "");
                                            }
                                        }


                                    }
                                }


                            }
                        }
                    }
                }

            }
            // A two-character name before a year range and 工作经验|. The first two characters are
            // kept when the match is longer than 4.
            if (PA0101.Trim() == "")
            {
                reg = new Regex("[\u4e00-\u9fa5]{2}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
                mat = reg.Match(getTxt);
                groups = mat.Groups;
                PA0101 = groups[0].Value;
                if (PA0101.Trim().Length > 4)
                {
                    PA0101 = PA0101.Substring(0, 2);
                }
            }
            if (PA0101.Trim() == "")
            {
                // A name followed by 男 or 女 and 目前公司：. The text is cut at the last 男, or failing
                // that at the last 女.
                reg = new Regex("[\u4e00-\u9fa5]{2,3}[男女]{1}目前公司：");
                mat = reg.Match(getTxt);
                groups = mat.Groups;
                PA0101 = groups[0].Value;
                if (PA0101.Length > 4)
                {
                    int vvv = PA0101.LastIndexOf("男");
                    if (vvv > 0)
                    {
                        PA0101 = PA0101.Substring(0, vvv);
                    }
                    else
                    {
                        vvv = PA0101.LastIndexOf("女");
                        if (vvv > 0)
                        {
                            PA0101 = PA0101.Substring(0, vvv);
                        }
                    }
                }
            }
            if (PA0101.Trim() == "")
            {
                // A digit, the name and 流程状态：标签：ID:. The caption text and all digits are removed.
                reg = new Regex("[0-9]{1}[\u4e00-\u9fa5]{2,3}流程状态：标签：ID\\:");
                mat = reg.Match(getTxt);
                groups = mat.Groups;
                PA0101 = groups[0].Value;
                if (PA0101.Trim() != "")
                {
                    PA0101 = PA0101.Replace("流程状态：标签：ID:", "").Replace("0", "")
                        .Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "")
                        .Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                }
            }
            if (PA0101.Trim() == "")
            {
                // getName is the general fallback over both the page and the text.
                PA0101 = getZHkey.getName(sourceHtml, getTxt);
            }
            if (PA0101.Trim() == "")
            {
                reg = new Regex("[\u4e00-\u9fa5]{2,3}简历编号：");
                mat = reg.Match(getTxt);
                groups = mat.Groups;
                PA0101 = groups[0].Value;
                if (PA0101.Trim() != "")
                {
                    int wwq1 = PA0101.IndexOf("简历编号：");
                    PA0101 = PA0101.Substring(0, wwq1);
                }
                else if (PA0101.Trim() == "")
                {
                    // Pattern name（男，30岁）: the name is the text before （ with 出 removed. PA0102
                    // receives the age, 30 here, which is turned into a year further on.
                    reg = new Regex("[\u4e00-\u9fa5]{2,3}（[男女]{1}，[0-9]{2}岁）");
                    mat = reg.Match(getTxt);
                    groups = mat.Groups;
                    PA0101 = groups[0].Value;
                    if (PA0101.Trim() != "")
                    {
                        string ayaya1 = PA0101;
                        int yps = ayaya1.IndexOf("（");
                        if (yps > 0)
                        {
                            PA0101 = ayaya1.Substring(0, yps).Replace("出", "");
                            ayaya1 = ayaya1.Substring(yps + 1, ayaya1.Length - yps - 1);
                            PA0102 = ayaya1.Replace("男", "").Replace("女", "")
                                .Replace("，", "").Replace("岁", "").Replace("）", "");

                        }
                    }
                }
            }
            if (PA0101.Trim() == "")
            {
                // A name followed by sex, age and a bracketed year and month. The name ends at the
                // first 男, or else at the first 女.
                reg = new Regex("[\u4e00-\u9fa5]{2,3}[男女][0-9]{2}岁\\([0-9]{4}年[0-9]{1,2}月\\)");
                mat = reg.Match(getTxt);
                groups = mat.Groups;
                PA0101 = groups[0].Value;
                if (PA0101.Trim() != "")
                {
                    int vvq = PA0101.IndexOf("男");
                    if (vvq > 0)
                    {
                        PA0101 = PA0101.Substring(0, vvq);
                    }
                    else
                    {
                        vvq = PA0101.IndexOf("女");
                        if (vvq > 0)
                        {
                            PA0101 = PA0101.Substring(0, vvq);
                        }
                    }
                }
            }
            if (PA0101.Trim() == "")
            {
                // 名： followed by two or three characters. 性 is removed for runs like 名：XY性别, where
                // the next caption follows at once. Otherwise the characters before 性别: are used.
                reg = new Regex("名：[\u4e00-\u9fa5]{2,3}");
                mat = reg.Match(getTxt);
                groups = mat.Groups;
                PA0101 = groups[0].Value;
                if (PA0101.Trim() != "")
                {
                    PA0101 = PA0101.Replace("名：", "").Replace("性", "");
                }
                else
                {
                    reg = new Regex("[\u4e00-\u9fa5]{2,3}性别\\:");
                    mat = reg.Match(getTxt);
                    groups = mat.Groups;
                    PA0101 = groups[0].Value;
                    if (PA0101.Trim() != "")
                    {
                        PA0101 = PA0101.Replace("性别:", "");
                    }
                }

            }
            if (PA0101.Trim() == "")
            {
                // Three characters are kept, or two when the third is already 男 or 女.
                reg = new Regex("[\u4e00-\u9fa5]{2,3}[男女]{1}[0-9]{2}岁（");
                mat = reg.Match(getTxt);
                groups = mat.Groups;
                PA0101 = groups[0].Value;
                if (PA0101.Trim() != "")
                {
                    PA0101 = PA0101.Trim().Substring(0, 3);
                    if (PA0101.Substring(2, 1) == "男" || PA0101.Substring(2, 1) == "女")
                    {
                        PA0101 = PA0101.Substring(0, 2);
                    }
                }
            }
            if (PA0101.Trim() == "")
            {
                // A name, 手机： and an 11-digit number starting with 1. The first 1 in the match is
                // the start of the number, so the text before it, minus 手机：, is the name.
                reg = new Regex("[\u4e00-\u9fa5]{2,3}手机：1[0-9]{10}[男女]{1}");
                mat = reg.Match(getTxt);
                groups = mat.Groups;
                PA0101 = groups[0].Value;
                if (PA0101.Trim() != "")
                {
                    int otdzxx1 = PA0101.IndexOf("1");
                    if (otdzxx1 > 0)
                    {
                        PA0101 = PA0101.Substring(0, otdzxx1).Replace("手机：", "");
                    }
                }
            }
            // FormatName is applied to what the sources so far produced. Names from the sources
            // below are used without it.
            if (PA0101.Trim() != "")
            {
                PA0101 = FormatName(PA0101.Trim());
            }
            if (PA0101.Trim() == "")
            {
                // A name between 更多操作 and a connection-degree caption such as 2度联系人.
                reg = new Regex("更多操作[a-zA-Z\\(\\)（）\u4e00-\u9fa5]+[0-9]{0,1}度联系人");
                mat = reg.Match(getTxt);
                groups = mat.Groups;
                PA0101 = groups[0].Value;
                if (PA0101.Trim() != "")
                {
                    PA0101 = PA0101.Replace("更多操作", "");
                    PA0101 = Regex.Replace(PA0101, "[0-9]{0,1}度联系人", "");
                }
            }
            if (PA0101.Trim() == "")
            {
                // j1 is the last '>' before the final character and j2 is the last '<'. The text
                // between them is the name, so …__name">A B</h1> gives A B.
                reg = new Regex("pv-top-card-section__name.+>.+<\\/h1>");
                mat = reg.Match(sourceHtml);
                groups = mat.Groups;
                string asd1 = groups[0].Value;
                if (asd1.Trim() != "")
                {
                    int j1 = asd1.Substring(0, asd1.Length - 1).LastIndexOf(">");
                    int j2 = asd1.LastIndexOf("<");
                    if (j1 > 0 && j2 > j1)
                    {
                        PA0101 = asd1.Substring(j1 + 1, j2 - j1 - 1);
                    }
                }
            }
            if (PA0101.Trim() == "")
            {
                reg = new Regex("<h1 class=\"text-heading-xlarge inline t-24 v-align-middle break-words\">.+<\\/h1>");
                mat = reg.Match(sourceHtml);
                groups = mat.Groups;
                string asd1 = groups[0].Value;
                if (asd1.Trim() != "")
                {
                    int j1 = asd1.Substring(0, asd1.Length - 1).LastIndexOf(">");
                    int j2 = asd1.LastIndexOf("<");
                    if (j1 > 0 && j2 > j1)
                    {
                        PA0101 = asd1.Substring(j1 + 1, j2 - j1 - 1);
                    }
                }
            }
            if (PA0101.Trim() == "")
            {
                // A name followed by |职业档案, accepted only when the match starts the trimmed text.
                reg = new Regex("[a-zA-Z\\(\\)（）\u4e00-\u9fa5]+\\|职业档案");
                mat = reg.Match(getTxt);
                groups = mat.Groups;
                string asd1 = groups[0].Value;
                if (asd1.Trim() != "" && getTxt.Trim().IndexOf(asd1) == 0)
                {
                    PA0101 = asd1.Replace("|职业档案", "");
                }
            }

            if (PA0101.Trim() != "")
            {
                // Anything from the first '<' on is cut off.
                int dyd3 = PA0101.IndexOf("<");
                if (dyd3 > 0 && dyd3 < PA0101.Length)
                {
                    PA0101 = PA0101.Substring(0, dyd3);
                }
            }
            if (PA0101.Trim() != "")
            {
                // PPYDM is derived from the final name through GetBaseInfo.Convert.
                PPYDM = GetBaseInfo.Convert(PA0101, false);
            }
            string A0192A7 = "";
            string A0192A6 = "";
            // City: English city strings in the page map to Chinese city names, and the first
            // match wins. A location heading ending in China then replaces that value through
            // GetCompanyCity.
            if (sourceHtml.IndexOf("Beijing City") > 0 || sourceHtml.IndexOf("Beijing, China") > 0)
            {
                A0192A6 = "北京";
            }
            else if (sourceHtml.IndexOf("Shanghai City") > 0 || sourceHtml.IndexOf("Shanghai, China") > 0)
            {
                A0192A6 = "上海";
            }
            else if (sourceHtml.IndexOf("Hangzhou City") > 0 || sourceHtml.IndexOf("Hangzhou, Zhejiang, China") > 0)
            {
                A0192A6 = "杭州";
            }
            else if (sourceHtml.IndexOf("Nanjing City") > 0 || sourceHtml.IndexOf("Nanjing City, Jiangsu, China") > 0)
            {
                A0192A6 = "南京";
            }
            else if (sourceHtml.IndexOf("Guangzhou City") > 0 || sourceHtml.IndexOf("Guangzhou City, Jiangsu, China") > 0)
            {
                A0192A6 = "广州";
            }
            else if (sourceHtml.IndexOf("Shenzhen City") > 0 || sourceHtml.IndexOf("Shenzhen City, Jiangsu, China") > 0)
            {
                A0192A6 = "深圳";
            }
            else if (sourceHtml.IndexOf("Chengdu City") > 0 || sourceHtml.IndexOf("Chengdu City, Sichuan, China") > 0)
            {
                A0192A6 = "成都";
            }
            else if (sourceHtml.IndexOf("Chongqing City") > 0 || sourceHtml.IndexOf("Chongqing, China") > 0)
            {
                A0192A6 = "重庆";
            }
            reg = new Regex("inline\\-block\"\\>.+China\\<\\/h3\\>");
            mat = reg.Match(sourceHtml);
            groups = mat.Groups;
            if (groups[0].Value != "")
            {
                A0192A6 = groups[0].Value.Replace("所在地区", "");
                A0192A6 = GetCompanyCity(A0192A6);
            }
            // Without a city, the value of the first found caption among 居住地, 家庭地址,
            // CurrentWorkingPlace: and 现住址 is used. 地址 is skipped as a boundary in the first three
            // cases. If 家庭地址 is at 50 and 地址 was recorded at 52 inside it, the length would
            // otherwise be 52 - 50 - 4 = -2.
            if (A0192A6.Trim() == "")
            {
                if (A0192AIndex > 0)
                {
                    // int02 starts at 1000000. If no caption follows, the length test against
                    // getTxt.Length fails, and the value stays empty for any text shorter than
                    // that.
                    int int02 = 1000000;
                    foreach (FlagItem ww1 in alFlagItem)
                    {
                        if (ww1.Value != "地址" && ww1.Index > A0192AIndex && ww1.Index < int02)
                        {
                            int02 = ww1.Index;
                        }
                    }
                    // This branch also requires a positive length, so an adjacent following
                    // caption leaves the city empty.
                    if ((int02 - A0192AIndex - key60.Length) < getTxt.Length && (int02 - A0192AIndex - key60.Length) > 0)
                    {
                        A0192A6 = getTxt.Substring(A0192AIndex + key60.Length, int02 - A0192AIndex - key60.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (Index16 > 0)
                {
                    int int02 = 1000000;
                    foreach (FlagItem ww1 in alFlagItem)
                    {
                        if (ww1.Value != "地址" && ww1.Index > Index16 && ww1.Index < int02)
                        {
                            int02 = ww1.Index;
                        }
                    }
                    if ((int02 - Index16 - key75.Length) < getTxt.Length)
                    {
                        A0192A6 = getTxt.Substring(Index16 + key75.Length, int02 - Index16 - key75.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (Index57 > 0)
                {
                    int int02 = 1000000;
                    foreach (FlagItem ww1 in alFlagItem)
                    {
                        if (ww1.Value != "地址" && ww1.Index > Index57 && ww1.Index < int02)
                        {
                            int02 = ww1.Index;
                        }
                    }
                    if ((int02 - Index57 - key101.Length) < getTxt.Length && (int02 - Index57 - key101.Length) > 0)
                    {
                        A0192A6 = getTxt.Substring(Index57 + key101.Length, int02 - Index57 - key101.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                }
                else if (j0101_1Index > 0)
                {
                    int int02 = 1000000;
                    foreach (FlagItem ww1 in alFlagItem)
                    {
                        if (ww1.Index > j0101_1Index && ww1.Index < int02)
                        {
                            int02 = ww1.Index;
                        }
                    }
                    if ((int02 - j0101_1Index - dkey8.Length) < getTxt.Length)
                    {
                        A0192A6 = getTxt.Substring(j0101_1Index + dkey8.Length, int02 - j0101_1Index - dkey8.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }
            if (A0192A6.Trim() == "")
            {
                string strKey1 = "现居住于";
                int int0239 = getZHkey.GetMatchIndex(strKey1, getTxt);
                if (int0239 > 0)
                {
                    // The two characters after 现居住于 are taken. With fewer than two characters
                    // left, Substring throws and the outer catch returns false.
                    A0192A6 = getTxt.Substring(int0239 + strKey1.Length, 2).Trim();
                }
            }

            // A value over 20 characters is replaced by GetA0112.
            if (A0192A6.Trim() == "" || A0192A6.Length > 20)
            {
                A0192A6 = getZHkey.GetA0112(getTxt);
            }
            // Longer values lose spaces, dashes and several province names, then keep two
            // characters. Example: 广东省深圳市 becomes 深圳市 and then 深圳. The form with 省 is removed
            // before the bare province name; the other order would leave 省 in front and give 省深.
            if (A0192A6.Length > 2)
            {
                A0192A6 = A0192A6.Replace(" ", "");
                A0192A6 = A0192A6.Replace("-", "")
                    .Replace("广东省", "")
                    .Replace("广东", "")
                    .Replace("福建省", "")
                    .Replace("福建", "")
                    .Replace("江西省", "")
                    .Replace("江西", "")
                    .Replace("浙江省", "")
                    .Replace("浙江", "")
                    .Replace("江苏省", "")
                    .Replace("江苏", "")
                    .Replace("山东省", "")
                    .Replace("山东", "")
                    .Replace("河南省", "")
                    .Replace("河南", "")
                    .Replace("河北省", "")
                    .Replace("河北", "")
                    .Replace("辽宁省", "")
                    .Replace("辽宁", "")
                    .Replace("海南省", "")
                    .Replace("海南", "");
                if (A0192A6.Length > 2)
                {
                    A0192A6 = A0192A6.Substring(0, 2);
                }


            }
            // Birth text: DateofBirth： first, shortened to 4 characters when over 15. Then 出生日期,
            // 出生年月 or 出身年月. For these, a value over 12 characters is replaced by the 10 characters
            // after the caption, enough for a yyyy-mm-dd date.
            if (Index58 > 0)
            {
                int int02 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index58 && ww1.Index < int02)
                    {
                        int02 = ww1.Index;
                    }
                }
                if ((int02 - Index58 - key102.Length) < getTxt.Length && (int02 - Index58 - key102.Length) > 0)
                {
                    PA0102 = getTxt.Substring(Index58 + key102.Length, int02 - Index58 - key102.Length).Replace("：", "").Replace(":", "").Trim();
                }
                if (PA0102.Length > 15)
                {
                    PA0102 = PA0102.Substring(0, 4);
                }
            }
            else if (birIndex > 0)
            {
                int int02 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > birIndex && ww1.Index < int02)
                    {
                        int02 = ww1.Index;
                    }
                }
                if (getTxt.Length > int02 - birIndex - key4.Length)
                {
                    if (int02 - birIndex - key4.Length > 12)
                    {
                        PA0102 = getTxt.Substring(birIndex + key4.Length, 10).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        PA0102 = getTxt.Substring(birIndex + key4.Length, int02 - birIndex - key4.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }
            else if (out2Index > 0)
            {
                int int02 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > out2Index && ww1.Index < int02)
                    {
                        int02 = ww1.Index;
                    }
                }
                if (getTxt.Length > int02 - out2Index - key61.Length)
                {
                    if (int02 - out2Index - key61.Length > 12)
                    {
                        PA0102 = getTxt.Substring(out2Index + key61.Length, 10).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        PA0102 = getTxt.Substring(out2Index + key61.Length, int02 - out2Index - key61.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }
            else if (out1INdex > 0)
            {
                int int02 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > out1INdex && ww1.Index < int02)
                    {
                        int02 = ww1.Index;
                    }
                }
                if (getTxt.Length > int02 - out1INdex - key10.Length)
                {
                    if (int02 - out1INdex - key10.Length > 12)
                    {
                        PA0102 = getTxt.Substring(out1INdex + key10.Length, 10).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        PA0102 = getTxt.Substring(out1INdex + key10.Length, int02 - out1INdex - key10.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }
            else if (A0107Index > 0)
            {
                // With only an age, 年龄 and two digits are matched, so 年龄：28 gives 28. Otherwise
                // the whole value up to the next caption is used.
                reg = new Regex("年龄[：:]{0,1}[0-9]{2}");
                mat = reg.Match(getTxt);
                groups = mat.Groups;
                PA0102 = groups[0].Value;
                if (PA0102.Trim() != "")
                {
                    PA0102 = PA0102.Substring(PA0102.Length - 2, 2);
                }
                else
                {
                    int int02 = 1000000;
                    foreach (FlagItem ww1 in alFlagItem)
                    {
                        if (ww1.Index > A0107Index && ww1.Index < int02)
                        {
                            int02 = ww1.Index;
                        }
                    }
                    if (getTxt.Length > int02 - A0107Index - key5.Length)
                    {
                        PA0102 = getTxt.Substring(A0107Index + key5.Length, int02 - A0107Index - key5.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }

            if (PA0102.Trim() == "")
            {
                // getBirthForZhiLian is the last source.
                PA0102 = getZHkey.getBirthForZhiLian(getTxt).ToString();

            }
            // Two digits left after stray words are removed are taken as an age. With the current
            // year Y, 28 becomes Y - 28.
            PA0102 = PA0102.Trim().Replace("工作", "").Replace("最近", "").Replace("公", "");
            if (PA0102.Length == 2 && GetBaseInfo.IsNum(PA0102))
            {
                DateTime dt122 = System.DateTime.Now;
                PA0102 = Convert.ToString(dt122.Year - Int32.Parse(PA0102));
            }
            string A0104434 = "";
            // Marital status is 未婚 if found above position 0, else 已婚.
            if (getTxt.IndexOf("未婚") > 0)
            {
                A0104434 = "未婚";
            }
            else if (getTxt.IndexOf("已婚") > 0)
            {
                A0104434 = "已婚";
            }
            string A0116 = "";
            if (blAnanlyProject)
            {
                if (A0116.Trim() == "")
                {
                    // Email is read only with blAnanlyProject: a bold span holding an address,
                    // then getEmailForLinkedInForEnglish. The result is lowered, and text up to a
                    // caption is dropped. That cut keeps what follows 电子邮件 (4 characters), email
                    // (5) or e-mail (6).
                    reg = new Regex("t-bold\">[a-zA-Z0-9\\.\\-_]+@[a-zA-Z0-9\\-_]+[a-zA-Z0-9\\.]+[a-zA-Z0-9\\.]+</span>");
                    mat = reg.Match(sourceHtml);
                    groups = mat.Groups;

                    if (groups[0].Value != "")
                    {
                        A0116 = groups[0].Value.Replace("t-bold\">", "").Replace("</span>", "");
                    }
                }
                if (A0116.Trim() == "")
                {
                    A0116 = getZHkey.getEmailForLinkedInForEnglish(sourceHtml).ToString();
                }
                if (A0116 != "")
                {
                    A0116 = A0116.ToLower();
                    if (A0116.IndexOf("电子邮件") >= 0)
                    {
                        int zhhc = A0116.IndexOf("电子邮件");
                        A0116 = A0116.Substring(zhhc + 4, A0116.Length - zhhc - 4);
                    }
                    else if (A0116.IndexOf("email") >= 0)
                    {
                        int zhhc = A0116.IndexOf("email");
                        A0116 = A0116.Substring(zhhc + 5, A0116.Length - zhhc - 5);
                    }
                    else if (A0116.IndexOf("e-mail") >= 0)
                    {
                        int zhhc = A0116.IndexOf("e-mail");
                        A0116 = A0116.Substring(zhhc + 6, A0116.Length - zhhc - 6);
                    }
                }
            }
            string A0117 = "";
            // Years of work: GetnianxianJob first, then the first phrase found from a fixed list.
            A0117 = GetnianxianJob(getTxt);
            if (A0117 == "")
            {
                string strKeyTep1 = "在读学生";
                string A0117Key1 = "应届毕业生";
                string A0117Key2 = "一年以上";
                string A0117Key3 = "二年以上";
                string A0117Key4 = "三年以上";
                string A0117Key5 = "五年以上";
                string A0117Key6 = "八年以上";
                string A0117Key7 = "十年以上";
                string A0117Key8 = "一年半";
                string A0117Key9 = "一年";
                string A0117Key10 = "二年半";
                string A0117Key11 = "二年";
                string A0117Key12 = "三年半";
                string A0117Key13 = "三年";
                string A0117Key14 = "四年半";
                string A0117Key15 = "四年";
                string A0117Key16 = "五年半";
                string A0117Key17 = "五年";
                string A0117Key18 = "半年";
                string A0117Key19 = "1年工作经验";
                string A0117Key20 = "2年工作经验";
                string A0117Key21 = "3年工作经验";
                string A0117Key22 = "4年工作经验";
                string A0117Key23 = "5年工作经验";
                string A0117Key24 = "6年工作经验";
                string A0117Key25 = "7年工作经验";
                string A0117Key26 = "8年工作经验";
                string A0117Key27 = "9年工作经验";
                string A0117Key28 = "10年工作经验";


                // The order matters because shorter phrases sit inside longer ones. 一年以上 and 一年半
                // are checked before 一年, and 五年以上 and 五年半 before 五年.
                foreach (string syys4 in new string[] { strKeyTep1, A0117Key1, A0117Key2, A0117Key3, A0117Key4, A0117Key5, A0117Key6, A0117Key7, A0117Key8,
            A0117Key9,A0117Key10,A0117Key11,A0117Key12,A0117Key13,A0117Key14,A0117Key15,A0117Key16,A0117Key17,A0117Key18,
            A0117Key19,A0117Key20,A0117Key21,A0117Key22,A0117Key23,A0117Key24,A0117Key25,A0117Key26,A0117Key27,A0117Key28})
                {
                    if (getZHkey.GetMatchIndex(syys4.ToString(), getTxt) > 0)
                    {
                        A0117 = syys4.Trim();
                        break;
                    }
                }

            }
            // If still empty, the value after 工作年限 is used. Failing that, the value after the last
            // 工作经验 is used when 自我评价 comes later in the text; 所属行业 is not a boundary in that case.
            // Values over 15 characters are dropped.
            if (A0117.Trim() == "")
            {
                A0117 = "";
                if (nianxianIndex > 0)
                {
                    int ChinaHr2R1 = 1000000;
                    foreach (FlagItem ww1 in alFlagItem)
                    {
                        if (ww1.Index > nianxianIndex && ww1.Index < ChinaHr2R1)
                        {
                            ChinaHr2R1 = ww1.Index;
                        }
                    }
                    if (getTxt.Length > ChinaHr2R1 - nianxianIndex - dkey1.Length)
                    {
                        A0117 = getTxt.Substring(nianxianIndex + dkey1.Length, ChinaHr2R1 - nianxianIndex - dkey1.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (expIndex > 0 && ss > expIndex)
                {
                    int ChinaHr2R1 = 1000000;
                    foreach (FlagItem ww1 in alFlagItem)
                    {
                        if (ww1.Value != "所属行业" && ww1.Index > expIndex && ww1.Index < ChinaHr2R1)
                        {
                            ChinaHr2R1 = ww1.Index;
                        }
                    }
                    if (getTxt.Length > ChinaHr2R1 - expIndex - key8.Length)
                    {
                        A0117 = getTxt.Substring(expIndex + key8.Length, ChinaHr2R1 - expIndex - key8.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (A0117.Length > 15)
                {
                    A0117 = "";
                }
            }
            // Both start as two apostrophes. With 目前年薪 found they stay so unless a value is cut;
            // without it both become empty. Because the two-apostrophe text is not empty, the
            // GetNianXinW fallback further down does not run in that case.
            string A0134434 = "''";
            string A0134434_A = "''";
            if (nianxinIndex > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > nianxinIndex && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (getTxt.Length > ChinaHr2R1 - nianxinIndex - dkey2.Length)
                {
                    A0134434 = getTxt.Substring(nianxinIndex + dkey2.Length, ChinaHr2R1 - nianxinIndex - dkey2.Length).Replace("：", "").Replace(":", "");
                }

            }
            else
            {
                A0134434 = "";
                A0134434_A = "";
            }
            string A0125 = "";
            string A0114 = "";
            string A0128 = "";
            bool blflg13 = false;
            // The mobile number is read only with blAnanlyProject. It is 11 digits starting with 1
            // tagged (手机) or (Cell), or else Phone followed by 11 digits. blflg13 marks a number
            // taken from a Phone caption.
            if (blAnanlyProject)
            {
                try
                {
                    if (A0125.Trim() == "")
                    {
                        reg = new Regex("1[0-9]{10}\\(手机\\)");
                        mat = reg.Match(getTxt);
                        groups = mat.Groups;
                        if (groups[0].Value != "")
                        {
                            A0125 = groups[0].Value.Replace("(手机)", "");
                        }
                    }
                    if (A0125.Trim() == "")
                    {
                        reg = new Regex("1[0-9]{10}\\(Cell\\)");
                        mat = reg.Match(getTxt);
                        groups = mat.Groups;
                        if (groups[0].Value != "")
                        {
                            A0125 = groups[0].Value.Replace("(Cell)", "");
                        }
                    }
                    if (A0125 == "")
                    {
                        reg = new Regex("Phone[0-9]{11}");
                        mat = reg.Match(getTxt);
                        groups = mat.Groups;
                        if (groups[0].Value != "")
                        {
                            A0125 = groups[0].Value.Replace("Phone", "");
                            blflg13 = true;
                        }
                    }
                    // Without a file name, the text between the last Phone and the last Email is
                    // used when Email comes 11 to 29 characters later. (Work) and (Mobile) tags
                    // are removed.
                    if (A0125 == "" && strFileName.Trim() == "")
                    {
                        int xxxx1 = getTxt.LastIndexOf("Phone");
                        int xxxx2 = getTxt.LastIndexOf("Email");
                        if (xxxx1 > 0 && xxxx2 > xxxx1 && xxxx2 - xxxx1 > 10 && xxxx2 - xxxx1 < 30)
                        {
                            A0125 = getTxt.Substring(xxxx1 + 5, xxxx2 - xxxx1 - 5).Replace("(Work)", "").Replace("(Mobile)", "");
                            if (A0125.Trim() != "")
                            {


                                blflg13 = true;
                            }
                        }
                    }

                }

                catch (Exception ex)
                {

                }
                // With a file name, the home phone comes from 家庭电话, and 电话 is ignored as a
                // boundary because it can be recorded inside 家庭电话. With the caption at 50, an 电话
                // entry at 52 would give a length of -2.
                if (strFileName.Trim() != "")
                {
                    if (telphone > 0)
                    {
                        int ChinaHr2R1 = 1000000;
                        foreach (FlagItem ww1 in alFlagItem)
                        {
                            if (ww1.Index > telphone && ww1.Index < ChinaHr2R1 && ww1.Value != "电话")
                            {
                                ChinaHr2R1 = ww1.Index;
                            }
                        }
                        if (getTxt.Length > ChinaHr2R1 - telphone - key20.Length && ChinaHr2R1 - telphone - key20.Length > 0)
                        {
                            A0114 = getTxt.Substring(telphone + key20.Length, ChinaHr2R1 - telphone - key20.Length).Replace("：", "").Replace(":", "");
                        }

                    }
                    if (worktel > 0)
                    {
                        // The work phone is up to 16 characters after its label, fewer when the
                        // text ends sooner.
                        A0128 = getTxt.Substring(worktel + key33.Length, Math.Min(16, getTxt.Length - worktel - key33.Length)).Trim().Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        A0128 = "";
                    }
                }
                // The pattern removes every character outside the 0–255 range and every ASCII
                // letter, keeping digits, spaces and punctuation.
                A0125 = System.Text.RegularExpressions.Regex.Replace(A0125, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                // The number is dropped unless it came from a Phone caption or the text contains
                // 手机 or (Cell).
                if (!blflg13 && getTxt.IndexOf("手机") < 0 && getTxt.IndexOf("(Cell)") < 0)
                {
                    A0125 = "";
                }
                // When the email starts with the number and its part before @ is over 15
                // characters, the number is removed and .coml becomes .com. When the number sits
                // inside the email before the @, the email is cut to start at the number, and then
                // the number is removed.
                if (A0116.Trim() != "" && A0125.Trim() != "" && A0116.IndexOf(A0125) == 0)
                {
                    int qwer111 = A0116.IndexOf("@");
                    if (qwer111 > 0 && A0116.Substring(0, qwer111).Length > 15)
                    {
                        A0116 = A0116.Replace(A0125, "").Replace(".coml", ".com");
                    }
                }
                else if (A0116.Trim() != "" && A0125.Trim() != "" && A0116.IndexOf(A0125) > 0)
                {
                    int qwer111 = A0116.IndexOf(A0125);
                    if (qwer111 > 0 && A0116.Length > qwer111 && A0116.IndexOf("@") > qwer111 + A0125.Length)
                    {
                        A0116 = A0116.Substring(qwer111, A0116.Length - qwer111).Replace(A0125.Trim(), "");
                    }
                }

            }
            string K0101_2 = "";

            // Household text comes from the first found of 户口所在地, 户口, 原籍, 籍贯, 出生地 and 户籍所在地. For
            // 籍贯, a value over 20 characters becomes its first 3 characters.
            if (YPD0109Index > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > YPD0109Index && ww1.Index < ChinaHr2R1 && ww1.Value != "户口")
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (getTxt.Length > ChinaHr2R1 - YPD0109Index - key42.Length && ChinaHr2R1 - YPD0109Index - key42.Length > 0)
                {
                    K0101_2 = getTxt.Substring(YPD0109Index + key42.Length, ChinaHr2R1 - YPD0109Index - key42.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (hukouIndex > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > hukouIndex && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (getTxt.Length > ChinaHr2R1 - hukouIndex - key54.Length)
                {
                    K0101_2 = getTxt.Substring(hukouIndex + key54.Length, ChinaHr2R1 - hukouIndex - key54.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (dz1Index > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > dz1Index && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (getTxt.Length > ChinaHr2R1 - dz1Index - dkey10.Length)
                {
                    K0101_2 = getTxt.Substring(dz1Index + dkey10.Length, ChinaHr2R1 - dz1Index - dkey10.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (K0119Index > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > K0119Index && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (getTxt.Length > ChinaHr2R1 - K0119Index - key57.Length)
                {

                    if (ChinaHr2R1 - K0119Index - key57.Length > 20)
                    {
                        K0101_2 = getTxt.Substring(K0119Index + key57.Length, 3).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        K0101_2 = getTxt.Substring(K0119Index + key57.Length, ChinaHr2R1 - K0119Index - key57.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }
            else if (K0112Index > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > K0112Index && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (getTxt.Length > ChinaHr2R1 - K0112Index - key1.Length)
                {
                    K0101_2 = getTxt.Substring(K0112Index + key1.Length, ChinaHr2R1 - K0112Index - key1.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (Index33 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index33 && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (getTxt.Length > ChinaHr2R1 - Index33 - key52.Length && ChinaHr2R1 - Index33 - key52.Length > 0)
                {
                    K0101_2 = getTxt.Substring(Index33 + key52.Length, ChinaHr2R1 - Index33 - key52.Length).Replace("：", "").Replace(":", "");
                }
            }
            // A value over 20 characters keeps two. An empty result tries the two characters after
            // 户口：.
            if (K0101_2.Length > 20)
            {
                K0101_2 = K0101_2.Substring(0, 2);
            }
            if (K0101_2.Trim() == "")
            {
                string strKey1 = "户口：";
                int int0239 = getZHkey.GetMatchIndex(strKey1, getTxt);
                if (int0239 > 0)
                {
                    K0101_2 = getTxt.Substring(int0239 + strKey1.Length, 2).Trim();
                }
            }
            string trainInfo = "";
            string key53611 = "教育经历";
            // Education level: getXueLi first. If that gives 未填写 or nothing, the value after 学历 or
            // 学历以及专业 is used when it is shorter than 20 characters. 专业 is skipped as a boundary in
            // the second case because it is part of that caption.
            trainInfo = getZHkey.getXueLi(getTxt, key53611);
            if (trainInfo == "未填写" || trainInfo == "")
            {
                if (educateIndex > 0)
                {
                    int ChinaHr2R1 = 1000000;
                    foreach (FlagItem ww1 in alFlagItem)
                    {
                        if (ww1.Index > educateIndex && ww1.Index < ChinaHr2R1)
                        {
                            ChinaHr2R1 = ww1.Index;
                        }
                    }

                    if ((ChinaHr2R1 - educateIndex - dkey3.Length) < getTxt.Length && (ChinaHr2R1 - educateIndex - dkey3.Length) < 20)
                    {
                        trainInfo = getTxt.Substring(educateIndex + dkey3.Length, ChinaHr2R1 - educateIndex - dkey3.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (xlandzyIndex > 0)
                {
                    int ChinaHr2R1 = 1000000;
                    foreach (FlagItem ww1 in alFlagItem)
                    {
                        if (ww1.Index > xlandzyIndex && ww1.Index < ChinaHr2R1 && ww1.Value != key56)
                        {
                            ChinaHr2R1 = ww1.Index;
                        }
                    }
                    if (getTxt.Length > ChinaHr2R1 - xlandzyIndex - key45.Length && ChinaHr2R1 - xlandzyIndex - key45.Length < 20)
                    {
                        trainInfo = getTxt.Substring(xlandzyIndex + key45.Length, ChinaHr2R1 - xlandzyIndex - key45.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }
            if (trainInfo.Trim() == "")
            {
                string GO88d88_key = "教育经历";
                trainInfo = getZHkey.getXueLi(getTxt, GO88d88_key);
            }

            string K035 = "";
            // 寻求职位 stands in for 目标职能 when that caption is missing.
            if (K0123Index < 0)
            {
                K0123Index = getZHkey.GetMatchIndex("寻求职位", getTxt);
            }

            string key50949 = "";
            string key35843 = "";
            string key50843 = "";
            string key52843 = "";
            // Expected industry, location, salary and position each try a first caption here. The
            // blocks further on fill them from other captions only when that first caption is
            // missing, and they replace any value set by the first fallback.
            if (K0120Index > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > K0120Index && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (getTxt.Length > ChinaHr2R1 - K0120Index - key55.Length && ChinaHr2R1 - K0120Index - key55.Length > 0)
                {
                    key50949 = getTxt.Substring(K0120Index + key55.Length, ChinaHr2R1 - K0120Index - key55.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (Index18 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index18 && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (getTxt.Length > ChinaHr2R1 - Index18 - key17.Length && ChinaHr2R1 - Index18 - key17.Length > 0)
                {
                    key50949 = getTxt.Substring(Index18 + key17.Length, ChinaHr2R1 - Index18 - key17.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (K0121Index > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > K0121Index && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (getTxt.Length > ChinaHr2R1 - K0121Index - key44.Length && ChinaHr2R1 - K0121Index - key44.Length > 0)
                {
                    key35843 = getTxt.Substring(K0121Index + key44.Length, ChinaHr2R1 - K0121Index - key44.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (K0122Index > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > K0122Index && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (getTxt.Length > ChinaHr2R1 - K0122Index - key13.Length && ChinaHr2R1 - K0122Index - key13.Length > 0)
                {
                    key50843 = getTxt.Substring(K0122Index + key13.Length, ChinaHr2R1 - K0122Index - key13.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (Index15 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index15 && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (getTxt.Length > ChinaHr2R1 - Index15 - key3.Length && ChinaHr2R1 - Index15 - key3.Length > 0)
                {
                    // A value from 期望年薪 gets 年薪 appended.
                    key50843 = getTxt.Substring(Index15 + key3.Length, ChinaHr2R1 - Index15 - key3.Length).Replace("：", "").Replace(":", "") + "年薪";
                }
            }
            if (K0123Index > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > K0123Index && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (ChinaHr2R1 - K0123Index - key19.Length < getTxt.Length)
                {
                    // When the value is over 100 characters, only the first 99 after the caption
                    // are kept.
                    if (ChinaHr2R1 - K0123Index - key19.Length > 100)
                    {
                        key52843 = getTxt.Substring(K0123Index + key19.Length, 99).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        key52843 = getTxt.Substring(K0123Index + key19.Length, ChinaHr2R1 - K0123Index - key19.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }
            else if (Index32 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index32 && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (getTxt.Length > ChinaHr2R1 - Index32 - key22.Length && ChinaHr2R1 - Index32 - key22.Length > 0)
                {
                    key52843 = getTxt.Substring(Index32 + key22.Length, ChinaHr2R1 - Index32 - key22.Length).Replace("：", "").Replace(":", "");
                }
            }
            // 期望行业 replaces a value taken from 期望从事行业 whenever 希望行业 is missing.
            if (K0120Index < 0 && MA0179OneIndex > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > MA0179OneIndex && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (getTxt.Length > ChinaHr2R1 - MA0179OneIndex - dkey7.Length && ChinaHr2R1 - MA0179OneIndex - dkey7.Length > 0)
                {
                    key50949 = getTxt.Substring(MA0179OneIndex + dkey7.Length, ChinaHr2R1 - MA0179OneIndex - dkey7.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (K0121Index < 0)
            {
                if (MA0192AOneIndex > 0)
                {
                    int ChinaHr2R1 = 1000000;
                    foreach (FlagItem ww1 in alFlagItem)
                    {
                        if (ww1.Index > MA0192AOneIndex && ww1.Index < ChinaHr2R1)
                        {
                            ChinaHr2R1 = ww1.Index;
                        }
                    }
                    if (getTxt.Length > ChinaHr2R1 - MA0192AOneIndex - dkey6.Length && ChinaHr2R1 - MA0192AOneIndex - dkey6.Length > 0)
                    {
                        key35843 = getTxt.Substring(MA0192AOneIndex + dkey6.Length, ChinaHr2R1 - MA0192AOneIndex - dkey6.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (YPD0110Index > 0)
                {
                    int ChinaHr2R1 = 1000000;
                    foreach (FlagItem ww1 in alFlagItem)
                    {
                        if (ww1.Index > YPD0110Index && ww1.Index < ChinaHr2R1)
                        {
                            ChinaHr2R1 = ww1.Index;
                        }
                    }
                    if (ChinaHr2R1 - YPD0110Index - dkey34.Length < getTxt.Length)
                    {
                        key35843 = getTxt.Substring(YPD0110Index + dkey34.Length, ChinaHr2R1 - YPD0110Index - dkey34.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }
            if (K0122Index < 0)
            {
                if (MA0174OneIndex > 0)
                {
                    int ChinaHr2R1 = 1000000;
                    foreach (FlagItem ww1 in alFlagItem)
                    {
                        if (ww1.Index > MA0174OneIndex && ww1.Index < ChinaHr2R1)
                        {
                            ChinaHr2R1 = ww1.Index;
                        }
                    }
                    if (getTxt.Length > ChinaHr2R1 - MA0174OneIndex - dkey5.Length && ChinaHr2R1 - MA0174OneIndex - dkey5.Length > 0)
                    {
                        key50843 = getTxt.Substring(MA0174OneIndex + dkey5.Length, ChinaHr2R1 - MA0174OneIndex - dkey5.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (K0124Index > 0)
                {
                    int ChinaHr2R1 = 1000000;
                    foreach (FlagItem ww1 in alFlagItem)
                    {
                        if (ww1.Index > K0124Index && ww1.Index < ChinaHr2R1)
                        {
                            ChinaHr2R1 = ww1.Index;
                        }
                    }
                    if (getTxt.Length > ChinaHr2R1 - K0124Index - key40.Length)
                    {
                        key50843 = getTxt.Substring(K0124Index + key40.Length, ChinaHr2R1 - K0124Index - key40.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (Index19 > 0)
                {
                    int ChinaHr2R1 = 1000000;
                    foreach (FlagItem ww1 in alFlagItem)
                    {
                        if (ww1.Index > Index19 && ww1.Index < ChinaHr2R1)
                        {
                            ChinaHr2R1 = ww1.Index;
                        }
                    }
                    if (getTxt.Length > ChinaHr2R1 - Index19 - dkey20.Length)
                    {
                        key50843 = getTxt.Substring(Index19 + dkey20.Length, ChinaHr2R1 - Index19 - dkey20.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }
            if (K0123Index < 0)
            {
                if (MA0101OneIndex > 0)
                {
                    int ChinaHr2R1 = 1000000;
                    foreach (FlagItem ww1 in alFlagItem)
                    {
                        if (ww1.Index > MA0101OneIndex && ww1.Index < ChinaHr2R1)
                        {
                            ChinaHr2R1 = ww1.Index;
                        }
                    }
                    if (getTxt.Length > ChinaHr2R1 - MA0101OneIndex - dkey4.Length && ChinaHr2R1 - MA0101OneIndex - dkey4.Length > 0)
                    {
                        key52843 = getTxt.Substring(MA0101OneIndex + dkey4.Length, ChinaHr2R1 - MA0101OneIndex - dkey4.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (Index9 > 0)
                {
                    int ChinaHr2R1 = 1000000;
                    foreach (FlagItem ww1 in alFlagItem)
                    {
                        if (ww1.Index > Index9 && ww1.Index < ChinaHr2R1)
                        {
                            ChinaHr2R1 = ww1.Index;
                        }
                    }
                    if (getTxt.Length > ChinaHr2R1 - Index9 - key18.Length)
                    {
                        key52843 = getTxt.Substring(Index9 + key18.Length, ChinaHr2R1 - Index9 - key18.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }

            string GW2 = "";
            string GW1 = "";
            // GW2 gets the education text (教育经历, 教育背景, 教育培训 or 学习简历) and GW1 the work text (工作经历,
            // 工作经验 or 工作简历), each up to the next caption. They end up in PF1 and PF2.
            if (eduExpIndex > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > eduExpIndex && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }

                }
                if (ChinaHr2R1 - eduExpIndex - key72.Length < getTxt.Length)
                {
                    GW2 = getTxt.Substring(eduExpIndex + key72.Length, ChinaHr2R1 - eduExpIndex - key72.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (eduBackIndex > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > eduBackIndex && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (ChinaHr2R1 - eduBackIndex - dkey12.Length < getTxt.Length)
                {
                    GW2 = getTxt.Substring(eduBackIndex + dkey12.Length, ChinaHr2R1 - eduBackIndex - dkey12.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (Index10 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index10 && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (ChinaHr2R1 - Index10 - key67.Length < getTxt.Length && ChinaHr2R1 - Index10 - key67.Length > 0)
                {
                    GW2 = getTxt.Substring(Index10 + key67.Length, ChinaHr2R1 - Index10 - key67.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (Index30 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index30 && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (ChinaHr2R1 - Index30 - key73.Length < getTxt.Length)
                {
                    GW2 = getTxt.Substring(Index30 + key73.Length, ChinaHr2R1 - Index30 - key73.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (mIndex1 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > mIndex1 && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (ChinaHr2R1 - mIndex1 - key26.Length < getTxt.Length)
                {
                    GW1 = getTxt.Substring(mIndex1 + key26.Length, ChinaHr2R1 - mIndex1 - key26.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (expIndex > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > expIndex && ww1.Index < ChinaHr2R1 && ww1.Value != "所属行业")
                    {
                        ChinaHr2R1 = ww1.Index;
                    }

                }
                if (ChinaHr2R1 - expIndex - key8.Length < getTxt.Length)
                {
                    GW1 = getTxt.Substring(expIndex + key8.Length, ChinaHr2R1 - expIndex - key8.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (Index28 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index28 && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (ChinaHr2R1 - Index28 - key36.Length < getTxt.Length)
                {
                    GW1 = getTxt.Substring(Index28 + key36.Length, ChinaHr2R1 - Index28 - key36.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (jobTeclend > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > jobTeclend && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }

                }
                if (ChinaHr2R1 - jobTeclend - key64.Length < getTxt.Length)
                {
                    getTxt.Substring(jobTeclend + key64.Length, ChinaHr2R1 - jobTeclend - key64.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (Index11 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index11 && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }

                }
                if (ChinaHr2R1 - Index11 - key65.Length < getTxt.Length)
                {
                    getTxt.Substring(Index11 + key65.Length, ChinaHr2R1 - Index11 - key65.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (Index31 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index31 && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (ChinaHr2R1 - Index31 - key43.Length < getTxt.Length)
                {
                    getTxt.Substring(Index31 + key43.Length, ChinaHr2R1 - Index31 - key43.Length).Replace("：", "").Replace(":", "");
                }
            }
            string key65353 = "";
            // Current position: Get51jobA0206, then GetZhaopinA0206, then the value after 目前岗位：,
            // 所任职位： or 职位：. Only the first of these three captions that was found is tried. It is
            // read only when some caption follows it, that is, when ChinaHr2R1 changed from
            // 1000000.
            Get51jobA0206(sourceHtml, ref key65353, ref PA0206);
            if (PA0206.Trim() == "")
            {
                GetZhaopinA0206(sourceHtml, ref key65353, ref PA0206, "");
            }

            if (PA0206 == "" && Index47 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index47 && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }

                }
                if (ChinaHr2R1 != 1000000)
                {
                    if (ChinaHr2R1 - Index47 - key91.Length > 0)
                    {
                        PA0206 = getTxt.Substring(Index47 + key91.Length, ChinaHr2R1 - Index47 - key91.Length)
                        .Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
            }
            else if (PA0206 == "" && Index36 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index36 && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }

                }
                if (ChinaHr2R1 != 1000000)
                {
                    if (ChinaHr2R1 - Index36 - key83.Length > 0)
                    {
                        PA0206 = getTxt.Substring(Index36 + key83.Length, ChinaHr2R1 - Index36 - key83.Length)
                        .Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
            }
            else if (PA0206 == "" && Index46 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index46 && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }

                }
                if (ChinaHr2R1 != 1000000)
                {
                    if (ChinaHr2R1 - Index46 - key90.Length > 0)
                    {
                        PA0206 = getTxt.Substring(Index46 + key90.Length, ChinaHr2R1 - Index46 - key90.Length)
                        .Replace("：", "").Replace(":", "").Replace("最高", "").Trim();
                        // The 职位： value is cut before 最近工作.
                        if (PA0206.IndexOf("最近工作") > 0)
                        {
                            PA0206 = PA0206.Substring(0, PA0206.IndexOf("最近工作"));
                        }
                    }
                }
                PA0206 = PA0206.Replace("最高", "");
            }
            // A position over 150 characters keeps the first 149.
            if (PA0206.Length > 150)
            {
                PA0206 = PA0206.Substring(0, 149);
            }
            // WorkBegin1 and WorkEnd1 are filled here and may be replaced by the fromFlag pass at
            // the end.
            GetWorkBeginEndDateFor51Job(getTxt, ref WorkBegin1, ref WorkEnd1);
            // When no work text was found, 简历 becomes a caption, and from here on also a boundary
            // for the lookups that follow.
            if (GW1.Trim() == "")
            {
                string strGZJY1 = "简历";
                int intGZJY1 = getZHkey.GetMatchIndex(strGZJY1, getTxt);
                alFlagItem.Add(new FlagItem(intGZJY1, strGZJY1));
                if (intGZJY1 > 0)
                {
                    int ChinaHr2R1 = 1000000;
                    foreach (FlagItem ww1 in alFlagItem)
                    {
                        if (ww1.Index > intGZJY1 && ww1.Index < ChinaHr2R1)
                        {
                            ChinaHr2R1 = ww1.Index;
                        }

                    }
                    if (ChinaHr2R1 - intGZJY1 - strGZJY1.Length < getTxt.Length)
                    {
                        GW1 = getTxt.Substring(intGZJY1 + strGZJY1.Length, ChinaHr2R1 - intGZJY1 - strGZJY1.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }

            if (GW1.Trim() != "")
            {
                // K035 is derived from the work text and stored in PjobXingzhi.
                K035 = getZHkey.GetBeginWorkYearForBZ(GW1);
            }
            // Single quotes are doubled in these two texts and in the phone number.
            PF1 = GW2.Replace("'", "''");
            PF2 = GW1.Replace("'", "''");
            PF3 = getZHkey.GetF2(getTxt);
            Pusernamejob = PA0101;
            PjobuseSex = sexStr;
            if (PA0102.Length > 15)
            {
                PA0102 = PA0102.Substring(0, 12);
            }
            PbirthDay = PA0102;
            // The city fallbacks GetA0112ChinaHr and GetA0112 run after the two-character
            // trimming, so their results are stored as they come.
            if (A0192A6.Trim() == "")
            {
                A0192A6 = getZHkey.GetA0112ChinaHr(getTxt);
            }
            if (A0192A6.Trim() == "")
            {
                A0192A6 = getZHkey.GetA0112(getTxt);
            }
            PjuzhuAdd = A0192A6;
            // Current company: the first found of 所在公司：, 公司名称：, ]公司： and 公司：. 公司： is ignored as an
            // end for the first and third captions because it occurs inside them.
            if (Index52 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index52 && ww1.Index < ChinaHr2R1 && ww1.Value != "公司：")
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (ChinaHr2R1 != 1000000)
                {
                    if (ChinaHr2R1 - Index52 - key96.Length > 0)
                    {
                        PF4 = getTxt.Substring(Index52 + key96.Length, ChinaHr2R1 - Index52 - key96.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }
            else if (Index35 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index35 && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (ChinaHr2R1 != 1000000)
                {
                    if (ChinaHr2R1 - Index35 - key82.Length > 0)
                    {
                        PF4 = getTxt.Substring(Index35 + key82.Length, ChinaHr2R1 - Index35 - key82.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }
            else if (Index51 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index51 && ww1.Index < ChinaHr2R1 && ww1.Value != "公司：")
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (ChinaHr2R1 != 1000000)
                {
                    if (ChinaHr2R1 - Index51 - key95.Length > 0)
                    {
                        PF4 = getTxt.Substring(Index51 + key95.Length, ChinaHr2R1 - Index51 - key95.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }
            else if (Index49 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index49 && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (ChinaHr2R1 != 1000000)
                {
                    if (ChinaHr2R1 - Index49 - key93.Length > 0)
                    {
                        PF4 = getTxt.Substring(Index49 + key93.Length, ChinaHr2R1 - Index49 - key93.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }
            // With no company yet, the sources are GetF4ForChinaHR on the experience block, then
            // GetF4 on the text. Then comes a date range ending in 至今 directly followed by
            // letters, so 2018.03-至今某某公司 gives 某某公司.
            if (PF4 == "")
            {
                GetBaseInfo ccd = new GetBaseInfo();
                if (strBD != "")
                {
                    PF4 = ccd.GetF4ForChinaHR(strBD);
                }
                if (PF4 == "")
                {
                    PF4 = ccd.GetF4(getTxt);
                    if (PF4.Trim() == "")
                    {
                        reg = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今[a-zA-Z\u4e00-\u9fa5]+");
                        mat = reg.Match(getTxt);
                        groups = mat.Groups;
                        if (groups[0].Value == "")
                        {
                            reg = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今[a-zA-Z\u4e00-\u9fa5]+");
                            mat = reg.Match(getTxt);
                            groups = mat.Groups;
                            if (groups[0].Value == "")
                            {
                                reg = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今[a-zA-Z\u4e00-\u9fa5]+");
                                mat = reg.Match(getTxt);
                                groups = mat.Groups;
                                if (groups[0].Value == "")
                                {
                                    reg = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-至今[a-zA-Z\u4e00-\u9fa5]+");
                                    mat = reg.Match(getTxt);
                                    groups = mat.Groups;
                                    if (groups[0].Value == "")
                                    {
                                        reg = new Regex("[0-9]{4}\\.[0-9]{1,2}–至今[a-zA-Z\u4e00-\u9fa5]+");
                                        mat = reg.Match(getTxt);
                                        groups = mat.Groups;
                                        if (groups[0].Value == "")
                                        {
                                            reg = new Regex("[0-9]{4}年[0-9]{1,2}月\\-至今[a-zA-Z\u4e00-\u9fa5]+");
                                            mat = reg.Match(getTxt);
                                            groups = mat.Groups;
                                            if (groups[0].Value == "")
                                            {
                                                reg = new Regex("[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\u4e00-\u9fa5]+");
                                                mat = reg.Match(getTxt);
                                                groups = mat.Groups;
                                                if (groups[0].Value == "")
                                                {
                                                    reg = new Regex("[0-9]{4}\\.[0-9]{1,2}—至今[a-zA-Z\u4e00-\u9fa5]+");
                                                    mat = reg.Match(getTxt);
                                                    groups = mat.Groups;
                                                    if (groups[0].Value == "")
                                                    {
                                                        reg = new Regex("[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\u4e00-\u9fa5]+");
                                                        mat = reg.Match(getTxt);
                                                        groups = mat.Groups;
                                                        if (groups[0].Value == "")
                                                        {
                                                            reg = new Regex("[0-9]{4}年[0-9]{1,2}月—至今[a-zA-Z\u4e00-\u9fa5]+");
                                                            mat = reg.Match(getTxt);
                                                            groups = mat.Groups;
                                                            if (groups[0].Value == "")
                                                            {
                                                                reg = new Regex("[0-9]{4}年[0-9]{1,2}月——至今[a-zA-Z\u4e00-\u9fa5]+");
                                                                mat = reg.Match(getTxt);
                                                                groups = mat.Groups;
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


                        if (groups[0].Value != "")
                        {
                            string strjy1 = groups[0].Value;
                            int acc22 = strjy1.IndexOf("至今");
                            if (acc22 > 0)
                            {
                                PF4 = strjy1.Substring(acc22, strjy1.Length - acc22).Replace("至今", "");
                            }
                        }
                        else
                        {
                            reg = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月[a-zA-Z\u4e00-\u9fa5]+");
                            mat = reg.Match(getTxt);
                            groups = mat.Groups;
                            if (groups[0].Value == "")
                            {
                                reg = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-[0-9]{4}\\.[0-9]{1,2}[a-zA-Z\u4e00-\u9fa5]+");
                                mat = reg.Match(getTxt);
                                groups = mat.Groups;
                                if (groups[0].Value == "")
                                {
                                    reg = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-[0-9]{4}\\/[0-9]{1,2}[a-zA-Z\u4e00-\u9fa5]+");
                                    mat = reg.Match(getTxt);
                                    groups = mat.Groups;
                                    if (groups[0].Value == "")
                                    {
                                        reg = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-[0-9]{4}\\/[0-9]{1,2}[a-zA-Z\u4e00-\u9fa5]+");
                                        mat = reg.Match(getTxt);
                                        groups = mat.Groups;
                                        if (groups[0].Value == "")
                                        {
                                            reg = new Regex("[0-9]{4}年[0-9]{1,2}月\\-[0-9]{4}年[0-9]{1,2}月[a-zA-Z\u4e00-\u9fa5]+");
                                            mat = reg.Match(getTxt);
                                            groups = mat.Groups;
                                            if (groups[0].Value == "")
                                            {
                                                reg = new Regex("[0-9]{4}\\.[0-9]{1,2}—[0-9]{4}\\.[0-9]{1,2}[a-zA-Z\u4e00-\u9fa5]+");
                                                mat = reg.Match(getTxt);
                                                groups = mat.Groups;
                                                if (groups[0].Value == "")
                                                {
                                                    reg = new Regex("[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月[a-zA-Z\u4e00-\u9fa5]+");
                                                    mat = reg.Match(getTxt);
                                                    groups = mat.Groups;
                                                    if (groups[0].Value == "")
                                                    {
                                                        reg = new Regex("[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月[a-zA-Z\u4e00-\u9fa5]+");
                                                        mat = reg.Match(getTxt);
                                                        groups = mat.Groups;
                                                        if (groups[0].Value == "")
                                                        {
                                                            reg = new Regex("[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月[a-zA-Z\u4e00-\u9fa5]+");
                                                            mat = reg.Match(getTxt);
                                                            groups = mat.Groups;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        // GetF4ForChinaHR on the whole text is the last source.
                        if (PF4.Trim() == "")
                        {
                            PF4 = ccd.GetF4ForChinaHR(getTxt);
                        }
                    }
                }
            }
            // The residence comes from 所在地： when still empty. A value over 5 characters keeps 4.
            if (PjuzhuAdd.Trim() == "" && Index41 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index41 && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }
                }
                if (ChinaHr2R1 - Index41 - key87.Length < getTxt.Length)
                {
                    PjuzhuAdd = getTxt.Substring(Index41 + key87.Length, ChinaHr2R1 - Index41 - key87.Length).Replace("：", "").Replace(":", "");
                }
                if (PjuzhuAdd.Length > 5)
                {
                    PjuzhuAdd = PjuzhuAdd.Substring(0, 4);
                }
            }

            // Current salary is capped at 19 characters, and GetNianXinW is used when it is empty.
            // After that come 目前薪金：, or 目前薪资： shortened to 2 characters.
            if (A0134434.Length > 20)
            {
                A0134434 = A0134434.Substring(0, 19);
            }
            if (A0134434 == "")
            {
                A0134434 = getZHkey.GetNianXinW(getTxt);
            }
            PnianxinJob = A0134434;


            if (PnianxinJob.Trim() == "" && Index37 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index37 && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }

                }
                if (ChinaHr2R1 - Index37 - key84.Length < getTxt.Length)
                {
                    PnianxinJob = getTxt.Substring(Index37 + key84.Length, ChinaHr2R1 - Index37 - key84.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (PnianxinJob.Trim() == "" && Index48 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index48 && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }

                }
                if (ChinaHr2R1 - Index48 - key92.Length < getTxt.Length)
                {
                    PnianxinJob = getTxt.Substring(Index48 + key92.Length, ChinaHr2R1 - Index48 - key92.Length).Replace("：", "").Replace(":", "");
                    if (PnianxinJob.Length > 2)
                    {
                        PnianxinJob = PnianxinJob.Substring(0, 2);
                    }
                }
            }

            // The results are copied into the class fields. A0192A7 is never assigned in this
            // method, so PnamePYDM receives an empty string.
            PbizhongJob = A0134434_A;
            Pemail = A0116;
            Phomephone51job = A0114;
            Pworkphone51job = A0128;
            if (A0125.Length > 20)
            {
                A0125 = A0125.Substring(0, 19);
            }
            Pphone51job = A0125.Replace("'", "''");
            PnianxianJob = A0117;
            PhukouAdd = K0101_2;
            PnamePYDM = A0192A7;
            Pxueli = trainInfo;
            PjobXingzhi = K035;
            // An expected location over 100 characters keeps 99, and 期望地点： fills it when it is
            // still empty.
            if (key35843.Length > 100)
            {
                key35843 = key35843.Substring(0, 99);
            }
            PqiwangWorkAddress = key35843;
            if (PqiwangWorkAddress.Trim() == "" && Index39 > 0)
            {
                int ChinaHr2R1 = 1000000;
                foreach (FlagItem ww1 in alFlagItem)
                {
                    if (ww1.Index > Index39 && ww1.Index < ChinaHr2R1)
                    {
                        ChinaHr2R1 = ww1.Index;
                    }

                }
                if (ChinaHr2R1 - Index39 - key24.Length < getTxt.Length)
                {
                    PqiwangWorkAddress = getTxt.Substring(Index39 + key24.Length, ChinaHr2R1 - Index39 - key24.Length).Replace("：", "").Replace(":", "");
                }
            }
            PqiwangWorkJob = key50949;
            PqiwangZhineng = key52843;
            // An expected salary over 20 characters keeps 19.
            if (key50843.Length > 20)
            {
                key50843 = key50843.Substring(0, 19);
            }
            PqiwangGZ = key50843;
            PA0105 = A0104434;



            // fromFlag 4: the first 工作经历 followed by date characters gives the overall work span,
            // split at the first hyphen. Example: 工作经历：2015.03-至今 gives 2015.03 and 至今.
            if (fromFlag == 4)
            {
                reg = new Regex("工作经历[：]{0,1}[0-9]{4}[\\.0-9\\/\\-至今]{2,30}");
                mat = reg.Match(getTxt);
                groups = mat.Groups;
                string ssaa = groups[0].Value;
                if (ssaa.Trim() != "")
                {

                    ssaa = ssaa.Replace("工作经历", "").Replace("：", "");
                    int yykk1 = ssaa.IndexOf("-");
                    if (yykk1 > 0)
                    {
                        WorkBegin1 = ssaa.Substring(0, yykk1);
                        WorkEnd1 = ssaa.Substring(yykk1 + 1, ssaa.Length - yykk1 - 1);
                    }
                }
                else
                {
                    reg = new Regex("工作经历[：]{0,1}[\\.0-9\\/\\-至今]{2,30}");
                    mat = reg.Match(getTxt);
                    groups = mat.Groups;
                    ssaa = groups[0].Value;
                    if (ssaa.Trim() != "")
                    {
                        ssaa = ssaa.Replace("工作经历", "").Replace("：", "");
                        int yykk1 = ssaa.IndexOf("-");
                        if (yykk1 > 0)
                        {
                            WorkBegin1 = ssaa.Substring(0, yykk1);
                            WorkEnd1 = ssaa.Substring(yykk1 + 1, ssaa.Length - yykk1 - 1);
                        }
                    }
                }
            }
            else if (fromFlag == 2)
            {
                // fromFlag 2: 工作经验 followed by dates and a colon gives the span, split at --, so
                // 2015/03--至今： begins with 2015/03. A failed match has Index 0, so otdz1 > 0 also
                // rules out a match at the very start of the text.
                int otdz1 = 0;
                int pp1 = 0;
                int pp2 = 0;

                reg = new Regex("工作经验[0-9\\/\\-至今]{2,30}：");
                mat = reg.Match(getTxt);
                groups = mat.Groups;
                otdz1 = groups[0].Index;
                string ssaa = groups[0].Value;
                if (ssaa.Trim() != "")
                {
                    ssaa = ssaa.Replace("工作经验", "");
                    int yykk1 = ssaa.IndexOf("--");
                    if (yykk1 > 0)
                    {
                        WorkBegin1 = ssaa.Substring(0, yykk1);
                        WorkEnd1 = ssaa.Substring(yykk1 + 2, ssaa.Length - yykk1 - 2);

                    }
                }

                reg = new Regex("项目经验[0-9\\/\\-至今]{2,30}：");
                mat = reg.Match(getTxt);
                groups = mat.Groups;
                pp1 = groups[0].Index;
                reg = new Regex("教育经历[0-9\\/]{5}");
                mat = reg.Match(getTxt);
                groups = mat.Groups;
                pp2 = groups[0].Index;
                if (otdz1 > 0)
                {
                    GW2 = "";
                    if (pp1 > otdz1)
                    {
                        GW2 = getTxt.Substring(otdz1, pp1 - otdz1);
                    }
                    else if (pp2 > otdz1)
                    {
                        GW2 = getTxt.Substring(otdz1, pp2 - otdz1);
                    }
                }
            }

            // Reaching here means every step ran; values that were not found simply stay empty.
            return true;
            }
            catch (Exception ex)
            {
                // An exception outside the inner tries ends the pass with false, and fields set
                // before it keep their values.
                return false;
            }


        }
    }
}
