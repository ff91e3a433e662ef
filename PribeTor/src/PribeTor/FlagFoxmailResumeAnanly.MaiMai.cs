/*
 * Extracts resume fields from a candidate profile page, given both its raw HTML and a plain-text
 * rendering, and stores the results in members of the surrounding partial class instead of
 * returning them. The method first trims the text so it starts at an exit/back marker. It then
 * records where each of 82 known section labels occurs, and treats the text between a label and
 * the nearest later recorded label as that label's value. Work history is split into TWork entries
 * using date ranges plus titles and companies scraped from particular HTML classes. Education and
 * project text are cut out by section labels, and name, city, age, email and phone each go through
 * a chain of fallbacks. Most stages sit in their own try/catch that swallows errors, so a failure
 * only leaves that field empty; an exception outside those blocks makes the method return false.
 */
using System;
using System.Collections;
using HtmlAgilityPack;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// sourceHtml is the page markup and getTxt its text form. When blAnanlyProject is true,
        /// getTxt is rebuilt from the HTML, and only in that mode do gender, project, name, city,
        /// age, email and phone extraction run. fromFlag 4 and 2 choose how the overall work start
        /// and end dates are read at the end. A blank strFileName makes gender come from the HTML
        /// rather than the text. getUser is not read in the body shown.
        /// </summary>
        public bool FlagFoxmailInfoForMaiMai(string sourceHtml, string getTxt, string getUser, int fromFlag, string strFileName,bool blAnanlyProject)
        {
            // Stays false unless execution reaches the final assignment in the outer try. Any
            // exception not caught by an inner try/catch therefore produces false.
            bool blResult = false;
            try
            {
            // GBase supplies GetMatchIndex and the other lookups. A negative GetMatchIndex result
            // is treated throughout as "not found".
            GetBaseInfo  GBase  = new GetBaseInfo();
            ClearHtml p = new ClearHtml();
            // Set to true when one of the class-based company divs or the HTML age span is found.
            // Later it enables the two HTML mailbox patterns in the email stage.
            bool isIndeedFlag = false;
            // Becomes 1 when the text was cut at an exit/back marker. In the email stage it then
            // sends the whole text to getEmailForMaiMai instead of only the part after the
            // candidate's name.
            int Xpos51Job = 0;
            if (blAnanlyProject)
            {
                // Appends a "$" right after the opening tag of the element whose id is exp_tag_0.
                // The per-entry detail trimming near the end of the work loop cuts a detail at the
                // first "$", so this marker bounds that text if the HTML-to-text step keeps it.
                sourceHtml = sourceHtml.Replace("id=\"exp_tag_0\">", "id=\"exp_tag_0\">$");
                // Replaces whatever text the caller passed in, so in this mode getTxt always
                // reflects the marked-up HTML.
                getTxt = p.parsehtml1ForMaiMai(sourceHtml);
                // Looks for "退出返回" (exit, back) and then the shorter "返回". Everything before the
                // marker is dropped. A hit at index 0 counts as no hit because the test is > 0,
                // and in that case the text is left whole and Xpos51Job stays 0.
                int iexit = getTxt.IndexOf("退出返回");
                if (iexit < 0)
                    iexit = getTxt.IndexOf("返回");
                if (iexit>0)
                {
                    getTxt = getTxt.Substring(iexit, getTxt.Length - iexit);
                    Xpos51Job = 1;
                }
            }
            else
            {
                // Applies the same marker trimming to the caller's text when it is not rebuilt
                // from HTML.
                int iexit = getTxt.IndexOf("退出返回");
                if (iexit < 0)
                    iexit = getTxt.IndexOf("返回");
                if (iexit > 0)
                {
                    getTxt = getTxt.Substring(iexit, getTxt.Length - iexit);
                    Xpos51Job = 1;
                }
            }

            string wEntity = "基本信息";
            int wPosBase = -1;
            wPosBase = GBase.GetMatchIndex(wEntity, getTxt);
            if (wPosBase<0)
                wPosBase = GBase.GetMatchIndex("个人信息", getTxt);
            // Holds FlagItem(index, label) pairs for every label that was searched, including
            // misses with index -1. Every "value of a label" read below picks, from this list, the
            // smallest index greater than the label's start and takes the text in between.
            // Example: label "学历" at 120 and the next recorded label at 126 give Substring(122,
            // 4). Negative entries can never be chosen as a boundary.
            ArrayList alPos = new ArrayList();
            // The 82 section labels; the position of each one is stored at the same index in
            // posBase. Fallback searches overwrite an entry with the spelling actually found, so
            // strBase[i].Length always matches the label present in the text. The offset
            // arithmetic in later reads depends on that. "教育培训" appears at both index 45 and index
            // 77.
            string[] strBase = new string[82] { "姓名：", "性别","居住地", "目前年薪", "地址", "移动电话", "毕业学校", "学历", "联系电话", 
                "年龄", "期望职位", "期望薪资", "期望工作地点", "期望行业","职业专长","电子邮箱","出生日期","现住址","出生年月","出身年月",
                "工作经验","E-mail","毕业院校","自我评价","教育经历","教育背景","项目经验","语言能力","手机","Email","特长技能",
                "希望行业", "目标地点", "期望工资", "目标职能", "期望薪金","英语水平","技术特长","工作经历","户口所在地","期望工作地区",
                "目前单位","个人评价","培训经历","项目经历","教育培训","语言水平","目前状况","到岗时间","婚姻状况",
                "附加信息","性別","身高","期望薪水","工作简历","个人技能及特长","目前从事岗位","户籍所在地","从事现岗位时间",
                "公司名称：", "所任职位：", "目前薪金：", "职业发展意向：", "期望地点：", "期望月薪：", "所在地：", "个人信息","所属行业",
                "职位：","目前岗位：","目前薪资：","公司：","所在公司：","工作描叙：","工作职位：","最近工作","推荐职位：","教育培训",
                "其它技能","职业标签","自我介绍","好友印象"};
            // Positions parallel to strBase. Entries keep their default 0 until searched, and
            // entry 0 is never assigned here because the name position is held in posBaseNameTmp.
            int[] posBase = new int[82];

            // Matches a year range such as "2012.03-2015.06" or "2012年3月至2015年6月": a year starting
            // with 1 or 2, optional month and separators, a dash/tilde/"至" joiner, then a second
            // year and month. Its only use is to locate pos38.
            string regex = @"[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}"; //工作时间匹配格式（year-2015）
            // Index of the first year range in the text, or negative. It is used only when greater
            // than 0.
            int posregex = GBase.GetMatchIndex(regex, getTxt);
            int posBaseNameTmp = -1;
            // Tries "姓名：" (full-width colon), then "姓名:" (ASCII colon), then a bare "姓名".
            // strBase[0] is rewritten each time so the name slice later starts right after the
            // label that matched. Example: with "姓名:" matched, the value starts 3 characters after
            // posBaseNameTmp.
            posBaseNameTmp = GBase.GetMatchIndex(strBase[0], getTxt);
            if (posBaseNameTmp < 0)
            {
                strBase[0] = "姓名:";
                posBaseNameTmp = GBase.GetMatchIndex(strBase[0], getTxt);
                if (posBaseNameTmp < 0)
                {
                    strBase[0] = "姓名";
                    posBaseNameTmp = GBase.GetMatchIndex(strBase[0], getTxt);
                }
            }
            // The name item goes into alPos even when every spelling missed, with index -1.
            alPos.Add(new FlagItem(posBaseNameTmp, strBase[0]));
            // From here on, each label is searched once and its position and label are added to
            // alPos. The only exceptions are the entries below that retry other spellings.
            posBase[1] = GBase.GetMatchIndex(strBase[1], getTxt);
            alPos.Add(new FlagItem(posBase[1], strBase[1]));
            posBase[2] = GBase.GetMatchIndex(strBase[2], getTxt);
            alPos.Add(new FlagItem(posBase[2], strBase[2]));
            posBase[3] = GBase.GetMatchIndex(strBase[3], getTxt);
            alPos.Add(new FlagItem(posBase[3], strBase[3]));
            posBase[4] = GBase.GetMatchIndex(strBase[4], getTxt);
            alPos.Add(new FlagItem(posBase[4], strBase[4]));
            posBase[5] = GBase.GetMatchIndex(strBase[5], getTxt);
            alPos.Add(new FlagItem(posBase[5], strBase[5]));
            posBase[6] = GBase.GetMatchIndex(strBase[6], getTxt);
            alPos.Add(new FlagItem(posBase[6], strBase[6]));
            posBase[7] = GBase.GetMatchIndex(strBase[7], getTxt);
            alPos.Add(new FlagItem(posBase[7], strBase[7]));
            posBase[8] = GBase.GetMatchIndex(strBase[8], getTxt);
            alPos.Add(new FlagItem(posBase[8], strBase[8]));
            posBase[9] = GBase.GetMatchIndex(strBase[9], getTxt);
            alPos.Add(new FlagItem(posBase[9], strBase[9]));
            posBase[10] = GBase.GetMatchIndex(strBase[10], getTxt);
            alPos.Add(new FlagItem(posBase[10], strBase[10]));
            posBase[11] = GBase.GetMatchIndex(strBase[11], getTxt);
            alPos.Add(new FlagItem(posBase[11], strBase[11]));
            posBase[12] = GBase.GetMatchIndex(strBase[12], getTxt);
            alPos.Add(new FlagItem(posBase[12], strBase[12]));
            posBase[13] = GBase.GetMatchIndex(strBase[13], getTxt);
            alPos.Add(new FlagItem(posBase[13], strBase[13]));
            posBase[14] = GBase.GetMatchIndex(strBase[14], getTxt);
            alPos.Add(new FlagItem(posBase[14], strBase[14]));
            posBase[15] = GBase.GetMatchIndex(strBase[15], getTxt);
            alPos.Add(new FlagItem(posBase[15], strBase[15]));
            posBase[16] = GBase.GetMatchIndex(strBase[16], getTxt);
            alPos.Add(new FlagItem(posBase[16], strBase[16]));
            posBase[17] = GBase.GetMatchIndex(strBase[17], getTxt);
            alPos.Add(new FlagItem(posBase[17], strBase[17]));
            posBase[18] = GBase.GetMatchIndex(strBase[18], getTxt);
            alPos.Add(new FlagItem(posBase[18], strBase[18]));
            posBase[19] = GBase.GetMatchIndex(strBase[19], getTxt);
            alPos.Add(new FlagItem(posBase[19], strBase[19]));
            // Uses LastIndexOf, so the last "工作经验" (work experience) in the text wins over earlier
            // ones. The work-text fallback later slices from this position.
            posBase[20] = getTxt.LastIndexOf(strBase[20]);//工作经验
            alPos.Add(new FlagItem(posBase[20], strBase[20]));
            posBase[21] = GBase.GetMatchIndex(strBase[21], getTxt);
            alPos.Add(new FlagItem(posBase[21], strBase[21]));
            posBase[22] = GBase.GetMatchIndex(strBase[22], getTxt);
            alPos.Add(new FlagItem(posBase[22], strBase[22]));
            // Retries with "自我描述" when "自我评价" is absent. Both labels are four characters, so
            // offsets stay the same either way.
            posBase[23] = GBase.GetMatchIndex(strBase[23], getTxt);
            if (posBase[23] < 0)
            {
                strBase[23] = "自我描述";
                posBase[23] = GBase.GetMatchIndex(strBase[23], getTxt);
            }
            alPos.Add(new FlagItem(posBase[23], strBase[23]));
            // Education label chain: "教育经历", then "教育/培训" (5 characters), then "学历教育", then
            // "教育背景". The last one is also strBase[25], so the two entries can end up pointing at
            // the same place.
            posBase[24] = GBase.GetMatchIndex(strBase[24], getTxt);
            if (posBase[24] < 0)
            {
                strBase[24] = "教育/培训";
                posBase[24] = GBase.GetMatchIndex(strBase[24], getTxt);
            }
            if (posBase[24] < 0)
            {
                strBase[24] = "学历教育";
                posBase[24] = GBase.GetMatchIndex(strBase[24], getTxt);
            }
            if (posBase[24] < 0)
            {
                strBase[24] = "教育背景";
                posBase[24] = GBase.GetMatchIndex(strBase[24], getTxt);
            }
            alPos.Add(new FlagItem(posBase[24], strBase[24]));
            posBase[25] = GBase.GetMatchIndex(strBase[25], getTxt);
            alPos.Add(new FlagItem(posBase[25], strBase[25]));
            // Project label chain: "项目经验", then "项目经历：" with a colon, then the bare "项目经历", "项目经验"
            // again, and "项目背景". The colon form is tried first so its longer length is used when
            // present.
            posBase[26] = GBase.GetMatchIndex(strBase[26], getTxt);
            if (posBase[26] < 0)
            {
                strBase[26] = "项目经历：";
                posBase[26] = GBase.GetMatchIndex(strBase[26], getTxt);
                if (posBase[26] < 0)
                {
                    strBase[26] = "项目经历";
                    posBase[26] = GBase.GetMatchIndex(strBase[26], getTxt);
                }
                if (posBase[26] < 0)
                {
                    strBase[26] = "项目经验";
                    posBase[26] = GBase.GetMatchIndex(strBase[26], getTxt);
                }
                if (posBase[26] < 0)
                {
                    strBase[26] = "项目背景";
                    posBase[26] = GBase.GetMatchIndex(strBase[26], getTxt);
                }
            }
            alPos.Add(new FlagItem(posBase[26], strBase[26]));
            posBase[27] = GBase.GetMatchIndex(strBase[27], getTxt);
            alPos.Add(new FlagItem(posBase[27], strBase[27]));
            posBase[28] = GBase.GetMatchIndex(strBase[28], getTxt);
            alPos.Add(new FlagItem(posBase[28], strBase[28]));
            // Lowercases the text so any capitalisation of "email" is found. The stored label
            // "Email" has the same five-character length.
            posBase[29] = getTxt.ToLower().IndexOf("email");
            alPos.Add(new FlagItem(posBase[29], strBase[29]));
            // Falls back to the reversed word order "技能特长", which has the same four-character
            // length.
            posBase[30] = GBase.GetMatchIndex(strBase[30], getTxt);
            if (posBase[30] < 0)
            {
                strBase[30] = "技能特长";
                posBase[30] = GBase.GetMatchIndex(strBase[30], getTxt);
            }
            alPos.Add(new FlagItem(posBase[30], strBase[30]));
            posBase[31] = GBase.GetMatchIndex(strBase[31], getTxt);
            alPos.Add(new FlagItem(posBase[31], strBase[31]));
            posBase[32] = GBase.GetMatchIndex(strBase[32], getTxt);
            alPos.Add(new FlagItem(posBase[32], strBase[32]));
            posBase[33] = GBase.GetMatchIndex(strBase[33], getTxt);
            alPos.Add(new FlagItem(posBase[33], strBase[33]));
            posBase[34] = GBase.GetMatchIndex(strBase[34], getTxt);
            alPos.Add(new FlagItem(posBase[34], strBase[34]));
            posBase[35] = GBase.GetMatchIndex(strBase[35], getTxt);
            alPos.Add(new FlagItem(posBase[35], strBase[35]));
            posBase[36] = GBase.GetMatchIndex(strBase[36], getTxt);
            alPos.Add(new FlagItem(posBase[36], strBase[36]));
            posBase[37] = GBase.GetMatchIndex(strBase[37], getTxt);
            alPos.Add(new FlagItem(posBase[37], strBase[37]));

            // pos38 is the last "工作经历" (work history) before the first year range, so the heading
            // that directly precedes dated entries wins over an earlier mention. Example: "工作经历
            // summary … 工作经历2012.03-2015.06" yields the second heading. With no date range or no
            // hit before it, a plain first-match search is used.
            int pos38 = -1;
            if (posregex>0)
                pos38 = getTxt.Substring(0, posregex).LastIndexOf(strBase[38]);
            if (pos38 == -1)
                 pos38 = GBase.GetMatchIndex(strBase[38], getTxt);
            // pos38 is kept in a local variable and not in posBase[38]. Later reads of the
            // work-history label use pos38.
            alPos.Add(new FlagItem(pos38, strBase[38]));

            posBase[39] = GBase.GetMatchIndex(strBase[39], getTxt);
            alPos.Add(new FlagItem(posBase[39], strBase[39]));
            posBase[40] = GBase.GetMatchIndex(strBase[40], getTxt);
            alPos.Add(new FlagItem(posBase[40], strBase[40]));
            posBase[41] = GBase.GetMatchIndex(strBase[41], getTxt);
            alPos.Add(new FlagItem(posBase[41], strBase[41]));
            posBase[42] = GBase.GetMatchIndex(strBase[42], getTxt);
            alPos.Add(new FlagItem(posBase[42], strBase[42]));
            posBase[43] = GBase.GetMatchIndex(strBase[43], getTxt);
            alPos.Add(new FlagItem(posBase[43], strBase[43]));
            posBase[44] = GBase.GetMatchIndex(strBase[44], getTxt);
            alPos.Add(new FlagItem(posBase[44], strBase[44]));
            posBase[45] = GBase.GetMatchIndex(strBase[45], getTxt);
            alPos.Add(new FlagItem(posBase[45], strBase[45]));
            posBase[46] = GBase.GetMatchIndex(strBase[46], getTxt);
            alPos.Add(new FlagItem(posBase[46], strBase[46]));
            posBase[47] = GBase.GetMatchIndex(strBase[47], getTxt);
            alPos.Add(new FlagItem(posBase[47], strBase[47]));
            posBase[48] = GBase.GetMatchIndex(strBase[48], getTxt);
            alPos.Add(new FlagItem(posBase[48], strBase[48]));
            posBase[49] = GBase.GetMatchIndex(strBase[49], getTxt);
            alPos.Add(new FlagItem(posBase[49], strBase[49]));
            posBase[50] = GBase.GetMatchIndex(strBase[50], getTxt);
            alPos.Add(new FlagItem(posBase[50], strBase[50]));
            posBase[51] = GBase.GetMatchIndex(strBase[51], getTxt);
            alPos.Add(new FlagItem(posBase[51], strBase[51]));
            posBase[52] = GBase.GetMatchIndex(strBase[52], getTxt);
            alPos.Add(new FlagItem(posBase[52], strBase[52]));
            posBase[53] = GBase.GetMatchIndex(strBase[53], getTxt);
            alPos.Add(new FlagItem(posBase[53], strBase[53]));
            posBase[54] = GBase.GetMatchIndex(strBase[54], getTxt);
            alPos.Add(new FlagItem(posBase[54], strBase[54]));
            posBase[55] = GBase.GetMatchIndex(strBase[55], getTxt);
            alPos.Add(new FlagItem(posBase[55], strBase[55]));
            posBase[56] = GBase.GetMatchIndex(strBase[56], getTxt);
            alPos.Add(new FlagItem(posBase[56], strBase[56]));
            posBase[57] = GBase.GetMatchIndex(strBase[57], getTxt);
            alPos.Add(new FlagItem(posBase[57], strBase[57]));
            posBase[58] = GBase.GetMatchIndex(strBase[58], getTxt);
            alPos.Add(new FlagItem(posBase[58], strBase[58]));
            posBase[59] = GBase.GetMatchIndex(strBase[59], getTxt);
            alPos.Add(new FlagItem(posBase[59], strBase[59]));
            posBase[60] = GBase.GetMatchIndex(strBase[60], getTxt);
            alPos.Add(new FlagItem(posBase[60], strBase[60]));
            posBase[61] = GBase.GetMatchIndex(strBase[61], getTxt);
            alPos.Add(new FlagItem(posBase[61], strBase[61]));
            posBase[62] = GBase.GetMatchIndex(strBase[62], getTxt);
            alPos.Add(new FlagItem(posBase[62], strBase[62]));
            posBase[63] = GBase.GetMatchIndex(strBase[63], getTxt);
            alPos.Add(new FlagItem(posBase[63], strBase[63]));
            posBase[64] = GBase.GetMatchIndex(strBase[64], getTxt);
            alPos.Add(new FlagItem(posBase[64], strBase[64]));
            posBase[65] = GBase.GetMatchIndex(strBase[65], getTxt);
            alPos.Add(new FlagItem(posBase[65], strBase[65]));
            posBase[66] = GBase.GetMatchIndex(strBase[66], getTxt);
            alPos.Add(new FlagItem(posBase[66], strBase[66]));
            posBase[67] = GBase.GetMatchIndex(strBase[67], getTxt);
            alPos.Add(new FlagItem(posBase[67], strBase[67]));
            posBase[69] = GBase.GetMatchIndex(strBase[69], getTxt);
            alPos.Add(new FlagItem(posBase[69], strBase[69]));
            posBase[70] = GBase.GetMatchIndex(strBase[70], getTxt);
            alPos.Add(new FlagItem(posBase[70], strBase[70]));
            posBase[71] = GBase.GetMatchIndex(strBase[71], getTxt);
            alPos.Add(new FlagItem(posBase[71], strBase[71]));
            // Reset before searching "职位：" (position) relative to "公司：" (company), which is why
            // entries 69 to 71 are searched before entry 68.
            posBase[68] = 0;
            // Entry 71 must already be set before this line. The search for "职位：" runs only in the
            // text after "公司：" so that a position label belonging to the company line is found.
            if (posBase[71] > 0 && posBase[71] < getTxt.Length)
            {
                // The suffix search returns an index relative to posBase[71], so the base is added
                // back. Example: posBase[71] = 200 and a hit at 15 in the suffix give 215.
                posBase[68] = GBase.GetMatchIndex(strBase[68], getTxt.Substring(posBase[71], getTxt.Length - posBase[71]));
                if (posBase[68] > 0)
                    posBase[68] = posBase[68] + posBase[71];
                alPos.Add(new FlagItem(posBase[68], strBase[68]));
            }
            // Runs when the relative search found nothing or hit the very start of the suffix. In
            // that case a second item for "职位：" is added from a whole-text search, and alPos holds
            // two entries for this label.
            if (posBase[68] <= 0)
            {
                posBase[68] = GBase.GetMatchIndex(strBase[68], getTxt);
                alPos.Add(new FlagItem(posBase[68], strBase[68]));
            }
            // "所在公司：" (company where employed) falls back to "公司：". The label length drops from 5
            // to 3, and PF4's slice later follows that length.
            posBase[72] = GBase.GetMatchIndex(strBase[72], getTxt);
            if (posBase[72] < 0)
            {
                strBase[72] = "公司：";
                posBase[72] = GBase.GetMatchIndex(strBase[72], getTxt);
            }
            alPos.Add(new FlagItem(posBase[72], strBase[72]));
            posBase[73] = GBase.GetMatchIndex(strBase[73], getTxt);
            alPos.Add(new FlagItem(posBase[73], strBase[73]));
            posBase[74] = GBase.GetMatchIndex(strBase[74], getTxt);
            alPos.Add(new FlagItem(posBase[74], strBase[74]));
            posBase[75] = GBase.GetMatchIndex(strBase[75], getTxt);
            alPos.Add(new FlagItem(posBase[75], strBase[75]));
            posBase[76] = GBase.GetMatchIndex(strBase[76], getTxt);
            alPos.Add(new FlagItem(posBase[76], strBase[76]));
            posBase[77] = GBase.GetMatchIndex(strBase[77], getTxt);
            alPos.Add(new FlagItem(posBase[77], strBase[77]));
            // "其它技能" falls back to "其他：", written with the other variant of "其".
            posBase[78] = GBase.GetMatchIndex(strBase[78], getTxt);
            if (posBase[78] < 0)
            {
                strBase[78] = "其他：";
                posBase[78] = GBase.GetMatchIndex(strBase[78], getTxt);
            }
            alPos.Add(new FlagItem(posBase[78], strBase[78]));
            posBase[79] = GBase.GetMatchIndex(strBase[79], getTxt);
            alPos.Add(new FlagItem(posBase[79], strBase[79]));
            posBase[80] = GBase.GetMatchIndex(strBase[80], getTxt);
            alPos.Add(new FlagItem(posBase[80], strBase[80]));
            posBase[81] = GBase.GetMatchIndex(strBase[81], getTxt);
            alPos.Add(new FlagItem(posBase[81], strBase[81]));

            #region  猎聘性别解析
            // Gender result that is copied to PjobuseSex near the end. The age stage can overwrite
            // it when it finds an "NN岁男/女" pattern.
            string gender51Job = "";
            if (blAnanlyProject)
            {
                // With no file name, the decision rests only on whether the raw HTML contains the
                // fixed token after index 0. Without that token the result defaults to "男".
                if (strFileName.Trim() == "")
                {
                    if (sourceHtml.IndexOf("762d4b1fbfb0a3d3e5e6a5ad910a84a9")>0)
                        gender51Job = "女";
                    else
                        gender51Job = "男";
                }
                else
                {
                    string sNan = "男";
                    string sNv = "女";
                    int a = GBase.GetMatchIndex(sNan, getTxt);
                    int b = GBase.GetMatchIndex(sNv, getTxt);
                    // The first "男" or "女" in the text decides gender. posBase[1] is then
                    // moved back by the label length so the "性别" label appears to sit just before
                    // that value. A hit at index 0 is ignored because the test is > 0.
                    if (a > 0 && (b <= 0 || a < b))
                    {
                        gender51Job = sNan;
                        posBase[1] = a - strBase[1].Length;
                    }
                    else if (b > 0)
                    {
                        gender51Job = sNv;
                        posBase[1] = b - strBase[1].Length;
                    }
                    else
                    {
                        // Neither gender character was found, so the polite forms "先生" (Mr) and
                        // "小姐" (Miss) decide. If both are absent, gender stays empty.
                        if (GBase.GetMatchIndex("先生", getTxt) > 0)
                            gender51Job = "男";
                        else if (GBase.GetMatchIndex("小姐", getTxt) > 0)
                            gender51Job = "女";
                    }
                }
            }
            #endregion
            #region 工作经历解析
            // These three are reused by every regex step below. A failed Match yields
            // Groups[0].Value == "", and every "not found" test in the method relies on that.
            System.Text.RegularExpressions.Regex reg = null;
            System.Text.RegularExpressions.Match ma = null;
            System.Text.RegularExpressions.GroupCollection mg = null;
            string sResult = "";
            string sResult1 = "";
            // Titles and companies scraped from the HTML, in page order. Work entry k (loop
            // counter ioe == k) reads element k-1 for itself and looks up element k to find where
            // the next entry begins.
            ArrayList alWorkTitle = new ArrayList();
            ArrayList alWorkCompany = new ArrayList();
            // blIncludeWorkTitle changes how company and title are read in the work loop;
            // blIncludeWorkCompany makes open-ended dates take the whole match as the start.
            bool blIncludeWorkTitle = false;
            bool blIncludeWorkCompany = false;
            // Errors in the HTML scans are swallowed, so a malformed page just leaves the lists
            // shorter.
            try
            {
                // Swaps double newlines for an eight-"$" placeholder, deletes single newlines and
                // span tags, then restores the placeholder as "\n\n". Each tag's text ends up on
                // one line while paragraph breaks survive. Any eight "$" already present in the
                // HTML would also become "\n\n".
                string getTxt1 = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<span>", "").Replace("</span>", "");
                getTxt1 = getTxt1.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                int i1 = 0;
                // Collects at most 20 titles; the loop leaves early when the pattern stops
                // matching.
                while (true)
                {
                    i1 = i1 + 1;
                    if (i1 > 20)
                        break;
                    // The pattern is greedy and single newlines were removed, so a match can run
                    // to the last "</div>" on the joined line. That is why the value is taken from
                    // the first ">" to the first "</div>" within the match. Example:
                    // `class="info-position">Engineer</div><div>x</div>` yields "Engineer".
                    reg = new System.Text.RegularExpressions.Regex(@"class\=""info\-position\""\>.+\<\/div\>");//今日猎聘
                    ma = reg.Match(getTxt1);
                    mg = ma.Groups;
                    if (mg[0].Value == "")
                        break;
                    // Moves the search start to one character past this match, so the next Match
                    // finds the following occurrence instead of the same one again.
                    getTxt1 = getTxt1.Substring(mg[0].Index + 1, (getTxt1.Length - mg[0].Index - 1));
                    string sTmp1 = mg[0].Value;
                    int iStrTmp1 = sTmp1.IndexOf(">");
                    int iStrTmp2 = sTmp1.IndexOf("</div>");
                    // Requires a ">" before the first "</div>". Empty values after Trim are not
                    // stored.
                    if (iStrTmp1 > 0 && iStrTmp2 > iStrTmp1 && iStrTmp2 < sTmp1.Length - 3)
                    {
                        sTmp1 = (sTmp1.Substring(iStrTmp1 + 1, iStrTmp2 - iStrTmp1 - 1)).Trim();
                        if (sTmp1 != "")
                        {
                            blIncludeWorkTitle = true;
                            alWorkTitle.Add(sTmp1);
                        }
                    }
                }                

                // Rebuilds the normalised HTML from scratch, because the first loop consumed
                // getTxt1.
                getTxt1 = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<span>", "").Replace("</span>", "");
                getTxt1 = getTxt1.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                i1 = 0;
                while (true)
                {
                    i1 = i1 + 1;
                    if (i1 > 20)
                        break;
                    // Two class-name variants of a company div are tried. The character class
                    // allows only CJK, ASCII letters, digits, spaces and common punctuation, so a
                    // div holding nested tags does not match.
                    reg = new System.Text.RegularExpressions.Regex(@"class\=""sc-dEoRIm ljpcTd""\>[\u4e00-\u9fa5a-zA-Z（）\(\)〔〕－\-\/0-9\+\ ’—、\,\.\&·\:：＞，。\|；《》●\*【】［］〈〉]+\<\/div\>");//猎聘网
                    ma = reg.Match(getTxt1);
                    mg = ma.Groups;
                    if (mg[0].Value == "")
                    {
                        reg = new System.Text.RegularExpressions.Regex(@"class\=""sc-LKuAh fXKBUn\""\>[\u4e00-\u9fa5a-zA-Z（）\(\)〔〕－\-\/0-9\+\ ’—、\,\.\&·\:：＞，。\|；《》●\*【】［］〈〉]+\<\/div\>");//猎聘网
                        ma = reg.Match(getTxt1);
                        mg = ma.Groups;
                    }
                    if (mg[0].Value != "")
                    {
                        // A hit here marks the page for the HTML mailbox patterns and stores the
                        // text in alWorkCompany, while the flag it sets is blIncludeWorkTitle.
                        isIndeedFlag = true;//猎聘网按此法取工作经验
                        getTxt1 = getTxt1.Substring(mg[0].Index + 1, (getTxt1.Length - mg[0].Index - 1));
                        string sTmp1 = mg[0].Value;
                        int iStrTmp1 = sTmp1.IndexOf(">");
                        int iStrTmp2 = sTmp1.IndexOf("</div>");
                        if (iStrTmp1 > 0 && iStrTmp2 > iStrTmp1 && iStrTmp2 < sTmp1.Length - 3)
                        {
                            sTmp1 = (sTmp1.Substring(iStrTmp1 + 1, iStrTmp2 - iStrTmp1 - 1)).Trim();
                            if (sTmp1 != "")
                            {
                                blIncludeWorkTitle = true;
                                alWorkCompany.Add(sTmp1);
                            }
                        }
                    }
                    else
                    {
                        // When neither class pattern matches, the same loop tries other layouts.
                        // First a span following the BasicInfo source attributes, then a span
                        // inside a "flex items-center" div. The pattern ends at the "<" after the
                        // text.
                        reg = new System.Text.RegularExpressions.Regex(@"data-inspector-column=""12"" data-inspector-relative-path=""src/componentsV2/Layout/Profile/BasicInfo/index.js""><span class="""">[\u4e00-\u9fa5a-zA-Z（）\(\)〔〕－\-\/0-9\+\ ’—、\,\.\&·\:：＞，。\|；《》●\*【】［］〈〉]+\<");//猎聘网
                        ma = reg.Match(getTxt1);
                        mg = ma.Groups;
                        if (mg[0].Value=="")
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"<div class=""flex items-center""><span class="""">[\u4e00-\u9fa5a-zA-Z（）\(\)〔〕－\-\/0-9\+\ ’—、\,\.\&·\:：＞，。\|；《》●\*【】［］〈〉]+\<");//猎聘网
                            ma = reg.Match(getTxt1);
                            mg = ma.Groups;
                        }
                        if (mg[0].Value == "")
                        {
                            // A styled span variant is replaced throughout getTxt1 by a run of 21
                            // "@" so that a short pattern can capture its text. The replacement
                            // stays in getTxt1 for later iterations.
                            getTxt1 = getTxt1.Replace(@"<div class=""flex items-center""><span style=""color: rgb(21, 22, 31);""><span class="""">", "@@@@@@@@@@@@@@@@@@@@@");
                            reg = new System.Text.RegularExpressions.Regex(@"@@@@@@@@@@@@@@@@@@@@@[\u4e00-\u9fa5a-zA-Z（）\(\)〔〕－\-\/0-9\+\ ’—、\,\.\&·\:：＞，。\|；《》●\*【】［］〈〉]+\<");
                            ma = reg.Match(getTxt1);
                            mg = ma.Groups;
                        }
                        // No layout matched in this pass, so collection stops.
                        if (mg[0].Value == "")
                            break;

                        getTxt1 = getTxt1.Substring(mg[0].Index + 1, (getTxt1.Length - mg[0].Index - 1));
                        string sStrTmp1 = mg[0].Value;
                        // `<span class="">` is 15 characters long, and the match ends with one
                        // "<". The slice keeps what lies between them. Example: `…<span
                        // class="">ACME<` with the span at p gives Substring(p + 15, Length - p -
                        // 16) = "ACME".
                        int iStrTmp1 = sStrTmp1.IndexOf(@"<span class="""">");
                        if (iStrTmp1 > 0 && sStrTmp1.Length - iStrTmp1-15-1>0)
                        {
                            sStrTmp1 = sStrTmp1.Substring(iStrTmp1 + 15, sStrTmp1.Length - iStrTmp1 - 15 - 1).Trim();
                            if (sStrTmp1 != "")
                            {
                                blIncludeWorkCompany = true;               
                                alWorkCompany.Add(sStrTmp1);
                            }
                        }
                        else if (sStrTmp1.IndexOf("@@@@@@@@@@@@@@@@@@@@@")==0)
                        {
                            // The marker replaced the span tag, so the IndexOf above returned -1
                            // and this branch is taken. It removes the marker and the trailing "<"
                            // instead.
                            blIncludeWorkCompany = true;
                            alWorkCompany.Add(sStrTmp1.Replace("@@@@@@@@@@@@@@@@@@@@@","").Replace("<",""));
                        }
                    }
                }
            }
            catch (Exception)
            {
            }


            // Everything from locating the work section to building alWork runs inside this try.
            // An unexpected error leaves alWork with whatever entries were already added.
            try
            {
                //工作经验解析
                int iFormat = 4;
                // iFormat (4) is the length of the four-character headings that are skipped when
                // slicing. This chain tries "工作经验" followed directly by a year, then with one
                // decorative character ("：", "★", "◆", "·") before the year.
                int iPos1 = GBase.GetMatchIndex(@"工作经验[0-9]{4}", getTxt);
                if (iPos1 < 0)
                    iPos1 = GBase.GetMatchIndex(@"工作经验[：★◆·]{1}[0-9]{4}", getTxt);
                if (iPos1 < 0)
                {
                    iPos1 = GBase.GetMatchIndex(@"工作经历[0-9]{4}", getTxt);
                    // These retries test < 1, so a heading found at index 0 is also searched
                    // again. The English-suffixed headings apply only here.
                    if (iPos1<1)
                        iPos1 = GBase.GetMatchIndex(@"工作经验WorkingExperience", getTxt);
                    if (iPos1 < 1)
                        iPos1 = GBase.GetMatchIndex(@"工作经验WorkExperience", getTxt);
                }
                if (iPos1 < 0)
                {
                    iPos1 = GBase.GetMatchIndex(@"工作经历[：★◆:]{1}[0-9]{4}", getTxt);
                    if (iPos1<1)
                        iPos1 = GBase.GetMatchIndex(@"工作经历[：★◆:]{1}.+[0-9]{4}", getTxt);
                    if (iPos1 < 1)
                        iPos1 = GBase.GetMatchIndex(@"工作经历.+[0-9]{4}", getTxt);
                }

                // "工作履历" (work record) with an optional colon before the year. The doubled
                // "工工作作经经验验" form is 8 characters, but only 4 are skipped. The leftover "经经验验" is
                // stripped by the prefix cleanup inside the loop.
                if (iPos1 < 0)
                    iPos1 = GBase.GetMatchIndex(@"工作履历[:：]{0,1}[0-9]{4}", getTxt);
                if (iPos1 < 0)
                    iPos1 = GBase.GetMatchIndex(@"工工作作经经验验[0-9]{4}", getTxt);//针对"工工作作经经验验2009/01--2014/12"匹配

                //工作时间格式（2015-10）
                if (iPos1 < 0)
                {
                    // With no heading found, the first open-ended date such as "2015.10-至今" (until
                    // now) marks the start. iFormat becomes 0 so the date stays in the slice. A
                    // hit at index 0 does not change iFormat.
                    iPos1 = GBase.GetMatchIndex(@"[0-9]{4}[\.]{0,1}[0-8]{1,2}[\-]{1,2}至今", getTxt);
                    if (iPos1 < 0)
                        iPos1 = GBase.GetMatchIndex(@"[0-9]{4}[\-]{1,2}至今", getTxt);
                    if (iPos1 > 0)
                        iFormat = 0;
                }
                //工作时间格式（2015年-至今）
                if (iPos1 < 0)
                {
                    // Last-resort headings, tried only after every earlier attempt failed. They
                    // include a heading followed by text and a year, "工作经验（工作了" (worked for…),
                    // "工作简历" and "职业履历".
                    iPos1 = GBase.GetMatchIndex(@"工作经历.+[0-9]{4}", getTxt);
                    if (iPos1 < 1)
                        iPos1 = GBase.GetMatchIndex(@"工作经验（工作了", getTxt);
                    if (iPos1 < 1)
                        iPos1 = GBase.GetMatchIndex(@"工作经验.+[0-9]{4}", getTxt);
                    if (iPos1 < 1)
                        iPos1 = GBase.GetMatchIndex(@"工作简历[0-9]{4}", getTxt);
                    if (iPos1 < 0)
                        iPos1 = GBase.GetMatchIndex(@"职业履历", getTxt);
                }

                // The project heading marks the end of the work section. Its chain goes from the
                // most specific form (heading plus year) to the bare words "项目经验", "项目经历" and
                // "项目背景".
                int iPosProject = GBase.GetMatchIndex(@"项目经验[0-9]{4}", getTxt);
                if (iPosProject < 0)
                    iPosProject = GBase.GetMatchIndex(@"项目经验ProjectExperience", getTxt);
                if (iPosProject < 0)
                    iPosProject = GBase.GetMatchIndex(@"项目经验.-.", getTxt);
                if (iPosProject < 0)
                    iPosProject = GBase.GetMatchIndex(@"项目经验时间：[0-9]{4}", getTxt);
                if (iPosProject < 0)
                    iPosProject = GBase.GetMatchIndex(@"项目经历：[0-9]{4}", getTxt);
                if (iPosProject < 0)
                    iPosProject = GBase.GetMatchIndex(@"项目经验[：:]{1}", getTxt);
                if (iPosProject < 0)
                    iPosProject = GBase.GetMatchIndex(@"项目经历[：:]{1}", getTxt);
                if (iPosProject < 0)
                    iPosProject = GBase.GetMatchIndex(@"项目经历[0-9]{4}", getTxt);
                if (iPosProject < 0)
                    iPosProject = GBase.GetMatchIndex(@"项目经验", getTxt);
                if (iPosProject < 0)
                    iPosProject = GBase.GetMatchIndex(@"项目经历", getTxt);
                if (iPosProject < 0)
                    iPosProject = GBase.GetMatchIndex(@"项目背景", getTxt);

                // The education heading is the second candidate end for the work section. The
                // chain includes doubled-character and "教育及培训" variants before the bare words.
                int iPoseduInfo = GBase.GetMatchIndex(@"教育背景[0-9]{4}", getTxt);
                if (iPoseduInfo < 0)
                    iPoseduInfo = GBase.GetMatchIndex(@"教育背景[：★◆:]{1}[0-9]{4}", getTxt);
                if (iPoseduInfo < 0)
                {
                    iPoseduInfo = GBase.GetMatchIndex(@"教育经历[0-9]{4}", getTxt);
                    if (iPoseduInfo < 0)
                        iPoseduInfo = GBase.GetMatchIndex(@"教育经历", getTxt);
                }
                if (iPoseduInfo < 0)
                    iPoseduInfo = GBase.GetMatchIndex(@"教教育育经经历历[0-9]{4}", getTxt);
                if (iPoseduInfo < 0)
                {
                    iPoseduInfo = GBase.GetMatchIndex(@"教育经历：[0-9]{4}", getTxt);
                    if (iPoseduInfo < 0)
                        iPoseduInfo = GBase.GetMatchIndex(@"教育及培训[0-9]{4}", getTxt);
                    if (iPoseduInfo < 0)
                        iPoseduInfo = GBase.GetMatchIndex(@"教育培训[：★◆:]{1}[0-9]{4}", getTxt);
                    if (iPoseduInfo < 0)
                        iPoseduInfo = GBase.GetMatchIndex(@"教育情况", getTxt);
                    if (iPoseduInfo < 0)
                        iPoseduInfo = GBase.GetMatchIndex(@"教育履历", getTxt);
                    if (iPoseduInfo < 0)
                        iPoseduInfo = GBase.GetMatchIndex(@"教育背景.+[0-9]{4}", getTxt);
                    if (iPoseduInfo < 0)
                        iPoseduInfo = GBase.GetMatchIndex(@"学历教育", getTxt);
                }
                // The language and self-evaluation headings are the third and fourth candidate
                // ends. The self-evaluation end falls back to "其它技能", "技能证书" and "能力与证书情况".
                int iPLanguage = GBase.GetMatchIndex(@"语言能力", getTxt);
                int iPExp = GBase.GetMatchIndex(@"自我评价", getTxt);
                if (iPExp < 0)
                    iPExp = GBase.GetMatchIndex(@"其它技能", getTxt);
                if (iPExp < 0)
                    iPExp = GBase.GetMatchIndex(@"技能证书[：★◆:]{0,1}", getTxt);
                if (iPExp < 0)
                    iPExp = GBase.GetMatchIndex(@"能力与证书情况", getTxt);



                // Ends the work text at the first usable boundary in priority order: project,
                // education, language, self-evaluation, else the end of the text when at least 10
                // characters remain. Example: iPos1 = 100, iPosProject = 400, iFormat = 4 gives
                // Substring(104, 296), which stops just before the project heading. When iPos1 ≤
                // 0, sResult stays empty and the entry loop does not run.
                if (iPos1 > 0 & iPosProject > 0 && iPosProject - iPos1 - 4 > 0)
                    sResult = getTxt.Substring(iPos1 + iFormat, iPosProject - iPos1 - iFormat);
                else if (iPos1 > 0 & iPoseduInfo > 0 && iPoseduInfo - iPos1 - 4 > 0)
                    sResult = getTxt.Substring(iPos1 + iFormat, iPoseduInfo - iPos1 - iFormat);
                else if (iPos1 > 0 & iPLanguage > 0 & iPLanguage > iPos1 && iPLanguage - iPos1 - 4 > 0)
                    sResult = getTxt.Substring(iPos1 + iFormat, iPLanguage - iPos1 - iFormat);
                else if(iPos1 > 0 & iPExp > 0 & iPExp > iPos1&& iPExp-iPos1-4>0)
                    sResult = getTxt.Substring(iPos1 + iFormat, iPExp-iPos1-iFormat);
                else if(iPos1>0 && getTxt.Length>iPos1+10)
                    sResult = getTxt.Substring(iPos1 + iFormat, getTxt.Length - iPos1 - iFormat);

                // Removes the "（工作了N年M个月，做了K份工作）" (worked N years M months, held K jobs) summary,
                // but only on pages that carry that heading form.
                if (sResult.Trim()!="" && getTxt.IndexOf("工作经验（工作了") > 0)
                {
                    sResult = System.Text.RegularExpressions.Regex.Replace(sResult, @"（工作了[0-9]{1,2}年[0-9]{1,2}个月，做了[0-9]{1,2}份工作）", "");
                }
                // Keeps the section text before per-entry cleanup; PF4 later falls back to
                // GetF4ForChinaHR on this copy.
                sResult1 = sResult;
                // Resets the class-level alWork, so every call starts with an empty work list.
                alWork = new ArrayList();
                ArrayList alWorkTitleAll = new ArrayList();
                // Drops "他有N个好友在此公司" (he has N friends at this company) lines, which would
                // otherwise end up in company text.
                sResult = System.Text.RegularExpressions.Regex.Replace(sResult, @"他有[0-9]{1,3}个好友在此公司", "");
                int ioe = 0;
                // Each pass cuts one entry off the front of sResult into sResult2Tmp and parses
                // it. ioe is 1-based after the increment, and at most 20 entries are taken.
                while (iPos1 > 0 && sResult.Length > 0)
                {
                    try
                    {
                        ioe = ioe + 1;
                        if (ioe > 20)
                            break;

                        // Strips one leading decorative character. Then, in order, each fixed
                        // lead-in is removed if it is at the start, using its literal length.
                        // Example: "在职时间：" (time in post) is 5 characters, so Substring(5).
                        // Because the checks run in sequence, "如下：1." loses both parts.
                        if (sResult.Trim() != "")
                        {
                            sResult = sResult.Trim();
                            if (sResult.Trim().IndexOf("：") == 0 || sResult.Trim().IndexOf(":") == 0 || sResult.Trim().IndexOf("★") == 0 || sResult.Trim().IndexOf("◆") == 0 || sResult.Trim().IndexOf("u") == 0 || sResult.Trim().IndexOf("ü") == 0 || sResult.Trim().IndexOf("于") == 0 || sResult.Trim().IndexOf("·") == 0)
                                sResult = sResult.Substring(1, sResult.Length - 1);
                            if (sResult.IndexOf("在职时间：") == 0)
                                sResult = sResult.Substring(5, sResult.Length - 5);
                            if (sResult.IndexOf("时间/企业：") == 0)
                                sResult = sResult.Substring(6, sResult.Length - 6);
                            if (sResult.IndexOf("如下：") == 0)
                                sResult = sResult.Substring(3, sResult.Length - 3);
                            if (sResult.IndexOf("搜索同事") == 0)
                                sResult = sResult.Substring(4, sResult.Length - 4);
                            if (sResult.IndexOf("1.") == 0)
                                sResult = sResult.Substring(2, sResult.Length - 2);
                            if (sResult.IndexOf("I.") == 0)
                                sResult = sResult.Substring(2, sResult.Length - 2);
                            if (sResult.IndexOf("II.") == 0)
                                sResult = sResult.Substring(3, sResult.Length - 3);
                            if (sResult.IndexOf("III.") == 0)
                                sResult = sResult.Substring(4, sResult.Length - 4);
                            if (sResult.IndexOf("（按时间倒序方式）") == 0)
                                sResult = sResult.Substring(9, sResult.Length - 9);
                            if (sResult.IndexOf("WorkExperience") == 0)
                                sResult = sResult.Substring(14, sResult.Length - 14);
                            // Removes the tail "经经验验" left by the doubled heading form, whose
                            // first 4 characters were skipped by iFormat.
                            if (sResult.IndexOf("经经验验") == 0)
                                sResult = sResult.Substring(4, sResult.Length - 4);
                            if (sResult.IndexOf("一、") == 0)
                                sResult = sResult.Substring(2, sResult.Length - 2);
                            if (sResult.IndexOf("必填添加") == 0)
                                sResult = sResult.Substring(4, sResult.Length - 4);
                            // Removes a 34-character table header row (time, unit name,
                            // department, position, income, referee) that precedes the entries in
                            // some layouts.
                            if (sResult.IndexOf("开始填写）时间（年.月）单位名称部门职位年收入证明人及职务（三选一）") == 0)
                                sResult = sResult.Substring(34, sResult.Length - 34);
                            if (sResult.IndexOf("公司名称：起止年月：") == 0)
                                sResult = sResult.Substring(10, sResult.Length - 10);
                        }

                        // Per-entry state. alCompany collects label positions inside this entry
                        // only and is what the value reads below scan for boundaries.
                        string sBeginDate = "";
                        ArrayList alCompany = new ArrayList();
                        TWork work = new TWork();
#region 分析判断 以此条工作经历开头出现的公司和职位
                        // Default pattern for locating the next entry's start date: "YYYY年M月--".
                        string sRegex = @"[0-9]{4}年[0-9]{1,2}月\-\-";
                        string rQx = "";
                        int iPosCompany = -1;
                        int iPosCompanyOffset = 5;
                        if (alWorkTitle.Count > 0 && alWorkTitle.Count > ioe)
                        {
                            // The first 5 characters are skipped so the current entry's own title
                            // cannot match itself. The returned index is therefore 5 less than the
                            // position in sResult, which is why the split below adds that offset back.
                            iPosCompany = sResult.Substring(5, sResult.Length - 5).IndexOf(alWorkTitle[ioe].ToString());
                        }
                        // When the next title is not found, the next HTML company name is looked
                        // up the same way, also skipping 5 characters.
                        if (iPosCompany < 0 && alWorkCompany.Count > 0 && alWorkCompany.Count > ioe)
                        {
                            iPosCompany = sResult.Substring(5, sResult.Length - 5).IndexOf(alWorkCompany[ioe].ToString());
                        }
                        // Without HTML hints, the next double-dash date marks the split. The
                        // search starts at index 1 so the current entry's own date at 0 cannot
                        // match, and iPosCompanyOffset = 1 converts the result back to a position
                        // in sResult.
                        if (iPosCompany < 0)
                        {
                            iPosCompany = GBase.GetMatchIndex(sRegex, sResult.Substring(1, sResult.Length - 1), ref rQx);
                            iPosCompanyOffset = 1;
                        }
                        if (iPosCompany > 0)
                        {
                            // A single-dash date range that begins before the double-dash one
                            // takes precedence. The single-dash pattern also matches the start of
                            // every "月--", so it wins only when a separate single-dash range comes
                            // first.
                            int iPosCompany2 = GBase.GetMatchIndex(@"[0-9]{4}年[0-9]{1,2}月\-", sResult.Substring(1, sResult.Length - 1), ref rQx);
                            if (iPosCompany2 > 0 && iPosCompany2 < iPosCompany)
                            {
                                sRegex = @"[0-9]{4}年[0-9]{1,2}月\-";
                                iPosCompany = iPosCompany2;
                                iPosCompanyOffset = 1;
                            }
                        }

                        foreach (string s in alWorkTitleAll)
                        {
                            iPosCompany = sResult.Trim().IndexOf(s.Replace(" ", ""));
                            if (iPosCompany == 0)
                            {
                                sRegex = @"[0-9]{4}[\.。]{1}[0-9]{1,2}\-";
                                work.strCompany = s;
                                continue;
                            }
                            else if (iPosCompany>0)
                            {
                                sRegex = @"[0-9]{4}[\.。]{1}[0-9]{1,2}\-";
                                alWorkTitleAll.Remove(work.strCompany);
                                break;
                            }
                        }
                        #endregion



                        string sResult2Tmp = "";
                        // Splits when the boundary lies more than 8 characters before the end.
                        // Example: the next entry found at 79 in the text searched from index 1,
                        // with offset 1, gives prefix Substring(0, 80). Replace removes every
                        // occurrence of that prefix from sResult, not only the leading one.
                        if (iPosCompany > 0 && sResult.Length > iPosCompany + 8)
                        {
                            sResult2Tmp = sResult.Substring(0, iPosCompany + iPosCompanyOffset);
                            if (sResult2Tmp.Trim() != "")
                                sResult = sResult.Replace(sResult2Tmp, "");
                        }
                        else
                        {
                            // No usable boundary, so the rest is the final entry. Clearing sResult
                            // ends the loop after this pass.
                            sResult2Tmp = sResult;
                            sResult = "";
                        }
                        // From the second entry on, the entry is trimmed to start at its own HTML
                        // title when that title appears after index 0 and not in the last three
                        // characters. Leftover text from the previous entry is discarded.
                        if (sResult2Tmp.Trim()!="" && alWorkTitle.Count > 0 && ioe > 1 && alWorkTitle.Count > ioe-1)
                        {
                            int iIndexOfTitle = sResult2Tmp.IndexOf(alWorkTitle[ioe-1].ToString());
                            if (iIndexOfTitle > 0 && sResult2Tmp.Length - 3 > iIndexOfTitle)
                                sResult2Tmp = sResult2Tmp.Substring(iIndexOfTitle, sResult2Tmp.Length - iIndexOfTitle);
                        }


                        #region  工作时间解析
                        // 0 = default split; 1 = the generic separator range matched, and the end
                        // is recomputed from the separator; 2 = the "YYYY-MM/YYYY-MM" pattern was
                        // reached, and start and end are split at "/".
                        int iFormatTime = 0;
                        //参照2017-03 条件 「\d{4}年\d{1,2}月\-\-{1}至今」 2013年06月-至今 "x月--至今"2008年04月--至今

                        reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月\-\-至今");
                        // Open-ended ranges ending in "至今" (until now) are tried first. The first
                        // pattern that matches wins, and the order matters because later, looser
                        // patterns would also accept text that the earlier ones match.
                        ma = reg.Match(sResult2Tmp);
                        mg = ma.Groups;
                        if (mg[0].Value == "")
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}[\.。]{1}[0-9]{1,2}\-至今");//2008.06至今
                            ma = reg.Match(sResult2Tmp);
                            mg = ma.Groups;
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\/[0-9]{1,2}\-\-至今");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\/[0-9]{1,2}\-至今");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\.[0-9]{1,2}–至今");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月\-至今");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月–至今");//2017年3月—至今  中间是这符号—
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\.[0-9]{1,2}—至今");//2017.3—至今  中间是这符号—
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月–至今");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月—至今");//2017年3月—至今  中间是这符号—
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月——至今");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月至今");//2017年3月—至今  无缝对接
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}-[0-9]{1,2}-[0-9]{1,2}至今");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}-[0-9]{1,2}至今");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\.[0-9]{1,2}~至今");//智联猎头
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\.[0-9]{1,2}~现在");//智联猎头
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月[―～\-—–~]{1,2}至今");//智联猎头
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}[～\-—–~\.]{1,2}[0-9]{1,2}至今");//智联猎头
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{6}[－～\-—–~\.]{1,2}至今");//智联猎头
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}[～\-—–~\.]{1,2}至今");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}[～\-—–~\.]{1,2}[0-9]{1,2}[～\-—–~\.]{1,2}至今");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}至今");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}[～\-—–~\.\/．]{1,2}[0-9]{1,2}[～\-—–~\.\/．]{1,2}至今");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            // "至合计" is accepted as an open-ended ending as well; the split below
                            // treats it like "-至今".
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}[～\-—–~\.\/．]{1,2}[0-9]{1,2}至合计");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                        }
                        // sBeginDateRegex is only used for its length, as the distance from the
                        // date's start to the text after it. iCompanyBegin is where the matched
                        // date starts within the entry.
                        string sBeginDateRegex = "";
                        int iCompanyBegin = 0;
                        // No open-ended range, so closed ranges such as "2011年04月--2013年05月",
                        // "2012/3-2015/6" or "2012.3—2015.6" are tried in order.
                        if (mg[0].Value == "")
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月\-\-[0-9]{4}年[0-9]{1,2}月");
                            ma = reg.Match(sResult2Tmp);
                            mg = ma.Groups;
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\/[0-9]{1,2}\-\-[0-9]{4}\/[0-9]{1,2}");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\.[0-9]{1,2}\-[0-9]{4}\.[0-9]{1,2}");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\/[0-9]{1,2}\-[0-9]{4}\/[0-9]{1,2}");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月\-[0-9]{4}年[0-9]{1,2}月");//智联猎头
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\.[0-9]{1,2}—[0-9]{4}\.[0-9]{1,2}");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月");//智联猎头
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月至[0-9]{4}年[0-9]{1,2}月");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[\-]{2,3}[0-9]{4}年");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\.[0-9]{1,2}[～\-—–~至]{1,2}[0-9]{4}\.[0-9]{1,2}");//智联猎头
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月[―～\-—–~]{1,2}[0-9]{4}年[0-9]{1,2}月");//智联猎头
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                // The generic pattern allows mixed separators, for example
                                // "2012-03-2015-06". A hit sets iFormatTime to 1, so the end date
                                // is later cut just after the separator.
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}[～\-—–~\/\.]{1,2}[0-9]{1,2}[～\-—–~]{1,2}[0-9]{4}[～\-—–~\/\.]{1,2}[0-9]{1,2}");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                                if (mg[0].Value!="")
                                    iFormatTime = 1;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}[～\-—–~\.\/]{1,2}[～\-—–~]{1,2}[0-9]{4}[～\-—–~\.\/]{1,2}");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}到[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{6}[－～\-—–~\.]{1,2}[0-9]{6}");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"2[0-9]{3}[～\-—–~]{1,2}2[0-9]{3}");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"2[0-9]{3}[～\-—–~]{1,2}2[0-9]{3}");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}[～\-—–~\/]{1,2}[0-9]{1,2}至[0-9]{4}[～\-—–~\/]{1,2}[0-9]{1,2}");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\-[0-9]{1,2}\/[0-9]{4}\-[0-9]{1,2}");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                                // iFormatTime becomes 2 whenever this point is reached, whether or
                                // not this pattern matched. A later match in this chain is then
                                // also re-split at its first "/".
                                iFormatTime = 2;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}[\.．]{1,2}[0-9]{1,2}[\/\-][0-9]{4}[\.．]{1,2}[0-9]{1,2}");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }
                            if (mg[0].Value == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}[\.．\/]{1,2}[0-9]{1,2}[\/\-]{6}[0-9]{4}[\.．\/]{1,2}[0-9]{1,2}");
                                ma = reg.Match(sResult2Tmp);
                                mg = ma.Groups;
                            }

                            // A closed range was found. Its split point is searched first as "--",
                            // then as "到" (to).
                            if (mg[0].Value != "")
                            {
                                int iStrTimeIndex = mg[0].Value.IndexOf("--");//"11月--2010年06月".Length
                                if (iStrTimeIndex < 0)
                                    iStrTimeIndex = mg[0].Value.IndexOf("到");
                                // Example for format 1: "2012-03-2015-06". The helper pattern
                                // matches "2012-03-", which has length 8, so the split is 7, at
                                // the separator. Begin becomes "2012-03" and end becomes
                                // "-2015-06"; the end is fixed up below.
                                if (iStrTimeIndex < 0 && iFormatTime == 1)
                                {
                                    string sStrTest =  mg[0].Value;
                                    reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}[～\-—–~]{1,2}[0-9]{1,2}[～\-—–~至]{1,2}");
                                    ma = reg.Match(sStrTest);
                                    System.Text.RegularExpressions.GroupCollection mgTest = ma.Groups;
                                    if (mgTest[0].Value != "")
                                        iStrTimeIndex = mgTest[0].Value.Length-1;
                                }
                                // Handles 年/月 forms. Example: "2012年3月—2015年6月". The helper
                                // matches "2012年3月—", which has length 8, so the split is 7. Begin
                                // becomes "2012年3月" and end becomes "—2015年6月".
                                if (iStrTimeIndex < 0)
                                {
                                    string sStrTest = mg[0].Value;
                                    reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}[～\-—–~年]{1,2}[0-9]{1,2}[月]{0,1}[～\-—–~至]{1,2}");
                                    ma = reg.Match(sStrTest);
                                    System.Text.RegularExpressions.GroupCollection mgTest = ma.Groups;
                                    if (mgTest[0].Value != "")
                                        iStrTimeIndex = mgTest[0].Value.Length - 1;
                                }

                                // If still unsplit, the first of several single separator
                                // characters (em dash, en dash, tildes, full-width minus, ASCII
                                // hyphen) is used.
                                if (iStrTimeIndex < 0)
                                    iStrTimeIndex = mg[0].Value.IndexOf("—");
                                if (iStrTimeIndex < 0)
                                    iStrTimeIndex = mg[0].Value.IndexOf("–");
                                if (iStrTimeIndex < 0)
                                    iStrTimeIndex = mg[0].Value.IndexOf("~");
                                if (iStrTimeIndex < 0)
                                    iStrTimeIndex = mg[0].Value.IndexOf("～");
                                if (iStrTimeIndex < 0)
                                    iStrTimeIndex = mg[0].Value.IndexOf("－");
                                if (iStrTimeIndex < 0)
                                    iStrTimeIndex = mg[0].Value.IndexOf("―");
                                if (iStrTimeIndex < 0)
                                    iStrTimeIndex = mg[0].Value.IndexOf("-");
                                // "至" is used as a splitter only when the value does not contain
                                // "至今", where it belongs to the end word.
                                if (iStrTimeIndex < 0 && mg[0].Value.IndexOf("至今") < 0)
                                    iStrTimeIndex = mg[0].Value.IndexOf("至");
                                // If every search failed, the split index is -1 and Substring
                                // throws. The per-entry catch then ends the loop and keeps the
                                // entries already added.
                                work.strBegin = mg[0].Value.Substring(0, iStrTimeIndex);
                                work.strEnd = mg[0].Value.Substring(iStrTimeIndex, mg[0].Value.Length - iStrTimeIndex);
                                // Cleans the end date. A leading "到" is dropped; a doubled
                                // separator is dropped when the end is at least 8 characters long;
                                // a single separator or "至" is dropped under the same length rule.
                                // Shorter ends lose all dash characters. Example: "--2013年05月" (11
                                // characters) becomes "2013年05月".
                                if (work.strEnd.Length > 2 && work.strEnd.Substring(0, 1) == "到")
                                    work.strEnd = work.strEnd.Substring(1, work.strEnd.Length - 1);
                                else if (work.strEnd.Trim().Length >= 8 && (work.strEnd.Substring(0, 2) == "--" || work.strEnd.Substring(0, 2) == "——" || work.strEnd.Substring(0, 2) == "––" || work.strEnd.Substring(0, 2) == "～～" || work.strEnd.Substring(0, 2) == "~~"))
                                    work.strEnd = work.strEnd.Substring(2, work.strEnd.Length - 2);
                                else if (work.strEnd.Trim().Length >= 8 && (work.strEnd.Substring(0, 1) == "-" || work.strEnd.Substring(0, 1) == "—" || work.strEnd.Substring(0, 1) == "–" || work.strEnd.Substring(0, 1) == "～" || work.strEnd.Substring(0, 1) == "~" || work.strEnd.Substring(0, 1) == "至"))
                                    work.strEnd = work.strEnd.Substring(1, work.strEnd.Length - 1);
                                else
                                    work.strEnd = work.strEnd.Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("～", "").Replace("~", "");
                                
                                // One more leading separator is removed, for ends that started
                                // with a separator not covered above, such as the full-width
                                // minus.
                                if (work.strEnd.Length > 3 && (work.strEnd.Substring(0, 1) == "―" || work.strEnd.Substring(0, 1) == "－" || work.strEnd.Substring(0, 1) == "～" || work.strEnd.Substring(0, 1) == "~" || work.strEnd.Substring(0, 1) == "–" || work.strEnd.Substring(0, 1) == "—" || work.strEnd.Substring(0, 1) == "-"))
                                    work.strEnd = work.strEnd.Substring(1, work.strEnd.Length - 1);

                                // Format 1 takes the end again from the raw match and drops only
                                // the separator. Example: "-2015-06" becomes "2015-06", with its
                                // internal dash kept.
                                if (iFormatTime==1)
                                {
                                    work.strEnd = mg[0].Value.Substring(iStrTimeIndex, mg[0].Value.Length - iStrTimeIndex);
                                    work.strEnd = work.strEnd.Substring(1, work.strEnd.Length - 1);
                                }
                                else if(iFormatTime==2)
                                {
                                    // Example for format 2: "2012-03/2015-06" splits at "/" into
                                    // "2012-03" and "2015-06".
                                    int iIndexTmp = mg[0].Value.IndexOf("/");
                                    if (iIndexTmp > 0)
                                    {
                                        work.strBegin = mg[0].Value.Substring(0,iIndexTmp);
                                        work.strEnd = mg[0].Value.Substring(iIndexTmp+1, mg[0].Value.Length - iIndexTmp-1);
                                    }
                                }

                                // A remaining "至" in the end date is removed unless the end is
                                // "至今".
                                if (work.strEnd.Trim() != "" && work.strEnd.IndexOf("至今")<0)
                                    work.strEnd = work.strEnd.Replace("至", "");
                                //2015年02月--2016年10月
                                sBeginDateRegex = "2011年04月--2011年04月----".Substring(0, mg[0].Value.Length);
                                // The date itself becomes a boundary in alCompany, so text read
                                // after it stops at the next label.
                                iCompanyBegin = mg[0].Index;
                                alCompany.Add(new FlagItem(iCompanyBegin, sBeginDateRegex));
                            }
                        }
                        else
                        {
#region  对没有截止时间的处理
                            if (blIncludeWorkCompany)
                            {
                                // When HTML companies exist, the whole match minus "至今" is taken
                                // as the start. Example: "2015.06-至今" gives "2015.06-".
                                work.strBegin = mg[0].Value.Replace("至今", "");
                                work.strEnd = "至今";
                            }
                            else
                            {
                                // Otherwise the split uses "--", "到", then "-". When "-至今" or
                                // "至合计" is present, the split moves to that spot so a dash inside
                                // the start date is not used.
                                int iStrTimeIndex = mg[0].Value.IndexOf("--");
                                if (iStrTimeIndex < 0)
                                    iStrTimeIndex = mg[0].Value.IndexOf("到");
                                if (iStrTimeIndex < 0)
                                {
                                    iStrTimeIndex = mg[0].Value.IndexOf("-");
                                    if (iStrTimeIndex > 0 && mg[0].Value.IndexOf("-至今") > 0)
                                        iStrTimeIndex = mg[0].Value.IndexOf("-至今");
                                    else if (iStrTimeIndex > 0 && mg[0].Value.IndexOf("至合计") > 0)
                                        iStrTimeIndex = mg[0].Value.IndexOf("至合计");
                                }
                                if (iStrTimeIndex < 0)
                                    iStrTimeIndex = mg[0].Value.IndexOf("–");
                                if (iStrTimeIndex < 0)
                                    iStrTimeIndex = mg[0].Value.IndexOf("—");
                                if (iStrTimeIndex < 0)
                                    iStrTimeIndex = mg[0].Value.IndexOf("~");
                                if (iStrTimeIndex < 0)
                                    iStrTimeIndex = mg[0].Value.IndexOf("～");
                                if (iStrTimeIndex < 0)
                                    iStrTimeIndex = mg[0].Value.IndexOf("－");
                                if (iStrTimeIndex < 0)
                                    iStrTimeIndex = mg[0].Value.IndexOf("―");
                                if (iStrTimeIndex < 0)
                                    iStrTimeIndex = mg[0].Value.IndexOf("至");
                                // start and end are set only when a splitter was found after index
                                // 0. Otherwise they keep the values they already had.
                                if (iStrTimeIndex > 0)
                                {
                                    work.strBegin = mg[0].Value.Substring(0, iStrTimeIndex);
                                    work.strEnd = "至今";
                                }
                            }
#endregion
                            // Open-ended template, 17 characters long, used for its length the
                            // same way as above.
                            sBeginDateRegex = "2011年04月--至今-----".Substring(0, mg[0].Value.Length);
                            iCompanyBegin = mg[0].Index;
                            alCompany.Add(new FlagItem(iCompanyBegin, sBeginDateRegex));
                        }
                        #endregion
                        try
                        {
                            // sBeginDate keeps the matched date text. It is later removed from
                            // short company text.
                            if (!Convert.IsDBNull(mg[0].Value) && mg[0].Value != null)
                                sBeginDate = mg[0].Value;
                        }
                        catch (Exception)
                        {
                        }

                        String strTmp = "";
                        {
                            // Builds this entry's label table. Each label's IndexOf is recorded in
                            // alCompany, including -1 for misses, and colon variants are retried.
                            // Labels covered include company introduction, industry, ownership
                            // type, size, job category, reporting line, subordinates, salary,
                            // location, duties and results.
                            strTmp = "公司介绍：";
                            int posToDanwei0 = sResult2Tmp.IndexOf(strTmp);
                            if (posToDanwei0 < 0)
                            {
                                strTmp = "公司介绍:";
                                posToDanwei0 = sResult2Tmp.IndexOf(strTmp);
                            }
                            alCompany.Add(new FlagItem(posToDanwei0, strTmp));

                            strTmp = "所属行业：";
                            int posToBegin = sResult2Tmp.IndexOf(strTmp);
                            alCompany.Add(new FlagItem(posToBegin, strTmp));
                            strTmp = "公司性质：";
                            int posToBegin2 = sResult2Tmp.IndexOf(strTmp);
                            alCompany.Add(new FlagItem(posToBegin2, strTmp));
                            // strTmp is reused for each label, so the key that matched is saved
                            // here. Its length is needed when the ownership-type value is read
                            // later.
                            string strNatureKey = strTmp;

                            strTmp = "公司规模：";
                            int posToBegin3 = sResult2Tmp.IndexOf(strTmp);
                            alCompany.Add(new FlagItem(posToBegin3, strTmp));


                            strTmp = "职位类别：";
                            int posToLeader = sResult2Tmp.IndexOf(strTmp);
                            alCompany.Add(new FlagItem(posToLeader, strTmp));
                            strTmp = "汇报对象：";
                            int posToLeaderNext = sResult2Tmp.IndexOf(strTmp);
                            alCompany.Add(new FlagItem(posToLeaderNext, strTmp));

                            // The colonless "下属人数" (number of subordinates) is tried only when the
                            // colon form is absent.
                            strTmp = "下属人数：";
                            int posSubNums = sResult2Tmp.IndexOf(strTmp);
                            if (posSubNums < 0)
                            {
                                strTmp = "下属人数";
                                posSubNums = sResult2Tmp.IndexOf(strTmp);
                            }
                            alCompany.Add(new FlagItem(posSubNums, strTmp));


                            strTmp = "职位月薪（税前）：";
                            int posSalary = sResult2Tmp.IndexOf(strTmp);
                            alCompany.Add(new FlagItem(posSalary, strTmp));

                            strTmp = "工作地点：";
                            int posArea = sResult2Tmp.IndexOf(strTmp);
                            alCompany.Add(new FlagItem(posArea, strTmp));

                            strTmp = "职责描述：";
                            int posDuty = sResult2Tmp.IndexOf(strTmp);
                            alCompany.Add(new FlagItem(posDuty, strTmp));

                            strTmp = "工作业绩及成果：";
                            int posDutyBest = sResult2Tmp.IndexOf(strTmp);
                            alCompany.Add(new FlagItem(posDutyBest, strTmp));

                            // Monthly salary labels with either colon type, then "收入：" (income).
                            strTmp = "月薪：";
                            int posCompanySalary = sResult2Tmp.IndexOf(strTmp);
                            if (posCompanySalary < 0)
                            {
                                strTmp = "月薪:";
                                posCompanySalary = sResult2Tmp.IndexOf(strTmp);
                                if (posCompanySalary < 0)
                                {
                                    strTmp = "收入：";
                                    posCompanySalary = sResult2Tmp.IndexOf(strTmp);
                                }
                            }
                            alCompany.Add(new FlagItem(posCompanySalary, strTmp));


                            strTmp = "企业性质：";//工作职位
                            int posCompnayNature = sResult2Tmp.IndexOf(strTmp);
                            if (posCompnayNature < 0)
                            {
                                strTmp = "企业性质/规模：";//工作职位
                                posCompnayNature = sResult2Tmp.IndexOf(strTmp);
                            }
                            alCompany.Add(new FlagItem(posCompnayNature, strTmp));


                            strTmp = "工作描述：";//工作职位
                            int posTitleDesc = sResult2Tmp.IndexOf(strTmp);
                            if (posTitleDesc < 0)
                            {
                                strTmp = "工作描述:";//工作职位
                                posTitleDesc = sResult2Tmp.IndexOf(strTmp);
                            }
                            alCompany.Add(new FlagItem(posTitleDesc, strTmp));

                            strTmp = "公司描述：";//工作职位
                            int posCompanyDesc = sResult2Tmp.IndexOf(strTmp);
                            if (posCompanyDesc < 0)
                            {
                                strTmp = "公司描述:";//工作职位
                                posCompanyDesc = sResult2Tmp.IndexOf(strTmp);
                            }
                            alCompany.Add(new FlagItem(posCompanyDesc, strTmp));

                            // "行业：" is a suffix of "所属行业：" and is tried only when the longer label
                            // is absent. Otherwise the same text would be recorded a second time
                            // two characters further in.
                            strTmp = "公司行业：";//工作职位
                            int posCompanyLinye = sResult2Tmp.IndexOf(strTmp);
                            if (posCompanyLinye < 0)
                            {
                                strTmp = "公司行业:";//工作职位
                                posCompanyLinye = sResult2Tmp.IndexOf(strTmp);
                                if (posCompanyLinye < 0 && posToBegin < 0)
                                {
                                    strTmp = "行业：";//工作职位
                                    posCompanyLinye = sResult2Tmp.IndexOf(strTmp);
                                }
                            }
                            alCompany.Add(new FlagItem(posCompanyLinye, strTmp));

                            strTmp = "工作职责：";//工作职位
                            int posCompanyZhize = sResult2Tmp.IndexOf(strTmp);
                            if (posCompanyZhize < 0)
                            {
                                strTmp = "工作职责和业绩：";//工作职位
                                posCompanyZhize = sResult2Tmp.IndexOf(strTmp);
                                if (posCompanyZhize < 0)
                                {
                                    strTmp = "工作职责";//工作职位
                                    posCompanyZhize = sResult2Tmp.IndexOf(strTmp);
                                }
                            }                            
                            alCompany.Add(new FlagItem(posCompanyZhize, strTmp));

                            string strTmp2 = "";

                            // "担任职务：" contains "职务：". When the longer label is present past index
                            // 0, it replaces the shorter one, so the recorded start is the start
                            // of the full label.
                            strTmp = "职务：";//工作职位
                            int posLeaderPossition = sResult2Tmp.IndexOf(strTmp);
                            if (sResult2Tmp.IndexOf("担任职务：") > 0)
                            {
                                strTmp = "担任职务：";//工作职位
                                posLeaderPossition = sResult2Tmp.IndexOf(strTmp);
                            }
                            alCompany.Add(new FlagItem(posLeaderPossition, strTmp));
                            string strLeaderKey = strTmp;


                            // Position label variants: full-width colon, ASCII colon, then "工作职位".
                            // The chosen key is saved for the title read below.
                            strTmp = "职位：";//工作职位
                            int posPossition = sResult2Tmp.IndexOf(strTmp);
                            if (posPossition < 0)
                            {
                                strTmp = "职位:";//工作职位
                                posPossition = sResult2Tmp.IndexOf(strTmp);
                            }
                            if (posPossition < 0)
                            {
                                strTmp = "工作职位";//工作职位
                                posPossition = sResult2Tmp.IndexOf(strTmp);
                            }
                            alCompany.Add(new FlagItem(posPossition, strTmp));
                            string strPossitionKey = strTmp;


                            // "规模:" (size) is recorded only when "公司规模：" is absent, because the
                            // longer label ends in the same characters.
                            if (posToBegin3 < 0)
                            {
                                strTmp = "规模:";
                                int posCompanyCount = sResult2Tmp.IndexOf(strTmp);
                                alCompany.Add(new FlagItem(posCompanyCount, strTmp));
                            }

                            // Department labels are recorded only when found past index 0. The
                            // chain runs "所在部门：", "部门：", "部门:", then "所属部门".
                            strTmp = "所在部门：";
                            int posDepartment = sResult2Tmp.IndexOf(strTmp);
                            if (posDepartment > 0)
                            {
                                alCompany.Add(new FlagItem(posDepartment, strTmp));
                            }
                            else
                            {
                                strTmp = "部门：";
                                posDepartment = sResult2Tmp.IndexOf(strTmp);
                                if (posDepartment > 0)
                                {
                                    alCompany.Add(new FlagItem(posDepartment, strTmp));
                                }
                                else
                                {
                                    strTmp = "部门:";
                                    posDepartment = sResult2Tmp.IndexOf(strTmp);
                                    if (posDepartment > 0)
                                    {
                                        alCompany.Add(new FlagItem(posDepartment, strTmp));
                                    }
                                    else
                                    {
                                        strTmp = "所属部门";
                                        posDepartment = sResult2Tmp.IndexOf(strTmp);
                                        if (posDepartment > 0)
                                        {
                                            alCompany.Add(new FlagItem(posDepartment, strTmp));
                                        }
                                    }
                                }
                            }

                            // Introduction labels: company, enterprise, then the bare "简介：", which
                            // is the common suffix of the first two.
                            strTmp = "公司简介：";//工作职位
                            int iI2 = sResult2Tmp.IndexOf(strTmp);
                            if (iI2 < 0)
                            {
                                strTmp = "企业简介：";//工作职位
                                iI2 = sResult2Tmp.IndexOf(strTmp);
                            }
                            if (iI2 < 0)
                            {
                                strTmp = "简介：";//工作职位
                                iI2 = sResult2Tmp.IndexOf(strTmp);
                            }
                            alCompany.Add(new FlagItem(iI2, strTmp));

                            strTmp = "主要职责：";//工作职位
                            int iI4 = sResult2Tmp.IndexOf(strTmp);
                            if (iI4 < 0)
                            {
                                strTmp = "主要职责:";//工作职位
                                iI4 = sResult2Tmp.IndexOf(strTmp);
                            }
                            alCompany.Add(new FlagItem(iI4, strTmp));


                            strTmp = "工作内容：";//工作职位
                            int iI6 = sResult2Tmp.IndexOf(strTmp);
                            if (iI6 < 0)
                            {
                                strTmp = "工作内容:";//工作职位
                                iI6 = sResult2Tmp.IndexOf(strTmp);
                            }
                            alCompany.Add(new FlagItem(iI6, strTmp));

                            // Job-content labels are tried from the longest to the shortest,
                            // followed by two "主要承担工作" (main work undertaken) forms.
                            strTmp = "工作职责及内容：";//工作职位
                            int iI8 = sResult2Tmp.IndexOf(strTmp);
                            if (iI8 < 0)
                            {
                                strTmp = "工作职责及内容";//工作职位
                                iI8 = sResult2Tmp.IndexOf(strTmp);
                                if (iI8 < 0)
                                {
                                    strTmp = "具体内容：";//工作职位
                                    iI8 = sResult2Tmp.IndexOf(strTmp);
                                }
                            }
                            if (iI8 < 0)
                            {
                                strTmp = "主要承担工作：";//工作职位
                                iI8 = sResult2Tmp.IndexOf(strTmp);
                            }
                            if (iI8 < 0)
                            {
                                strTmp = "主要承担工作:";//工作职位
                                iI8 = sResult2Tmp.IndexOf(strTmp);
                            }
                            alCompany.Add(new FlagItem(iI8, strTmp));

                            strTmp = "历任：";//工作职位
                            int iI10 = sResult2Tmp.IndexOf(strTmp);
                            alCompany.Add(new FlagItem(iI10, strTmp));

                            // "任职" also occurs inside "担任职务". The title read from the 职务 label
                            // therefore skips boundary items labelled "任职".
                            strTmp = "任职：";//工作职位
                            int iI12 = sResult2Tmp.IndexOf(strTmp);
                            if (iI12 < 0)
                            {
                                strTmp = "任职";//工作职位
                                iI12 = sResult2Tmp.IndexOf(strTmp);
                            }
                            alCompany.Add(new FlagItem(iI12, strTmp));

                            // "职责" is recorded only when neither "主要职责" nor "工作职责" was found,
                            // since both of those contain it.
                            if (iI4 < 0 && posCompanyZhize < 0)
                            {
                                strTmp = "职责：";//工作职位
                                int iI14 = sResult2Tmp.IndexOf(strTmp);
                                if (iI14 < 0)
                                {
                                    strTmp = "职责";//工作职位
                                    iI14 = sResult2Tmp.IndexOf(strTmp);
                                }
                                alCompany.Add(new FlagItem(iI14, strTmp));
                            }

                            // Post-name labels: "任职岗位：", "岗位：", "职位名称：", two longer forms, then
                            // "职能".
                            strTmp = "任职岗位：";//工作职位
                            int iI16 = sResult2Tmp.IndexOf(strTmp);
                            if (iI16 < 0)
                            {
                                strTmp = "岗位：";//工作职位
                                iI16 = sResult2Tmp.IndexOf(strTmp);
                                if (iI16 < 0)
                                {
                                    strTmp = "职位名称：";
                                    iI16 = sResult2Tmp.IndexOf(strTmp);
                                    if (iI16 < 0)
                                    {
                                        strTmp = "职位名称//u3d";//工作职位
                                        iI16 = sResult2Tmp.IndexOf(strTmp);
                                    }
                                    if (iI16 < 0)
                                    {
                                        strTmp = "职位名称";//工作职位
                                        iI16 = sResult2Tmp.IndexOf(strTmp);
                                    }
                                    if (iI16 < 0)
                                    {
                                        strTmp = "职能";//工作职位
                                        iI16 = sResult2Tmp.IndexOf(strTmp);
                                    }
                                }
                            }
                            alCompany.Add(new FlagItem(iI16, strTmp));
                            string strPostKey = strTmp;

                            strTmp = "所在地区：";//工作职位
                            int iI18 = sResult2Tmp.IndexOf(strTmp);
                            if (iI18 < 0)
                            {
                                strTmp = "所在地区:";//工作职位
                                iI18 = sResult2Tmp.IndexOf(strTmp);
                            }
                            if (iI18 < 0)
                            {
                                strTmp = "负责区域：";//工作职位
                                iI18 = sResult2Tmp.IndexOf(strTmp);
                            }
                            if (iI18 < 0)
                            {
                                strTmp = "负责区域:";//工作职位
                                iI18 = sResult2Tmp.IndexOf(strTmp);
                            }
                            alCompany.Add(new FlagItem(iI18, strTmp));

                            // Company-name labels. The two GetMatchIndex calls accept either
                            // colon, and strTmp is set to a form of the same length so the slice
                            // offset is correct for both.
                            strTmp = "单位名称：";//工作职位
                            int iI20 = sResult2Tmp.IndexOf(strTmp);
                            if (iI20 < 0)
                            {
                                strTmp = "单位名称:";//工作职位
                                iI20 = sResult2Tmp.IndexOf(strTmp);
                            }
                            if (iI20 <  0)
                            {
                                strTmp = "公司名称：";//工作职位
                                iI20 = GBase.GetMatchIndex(@"公司名称[：:]{1}", sResult2Tmp);
                            }
                            if (iI20 < 0)
                            {
                                strTmp = "公司名称:";//工作职位
                                iI20 = sResult2Tmp.IndexOf(strTmp);
                            }
                            if (iI20 < 0)
                            {
                                strTmp = "公司：";//工作职位
                                iI20 = GBase.GetMatchIndex(@"公司[：:]{1}", sResult2Tmp);
                            }                            
                            alCompany.Add(new FlagItem(iI20, strTmp));
                            // Saved for the company-name read that comes after the remaining
                            // labels are recorded.
                            string strCompanyKey = strTmp;

                            // Product, reporting-superior, subordinate and direct-superior labels
                            // only serve as boundaries for the value reads.
                            strTmp = "主要产品：";//工作职位
                            int iI30 = sResult2Tmp.IndexOf(strTmp);
                            if (iI30 < 0)
                            {
                                strTmp = "主要产品:";//工作职位
                                iI30 = sResult2Tmp.IndexOf(strTmp);
                            }
                            alCompany.Add(new FlagItem(iI30, strTmp));

                            strTmp = "汇报上级：";//
                            int iI40 = sResult2Tmp.IndexOf(strTmp);
                            if (iI40 < 0)
                            {
                                strTmp = "汇报对象";//工作职位
                                iI40 = sResult2Tmp.IndexOf(strTmp);
                            }
                            alCompany.Add(new FlagItem(iI40, strTmp));


                            strTmp = "管理下级：";//
                            int iI50 = sResult2Tmp.IndexOf(strTmp);
                            alCompany.Add(new FlagItem(iI50, strTmp));

                            strTmp = "直线上级：";//
                            int iI60 = sResult2Tmp.IndexOf(strTmp);
                            if (iI60 < 0)
                            {
                                strTmp = "直接上级：";//工作职位
                                iI60 = sResult2Tmp.IndexOf(strTmp);
                            }
                            alCompany.Add(new FlagItem(iI60, strTmp));


                            //获取公司名称
                            if (blIncludeWorkTitle)
                            {
                                // With HTML titles, the title is the list element for this entry.
                                // The company is taken as the text between the title's length and
                                // the start date, which assumes the entry begins with the title.
                                // Example: "Engineer ACME 2015.03-…" with an 8-character title
                                // gives " ACME ".
                                if (work.strTitle == "")
                                {
                                    if (alWorkTitle.Count > 0 && ioe - 1 < alWorkTitle.Count)
                                        work.strTitle = alWorkTitle[ioe - 1].ToString();
                                    if (work.strBegin.Trim() != "" && work.strTitle.Trim() != "" && work.strCompany.Trim() == "")
                                    {
                                        int iPosCompany1 = sResult2Tmp.IndexOf(work.strBegin.Trim());
                                        if (iPosCompany1 > work.strTitle.Length && iPosCompany1 < sResult2Tmp.Length - 1)
                                            work.strCompany = sResult2Tmp.Substring(work.strTitle.Length, iPosCompany1 - work.strTitle.Length).Replace("?", "·");
                                    }
                                }
                                // Only HTML companies exist. The company comes from the list, and
                                // the title is whatever precedes the start date once the company
                                // text is removed.
                                if (work.strCompany.Trim() == "" && work.strTitle.Trim() == "" && work.strBegin.Trim() != "" && alWorkTitle.Count == 0 && alWorkCompany.Count > 0 && ioe - 1 < alWorkCompany.Count)
                                {
                                    work.strCompany = alWorkCompany[ioe - 1].ToString();
                                    if (alWorkTitle.Count == 0 && work.strCompany.Trim() != "")
                                    {
                                        int iPosCompanyT = sResult2Tmp.IndexOf(work.strBegin);
                                        if (iPosCompanyT > 0)
                                            work.strTitle = sResult2Tmp.Substring(0, iPosCompanyT).Replace(work.strCompany.Trim(), "");
                                    }
                                }
                            }
                            // HTML company path: the company comes from the list. The title is the
                            // text between the company's length and the start date, which assumes
                            // the entry begins with the company. "?" is replaced by "·".
                            if (blIncludeWorkCompany && work.strCompany == "")
                            {
                                if (alWorkCompany.Count > 0 && ioe - 1 < alWorkCompany.Count)
                                    work.strCompany = alWorkCompany[ioe - 1].ToString();
                                if (work.strBegin.Trim() != "" && work.strCompany.Trim() != "" && work.strTitle.Trim() == "")
                                {
                                    int iPosCompany2 = sResult2Tmp.IndexOf(work.strBegin.Trim());
                                    if (iPosCompany2 > 0 && iPosCompany2 < sResult2Tmp.Length - 1)
                                        work.strTitle = sResult2Tmp.Substring(work.strCompany.Length, iPosCompany2 - work.strCompany.Length).Replace("?", "·");

                                }
                            }

                            // A company-name label overrides earlier guesses. Its value runs to
                            // the nearest later item in alCompany and has colons and "|" removed.
                            // Example: "公司名称：ACME所属行业：IT" gives "ACME". With no later label, the
                            // sentinel makes the length check fail and nothing is set.
                            if (iI20 >= 0)
                            {
                                int iIndex1 = 1000000;
                                string sStrTemp = "";
                                foreach (FlagItem item in alCompany)
                                {
                                    if (item.Index > iI20 && item.Index < iIndex1)
                                    {
                                        iIndex1 = item.Index;
                                        sStrTemp = item.Value;
                                    }
                                }
                                if (iIndex1 - iI20 - strCompanyKey.Length < sResult2Tmp.Length)
                                    work.strCompany = (sResult2Tmp.Substring(iI20 + strCompanyKey.Length, iIndex1 - iI20 - strCompanyKey.Length)).Replace("：", "").Replace(":", "").Replace("|", "");
                            }

                            if (work.strCompany.Trim() == "" && strTmp2.Trim() != "" && strTmp2.Length > 1)
                            {
                                GetWorkInfoTitleIndex(strTmp2, ref work.strTitle);
                                if (work.strTitle != "")
                                    strTmp2 = strTmp2.Replace(work.strTitle, "");
                                work.strCompany = strTmp2;
                                if (work.strCompany.Length > 1 && (work.strCompany.Substring(work.strCompany.Length - 1, 1) == "（" || work.strCompany.Substring(work.strCompany.Length - 1, 1) == "("))
                                    work.strCompany = work.strCompany.Substring(0, work.strCompany.Length - 1);
                            }
                            else if (work.strCompany.Trim() == "" && iCompanyBegin >= 0)
                            {
                                // Without a company yet, the text from just past the date (start +
                                // date length) up to the next label is read, and colons and "公司名称"
                                // are removed.
                                int iIndex1 = 1000000;
                                string sStrTemp = "";
                                foreach (FlagItem item in alCompany)
                                {
                                    if (item.Index > iCompanyBegin && item.Index < iIndex1)
                                    {
                                        iIndex1 = item.Index;
                                        sStrTemp = item.Value;
                                    }
                                }
                                if (iIndex1 - iCompanyBegin - sBeginDateRegex.Length < sResult2Tmp.Length)
                                {
                                    string sCompanyTmp = (sResult2Tmp.Substring(iCompanyBegin + sBeginDateRegex.Length, iIndex1 - iCompanyBegin - sBeginDateRegex.Length)).Replace("：", "").Replace(":", "").Replace("公司名称", "");
                                    // Pipe-separated layout: the company is the text before the
                                    // first "|", and the rest is examined for the title.
                                    int iIndexTmp = sCompanyTmp.IndexOf("|");
                                    if (iIndexTmp > 0)
                                    {
                                        work.strCompany = sCompanyTmp.Substring(0, iIndexTmp);
                                        sCompanyTmp = sCompanyTmp.Substring(iIndexTmp + 1, sCompanyTmp.Length - iIndexTmp - 1);
                                        iIndexTmp = sCompanyTmp.LastIndexOf("（");
                                        // The rest is cut at its last "（" unless one of the listed
                                        // "（City）" forms is present. The title is then taken after
                                        // the next "|", or is the whole remainder.
                                        if (iIndexTmp > 0 && sCompanyTmp.IndexOf("（北京）") < 0 && sCompanyTmp.IndexOf("（上海）") < 0 && sCompanyTmp.IndexOf("（广州）") < 0 && sCompanyTmp.IndexOf("（深圳）") < 0 && sCompanyTmp.IndexOf("（杭州）") < 0 && sCompanyTmp.IndexOf("（成都）") < 0 && sCompanyTmp.IndexOf("（重庆）") < 0 && sCompanyTmp.IndexOf("（南京）") < 0 && sCompanyTmp.IndexOf("（苏州）") < 0 && sCompanyTmp.IndexOf("（厦门）") < 0 && sCompanyTmp.IndexOf("（大连）") < 0 && sCompanyTmp.IndexOf("（武汉）") < 0)
                                        {
                                            sCompanyTmp = sCompanyTmp.Substring(0, iIndexTmp);
                                            iIndexTmp = sCompanyTmp.IndexOf("|");
                                            if (iIndexTmp > 0)
                                                work.strTitle = sCompanyTmp.Substring(iIndexTmp + 1, sCompanyTmp.Length - iIndexTmp - 1);
                                            else
                                                work.strTitle = sCompanyTmp;
                                        }
                                        else if (sCompanyTmp.IndexOf("|")>0)
                                        {
                                            // When the title recogniser finds nothing, a headcount
                                            // segment such as "500人|Engineer" is used. The title
                                            // is what follows "人|", with ownership words (private,
                                            // state-owned, foreign company) removed.
                                            GetWorkInfoTitleIndex(sCompanyTmp, ref work.strTitle);
                                            if (work.strTitle.Trim()=="")
                                            {
                                                int a123 = sCompanyTmp.IndexOf("人|");
                                                if(a123>0 && a123<sCompanyTmp.Length-3)
                                                    work.strTitle = sCompanyTmp.Substring(a123+1, sCompanyTmp.Length - a123-1).Replace("民营公司", "").Replace("国有公司", "").Replace("外资公司", "");
                                                else
                                                    work.strTitle = sCompanyTmp;
                                            }
                                        }
                                        else if (sCompanyTmp.Length >= 3 && sCompanyTmp.IndexOf("保密") == 0)
                                            work.strTitle = sCompanyTmp.Substring(2, sCompanyTmp.Length - 2);
                                        else
                                            work.strTitle = sCompanyTmp;

                                        // A title that still contains a dash, "元/月" (yuan per
                                        // month) or "|" looks like a salary or a range, so it is
                                        // derived again from the whole entry.
                                        if (work.strTitle.IndexOf("-")>0 || work.strTitle.IndexOf("元/月")>0||work.strTitle.IndexOf("|")>0)
                                        {
                                            GetWorkInfoTitleIndex(sResult2Tmp, ref work.strTitle);
                                        }
                                    }
                                    else if (sCompanyTmp.Length < 40)
                                    {
                                        // For short text without pipes, the company is the text
                                        // with the date removed. A lone closing parenthesis is
                                        // cleared.
                                        if (sBeginDate.Trim() != "")
                                            work.strCompany = sCompanyTmp.Replace(sBeginDate, "");
                                        if (work.strCompany == "）" || work.strCompany == ")")
                                            work.strCompany = "";
                                    }
                                    // A company with no title falls back to salary-anchored
                                    // patterns: "title1234元/月" with the number and "未填写" (not
                                    // filled) removed, then "|title|月薪：", then "公司title|月薪：".
                                    if (work.strCompany.Trim() != "" && work.strTitle.Trim() == "")
                                    {
                                        reg = new System.Text.RegularExpressions.Regex(@"[a-zA-Z\u4e00-\u9fa5]+[0-9]+元\/月");
                                        ma = reg.Match(sResult2Tmp);
                                        mg = ma.Groups;
                                        if (mg[0].Value != "")
                                        {
                                            work.strTitle = mg[0].Value;
                                            reg = new System.Text.RegularExpressions.Regex(@"[0-9]+元\/月");
                                            ma = reg.Match(sResult2Tmp);
                                            mg = ma.Groups;
                                            if (mg[0].Value != "")
                                                work.strTitle = work.strTitle.Replace(mg[0].Value, "").Replace("未填写", "");
                                        }
                                        else
                                        {
                                            reg = new System.Text.RegularExpressions.Regex(@"\|[a-zA-Z\u4e00-\u9fa5]+\|月薪：");
                                            ma = reg.Match(sResult2Tmp);
                                            mg = ma.Groups;
                                            if (mg[0].Value != "")
                                            {
                                                work.strTitle = mg[0].Value.Replace("|", "").Replace("月薪：","");
                                            }
                                            else
                                            {
                                                reg = new System.Text.RegularExpressions.Regex(@"公司[a-zA-Z\u4e00-\u9fa5]+\|月薪：");
                                                ma = reg.Match(sResult2Tmp);
                                                mg = ma.Groups;
                                                if (mg[0].Value != "")
                                                {
                                                    work.strTitle = mg[0].Value.Replace("公司", "").Replace("月薪：", "");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            //公司性质中说明公司地点
                            if (posToBegin2 >= 0)
                            {
                                // The ownership-type value goes into strCity; it runs to the
                                // nearest later label, using the saved key length.
                                int iIndex1 = 1000000;
                                string sStrTemp = "";
                                foreach (FlagItem item in alCompany)
                                {
                                    if (item.Index > posToBegin2 && item.Index < iIndex1)
                                    {
                                        iIndex1 = item.Index;
                                        sStrTemp = item.Value;
                                    }
                                }
                                if (iIndex1 - posToBegin2 - strNatureKey.Length < sResult2Tmp.Length)
                                    work.strCity = (sResult2Tmp.Substring(posToBegin2 + strNatureKey.Length, iIndex1 - posToBegin2 - strNatureKey.Length)).Replace("：", "").Replace(":", "").Replace("|", "");
                            }

                            // With a company known, the detail is the text after the end date. The
                            // title is then looked up in the raw HTML as "begin-end，title<", and
                            // the prefix and the trailing "<" are removed.
                            if (work.strCompany.Trim() != "")
                            {
                                if (work.strEnd.Trim() != "")
                                {
                                    int ia121 = sResult2Tmp.IndexOf(work.strEnd);
                                    if (ia121 > 0)
                                        work.strDetail = sResult2Tmp.Substring(ia121 + work.strEnd.Length, sResult2Tmp.Length - ia121 - work.strEnd.Length);
                                }
                                // The begin and end dates are placed into the pattern as they are,
                                // so their characters are read as regex syntax.
                                reg = new System.Text.RegularExpressions.Regex(work.strBegin + @"-" + work.strEnd + "，" + @"[a-zA-Z\u4e00-\u9fa5\ 0-9]+" + @"\<");
                                ma = reg.Match(sourceHtml);
                                mg = ma.Groups;
                                if (mg[0].Value != "")
                                {
                                    work.strTitle = mg[0].Value.Replace(work.strBegin + "-" + work.strEnd + "，", "");
                                    work.strTitle = work.strTitle.Substring(0, work.strTitle.Length - 1);
                                }
                            }
                            // Without a detail, the text after the title's first position past 0
                            // is used. Line breaks are inserted after "。", "；", ";" and before
                            // known labels.
                            if (work.strTitle.Trim() != "" && work.strDetail.Trim() == "")
                            {
                                int iIndex3Index = sResult2Tmp.IndexOf(work.strTitle.Trim());
                                if (iIndex3Index > 0 && sResult2Tmp.Length - iIndex3Index - work.strTitle.Length > 0)
                                    work.strDetail = sResult2Tmp.Substring(iIndex3Index + work.strTitle.Length, sResult2Tmp.Length - iIndex3Index - work.strTitle.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                            }
                            // An entry is kept when it has a company or a title. The rest of this
                            // block normalises both fields and then adds the entry to alWork.
                            if (work.strCompany.Trim() != "" || work.strTitle.Trim() != "")
                            {
                                work.strTitle = work.strTitle.Trim().Replace("|", "");
                                // The company is normalised first, then any copy of the title
                                // inside it is removed, so a title scraped into the company line
                                // is not shown twice.
                                work.strCompany = GetBaseInfo.FormatCompanyName(work.strCompany.Trim());
                                if (work.strTitle.Trim() != "" )
                                    work.strCompany = work.strCompany.Trim().Replace(work.strTitle, "");
                                if (work.strTitle.Trim() == "")
                                {
                                    #region  职位解析
                                    try
                                    {
                                        // With no title, the 职务 label value is tried first, then
                                        // 职位, then 岗位. Each value runs to the nearest later label
                                        // and must be non-empty.
                                        if (posLeaderPossition >= 0)
                                        {
                                            int iIndex2 = 1000000;
                                            string sStrTemp2 = "";
                                            foreach (FlagItem item in alCompany)
                                            {
                                                // "任职" is skipped as a boundary here because it
                                                // occurs inside "担任职务". Using it would cut the value
                                                // to nothing.
                                                if (item.Index > posLeaderPossition && item.Index < iIndex2 && item.Value != "任职")
                                                {
                                                    iIndex2 = item.Index;
                                                    sStrTemp2 = item.Value;
                                                }
                                            }
                                            if (iIndex2 - posLeaderPossition - strLeaderKey.Length < sResult2Tmp.Length && iIndex2 - posLeaderPossition - strLeaderKey.Length > 0)
                                                work.strTitle = (sResult2Tmp.Substring(posLeaderPossition + strLeaderKey.Length, iIndex2 - posLeaderPossition - strLeaderKey.Length)).Replace("：", "").Replace(":", "").Replace("|", "");
                                        }
                                        else if (posPossition >= 0)
                                        {
                                            int iIndex33 = 1000000;
                                            string sStrTemp33 = "";
                                            foreach (FlagItem item in alCompany)
                                            {
                                                if (item.Index > posPossition && item.Index < iIndex33)
                                                {
                                                    iIndex33 = item.Index;
                                                    sStrTemp33 = item.Value;
                                                }
                                            }
                                            if (iIndex33 - posPossition - strPossitionKey.Length < sResult2Tmp.Length && iIndex33 - posPossition - strPossitionKey.Length > 0)
                                                work.strTitle = (sResult2Tmp.Substring(posPossition + strPossitionKey.Length, iIndex33 - posPossition - strPossitionKey.Length)).Replace("：", "").Replace(":", "").Replace("|", "");
                                        }
                                        else if (iI16 >= 0)
                                        {
                                            int iIndex3 = 1000000;
                                            string sStrTemp3 = "";
                                            foreach (FlagItem item in alCompany)
                                            {
                                                if (item.Index > iI16 && item.Index < iIndex3)
                                                {
                                                    iIndex3 = item.Index;
                                                    sStrTemp3 = item.Value;
                                                }
                                            }
                                            if (iIndex3 - iI16 - strPostKey.Length < sResult2Tmp.Length && iIndex3 - iI16 - strPostKey.Length > 0)
                                                work.strTitle = (sResult2Tmp.Substring(iI16 + strPostKey.Length, iIndex3 - iI16 - strPostKey.Length)).Replace("：", "").Replace(":", "").Replace("|", "");
                                        }
                                        // A title longer than 30 characters is reduced to the
                                        // recognised title, or else to its first 10 characters.
                                        if (work.strTitle.Trim() != "" && work.strTitle.Length > 30)
                                        {
                                            string sTitleTmp = "";
                                            GetWorkInfoTitleIndex(work.strTitle, ref sTitleTmp);
                                            if (sTitleTmp.Trim() != "")
                                                work.strTitle = sTitleTmp;
                                            else
                                                work.strTitle = work.strTitle.Substring(0, 10);
                                        }
                                    }
                                    catch
                                    { }
 
                                    #endregion
                                }
                                #region 公司名称清理
                                try
                                {
                                    // A company such as "ACME（3年2个月）Engineer" is split at the
                                    // duration. The company becomes "ACME" and the title becomes
                                    // the text after the last "）". A "（N个月" duration is handled
                                    // the same way.
                                    reg = new System.Text.RegularExpressions.Regex(@"（[0-9]+年");
                                    ma = reg.Match(work.strCompany);
                                    mg = ma.Groups;
                                    if (mg[0].Value != "")
                                    {
                                        string sTest = work.strCompany.Substring(0, mg[0].Index);
                                        if (sTest.Trim() != "")
                                        {
                                            int iTitleLastInedx = work.strCompany.LastIndexOf("）");
                                            if (iTitleLastInedx > 0 && (work.strCompany.Length - iTitleLastInedx - 1) > 0)
                                                work.strTitle = work.strCompany.Substring(iTitleLastInedx + 1, work.strCompany.Length - iTitleLastInedx - 1);
                                            work.strCompany = sTest;
                                        }
                                    }
                                    else
                                    {
                                        reg = new System.Text.RegularExpressions.Regex(@"（[0-9]+个月");
                                        ma = reg.Match(work.strCompany);
                                        mg = ma.Groups;
                                        if (mg[0].Value != "")
                                        {
                                            string sTest = work.strCompany.Substring(0, mg[0].Index);
                                            if (sTest.Trim() != "")
                                            {
                                                int iTitleLastInedx = work.strCompany.LastIndexOf("）");
                                                if (iTitleLastInedx > 0 && (work.strCompany.Length - iTitleLastInedx - 1) > 0)
                                                    work.strTitle = work.strCompany.Substring(iTitleLastInedx + 1, work.strCompany.Length - iTitleLastInedx - 1);
                                                work.strCompany = sTest;
                                            }
                                        }
                                    }
                                }
                                catch { }
                                #endregion
                                #region 职位名称解析
                                try
                                {
                                    bool blTitleSwapped = false;
                                    // When TitleCityIndex reports a position in the title and the
                                    // title contains 年 or 月, title and company are taken to be
                                    // swapped. The old company becomes the title, and part of the
                                    // old title becomes the company.
                                    if (work.strTitle.Trim() != "" && TitleCityIndex(work.strTitle) > 0 && (work.strTitle.IndexOf("年") > 0 || work.strTitle.IndexOf("月") > 0))
                                    {
                                        blTitleSwapped = true;
                                        // For department titles with a "（City）" form, the new
                                        // company starts at the last "部门" or "部" and ends before
                                        // "["; a leading "部" is dropped when the text is longer
                                        // than 3 characters.
                                        if (work.strTitle.IndexOf("部") > 0 && (work.strTitle.IndexOf("（北京）") > 0 || work.strTitle.IndexOf("（上海）") > 0 || work.strTitle.IndexOf("（广州）") > 0 || work.strTitle.IndexOf("（深圳）") > 0 || work.strTitle.IndexOf("（成都）") > 0 || work.strTitle.IndexOf("（重庆）") > 0 || work.strTitle.IndexOf("（南京）") > 0 || work.strTitle.IndexOf("（厦门）") > 0 || work.strTitle.IndexOf("（杭州）") > 0 || work.strTitle.IndexOf("（南京）") > 0 || work.strTitle.IndexOf("（苏州）") > 0 || work.strTitle.IndexOf("（无锡）")>0 || work.strTitle.IndexOf("（大连）") > 0))
                                        {
                                            string sTitleTest = work.strTitle;
                                            int iTitlt = work.strTitle.LastIndexOf("部门");
                                            if (iTitlt < 0)
                                                iTitlt = work.strTitle.LastIndexOf("部");
                                            sTitleTest = sTitleTest.Substring(iTitlt, sTitleTest.Length - iTitlt);
                                            work.strTitle = work.strCompany;
                                            iTitlt = sTitleTest.IndexOf("[");
                                            if (iTitlt > 0)
                                                sTitleTest = sTitleTest.Substring(0, iTitlt);
                                            if (sTitleTest.Length>3 && sTitleTest.Substring(0, 1) == "部")
                                                sTitleTest = sTitleTest.Substring(1, sTitleTest.Length - 1);
                                            work.strCompany = sTitleTest;
                                        }
                                        else
                                        {
                                            string sCompareTitleTest = work.strTitle;
                                            int iCompareTitle1 = TitleCityIndex(work.strTitle);
                                            sCompareTitleTest = sCompareTitleTest.Substring(iCompareTitle1, sCompareTitleTest.Length - iCompareTitle1);
                                            work.strTitle = work.strCompany;
                                            iCompareTitle1 = sCompareTitleTest.IndexOf("[");
                                            if (iCompareTitle1 > 0)
                                                sCompareTitleTest = sCompareTitleTest.Substring(0, iCompareTitle1);
                                            work.strCompany = sCompareTitleTest;
                                        }
                                    }
                                    // With no title and no swap, the company is split at
                                    // TitleCityIndex. The split is kept only if the part after it
                                    // is longer and the leading part contains no "中国", "公司" or
                                    // parentheses.
                                    if (!blTitleSwapped && work.strTitle.Trim() == "" && TitleCityIndex(work.strCompany) > 0)
                                    {
                                        int iTitleBeginIndex = TitleCityIndex(work.strCompany);
                                        string sTmpTest = "";
                                        string sTmpTest2 = "";
                                        sTmpTest = work.strCompany.Substring(0, iTitleBeginIndex);
                                        sTmpTest2 = work.strCompany.Replace(sTmpTest, "");
                                        if (sTmpTest2.Length > sTmpTest.Length && sTmpTest.IndexOf("中国") < 0 && sTmpTest.IndexOf("公司") < 0 && sTmpTest.IndexOf("(") < 0 && sTmpTest.IndexOf("（") < 0)
                                        {
                                            work.strTitle = work.strCompany.Substring(0, iTitleBeginIndex);
                                            work.strCompany = work.strCompany.Replace(work.strTitle, "");
                                        }
                                    }
                                    // The title recogniser is run on the company text.
                                    // GetCompanyLastName gives the point after which the title is
                                    // removed, so the name part before that point stays intact.
                                    if (work.strCompany.Trim() != "" && work.strTitle.Trim() == "")
                                    {
                                        GetWorkInfoTitleIndex(work.strCompany, ref work.strTitle);
                                        if (work.strTitle.Trim() != "")
                                        {
                                            string sTest = "";
                                            int iCompanyLastTest = GetCompanyLastName(work.strCompany, ref sTest);
                                            if (iCompanyLastTest>0 && iCompanyLastTest<work.strCompany.Length-1)
                                                work.strCompany = work.strCompany.Substring(0, iCompanyLastTest) + sTest.Replace(work.strTitle, "");
                                            else
                                                work.strCompany = work.strCompany.Replace(work.strTitle, "");
                                            if (work.strCompany.Trim() != "" && work.strTitle.Trim() != "")
                                                work.strCompany = work.strCompany.Replace(work.strTitle,"");
                                        }
                                        else
                                        {
                                            // Next, the title is taken from the text before the
                                            // start date with the company removed, dropping its
                                            // first character. Last, the title recogniser is run
                                            // on the whole entry.
                                            if (work.strCompany.Trim() != "" && work.strTitle.Trim() == "" && work.strBegin != "")
                                            {
                                                int iIndexTestt = sResult2Tmp.IndexOf(work.strBegin);
                                                if (iIndexTestt > 0)
                                                {
                                                    string sTextT = sResult2Tmp.Substring(0, iIndexTestt).Replace(work.strCompany.Trim(), "").Trim();
                                                    if (sTextT.Length > 2)
                                                        work.strTitle = sTextT.Substring(1, sTextT.Length - 1);
                                                }
                                            }
                                            if (work.strTitle.Trim() == "")
                                            {
                                                GetWorkInfoTitleIndex(sResult2Tmp, ref work.strTitle);
                                                if (work.strTitle.Trim() != "")
                                                    work.strCompany = work.strCompany.Replace(work.strTitle, "");
                                            }
                                        }
                                        if (work.strTitle.Trim() == "")
                                        {
                                            int iTest1 = work.strCompany.IndexOf("有限公司");
                                            if (iTest1 > 0&&work.strCompany.Length>iTest1+1)
                                            {
                                                string sTest1 = work.strCompany.Substring(iTest1, work.strCompany.Length - iTest1);
                                                if (sTest1.IndexOf("中国") < 0 && sTest1.IndexOf("公司") < 0)
                                                {
                                                    work.strTitle = work.strCompany.Substring(iTest1, work.strCompany.Length - iTest1).Replace("有限公司", "");
                                                    if (work.strTitle.Trim() != "")
                                                        work.strCompany = work.strCompany.Replace(work.strTitle, "");
                                                }
                                            }
                                        }
                                    }
                                }
                                catch { }
                                #endregion
                                // Commas are removed from the title.
                                if (work.strTitle.Trim() != "")
                                    work.strTitle = work.strTitle.Replace("，", "").Replace(",", "");
                                if (work.strCompany.Trim() != "")
                                {
                                    // Durations in ASCII parentheses are removed from the company,
                                    // such as "(3年)", "(3年2月)" and "(8个月)", followed by commas and
                                    // tildes.
                                    work.strCompany = System.Text.RegularExpressions.Regex.Replace(work.strCompany, @"\([0-9]{1,2}年[0-9]{0,1}月{0,1}\)", "");
                                    work.strCompany = System.Text.RegularExpressions.Regex.Replace(work.strCompany, @"\([0-9]{1,2}个月{0,1}\)", "");
                                    work.strCompany = System.Text.RegularExpressions.Regex.Replace(work.strCompany, @"\([0-9]{1,2}年[0-9]{1,2}个月\)", "");
                                    work.strCompany = System.Text.RegularExpressions.Regex.Replace(work.strCompany, @"\([0-9]{1,2}个月\)", "");
                                    work.strCompany = work.strCompany.Replace("，", "").Replace(",", "").Replace("～", "");
                                }
                                
                                if (work.strDetail.Trim() != "")
                                {
                                    if (blAnanlyProject)
                                    {
                                        // In the HTML-derived mode, friend-count lines and the
                                        // "展开该段经历来自附件简历" (expand; this entry comes from an
                                        // attached resume) notice are removed from the detail.
                                        // Line breaks go before reporting labels, responsibility
                                        // labels and items numbered 1 to 5; doubled breaks are
                                        // collapsed twice.
                                        work.strDetail = System.Text.RegularExpressions.Regex.Replace(work.strDetail, @"TA有[0-9]{1,3}个好友在此公司", "");
                                        work.strDetail = work.strDetail.Replace("展开该段经历来自附件简历", "").Replace("汇报上级：", "\r\n汇报上级：").Replace("管理下级：", "\r\n管理下级：").Replace("本人职位：", "\r\n本人职位：").Replace("直接上级：", "\r\n直接上级：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("工作内容：", "\r\n工作内容：").Replace("工作内容如下：", "\r\n工作内容如下：").Replace("1)", "\r\n1)").Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("主要职责:", "\r\n主要职责:").Replace("工作业绩:", "\r\n工作业绩:").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                        // Runs only when "1.", "2." and "3." all appear. The "1."
                                        // replacement also splits "11." into "1\r\n1.", so the
                                        // next line joins such pieces back into "\r\n11." through
                                        // "\r\n19.".
                                        if (work.strDetail.IndexOf("1.") >= 0 && work.strDetail.IndexOf("2.") > 0 && work.strDetail.IndexOf("3.") > 0)
                                        {
                                            work.strDetail = work.strDetail.Replace("1.", "\r\n1.").Replace("2.", "\r\n2.").Replace("3.", "\r\n3.").Replace("4.", "\r\n4.").Replace("5.", "\r\n5.").Replace("6.", "\r\n6.").Replace("7.", "\r\n7.").Replace("8.", "\r\n8.").Replace("9.", "\r\n9.").Replace("10.", "\r\n10.").Replace("11.", "\r\n11.").Replace("12.", "\r\n12.").Replace("13.", "\r\n13.").Replace("14.", "\r\n14.").Replace("15.", "\r\n15.").Replace("16.", "\r\n16.").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                            work.strDetail = work.strDetail.Replace("1\r\n1.", "\r\n11.").Replace("1\r\n2.", "\r\n12.").Replace("1\r\n3.", "\r\n13.").Replace("1\r\n4.", "\r\n14.").Replace("1\r\n5.", "\r\n15.").Replace("1\r\n6.", "\r\n16.").Replace("1\r\n7.", "\r\n17.").Replace("1\r\n8.", "\r\n18.").Replace("1\r\n9.", "\r\n19.");
                                            work.strDetail = work.strDetail.Replace("\r\n1\r\n", "\r\n1").Replace("\r\n2\r\n", "\r\n2");
                                        }
                                        // When the detail contains no "YYYY.M" date, doubled line
                                        // breaks are collapsed once more.
                                        reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\.[0-9]{1,2}");
                                        ma = reg.Match(work.strDetail);
                                        mg = ma.Groups;
                                        if (mg[0].Value == "")
                                        {
                                            work.strDetail = work.strDetail.Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                        }
                                    }
                                }
                                // A title over 50 characters is replaced by the recognised title
                                // when one is found.
                                if (work.strTitle.Trim() != "" && work.strTitle.Length>50)
                                {
                                    string sRTmp = "";
                                    GetWorkInfoTitleIndex(work.strTitle, ref sRTmp);
                                    if (sRTmp != "")
                                        work.strTitle = sRTmp;
                                }
                                #region 公司描叙解析
                                // FormatCompanyName runs here only when no HTML titles were found.
                                // The GetBaseInfo.FormatCompanyName call above runs in every case.
                                if (work.strCompany.Trim() != "" && blIncludeWorkTitle==false)
                                    work.strCompany = FormatCompanyName(work.strCompany.Trim());
                                if (work.strDetail.Trim() != "")
                                {
                                    work.strDetail = FormatCompanyDetail(work.strDetail);
                                }
                                if (work.strTitle.Trim() != "")
                                        work.strTitle = GetBaseInfo.FormatTitle(work.strTitle);
                                // A still-empty detail is taken from after the company, or else
                                // after the title. A "）" within the first 10 characters, such as
                                // the end of a duration, is skipped. An index of 0 means the entry
                                // starts with that text.
                                if (work.strDetail.Trim()=="")
                                    {
                                        if(work.strCompany.Trim()!="")
                                        {
                                            int iTest = sResult2Tmp.IndexOf(work.strCompany);
                                            if ( iTest> 0)
                                            {
                                                work.strDetail = sResult2Tmp.Substring(iTest + work.strCompany.Length, sResult2Tmp.Length - iTest - work.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                                iTest = work.strDetail.IndexOf("）");
                                                if (iTest > 0 && iTest < 10)
                                                    work.strDetail = work.strDetail.Substring(iTest + 1, work.strDetail.Length - iTest - 1);
                                            }
                                            else if (iTest == 0 && sResult2Tmp.Length > work.strCompany.Length+3)
                                            {
                                                work.strDetail = sResult2Tmp.Substring(work.strCompany.Length, sResult2Tmp.Length - work.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                            }
                                        }
                                        if (work.strDetail.Trim() == "" && work.strTitle.Trim() != "")
                                        {
                                            int iTest2 = sResult2Tmp.IndexOf(work.strTitle);
                                            if (iTest2 > 0)
                                            {
                                                work.strDetail = sResult2Tmp.Substring(iTest2 + work.strTitle.Length, sResult2Tmp.Length - iTest2 - work.strTitle.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                                iTest2 = work.strDetail.IndexOf("）");
                                                if (iTest2 > 0 && iTest2 < 10)
                                                    work.strDetail = work.strDetail.Substring(iTest2 + 1, work.strDetail.Length - iTest2 - 1);
                                            }
                                            else if (iTest2 == 0 && sResult2Tmp.Length > work.strTitle.Length + 3)
                                                work.strDetail = sResult2Tmp.Substring(work.strTitle.Length, sResult2Tmp.Length - work.strTitle.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                        }
                                        if (work.strDetail.Trim() != "")
                                        {
                                            work.strDetail = FormatCompanyDetail(work.strDetail);
                                        }
                                    }
                                // Removes the title when the detail starts with it, and decodes
                                // "&amp;" in the remainder.
                                if (work.strTitle.Trim() != "" && work.strDetail.Trim().Length > work.strTitle.Length && work.strDetail.IndexOf(work.strTitle) == 0)
                                    work.strDetail = work.strDetail.Substring(work.strTitle.Length, work.strDetail.Length - work.strTitle.Length).Replace("&amp;", "&");
                                #endregion
                                // In the HTML-derived mode, the detail is reduced to the text
                                // after the first "年)" or "月)" (the end of a duration) and before
                                // the "$" inserted at the start. The final assignment runs in
                                // every case, so at least the "$" characters are always removed.
                                if (blAnanlyProject && work.strDetail.Trim() != "")
                                {
                                    try
                                    {
                                        string sTestIndeed = work.strDetail.Trim();
                                        int iIndeedIndex = sTestIndeed.IndexOf("年)");
                                        if (iIndeedIndex<0)
                                            iIndeedIndex = sTestIndeed.IndexOf("月)");
                                        if (iIndeedIndex > 0)
                                        {
                                            sTestIndeed = sTestIndeed.Substring(iIndeedIndex, sTestIndeed.Length - iIndeedIndex).Replace("年)", "").Replace("月)", "");
                                            if (sTestIndeed.Trim() != "")
                                            {
                                                iIndeedIndex = sTestIndeed.IndexOf("$");
                                                if (iIndeedIndex > 0 && iIndeedIndex < sTestIndeed.Length)
                                                {
                                                    sTestIndeed = sTestIndeed.Substring(0, iIndeedIndex).Replace("$", "");
                                                    work.strDetail = sTestIndeed;
                                                }
                                            }
                                        }
                                        work.strDetail = sTestIndeed.Replace("$", "");
                                    }
                                    catch { }
                                }
                                // The company is cut at its last "·" when that mark is past index
                                // 0.
                                int iCompanyNameLastPos = work.strCompany.LastIndexOf("·");
                                if (iCompanyNameLastPos > 0)
                                    work.strCompany = work.strCompany.Substring(0, iCompanyNameLastPos);
                                alWork.Add(work);
                            }
                            else if (work.strCompany.Trim() == "" && work.strTitle.Trim() == "" && work.strDetail == ""&&sResult2Tmp.Trim()!="")
                            {
                                #region 特例解析

                                try
                                {
                                    string sTestTitle = "";
                                    int iTestTitleIndex = GetWorkInfoTitleIndex(sResult2Tmp, ref sTestTitle);
                                    if (sTestTitle.Trim() != "" && iTestTitleIndex > 0)
                                    {
                                        work.strTitle = sTestTitle;
                                        work.strCompany = sResult2Tmp.Substring(0, iTestTitleIndex);
                                        // The company is cut at the first comma (full-width first)
                                        // or at "搜索同事" (search colleagues), and "至今" is removed.
                                        if (work.strCompany.IndexOf("，") > 0)
                                        {
                                            int iTestCompanyIndex = work.strCompany.IndexOf("，");
                                            work.strCompany = work.strCompany.Substring(0, iTestCompanyIndex).Replace("至今", "");
                                        }
                                        else if (work.strCompany.IndexOf(",") > 0)
                                        {
                                            int iTestCompanyIndex = work.strCompany.IndexOf(",");
                                            work.strCompany = work.strCompany.Substring(0, iTestCompanyIndex).Replace("至今", "");
                                        }
                                        else if (work.strCompany.IndexOf("搜索同事") > 0)
                                        {
                                            int iTestCompanyIndex = work.strCompany.IndexOf("搜索同事");
                                            work.strCompany = work.strCompany.Substring(0, iTestCompanyIndex).Replace("至今", "");
                                        }
                                        // When "有限公司" (limited company) occurs in the entry but
                                        // not in the company, the text before it is searched for
                                        // two characters from the class of place-name characters
                                        // plus what follows. That match with "有限公司" appended
                                        // becomes the company.
                                        if (work.strCompany.Trim() != "" && work.strCompany.IndexOf("有限公司") < 0 && sResult2Tmp.IndexOf("有限公司") > 0)
                                        {
                                            int iTestCompanyEnd = sResult2Tmp.IndexOf("有限公司");
                                            if (iTestCompanyEnd < sResult2Tmp.Length)
                                            {
                                                string sTestCompanyContent = (sResult2Tmp.Substring(0, iTestCompanyEnd));
                                                reg = new System.Text.RegularExpressions.Regex(@"[北京上海广州深圳杭南中山东莞厦门青岛成都重庆天津福苏宁波温无锡常济昌郑武汉合肥大连沈阳西安泉晋江昆明]{2}.+");
                                                ma = reg.Match(sTestCompanyContent);
                                                mg = ma.Groups;

                                                if (mg[0].Value != "")
                                                    work.strCompany = mg[0].Value + "有限公司";
                                            }
                                        }
                                        // Dates, dash variants, colons, "现在" (now), "从事" (engaged
                                        // in) and every "在" are removed from the company.
                                        if (work.strBegin.Trim() != "")
                                            work.strCompany = work.strCompany.Replace(work.strBegin.Trim(), "");
                                        if (work.strEnd.Trim() != "")
                                            work.strCompany = work.strCompany.Replace(work.strEnd.Trim(), "");
                                        work.strCompany = work.strCompany.Replace("－", "").Replace("-", "").Replace("现在", "").Replace("–", "").Replace("—", "").Replace("~", "").Replace("～", "").Replace("：", "").Replace(":", "").Replace("从事", "").Replace("在", "");
                                        work.strDetail = (sResult2Tmp.Substring(iTestTitleIndex + sTestTitle.Length, sResult2Tmp.Length - iTestTitleIndex - sTestTitle.Length)).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                        // An entry whose non-empty start and end equal those of an
                                        // entry already in alWork is not added.
                                        bool blexist = false;
                                        foreach (TWork wk in alWork)
                                        {
                                            if (wk.strBegin.Trim() != "" && wk.strEnd.Trim() != "" && wk.strBegin == work.strBegin && wk.strEnd == work.strEnd)
                                                blexist = true;
                                        }
                                        if (blexist==false)
                                        {
                                            if (work.strDetail.Trim() != "")
                                            {
                                                work.strDetail = work.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                                work.strDetail = FormatCompanyDetail(work.strDetail);
                                            }
                                            if (work.strCompany != "")
                                            {
                                                work.strCompany = System.Text.RegularExpressions.Regex.Replace(work.strCompany, @"\([0-9]{1,2}年[0-9]{1,2}月\)", "");
                                                work.strCompany = System.Text.RegularExpressions.Regex.Replace(work.strCompany, @"\([0-9]{1,2}月\)", "");
                                            }
                                            if (work.strCompany.Trim() != "")
                                                work.strCompany = FormatCompanyName(work.strCompany.Trim());
                                            alWork.Add(work);
                                        }
                                    }
                                    else if (sResult2Tmp.Trim() != "" && work.strBegin != "" && work.strEnd != "")
                                    {
                                        // With dates but no title, GetWorkInfoBigCompanyIndex
                                        // locates a company name, and the text after it becomes
                                        // the detail. The same duplicate check applies.
                                        string sTitleInCompany = "";
                                        int iTitleCompanyIndex = GetWorkInfoBigCompanyIndex(sResult2Tmp, ref sTitleInCompany);
                                        if (sTitleInCompany.Trim() != "" && iTitleCompanyIndex > 0)
                                        {
                                            work.strCompany = sTitleInCompany;
                                            work.strDetail = sResult2Tmp.Substring(iTitleCompanyIndex + sTitleInCompany.Length, sResult2Tmp.Length - iTitleCompanyIndex - sTitleInCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                            bool blexist = false;
                                            foreach (TWork wk in alWork)
                                            {
                                                if (wk.strBegin.Trim() != "" && wk.strEnd.Trim() != "" && wk.strBegin == work.strBegin && wk.strEnd == work.strEnd)
                                                    blexist = true;
                                            }
                                            if (blexist == false)
                                            {
                                                if (work.strDetail.Trim() != "")
                                                {
                                                    work.strDetail = work.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                                    work.strDetail = FormatCompanyDetail(work.strDetail);
                                                }
                                                if (work.strCompany.Trim() != "")
                                                    work.strCompany = FormatCompanyName(work.strCompany.Trim());
                                                alWork.Add(work);
                                            }
                                        }
                                    }
                                }
                                catch
                                { }
                                #endregion
                            }
                        }


                        // An empty remainder ends the loop. Any exception in a pass also ends it,
                        // keeping the entries collected so far.
                        if (sResult == "")
                            break;
                        
                    }
                    catch
                    { break; }
                }
            }
            catch
            { }
            #endregion
            #region 教育经历
            // Education text goes into PA0110 from the first education label found past index 0:
            // "教育经历" (24), then "教育背景" (25), then "教育培训" (77).
            try
            {
                if (posBase[24] > 0)
                {
                    int iPEduNext = 1000000;
                    string sStrTemp = "";
                    foreach (FlagItem item in alPos)
                    {
                        // Labels containing "学历" (degree), "学校名称" (school name) or "专业" (major)
                        // appear inside education entries, so they are not used as section ends;
                        // "教育背景" is not used either.
                        if (item.Index > posBase[24] && item.Index < iPEduNext && item.Value.IndexOf("学历") < 0 && item.Value.IndexOf("学校名称") < 0 && item.Value.IndexOf("专业") < 0 && item.Value != "教育背景")
                        {
                            iPEduNext = item.Index;
                            sStrTemp = item.Value;
                        }
                    }

                    // With a later label, the slice starts 4 characters before the label's end.
                    // For a 4-character label that is its start, and the heading words are removed
                    // afterwards. Example: "教育/培训" (5 characters) starts one character in, which
                    // leaves "育/培训"; that leftover is stripped below.
                    if (iPEduNext - posBase[24] - strBase[24].Length < getTxt.Length)
                    {
                        PA0110 = ((getTxt.Substring(posBase[24] + strBase[24].Length - 4, iPEduNext - posBase[24] - strBase[24].Length + 4)).Replace("教育经历", "").Replace("教育背景", "").Replace("学历教育", "")).Replace("背景：：", "");
                        // Text with "；" or "。" gets a break after each of them. Otherwise fields
                        // are tab-separated and a break follows each degree word (高中, 大专, 本科, 硕士,
                        // 博士, 职高).
                        if (PA0110.IndexOf("；") > 0 || PA0110.IndexOf("。") > 0)
                            PA0110 = PA0110.Replace("；", "；\r\n").Replace("。", "。\r\n");
                        else
                            PA0110 = PA0110.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n").Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：").Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                    }
                    else if (iPEduNext == 1000000 && sStrTemp == "" && getTxt.Length > posBase[24])
                    {
                        // The sentinel still being 1000000 means no later label exists, so the
                        // slice runs from the label to the end.
                        PA0110 = ((getTxt.Substring(posBase[24], getTxt.Length - posBase[24])).Replace("教育经历", "").Replace("教育背景", "").Replace("学历教育", ""));
                        if (PA0110.IndexOf("；") > 0 || PA0110.IndexOf("。") > 0)
                            PA0110 = PA0110.Replace("；", "；\r\n").Replace("。", "。\r\n");
                        else
                            PA0110 = PA0110.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n").Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：").Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                    }
                }
                else if (posBase[25] > 0)
                {
                    // Same read for "教育背景" (25); a single leading colon is also removed before the
                    // degree breaks are added.
                    int iPEduNext = 1000000;
                    string sStrTemp = "";
                    foreach (FlagItem item in alPos)
                    {
                        if (item.Index > posBase[25] && item.Index < iPEduNext && item.Value.IndexOf("学历") < 0 && item.Value.IndexOf("学校名称") < 0 && item.Value.IndexOf("专业") < 0)
                        {
                            iPEduNext = item.Index;
                            sStrTemp = item.Value;
                        }
                    }

                    if (iPEduNext - posBase[25] - strBase[25].Length < getTxt.Length)
                    {
                        PA0110 = ((getTxt.Substring(posBase[25] + strBase[25].Length - 4, iPEduNext - posBase[25] - strBase[25].Length + 4)).Replace("教育背景", ""));
                        if (PA0110.IndexOf("；") > 0 || PA0110.IndexOf("。") > 0)
                            PA0110 = PA0110.Replace("；", "；\r\n").Replace("。", "。\r\n");
                        else
                        {
                            PA0110 = PA0110.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n").Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            if (PA0110.Trim().Length > 3 && (PA0110.Substring(0, 1) == "：" || PA0110.Substring(0, 1) == ":"))
                                PA0110 = PA0110.Substring(1, PA0110.Length - 1);
                            PA0110 = PA0110.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                        }
                    }
                    else if (iPEduNext == 1000000 && sStrTemp == "" && posBase[25] + 8 < getTxt.Length)
                    {
                        PA0110 = ((getTxt.Substring(posBase[25] + strBase[25].Length - 4, getTxt.Length - posBase[25] - strBase[25].Length + 4)).Replace("教育背景", ""));
                        if (PA0110.IndexOf("；") > 0 || PA0110.IndexOf("。") > 0)
                            PA0110 = PA0110.Replace("；", "；\r\n").Replace("。", "。\r\n");
                        else
                        {
                            PA0110 = PA0110.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n").Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            if (PA0110.Trim().Length > 3 && (PA0110.Substring(0, 1) == "：" || PA0110.Substring(0, 1) == ":"))
                                PA0110 = PA0110.Substring(1, PA0110.Length - 1);
                            PA0110 = PA0110.Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                        }
                    }
                }
                else if (posBase[77] > 0)
                {
                    // Same read for "教育培训" (77), which is reached only when neither earlier label
                    // was found.
                    int iPEduNext = 1000000;
                    string sStrTemp = "";
                    foreach (FlagItem item in alPos)
                    {
                        if (item.Index > posBase[77] && item.Index < iPEduNext && item.Value.IndexOf("学历") < 0 && item.Value.IndexOf("学校名称") < 0 && item.Value.IndexOf("专业") < 0)
                        {
                            iPEduNext = item.Index;
                            sStrTemp = item.Value;
                        }
                    }

                    if (iPEduNext - posBase[77] - strBase[77].Length < getTxt.Length)
                    {
                        PA0110 = ((getTxt.Substring(posBase[77] + strBase[77].Length - 4, iPEduNext - posBase[77] - strBase[77].Length + 4)).Replace("教育培训", ""));
                        if (PA0110.IndexOf("；") > 0 || PA0110.IndexOf("。") > 0)
                            PA0110 = PA0110.Replace("；", "；\r\n").Replace("。", "。\r\n");
                        else
                            PA0110 = PA0110.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n").Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：").Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");

                    }
                    else if (iPEduNext == 1000000 && sStrTemp == "" && posBase[77] + 8 < getTxt.Length)
                    {
                        PA0110 = ((getTxt.Substring(posBase[77] + strBase[77].Length - 4, getTxt.Length - posBase[77] - strBase[77].Length + 4)).Replace("教育培训", ""));
                        if (PA0110.IndexOf("；") > 0 || PA0110.IndexOf("。") > 0)
                            PA0110 = PA0110.Replace("；", "；\r\n").Replace("。", "。\r\n");
                        else
                            PA0110 = PA0110.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n").Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：").Replace("高中", "高中\r\n").Replace("大专", "大专\r\n").Replace("本科", "本科\r\n").Replace("硕士", "硕士\r\n").Replace("博士", "博士\r\n").Replace("职高", "职高\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                    }
                }
                // Cleans the front of the text: one colon, the "育/培训" leftover,
                // "EducationBackground" (19 characters) and "Education" (9 characters).
                if (PA0110.Trim() != "")
                {
                    if (PA0110.Substring(0, 1) == ":" || PA0110.Substring(0, 1) == "：")
                        PA0110 = PA0110.Substring(1, PA0110.Length - 1);
                    if (PA0110.Length > 5 && (PA0110.Substring(0, 4) == "育/培训"))
                        PA0110 = PA0110.Substring(4, PA0110.Length - 4);
                    if (PA0110.IndexOf("EducationBackground") == 0 && PA0110.Length > 20)
                        PA0110 = PA0110.Substring(19, PA0110.Length - 19);
                    if (PA0110.IndexOf("Education") == 0 && PA0110.Length > 12)
                        PA0110 = PA0110.Substring(9, PA0110.Length - 9);    
                    // A tags section ("TA的标签", "他的标签", "她的标签" — their/his/her tags) that follows
                    // education is cut off.
                    int iPosMarks = PA0110.IndexOf("TA的标签");
                    if (iPosMarks < 0)
                        iPosMarks = PA0110.IndexOf("他的标签");
                    if (iPosMarks < 0)
                        iPosMarks = PA0110.IndexOf("她的标签");
                    if (iPosMarks > 0)
                        PA0110 = PA0110.Substring(0, iPosMarks);
                    // The cleaned education text is handed to GetEducationalExperienceForMaiMai
                    // with a second argument of 0.
                    GetEducationalExperienceForMaiMai(PA0110,0);
                }
            }
            catch
            { }
            #endregion
            #region 项目经历
            string sPPX1 = "";
            // Project text goes into PPX1, and only in the HTML-derived mode.
            if (blAnanlyProject)
            {
                try
                {
                    if (posBase[26] > 0)
                    {
                        int iPPX1Next = 1000000;
                        string sStrTemp = "";
                        foreach (FlagItem item in alPos)
                        {
                            // Labels such as "手机" (mobile) and "公司：" can occur inside project
                            // entries, so they are not used as the section end. The listed "项目…："
                            // sub-labels are excluded the same way.
                            if (item.Index > posBase[26] && item.Index < iPPX1Next && item.Value != "手机" && item.Value != "公司：" && item.Value != "项目职务：" && item.Value != "所在公司：" && item.Value != "项目简介：" && item.Value != "项目职责：" && item.Value != "项目业绩：" && item.Value != "职务：")
                            {
                                iPPX1Next = item.Index;
                                sStrTemp = item.Value;
                            }
                        }

                        if (iPPX1Next - posBase[26] - strBase[26].Length < getTxt.Length)
                        {
                            // The slice starts 4 characters before the label's end, as in
                            // education. Breaks go before sub-labels (environment, responsibility,
                            // summary, duties, role, company), after "。" and "；", and before
                            // numbered points 1) to 8).
                            sPPX1 = (getTxt.Substring(posBase[26] + strBase[26].Length - 4, iPPX1Next - posBase[26] - strBase[26].Length + 4)).Replace("项目经历", "").Replace("目经历：", "");
                            sPPX1 = sPPX1.Replace("软件环境：", "\r\n软件环境：").Replace("责任描述：", "\r\n责任描述：").Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("1、", "\r\n1、").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                            sPPX1 = sPPX1.Replace("1)", "\r\n1)").Replace("2)", "\r\n2)").Replace("3)", "\r\n3)").Replace("4)", "\r\n4)").Replace("5)", "\r\n5)").Replace("6)", "\r\n6)").Replace("7)", "\r\n7)").Replace("8)", "\r\n8)").Replace("项目周期：", "\r\n项目周期：").Replace("个人角色：", "\r\n个人角色：").Replace("硬件环境：", "\r\n硬件环境：").Replace("开发工具：", "\r\n开发工具：").Replace("负责模块：", "\r\n负责模块：");
                            PPX1 = sPPX1;
                        }
                        else if (iPPX1Next == 1000000 && getTxt.Length - posBase[26] - 4 > 0)
                        {
                            // With no later label, the slice starts 4 characters after the label's
                            // start and runs to the end of the text.
                            sPPX1 = (getTxt.Substring(posBase[26] + 4, getTxt.Length - posBase[26] - 4)).Replace("项目经历", "").Replace("目经历：", "");
                            sPPX1 = sPPX1.Replace("软件环境：", "\r\n软件环境：").Replace("责任描述：", "\r\n责任描述：").Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("1、", "\r\n1、").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                            sPPX1 = sPPX1.Replace("1)", "\r\n1)").Replace("2)", "\r\n2)").Replace("3)", "\r\n3)").Replace("4)", "\r\n4)").Replace("5)", "\r\n5)").Replace("6)", "\r\n6)").Replace("7)", "\r\n7)").Replace("8)", "\r\n8)").Replace("项目周期：", "\r\n项目周期：").Replace("个人角色：", "\r\n个人角色：").Replace("硬件环境：", "\r\n硬件环境：").Replace("开发工具：", "\r\n开发工具：").Replace("负责模块：", "\r\n负责模块：");
                            PPX1 = sPPX1;
                        }
                    }
                    // Removes a leading "ProjectExperience" (17 characters).
                    if (sPPX1.IndexOf("ProjectExperience") == 0 && sPPX1.Length>18)
                    {
                        sPPX1 = sPPX1.Substring(17,sPPX1.Length-17);
                        PPX1 = sPPX1;
                    }
                }
                catch
                { }
            }
            #endregion
            #region 其他基本信息
            string sName = "";
            string sAge = "";
            // Name extraction runs only in the HTML-derived mode; the result goes to Pusernamejob
            // and, through GetBaseInfo.Convert, to PPYDM.
            if (blAnanlyProject)
            {
                    if (posBaseNameTmp >= 0)
                    {
                        int iPos2 = 1000000;
                        string sStrTemp = "";
                        foreach (FlagItem item in alPos)
                        {
                            if (item.Index > posBaseNameTmp && item.Index < iPos2)
                            {
                                iPos2 = item.Index;
                                sStrTemp = item.Value;
                            }
                        }
                        // The name is the text from the name label to the next label, with colons
                        // and "手机" removed.
                        if (iPos2 - posBaseNameTmp - strBase[0].Length < getTxt.Length)
                        {
                            sName = (getTxt.Substring(posBaseNameTmp + strBase[0].Length, iPos2 - posBaseNameTmp - strBase[0].Length)).Replace("：", "").Replace(":", "").Replace("手机","");
                        }
                        // For "CandidateName…推荐日期…" (recommendation date), the value between the
                        // two markers is kept.
                        if (sName.IndexOf("CandidateName") == 0 && sName.IndexOf("推荐日期") > 0)
                            sName = sName.Substring(0, sName.IndexOf("推荐日期")).Replace("CandidateName", "").Trim();
                        // When the next label is not "性别" (gender), only the first 3 characters
                        // are kept. When it is "性别" and the value is over 30 characters,
                        // "姓名X性别男/女" is matched instead and the 2–3 characters before "性别" are
                        // kept.
                        if (sName.Length>3 && sStrTemp != "性别")
                            sName = sName.Substring(0, 3);
                        else if (sStrTemp == "性别" && sName.Length>30)
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"姓名[：]{0,1}[\u4e00-\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                            ma = reg.Match(getTxt);
                            mg = ma.Groups;
                            sName = mg[0].Value;
                            if(sName.Trim()!="")
                                sName = sName.Substring(0, sName.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                    else
                    {
                        // With no name label, name holders in the HTML are tried next: two
                        // class-based spans, a "realname" div, a styled span, then the text of an
                        // H1/H2 heading.
                        string sTestName = "";
                        reg = new System.Text.RegularExpressions.Regex(@"class=""contact_detail_name text-black-3""><span>[\u4e00-\u9fa5]{2,4}</span");
                        ma = reg.Match(sourceHtml);
                        mg = ma.Groups;
                        sTestName = mg[0].Value;
                        if (sTestName.Trim() != "")
                            sTestName = sTestName.Replace(@"class=""contact_detail_name text-black-3""><span>", "").Replace(@"</span", "");
                        if (sTestName.Trim() == "")
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"class=""contact_detail_name text-black-3""><span>[a-zA-Z0-9\ ]{2,10}</span");
                            ma = reg.Match(sourceHtml);
                            mg = ma.Groups;
                            sTestName = mg[0].Value;
                            if (sTestName.Trim() != "")
                                sTestName = sTestName.Replace(@"class=""contact_detail_name text-black-3""><span>", "").Replace(@"</span", "");
                        }
                        if (sTestName.Trim()=="")
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"<div class=""realname"">[\u4e00-\u9fa5]{2,4}</div>");
                            ma = reg.Match(sourceHtml);
                            mg = ma.Groups;
                            sTestName = mg[0].Value;
                            if (sTestName.Trim() != "")
                                sTestName = sTestName.Replace(@"<div class=""realname"">", "").Replace(@"</div>", "");
                        }
                        if (sTestName.Trim() == "")
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"class=""font_title___1dWcC mm_font mm_font___LdC8A showNameStyle___zGjrf"" style=""font-size: 18px;"">[\u4e00-\u9fa5]{2,4}</span>");
                            ma = reg.Match(sourceHtml);
                            mg = ma.Groups;
                            sTestName = mg[0].Value;
                            if (sTestName.Trim() != "")
                                sTestName = sTestName.Replace(@"class=""font_title___1dWcC mm_font mm_font___LdC8A showNameStyle___zGjrf"" style=""font-size: 18px;"">", "").Replace(@"</span>", "");
                        }
                        if (sTestName.Trim()=="")
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"<H1.*<SPAN class=bas>|<H1.*<SPAN|<h1>.*<span class=bas>|<h1.*<span|<H2.*<SPAN class=bas>|<H2>.*<SPAN|<h2.*<span class=bas>|<h2.*<span");
                            ma = reg.Match(sourceHtml);
                            mg = ma.Groups;
                            sTestName = mg[0].Value;
                            if (sTestName.Trim() == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"<H1 style=.*|<h1 style=.*");
                                ma = reg.Match(sourceHtml);
                                mg = ma.Groups;
                                sTestName = mg[0].Value;
                            }
                        }
                        // Removes carriage returns and discards any candidate longer than 20
                        // characters.
                        sTestName = System.Text.RegularExpressions.Regex.Replace(sTestName, @"\r", "");
                        if (sTestName.Trim().Length > 20)
                            sTestName = "";
                        if (sTestName.Trim()=="")
                        { 
                            // Text patterns such as "名字(男,30岁)", "名字(…)(男,30岁)" and "名字（男30岁）"
                            // (name, gender, age) give the name before the first parenthesis.
                            reg = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}\([男女]{1},[0-9]{2}岁\)");
                            ma = reg.Match(getTxt);
                            mg = ma.Groups;
                            sTestName = mg[0].Value;
                            if (sTestName.Trim() != "")
                                sTestName = sTestName.Substring(0, sTestName.IndexOf("("));
                            else
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}\(.*\)\([男女]{1},[0-9]{2}岁\)");
                                ma = reg.Match(getTxt);
                                mg = ma.Groups;
                                sTestName = mg[0].Value;
                                if (sTestName.Trim() != "")
                                    sTestName = sTestName.Substring(0, sTestName.IndexOf("("));
                                else
                                {
                                    reg = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}（[男女]{1}[0-9]{2}岁）");
                                    ma = reg.Match(getTxt);
                                    mg = ma.Groups;
                                    sTestName = mg[0].Value;
                                    if (sTestName.Trim() != "")
                                        sTestName = sTestName.Substring(0, sTestName.IndexOf("（"));
                                }
                                    
                            }
                            // "NN岁（YYYY年M月D日）" gives the birth date inside the parentheses.
                            reg = new System.Text.RegularExpressions.Regex(@"[1-9]{1}[0-9]{1}岁（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日）");
                            ma = reg.Match(getTxt);
                            mg = ma.Groups;
                            sAge = mg[0].Value;
                            if (sAge.Trim() != "")
                            {
                                int iBirth = sAge.IndexOf("（");
                                sAge = (sAge.Substring(iBirth + 1, sAge.Length - iBirth - 1)).Replace("）", "");
                            }
                            // A bare "NN岁" (age) is used only when no birth-date label was found,
                            // and it is converted to a birth year. Example: "32岁" in year Y gives
                            // Y − 32.
                            if (posBase[16] < 0 && posBase[18] < 0 && posBase[19] < 0 && sAge.Trim() == "")
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[1-9]{1}[0-9]{1}岁");
                                ma = reg.Match(getTxt);
                                mg = ma.Groups;
                                sAge = mg[0].Value;
                                if (sAge.Length == 3)
                                {
                                    sAge = sAge.Replace("岁", "");
                                    if (GetBaseInfo.IsNum(sAge))
                                    {
                                        System.DateTime Date1 = System.DateTime.Now;
                                        sAge = Convert.ToString(Date1.Year - int.Parse(sAge));
                                    }
                                }
                            }
                            if (sAge.Trim() == "")
                            {
                                // "男|30|已婚|" (gender | age | married) gives the age, which is then
                                // converted to a birth year.
                                reg = new System.Text.RegularExpressions.Regex(@"[男女]{1}\|[0-9]{2}\|[未已婚]\|");
                                ma = reg.Match(getTxt);
                                mg = ma.Groups;
                                sAge = mg[0].Value;
                                if (sAge.Trim() != "")
                                {
                                    sAge = sAge.Replace("男", "").Replace("女", "").Replace("未婚", "").Replace("已婚", "").Replace("|", "");
                                    if (GetBaseInfo.IsNum(sAge))
                                    {
                                        System.DateTime Date1 = System.DateTime.Now;
                                        sAge = Convert.ToString(Date1.Year - int.Parse(sAge));
                                    }
                                }
                            }
                        }
                        sName = sTestName;
                    }
                    // Next fallback: the 2–3 CJK characters right before "简历编号：" (resume number).
                    if(sName.Trim()=="")
                    {
                        reg = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}简历编号：");
                        ma = reg.Match(getTxt);
                        mg = ma.Groups;
                        sName = mg[0].Value;
                        if (sName.Trim() != "")
                            sName = sName.Replace("简历编号：", "");
                    }
                    if (sName.Trim() == "")
                    {
                        // Next, the 3 characters before "简历编号" are taken and "p" is removed.
                        int iSC = getTxt.IndexOf("简历编号");
                        if (iSC >= 3)
                        {
                            sName = getTxt.Substring(iSC-3, 3);
                            sName = sName.Replace("p", "");//"SC0094p简历编号：SC0094"
                        }
                    }
                    // A chain of "name + experience + gender" header forms follows. Each keeps the
                    // first 3 characters, and the forms with digits have digits 1–9 removed. The
                    // last form reads "%name流程状态：" (process status).
                    if (sName.Trim() == "")
                    {
                        reg = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{6,7}工作经验\|[男,女]+\|");
                        ma = reg.Match(getTxt);
                        mg = ma.Groups;
                        sName = mg[0].Value;
                        if (sName.Trim() != "" && sName.Length>5)
                            sName = sName.Substring(0, 3);
                        else
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5,：]{9,10}工作经验\|[男,女]+\|");
                            ma = reg.Match(getTxt);
                            mg = ma.Groups;
                            sName = mg[0].Value;
                            if (sName.Trim() != "" && sName.Length > 5)
                                sName = sName.Substring(0, 3);
                            else
                            {
                                reg = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}[0-9]{1,2}\-[0-9]{1,2}年工作经验\|");
                                ma = reg.Match(getTxt);
                                mg = ma.Groups;
                                sName = mg[0].Value;
                                if (sName.Trim() != "" && sName.Length > 5)
                                    sName = sName.Substring(0, 3).Replace("1", "").Replace("2","").Replace("3","").Replace("4","").Replace("5","").Replace("6","").Replace("7","").Replace("8","").Replace("9","");
                                else
                                {
                                    reg = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\|[男,女]+\|");
                                    ma = reg.Match(getTxt);
                                    mg = ma.Groups;
                                    sName = mg[0].Value;
                                    if (sName.Trim() != "" && sName.Length > 5)
                                        sName = sName.Substring(0, 3).Replace("1","").Replace("2","").Replace("3","").Replace("4","").Replace("5","").Replace("6","").Replace("7","").Replace("8","").Replace("9","");
                                    else
                                    {
                                    reg = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}应届毕业生\|[男,女]+\|");
                                    ma = reg.Match(getTxt);
                                    mg = ma.Groups;
                                    sName = mg[0].Value;
                                    if (sName.Trim() != "" && sName.Length > 5)
                                        sName = sName.Substring(0, 3);
                                    else
                                    {
                                        reg = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年工作经验\|");
                                        ma = reg.Match(getTxt);
                                        mg = ma.Groups;
                                        sName = mg[0].Value;
                                        if (sName.Trim() != "" && sName.Length > 5)
                                            sName = sName.Substring(0, 3);
                                        else
                                        {
                                            reg = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\|");
                                            ma = reg.Match(getTxt);
                                            mg = ma.Groups;
                                            sName = mg[0].Value;
                                            if (sName.Trim() != "" && sName.Length > 5)
                                                sName = sName.Substring(0, 3);
                                            else
                                            {
                                                reg = new System.Text.RegularExpressions.Regex(@"\%[\u4e00-\u9fa5]{2,3}流程状态：");
                                                ma = reg.Match(getTxt);
                                                mg = ma.Groups;
                                                sName = mg[0].Value;
                                                sName = sName.Replace("流程状态：", "").Replace("%","");
                                            }
                                        }
                                    }
                                    }
                                }
                            }
                        }
                    }
                    // A 2-character name before "N-M年工作经验|" (years of experience).
                    if (sName.Trim() == "")
                    {
                        reg = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2}[0-9]{1,2}\-[0-9]{1,2}年工作经验\|");
                        ma = reg.Match(getTxt);
                        mg = ma.Groups;
                        sName = mg[0].Value;
                        if (sName.Trim().Length>4)
                            sName = sName.Substring(0, 2);
                    }
                    // "name男/女目前公司：" (current company) keeps the text before the last gender
                    // character.
                    if (sName.Trim() == "")
                    {
                        reg = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}[男女]{1}目前公司：");
                        ma = reg.Match(getTxt);
                        mg = ma.Groups;
                        sName = mg[0].Value;
                        if (sName.Length>4)
                        {
                            int iLastNan = sName.LastIndexOf("男");
                            if (iLastNan>0)
                                sName = sName.Substring(0,iLastNan);
                            else
                            {
                                iLastNan = sName.LastIndexOf("女");
                                if (iLastNan > 0)
                                    sName = sName.Substring(0, iLastNan);
                            }
                        }                        
                    }
                    // "digit + name + 流程状态：标签：ID:" (status, tags, ID) keeps the name with the
                    // label and all digits removed.
                    if (sName.Trim() == "")
                    {
                        reg = new System.Text.RegularExpressions.Regex(@"[0-9]{1}[\u4e00-\u9fa5]{2,3}流程状态：标签：ID\:");
                        ma = reg.Match(getTxt);
                        mg = ma.Groups;
                        sName = mg[0].Value;
                        if (sName.Trim() != "")
                            sName = sName.Replace("流程状态：标签：ID:", "").Replace("0","").Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                    }
                    // GBase.getName is tried on the HTML and the text.
                    if (sName.Trim() == "")
                    {
                        sName = GBase.getName(sourceHtml, getTxt);
                    }
                    // "名（男，30岁）" sets both the name and sAge from the parentheses, and "出" is
                    // removed from the name.
                    if (sName.Trim() == "")
                    {
                        reg = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}简历编号：");
                        ma = reg.Match(getTxt);
                        mg = ma.Groups;
                        sName = mg[0].Value;
                        if (sName.Trim() != "")
                            sName = sName.Substring(0,sName.IndexOf("简历编号："));
                        else if (sName.Trim() == "")
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}（[男女]{1}，[0-9]{2}岁）");
                            ma = reg.Match(getTxt);
                            mg = ma.Groups;
                            sName = mg[0].Value;
                            if (sName.Trim() != "")
                            {
                                string sTmp = sName;
                                int iBirth = sTmp.IndexOf("（");
                                if (iBirth > 0)
                                {
                                    sName = sTmp.Substring(0, iBirth).Replace("出", "");
                                    sTmp = sTmp.Substring(iBirth + 1, sTmp.Length - iBirth - 1);
                                    sAge = sTmp.Replace("男", "").Replace("女", "").Replace("，", "").Replace("岁", "").Replace("）", "");
                                }                            
                            }
                        }
                    }
                    // "name男/女NN岁(YYYY年M月)" keeps the text before the first gender character.
                    if (sName.Trim() == "")
                    { 
                        reg = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}[男女][0-9]{2}岁\([0-9]{4}年[0-9]{1,2}月\)");
                        ma = reg.Match(getTxt);
                        mg = ma.Groups;
                        sName = mg[0].Value;
                        if (sName.Trim() != "")
                        {
                            int iTest = sName.IndexOf("男");
                            if (iTest > 0)
                                sName = sName.Substring(0, iTest);
                            else
                            {
                                iTest = sName.IndexOf("女");
                                if (iTest > 0)
                                    sName = sName.Substring(0, iTest);
                            }
                        }
                    }
                    if (sName.Trim() == "")
                    {
                        reg = new System.Text.RegularExpressions.Regex(@"我要点评.+\<\/div\>");
                        ma = reg.Match(sourceHtml);
                        mg = ma.Groups;
                        sName = mg[0].Value;
                        if (sName.Trim() != "")
                        {
                            int iTest = sName.IndexOf("</div>");
                            if (iTest > 0)
                                sName = sName.Substring(0, iTest).Replace("我要点评", "");
                        }
                    }
                    if (sName.Trim() == "")
                    {
                        GetNameIndex(getTxt, ref sName, "");
                        // A 3-character name from GetNameIndex is cut to 2 characters unless the
                        // HTML contains it as ">name<" or ">name ". "关注" (follow) and "常维护" are
                        // rejected as names.
                        if (sName.Trim().Length == 3 && sourceHtml.IndexOf(">" + sName.Trim() + "<") < 0 && sourceHtml.IndexOf(">" + sName.Trim() + " ") < 0)
                            sName = sName.Substring(0, 2);
                        if (sName == "关注" || sName == "常维护")
                            sName = "";
                    }
                    if (sName.Trim()!="")
                        sName = FormatName(sName.Trim());
                    // FormatName cleans the name, and GetBaseInfo.Convert(name, false) goes into
                    // PPYDM.
                    if (sName.Trim() != "")
                        PPYDM = GetBaseInfo.Convert(sName, false);
            }
            string sNameCity = "";
            string sPYDM = "";
            if (blAnanlyProject)
            {
                    // City: the value after "居住地" (residence) up to the next label. "地址" is not
                    // used as a boundary because "居住地址" would put it two characters in and leave
                    // an empty value.
                    if (posBase[2] > 0)
                    {
                        int iPos4 = 1000000;
                        foreach (FlagItem item in alPos)
                        {
                            if (item.Index > posBase[2] && item.Index < iPos4 && item.Value != "地址")
                            {
                                iPos4 = item.Index;
                                string sStrTemp = item.Value;
                            }
                        }
                        if (iPos4 - posBase[2] - strBase[2].Length < getTxt.Length && iPos4 - posBase[2] - strBase[2].Length > 0)
                            sPYDM = (getTxt.Substring(posBase[2] + strBase[2].Length, iPos4 - posBase[2] - strBase[2].Length)).Replace("：", "").Replace(":", "");
                    }
                    else if (posBase[17] > 0)
                    {
                        // Otherwise the value after "现住址" (current address).
                        int iPos4 = 1000000;
                        foreach (FlagItem item in alPos)
                        {
                            if (item.Index > posBase[17] && item.Index < iPos4)
                            {
                                iPos4 = item.Index;
                                string sStrTemp = item.Value;
                            }
                        }
                        if (iPos4 - posBase[17] - strBase[17].Length < getTxt.Length && iPos4 - posBase[17] - strBase[17].Length > 0)
                            sPYDM = (getTxt.Substring(posBase[17] + strBase[17].Length, iPos4 - posBase[17] - strBase[17].Length)).Replace("：", "").Replace(":", "");
                    }
                    if (sPYDM.Trim() == "")
                    {
                        string str999 = "现居住于";
                        // "现居住于" (currently living in) contributes the next 2 characters. If fewer
                        // than 2 characters remain, Substring throws, and since no inner try
                        // covers this, the method returns false.
                        int pos888 = GBase.GetMatchIndex(str999, getTxt);
                        if (pos888>0)
                            sPYDM = (getTxt.Substring(pos888 + str999.Length, 2)).Trim();
                    }
                    // Then GetA0112, an address span in the HTML (values over 10 characters are
                    // dropped), and the city of the first work entry's company.
                    if (sPYDM.Trim() == "")
                        sPYDM = GBase.GetA0112(getTxt);
                    if (sPYDM.Trim()=="")
                    {
                        reg = new System.Text.RegularExpressions.Regex(@"<span class=""icon_address_gray "">[\u4e00-\u9fa5]+</span>");
                        ma = reg.Match(sourceHtml);
                        mg = ma.Groups;
                        sPYDM = mg[0].Value;
                        if (sPYDM.Trim() != "")
                        {
                            sPYDM = sPYDM.Replace(@"<span class=""icon_address_gray "">", "").Replace(@"</span>", "");
                            if(sPYDM.Length>10)
                                sPYDM = "";
                        }
                    }
                    if (sPYDM.Trim() == "" && alWork.Count>0)
                    {
                        string sCompTmp = ((TWork)alWork[0]).strCompany;
                        sPYDM = GetCompanyCity(sCompTmp);
                    }
                    // Province names and dashes are removed, and the first 2 characters are kept.
                    // Example: "广东省深圳市" becomes "深圳市", then "深圳".
                    if (sPYDM.Length > 2)
                    {
                        sPYDM = sPYDM.Replace("-", "").Replace("广东省", "").Replace("广东", "").Replace("福建省", "").Replace("福建", "").Replace("江西省", "").Replace("江西", "").Replace("浙江省", "").Replace("浙江", "").Replace("江苏省", "").Replace("江苏", "").Replace("山东省", "").Replace("山东", "").Replace("河南省", "").Replace("河南", "").Replace("河北省", "").Replace("河北", "").Replace("辽宁省", "").Replace("辽宁", "").Replace("海南省", "").Replace("海南", "");
                        if (sPYDM.Length > 2)
                            sPYDM = sPYDM.Substring(0, 2);
                    }
                    // Last, "住址：XX", with the value "公司" (company) rejected, and
                    // GetResumeCityIndex.
                    if (sPYDM.Trim() == "")
                    {
                        reg = new System.Text.RegularExpressions.Regex(@"住址：[\u4e00-\u9fa5]{2}");
                        ma = reg.Match(getTxt);
                        mg = ma.Groups;
                        sPYDM = mg[0].Value;
                        if (sPYDM.Trim() != "")
                            sPYDM = sPYDM.Replace("住址：", "");
                    }
                    if (sPYDM.Trim() == "公司")
                        sPYDM = "";
                    if (sPYDM.Trim()=="")
                    {
                        GetResumeCityIndex(getTxt, ref sPYDM);
                    }
            }
            if (blAnanlyProject)
            {
                    // Age and birth data also run only in the HTML-derived mode. "NN岁男/女" sets
                    // both gender and a birth year computed from the current year.
                    if (sAge == "")
                    {
                        reg = new System.Text.RegularExpressions.Regex(@"[0-9]{2}岁[男女]{1}");
                        ma = reg.Match(getTxt);
                        mg = ma.Groups;
                        sAge = mg[0].Value;
                        if (sAge.Trim() != "")
                        {
                            if (sAge.IndexOf("男") > 0)
                                gender51Job = "男";
                            else
                                gender51Job = "女";
                            sAge = sAge.Substring(0, 2);
                            if (GetBaseInfo.IsNum(sAge))
                            {
                                System.DateTime Date1 = System.DateTime.Now;
                                sAge = Convert.ToString(Date1.Year - int.Parse(sAge));
                            }
                        }
                    }
                    if (sAge == "")
                    {
                        // An HTML age span sets sAge and also marks the page for the HTML mailbox
                        // patterns.
                        reg = new System.Text.RegularExpressions.Regex(@"<span class=""age"">[0-9]{2}</span>");
                        ma = reg.Match(sourceHtml);
                        mg = ma.Groups;
                        sAge = mg[0].Value;
                        if (sAge.Trim() != "")
                        {
                            sAge = sAge.Replace(@"<span class=""age"">", "").Replace("</span>", "");
                            isIndeedFlag = true;
                        }
                    }

                    // A birth-date label, when present, overwrites any age found above. The order
                    // is "出生日期", "出生年月", then the alternate writing "出身年月". When the next label is
                    // more than 12 characters away, only 10 characters are taken.
                    if (posBase[16] > 0)
                    {
                        int iPos4 = 1000000;
                        foreach (FlagItem item in alPos)
                        {
                            if (item.Index > posBase[16] && item.Index < iPos4)
                            {
                                iPos4 = item.Index;
                                string sStrTemp = item.Value;
                            }
                        }
                        if (getTxt.Length > iPos4 - posBase[16] - strBase[16].Length)
                        {
                            if (iPos4 - posBase[16] - strBase[16].Length > 12)
                                sAge = getTxt.Substring(posBase[16] + strBase[16].Length, 10).Replace("：", "").Replace(":", "");
                            else
                                sAge = getTxt.Substring(posBase[16] + strBase[16].Length, iPos4 - posBase[16] - strBase[16].Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (posBase[18] > 0)
                    {
                        int iPos4 = 1000000;
                        foreach (FlagItem item in alPos)
                        {
                            if (item.Index > posBase[18] && item.Index < iPos4)
                            {
                                iPos4 = item.Index;
                                string sStrTemp = item.Value;
                            }
                        }
                        if (getTxt.Length > iPos4 - posBase[18] - strBase[18].Length)
                        {
                            if (iPos4 - posBase[18] - strBase[18].Length > 12)
                                sAge = getTxt.Substring(posBase[18] + strBase[18].Length, 10).Replace("：", "").Replace(":", "");
                            else
                                sAge = getTxt.Substring(posBase[18] + strBase[18].Length, iPos4 - posBase[18] - strBase[18].Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (posBase[19] > 0)
                    {
                        int iPos4 = 1000000;
                        foreach (FlagItem item in alPos)
                        {
                            if (item.Index > posBase[19] && item.Index < iPos4)
                            {
                                iPos4 = item.Index;
                                string sStrTemp = item.Value;
                            }
                        }
                        if (getTxt.Length > iPos4 - posBase[19] - strBase[19].Length)
                        {
                            if (iPos4 - posBase[19] - strBase[19].Length > 12)
                                sAge = getTxt.Substring(posBase[19] + strBase[19].Length, 10).Replace("：", "").Replace(":", "");
                            else
                                sAge = getTxt.Substring(posBase[19] + strBase[19].Length, iPos4 - posBase[19] - strBase[19].Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (posBase[9] > 0)
                    {
                        // "年龄" (age) is read first as "年龄NN", taking the last two digits,
                        // otherwise as the text up to the next label.
                        reg = new System.Text.RegularExpressions.Regex(@"年龄[：:]{0,1}[0-9]{2}");
                        ma = reg.Match(getTxt);
                        mg = ma.Groups;
                        sAge = mg[0].Value;
                        if (sAge.Trim() != "")
                        {
                            sAge = sAge.Substring(sAge.Length - 2, 2);
                        }
                        else
                        {
                            int iPos4 = 1000000;
                            foreach (FlagItem item in alPos)
                            {
                                if (item.Index > posBase[9] && item.Index < iPos4)
                                {
                                    iPos4 = item.Index;
                                    string sStrTemp = item.Value;
                                }
                            }
                            if (getTxt.Length > iPos4 - posBase[9] - strBase[9].Length)
                                sAge = getTxt.Substring(posBase[9] + strBase[9].Length, iPos4 - posBase[9] - strBase[9].Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (sAge.Trim() == "")
                    {
                        reg = new System.Text.RegularExpressions.Regex(@"[男女]{1}\|[0-9]{2}\|[未已婚]{2}\|");
                        ma = reg.Match(getTxt);
                        mg = ma.Groups;
                        sAge = mg[0].Value;
                        if (sAge.Trim() != "")
                        {
                            sAge = sAge.Replace("男", "").Replace("女", "").Replace("未婚", "").Replace("已婚", "").Replace("|", "");
                            if (GetBaseInfo.IsNum(sAge))
                            {
                                System.DateTime Date1 = System.DateTime.Now;
                                sAge = Convert.ToString(Date1.Year - int.Parse(sAge));
                            }
                        }
                    }
                    // Then the "gender|NN|marital|" form, then getBirthForZhiLian.
                    if (sAge.Trim() == "")
                        sAge = GBase.getBirthForZhiLian(getTxt).ToString();
                    // Noise words are removed. A remaining two-digit number is an age and is
                    // turned into a birth year.
                    sAge = sAge.Trim().Replace("工作", "").Replace("最近", "").Replace("公", "");
                    if (sAge.Length == 2 && GetBaseInfo.IsNum(sAge))
                    {
                        System.DateTime Date1 = System.DateTime.Now;
                        sAge = Convert.ToString(Date1.Year - int.Parse(sAge));
                    }
            }
#endregion
            #region 婚姻状况
            // Marital status: "未婚" (single) is checked before "已婚" (married), and a hit at index 0
            // is ignored.
            string sMarried = "";
            if (getTxt.IndexOf("未婚") > 0)
                sMarried = "未婚";
            else if (getTxt.IndexOf("已婚") > 0)
                sMarried = "已婚";
            #endregion
            #region 电子邮件
            string wEmail = "";
            if (blAnanlyProject)
            {
                    // On pages marked earlier, the email comes from the HTML mailbox paragraph or
                    // span.
                    if (isIndeedFlag)
                    {
                        reg = new System.Text.RegularExpressions.Regex(@"<p class=""mailbox"">[0-9a-zA-Z@\._]+<\/p>");
                        ma = reg.Match(sourceHtml);
                        mg = ma.Groups;
                        wEmail = mg[0].Value;
                        if (wEmail.Trim() != "")
                        {
                            wEmail = wEmail.Replace(@"<p class=""mailbox"">","").Replace(@"</p>","");
                        }
                        else
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"class=""mailbox-str"">[0-9a-zA-Z@\._]+<\/span>");
                            ma = reg.Match(sourceHtml);
                            mg = ma.Groups;
                            wEmail = mg[0].Value;
                            if (wEmail.Trim() != "")
                            {
                                wEmail = wEmail.Replace(@"class=""mailbox-str"">", "").Replace(@"</span>", "");
                            }
                        }
                    }
                    if(wEmail.Trim()=="")
                    {
                        // When the text was cut at the exit marker, the whole text is searched.
                        // Otherwise the search starts at the last occurrence of the name (spaces
                        // removed), provided at least 20 characters follow; without a name the
                        // whole text is used.
                        if (Xpos51Job == 1)
                            wEmail = GBase.getEmailForMaiMai(getTxt).ToString();
                        else
                        {
                            if (sName.Trim()!="")
                            {
                                int iPosEmail = getTxt.LastIndexOf(sName.Replace(" ",""));
                                if (iPosEmail>0 && iPosEmail<getTxt.Length-20)
                                    wEmail = GBase.getEmailForMaiMai((getTxt.Substring(iPosEmail, getTxt.Length - iPosEmail))).ToString();
                            }
                            else
                                wEmail = GBase.getEmailForMaiMai(getTxt).ToString();
                        }
                            
                    }
                    if (wEmail != "")
                    {
                        // The address is lowercased, and everything up to and including the first
                        // label word found is cut: "电子邮件", "email", "e-mail", "邮件", or the
                        // "申请交换手机号" (request phone exchange) prompt. The last two apply only when
                        // enough characters remain.
                        wEmail = wEmail.ToLower();
                        if (wEmail.IndexOf("电子邮件") >= 0)
                        {
                            int iTest = wEmail.IndexOf("电子邮件");
                            wEmail = wEmail.Substring(iTest + 4, wEmail.Length - iTest - 4);
                        }
                        else if(wEmail.IndexOf("email") >= 0)
                        {
                            int iTest = wEmail.IndexOf("email");
                            wEmail = wEmail.Substring(iTest + 5, wEmail.Length - iTest - 5);
                        }
                        else if (wEmail.IndexOf("e-mail") >= 0)
                        {
                            int iTest = wEmail.IndexOf("e-mail");
                            wEmail = wEmail.Substring(iTest + 6, wEmail.Length - iTest - 6);
                        }
                        else if (wEmail.IndexOf("邮件") >= 0)
                        {
                            int iTest = wEmail.IndexOf("邮件");
                            if (iTest < wEmail.Length - 5)
                                wEmail = wEmail.Substring(iTest + 2, wEmail.Length - iTest - 2);
                        }
                        else if (wEmail.IndexOf("申请交换手机号") >= 0)
                        {
                            int iTest = wEmail.IndexOf("申请交换手机号");
                            if (wEmail.Length - iTest - 7 > 5)
                                wEmail = wEmail.Substring(iTest + 7, wEmail.Length - iTest - 7);
                        }
                    }
                    // A value over 80 characters is replaced by getEmailFor51job on the whole
                    // text, and cleared if that result is also over 80.
                    if (wEmail.Length > 80)
                    {
                        wEmail = GBase.getEmailFor51job(getTxt);
                        if (wEmail.Length > 80)
                            wEmail = "";
                    }
                    // Addresses that contain either platform fragment are cleared.
                    if (wEmail.IndexOf("maimai@") >= 0 || wEmail.IndexOf("maimai.cn") > 0)
                        wEmail = "";
            }
#endregion
            #region 年薪解析
            string sNianxianJob = "";
            // Working-years text from GetnianxianJob goes to PnianxianJob.
            sNianxianJob = GetnianxianJob(getTxt);
            // Both salary parts start as two single quotes. They become empty only when the
            // annual-salary label is missing, so a label without a readable value leaves the quote
            // pair in place.
            string pPJ11 = "''";
            string pPJ12 = "''";
            // "目前年薪" (current annual salary) is read from the label to the next label.
            if (posBase[3] > 0)
            {
                int iPos2 = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[3] && item.Index < iPos2)
                    {
                        iPos2 = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (getTxt.Length > iPos2 - posBase[3] - strBase[3].Length)
                    pPJ11 = (getTxt.Substring(posBase[3] + strBase[3].Length, iPos2 - posBase[3] - strBase[3].Length)).Replace("：", "").Replace(":", "");
            }
            else
            {
                pPJ11 = "";
                pPJ12 = "";
            }
#endregion
            string PF44 = "";
            string PF5 = "";
            string PF6 = "";
            if (blAnanlyProject)
            {
                try
                {
                    // Phone: an 11-digit number starting with 1 inside the HTML phone span, then
                    // GetphoneZhaoPin1, then Getphone51job on the text after the name label and
                    // finally on the whole text.
                    reg = new System.Text.RegularExpressions.Regex(@"class=""icon_phone_gray text-blue-5175a2"">1[0-9]{10}</span>");
                    ma = reg.Match(sourceHtml);
                    mg = ma.Groups;
                    PF44 = mg[0].Value;
                    if (PF44.Trim() != "")
                    {
                        PF44 = PF44.Replace(@"class=""icon_phone_gray text-blue-5175a2"">", "").Replace(@"</span>", "");
                    }
                    if (PF44.Trim() == "")
                        PF44 = GetphoneZhaoPin1(getTxt);
                    if (PF44.Trim() == "")
                    {
                        if (posBaseNameTmp > 0)
                            PF44 = Getphone51job(getTxt.Substring(posBaseNameTmp, getTxt.Length - posBaseNameTmp));
                        if (PF44.Trim()=="")
                            PF44 = Getphone51job(getTxt);
                    }
                }
                catch { }
            }

            if (blAnanlyProject)
            {
                // Each match removes at most one character outside 0x00–0xFF followed by at most
                // one ASCII letter. Repeated over the whole string, this removes every such
                // character and every letter, so digits and punctuation remain.
                PF44 = System.Text.RegularExpressions.Regex.Replace(PF44, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                wEmail = wEmail.Replace("目前正在找工作","").Replace("申请交换手机号","");
                try
                {
                    // An email that starts with the phone number but not "phone@" has the number
                    // glued on. If longer than 13 characters, the first 11 are dropped, and the
                    // phone is removed again when the local part is still over 15 characters.
                    // "@139.com" addresses are left as they are.
                    if (wEmail.Trim()!="" && PF44.Trim()!="" && wEmail.IndexOf(PF44)==0 && wEmail.IndexOf(PF44+"@")!=0 && wEmail.IndexOf("@139.com")<0)
                    {
                        if (wEmail.Length > 13)
                            wEmail = wEmail.Substring(11, wEmail.Length - 11);
                        int iIndexa = wEmail.IndexOf("@");
                        if (iIndexa > 0 && wEmail.Substring(0, iIndexa).Length>15)
                            wEmail = wEmail.Replace(PF44,"").Replace(".coml",".com");
                    }
                    else if (PF44.Trim() != "" && wEmail.Trim() != "" && wEmail.IndexOf(PF44 + "@") < 0 && wEmail.IndexOf(PF44) > 0)
                    {
                        // A phone number inside the email, not directly before "@", has everything
                        // up to and including it removed.
                        int ib = wEmail.IndexOf(PF44);
                        if (wEmail.Length - ib- PF44.Length>0)
                            wEmail = wEmail.Substring(ib + PF44.Length, wEmail.Length - ib - PF44.Length);
                    }
                    else if (PF44.Trim() != "" && wEmail.Trim() != "" && wEmail.IndexOf(PF44+PF44) > 0)
                    {
                        int ic = wEmail.IndexOf(PF44);
                        if (ic>0 && wEmail.Length-ic-PF44.Length>3)
                            wEmail = wEmail.Substring(ic + PF44.Length, wEmail.Length - ic - PF44.Length);
                    }

                }
                catch
                { }
            }

            // Registered residence: from "户口所在地" up to the next label. Values over 20 characters
            // keep only their first 2.
            string pNameHuKou = "";
            if (posBase[39] > 0)
            {
                int iPos2 = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[39] && item.Index < iPos2 && item.Value != "户口")
                    {
                        iPos2 = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (getTxt.Length > iPos2 - posBase[39] - strBase[39].Length && iPos2 - posBase[39] - strBase[39].Length > 0)
                    pNameHuKou = (getTxt.Substring(posBase[39] + strBase[39].Length, iPos2 - posBase[39] - strBase[39].Length)).Replace("：", "").Replace(":", "");
            }
            if (pNameHuKou.Length > 20)
                pNameHuKou = pNameHuKou.Substring(0, 2);
            // Falls back to the 2 characters after "户口：".
            if (pNameHuKou.Trim()=="")
            {
                string sTest99 = "户口：";
                int posTmp = GBase.GetMatchIndex(sTest99, getTxt);
                if (posTmp > 0)
                    pNameHuKou = getTxt.Substring(posTmp + sTest99.Length, 2).Trim();
            }
#region 学历解析
            // Education level comes from getXueLi. When that gives "未填写" (not filled) or nothing,
            // the "学历" label value is used, but only if the next label lies within 20 characters.
            string pxueli = "";
            pxueli = GBase.getXueLi(getTxt, "教育经历");
            if (pxueli == "未填写" || pxueli == "")
            {
                if (posBase[7] > 0)
                {
                    int iPos2 = 1000000;
                    foreach (FlagItem item in alPos)
                    {
                        if (item.Index > posBase[7] && item.Index < iPos2)
                        {
                            iPos2 = item.Index;
                            string sStrTemp = item.Value;
                        }
                    }
                    if (iPos2 - posBase[7] - strBase[7].Length < getTxt.Length && iPos2 - posBase[7] - strBase[7].Length < 20)
                        pxueli = (getTxt.Substring(posBase[7] + strBase[7].Length, iPos2 - posBase[7] - strBase[7].Length)).Replace("：", "").Replace(":", "");
                }
            }
            if (pxueli.Trim() == "")
                pxueli = GBase.getXueLi(getTxt, "教育经历");

#endregion

            #region 期望从事行业/工作性质/希望工种/期望地点
            string sJobXingzhi = "";
            // "寻求职位" (position sought) is searched here but not added to alPos, so it never ends
            // another field's value.
            if (posBase[34] < 0)
                posBase[34] = GBase.GetMatchIndex("寻求职位", getTxt);
            string sQiwangJob = "";
            string sQiwangAddress = "";
            string sQiwangGZ = "";
            string sQiwangZhineng = "";
            // Preference fields are read from label to next label: industry from "希望行业", location
            // from "目标地点", pay from "期望工资", function from "目标职能".
            if (posBase[31] > 0)
            {
                int iPos3 = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[31] && item.Index < iPos3)
                    {
                        iPos3 = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (getTxt.Length > iPos3 - posBase[31] - strBase[31].Length && iPos3 - posBase[31] - strBase[31].Length > 0)
                    sQiwangJob = (getTxt.Substring(posBase[31] + strBase[31].Length, iPos3 - posBase[31] - strBase[31].Length)).Replace("：", "").Replace(":", "");
            }
            if (posBase[32] > 0)
            {
                int iPos3 = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[32] && item.Index < iPos3)
                    {
                        iPos3 = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (getTxt.Length > iPos3 - posBase[32] - strBase[32].Length && iPos3 - posBase[32] - strBase[32].Length > 0)
                    sQiwangAddress = getTxt.Substring(posBase[32] + strBase[32].Length, iPos3 - posBase[32] - strBase[32].Length).Replace("：", "").Replace(":", "");
            }
            if (posBase[33] > 0)
            {
                int iPos3 = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[33] && item.Index < iPos3)
                    {
                        iPos3 = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (getTxt.Length > iPos3 - posBase[33] - strBase[33].Length && iPos3 - posBase[33] - strBase[33].Length > 0)
                    sQiwangGZ = getTxt.Substring(posBase[33] + strBase[33].Length, iPos3 - posBase[33] - strBase[33].Length).Replace("：", "").Replace(":", "");
            }
            if (posBase[34] > 0)
            {
                int iPos3 = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[34] && item.Index < iPos3)
                    {
                        iPos3 = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (iPos3 - posBase[34] - strBase[34].Length < getTxt.Length)
                {
                    // A function value longer than 100 characters is cut to 99.
                    if (iPos3 - posBase[34] - strBase[34].Length > 100)
                        sQiwangZhineng = getTxt.Substring(posBase[34] + strBase[34].Length, 99).Replace("：", "").Replace(":", "");
                    else
                        sQiwangZhineng = getTxt.Substring(posBase[34] + strBase[34].Length, iPos3 - posBase[34] - strBase[34].Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (posBase[56] > 0)
            {
                // Without a function label, the current post "目前从事岗位" is used.
                int iPos3 = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[56] && item.Index < iPos3)
                    {
                        iPos3 = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (getTxt.Length > iPos3 - posBase[56] - strBase[56].Length && iPos3 - posBase[56] - strBase[56].Length > 0)
                    sQiwangZhineng = getTxt.Substring(posBase[56] + strBase[56].Length, iPos3 - posBase[56] - strBase[56].Length).Replace("：", "").Replace(":", "");
            }
            // Fallbacks used only when the preferred label is missing: "期望行业" for industry,
            // "期望工作地点" or "期望工作地区" for location, "期望薪资" or "期望薪金" for pay, "期望职位" for function.
            if (posBase[31] < 0 && posBase[13] > 0)
            {
                int iPos3 = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[13] && item.Index < iPos3)
                    {
                        iPos3 = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (getTxt.Length > iPos3 - posBase[13] - strBase[13].Length && iPos3 - posBase[13] - strBase[13].Length > 0)
                    sQiwangJob = getTxt.Substring(posBase[13] + strBase[13].Length, iPos3 - posBase[13] - strBase[13].Length).Replace("：", "").Replace(":", "");
            }
            if (posBase[32] < 0)
            {
                if (posBase[12] > 0)
                {
                    int iPos3 = 1000000;
                    foreach (FlagItem item in alPos)
                    {
                        if (item.Index > posBase[12] && item.Index < iPos3)
                        {
                            iPos3 = item.Index;
                            string sStrTemp = item.Value;
                        }
                    }
                    if (getTxt.Length > iPos3 - posBase[12] - strBase[12].Length && iPos3 - posBase[12] - strBase[12].Length > 0)
                        sQiwangAddress = getTxt.Substring(posBase[12] + strBase[12].Length, iPos3 - posBase[12] - strBase[12].Length).Replace("：", "").Replace(":", "");
                }
                else if (posBase[40] > 0)
                {
                    int iPos3 = 1000000;
                    foreach (FlagItem item in alPos)
                    {
                        if (item.Index > posBase[40] && item.Index < iPos3)
                        {
                            iPos3 = item.Index;
                            string sStrTemp = item.Value;
                        }
                    }
                    if (iPos3 - posBase[40] - strBase[40].Length < getTxt.Length)
                        sQiwangAddress = getTxt.Substring(posBase[40] + strBase[40].Length, iPos3 - posBase[40] - strBase[40].Length).Replace("：", "").Replace(":", "");
                }
            }
            if (posBase[33] < 0)
            {
                if (posBase[11] > 0)
                {
                    int iPos3 = 1000000;
                    foreach (FlagItem item in alPos)
                    {
                        if (item.Index > posBase[11] && item.Index < iPos3)
                        {
                            iPos3 = item.Index;
                            string sStrTemp = item.Value;
                        }
                    }
                    if (getTxt.Length > iPos3 - posBase[11] - strBase[11].Length && iPos3 - posBase[11] - strBase[11].Length > 0)
                        sQiwangGZ = getTxt.Substring(posBase[11] + strBase[11].Length, iPos3 - posBase[11] - strBase[11].Length).Replace("：", "").Replace(":", "");
                }
                else if (posBase[35] > 0)
                {
                    int iPos3 = 1000000;
                    foreach (FlagItem item in alPos)
                    {
                        if (item.Index > posBase[35] && item.Index < iPos3)
                        {
                            iPos3 = item.Index;
                            string sStrTemp = item.Value;
                        }
                    }
                    if (getTxt.Length > iPos3 - posBase[35] - strBase[35].Length)
                        sQiwangGZ = getTxt.Substring(posBase[35] + strBase[35].Length, iPos3 - posBase[35] - strBase[35].Length).Replace("：", "").Replace(":", "");
                }
            }
            if (posBase[34] < 0 && posBase[10] > 0)
            {
                int iPos3 = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[10] && item.Index < iPos3)
                    {
                        iPos3 = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (getTxt.Length > iPos3 - posBase[10] - strBase[10].Length && iPos3 - posBase[10] - strBase[10].Length > 0)
                    sQiwangZhineng = getTxt.Substring(posBase[10] + strBase[10].Length, iPos3 - posBase[10] - strBase[10].Length).Replace("：", "").Replace(":", "");
            }
            #endregion
            string sEduTxt = "";
            string sWorkTxt = "";
            // Education summary text goes to PF1: "教育背景", else "教育经历", else "教育培训", each up to its
            // next label.
            if (posBase[25] > 0)
            {
                int iPosNext = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[25] && item.Index < iPosNext)
                    {
                        iPosNext = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (iPosNext - posBase[25] - strBase[25].Length < getTxt.Length)
                    sEduTxt = getTxt.Substring(posBase[25] + strBase[25].Length, iPosNext - posBase[25] - strBase[25].Length).Replace("：", "").Replace(":", "");
            }
            else if (posBase[24] > 0)
            {
                int iPosNext = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[24] && item.Index < iPosNext)
                    {
                        iPosNext = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (iPosNext - posBase[24] - strBase[24].Length < getTxt.Length)
                    sEduTxt = getTxt.Substring(posBase[24] + strBase[24].Length, iPosNext - posBase[24] - strBase[24].Length).Replace("：", "").Replace(":", "");
            }
            else if (posBase[45] > 0)
            {
                int iPosNext = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[45] && item.Index < iPosNext)
                    {
                        iPosNext = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (iPosNext - posBase[45] - strBase[45].Length < getTxt.Length && iPosNext - posBase[45] - strBase[45].Length > 0)
                    sEduTxt = getTxt.Substring(posBase[45] + strBase[45].Length, iPosNext - posBase[45] - strBase[45].Length).Replace("：", "").Replace(":", "");
            }
            // Work summary text goes to PF2: from pos38, else "工作经验", else "工作简历".
            if (pos38 > 0)
            {
                int iPosNext = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > pos38 && item.Index < iPosNext)
                    {
                        iPosNext = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (iPosNext - pos38 - strBase[38].Length < getTxt.Length)
                    sWorkTxt = getTxt.Substring(pos38 + strBase[38].Length, iPosNext - pos38 - strBase[38].Length).Replace("：", "").Replace(":", "");
            }
            else if (posBase[20] > 0)
            {
                int iPosNext = 1000000;
                foreach (FlagItem item in alPos)
                {
                    // "所属行业" (industry) is not used as the end of the work summary, so the summary
                    // continues past it.
                    if (item.Index > posBase[20] && item.Index < iPosNext && item.Value != "所属行业")
                    {
                        iPosNext = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (iPosNext - posBase[20] - strBase[20].Length < getTxt.Length)
                    sWorkTxt = getTxt.Substring(posBase[20] + strBase[20].Length, iPosNext - posBase[20] - strBase[20].Length).Replace("：", "").Replace(":", "");
            }
            else if (posBase[54] > 0)
            {
                int iPosNext = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[54] && item.Index < iPosNext)
                    {
                        iPosNext = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (iPosNext - posBase[54] - strBase[54].Length < getTxt.Length)
                    sWorkTxt = getTxt.Substring(posBase[54] + strBase[54].Length, iPosNext - posBase[54] - strBase[54].Length).Replace("：", "").Replace(":", "");
            }

            string sA0206Tmp = "";
            // Current position (PA0206) comes from the two HTML helpers first. When both give
            // nothing, the value after "目前岗位：", "所任职位：" or "职位：" is used. Checking iPosNext
            // against the sentinel ensures a later label exists.
            Get51jobA0206(sourceHtml, ref sA0206Tmp, ref PA0206);
            if (PA0206.Trim() == "")
                GetZhaopinA0206(sourceHtml, ref sA0206Tmp, ref PA0206, "");
            if (PA0206 == "" && posBase[69] > 0)
            {
                int iPosNext = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[69] && item.Index < iPosNext)
                    {
                        iPosNext = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (iPosNext != 1000000 && iPosNext - posBase[69] - strBase[69].Length > 0)
                    PA0206 = getTxt.Substring(posBase[69] + strBase[69].Length, iPosNext - posBase[69] - strBase[69].Length).Replace("：", "").Replace(":", "").Replace("最高", "");
            }
            else if (PA0206 == "" && posBase[60] > 0)
            {
                int iPosNext = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[60] && item.Index < iPosNext)
                    {
                        iPosNext = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (iPosNext != 1000000 && iPosNext - posBase[60] - strBase[60].Length > 0)
                    PA0206 = getTxt.Substring(posBase[60] + strBase[60].Length, iPosNext - posBase[60] - strBase[60].Length).Replace("：", "").Replace(":", "").Replace("最高", "");
            }
            else if (PA0206 == "" && posBase[68] > 0)
            {
                int iPosNext = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[68] && item.Index < iPosNext)
                    {
                        iPosNext = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (iPosNext != 1000000 && iPosNext - posBase[68] - strBase[68].Length > 0)
                {
                    // The "职位：" value is also cut at "最近工作" (most recent job), and "最高" (highest)
                    // is removed.
                    PA0206 = getTxt.Substring(posBase[68] + strBase[68].Length, iPosNext - posBase[68] - strBase[68].Length).Replace("：", "").Replace(":", "").Replace("最高", "").Trim();
                    if (PA0206.IndexOf("最近工作") > 0)
                        PA0206 = PA0206.Substring(0, PA0206.IndexOf("最近工作"));
                }
                PA0206 = PA0206.Replace("最高", "");
            }
            // Capped at 149 characters.
            if (PA0206.Length > 150)
                PA0206 = PA0206.Substring(0, 149);
            // GetWorkBeginEndDateFor51Job fills the overall work start and end. For fromFlag 4 and
            // 2 they are read again at the end.
            GetWorkBeginEndDateFor51Job(getTxt, ref WorkBegin1, ref WorkEnd1);
            // Without any work summary, "简历" (resume) is used as the label. It is also added to
            // alPos as a boundary for this read.
            if (sWorkTxt.Trim() == "")
            {
                string sWork1 = "简历";
                int iPos9 = GBase.GetMatchIndex(sWork1, getTxt);
                alPos.Add(new FlagItem(iPos9, sWork1));
                if (iPos9 > 0)
                {
                    int iPosResume = 1000000;
                    foreach (FlagItem item in alPos)
                    {
                        if (item.Index > iPos9 && item.Index < iPosResume)
                        {
                            iPosResume = item.Index;
                            string sStrTemp = item.Value;
                        }
                    }
                    if (iPosResume - iPos9 - sWork1.Length < getTxt.Length)
                        sWorkTxt = getTxt.Substring(iPos9 + sWork1.Length, iPosResume - iPos9 - sWork1.Length).Replace("：", "").Replace(":", "");
                }
            }
            // sJobXingzhi is derived from the work summary by GetBeginWorkYearForBZ.
            if (sWorkTxt.Trim() != "")
                sJobXingzhi = GBase.GetBeginWorkYearForBZ(sWorkTxt);
            // Single quotes in the education and work text are doubled before storage.
            PF1 = sEduTxt.Replace("'", "''");
            PF2 = sWorkTxt.Replace("'", "''");
            PF3 = GBase.GetF2(getTxt);
            Pusernamejob = sName;
            PjobuseSex = gender51Job;
            // An age or birth value longer than 15 characters keeps its first 12.
            if (sAge.Length > 15)
                sAge = sAge.Substring(0, 12);
            PbirthDay = sAge;
            // The city falls back to GetA0112ChinaHr, then GetA0112.
            if (sPYDM.Trim() == "")
                sPYDM = GBase.GetA0112ChinaHr(getTxt);
            if (sPYDM.Trim() == "")
                sPYDM = GBase.GetA0112(getTxt);
            PjuzhuAdd = sPYDM;
            // Current company (PF4): "所在公司：", then "公司名称：", then "公司：". "公司：" is not used as a
            // boundary because it also sits inside "所在公司：", two characters after that label
            // starts.
            if (posBase[72] > 0)
            {
                int iPosNext = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[72] && item.Index < iPosNext && item.Value != "公司：")
                    {
                        iPosNext = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (iPosNext != 1000000 && iPosNext - posBase[72] - strBase[72].Length > 0)
                    PF4 = getTxt.Substring(posBase[72] + strBase[72].Length, iPosNext - posBase[72] - strBase[72].Length).Replace("：", "").Replace(":", "");
            }
            else if (posBase[59] > 0)
            {
                int iPosNext = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[59] && item.Index < iPosNext)
                    {
                        iPosNext = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (iPosNext != 1000000 && iPosNext - posBase[59] - strBase[59].Length > 0)
                    PF4 = getTxt.Substring(posBase[59] + strBase[59].Length, iPosNext - posBase[59] - strBase[59].Length).Replace("：", "").Replace(":", "");
            }
            else if (posBase[71] > 0)
            {
                int iPosNext = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[71] && item.Index < iPosNext)
                    {
                        iPosNext = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (iPosNext != 1000000 && iPosNext - posBase[71] - strBase[71].Length > 0)
                    PF4 = getTxt.Substring(posBase[71] + strBase[71].Length, iPosNext - posBase[71] - strBase[71].Length).Replace("：", "").Replace(":", "");
            }
            // Without a labelled company, GetF4ForChinaHR runs on the work section copy, then
            // GetF4 on the whole text. Then the text after an open-ended date "…至今" is used, and
            // finally GetF4ForChinaHR on the whole text.
            if (PF4 == "")
            {
                GetBaseInfo GBaseF4 = new GetBaseInfo();
                if (sResult1 != "")
                    PF4 = GBaseF4.GetF4ForChinaHR(sResult1);
                if (PF4 == "")
                {
                    PF4 = GBaseF4.GetF4(getTxt);
                    if (PF4.Trim() == "")
                    {
                        reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月\-\-至今[a-zA-Z\u4e00-\u9fa5]+");
                        ma = reg.Match(getTxt);
                        mg = ma.Groups;
                        if (mg[0].Value == "")
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\.[0-9]{1,2}\-至今[a-zA-Z\u4e00-\u9fa5]+");
                            ma = reg.Match(getTxt);
                            mg = ma.Groups;
                        }
                        if (mg[0].Value == "")
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\/[0-9]{1,2}\-\-至今[a-zA-Z\u4e00-\u9fa5]+");
                            ma = reg.Match(getTxt);
                            mg = ma.Groups;
                        }
                        if (mg[0].Value == "")
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\/[0-9]{1,2}\-至今[a-zA-Z\u4e00-\u9fa5]+");
                            ma = reg.Match(getTxt);
                            mg = ma.Groups;
                        }
                        if (mg[0].Value == "")
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\.[0-9]{1,2}–至今[a-zA-Z\u4e00-\u9fa5]+");
                            ma = reg.Match(getTxt);
                            mg = ma.Groups;
                        }
                        if (mg[0].Value == "")
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月\-至今[a-zA-Z\u4e00-\u9fa5]+");
                            ma = reg.Match(getTxt);
                            mg = ma.Groups;
                        }
                        if (mg[0].Value == "")
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\u4e00-\u9fa5]+");
                            ma = reg.Match(getTxt);
                            mg = ma.Groups;
                        }
                        if (mg[0].Value == "")
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}\.[0-9]{1,2}—至今[a-zA-Z\u4e00-\u9fa5]+");
                            ma = reg.Match(getTxt);
                            mg = ma.Groups;
                        }
                        if (mg[0].Value == "")
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月–至今[a-zA-Z\u4e00-\u9fa5]+");
                            ma = reg.Match(getTxt);
                            mg = ma.Groups;
                        }
                        if (mg[0].Value == "")
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月—至今[a-zA-Z\u4e00-\u9fa5]+");
                            ma = reg.Match(getTxt);
                            mg = ma.Groups;
                        }
                        if (mg[0].Value == "")
                        {
                            reg = new System.Text.RegularExpressions.Regex(@"[0-9]{4}年[0-9]{1,2}月——至今[a-zA-Z\u4e00-\u9fa5]+");
                            ma = reg.Match(getTxt);
                            mg = ma.Groups;
                        }
                        if (mg[0].Value != "")
                        {
                            string sF4Tmp = mg[0].Value;
                            int iF4Index = sF4Tmp.IndexOf("至今");
                            if (iF4Index > 0)
                                PF4 = sF4Tmp.Substring(iF4Index, sF4Tmp.Length - iF4Index).Replace("至今", "");
                        }
                        if (PF4.Trim() == "")
                            PF4 = GBaseF4.GetF4ForChinaHR(getTxt);
                    }
                }
            }
            // When no city was found, "所在地：" supplies one, cut to 4 characters if longer than 5.
            if (PjuzhuAdd.Trim() == "" && posBase[65] > 0)
            {
                int iPosNext = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[65] && item.Index < iPosNext)
                    {
                        iPosNext = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (iPosNext - posBase[65] - strBase[65].Length < getTxt.Length)
                    PjuzhuAdd = getTxt.Substring(posBase[65] + strBase[65].Length, iPosNext - posBase[65] - strBase[65].Length).Replace("：", "").Replace(":", "");
                if (PjuzhuAdd.Length > 5)
                    PjuzhuAdd = PjuzhuAdd.Substring(0, 4);
            }
            // Current salary: the label value capped at 19 characters, else GetNianXinW, else
            // "目前薪金：", else the first 2 characters of "目前薪资：". An unset "''" value passes the
            // empty checks unchanged.
            if (pPJ11.Length > 20)
                pPJ11 = pPJ11.Substring(0, 19);
            if (pPJ11 == "")
                pPJ11 = GBase.GetNianXinW(getTxt);
            PnianxinJob = pPJ11;
            if (PnianxinJob.Trim() == "" && posBase[61] > 0)
            {
                int iPosA0701 = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[61] && item.Index < iPosA0701)
                    {
                        iPosA0701 = item.Index;
                        string sStrTemp9 = item.Value;
                    }
                }
                if (iPosA0701 - posBase[61] - strBase[61].Length < getTxt.Length)
                    PnianxinJob = getTxt.Substring(posBase[61] + strBase[61].Length, iPosA0701 - posBase[61] - strBase[61].Length).Replace("：", "").Replace(":", "");
            }
            else if (PnianxinJob.Trim() == "" && posBase[70] > 0)
            {
                int iPosA0701 = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[70] && item.Index < iPosA0701)
                    {
                        iPosA0701 = item.Index;
                        string sStrTemp9 = item.Value;
                    }
                }
                if (iPosA0701 - posBase[70] - strBase[70].Length < getTxt.Length)
                {
                    PnianxinJob = getTxt.Substring(posBase[70] + strBase[70].Length, iPosA0701 - posBase[70] - strBase[70].Length).Replace("：", "").Replace(":", "");
                    if (PnianxinJob.Length > 2)
                        PnianxinJob = PnianxinJob.Substring(0, 2);
                }
            }
            // Copies results into the class members read by the caller.
            PbizhongJob = pPJ12;
            Pemail = wEmail;
            Phomephone51job = PF5;
            Pworkphone51job = PF6;
            if (PF44.Length > 20)
                PF44 = PF44.Substring(0, 19);
            // The phone is cleared when the page says it is "仅好友可见" (visible to friends only) or
            // shows the phone-exchange prompt, so only a phone visible on the page is kept.
            if (getTxt.IndexOf("仅好友可见") > 0 || getTxt.IndexOf("申请交换手机号") > 0)
                PF44 = "";
            Pphone51job = PF44.Replace("'", "''");
            PnianxianJob = sNianxianJob;
            PhukouAdd = pNameHuKou;
            PnamePYDM = sNameCity;
            Pxueli = pxueli;
            PjobXingzhi = sJobXingzhi;
            // Preferred location is capped at 99 characters. It falls back to the "期望地点：" value
            // when empty.
            if (sQiwangAddress.Length > 100)
                sQiwangAddress = sQiwangAddress.Substring(0, 99);
            PqiwangWorkAddress = sQiwangAddress;
            if (PqiwangWorkAddress.Trim() == "" && posBase[63] > 0)
            {
                int iPosNext = 1000000;
                foreach (FlagItem item in alPos)
                {
                    if (item.Index > posBase[63] && item.Index < iPosNext)
                    {
                        iPosNext = item.Index;
                        string sStrTemp = item.Value;
                    }
                }
                if (iPosNext - posBase[63] - strBase[63].Length < getTxt.Length)
                    PqiwangWorkAddress = getTxt.Substring(posBase[63] + strBase[63].Length, iPosNext - posBase[63] - strBase[63].Length).Replace("：", "").Replace(":", "");
            }
            PqiwangWorkJob = sQiwangJob;
            PqiwangZhineng = sQiwangZhineng;
            // Preferred pay is capped at 19 characters.
            if (sQiwangGZ.Length > 20)
                sQiwangGZ = sQiwangGZ.Substring(0, 19);
            PqiwangGZ = sQiwangGZ;
            PA0105 = sMarried;
            // fromFlag 4 reads the overall work start and end from "工作经历YYYY...-..." and otherwise
            // from a range after it that starts with a month, as in "工作经历08/2003-09/2005".
            if (fromFlag == 4)
            {
                reg = new System.Text.RegularExpressions.Regex(@"工作经历[：]{0,1}[0-9]{4}[\.0-9\/\-至今]{2,30}");
                ma = reg.Match(getTxt);
                mg = ma.Groups;
                string sWorkDate = mg[0].Value;
                if (sWorkDate.Trim() != "")
                {
                    sWorkDate = sWorkDate.Replace("工作经历", "").Replace("：", "");
                    // The split is at the first "-". Example: "2003.08-2005.09" gives begin
                    // "2003.08" and end "2005.09". A start that itself contains a dash would be
                    // split there.
                    int iWorkDate = sWorkDate.IndexOf("-");
                    if (iWorkDate > 0)
                    {
                        WorkBegin1 = sWorkDate.Substring(0, iWorkDate);
                        WorkEnd1 = sWorkDate.Substring(iWorkDate + 1, sWorkDate.Length - iWorkDate - 1);
                    }
                }
                else
                {
                    reg = new System.Text.RegularExpressions.Regex(@"工作经历[：]{0,1}[\.0-9\/\-至今]{2,30}");
                    ma = reg.Match(getTxt);
                    mg = ma.Groups;
                    sWorkDate = mg[0].Value;
                    if (sWorkDate.Trim() != "")
                    {
                        sWorkDate = sWorkDate.Replace("工作经历", "").Replace("：", "");
                        int iWorkDate = sWorkDate.IndexOf("-");
                        if (iWorkDate > 0)
                        {
                            WorkBegin1 = sWorkDate.Substring(0, iWorkDate);
                            WorkEnd1 = sWorkDate.Substring(iWorkDate + 1, sWorkDate.Length - iWorkDate - 1);
                        }
                    }
                }
            }
            else if (fromFlag == 2)
            {
                // fromFlag 2 reads "工作经验<dates>：" and splits at "--". Example: "工作经验2003/08--至今："
                // gives "2003/08" and "至今：", with the trailing colon kept.
                int iWorkIndex = 0;
                int iProjectIndex = 0;
                int iEduIndex = 0;
                reg = new System.Text.RegularExpressions.Regex(@"工作经验[0-9\/\-至今]{2,30}：");
                ma = reg.Match(getTxt);
                mg = ma.Groups;
                // A failed Match has Index 0, so 0 here means no heading was found. The slice
                // below requires an index greater than 0.
                iWorkIndex = mg[0].Index;
                string sWorkDate = mg[0].Value;
                if (sWorkDate.Trim() != "")
                {
                    sWorkDate = sWorkDate.Replace("工作经验", "");
                    int iWorkDate = sWorkDate.IndexOf("--");
                    if (iWorkDate > 0)
                    {
                        WorkBegin1 = sWorkDate.Substring(0, iWorkDate);
                        WorkEnd1 = sWorkDate.Substring(iWorkDate + 2, sWorkDate.Length - iWorkDate - 2);
                    }
                }
                reg = new System.Text.RegularExpressions.Regex(@"项目经验[0-9\/\-至今]{2,30}：");
                ma = reg.Match(getTxt);
                mg = ma.Groups;
                iProjectIndex = mg[0].Index;
                reg = new System.Text.RegularExpressions.Regex(@"教育经历[0-9\/]{5}");
                ma = reg.Match(getTxt);
                mg = ma.Groups;
                iEduIndex = mg[0].Index;
                // Education text is rebuilt from the work heading up to the project heading, or
                // else up to the education heading. PF1 was already set from sEduTxt above.
                if (iWorkIndex > 0)
                {
                    sEduTxt = "";
                    if (iProjectIndex > 0)
                        sEduTxt = getTxt.Substring(iWorkIndex, iProjectIndex - iWorkIndex);
                    else if (iEduIndex > 0)
                        sEduTxt = getTxt.Substring(iWorkIndex, iEduIndex - iWorkIndex);
                }
            }
            // Set only after every stage has run without an uncaught exception.
            blResult = true;
            }
            catch (Exception)
            {
                // Any exception outside the inner try blocks lands here. Members assigned before
                // the failure keep their new values.
                blResult = false;
            }
            return blResult;

        }
    }
}
