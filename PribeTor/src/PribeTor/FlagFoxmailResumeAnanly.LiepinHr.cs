/*
 * Fills this object's resume fields from one candidate profile that arrives twice: as raw HTML in
 * sourceHtml and as flattened text in getTxt. The positions of known labels in getTxt are
 * collected first, and most single values are then cut from just after their label up to the
 * nearest label found later. Work history is built into alWork by a pass that splits on a
 * separator phrase; when that pass yields nothing, a second pass splits on dates or on company
 * names taken from the HTML. Education, project, self-evaluation, name, contact and salary values
 * follow, and some steps read fields that earlier steps set, such as PannualSalary.
 */
using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Text;
using System.Collections;
using System.Web;
using System.Data.OleDb;
using HtmlAgilityPack;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        #region "Special Resume from Foxmail2013"

        /// <summary>
        /// 获得猎聘人力简历招聘信息类型
        /// </summary>
        public bool FlagFoxmailInfoForLiePinByHr(string sourceHtml,string getTxt, string getUser, int fromFlag, string filename, bool blAnanlyProject)
        {
            // Everything runs inside one try that turns any exception escaping the inner handlers
            // into a false result. Fields assigned before such an exception keep their new values.
            // The inner try blocks swallow their own errors, so a section that fails leaves its
            // fields as they were while parsing continues with the next section. filename is only
            // tested for ".doc" or "doc", fromFlag only for the value 4, and blAnanlyProject gates
            // the project, self-evaluation, phone, email, HTML-salary and heavier detail-cleanup
            // steps.
            try
            {
                // Every GetMatchIndex result below is used as a position in its second argument,
                // with a negative value meaning the label or pattern was not found.
                GetBaseInfo gb = new GetBaseInfo();
                ClearHtml ch = new ClearHtml();
                // al holds one FlagItem per label searched, pairing the label's position in getTxt
                // with the label text. A field's value ends at the smallest position in al that is
                // greater than the field's own start. Labels that were not found carry a negative
                // index, and labels that occur before the field have smaller positions, so neither
                // can be chosen as an end.
                ArrayList al = new ArrayList();
                //init
                string FlagName = "姓名：";
                // Labels of the full layout, most ending in the full-width colon that follows them
                // in the text. Each slice below skips exactly Label.Length characters after the
                // label's position, so changing a label changes both what is found and where its
                // value starts.
                string FlagXingbie = "性别：";
                string FlagPhone = "手机号码：";
                string FlagAge = "年龄：";
                string FlagEmail = "电子邮件：";
                string FlagSchool = "教育程度：";
                string FlagMarriage = "婚姻状况：";
                string FlagJuzhu = "所在地：";
                string Flagworkyear = "工作年限：";
                string FlagJobState = "目前状态：";
                string FlagCompanyType = "目前行业：";
                string FlagCompanyName = "公司名称：";
                string FlagCompanyTitle = "所任职位：";
                string FlagCompanySalary = "目前薪金：";
                string FlagWantIndusty = "期望行业：";
                string FlagWantJob = "期望职位：";
                string FlagWantCity = "期望地点：";
                string FlagWantSalary = "期望月薪：";
                string FlagJiben = "个人信息：";
                string FlagOldJobDetail = "目前职业概况：";
                string FlagNewJobIdea = "职业发展意向：";
                string FlagWork = "工作经历：";
                // These three section headers carry no colon. A slice that starts right after them
                // can begin with a colon or a repeated header, which is why the education slice
                // removes both forms with Replace.
                string FlagEduExper = "教育经历";
                string FlagPExperience = "项目经历";
                string FlagSelfInfo = "自我评价";
                string FlagField = "附加信息：";
                string FlagCGX = "公司性质：";
                string FlagCGM = "公司规模：";
                string FlagTel = "联系电话："; 
                //精简版求职信息
                string FlagOldJobDetailA = "分组目前职业概况";
                // Labels of the compact layout. Only 目前薪资 (current pay) and 学历 (degree) are read
                // as values further down. The others, including page button text such as exporting
                // to Word or reporting the resume, go into al purely so that they end whatever
                // field precedes them.
                string FlagSalaryB = "目前薪资：";
                string FlagCollageC = "学历：";
                string FlagNewJobIdeaD = "职业发展意向";
                string FlagSkillE = "语言能力";
                string FlagInfoF = "附加消息";
                string FlagveryG = "推荐职位转发简历加入职位";
                string FlagOutWordH = "导出Word";
                string FlagJuBaoI = "添加备注举报简历";
                string FlagPingGuJ = "人才测评报告";
                string FlagStateK = "是否统招：";

                //当前简历的获得的
                int isex = gb.GetMatchIndex(FlagName, getTxt);
                // An absent label still goes into al with its negative index, which the
                // nearest-later-label searches skip on their own. The local index variables are
                // kept because each one is also the start of its own field later.
                al.Add(new FlagItem(isex, FlagName));
                int isex1 = gb.GetMatchIndex(FlagXingbie, getTxt);
                al.Add(new FlagItem(isex1, FlagXingbie));

                int iphone = gb.GetMatchIndex(FlagPhone, getTxt);
                al.Add(new FlagItem(iphone, FlagPhone));

                int iyear = gb.GetMatchIndex(FlagAge, getTxt);
                al.Add(new FlagItem(iyear, FlagAge));

                int iEmail = gb.GetMatchIndex(FlagEmail, getTxt);
                al.Add(new FlagItem(iEmail, FlagEmail));

                int ixueli = gb.GetMatchIndex(FlagSchool, getTxt);
                al.Add(new FlagItem(ixueli, FlagSchool));

                int imarriage = gb.GetMatchIndex(FlagMarriage, getTxt);
                al.Add(new FlagItem(imarriage, FlagMarriage));

                int ijuzhu = gb.GetMatchIndex(FlagJuzhu, getTxt);
                al.Add(new FlagItem(ijuzhu, FlagJuzhu));

                int iworkyear = gb.GetMatchIndex(Flagworkyear, getTxt);
                al.Add(new FlagItem(iworkyear, Flagworkyear));

                int ijob = gb.GetMatchIndex(FlagJobState, getTxt);
                al.Add(new FlagItem(ijob, FlagJobState));

                int iindudty = gb.GetMatchIndex(FlagCompanyType, getTxt);
                al.Add(new FlagItem(iindudty, FlagCompanyType));

                int icompanyname = gb.GetMatchIndex(FlagCompanyName, getTxt);
                al.Add(new FlagItem(icompanyname, FlagCompanyName));

                int iposition = gb.GetMatchIndex(FlagCompanyTitle, getTxt);
                al.Add(new FlagItem(iposition, FlagCompanyTitle));

                int isalry = gb.GetMatchIndex(FlagCompanySalary, getTxt);
                al.Add(new FlagItem(isalry, FlagCompanySalary));

                int iwantIndust = gb.GetMatchIndex(FlagWantIndusty, getTxt);
                al.Add(new FlagItem(iwantIndust, FlagWantIndusty));

                int iwantposition = gb.GetMatchIndex(FlagWantJob, getTxt);
                al.Add(new FlagItem(iwantposition, FlagWantJob));

                int iwantcity = gb.GetMatchIndex(FlagWantCity, getTxt);
                al.Add(new FlagItem(iwantcity, FlagWantCity));

                int iwantsalry = gb.GetMatchIndex(FlagWantSalary, getTxt);
                al.Add(new FlagItem(iwantsalry, FlagWantSalary));

                int ijiben = gb.GetMatchIndex(FlagJiben, getTxt);
                al.Add(new FlagItem(ijiben, FlagJiben));

                int ioldJobDetail = gb.GetMatchIndex(FlagOldJobDetail, getTxt);
                al.Add(new FlagItem(ioldJobDetail, FlagOldJobDetail));

                // LastIndexOf is used here rather than GetMatchIndex, so when the career-intention
                // heading occurs more than once, it is the last occurrence that can end a
                // preceding field.
                int inewJobDetail = getTxt.LastIndexOf(FlagNewJobIdea); ;
                al.Add(new FlagItem(inewJobDetail, FlagNewJobIdea));

                int iWorkExperience = gb.GetMatchIndex(FlagWork, getTxt);
                // The colon form of the work heading is absent, so the bare word is tried.
                // FlagWork is reassigned so that the pair stored in al carries the text that was
                // actually searched.
                if (iWorkExperience < 0)
                {
                    FlagWork = "工作经历";
                    iWorkExperience = gb.GetMatchIndex(FlagWork, getTxt);
                }
                al.Add(new FlagItem(iWorkExperience, FlagWork));

                // This position later starts the education slice, and FlagEduExper's
                // four-character length is the offset skipped after it.
                int iEducationalExperience = gb.GetMatchIndex(FlagEduExper, getTxt);
                al.Add(new FlagItem(iEducationalExperience, FlagEduExper));

                // This position later starts the project slice; the same value is also an end
                // marker for every field that precedes it.
                int iProjectExperience = gb.GetMatchIndex(FlagPExperience, getTxt);
                al.Add(new FlagItem(iProjectExperience, FlagPExperience));

                // This position later starts the self-evaluation slice, which is the only slice
                // here that may run to the end of getTxt when no label follows it.
                int iSelfInfo = gb.GetMatchIndex(FlagSelfInfo, getTxt);
                al.Add(new FlagItem(iSelfInfo, FlagSelfInfo));

                int ifield = gb.GetMatchIndex(FlagField, getTxt);
                al.Add(new FlagItem(ifield, FlagField));

                int ICGX = gb.GetMatchIndex(FlagCGX, getTxt);
                al.Add(new FlagItem(ICGX, FlagCGX));

                int ICGM = gb.GetMatchIndex(FlagCGM, getTxt);
                al.Add(new FlagItem(ICGM, FlagCGM));

                int IPhoneNum = gb.GetMatchIndex(FlagTel, getTxt);
                al.Add(new FlagItem(IPhoneNum, FlagTel));

                //精简
                int jing_A = gb.GetMatchIndex(FlagOldJobDetailA, getTxt);
                al.Add(new FlagItem(jing_A, FlagOldJobDetailA));

                // jing_B later starts the current-salary slice, and jing_C below starts the degree
                // slice. The other compact positions are only end markers.
                int jing_B = gb.GetMatchIndex(FlagSalaryB, getTxt);
                al.Add(new FlagItem(jing_B, FlagSalaryB));

                int jing_C = gb.GetMatchIndex(FlagCollageC, getTxt);
                al.Add(new FlagItem(jing_C, FlagCollageC));

                int jing_d = gb.GetMatchIndex(FlagNewJobIdeaD, getTxt);
                al.Add(new FlagItem(jing_d, FlagNewJobIdeaD));

                int jing_e = gb.GetMatchIndex(FlagSkillE, getTxt);
                // The skills heading is also written as 语言/技能, and that form is tried only when
                // 语言能力 is missing.
                if (jing_e < 0)
                {
                    FlagSkillE = "语言/技能";
                    jing_e = gb.GetMatchIndex(FlagSkillE, getTxt);
                }
                al.Add(new FlagItem(jing_e, FlagSkillE));

                int jing_f = gb.GetMatchIndex(FlagInfoF, getTxt);
                al.Add(new FlagItem(jing_f, FlagInfoF));

                int jing_g = gb.GetMatchIndex(FlagveryG, getTxt);
                al.Add(new FlagItem(jing_g, FlagveryG));

                int jing_h = gb.GetMatchIndex(FlagOutWordH, getTxt);
                al.Add(new FlagItem(jing_h, FlagOutWordH));

                int jing_i = gb.GetMatchIndex(FlagJuBaoI, getTxt);
                al.Add(new FlagItem(jing_i, FlagJuBaoI));

                int jing_j = gb.GetMatchIndex(FlagPingGuJ, getTxt);
                al.Add(new FlagItem(jing_j, FlagPingGuJ));

                int jing_k = gb.GetMatchIndex(FlagStateK, getTxt);
                al.Add(new FlagItem(jing_k, FlagStateK));
                // r, m and gps are reused by every pattern below. A failed match has an empty
                // gps[0].Value, and that emptiness is the test used throughout to decide whether a
                // pattern matched.
                Regex r = null;
                Match m = null; GroupCollection gps = null;
                // al_wk_com collects up to 15 texts from elements whose class ends in
                // c-company-position, in page order. Later, the Nth work entry (nWK, counting from
                // 1) takes element nWK-1 as its title when no title can be cut from the text.
                ArrayList al_wk_com = new ArrayList();
                try
                {
                    // Double newlines are parked under an eight-dollar sentinel, every remaining
                    // newline is removed, and the sentinel is restored. Each block between blank
                    // lines thus becomes one line; for example "a\n\nb\nc" becomes "a\n\nbc". Bare
                    // span tags are removed first so that the text regex below can run across what
                    // were separate spans.
                    string htmlC = sourceHtml.Replace("\n\n", "$$$$$$$$").Replace("<span>", "").Replace("</span>","");
                    htmlC = htmlC.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                    // At most 15 elements are read. Each iteration either adds one text or ends
                    // the loop.
                    for (int z = 0; z < 15;z++ )
                    {
                        // Matches the text of a c-company-position element up to its closing
                        // paragraph tag. The character class allows CJK, Latin letters, digits,
                        // spaces and a fixed set of punctuation, so text with any other character,
                        // including a nested tag's angle bracket, does not match and falls through
                        // to the other markup branch.
                        r = new Regex("c-company-position\">[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*]+</p>");
                        m = r.Match(htmlC);
                        gps = m.Groups;
                        if (gps[0].Value != "")
                        {
                            // Dropping everything up to one character past the match start ensures
                            // that the next iteration finds the following element instead of the
                            // same one.
                            htmlC = htmlC.Substring(gps[0].Index + 1, htmlC.Length - gps[0].Index - 1);
                            string tmpCompanyTmp = gps[0].Value.Replace("c-company-position\">", "").Replace("</p>", "").Trim();
                            // An element whose text trims to empty ends the harvest, so later
                            // elements are not read.
                            if (tmpCompanyTmp == "")
                                break;
                            al_wk_com.Add(tmpCompanyTmp);
                        }
                        else
                        {
                            // Alternative markup. Because newlines were removed, the greedy .+
                            // runs to the last closing paragraph tag in the same
                            // blank-line-delimited block, so the match is trimmed back to its
                            // first closing tag and then to the text after the first '>'.
                            r = new Regex("class\\=\"filter\\-zone\\ float\\-left\"\\>.+\\<\\/p\\>");
                            m = r.Match(htmlC);
                            gps = m.Groups;
                            if (gps[0].Value != "")
                            {
                                htmlC = htmlC.Substring(gps[0].Index + 1, htmlC.Length - gps[0].Index - 1);
                                string tmpCompanyTmp = gps[0].Value;
                                int tmpnn = tmpCompanyTmp.IndexOf("</p>");
                                // Each cut applies only when the tag sits strictly inside the
                                // string with at least two characters after it; otherwise the text
                                // is kept as matched. Unlike the first branch, this branch adds
                                // the result even when it is empty.
                                if (tmpnn > 0 && tmpnn < tmpCompanyTmp.Length - 2)
                                {
                                    tmpCompanyTmp = tmpCompanyTmp.Substring(0, tmpnn);
                                }
                                tmpnn = tmpCompanyTmp.IndexOf(">");
                                if (tmpnn > 0 && tmpnn < tmpCompanyTmp.Length - 2)
                                {
                                    tmpCompanyTmp = tmpCompanyTmp.Substring(tmpnn + 1, tmpCompanyTmp.Length - tmpnn - 1);
                                    // Whatever remains after the first '>' goes through
                                    // ch.parsehtml and is trimmed before it is added.
                                    tmpCompanyTmp = ch.parsehtml(tmpCompanyTmp).Trim();
                                }
                                al_wk_com.Add(tmpCompanyTmp);
                            }
                            else
                            {
                                // Neither markup matched, so harvesting stops. The catch that
                                // follows ignores any error, so a partial list is kept.
                                break;
                            }
                        }
                    }
                }
                catch (Exception exx)
                {
                }
                //基本信息解析
                //工作经验
                try
                {
                    // 8 is the length of the header 工作经历 plus 搜索同事, so the work text starts at the
                    // four-digit year that follows. The alternative header inserts 同事认证：, a count
                    // and 搜索同事; 14 equals its length up to the year when the count is a single
                    // digit.
                    int tmpBegin = 8;
                    int iworkE = gb.GetMatchIndex("工作经历搜索同事[0-9]{4}", getTxt);
                    if (iworkE < 0)
                    {
                        iworkE = gb.GetMatchIndex("工作经历同事认证：[0-9]{1,2}搜索同事[0-9]{4}", getTxt);
                        tmpBegin = 14;
                    }
                    int iprojectE = -1;
                    // For file names containing ".doc", the project header is first looked for
                    // followed directly by four digits, with the bare word as a fallback. Other
                    // sources use the bare word at once. A position of 0 counts as absent in the
                    // tests below, which all require a value greater than 0.
                    if (filename.ToLower().IndexOf(".doc") > 0)
                    {
                        iprojectE = gb.GetMatchIndex("项目经历[0-9]{4}", getTxt);
                        if (iprojectE < 0)
                            iprojectE = gb.GetMatchIndex("项目经历", getTxt);
                    }
                    else
                    {
                        iprojectE = gb.GetMatchIndex("项目经历", getTxt);
                    }
                    int ieduE = gb.GetMatchIndex("教育经历", getTxt);
                    string work = "";
                    // The work text runs from after the header to the project header, or to the
                    // education header when there is no project header. If neither bound exists,
                    // work stays empty and this pass adds no entries.
                    if (iworkE > 0 && iprojectE > 0)
                        work = getTxt.Substring(iworkE + tmpBegin, iprojectE - iworkE - tmpBegin);
                    else if (iworkE > 0 && ieduE > 0)
                        work = getTxt.Substring(iworkE + tmpBegin, ieduE - iworkE - tmpBegin);

                    if (work.Trim() != "")
                    {
                        // Department. The character class has no colon, so the heading that
                        // follows, such as 工作职责和业绩, can run into the match; that is why that word
                        // is removed too. Only the first match in the work section is kept, so
                        // PDept comes from the first entry in text order.
                        r = new Regex("所在部门：[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)]{2,30}");
                        m = r.Match(work);
                        gps = m.Groups;
                        if (gps[0].Value != "")
                        {
                            this.PDept = gps[0].Value.Trim().Replace("所在部门：", "").Replace("工作职责和业绩","");
                        }
                    }
                    if (work.Trim() != "")
                    {
                        // The first monthly salary in the work text becomes an annual figure in
                        // units of ten thousand, using integer division. For example, 15000元/月
                        // gives 15000 × 12 / 10000 = 18, and the remainder is dropped. Text that
                        // IsNum rejects is left as it was cut, without 元/月.
                        r = new Regex("[0-9]+元\\/月");
                        m = r.Match(work);
                        gps = m.Groups;
                        if (gps[0].Value != "")
                        {
                            this.PannualSalary = gps[0].Value.Replace("元/月", "");
                            if (GetBaseInfo.IsNum(this.PannualSalary))
                            {
                                this.PannualSalary = Convert.ToString(int.Parse(this.PannualSalary) * 12 / 10000);
                            }
                        }
                    }
                    // alWork is rebuilt on every call, so entries from a previously parsed resume
                    // do not carry over into this one.
                    alWork = new ArrayList();
                    int nWK = 0; 
                    // Hard cap of 20 passes, so that text which never empties cannot keep the loop
                    // running.
                    int nnForSafeWorkCount = 0;
                    while (work.Trim() != "")
                    {
                        nnForSafeWorkCount++;
                        if (nnForSafeWorkCount > 20)
                            break;
                        //工作履历
                        nWK++;
                        ArrayList arrIndex = new ArrayList();
                        TWork ticW = new TWork();
                        // Entries are separated by the 搜索同事 link text. Everything before it is one
                        // entry, and the four separator characters are skipped. A separator at
                        // position 0 is treated as absent, so the whole remainder becomes the
                        // final entry.
                        int tmpIndexW = work.IndexOf("搜索同事");
                        string work0 = "";
                        if (tmpIndexW > 0)
                        {
                            work0 = work.Substring(0, tmpIndexW);
                            work = work.Substring(tmpIndexW + 4, work.Length - tmpIndexW - 4);
                        }
                        else
                        {
                            work0 = work;
                            work = "";
                        }
                        //工作履历开始时间与结束时间
                        r = new Regex("[0-9]{4}\\.[0-9]{2}\\-至今");
                        m = r.Match(work0);
                        gps = m.Groups;
                        string strFlagBegin = "";
                        string strFlagEnd = "";
                        int keyI = 0;
                        int keyE = 0;
                        // No ongoing range, so a closed YYYY.MM-YYYY.MM range is tried. If that
                        // also fails, keyI and keyE stay 0 and the company slice below starts at
                        // the very beginning of the entry.
                        if (gps[0].Value == "")
                        {
                            r = new Regex("[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}");
                            m = r.Match(work0);
                            gps = m.Groups;
                            if (gps[0].Value != "")
                            {
                                // Closed range: the first seven characters are the start YYYY.MM,
                                // and everything after the hyphen at index 7 is the end.
                                ticW.strBegin = gps[0].Value.Substring(0, 7);
                                ticW.strEnd = gps[0].Value.Substring(8, gps[0].Value.Length - 8);
                                // This string is only a length template. Its 15 characters equal
                                // the length of the matched "YYYY.MM-YYYY.MM", so keyI +
                                // strFlagBegin.Length points just past the range, where the
                                // company name begins. Values in arrIndex are never compared; only
                                // their Index is read.
                                strFlagBegin = "2011.04-2011.04";
                                keyI = gps[0].Index;
                                // arrIndex gathers the position of every in-entry marker. Company,
                                // city and title are each cut from their own marker to the nearest
                                // later marker in this list.
                                arrIndex.Add(new FlagItem(keyI, strFlagBegin));
                                strFlagEnd = "-2011.04";
                                // work0 has at least 15 characters here, because the 15-character
                                // range matched inside it, so this Substring call cannot go out of
                                // range.
                                keyE = work0.Substring(15, work0.Length - 15).IndexOf("-" + ticW.strEnd);
                                arrIndex.Add(new FlagItem(keyE, strFlagEnd));
                            }
                        }
                        else
                        {
                            // Ongoing range: the matched YYYY.MM-至今 is 10 characters long, which
                            // equals the template length and the Substring(10) offset below.
                            ticW.strBegin = gps[0].Value.Substring(0, 7);
                            ticW.strEnd = "至今";
                            strFlagBegin = "2011.04-至今";
                            keyI = gps[0].Index;
                            arrIndex.Add(new FlagItem(keyI, strFlagBegin));
                            strFlagEnd = "-至今";
                            keyE = work0.Substring(10, work0.Length - 10).IndexOf("-至今");
                            arrIndex.Add(new FlagItem(keyE, strFlagEnd));
                        }
                        //=======================================================
                        string strFlagSS = "(1";
                        int keySS = gb.GetMatchIndex("\\([0-9]{1}", work0);
                        if (keySS < 0)
                        {
                            strFlagSS = "(";
                            keySS = work0.IndexOf(strFlagSS);
                        }
                        arrIndex.Add(new FlagItem(keySS, strFlagSS));
                        //工作履历的描述
                        string strFlagBZ = "汇报对象：";
                        int keyBZ = work0.IndexOf(strFlagBZ);
                        arrIndex.Add(new FlagItem(keyBZ, strFlagBZ));
                        string strFlagBZ3 = "下属人数：";
                        int keyBZ3 = work0.IndexOf(strFlagBZ3);
                        arrIndex.Add(new FlagItem(keyBZ3, strFlagBZ3));
                        string strFlagBZQU = "所在地区：";
                        int keyBZQU = work0.IndexOf(strFlagBZQU);
                        arrIndex.Add(new FlagItem(keyBZQU, strFlagBZQU));
                        string strFlagBZDEPT = "所在部门：";
                        int keyBZDEPT = work0.IndexOf(strFlagBZDEPT);
                        arrIndex.Add(new FlagItem(keyBZDEPT, strFlagBZDEPT));
                        string strFlagBZ2 = "工作职责：";
                        int keyBZ2 = work0.IndexOf(strFlagBZ2);
                        arrIndex.Add(new FlagItem(keyBZ2, strFlagBZ2));
                        string strFlagBZ4 = "工作业绩：";
                        int keyBZ4 = work0.IndexOf(strFlagBZ4);
                        arrIndex.Add(new FlagItem(keyBZ4, strFlagBZ4));
                        string strFlagBZ5 = "工作职责和业绩：";
                        int keyBZ5 = work0.IndexOf(strFlagBZ5);
                        arrIndex.Add(new FlagItem(keyBZ5, strFlagBZ5));
                        //=======================================================
                        //解析公司名称
                        if (keyI >= 0)
                        {
                            // 1000000 stands for "no later marker". Worked example: in
                            // "YYYY.MM-YYYY.MMABCD(2年)…", keyI is 0 and the nearest later marker
                            // is the '(' at 19, so the company is Substring(15, 19 - 0 - 15) =
                            // "ABCD".
                            int tmpI = 1000000;
                            foreach (FlagItem fi1 in arrIndex)
                            {
                                if (fi1.Index > keyI && fi1.Index < tmpI )
                                {
                                    tmpI = fi1.Index;
                                }
                            }
                            // With no later marker, the computed length stays near one million,
                            // which fails this comparison for any shorter getTxt, so the company
                            // is left unset.
                            if (tmpI - keyI - strFlagBegin.Length < getTxt.Length)
                            {
                                ticW.strCompany = work0.Substring(keyI + strFlagBegin.Length, tmpI - keyI - strFlagBegin.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                        //解析工作城市
                        if (keyBZQU >= 0)
                        {
                            int tmpI = 1000000;
                            foreach (FlagItem fi1 in arrIndex)
                            {
                                if (fi1.Index > keyBZQU && fi1.Index < tmpI)
                                {
                                    tmpI = fi1.Index;
                                }
                            }
                            if (tmpI - keyBZQU - strFlagBZQU.Length < getTxt.Length)
                            {
                                // City: the text after 所在地区： up to the next marker, with both
                                // colon forms and the pipe separators removed.
                                ticW.strCity = work0.Substring(keyBZQU + strFlagBZQU.Length, tmpI - keyBZQU - strFlagBZQU.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                            }
                        }
                        //解析职位名称
                        if (keyE > 0)
                        {
                            int tmpI = 1000000;
                            foreach (FlagItem fi1 in arrIndex)
                            {
                                if (fi1.Index > keyE && fi1.Index < tmpI)
                                {
                                    tmpI = fi1.Index;
                                }
                            }
                            if (tmpI - keyE - strFlagEnd.Length < getTxt.Length)
                            {
                                ticW.strTitle = work0.Substring(keyE + strFlagEnd.Length, tmpI - keyE - strFlagEnd.Length).Replace(ticW.strBegin+"-"+ticW.strEnd, "");
                                ticW.strTitle = System.Text.RegularExpressions.Regex.Replace(ticW.strTitle, "[0-9]{4,6}元/月", "");
                            }
                        }
                        else
                        {
                            // There is no end-date position, so the title falls back to the HTML
                            // text harvested for this entry's ordinal. Count >= nWK guarantees
                            // that element nWK-1 exists.
                            if (al_wk_com.Count > 0 && al_wk_com.Count >= nWK)
                            {
                                ticW.strTitle = al_wk_com[nWK - 1].ToString();
                            }
                            // The fallbacks run in order, and each runs only while the title is
                            // still empty, so the first pattern that matches decides the title.
                            if (ticW.strTitle.Trim() == "")
                            {
                                // The match starts at a 人 just before the title, as left by a head
                                // count such as 50人 or 50人以上. That leading 人 is cut unless the
                                // match begins with 人力 or 人事, where it belongs to the title.
                                // Example: "人以上销售经理下属人数：" loses 人, then the label and 以上, leaving
                                // 销售经理.
                                r = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}下属人数：");
                                m = r.Match(work0);
                                gps = m.Groups;
                                if (gps[0].Value != "")
                                {
                                    string tmpTitle = gps[0].Value.Trim();
                                    if (tmpTitle.IndexOf("人力") != 0 && tmpTitle.IndexOf("人事") != 0)
                                    {
                                        tmpTitle = tmpTitle.Substring(1, tmpTitle.Length - 1);
                                    }
                                    tmpTitle = tmpTitle.Replace("下属人数：", "").Replace("以上", "");
                                    ticW.strTitle = tmpTitle;
                                }
                                else
                                {
                                    // Same rule as above, but the title ends at a monthly salary
                                    // instead of the subordinates label; the salary is stripped
                                    // with a pattern.
                                    r = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}[0-9]+元\\/月");
                                    m = r.Match(work0);
                                    gps = m.Groups;
                                    if (gps[0].Value != "")
                                    {
                                        string tmpTitle = gps[0].Value.Trim();
                                        if (tmpTitle.IndexOf("人力") != 0 && tmpTitle.IndexOf("人事") != 0)
                                        {
                                            tmpTitle = tmpTitle.Substring(1, tmpTitle.Length - 1);
                                        }
                                        ticW.strTitle = System.Text.RegularExpressions.Regex.Replace(tmpTitle, "[0-9]+元\\/月", "").Replace("以上", "");
                                    }
                                    else
                                    {
                                        // The strings from GetLiepinCVIndustry are placed into the
                                        // pattern unescaped, so any regex metacharacters in them
                                        // take effect. The first industry that matches wins, and
                                        // it is removed from the title together with any labels
                                        // the match swallowed.
                                        ArrayList arrHYL = GetLiepinCVIndustry();
                                        foreach (string strIndutry in arrHYL)
                                        {
                                            r = new Regex(strIndutry + "[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,10}下属人数：");
                                            m = r.Match(work0);
                                            gps = m.Groups;
                                            if (gps[0].Value != "")
                                            {
                                                ticW.strTitle = gps[0].Value.Trim().Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace(strIndutry, "");
                                                break;
                                            }
                                        }
                                        if (ticW.strTitle.Trim() == "")
                                        {
                                            // This pattern has no anchor word, so the greedy 2–30
                                            // class can start before the title and take in
                                            // neighbouring company or region text.
                                            r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}下属人数：");
                                            m = r.Match(work0);
                                            gps = m.Groups;
                                            if (gps[0].Value != "")
                                            {
                                                string tmpTitle = gps[0].Value.Trim();
                                                tmpTitle = tmpTitle.Replace("下属人数：", "");
                                                ticW.strTitle = tmpTitle;
                                            }
                                        }
                                        // Industry prefix again, this time ending at a monthly
                                        // salary, which is then stripped from the result.
                                        if (ticW.strTitle.Trim() == "")
                                        {
                                            foreach (string strIndutry in arrHYL)
                                            {
                                                r = new Regex(strIndutry + "[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,10}[0-9]+元\\/月");
                                                m = r.Match(work0);
                                                gps = m.Groups;
                                                if (gps[0].Value != "")
                                                {
                                                    ticW.strTitle = gps[0].Value.Trim().Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace(strIndutry, "");
                                                    ticW.strTitle = System.Text.RegularExpressions.Regex.Replace(ticW.strTitle, "[0-9]+元\\/月", "");
                                                    break;
                                                }
                                            }
                                        }
                                        if (ticW.strTitle.Trim() == "")
                                        {
                                            r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}[0-9]+元\\/月");
                                            m = r.Match(work0);
                                            gps = m.Groups;
                                            if (gps[0].Value != "")
                                            {
                                                ticW.strTitle = gps[0].Value.Trim();
                                                ticW.strTitle = System.Text.RegularExpressions.Regex.Replace(ticW.strTitle, "[0-9]+元\\/月", "");
                                            }
                                        }
                                        if (ticW.strTitle.Trim() == "")
                                        {
                                            // The last fallback in this branch applies the same
                                            // leading-人 rule, ending at 汇报对象：.
                                            r = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}汇报对象：");
                                            m = r.Match(work0);
                                            gps = m.Groups;
                                            if (gps[0].Value != "")
                                            {
                                                string tmpTitle = gps[0].Value.Trim();
                                                if (tmpTitle.IndexOf("人力") != 0 && tmpTitle.IndexOf("人事") != 0)
                                                {
                                                    tmpTitle = tmpTitle.Substring(1, tmpTitle.Length - 1);
                                                }
                                                tmpTitle = tmpTitle.Replace("汇报对象：", "").Replace("以上", "");
                                                ticW.strTitle = tmpTitle;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        //===================
                        if (ticW.strTitle.Trim() == "")
                        {
                            ArrayList arrHYL = GetLiepinCVIndustry();
                            foreach (string strIndutry in arrHYL)
                            {
                                r = new Regex(strIndutry + "[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}：");
                                m = r.Match(work0);
                                gps = m.Groups;
                                if (gps[0].Value != "")
                                {
                                    ticW.strTitle = gps[0].Value.Trim().Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace(strIndutry, "");
                                    break;
                                }
                            }
                        }
                        if (ticW.strTitle.Trim() == "")
                        {
                            // Generic fallbacks without an industry, tried in order ending at
                            // report-to, subordinates, region and finally department. The
                            // department pattern requires a space directly before its label.
                            r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}汇报对象：");
                            m = r.Match(work0);
                            gps = m.Groups;
                            if (gps[0].Value != "")
                            {
                                ticW.strTitle = gps[0].Value.Trim().Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "");
                            }
                            if (ticW.strTitle.Trim() == "")
                            {
                                r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}下属人数：");
                                m = r.Match(work0);
                                gps = m.Groups;
                                if (gps[0].Value != "")
                                {
                                    ticW.strTitle = gps[0].Value.Trim().Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "");
                                }
                            }
                            if (ticW.strTitle.Trim() == "")
                            {
                                r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}所在地区：");
                                m = r.Match(work0);
                                gps = m.Groups;
                                if (gps[0].Value != "")
                                {
                                    ticW.strTitle = gps[0].Value.Trim().Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "");
                                }
                            }
                            if (ticW.strTitle.Trim() == "")
                            {
                                r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40} 所在部门：");
                                m = r.Match(work0);
                                gps = m.Groups;
                                if (gps[0].Value != "")
                                {
                                    ticW.strTitle = gps[0].Value.Trim().Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace("所在部门：", "");
                                }
                            }

                        }
                        // The detail starts at the first present marker in this order: duties,
                        // report-to, subordinates, region, duties-and-achievements; a marker at
                        // position 0 is not used. Breaks are added after full stops and after
                        // Chinese and ASCII semicolons, and before section labels and list markers
                        // 1–9 followed by ： or 、 and A–L followed by 、.
                        if (keyBZ2 > 0)
                        {
                            ticW.strDetail = work0.Substring(keyBZ2, work0.Length - keyBZ2).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                        }
                        else if (keyBZ > 0)
                        {
                            ticW.strDetail = work0.Substring(keyBZ, work0.Length - keyBZ).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                        }
                        else if (keyBZ3 > 0)
                        {
                            ticW.strDetail = work0.Substring(keyBZ3, work0.Length - keyBZ3).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                        }
                        else if (keyBZQU > 0)
                        {
                            ticW.strDetail = work0.Substring(keyBZQU, work0.Length - keyBZQU).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                        }
                        else if (keyBZ5 > 0)
                        {
                            ticW.strDetail = work0.Substring(keyBZ5, work0.Length - keyBZ5).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                        }
                        //==================
                        if (ticW.strCompany.Trim() != "" || ticW.strTitle.Trim() != "")
                        {
                            if (ticW.strDetail.Trim() != "")
                            {
                                // Collapsing doubled breaks twice handles runs of up to four:
                                // three breaks become two after the first pass and one after the
                                // second.
                                ticW.strDetail = ticW.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：\r\n").Replace("工作职责和业绩：", "\r\n工作职责和业绩：\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                            }
                            if (ticW.strTitle.Trim() != "")
                            {
                                // Tenure notes such as (1年2个月) or (5个月), their unparenthesised
                                // tails, 4–7 digit monthly salaries and the word 更多 ("more") are
                                // removed from the title.
                                ticW.strTitle = System.Text.RegularExpressions.Regex.Replace(ticW.strTitle, "\\([0-9]{1,2}年[0-9]{1,2}个月\\)", "");
                                ticW.strTitle = System.Text.RegularExpressions.Regex.Replace(ticW.strTitle, "\\([0-9]{1,2}个月\\)", "");
                                ticW.strTitle = System.Text.RegularExpressions.Regex.Replace(ticW.strTitle, "[0-9]{0,1}年[0-9]{1,2}个月\\)", "");
                                ticW.strTitle = System.Text.RegularExpressions.Regex.Replace(ticW.strTitle, "[0-9]{0,1}个月\\)", "");
                                ticW.strTitle = System.Text.RegularExpressions.Regex.Replace(ticW.strTitle, "[0-9]{4,7}元\\/月", "");
                                ticW.strTitle = ticW.strTitle.Replace("更多", "");
                            }
                            if (ticW.strDetail.Trim() != "")
                            {
                                ticW.strDetail = this.FormatCompanyDetail(ticW.strDetail);
                            }
                            // A title longer than 30 characters is replaced by what
                            // GetWorkInfoTitleIndex extracts from it, but only when that result is
                            // non-empty. A title that is still empty is then extracted from the
                            // whole entry text.
                            if (ticW.strTitle.Trim().Length > 30)
                            {
                                string tmpTitle = "";
                                GetWorkInfoTitleIndex(ticW.strTitle, ref tmpTitle);
                                if (tmpTitle.Trim() != "")
                                {
                                    ticW.strTitle = tmpTitle;
                                }
                            }
                            if (ticW.strTitle.Trim() == "")
                            {
                                GetWorkInfoTitleIndex(work0, ref ticW.strTitle);
                            }
                            //再解析
                            if (ticW.strDetail.Trim() != "")
                            {
                                ticW.strDetail = this.FormatCompanyDetail(ticW.strDetail);
                            }
                            // The entry is added only after all title and detail steps, so each
                            // step sees the values set by the steps before it.
                            alWork.Add(ticW);
                        }
                        // An empty remainder means this entry was the last one.
                        if (work == "")
                            break;
                    }
                }
                catch (Exception exx1)
                {
                }
                // Passed to the education parser below and tested by some checks in the second
                // pass.
                int iTypeAnD = 0;
                // Second pass. It runs only when the first pass produced no entries, for example
                // when the work header followed by 搜索同事 is absent, which leaves the first pass
                // with empty work text.
                if (alWork.Count == 0)
                {
                    //重新组织一遍
                    try
                    {
                        // 4 skips only the header word 工作经历. It becomes 0 when the section is
                        // found by a date alone, so that the date itself stays in the work text.
                        int tmpBegin = 4;
                        // Header forms are tried from most to least specific. The last resort is
                        // the first ongoing range anywhere in getTxt, in three dash spellings.
                        int iworkE = gb.GetMatchIndex("工作经历搜索同事[0-9]{4}", getTxt);
                        if (iworkE < 0)
                        {
                            iworkE = gb.GetMatchIndex("工作经历同事认证：[0-9]{1,2}搜索同事[0-9]{4}", getTxt);
                        }
                        if (iworkE < 0)
                        {
                            iworkE = gb.GetMatchIndex("工作经历[0-9]{4}", getTxt);
                        }
                        if (iworkE < 0)
                        {
                            iworkE = gb.GetMatchIndex("工作经历：", getTxt);
                        }
                        ArrayList arrComName = new ArrayList();
                        if (iworkE < 0)
                        {
                            iworkE = gb.GetMatchIndex("工作经历", getTxt);
                        }
                        if (iworkE < 0)
                        {
                            iworkE = gb.GetMatchIndex("[0-9]{4}[\\.]{0,1}[0-8]{1,2}[\\-]{1,2}至今", getTxt);
                            if (iworkE < 0)
                            {
                                iworkE = gb.GetMatchIndex("[0-9]{4}[\\.]{0,1}[0-8]{1,2}至今", getTxt);
                            }
                            if (iworkE < 0)
                            {
                                iworkE = gb.GetMatchIndex("[0-9]{4}[\\-]{1,2}至今", getTxt);
                            }
                            if (iworkE > 0)
                            {
                                tmpBegin = 0;
                            }
                        }
                        // As in the first pass, except that non-.doc sources try the project
                        // header with a colon first.
                        int iprojectE = -1;
                        if (filename.ToLower().IndexOf(".doc") > 0)
                        {
                            iprojectE = gb.GetMatchIndex("项目经历[0-9]{4}", getTxt);
                            if (iprojectE < 0)
                                iprojectE = gb.GetMatchIndex("项目经历", getTxt);
                        }
                        else
                        {
                            iprojectE =gb.GetMatchIndex("项目经历：", getTxt);
                            if (iprojectE < 0)
                                iprojectE = gb.GetMatchIndex("项目经历", getTxt);
                        }
                        // The education header with a colon is preferred; the bare word is the
                        // fallback.
                        int ieduE = gb.GetMatchIndex("教育经历：", getTxt);
                        if (ieduE < 0)
                        {
                            ieduE = gb.GetMatchIndex("教育经历", getTxt);
                        }
                        // ierE is a third possible end for the work text: career intention,
                        // language, self-evaluation or additional information, whichever is found
                        // first in that order.
                        int ierE = gb.GetMatchIndex("职业意向", getTxt);
                        if (ierE < 0)
                            ierE = gb.GetMatchIndex("语言能力", getTxt);
                        if (ierE < 0)
                            ierE = gb.GetMatchIndex("自我评价", getTxt);
                        if (ierE < 0)
                            ierE = gb.GetMatchIndex("附加信息", getTxt);
                        string work = "";
                        // The end bound is the project header, else the education header, else
                        // ierE when it lies after the start, else the end of getTxt when at least
                        // 10 characters follow the header. With none of these, work stays empty
                        // and the second pass adds nothing.
                        if (iworkE > 0 && iprojectE > 0)
                            work = getTxt.Substring(iworkE + tmpBegin, iprojectE - iworkE - tmpBegin);
                        else if (iworkE > 0 && ieduE > 0)
                            work = getTxt.Substring(iworkE + tmpBegin, ieduE - iworkE - tmpBegin);
                        else if (iworkE > 0 && ierE>iworkE)
                            work = getTxt.Substring(iworkE + tmpBegin, ierE - iworkE - tmpBegin);
                        else if (iworkE > 0 && getTxt.Length >iworkE + 10)
                            work = getTxt.Substring(iworkE + tmpBegin, getTxt.Length - iworkE - tmpBegin);
                        // A full-width colon left just after the header is dropped, so that it
                        // cannot become part of the first company name.
                        if (work.Length > 10 && work.Substring(0, 1) == "：")
                        {
                            work = work.Substring(1, work.Length - 1);
                        }
                        if (work.Trim() != "")
                        {
                            r = new Regex("所在部门：[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)]{2,30}");
                            m = r.Match(work);
                            gps = m.Groups;
                            if (gps[0].Value != "")
                            {
                                this.PDept = gps[0].Value.Trim().Replace("所在部门：", "").Replace("工作职责和业绩", "");
                            }
                        }
                        if (work.Trim() != "")
                        {
                            // A stated annual salary (目前年薪：N万) anywhere in getTxt is taken as is,
                            // already in units of ten thousand. Only when it is absent is the
                            // first monthly salary in the work text converted; for example,
                            // 20000元/月 gives 24.
                            r = new Regex("目前年薪：[0-9\\.]+万");
                            m = r.Match(getTxt);
                            gps = m.Groups;
                            if (gps[0].Value != "")
                            {
                                this.PannualSalary = gps[0].Value.Replace("目前年薪：", "").Replace("万", "");
                            }
                            if (this.PannualSalary.Trim() == "")
                            {
                                r = new Regex("[0-9]+元\\/月");
                                m = r.Match(work);
                                gps = m.Groups;
                                if (gps[0].Value != "")
                                {
                                    this.PannualSalary = gps[0].Value.Replace("元/月", "");
                                    if (GetBaseInfo.IsNum(this.PannualSalary))
                                    {
                                        this.PannualSalary = Convert.ToString(int.Parse(this.PannualSalary) * 12 / 10000);
                                    }
                                }
                            }
                        }
                        // arrCompanyName holds company names in page order. When present, they
                        // decide both where entries are split and each entry's company.
                        ArrayList arrCompanyName = new ArrayList();
                        try
                        {
                            // The same newline folding as above, but span tags are kept, because
                            // the company patterns below include the span.
                            string htmlC = sourceHtml.Replace("\n\n", "$$$$$$$$");
                            htmlC = htmlC.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                            for (int z = 0; z < 15; z++)
                            {
                                // Two class spellings of the work-company element are tried, the
                                // second with lpt inserted into each class name. Both prefixes are
                                // removed from the match, so only the text remains.
                                r = new Regex("xpath-work-cont-company\"><span class=\"ant-typography ant-typography-ellipsis ant-typography-single-line ant-typography-ellipsis-single-line\">[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*]+</span>");
                                m = r.Match(htmlC);
                                gps = m.Groups;
                                if (gps[0].Value == "")
                                {
                                    r = new Regex("xpath-work-cont-company\"><span class=\"ant-lpt-typography ant-lpt-typography-ellipsis ant-lpt-typography-single-line ant-lpt-typography-ellipsis-single-line\">[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*]+</span>");
                                    m = r.Match(htmlC);
                                    gps = m.Groups;
                                }
                                if (gps[0].Value != "")
                                {
                                    // Advancing one character past the match start lets the next
                                    // iteration find the next company. At most 15 are taken, and
                                    // an empty text stops the loop.
                                    htmlC = htmlC.Substring(gps[0].Index + 1, htmlC.Length - gps[0].Index - 1);
                                    string tmpCompanyTmp = gps[0].Value.Replace("xpath-work-cont-company\"><span class=\"ant-typography ant-typography-ellipsis ant-typography-single-line ant-typography-ellipsis-single-line\">", "").Replace("xpath-work-cont-company\"><span class=\"ant-lpt-typography ant-lpt-typography-ellipsis ant-lpt-typography-single-line ant-lpt-typography-ellipsis-single-line\">", "").Replace("</span>", "").Trim();
                                    if (tmpCompanyTmp == "")
                                        break;
                                    arrCompanyName.Add(tmpCompanyTmp);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            // Fallback markup: up to 20 filter-zone elements, each cut to the text
                            // between the first '>' and the first closing span tag and passed
                            // through ch.parsehtml.
                            if (arrCompanyName.Count == 0)
                            {
                                htmlC = sourceHtml.Replace("\n\n", "$$$$$$$$");
                                htmlC = htmlC.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                                for (int z = 0; z < 20; z++)
                                {
                                    r = new Regex("class\\=\"filter\\-zone\".+\\<\\/span\\>");
                                    m = r.Match(htmlC);
                                    gps = m.Groups;
                                    if (gps[0].Value != "")
                                    {
                                        htmlC = htmlC.Substring(gps[0].Index + 1, htmlC.Length - gps[0].Index - 1);
                                        string tmpCompanyTmp = gps[0].Value;
                                        int tmpnn = tmpCompanyTmp.IndexOf("</span>");
                                        if (tmpnn > 0 && tmpnn < tmpCompanyTmp.Length - 2)
                                        {
                                            tmpCompanyTmp = tmpCompanyTmp.Substring(0, tmpnn);
                                        }
                                        tmpnn = tmpCompanyTmp.IndexOf(">");
                                        if (tmpnn > 0 && tmpnn < tmpCompanyTmp.Length - 2)
                                        {
                                            tmpCompanyTmp = tmpCompanyTmp.Substring(tmpnn + 1, tmpCompanyTmp.Length - tmpnn - 1);
                                            tmpCompanyTmp = ch.parsehtml(tmpCompanyTmp);
                                        }
                                        if (tmpCompanyTmp.Trim() == "")
                                            break;
                                        else
                                        {
                                            // A harvested name is accepted only if it appears in
                                            // the work text once its spaces are removed. The first
                                            // name that does not appear ends the loop.
                                            if (work.IndexOf(tmpCompanyTmp.Trim().Replace(" ", "")) < 0)
                                                break;
                                            else
                                            {
                                                arrCompanyName.Add(tmpCompanyTmp);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            // The last fallback reads the work text itself: 2–30 letters
                            // immediately followed by a YYYY/M- start date, with the date then
                            // removed, for up to 40 names. Each search resumes after the whole
                            // match, not one character in.
                            if (arrCompanyName.Count == 0)
                            {
                                htmlC = work.Replace("\n\n", "$$$$$$$$");
                                htmlC = htmlC.Replace("\n", "").Replace("$$$$$$$$", "\n\n");
                                for (int z = 0; z < 40; z++)
                                {
                                    //2013/12—2014/12
                                    r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)]{2,30}[0-9]{4}\\/[0-9]{1,2}\\-");
                                    m = r.Match(htmlC);
                                    gps = m.Groups;
                                    if (gps[0].Value != "")
                                    {
                                        htmlC = htmlC.Substring(gps[0].Index + gps[0].Value.Length, htmlC.Length - gps[0].Index - gps[0].Value.Length);
                                        string tmpCompanyTmp = gps[0].Value;
                                        //2013/12—2014/12
                                        tmpCompanyTmp = System.Text.RegularExpressions.Regex.Replace(tmpCompanyTmp, "[0-9]{4}\\/[0-9]{1,2}\\-", "");
                                        arrCompanyName.Add(tmpCompanyTmp);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        catch (Exception exxS1)
                        {
                        }
                        //基本信息解析
                        //工作经验
                        alWork = new ArrayList();
                        // nWK numbers the entries from 1 and indexes the name lists; num caps the
                        // loop at 20 passes.
                        int nWK=0;int num=0;
                        while (work.Trim() != "")
                        {
                            try
                            {
                                nWK++;
                                // iNowkey is where the current entry ends in work, and ikey is
                                // added to it when cutting. The value 9999999 later marks "no
                                // later start date found".
                                int iNowkey=-1;int ikey=10;
                                num++;
                                if (num > 20)
                                {
                                    break;
                                }
                                //工作履历
                                ArrayList arrIndex = new ArrayList();
                                TWork ticW = new TWork();
                                //2013/12 - 2014/12
                                r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-至今");
                                m = r.Match(work);
                                gps = m.Groups;
                                //工作履历开始时间与结束时间
                                if (gps[0].Value != "")
                                {
                                    // From the last occurrence of the first range, the next
                                    // YYYY.M- start is searched beginning four characters in. The
                                    // relative hit plus i, plus ikey 4, gives the absolute cut:
                                    // for i = 10 and a hit at 30, iNowkey is 40 and the cut falls
                                    // at 44, where the next range starts.
                                    int i = work.LastIndexOf(gps[0].Value);
                                    if (i > 0 && (i + 6) < work.Length)
                                    {
                                        iNowkey = gb.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", work.Substring(i + 4, work.Length - i - 4));
                                        if (iNowkey > 0)
                                        {
                                            iNowkey = iNowkey + i;
                                            ikey = 4;
                                        }
                                        else
                                        {
                                            // No later start date was found, so the sentinel tells
                                            // the cut step below to treat the rest as a single
                                            // entry.
                                            iNowkey = 9999999;
                                        }
                                    }
                                }
                                else
                                {
                                    //2011/01-2011/02
                                    r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                    m = r.Match(work);
                                    gps = m.Groups;
                                    if (gps[0].Value != "")
                                    {
                                        int i = work.LastIndexOf(gps[0].Value);
                                        if (i > 0 && (i + 6) < work.Length)
                                        {
                                            iNowkey = gb.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", work.Substring(i + 4, work.Length - i - 4));
                                            if (iNowkey > 0)
                                            {
                                                iNowkey = iNowkey + i;
                                                ikey = 4;
                                            }
                                            else
                                            {
                                                iNowkey = 9999999;
                                            }
                                        }
                                    }
                                }

                                string work0 = "";
                                // With HTML names, the cut is placed at the next entry's company
                                // name (arrCompanyName[nWK], because nWK counts from 1), with
                                // spaces removed from the name, searched from character 1 so the
                                // current name is skipped. If that name is not found, work0 stays
                                // empty and work is kept whole for the next pass, which looks for
                                // the following name.
                                if (arrCompanyName.Count > 0)
                                {
                                    if (arrCompanyName.Count > nWK)
                                    {
                                        iNowkey = work.Substring(1, work.Length - 1).IndexOf(arrCompanyName[nWK].ToString().Trim().Replace(" ", ""));
                                        if (iNowkey > 0)
                                        {
                                            work0 = work.Substring(0, iNowkey + 1);
                                            work = work.Substring(iNowkey + 1, work.Length - iNowkey - 1);
                                        }
                                    }
                                    else
                                    {
                                        // No more names remain, so the rest of the text is the
                                        // final entry.
                                        work0 = work;
                                        work = "";                                    
                                    }
                                }
                                else
                                {
                                    if (iNowkey < 1)
                                    {
                                        // Without HTML names and with no cut yet, the next start
                                        // date is searched from character 10, past the current
                                        // entry's own date.
                                        iNowkey = gb.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", work.Substring(10, work.Length - 10));
                                        if (arrComName.Count > 0 && arrComName.Count > nWK && (work.Length - 10) > 0)
                                        {
                                            iNowkey = gb.GetMatchIndex(arrComName[nWK].ToString().Replace("(", "\\(").Replace(")", "\\)") + "[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", work.Substring(10, work.Length - 10));
                                            if (iNowkey < 0)
                                            {
                                                iNowkey = work.Substring(10, work.Length - 10).IndexOf(arrComName[nWK].ToString());
                                            }
                                        }
                                    }
                                    // Sources named .doc may write two dates with no separator.
                                    // The 14 characters at the hit are taken as one such pair;
                                    // when work begins with that same pair, every copy of it is
                                    // removed, the search is repeated, 28 is added to the result
                                    // and ikey is set to 0.
                                    if (iNowkey < 0 && filename.Trim() != "" && filename.ToLower().IndexOf(".doc") > 0)
                                    {
                                        try
                                        {
                                            iNowkey = gb.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}[0-9]{4}[\\.\\/]{1}[0-9]{1,2}", work.Substring(10, work.Length - 10));
                                            if (iNowkey > 0 && (iNowkey + 26) < work.Length)
                                            {
                                                string tmpwork = work.Substring(iNowkey+10, 14);
                                                if (tmpwork.Trim() != "" && work.IndexOf(tmpwork)==0)
                                                {
                                                    iNowkey = gb.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}[0-9]{4}[\\.\\/]{1}[0-9]{1,2}", work.Replace(tmpwork,""));
                                                    if (iNowkey > 0)
                                                    {
                                                        iNowkey = iNowkey + 28;
                                                        ikey = 0;
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception exx)
                                        {
                                        }
                                    }
                                    try
                                    {
                                        if (arrCompanyName.Count < 0 && iTypeAnD == 1 && arrComName.Count > nWK)
                                        {
                                            iNowkey = gb.GetMatchIndex(arrComName[nWK].ToString().Replace("(", "\\(").Replace(")", "\\)") + "[0-9]{4}", work.Substring(2, work.Length - 2));
                                            if (iNowkey < 0)
                                            {
                                                iNowkey = work.Substring(2, work.Length - 2).IndexOf(arrComName[nWK].ToString());
                                            }
                                            ikey = 2;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                    // Only a cut that is above 0 and is not the sentinel splits
                                    // the text; otherwise the remainder becomes the final entry.
                                    if (iNowkey > 0 && iNowkey != 9999999)
                                    {
                                        try
                                        {
                                            work0 = work.Substring(0, iNowkey + ikey);
                                            // A piece with none of the entry labels (work place,
                                            // department, report-to, subordinates, duties, main
                                            // achievements, pay, duties-and-achievements) is not
                                            // kept on its own. The cut moves to the next start
                                            // date found at least five characters past the piece,
                                            // or the whole remainder becomes one entry.
                                            if (work0.IndexOf("工作地点") < 0 && work0.IndexOf("所在部门") < 0 && work0.IndexOf("汇报对象") < 0 && work0.IndexOf("下属人数") < 0 && work0.IndexOf("工作职责") < 0 && work0.IndexOf("主要业绩") < 0 && work0.IndexOf("薪酬情况") < 0 && work0.IndexOf("职责业绩") < 0)
                                            {
                                                // Worked offsets: if work0 had 40 characters, the
                                                // search starts at 45, so a hit at 12 gives ikey 45
                                                // and a cut at 57.
                                                iNowkey = gb.GetMatchIndex("[0-9]{4}[\\.\\/]{1}[0-9]{1,2}\\-", work.Substring(work0.Length + 5, work.Length - work0.Length - 5));
                                                if (iNowkey > 0)
                                                {
                                                    ikey = work0.Length + 5;
                                                }
                                                work0 = "";
                                                if (iNowkey > 0)
                                                {
                                                    work0 = work.Substring(0, iNowkey + ikey);
                                                    work = work.Substring(iNowkey + ikey, work.Length - iNowkey - ikey);
                                                }
                                                else
                                                {
                                                    work0 = work;
                                                    work = "";
                                                }
                                            }
                                            else
                                            {
                                                // The piece does contain entry labels, so work0
                                                // stands as cut and work continues from the cut.
                                                work = work.Substring(iNowkey + ikey, work.Length - iNowkey - ikey);
                                            }
                                        }
                                        catch (Exception exx2)
                                        {
                                            // Any slicing error makes the remainder one final
                                            // entry instead of ending the pass.
                                            work0 = work;
                                            work = "";
                                        }
                                    }
                                    else
                                    {
                                        work0 = work;
                                        work = "";
                                    }
                                }
                                //2013/12 - 2014/12
                                r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-至今");
                                m = r.Match(work0);
                                gps = m.Groups;
                                if (gps[0].Value == "")
                                {
                                    r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-\\-至今");
                                    m = r.Match(work0);
                                    gps = m.Groups;
                                    if (gps[0].Value == "")
                                    {
                                        r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}至今");
                                        m = r.Match(work0);
                                        gps = m.Groups;
                                    }
                                }
                                string strFlagBegin = "";
                                string strFlagEnd = "";
                                int keyI = 0;
                                int keyE = 0;
                                if (gps[0].Value == "")
                                {
                                    //2011.01-2011.01
                                    r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}[\\-—]{1}[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                    m = r.Match(work0);
                                    gps = m.Groups;
                                    if (gps[0].Value != "")
                                    {
                                        ticW.strBegin = gps[0].Value.Substring(0, 7);
                                        ticW.strEnd = gps[0].Value.Substring(8, gps[0].Value.Length - 8);
                                        strFlagBegin = "2011.04-2011.04";
                                        keyI = gps[0].Index;
                                        arrIndex.Add(new FlagItem(keyI, strFlagBegin));
                                        strFlagEnd = "-2011.04";
                                        keyE = work0.Substring(15, work0.Length - 15).IndexOf("-" + ticW.strEnd);
                                        arrIndex.Add(new FlagItem(keyE, strFlagEnd));
                                    }
                                    else
                                    {
                                        //2011.01--2011.01
                                        r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}\\-\\-[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                        m = r.Match(work0);
                                        gps = m.Groups;
                                        if (gps[0].Value != "")
                                        {
                                            ticW.strBegin = gps[0].Value.Substring(0, 7);
                                            ticW.strEnd = gps[0].Value.Substring(9, gps[0].Value.Length - 9);
                                            strFlagBegin = "2011.04--2011.04";
                                            keyI = gps[0].Index;
                                            arrIndex.Add(new FlagItem(keyI, strFlagBegin));
                                            strFlagEnd = "--2011.04";
                                            keyE = work0.Substring(15, work0.Length - 15).IndexOf("--" + ticW.strEnd);
                                            arrIndex.Add(new FlagItem(keyE, strFlagEnd));
                                        }
                                        else
                                        {
                                            //2011.012011.02
                                            try
                                            {
                                                // .doc sources may join two YYYY.MM values directly,
                                                // so the end starts at index 7. keyE is -1, so the
                                                // end-date title step is skipped and the title comes
                                                // from GetWorkInfoTitleIndex at once.
                                                if (filename.ToLower().IndexOf(".doc") > 0)
                                                {
                                                    r = new Regex("[0-9]{4}[\\.\\/]{1}[0-9]{2}[0-9]{4}[\\.\\/]{1}[0-9]{2}");
                                                    m = r.Match(work0);
                                                    gps = m.Groups;
                                                    if (gps[0].Value != "")
                                                    {
                                                        ticW.strBegin = gps[0].Value.Substring(0, 7);
                                                        ticW.strEnd = gps[0].Value.Substring(7, gps[0].Value.Length - 7);
                                                        strFlagBegin = "2011.042011.04";
                                                        keyI = gps[0].Index;
                                                        arrIndex.Add(new FlagItem(keyI, strFlagBegin));
                                                        strFlagEnd = "2011.04";
                                                        keyE = -1;
                                                        arrIndex.Add(new FlagItem(keyE, strFlagEnd));
                                                        GetWorkInfoTitleIndex(work0, ref ticW.strTitle);
                                                    }
                                                }
                                            }
                                            catch (Exception exx)
                                            {
                                            }
                                        }

                                    }

                                }
                                else
                                {
                                    // Ongoing range: the begin value is the first seven characters
                                    // and the end is the literal 至今.
                                    ticW.strBegin = gps[0].Value.Substring(0, 7);
                                    ticW.strEnd = "至今";
                                    strFlagBegin = "2011.04-至今";
                                    keyI = gps[0].Index;
                                    arrIndex.Add(new FlagItem(keyI, strFlagBegin));
                                    strFlagEnd = "-至今";
                                    keyE = work0.Substring(10, work0.Length - 10).IndexOf("-至今");
                                    arrIndex.Add(new FlagItem(keyE, strFlagEnd));
                                }

                                //=======================================================
                                string strFlagSS = "(1";
                                int keySS = gb.GetMatchIndex("\\([0-9]{1}", work0);
                                if (keySS < 0)
                                {
                                    strFlagSS = "(";
                                    keySS = work0.IndexOf(strFlagSS);
                                    // A bare '(' that opens one of the listed city or province
                                    // names is discarded, so the company slice runs through it.
                                    // Only the first '(' is tested: it is rejected when the first
                                    // occurrence of "(" followed by that name starts at the same
                                    // index.
                                    if (keySS > 0)
                                    {
                                        if (work0.IndexOf("(中国") == keySS || work0.IndexOf("(北京") == keySS || work0.IndexOf("(上海") == keySS || work0.IndexOf("(杭州") == keySS
                                            || work0.IndexOf("(广州") == keySS || work0.IndexOf("(深圳") == keySS || work0.IndexOf("(成都") == keySS || work0.IndexOf("(重庆") == keySS
                                            || work0.IndexOf("(苏州") == keySS || work0.IndexOf("(南京") == keySS || work0.IndexOf("(宁波") == keySS || work0.IndexOf("(武汉") == keySS
                                            || work0.IndexOf("(厦门") == keySS || work0.IndexOf("(天津") == keySS || work0.IndexOf("(大连") == keySS || work0.IndexOf("(青岛") == keySS
                                            || work0.IndexOf("(长沙") == keySS || work0.IndexOf("(合肥") == keySS || work0.IndexOf("(福州") == keySS || work0.IndexOf("(沈阳") == keySS
                                            || work0.IndexOf("(温州") == keySS || work0.IndexOf("(无锡") == keySS || work0.IndexOf("(常州") == keySS || work0.IndexOf("(山东") == keySS
                                            || work0.IndexOf("(东莞") == keySS || work0.IndexOf("(山西") == keySS || work0.IndexOf("(广东") == keySS || work0.IndexOf("(福建") == keySS
                                            || work0.IndexOf("(浙江") == keySS || work0.IndexOf("(江苏") == keySS)
                                        {
                                            keySS = -1;
                                        }
                                    }
                                }
                                arrIndex.Add(new FlagItem(keySS, strFlagSS));
                                //工作履历的描述
                                string strFlagBZ = "汇报对象：";
                                int keyBZ = work0.IndexOf(strFlagBZ);
                                arrIndex.Add(new FlagItem(keyBZ, strFlagBZ));
                                string strFlagBZ3 = "下属人数：";
                                int keyBZ3 = work0.IndexOf(strFlagBZ3);
                                arrIndex.Add(new FlagItem(keyBZ3, strFlagBZ3));
                                string strFlagBZQU = "所在地区：";
                                int keyBZQU = work0.IndexOf(strFlagBZQU);
                                arrIndex.Add(new FlagItem(keyBZQU, strFlagBZQU));
                                string strFlagBZDEPT = "所在部门：";
                                int keyBZDEPT = work0.IndexOf(strFlagBZDEPT);
                                arrIndex.Add(new FlagItem(keyBZDEPT, strFlagBZDEPT));
                                // The second pass adds alternate label spellings (工作内容：, 职责业绩：,
                                // and 规模: with an ASCII colon) plus company-profile, work-place
                                // and pay labels, so more kinds of text can end a field.
                                string strFlagBZ2 = "工作职责：";
                                int keyBZ2 = work0.IndexOf(strFlagBZ2);
                                if (keyBZ2 < 0)
                                {
                                    strFlagBZ2 = "工作内容：";
                                    keyBZ2 = work0.IndexOf(strFlagBZ2);
                                }
                                arrIndex.Add(new FlagItem(keyBZ2, strFlagBZ2));
                                string strFlagBZ4 = "工作业绩：";
                                int keyBZ4 = work0.IndexOf(strFlagBZ4);
                                arrIndex.Add(new FlagItem(keyBZ4, strFlagBZ4));
                                string strFlagBZ5 = "工作职责和业绩：";
                                int keyBZ5 = work0.IndexOf(strFlagBZ5);
                                if (keyBZ5 < 0)
                                {
                                    strFlagBZ5 = "职责业绩：";
                                    keyBZ5 = work0.IndexOf(strFlagBZ5);
                                }
                                arrIndex.Add(new FlagItem(keyBZ5, strFlagBZ5));

                                string strFlagBZH = "公司性质：";
                                int keyBZH = work0.IndexOf(strFlagBZH);
                                arrIndex.Add(new FlagItem(keyBZH, strFlagBZH));
                                string strFlagBZM = "公司规模：";
                                int keyBZM = work0.IndexOf(strFlagBZM);
                                if (keyBZM < 0)
                                {
                                    strFlagBZM = "规模:";
                                    keyBZM = work0.IndexOf(strFlagBZM);
                                }
                                arrIndex.Add(new FlagItem(keyBZM, strFlagBZM));
                                string strFlagBZing = "公司行业：";
                                int keyBZing = work0.IndexOf(strFlagBZing);
                                arrIndex.Add(new FlagItem(keyBZing, strFlagBZing));
                                string strFlagBZCompanyDesc = "公司描述：";
                                int keyBZCompanyDesc= work0.IndexOf(strFlagBZCompanyDesc);
                                arrIndex.Add(new FlagItem(keyBZCompanyDesc, strFlagBZCompanyDesc));

                                string strFlagBZ3shudi = "工作地点：";
                                int keyBZ3shudi = work0.IndexOf(strFlagBZ3shudi);
                                arrIndex.Add(new FlagItem(keyBZ3shudi, strFlagBZ3shudi));
                                string strFlagXinchou = "薪酬情况：";
                                int keyXinchou = work0.IndexOf(strFlagXinchou);
                                arrIndex.Add(new FlagItem(keyXinchou, strFlagXinchou));


                                //=======================================================
                                //解析公司名称
                                if (keyI >= 0)
                                {
                                    int tmpI = 1000000;
                                    foreach (FlagItem fi1 in arrIndex)
                                    {
                                        if (fi1.Index > keyI && fi1.Index < tmpI)
                                        {
                                            tmpI = fi1.Index;
                                        }
                                    }
                                    // Unlike the first pass, the length must also be positive and
                                    // below work0.Length, so both the sentinel and a marker
                                    // sitting right at the range end leave the company unset.
                                    if (tmpI - keyI - strFlagBegin.Length < work0.Length && tmpI - keyI - strFlagBegin.Length>0)
                                    {
                                        ticW.strCompany = work0.Substring(keyI + strFlagBegin.Length, tmpI - keyI - strFlagBegin.Length).Replace("：", "").Replace(":", "");
                                        if (ticW.strCompany.Trim() != "")
                                        {
                                            // Removes numbers shaped like a year and month (3–4
                                            // digits, a dot, then 1–2 digits) from the sliced
                                            // name.
                                            ticW.strCompany = System.Text.RegularExpressions.Regex.Replace(ticW.strCompany, "[0-9]{3,4}\\.[0-9]{1,2}", "");
                                        }
                                    }
                                    // HTML names replace the sliced name by ordinal. When no HTML
                                    // titles were harvested, the title becomes the text before the
                                    // start date with the company removed. For example, "ABCD销售经理"
                                    // before the date gives 销售经理, after salary notes like 30k×14薪
                                    // and the overlap prompt are stripped.
                                    if (arrCompanyName.Count > 0 && nWK > 0 && arrCompanyName.Count>nWK-1)
                                    {
                                        ticW.strCompany = arrCompanyName[nWK-1].ToString();
                                        if (al_wk_com.Count == 0)
                                        {
                                            if (ticW.strBegin.Trim() != "" && ticW.strCompany.Trim()!="")
                                            {
                                                int keyNowBeginIndex = work0.IndexOf(ticW.strBegin.Trim());
                                                if (keyNowBeginIndex > 0)
                                                {
                                                    ticW.strTitle = work0.Substring(0, keyNowBeginIndex).Replace(ticW.strCompany, "");
                                                    if (ticW.strTitle.Trim() != "")
                                                    {
                                                        ticW.strTitle = System.Text.RegularExpressions.Regex.Replace(ticW.strTitle, "[0-9]{1,2}k×[0-9]{1,2}薪", "");
                                                        ticW.strTitle = ticW.strTitle.Replace("的工作经历时间重合询问TA","");
                                                        keyNowBeginIndex = ticW.strTitle.IndexOf("工作经历");
                                                        if (keyNowBeginIndex > 0 && (ticW.strTitle.Length-keyNowBeginIndex-4)>0)
                                                        {
                                                            // A title that still contains the 工作经历 heading keeps
                                                            // only what follows the heading's four characters.
                                                            ticW.strTitle = ticW.strTitle.Substring(keyNowBeginIndex + 4, ticW.strTitle.Length - keyNowBeginIndex - 4);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    //[陕西# | 事业单位 | 20-99人][/陕西# | 事业单位 | 20-99人]
                                    if (ticW.strCompany.IndexOf("|") > 0)
                                    {
                                        int tmpnInxx=ticW.strCompany.IndexOf("|");
                                        GetWorkInfoTitleIndex(ticW.strCompany, ref ticW.strTitle);                                       
                                        ticW.strCompany = ticW.strCompany.Substring(0, tmpnInxx);
                                    }
                                }
                                //解析工作城市
                                if (keyBZQU >= 0)
                                {
                                    int tmpI = 1000000;
                                    foreach (FlagItem fi1 in arrIndex)
                                    {
                                        if (fi1.Index > keyBZQU && fi1.Index < tmpI)
                                        {
                                            tmpI = fi1.Index;
                                        }
                                    }
                                    if (tmpI - keyBZQU - strFlagBZQU.Length < getTxt.Length)
                                    {
                                        // City, cut the same way as in the first pass.
                                        ticW.strCity = work0.Substring(keyBZQU + strFlagBZQU.Length, tmpI - keyBZQU - strFlagBZQU.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                    }
                                }
                                //解析职位名称
                                if (keyE > 0 && ticW.strTitle.Trim() == "")
                                {
                                    int tmpI = 1000000;
                                    foreach (FlagItem fi1 in arrIndex)
                                    {
                                        if (fi1.Index > keyE && fi1.Index < tmpI)
                                        {
                                            tmpI = fi1.Index;
                                        }
                                    }
                                    // The cut length must be positive and fit inside work0;
                                    // otherwise the title stays empty for the fallbacks below.
                                    if (tmpI - keyE - strFlagEnd.Length < work0.Length && tmpI - keyE - strFlagEnd.Length > 0)
                                    {
                                        ticW.strTitle = work0.Substring(keyE + strFlagEnd.Length, tmpI - keyE - strFlagEnd.Length).Replace(ticW.strBegin + "-" + ticW.strEnd, "");
                                        ticW.strTitle = System.Text.RegularExpressions.Regex.Replace(ticW.strTitle, "[0-9]{4,6}元/月", "");
                                    }
                                }
                                else
                                {
                                    r = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}下属人数：");
                                    m = r.Match(work0);
                                    gps = m.Groups;
                                    if (gps[0].Value != "")
                                    {
                                        string tmpTitle = gps[0].Value.Trim();
                                        if (tmpTitle.IndexOf("人力") != 0 && tmpTitle.IndexOf("人事") != 0)
                                        {
                                            tmpTitle = tmpTitle.Substring(1, tmpTitle.Length - 1);
                                        }
                                        tmpTitle = tmpTitle.Replace("下属人数：", "").Replace("以上", "");
                                        ticW.strTitle = tmpTitle;
                                    }
                                    else
                                    {
                                        r = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}[0-9]+元\\/月");
                                        m = r.Match(work0);
                                        gps = m.Groups;
                                        if (gps[0].Value != "")
                                        {
                                            string tmpTitle = gps[0].Value.Trim();
                                            if (tmpTitle.IndexOf("人力") != 0 && tmpTitle.IndexOf("人事") != 0)
                                            {
                                                tmpTitle = tmpTitle.Substring(1, tmpTitle.Length - 1);
                                            }
                                            // 未填写 ("not filled in") placeholders are removed along
                                            // with the salary and 以上.
                                            ticW.strTitle = System.Text.RegularExpressions.Regex.Replace(tmpTitle, "[0-9]+元\\/月", "").Replace("以上","").Replace("未填写","");
                                        }
                                        else
                                        {
                                            if (ticW.strTitle.Trim() == "")
                                            {                                                                                        
                                                r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}所在地区：");
                                                m = r.Match(work0);
                                                gps = m.Groups;
                                                if (gps[0].Value != "")
                                                {
                                                    string tmpTitle = gps[0].Value.Trim();
                                                    tmpTitle = tmpTitle.Replace("所在地区：", "").Replace("未填写", "");
                                                    ticW.strTitle = tmpTitle;
                                                }
                                            }
                                            if (ticW.strTitle.Trim() == "")
                                            {
                                                r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}[0-9]+元\\/月");
                                                m = r.Match(work0);
                                                gps = m.Groups;
                                                if (gps[0].Value != "")
                                                {
                                                    ticW.strTitle = gps[0].Value.Trim();
                                                    ticW.strTitle = System.Text.RegularExpressions.Regex.Replace(ticW.strTitle, "[0-9]+元\\/月", "").Replace("未填写","");
                                                }
                                            }
                                            if (ticW.strTitle.Trim() == "")
                                            {
                                                r = new Regex("人[以]{0,1}[上]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}汇报对象：");
                                                m = r.Match(work0);
                                                gps = m.Groups;
                                                if (gps[0].Value != "")
                                                {
                                                    string tmpTitle = gps[0].Value.Trim();
                                                    if (tmpTitle.IndexOf("人力") != 0 && tmpTitle.IndexOf("人事") != 0)
                                                    {
                                                        tmpTitle = tmpTitle.Substring(1, tmpTitle.Length - 1);
                                                    }
                                                    tmpTitle = tmpTitle.Replace("汇报对象：", "").Replace("以上", "").Replace("未填写","");
                                                    ticW.strTitle = tmpTitle;
                                                }
                                            }
                                            if (ticW.strTitle.Trim() == ""&& ticW.strCompany.Trim()!="")
                                            {
                                                // The escaped company name followed by 公司, then 2–30
                                                // characters and -所在地区：; the title is whatever lies
                                                // between.
                                                r = new Regex(Regex.Escape(ticW.strCompany.Trim()) + "公司[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}\\-所在地区：");
                                                m = r.Match(work0);
                                                gps = m.Groups;
                                                if (gps[0].Value != "")
                                                {
                                                    string tmpTitle = gps[0].Value.Trim();
                                                    tmpTitle = tmpTitle.Replace("-所在地区：", "").Replace("公司","");
                                                    ticW.strTitle = tmpTitle;
                                                }
                                            }
                                            if (ticW.strTitle.Trim() == "" )
                                            {
                                                r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,30}汇报对象：");
                                                m = r.Match(work0);
                                                gps = m.Groups;
                                                if (gps[0].Value != "")
                                                {
                                                    string tmpTitle = gps[0].Value.Trim();
                                                    // The matched text goes through
                                                    // GetWorkInfoTitleIndex rather than being used as it
                                                    // stands.
                                                    GetWorkInfoTitleIndex(tmpTitle, ref ticW.strTitle);
                                                }
                                            }
                                        }
                                    }
                                }
                                if (iTypeAnD == 1 && ticW.strTitle.Trim() == "")
                                {
                                    r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}薪酬情况：");
                                    m = r.Match(work0);
                                    gps = m.Groups;
                                    if (gps[0].Value != "")
                                    {
                                        ticW.strTitle = gps[0].Value.Trim().Replace("工作地点：", "").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace("薪酬情况：", "").Replace("民营企业", "").Replace("外企办事处", "").Replace("国有企业", "").Replace("国内上市公司", "");
                                    }
                                }
                                
                                // A bare pay label is not a title.
                                if (ticW.strTitle.Trim()=="薪酬状况：")
                                {
                                    ticW.strTitle = "";
                                }
                                // The HTML title for this ordinal is used when the title is still
                                // exactly empty.
                                if (ticW.strTitle == "" && al_wk_com.Count > 0 && nWK > 0 && al_wk_com.Count > nWK - 1)
                                {
                                    ticW.strTitle = al_wk_com[nWK - 1].ToString();                                
                                }
                                    
                                if (ticW.strTitle.Trim() == "")
                                {
                                    ticW.strCompany = ticW.strCompany.Trim();
                                    // A company ending in '-' has the title glued after it. The
                                    // text after the first 公司 (or 集团) becomes the title, minus
                                    // ownership tags such as [上市企业] or [美资], and the company is
                                    // cut just after that word. Example: "ABCD公司销售经理-" gives
                                    // company ABCD公司 and title 销售经理-.
                                    if (ticW.strCompany != "" && ticW.strCompany.Substring(ticW.strCompany.Length - 1, 1)=="-")
                                    {
                                        int nindexC=ticW.strCompany.IndexOf("公司");
                                        if (nindexC > 0 && nindexC < ticW.strCompany.Length - 3)
                                        {
                                            ticW.strTitle = ticW.strCompany.Substring(nindexC + 2, ticW.strCompany.Length - nindexC - 2).Replace("[港资上市企业]", "").Replace("[上市企业]", "").Replace("[美资]", "").Replace("[日资]", "").Replace("[台资]", "");
                                            ticW.strCompany = ticW.strCompany.Substring(0, nindexC +2);
                                        }
                                        else 
                                        {
                                            nindexC = ticW.strCompany.IndexOf("集团");
                                            if (nindexC > 0 && nindexC < ticW.strCompany.Length - 3)
                                            {
                                                ticW.strTitle = ticW.strCompany.Substring(nindexC + 2, ticW.strCompany.Length - nindexC - 2).Replace("[港资上市企业]", "").Replace("[上市企业]", "").Replace("[美资]", "").Replace("[日资]", "").Replace("[台资]", "");
                                                ticW.strCompany = ticW.strCompany.Substring(0, nindexC + 2);
                                            }
                                        }
                                    }
                                    // The next fallbacks are the HTML title by ordinal, then
                                    // extraction from the whole entry text.
                                    if (ticW.strTitle.Trim() == "" && al_wk_com.Count > 0 && al_wk_com.Count >= nWK)
                                    {
                                        ticW.strTitle = al_wk_com[nWK - 1].ToString();                                                                        
                                    }
                                    if (ticW.strTitle.Trim() == "")
                                    {
                                        GetWorkInfoTitleIndex(work0, ref ticW.strTitle);
                                    }
                                }
                                // Industry-based fallbacks: first with the 公司行业： label in front,
                                // then the industry alone. Each strips labels, the industry and
                                // 未填写 from the match.
                                if (ticW.strTitle.Trim() == "")
                                {
                                    ArrayList arrHYL = GetLiepinCVIndustry();
                                    foreach (string strIndutry in arrHYL)
                                    {
                                        r = new Regex("公司行业："+strIndutry + "[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}：");
                                        m = r.Match(work0);
                                        gps = m.Groups;
                                        if (gps[0].Value != "")
                                        {
                                            ticW.strTitle = gps[0].Value.Trim().Replace("公司行业：","").Replace("工作地点：","").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace(strIndutry, "").Replace("未填写","").Replace("薪酬情况：","");                                        
                                            break;
                                        }
                                    }
                                }
                                if (ticW.strTitle.Trim() == "")
                                {
                                    ArrayList arrHYL = GetLiepinCVIndustry();
                                    foreach (string strIndutry in arrHYL)
                                    {
                                        r = new Regex(strIndutry + "[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}：");
                                        m = r.Match(work0);
                                        gps = m.Groups;
                                        if (gps[0].Value != "")
                                        {
                                            ticW.strTitle = gps[0].Value.Trim().Replace("工作地点：", "").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace(strIndutry, "").Replace("未填写", "").Replace("薪酬情况：", "");
                                            break;
                                        }
                                    }
                                }
                                // Generic fallbacks ending at pay, report-to, subordinates, region
                                // (with an optional dash before it) and department (after a
                                // space).
                                if (ticW.strTitle.Trim() == "")
                                {
                                    if (ticW.strTitle.Trim() == "")
                                    {
                                        r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}薪酬情况：");
                                        m = r.Match(work0);
                                        gps = m.Groups;
                                        if (gps[0].Value != "")
                                        {
                                            ticW.strTitle = gps[0].Value.Trim().Replace("工作地点：", "").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace("薪酬情况：", "").Replace("薪酬情况：","");                                        
                                        }
                                    }

                                    if (ticW.strTitle.Trim() == "")
                                    {
                                        r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}汇报对象：");
                                        m = r.Match(work0);
                                        gps = m.Groups;
                                        if (gps[0].Value != "")
                                        {
                                            ticW.strTitle = gps[0].Value.Trim().Replace("工作地点：","").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace("薪酬情况：","");
                                        }
                                    }
                                    if (ticW.strTitle.Trim() == "")
                                    {
                                        r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}下属人数：");
                                        m = r.Match(work0);
                                        gps = m.Groups;
                                        if (gps[0].Value != "")
                                        {
                                            ticW.strTitle = gps[0].Value.Trim().Replace("工作地点：", "").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace("薪酬情况：","");
                                        }
                                    }
                                    if (ticW.strTitle.Trim() == "")
                                    {
                                        r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40}[\\-]{0,1}所在地区：");
                                        m = r.Match(work0);
                                        gps = m.Groups;
                                        if (gps[0].Value != "")
                                        {
                                            ticW.strTitle = gps[0].Value.Trim().Replace("工作地点：", "").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace("薪酬情况：", "");
                                        }
                                    }
                                    if (ticW.strTitle.Trim() == "")
                                    {
                                        r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9、]{2,40} 所在部门：");
                                        m = r.Match(work0);
                                        gps = m.Groups;
                                        if (gps[0].Value != "")
                                        {
                                            ticW.strTitle = gps[0].Value.Trim().Replace("工作地点：", "").Replace("汇报对象：", "").Replace("下属人数：", "").Replace("所在地区：", "").Replace("工作职责和业绩：", "").Replace("所在部门：", "").Replace("薪酬情况：", "");
                                        }
                                    }
                                }
                                // The detail starts at the first present marker in this order:
                                // duties, pay, department, report-to, subordinates, region,
                                // duties-and-achievements. Unlike the first pass, no breaks are
                                // added before the 1、–9、 list markers.
                                if (keyBZ2 > 0)
                                {
                                    ticW.strDetail = work0.Substring(keyBZ2, work0.Length - keyBZ2).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                }
                                else if (keyXinchou > 0)
                                {
                                    ticW.strDetail = work0.Substring(keyXinchou, work0.Length - keyXinchou).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                }
                                else if (keyBZDEPT > 0)
                                {
                                    ticW.strDetail = work0.Substring(keyBZDEPT,work0.Length - keyBZDEPT).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                }
                                else if (keyBZ > 0)
                                {
                                    ticW.strDetail = work0.Substring(keyBZ, work0.Length - keyBZ).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                }
                                else if (keyBZ3 > 0)
                                {
                                    ticW.strDetail = work0.Substring(keyBZ3, work0.Length - keyBZ3).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                }
                                else if (keyBZQU > 0)
                                {
                                    ticW.strDetail = work0.Substring(keyBZQU, work0.Length - keyBZQU).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                }
                                else if (keyBZ5 > 0)
                                {
                                    ticW.strDetail = work0.Substring(keyBZ5, work0.Length - keyBZ5).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("工作职责和业绩：", "\r\n工作职责和业绩：").Replace("1：", "\r\n1：").Replace("2：", "\r\n2：").Replace("3：", "\r\n3：").Replace("4：", "\r\n4：").Replace("5：", "\r\n5：").Replace("6：", "\r\n6：").Replace("7：", "\r\n7：").Replace("8：", "\r\n8：").Replace("9：", "\r\n9：").Replace("A、", "\r\nA、").Replace("B、", "\r\nB、").Replace("C、", "\r\nC、").Replace("D、", "\r\nD、").Replace("E、", "\r\nE、").Replace("F、", "\r\nF、").Replace("G、", "\r\nG、").Replace("H、", "\r\nH、").Replace("I、", "\r\nI、").Replace("J、", "\r\nJ、").Replace("K、", "\r\nK、").Replace("L、", "\r\nL、");
                                }
                                else if (ticW.strEnd.Trim() != "")
                                {
                                    int keyNowIndex = work0.IndexOf(ticW.strEnd.Trim());
                                    if (keyNowIndex > 0 && (work0.Length-keyNowIndex- ticW.strEnd.Length)>0)
                                    {
                                        ticW.strDetail = work0.Substring(keyNowIndex + ticW.strEnd.Length, work0.Length - keyNowIndex - ticW.strEnd.Length);
                                    }
                                }
                                if (ticW.strDetail.Trim() != "")
                                {
                                    // Main achievements start on their own line.
                                    ticW.strDetail = ticW.strDetail.Replace("主要业绩：", "\r\n主要业绩：");
                                }
                                //============================================
                                if (ticW.strCompany.Trim() != "" || ticW.strTitle.Trim() != "")
                                {
                                    // Without HTML titles, a title that still contains 公司 keeps
                                    // only what follows the last 公司, provided at least two
                                    // characters follow it: "ABCD公司销售经理" becomes 销售经理.
                                    if (ticW.strTitle.Trim() != "" && al_wk_com.Count==0)
                                    {
                                        int nindexC = ticW.strTitle.LastIndexOf("公司");
                                        if (nindexC > 0 && nindexC < ticW.strTitle.Length - 3)
                                        {
                                            ticW.strTitle = ticW.strTitle.Substring(nindexC + 2, ticW.strTitle.Length - nindexC - 2);
                                        }
                                    }
                                    if (ticW.strDetail.Trim() != "")
                                    {
                                        // Breaks go in before entry labels so each starts a line;
                                        // doubled breaks are then collapsed twice, as in the first
                                        // pass.
                                        ticW.strDetail = ticW.strDetail.Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：\r\n").Replace("薪酬情况：", "\r\n薪酬情况：").Replace("所在部门：", "\r\n所在部门：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职责业绩：", "\r\n职责业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                    }
                                    if (ticW.strTitle.Trim() == "")
                                    {
                                        GetWorkInfoTitleIndex(work0, ref ticW.strTitle);
                                    }
                                    if (ticW.strTitle.Trim() != "" && al_wk_com.Count==0)
                                    {
                                        // FormatTitle is applied only when the titles did not come
                                        // from the HTML.
                                        ticW.strTitle = FormatTitle(ticW.strTitle);
                                    }
                                    //再解析
                                    if (ticW.strDetail.Trim() != "")
                                    {
                                        // Heavier cleanup runs only when blAnanlyProject is set.
                                        // Tenure notes and the site's prompts ending in 询问TA
                                        // (short average tenure, unfilled years after graduation,
                                        // several jobs in a few years) are removed, 下属N人 becomes a
                                        // break, and a break follows 汇报.
                                        if (blAnanlyProject)
                                        {
                                            ticW.strDetail = this.FormatCompanyDetail(ticW.strDetail);
                                            ticW.strDetail = System.Text.RegularExpressions.Regex.Replace(ticW.strDetail, "\\([0-9]{1,2}年[0-9]{1,2}个月\\)", "");
                                            ticW.strDetail = System.Text.RegularExpressions.Regex.Replace(ticW.strDetail, "\\([0-9]{1,2}年\\)", "");
                                            ticW.strDetail = System.Text.RegularExpressions.Regex.Replace(ticW.strDetail, "\\([0-9]{1,2}个月\\)", "");
                                            ticW.strDetail = System.Text.RegularExpressions.Regex.Replace(ticW.strDetail, "最近[一两三]{1}份工作平均在职时间不足[0-9]{1}年询问TA", "");
                                            ticW.strDetail = System.Text.RegularExpressions.Regex.Replace(ticW.strDetail, "[高中大专本科]{2}毕业后[0-9]{1,2}年[0-9]{1,2}个月未填写工作经历询问TA", "");
                                            ticW.strDetail = System.Text.RegularExpressions.Regex.Replace(ticW.strDetail, "[高中大专本科]{2}毕业后[0-9]{1,2}年未填写工作经历询问TA", "");
                                            ticW.strDetail = System.Text.RegularExpressions.Regex.Replace(ticW.strDetail, "[高中大专本科]{2}毕业后[0-9]{1,2}个月未填写工作经历询问TA", "");
                                            ticW.strDetail = System.Text.RegularExpressions.Regex.Replace(ticW.strDetail, "候选人[0-9]{1}年内有[0-9]{1}段工作经历询问TA", "");
                                            ticW.strDetail = System.Text.RegularExpressions.Regex.Replace(ticW.strDetail, "下属[0-9]{1,4}人", "\r\n");
                                            ticW.strDetail = ticW.strDetail.Replace("汇报", "汇报\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                        }
                                    }
                                    // Added only after every step, so an entry needs a company or
                                    // a title to be listed at all.
                                    alWork.Add(ticW);
                                }
                                if (work == "")
                                    break;
                            }
                            catch (Exception exxitem)
                            {
                                // Any error inside one entry ends the second pass, keeping the
                                // entries already added.
                                break;
                            }
                        }
                    }
                    catch (Exception wwwww1)
                    {
                    }
                }

                //只有时间的话判断，以时间点分割工作经历
                if (alWork.Count > 0)
                {
                    //判断是否解析到工作经历但是无时间点分割，那么再次循环匹配
                    int isZhiYouTiao = 0;
                    // Counts the entries whose title is only 至今 or a two-digit month from 01 to
                    // 12.
                    foreach (TWork ticWmmm in alWork)
                    {
                        if (ticWmmm.strTitle.Trim() == "至今" || ticWmmm.strTitle.Trim() == "01" || ticWmmm.strTitle.Trim() == "02" || ticWmmm.strTitle.Trim() == "03" || ticWmmm.strTitle.Trim() == "04"
                            || ticWmmm.strTitle.Trim() == "05" || ticWmmm.strTitle.Trim() == "06" || ticWmmm.strTitle.Trim() == "07" || ticWmmm.strTitle.Trim() == "08" || ticWmmm.strTitle.Trim() == "09"
                            || ticWmmm.strTitle.Trim() == "10" || ticWmmm.strTitle.Trim() == "11" || ticWmmm.strTitle.Trim() == "12")
                        {
                            isZhiYouTiao++;
                        }
                    }
                    // When every entry is of that kind, the list is replaced by a single entry
                    // built from getTxt. This block has no handler of its own, so an exception
                    // here makes the whole method return false.
                    if (alWork.Count == isZhiYouTiao)
                    {
                        alWork = new ArrayList();
                        // Greedy across the text: from the work header to the last of at least two
                        // ongoing ranges.
                        r = new Regex("工作经历.+[0-9]{4}\\.[0-9]{2}\\-至今.+[0-9]{4}\\.[0-9]{2}\\-至今");
                        m = r.Match(getTxt);
                        gps = m.Groups;
                        if (gps[0].Value != "")
                        {
                            int tmpl = gps[0].Index;
                            TWork tw_tmp = new TWork();
                            string tmpTmp = gps[0].Value;
                            // The company is the text before the first '2' in the match, with the
                            // header word removed.
                            int inde = tmpTmp.IndexOf("2");
                            if (inde > 0)
                                tw_tmp.strCompany = tmpTmp.Substring(0, inde).Replace("工作经历", "");
                            r = new Regex("[0-9]{4}\\.[0-9]{2}\\-至今");
                            m = r.Match(tmpTmp);
                            gps = m.Groups;
                            if (gps[0].Value != "")
                            {
                                tw_tmp.strBegin = gps[0].Value.Replace("-至今", "");
                                tw_tmp.strEnd = "至今";
                            }

                            // The title is whatever remains after removing the company, begin,
                            // end, header and every hyphen.
                            tw_tmp.strTitle = tmpTmp.Replace(tw_tmp.strCompany, "").Replace(tw_tmp.strBegin, "").Replace(tw_tmp.strEnd, "").Replace("工作经历", "").Replace("-", "");
                            r = new Regex("[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}.+[0-9]{4}\\.[0-9]{2}\\-[0-9]{4}\\.[0-9]{2}");
                            // The search starts 20 characters past the header. The offset of the
                            // closed-range pair within that search is used as the detail length,
                            // counted from the header.
                            m = r.Match(getTxt.Substring(tmpl + 20, getTxt.Length - tmpl - 20));
                            gps = m.Groups;
                            if (gps[0].Value != "")
                            {
                                tw_tmp.strDetail = getTxt.Substring(tmpl, gps[0].Index);
                            }
                            if (tw_tmp.strDetail.Trim() != "")
                            {
                                tw_tmp.strDetail = this.FormatCompanyDetail(tw_tmp.strDetail);
                            }
                            alWork.Add(tw_tmp);
                        }
                    }
                }
                //教育经历解析
                string Pedu = "";

                string Pmajor = "";
                try
                {
                    // Education: the text from after 教育经历 to the nearest later label in al. When
                    // no label follows, the sentinel length fails the check and nothing is cut.
                    // Pmajor keeps the raw text for the parser.
                    if (iEducationalExperience > 0)
                    {
                        int tmpI = 1000000;
                        foreach (FlagItem fi1 in al)
                        {
                            if (fi1.Index > iEducationalExperience && fi1.Index < tmpI)
                            {
                                tmpI = fi1.Index;
                            }
                        }
                        if (tmpI - iEducationalExperience - FlagEduExper.Length < getTxt.Length)
                        {
                            Pedu = getTxt.Substring(iEducationalExperience + FlagEduExper.Length, tmpI - iEducationalExperience - FlagEduExper.Length).Replace("教育经历：", "").Replace("教育经历", "");
                            Pmajor = Pedu;
                            // A break follows 是否统招：是 or 否 (full-time enrolment yes or no), a break
                            // precedes 专业： (major), and tabs precede 学历： and 是否统招：.
                            Pedu = Pedu.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            Pedu = Pedu.Replace("专业：", "\r\n专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            PA0110 = Pedu;
                        }
                    }
                    if (Pmajor.Trim() != "")
                    {
                        // The parser receives the raw slice. When alEducation is non-empty
                        // afterwards, PA0110 is rebuilt from it, replacing the formatted slice.
                        GetEducationalExperienceForLiepin(Pmajor, iTypeAnD, true, filename);
                    }
                    //PA0110
                    if (alEducation.Count > 0)
                    {
                        PA0110 = "";
                        foreach (TWork w in alEducation)
                        {
                            // One block per entry: begin--end, then strCompany, strDept and
                            // strTitle separated by tabs, the detail on the next line, and a blank
                            // line.
                            PA0110 += w.strBegin + "--" + w.strEnd + "\t" + w.strCompany + "\t" + w.strDept + "\t" + w.strTitle + "\r\n" + w.strDetail + "\r\n\r\n";
                        }
                    }
                }
                catch (Exception exx)
                {
                }
                //项目经历
                string Ppx = "";
                try
                {
                    // Project and self-evaluation text are read only when blAnanlyProject is set.
                    if (blAnanlyProject)
                    {
                        if (iProjectExperience > 0)
                        {
                            int tmpI = 1000000;
                            foreach (FlagItem fi1 in al)
                            {
                                // The listed values are never accepted as the end of the project
                                // slice.
                                if (fi1.Index > iProjectExperience && fi1.Index < tmpI && fi1.Value != "手机" && fi1.Value != "公司：" && fi1.Value != "项目职务：" && fi1.Value != "所在公司：" && fi1.Value != "项目简介：" && fi1.Value != "项目职责：" && fi1.Value != "项目业绩：" && fi1.Value != "职务：")
                                {
                                    tmpI = fi1.Index;
                                }
                            }
                            if (tmpI - iProjectExperience - FlagPExperience.Length < getTxt.Length)
                            {
                                Ppx = getTxt.Substring(iProjectExperience + FlagPExperience.Length, tmpI - iProjectExperience - FlagPExperience.Length).Replace("项目经历", "");
                                // Breaks go before the project sub-labels (introduction, duties,
                                // role, company), after 工作任务： and after sentence ends.
                                Ppx = Ppx.Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                                PPX1 = Ppx;
                                if (blAnanlyProject)
                                {
                                    // The formatted slice is stored in PPX1 and passed, with both
                                    // source texts, to GetProjectExperienceForLiepinByHr.
                                    GetProjectExperienceForLiepinByHr(getTxt, sourceHtml, PPX1, filename, true, 1);
                                }
                            }
                        }
                        //自我评价
                        if (iSelfInfo > 0)
                        {
                            int tmpI = 1000000;
                            foreach (FlagItem fi1 in al)
                            {
                                if (fi1.Index > iSelfInfo && fi1.Index < tmpI)
                                {
                                    tmpI = fi1.Index;
                                }
                            }
                            // Self-evaluation runs to the next label, or to the end of getTxt when
                            // no label follows. Either way it is capped at 800 characters before
                            // FormatCompanyDetail.
                            if (tmpI - iSelfInfo - FlagSelfInfo.Length < getTxt.Length && tmpI - iSelfInfo - FlagSelfInfo.Length > 0)
                            {
                                PAdvantage = getTxt.Substring(iSelfInfo + FlagSelfInfo.Length, tmpI - iSelfInfo - FlagSelfInfo.Length);
                                if (PAdvantage.Length > 800)
                                {
                                    PAdvantage = PAdvantage.Substring(0, 800);
                                }
                                PAdvantage = this.FormatCompanyDetail(PAdvantage);
                            }
                            else if (tmpI == 1000000 && getTxt.Length - iSelfInfo - FlagSelfInfo.Length > 0)
                            {
                                PAdvantage = getTxt.Substring(iSelfInfo + FlagSelfInfo.Length, getTxt.Length - iSelfInfo- FlagSelfInfo.Length);
                                if (PAdvantage.Length > 800)
                                {
                                    PAdvantage = PAdvantage.Substring(0, 800);
                                }
                                PAdvantage = this.FormatCompanyDetail(PAdvantage);
                            }
                            if (PAdvantage.Trim() != "")
                            {
                                // Trailing sections are cut off: 其他信息 (other information), TA的求职问答
                                // (job-seeking Q&A) and 简历透镜. Each cut applies only when the
                                // phrase is found after position 0 and a few characters before the
                                // end.
                                int ntc = PAdvantage.LastIndexOf("其他信息");
                                if (ntc > 0 && ntc < PAdvantage.Length - 5)
                                {
                                    PAdvantage = PAdvantage.Substring(0, ntc);
                                }
                                ntc = PAdvantage.IndexOf("TA的求职问答");
                                if (ntc > 0 && ntc < PAdvantage.Length - 8)
                                {
                                    PAdvantage = PAdvantage.Substring(0, ntc);
                                }
                                ntc = PAdvantage.LastIndexOf("简历透镜");
                                if (ntc > 0 && ntc < PAdvantage.Length - 5)
                                {
                                    PAdvantage = PAdvantage.Substring(0, ntc);
                                }
                            }
                        }
                    }

                }
                catch (Exception exx1)
                {
                }
                #region 获得开始结束时间
                // Fills WorkBegin1 and WorkEnd1 by reference. When fromFlag is 4, they are
                // overwritten further below.
                GetWorkBeginEndDateForLiePin(getTxt,ref WorkBegin1, ref WorkEnd1);
                #endregion
                //姓名解析
                string Pname = "";
                // Unlike most labels, the name label is accepted at position 0.
                if (isex >= 0)
                {
                    int tmpIndex = 1000000;
                    string strContentEnd = "";
                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > isex && fi.Index < tmpIndex)
                        {
                            tmpIndex = fi.Index;
                            strContentEnd = fi.Value;
                        }
                    }
                    if (tmpIndex - isex - FlagName.Length < getTxt.Length && tmpIndex - isex - FlagName.Length>0)
                    {
                        // Colons and a glued 性别男 or 性别女 (gender male or female) are removed. The
                        // fallbacks below run only while the name is still empty.
                        Pname = getTxt.Substring(isex + FlagName.Length, tmpIndex - isex - FlagName.Length).Replace("：", "").Replace(":", "").Replace("性别男", "").Replace("性别女", "");
                    }
                }
                if (Pname.Trim() == "")
                {
                    // 候选人 ("candidate"), an optional colon, 2–4 characters and a gender character.
                    // The final character is dropped, so "候选人：XY男" gives XY.
                    r = new Regex("候选人[：]{0,1}[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,4}[男女]{1}");
                    m = r.Match(getTxt);
                    gps = m.Groups;
                    if (gps[0].Value.Trim() != "")
                    {
                        Pname = gps[0].Value.Replace("候选人", "").Replace("：","");
                        Pname = Pname.Substring(0, Pname.Length - 1);
                    }
                }
                if (Pname.Trim() == "")
                {
                    // An HTML element with class c-name holding 2–3 characters before the next
                    // tag.
                    r = new Regex("c-name\">[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕0-9]{2,3}<");
                    m = r.Match(sourceHtml);
                    gps = m.Groups;
                    if (gps[0].Value.Trim() != "")
                    {
                        Pname = gps[0].Value.Replace("c-name\">", "").Replace("<", "");
                    }
                }
                if (Pname.Trim() == "")
                {
                    // A name followed by the name-protection notice. A result of exactly "com" is
                    // discarded, because the class admits Latin letters and text ending in ".com"
                    // right before the marker yields it.
                    r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕*]{2,3}（TA设置了姓名保护）");
                    m = r.Match(getTxt);
                    gps = m.Groups;
                    if (gps[0].Value.Trim() != "")
                    {
                        Pname = gps[0].Value.Replace("（TA设置了姓名保护）", "");
                        if (Pname == "com")
                        {
                            Pname = "";
                        }
                    }
                }
                if (Pname.Trim() == "")
                {
                    // Four characters from an activity word set (for example 刚刚活跃 or 当前在线) before
                    // the resume-update-time label. Only the six listed phrases are removed, so
                    // any other four-character combination stays in the name.
                    r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕*]{2,3}[最近今天日刚刚当前活跃在线]{4}更新简历时间：");
                    m = r.Match(getTxt);
                    gps = m.Groups;
                    if (gps[0].Value.Trim() != "")
                    {
                        Pname = gps[0].Value.Replace("刚刚活跃更新简历时间：", "").Replace("当前活跃更新简历时间：","").Replace("今日活跃更新简历时间：","").Replace("今天活跃更新简历时间：","").Replace("最近活跃更新简历时间：","").Replace("当前在线更新简历时间：","");
                        if (Pname == "com")
                        {
                            Pname = "";
                        }
                    }
                }
                if (Pname.Trim() == "")
                {
                    // A relative activity such as 7天内活跃 before the update-time label, removed by
                    // pattern.
                    r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕*]{2,3}[0-9]{1,2}[个月天内前]{2}活跃更新简历时间：");
                    m = r.Match(getTxt);
                    gps = m.Groups;
                    if (gps[0].Value.Trim() != "")
                    {
                        Pname = System.Text.RegularExpressions.Regex.Replace(gps[0].Value, "[0-9]{1,2}[个月天内前]{2}活跃更新简历时间：", "");
                        if (Pname == "com")
                        {
                            Pname = "";
                        }
                    }
                }
                if (Pname.Trim() == "")
                {
                    r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕*]{2,3}更新简历时间：");
                    m = r.Match(getTxt);
                    gps = m.Groups;
                    if (gps[0].Value.Trim() != "")
                    {
                        Pname = gps[0].Value.Replace("更新简历时间：", "");
                        // A match that is "com" or contains 在线 ("online") is rejected, and the
                        // search is repeated with 在线 required directly before the label.
                        if (Pname == "com" || Pname.IndexOf("在线")>=0)
                        {
                            Pname = "";
                            //[溆浦][最近7天内活跃在线更新简历时间：][/溆浦][刚刚][/刚刚][活跃更新简历时间：]
                            r = new Regex("[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕*]{2,3}在线更新简历时间：");
                            m = r.Match(getTxt);
                            gps = m.Groups;
                            if (gps[0].Value.Trim() != "")
                            {
                                Pname = gps[0].Value.Replace("在线更新简历时间：", "");
                            }
                        }
                    }
                }
                if (Pname.Trim() == "")
                {
                    // The last resort hands getTxt and filename to GetNameIndex.
                    GetNameIndex(getTxt, ref Pname, filename);                
                }
                if (Pname.Trim() != "")
                {
                    // PPYDM is derived from the name by GetBaseInfo.Convert, and only when a name
                    // was found.
                    this.PPYDM = GetBaseInfo.Convert(Pname, false);
                }
                //性别解析
                string Pxingbie = "";
                if (isex1 > 0)
                {
                    int tmpIndex = 1000000;
                    string strContentEnd = "";
                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > isex1 && fi.Index < tmpIndex)
                        {
                            tmpIndex = fi.Index;
                            strContentEnd = fi.Value;
                        }
                    }
                    if (tmpIndex - isex1 - FlagXingbie.Length < getTxt.Length)
                    {
                        // Gender from its label, read only when the label sits after position 0;
                        // the age patterns below may overwrite it.
                        Pxingbie = getTxt.Substring(isex1 + FlagXingbie.Length, tmpIndex - isex1 - FlagXingbie.Length).Replace("：", "").Replace(":", "");
                    }
                }
                //现况
                string PCurrent = "0";
                // Current salary: the text after 目前薪资： up to the next label. A value in 元/月
                // becomes an annual figure in ten-thousands and overwrites PannualSalary; for
                // example, 20000元/月 gives 24.
                if (jing_B > 0)
                {
                    int tmpIndex = 1000000;
                    string strContentEnd = "";
                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > jing_B && fi.Index < tmpIndex && fi.Value != "手机")
                        {
                            tmpIndex = fi.Index;
                            strContentEnd = fi.Value;
                        }
                    }
                    if (tmpIndex - jing_B - FlagXingbie.Length < getTxt.Length)
                    {
                        PCurrent = getTxt.Substring(jing_B + FlagSalaryB.Length, tmpIndex - jing_B - FlagSalaryB.Length).Replace("：", "").Replace(":", "");
                    }
                    if (PCurrent.IndexOf("元/月") > 0)
                    {
                        PCurrent = PCurrent.Substring(0, PCurrent.IndexOf("元/月"));
                        if (GetBaseInfo.IsNum(PCurrent))
                        {
                            PCurrent = Convert.ToString(int.Parse(PCurrent) * 12 / 10000);
                            this.PannualSalary = PCurrent;
                        }
                    }
                }
                //电话
                string phone = "";
                if (blAnanlyProject)
                {
                    if (phone == "")
                    {
                        // A mobile number is an 11-digit run starting with 1 after one of four
                        // labels, tried in order: 手机号码, 联系电话, 联系方式 (colon optional), 手机.
                        r = new Regex("手机号码：1[0-9]{10}");
                        m = r.Match(getTxt);
                        gps = m.Groups;
                        if (gps[0].Value != "")
                        {
                            phone = gps[0].Value.Trim().Replace("手机号码：", "");
                        }
                    }
                    if (phone == "")
                    {
                        r = new Regex("联系电话：1[0-9]{10}");
                        m = r.Match(getTxt);
                        gps = m.Groups;
                        if (gps[0].Value != "")
                        {
                            phone = gps[0].Value.Trim().Replace("联系电话：", "");
                        }
                    }
                    if (phone == "")
                    {
                        r = new Regex("联系方式[：]{0,1}1[0-9]{10}");
                        m = r.Match(getTxt);
                        gps = m.Groups;
                        if (gps[0].Value != "")
                        {
                            phone = gps[0].Value.Trim().Replace("联系方式", "").Replace("：", "").Trim();
                        }
                    }
                    if (phone == "")
                    {
                        r = new Regex("手机：1[0-9]{10}");
                        m = r.Match(getTxt);
                        gps = m.Groups;
                        if (gps[0].Value != "")
                        {
                            phone = gps[0].Value.Trim().Replace("手机：", "");
                        }
                    }
                    // For file names containing "doc", the helper extractors run on the whole
                    // text, then from the name label onward, and finally on the whole text again.
                    if (phone.Trim() == "" && filename.ToLower().IndexOf("doc") > 0)
                    {
                        try
                        {
                            phone = GetphoneZhaoPin1(getTxt);
                            if (phone.Trim() == "")
                            {
                                if(isex > 0)
                                    phone = Getphone51job(getTxt.Substring(isex, getTxt.Length - isex));
                                if(phone.Trim()=="")
                                    phone = Getphone51job(getTxt);
                            }
                        }
                        catch (Exception exxs)
                        {
                        }
                        // Each match is at most one character outside U+0000–U+00FF followed by at
                        // most one ASCII letter, so every such character and every ASCII letter is
                        // removed, leaving digits and punctuation.
                        phone = System.Text.RegularExpressions.Regex.Replace(phone, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                    }
                }

                //解析email
                string PEmail = "";
                if (blAnanlyProject)
                {
                    phone=phone.Trim();
                    // An email glued directly after the 11-character phone number is taken by
                    // dropping the first 11 characters of the match.
                    if (phone.Trim() != "" && phone.Length == 11)
                    {
                        r = new Regex(phone+"[a-zA-Z\\.\\-_0-9]+@[0-9a-z-A-Z]+\\.[a-zA-Z]{2,3}");
                        m = r.Match(getTxt);
                        gps = m.Groups;
                        if (gps[0].Value != "")
                        {
                            PEmail = gps[0].Value.Trim();
                            PEmail = PEmail.Substring(11, PEmail.Length - 11);
                        }
                    }
                    if (PEmail.Trim() == "")
                    {
                        // Otherwise the email comes from gb.getEmail over the whole text.
                        PEmail = gb.getEmail(getTxt).ToString();
                    }
                    if (PEmail != "")
                    {
                        PEmail = PEmail.ToLower();
                        // Label text caught in front of the address is removed by cutting after
                        // 电子邮件, "email" or "e-mail". The value was lower-cased first, so one
                        // spelling of each is enough, and "e-mail" does not contain "email", so
                        // the branch order does not swallow it.
                        if (PEmail.IndexOf("电子邮件") >= 0)
                        {
                            int nInxx = PEmail.IndexOf("电子邮件");
                            PEmail = PEmail.Substring(nInxx + 4, PEmail.Length - nInxx - 4);
                        }
                        else if (PEmail.IndexOf("email") >= 0)
                        {
                            int nInxx = PEmail.IndexOf("email");
                            PEmail = PEmail.Substring(nInxx + 5, PEmail.Length - nInxx - 5);
                        }
                        else if (PEmail.IndexOf("e-mail") >= 0)
                        {
                            int nInxx = PEmail.IndexOf("e-mail");
                            PEmail = PEmail.Substring(nInxx + 6, PEmail.Length - nInxx - 6);
                        }
                    }
                    // A result longer than 80 characters is replaced by gb.getEmailFor51job, and
                    // emptied if that is also longer than 80.
                    if (PEmail.Length > 80)
                    {
                        PEmail = gb.getEmailFor51job(getTxt);
                        if (PEmail.Length > 80)
                        {
                            PEmail = "";
                        }
                    }
                    // A phone number still stuck to the front of the address is removed when '@'
                    // sits past index 13.
                    if (PEmail.Trim() != "" && phone.Trim() != "" && PEmail.IndexOf(phone) == 0 && PEmail.IndexOf("@") > 13)
                    {
                        PEmail = PEmail.Substring(11, PEmail.Length - 11);
                    }
                    if (PEmail.Trim() != "")
                    {
                        PEmail = this.FormatEmail(PEmail);
                    }
                }
                //年龄
                string PAge = "";
                if (PAge.Trim() == "")
                {
                    // Age fallbacks in order: 男 or 女 followed by NN岁 (which also sets gender), NN岁
                    // alone, 年龄：NN, the age-label slice, and 男·NN岁 or 女·NN岁.
                    r = new Regex("[男女]{1}[0-9]{2}岁");
                    m = r.Match(getTxt);
                    gps = m.Groups;
                    if (gps[0].Value != "")
                    {
                        if (gps[0].Value.IndexOf("男") == 0)
                        {
                            Pxingbie = "男";
                        }
                        if (gps[0].Value.IndexOf("女") == 0)
                        {
                            Pxingbie = "女";
                        }
                        PAge = gps[0].Value.Trim().Replace("男", "").Replace("女", "").Replace("岁", "");
                    }
                }
                if (PAge.Trim() == "")
                {
                    r = new Regex("[0-9]{2}岁");
                    m = r.Match(getTxt);
                    gps = m.Groups;
                    if (gps[0].Value != "")
                    {
                        PAge = gps[0].Value.Trim().Replace("岁", "");
                    }
                }
                if (PAge.Trim() == "")
                {
                    r = new Regex("年龄：[0-9]{2}");
                    m = r.Match(getTxt);
                    gps = m.Groups;
                    if (gps[0].Value != "")
                    {
                        PAge = gps[0].Value.Trim().Replace("年龄：", "");
                    }
                }
                if (PAge.Trim() == "" && iyear > 0)
                {
                    int tmpIndex = 1000000;
                    string strContentEnd = "";
                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > iyear && fi.Index < tmpIndex)
                        {
                            tmpIndex = fi.Index;
                            strContentEnd = fi.Value;
                        }
                    }
                    if (tmpIndex - iyear - FlagAge.Length < getTxt.Length)
                    {
                        PAge = getTxt.Substring(iyear + FlagAge.Length, tmpIndex - iyear - FlagAge.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (PAge.Trim() == "")
                {
                    r = new Regex("[男女]{1}·[0-9]{2}岁");
                    m = r.Match(getTxt);
                    gps = m.Groups;
                    if (gps[0].Value != "")
                    {
                        if (gps[0].Value.IndexOf("男") >= 0)
                        {
                            Pxingbie = "男";
                        }
                        if (gps[0].Value.IndexOf("女") >= 0)
                        {
                            Pxingbie = "女";
                        }
                        PAge = gps[0].Value.Replace("男·", "").Replace("女·", "").Replace("岁", "");
                    }
                }
                if (Pxingbie == "")
                {
                    if (blAnanlyProject)
                    {
                        // Gender from the HTML. "#female" does not contain "#male", so the first
                        // test cannot match a female page.
                        if (sourceHtml.IndexOf("#male") > 0)
                            Pxingbie = "男";
                        else if (sourceHtml.IndexOf("#female") > 0)
                            Pxingbie = "女";
                    }
                }
                //学历
                string Pydcd = "";
                // Education level from 学历：, else from Pedu. Levels are tested from highest to
                // lowest, so the highest one present wins. 博士后 must come before 博士, because "·博士后"
                // contains "·博士". 中专 is the only level matched without the middle dot.
                if (jing_C > 0)
                {
                    int tmpIndex = 1000000;
                    string strContentEnd = "";
                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > jing_C && fi.Index < tmpIndex)
                        {
                            tmpIndex = fi.Index;
                            strContentEnd = fi.Value;
                        }
                    }
                    if (tmpIndex - jing_C - FlagCollageC.Length < getTxt.Length)
                    {
                        Pydcd = getTxt.Substring(jing_C + FlagCollageC.Length, tmpIndex - jing_C - FlagCollageC.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (Pydcd.Trim() == "" && Pedu.Trim() != "")
                {
                    if (Pedu.IndexOf("·博士后") > 0)
                    {
                        Pydcd = "博士后";
                    }
                    else if (Pedu.IndexOf("·博士") > 0)
                    {
                        Pydcd = "博士";
                    }
                    else if (Pedu.IndexOf("·硕士") > 0)
                    {
                        Pydcd = "硕士";
                    }
                    else if (Pedu.IndexOf("·本科") > 0)
                    {
                        Pydcd = "本科";
                    }
                    else if (Pedu.IndexOf("·大专") > 0)
                    {
                        Pydcd = "大专";
                    }
                    else if (Pedu.IndexOf("·高中") > 0)
                    {
                        Pydcd = "高中";
                    }
                    else if (Pedu.IndexOf("中专") > 0)
                    {
                        Pydcd = "中专";
                    }
                }
                //获得居住地
                string pjuzhu = "";
                // Residence from 所在地：, else from a summary such as 上海工作5年30岁, which gives 上海. That
                // value is accepted only when the HTML has an element titled with exactly that
                // text; the A-B form follows, then two characters after 工作地点： or 地点：.
                if (ijuzhu > 0)
                {
                    int tmpIndex = 1000000;
                    string strContentEnd = "";
                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > ijuzhu && fi.Index < tmpIndex)
                        {
                            tmpIndex = fi.Index;
                            strContentEnd = fi.Value;
                        }
                    }
                    if (tmpIndex - ijuzhu - FlagJuzhu.Length < getTxt.Length)
                    {
                        pjuzhu = getTxt.Substring(ijuzhu + FlagJuzhu.Length, tmpIndex - ijuzhu - FlagJuzhu.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (pjuzhu.Trim() == "")
                {
                    r = new Regex("[\\u4e00-\\u9fa5]{2,3}工作[0-9]{1,2}年[0-9]{1,2}岁");
                    m = r.Match(getTxt);
                    gps = m.Groups;
                    if (gps[0].Value != "")
                    {
                        pjuzhu = gps[0].Value;
                        pjuzhu = System.Text.RegularExpressions.Regex.Replace(pjuzhu, "工作[0-9]{1,2}年[0-9]{1,2}岁", "");
                        if (sourceHtml.IndexOf("title=\"" + pjuzhu + "\"") < 0)
                        {
                            pjuzhu = "";
                        }
                    }
                }
                if (pjuzhu.Trim() == "")
                {
                    r = new Regex("[\\u4e00-\\u9fa5]{2,3}-[\\u4e00-\\u9fa5]{2,3}工作[0-9]{1,2}年[0-9]{1,2}岁");
                    m = r.Match(getTxt);
                    gps = m.Groups;
                    if (gps[0].Value != "")
                    {
                        pjuzhu = gps[0].Value;
                        pjuzhu = System.Text.RegularExpressions.Regex.Replace(pjuzhu, "工作[0-9]{1,2}年[0-9]{1,2}岁", "");
                        if (sourceHtml.IndexOf("title=\"" + pjuzhu + "\"") < 0)
                        {
                            pjuzhu = "";
                        }
                    }
                }
                if (pjuzhu.Trim() == "")
                {
                    r = new Regex("工作地点：[\\u4e00-\\u9fa5]{2}");
                    m = r.Match(getTxt);
                    gps = m.Groups;
                    if (gps[0].Value != "")
                    {
                        pjuzhu = gps[0].Value.Trim().Replace("工作地点：", "");
                    }
                }
                if (pjuzhu.Trim() == "")
                {
                    r = new Regex("地点：[\\u4e00-\\u9fa5]{2}");
                    m = r.Match(getTxt);
                    gps = m.Groups;
                    if (gps[0].Value != "")
                    {
                        pjuzhu = gps[0].Value.Trim().Replace("地点：", "");
                    }
                }
                //工作年限
                if (iworkyear > 0)
                {
                    int tmpIndex = 1000000;
                    string strContentEnd = "";
                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > iworkyear && fi.Index < tmpIndex)
                        {
                            tmpIndex = fi.Index;
                            strContentEnd = fi.Value;
                        }
                    }
                    if (tmpIndex - iworkyear - Flagworkyear.Length < getTxt.Length)
                    {
                        getTxt.Substring(iworkyear + Flagworkyear.Length, tmpIndex - iworkyear - Flagworkyear.Length).Replace("：", "").Replace(":", "");
                    }
                }
                //目前行业
                string pjob = "";
                // Current industry from its label, stored into PA0203.
                if (iindudty > 0)
                {
                    int tmpIndex = 1000000;
                    string strContentEnd = "";
                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > iindudty && fi.Index < tmpIndex)
                        {
                            tmpIndex = fi.Index;
                            strContentEnd = fi.Value;
                        }
                    }
                    if (tmpIndex - iindudty - FlagCompanyType.Length < getTxt.Length)
                    {
                        pjob = getTxt.Substring(iindudty + FlagCompanyType.Length, tmpIndex - iindudty - FlagCompanyType.Length).Replace("：", "").Replace(":", "");
                    }
                }
                this.PA0203 = pjob;
                //所属公司
                string pGongsi = "";
                // Current company from its label, stored into PF4 at the end.
                if (icompanyname > 0)
                {
                    int tmpIndex = 1000000;
                    string strContentEnd = "";
                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > icompanyname && fi.Index < tmpIndex)
                        {
                            tmpIndex = fi.Index;
                            strContentEnd = fi.Value;
                        }
                    }
                    if (tmpIndex - icompanyname - FlagCompanyName.Length < getTxt.Length)
                    {
                        pGongsi = getTxt.Substring(icompanyname + FlagCompanyName.Length, tmpIndex - icompanyname - FlagCompanyName.Length).Replace("：", "").Replace(":", "");
                    }
                }
                //职位
                string pzhiwei = "";
                // Current position from its label, stored into PA0206 at the end.
                if (iposition > 0)
                {
                    int tmpIndex = 1000000;
                    string strContentEnd = "";
                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > iposition && fi.Index < tmpIndex)
                        {
                            tmpIndex = fi.Index;
                            strContentEnd = fi.Value;
                        }
                    }
                    if (tmpIndex - iposition - FlagCompanyTitle.Length < getTxt.Length)
                    {
                        pzhiwei = getTxt.Substring(iposition + FlagCompanyTitle.Length, tmpIndex - iposition - FlagCompanyTitle.Length).Replace("：", "").Replace(":", "");
                    }
                }
                //年薪
                string pnianxin = "";
                if (blAnanlyProject)
                {
                    if (isalry > 0)
                    {
                        int tmpIndex = 1000000;
                        string strContentEnd = "";
                        foreach (FlagItem fi in al)
                        {
                            if (fi.Index > isalry && fi.Index < tmpIndex)
                            {
                                tmpIndex = fi.Index;
                                strContentEnd = fi.Value;
                            }
                        }
                        if (tmpIndex - isalry - FlagCompanySalary.Length < getTxt.Length)
                        {
                            pnianxin = getTxt.Substring(isalry + FlagCompanySalary.Length, tmpIndex - isalry - FlagCompanySalary.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    // Used when both the label slice and PannualSalary are empty. An "Nk×MM薪"
                    // title in the HTML gives N thousand a month times 12, in ten-thousands; for
                    // example, 25k×14薪 gives 25 × 1000 × 12 / 10000 = 30.
                    if (pnianxin.Trim() == "" && this.PannualSalary=="")
                    {
                        try
                        {
                            r = new Regex("title=\"[0-9]{1,3}k×[0-9]{2}薪");
                            m = r.Match(sourceHtml);
                            gps = m.Groups;
                            if (gps[0].Value != "")
                            {
                                pnianxin = gps[0].Value;
                                pnianxin = System.Text.RegularExpressions.Regex.Replace(pnianxin, "k×[0-9]{2}薪", "").Replace("title=\"", "");
                                if (pnianxin.Trim() != "" && GetBaseInfo.IsNum(pnianxin))
                                {
                                    pnianxin = Convert.ToString(int.Parse(pnianxin) * 1000 * 12 / 10000);
                                    this.PannualSalary = pnianxin;
                                }
                            }
                        }
                        catch (Exception exx)
                        {
                        }
                    }
                }            
                //工作地点
                string pGong = "";
                // Expected city from its label. PA0202 keeps only the first two characters, so
                // 北京朝阳 gives 北京.
                if (iwantcity >0)
                {
                    int tmpIndex = 1000000;
                    string strContentEnd = "";
                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > iwantcity && fi.Index < tmpIndex)
                        {
                            tmpIndex = fi.Index;
                            strContentEnd = fi.Value;
                        }
                    }
                    if (tmpIndex - iwantcity - FlagWantCity.Length < getTxt.Length)
                    {
                        pGong = getTxt.Substring(iwantcity + FlagWantCity.Length, tmpIndex - iwantcity - FlagWantCity.Length).Replace("：", "").Replace(":", "");
                        if (pGong.Length > 2)
                        {
                            this.PA0202 = pGong.Substring(0, 2);
                        }
                        else
                        {
                            this.PA0202 = pGong;
                        }
                    }
                }
                //解析学校
                r = new Regex("教育经历：[0-9]{4}[\\.0-9\\/\\-至今\\u4e00-\\u9fa5a-zA-Z]{2,30}[大学院校]{2}");
                m = r.Match(getTxt);
                gps = m.Groups;
                if (gps[0].Value != "")
                {
                    this.PSchool = gps[0].Value.Replace("教育经历：", "");
                }
                else
                {
                    r = new Regex("教育经历[\\.0-9\\/\\-至今\\u4e00-\\u9fa5a-zA-Z]{2,30}（");
                    m = r.Match(getTxt);
                    gps = m.Groups;
                    if (gps[0].Value != "")
                    {
                        this.PSchool = gps[0].Value.Replace("教育经历", "");
                        if (PSchool.Length > 2)
                        {
                            this.PSchool = this.PSchool.Substring(0, this.PSchool.Length - 1);
                        }
                    }
                }
                //FROM SF  
                if (fromFlag == 4)
                {
                    r = new Regex("工作经历[：]{0,1}[0-9]{4}[\\.0-9\\/\\-至今]{2,30}");
                    m = r.Match(getTxt);
                    gps = m.Groups;
                    int index = gps[0].Index;
                    string str = gps[0].Value;
                    if (str.Trim() != "")
                    {
                        str = str.Replace("工作经历", "").Replace("：", "");
                        int i1 = str.IndexOf("-");
                        if (i1 > 0)
                        {
                            this.WorkBegin1 = str.Substring(0, i1);
                            this.WorkEnd1 = str.Substring(i1 + 1, str.Length - i1 - 1);
                        }
                    }
                    else
                    {
                        r = new Regex("工作经历[：]{0,1}[\\.0-9\\/\\-至今]{2,30}");
                        m = r.Match(getTxt);

                        gps = m.Groups;
                        index = gps[0].Index;
                        str = gps[0].Value;
                        if (str.Trim() != "")
                        {
                            str = str.Replace("工作经历", "").Replace("：", "");
                            int i1 = str.IndexOf("-");
                            if (i1 > 0)
                            {
                                this.WorkBegin1 = str.Substring(0, i1);
                                this.WorkEnd1 = str.Substring(i1 + 1, str.Length - i1 - 1);
                            }
                        }
                    }
                }
                // A residence longer than three characters is cut to its first two, so 上海-浦东
                // becomes 上海. Exactly three characters are kept.
                if (pjuzhu.Length > 3)
                {
                    pjuzhu = pjuzhu.Substring(0, 2);
                }
                //详细居住地
                this.PjuzhuAdd = pjuzhu;
                // The collected values are copied into the object's fields only here, so an
                // exception earlier in this section leaves these fields unchanged.
                this.PA0206 = pzhiwei;
                this.Pphone51job = phone;
                this.PjobuseSex = Pxingbie;
                this.PF4 = pGongsi;
                // A numeric age becomes a birth year relative to the current clock year; for
                // example, age 30 gives the current year minus 30. Non-numeric text is stored in
                // PbirthDay unchanged.
                if (PAge.Trim() != "" && GetBaseInfo.IsNum(PAge))
                {
                    int nAge = int.Parse(PAge);
                    nAge = DateTime.Now.Year - nAge;
                    PAge = nAge.ToString();
                }
                this.PbirthDay = PAge;
                this.Pusernamejob = Pname;
                this.Pxueli = Pydcd;
                this.Pemail = PEmail;
                // Reaching this line means no exception escaped, even if some sections found
                // nothing.
                return true;
            }
            catch (Exception)
            {
                // An exception outside the inner handlers ends up here, and fields set before it
                // keep their new values.
                return false;
            }
        }

        #endregion
    }
}
