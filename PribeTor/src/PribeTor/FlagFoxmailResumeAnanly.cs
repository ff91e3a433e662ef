/*
 * Works out which recruiting source an e-mailed or document résumé came from and returns a numeric
 * source code. It does this by searching the raw HTML and the cleaned text for fixed marker
 * strings. CheckCVSourceType is the entry point: it runs CheckFromWhereForDocForNewWWW, which also
 * stores its result in PCVSource, and then overrides that code using file-name and text checks.
 * CheckFromWhereForDoc is an older, shorter classifier that also writes PCVSource. The private
 * helpers pull a years-of-experience phrase out of the text and collapse repeated characters.
 * Fields, lists and helpers share no state with the classifiers beyond PCVSource.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using HtmlAgilityPack;
namespace PribeTor
{
    /// <summary>
    /// 用来 判断 分析不同来源的邮件简历
    /// </summary>
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// 简历来源
        /// </summary>
        public int PCVSource;
        /// <summary>
        /// Every public string field starts as an empty string, not null, so callers can call Trim
        /// or concatenate on any field that was never filled.
        /// </summary>
        public string Pusernamejob = "";
        public string PjobuseSex = "";
        public string PbirthDay = "";
        public string PjuzhuAdd = "";
        public string PjuzhuAddBM = "";
        public string PnianxinJob = "";
        public string PbizhongJob = "";
        public string Pemail = "";
        public string Phomephone51job = "";
        public string Pworkphone51job = "";
        public string Pphone51job = "";
        public string PnianxianJob = "";
        public string PhukouAdd = "";
        public string PhukouAddBM = "";
        public string PnamePYDM = "";
        public string Pxueli = "";
        public string PxueliBM = "";
        public string PjobXingzhi = "";
        public string PqiwangWorkAddress = "";
        public string PqiwangWorkAddressBM = "";
        public string PqiwangWorkJob = "";
        public string PqiwangZhineng = "";
        public string PqiwangGZ = "";
        public string PF1 = "";
        public string PF2 = "";
        public string PF3 = "";
        public string PA0206 = "";
        public string PA0105 = "";
        public string PF4 = "";
        public string PPYDM = "";
        public string PSchool = "";
        public string PA0203 = "";
        public string PA0204 = "";
        public string PCompanyCity = "";
        public string PannualSalary = "";
        public string PA0202 = "";
        /// <summary>
        /// These are non-generic lists, so the compiler does not check what element type callers
        /// add to them.
        /// </summary>
        public ArrayList alWork = new ArrayList();
        public ArrayList alEducation = new ArrayList();
        public ArrayList alProject = new ArrayList();
        public string PA0110 = "";
        public string PPX1 = "";
        public string PRecommend = "";
        public string PDept = "";
        public string PAdvantage = "";
        public string WorkBegin1 = "";
        public string WorkEnd1 = "";
        public FlagFoxmailResumeAnanly()
        {
        }
        /// <summary>
        /// Tries up to three patterns in turn and returns the first whole match, or an empty string
        /// if none match.
        /// </summary>
        private string GetnianxianJob(string getTxt)
        {

            ClearHtml objClearHtml = new ClearHtml();
            string Result = "";
            // The count allows one or two characters, either Chinese numerals or digits, so
            // "5年工作经验" and "十年工作经验" match, while "123年工作经验" only matches from "23".
            string regStrAlls = "[一二三四五六七八九十0-9]{1,2}年工作经验";
            Regex Reg = new Regex(regStrAlls);
            Match mat;
            GroupCollection groups;
            mat = Reg.Match(getTxt);
            groups = mat.Groups;
            // On a failed match, Groups[0].Value is an empty string, which is what sends control
            // into the fallbacks below.
            Result = groups[0].Value;
            if (Result.Trim() == "")
            {
                // Fallback one looks for a labelled form with an optional half- or full-width
                // colon and an optional trailing "年".
                regStrAlls = "工作年限[:：]{0,1}[一二三四五六七八九十0-9]{1,2}[年]{0,1}";
                Reg = new Regex(regStrAlls);
                mat = Reg.Match(getTxt);
                groups = mat.Groups;
                Result = groups[0].Value;
                if (Result.Trim() != "")
                {
                    // Only the label and colons are removed, so "工作年限：3年" returns "3年", not a bare
                    // number.
                    Result = Result.Replace("工作年限", "").Replace(":", "").Replace("：", "");
                }
                else
                {
                    // Fallback two returns a graduation date such as "2010年7月毕业" unchanged, so the
                    // caller gets either a duration or a date in the same return value.
                    regStrAlls = "[0-9]{4}年[0-9]{1,2}月毕业";
                    Reg = new Regex(regStrAlls);
                    mat = Reg.Match(getTxt);
                    groups = mat.Groups;
                    Result = groups[0].Value;
                }
            }
            return Result;
        }

        #region 识别doc文件型的简历的来源

        /// <summary>
        /// Classifies with a fixed priority chain over sourceHtml, then falls back to content
        /// heuristics over clearTxt. It returns 0 when nothing matches, and also writes the result
        /// to PCVSource.
        /// </summary>
        public int CheckFromWhereForDoc(string sourceHtml, string clearTxt)
        {
            int result = 0;

            GetBaseInfo objBasic = new GetBaseInfo();
            string zhaopin = "智联招聘";
            string job51 = "51job";
            string chinahr = "chinahr.com";

            // The result of GetMatchIndex is only tested against -1 and against greater than zero
            // here, so a marker found at position 0 is treated the same as not found.
            int icvsourcezhaopin = objBasic.GetMatchIndex(zhaopin, sourceHtml);
            if (icvsourcezhaopin == -1)
            {
                // If the first marker is absent, the image-host marker is tried instead, and its
                // index is used in the test below.
                icvsourcezhaopin = objBasic.GetMatchIndex("images.zhaopin.com", sourceHtml);
            }

            int icvsource51job = objBasic.GetMatchIndex(job51, sourceHtml);

            int icvsourcechinahr = objBasic.GetMatchIndex(chinahr, sourceHtml);

            // This branch is tested first, so a page that carries both this marker set and any
            // later marker is classified here.
            if (icvsourcezhaopin > 0 || clearTxt.IndexOf("智联简历") >= 0 || sourceHtml.IndexOf("ihr.zhaopin.com") > 0
               || sourceHtml.IndexOf(".zhaopin.cn/") > 0)
            {
                // Inside the first branch, a more specific brand marker takes priority over the
                // general one and gives 1111 instead of 1.
                if (objBasic.GetMatchIndex("智联卓聘", sourceHtml) > 0)
                {
                    result = 1111;
                }
                else
                {
                    result = 1;
                }
            }
            else if (icvsource51job > 0)
            {
                result = 2;
            }
            else if (icvsourcechinahr > 0 && sourceHtml.ToLower().IndexOf("text/html; charset=us-ascii") < 1)
            {
                result = 3;
            }
            else if (objBasic.GetMatchIndex("英才简历库简历", sourceHtml) > 0)
            {
                result = 3;
            }
            else if (objBasic.GetMatchIndex("liepin.com", sourceHtml) > 0 || objBasic.GetMatchIndex("liepin.cn", sourceHtml) > 0)
            {
                result = 4;
            }
            else if (objBasic.GetMatchIndex("智联卓聘", sourceHtml) > 0 || objBasic.GetMatchIndex("highpin.cn", sourceHtml) > 0)
            {
                result = 1111;
            }
            else if (objBasic.GetMatchIndex("58同城", sourceHtml) > 0)
            {
                result = 1112;
            }
            else if (objBasic.GetMatchIndex("赶集网", sourceHtml) > 0 || objBasic.GetMatchIndex("ganji.com", sourceHtml) > 0)
            {
                result = 1113;
            }
            else if (clearTxt.IndexOf("linkedin.com") > 0 && clearTxt.IndexOf("领英") > 0)//领英
            {
                result = 1114;
            }
            // The second stage runs only when no marker in the chain above matched.
            if (result == 0)
            {
                if (sourceHtml.IndexOf("zhaopin.com") > 0
                    && (sourceHtml.IndexOf("智联招聘") > 0 || sourceHtml.IndexOf("my.zhaopin.com") >= 0)) //智联
                {
                    result = 1;
                }
                else if (sourceHtml.IndexOf("www.shjob.cn") > 0)
                {
                    result = 23;
                }
                else if (sourceHtml.IndexOf("http://www.jobcn.com") > 0)
                {
                    result = 27;
                }
                else
                {
                    // IndexOf is a literal search, so the pipe is matched as a character, not as a
                    // regex alternation.
                    if (clearTxt.IndexOf("生|户口") > 0)//智联
                    {
                        result = 1;
                    }
                    else
                    {
                        // Lowering the text affects only the English keywords tested below,
                        // because Chinese and Japanese characters have no case.
                        clearTxt = clearTxt.ToLower();
                        // This test is deliberately broad: one occurrence of the name label, the
                        // character "男", or "简历" past the first position is enough to give the
                        // generic code 20.
                        if (clearTxt.IndexOf("姓名") >= 0 || clearTxt.IndexOf("男") > 0 || clearTxt.IndexOf("简历") > 0
                            || (clearTxt.IndexOf("工作") > 0 && (clearTxt.IndexOf("教育") > 0 || clearTxt.IndexOf("本科") > 0)))//2009-11-13修改
                        {
                            result = 20;
                        }
                        else if (clearTxt.IndexOf("name") > 0 || (clearTxt.IndexOf("with") >= 0
                            && (clearTxt.IndexOf("resume") >= 0 || clearTxt.IndexOf("education") >= 0 || clearTxt.IndexOf("work") >= 0)))//2010-05
                        {
                            result = 28;
                        }
                        else if (clearTxt.IndexOf("履歴書") >= 0 || clearTxt.IndexOf("履暦表") >= 0 || clearTxt.IndexOf("学歴") >= 0)//2010-05
                        {
                            if (clearTxt.IndexOf("氏名") > 0 || clearTxt.IndexOf("名前") > 0)
                            {
                                result = 26;
                            }
                        }
                    }
                }
            }

            // PCVSource is overwritten on every call, including with 0, so it always reflects the
            // last classification.
            PCVSource = result;
            return result;
        }
        #endregion


        /// <summary>
        /// A wider classifier with the same contract as CheckFromWhereForDoc: it returns a code,
        /// returns 0 if nothing matched, and stores the result in PCVSource. It checks more markers
        /// and uses a different order of priority.
        /// </summary>
        public int CheckFromWhereForDocForNewWWW(string sourceHtml, string clearTxt)//2009-11-25
        {
            int result = 0;                               //简历来源标志 
           
            GetBaseInfo objBasic = new GetBaseInfo();
            string job51 = "51job.com";
            string chinahr = "chinahr.com";


            int icvsourcezhaopin = -1;
            // Here the brand text and the domain must both appear before the domain counts, which
            // is stricter than the older classifier.
            if (sourceHtml.IndexOf("智联招聘") > 0 && sourceHtml.IndexOf("zhaopin.com") > 0)
            {
                icvsourcezhaopin = 1;
            }

            if (icvsourcezhaopin == -1)
            {
                icvsourcezhaopin = objBasic.GetMatchIndex("images.zhaopin.com", sourceHtml);
            }

            int icvsource51job = objBasic.GetMatchIndex(job51, sourceHtml);
            int icvsourcechinahr = objBasic.GetMatchIndex(chinahr, sourceHtml);
            // The domain markers tested here are checked before everything else, so they win even
            // on pages that also carry the markers tested next.
            if (objBasic.GetMatchIndex("liepin.com", sourceHtml) > 0 || objBasic.GetMatchIndex("liepin.cn", sourceHtml) > 0)
            {
                result = 4;
            }
            else if (icvsourcezhaopin > 0 || clearTxt.IndexOf("智联简历") >= 0 || sourceHtml.IndexOf("ihr.zhaopin.com") > 0
               || sourceHtml.IndexOf(".zhaopin.cn/") > 0)
            {
                if (objBasic.GetMatchIndex("智联卓聘", sourceHtml) > 0)
                {
                    result = 1111;
                }
                else if (clearTxt.IndexOf("猎你ID") > 0)
                {
                    result = 20;
                }
                else if (sourceHtml.IndexOf("猎聘猎头网:LiePin.com") > 0 || sourceHtml.IndexOf("猎聘猎头网:LiePin.cn") > 0)
                {
                    result = 4;
                }
                else
                {
                    result = 1;
                }
            }
            else if (icvsource51job > 0 && sourceHtml.IndexOf("51job.com/sc") < 0)
            {
                if (sourceHtml.IndexOf("猎聘猎头网:LiePin.com") > 0 || sourceHtml.IndexOf("猎聘猎头网:LiePin.cn") > 0)
                {
                    result = 4;
                }
                else
                {
                    result = 2;
                }
            }
            else if (sourceHtml.IndexOf("www.51jingying.com") > 0)
            {
                result = 20210630;
            }
            else
            {
                // Recognises a listing layout from the text alone. It needs a match score label,
                // an ID label and a "最近工作" bracket, with or without a space, before it returns 2.
                if (clearTxt.IndexOf("匹配度：") > 0 && clearTxt.IndexOf("(ID:") > 0
                    && (clearTxt.IndexOf("最近工作[") > 0 || clearTxt.IndexOf("最近工作 [") > 0))
                {
                    result = 2;//51job
                }
                else if (icvsourcechinahr > 0 && sourceHtml.ToLower().IndexOf("text/html; charset=us-ascii") < 1)
                {
                    if (sourceHtml.IndexOf("猎聘猎头网:LiePin.com") > 0 || sourceHtml.IndexOf("猎聘猎头网:LiePin.cn") > 0)
                    {
                        result = 4;
                    }
                    else if (sourceHtml.IndexOf("中华英才网，找你爱的工作") > 0 || sourceHtml.IndexOf("小英") > 0)
                    {
                        result = 333;
                    }
                    else if (clearTxt.IndexOf("中华英才网") > 0)//2014-5-4
                    {
                        result = 20;
                    }
                    else if (sourceHtml.IndexOf("中华") < 0)
                    {
                        result = 20;
                    }
                    else
                    {
                        result = 3;
                    }
                }
                else if (objBasic.GetMatchIndex("英才简历库简历", sourceHtml) > 0 || clearTxt.IndexOf("本站通用网址：中华英才网") > 0)
                {
                    result = 3;
                }
                else if (sourceHtml.IndexOf("images.zhaopin.com") > 0 || sourceHtml.IndexOf("rd2.zhaopin.com") > 0 ||
                    sourceHtml.IndexOf("cnt.zhaopin.com") > 0 || sourceHtml.IndexOf("rd.zhaopin.com") > 0 || sourceHtml.IndexOf("jobads.zhaopin.com") > 0
                    || sourceHtml.IndexOf("mypics.zhaopin.com") > 0)//20151207
                {
                    if (objBasic.GetMatchIndex("智联卓聘", sourceHtml) > 0)
                    {
                        result = 1111;
                    }
                    else
                    {
                        result = 1;
                    }
                }
            }

            // The fallback runs only when every check above left result at 0.
            if (result == 0)
            {
                if (sourceHtml.IndexOf("zhaopin.com") > 0)
                {
                    // A page containing "zhaopin.com" is decided here and never reaches the
                    // content heuristics. The highpin marker gives 1111, a company-name or
                    // recommendation-report label gives 20, and anything else gives 1.
                    if (sourceHtml.IndexOf("highpin.cn") > 0)
                    {
                        result = 1111;
                    }
                    else if (clearTxt.IndexOf("公司名称：") > 0 || clearTxt.IndexOf("推荐报告") >= 0)
                    {
                        result = 20;
                    }
                    else
                    {
                        result = 1;
                    }
                }
                else if (sourceHtml.IndexOf("job5156.com") > 0)
                {
                    result = 11111;                                     //job5156
                }
                else if (sourceHtml.IndexOf("buildhr.com") > 0 && sourceHtml.IndexOf("建筑英才网") > 0)//www.buildhr.com                           
                {
                    result = 22222;
                }
                else if (sourceHtml.IndexOf("www.cjolimg.com") > 0 || sourceHtml.IndexOf("CJOL.COM") > 0 || sourceHtml.IndexOf("中国人才热线") > 0)
                {
                    result = 201;
                }
                else if (sourceHtml.IndexOf("http://www.jobcn.com") > 0)
                {
                    result = 27;
                }
                else if (sourceHtml.IndexOf("www.gxrc.com") > 0 && sourceHtml.IndexOf("广西人才网") > 0)
                {
                    result = 2066;
                }
                else
                {
                    // Only clearTxt is lower-cased. sourceHtml keeps its case, so the domain tests
                    // below stay case-sensitive.
                    clearTxt = clearTxt.ToLower();
                    if ((sourceHtml.IndexOf("www.lietou.com") > 0 || sourceHtml.IndexOf("www.liepin.com") > 0 || sourceHtml.IndexOf("www.liepin.cn") > 0)
                        && sourceHtml.IndexOf("猎聘网") > 0)
                    {
                        result = 4;                                     //猎聘网
                    }
                    else if (sourceHtml.IndexOf("www.highpin.cn") > 0 || sourceHtml.IndexOf("h.highpin.cn/ResumeManage") > 0)
                    {
                        result = 1111;
                    }
                    else if (sourceHtml.IndexOf("www.lagou.com") > 0 && sourceHtml.IndexOf("拉勾网") > 0)
                    {
                        result = 20601;
                    }
                    else if (sourceHtml.IndexOf("www.linkedin.com") > 0 && (sourceHtml.IndexOf("会员还看过") > 0
                        || sourceHtml.IndexOf("领英") > 0 || sourceHtml.IndexOf("linkedin-icon") > 0 || sourceHtml.IndexOf("帮助中心") > 0) || sourceHtml.IndexOf("LinkedIn领英") > 0)
                    {
                        result = 1114;
                    }
                    else if (clearTxt.IndexOf("的") >= 0 || clearTxt.IndexOf("是") > 0 || clearTxt.IndexOf("在") > 0
                        || clearTxt.IndexOf("工作") > 0 || clearTxt.IndexOf("教育") > 0)
                    {
                        if (sourceHtml.IndexOf("www.crewcn.com") > 0)//20151225
                        {
                            result = 201602;
                        }
                        else if (sourceHtml.IndexOf("www.veryeast.cn") > 0)//20160826
                        {
                            result = 201604;
                        }
                        else if (sourceHtml.IndexOf("58.com") > 0 && sourceHtml.IndexOf("58同城") > 0)
                        {
                            result = 201605;
                        }
                        else if (clearTxt.IndexOf("www.jsrcsc.com") > 0)
                        {
                            result = 20210901;
                        }
                        else if (sourceHtml.IndexOf("www.xmrc.com") > 0 && sourceHtml.IndexOf("厦门人才网") > 0)
                        {
                            result = 201712;
                        }
                        else if (sourceHtml.IndexOf("www.qhrc.com.cn") > 0 && sourceHtml.IndexOf("青海人才网") > 0)
                        {
                            result = 201808;
                        }
                        else if (sourceHtml.IndexOf("脉脉") > 0 && sourceHtml.IndexOf("maimai.c") > 0 || sourceHtml.IndexOf(".com/maimai/") > 0)
                        {
                            result = 20180119;
                        }
                        else if (sourceHtml.IndexOf("丁香") > 0 && sourceHtml.IndexOf("jobmd.cn") > 0)
                        {
                            result = 20181123;
                        }
                        else if (sourceHtml.IndexOf("公司性质：") > 0 && sourceHtml.IndexOf("公司规模：") > 0 && sourceHtml.IndexOf("公司行业：") > 0
                            && sourceHtml.IndexOf("手\u3000\u3000机：") > 0 && sourceHtml.IndexOf("邮\u3000\u3000箱：") > 0)
                        {
                            result = 4;
                        }
                        else if (sourceHtml.IndexOf("www.0577hr.com") > 0)
                        {
                            result = 20190406;
                        }
                        else if (sourceHtml.IndexOf("ehr.goodjobs.cn") > 0)
                        {
                            result = 20191028;
                        }
                        else if (sourceHtml.IndexOf(".bosszhipin.com") > 0)
                        {
                            result = 20200112;
                        }
                        else if (sourceHtml.IndexOf("汇博网") > 0 && sourceHtml.IndexOf("huibo.com") > 0)
                        {
                            result = 20200723;
                        }
                        else if (sourceHtml.IndexOf("597直聘") > 0)
                        {
                            result = 20220506;
                        }
                        else if (sourceHtml.IndexOf("www.linkedin.com/in") > 0)
                        {
                            result = 1114;
                        }
                        else if (clearTxt.IndexOf("工作經歷") > 0 || clearTxt.IndexOf("工作經驗") > 0 || clearTxt.IndexOf("學歷") > 0)
                        {
                            //2010-05修改                          
                            if (sourceHtml.IndexOf("104logo") > 0)
                            {
                                result = 2016061;
                            }
                            else
                            {
                                result = 201606;
                            }
                        }
                        else
                        {
                            result = 20;
                        }
                    }
                    else if (clearTxt.IndexOf("name") > 0 || ((clearTxt.IndexOf("with") >= 0 || clearTxt.IndexOf("the") >= 0 || clearTxt.IndexOf("year") >= 0) &&
                        (clearTxt.IndexOf("resume") >= 0 || clearTxt.IndexOf("education") >= 0 || clearTxt.IndexOf("work") >= 0 || clearTxt.IndexOf("experience") > 0)))
                    {
                        if (sourceHtml.IndexOf("https://www.linkedin.com") > 0)
                        {
                            result = 1114;
                        }
                        else
                        {
                            result = 28;
                        }
                    }
                    else if (clearTxt.IndexOf("履歴書") >= 0 || clearTxt.IndexOf("履暦表") >= 0 || clearTxt.IndexOf("学歴") >= 0)
                    {
                        if (clearTxt.IndexOf("氏名") > 0 || clearTxt.IndexOf("名前") > 0)
                        {
                            result = 26;
                        }
                    }
                }
            }
            // PCVSource keeps the result of this method, including 0, and later overrides made in
            // CheckCVSourceType do not update it.
            PCVSource = result;
            return result;

        }

        /// <summary>
        /// 去掉连续重复的字符
        /// </summary>
        private string FormatDobuleCotent(string strTxt)
        {
            // Drops each character that equals the one before it. For example, "aabbbca" becomes
            // "abca". Comparison is per UTF-16 code unit.
            StringBuilder SB = new StringBuilder("");
            string strPervious = "";
            string getChar = "";
            int icount = strTxt.Length;
            for (int i = 0; i < icount; i++)
            {
                // Substring(i, 1) takes one code unit, so a surrogate pair is compared as two
                // separate units.
                getChar = strTxt.Substring(i, 1);
                if (getChar != strPervious)
                {
                    SB.Append(getChar);
                    strPervious = getChar;
                }
            }
            return SB.ToString();
        }
        /// <summary>
        /// 去掉连续重复的字符，字母和数字保留
        /// </summary>
        private string FormatDobuleCotentTemp(string strTxt)
        {
            // Characters that GetBaseInfo.IsCharAndNum accepts are always kept. Other characters
            // have their repeats thinned, not fully collapsed.
            StringBuilder SB = new StringBuilder("");
            string strPervious = "";
            string getChar = "";
            int icount = strTxt.Length;
            for (int i = 0; i < icount; i++)
            {
                getChar = strTxt.Substring(i, 1);
                if (GetBaseInfo.IsCharAndNum(getChar))
                {
                    SB.Append(getChar);
                    strPervious = getChar;
                }
                else if (getChar != strPervious)
                {
                    SB.Append(getChar);
                    strPervious = getChar;
                }
                else
                {
                    // Resetting the previous character after a dropped duplicate means the next
                    // identical character is kept again. So a run of n such characters keeps
                    // ceil(n/2): "————" becomes "——" and "———" also becomes "——".
                    strPervious = "";
                    getChar = "";
                }
            }
            return SB.ToString();
        }

        /// <summary>
        /// 去掉连续重复的字符，字母和数字保留
        /// </summary>
        private string FormatDobuleCotentFor51job(string strTxt)
        {
            // Like FormatDobuleCotent, but characters accepted by GetBaseInfo.IsCharAndNum are
            // never dropped. For example, "1100——" becomes "1100—", and a run of other characters
            // always shrinks to one.
            StringBuilder SB = new StringBuilder("");
            string strPervious = "";
            string getChar = "";
            int icount = strTxt.Length;
            for (int i = 0; i < icount; i++)
            {
                getChar = strTxt.Substring(i, 1);
                if (getChar != strPervious || GetBaseInfo.IsCharAndNum(getChar))
                {
                    SB.Append(getChar);
                    strPervious = getChar;
                }
            }
            return SB.ToString();
        }

        /// <summary>
        /// Entry point. It takes the content-based code from CheckFromWhereForDocForNewWWW and
        /// refines it using the attachment file name and text markers. PCVSource keeps the
        /// unrefined code.
        /// </summary>
        public int CheckCVSourceType(string sourceHtml, string getTxt, string getUser, string filename, bool blAnanlyProject)
        {
            int flagFoxmail = CheckFromWhereForDocForNewWWW(sourceHtml, getTxt);

            // A file-name marker found past position 0 forces 4, regardless of what the content
            // check returned.
            if (filename.ToLower().IndexOf("猎聘网简历.doc") > 0)
            {
                flagFoxmail = 4;
            }

            // Most file-name rules run only when the content check produced the generic code 20
            // and a non-blank file name was given, so specific content matches are never replaced
            // here.
            if (flagFoxmail == 20 && filename.Trim() != "")
            {
                // IndexOf == 0 makes this a prefix test. "51job_x.doc" gives 2, but "x_51job.doc"
                // does not.
                if (filename.IndexOf("51job") == 0)
                {
                    flagFoxmail = 2;
                }
                else if (filename.IndexOf("猎聘网简历") > 0 || filename.IndexOf("猎聘简历") > 0)
                {
                    flagFoxmail = 4;
                }
                else if (filename.ToLower().IndexOf(".doc") > 0 && getTxt.IndexOf("搜索同事") > 0 && getTxt.IndexOf("勿推荐企业") > 0)
                {
                    flagFoxmail = 4;
                }
                else if (filename.ToLower().IndexOf(".pdf") > 0 && filename.IndexOf("智联招聘") >= 0
                    || filename.IndexOf("智联招聘_") >= 0 || filename.IndexOf("智联简历_") >= 0)//2015-12-30
                {
                    flagFoxmail = 1;
                }
                else if ((filename.ToLower().IndexOf(".doc") > 0 || filename.ToLower().IndexOf(".pdf") > 0)
                    && filename.IndexOf("无忧精英网_") == 0)//20150926
                {
                    flagFoxmail = 2;
                }
                else if (getTxt.IndexOf("俊驰引智") >= 0)
                {
                    flagFoxmail = 20220505;
                }
                else if (filename.IndexOf(".pdf") > 0 || getTxt.IndexOf("简历来自：猎聘") > 0)
                {
                    // PDF 格式简历  
                    getTxt = getTxt.Replace("简历来自：猎聘", "");
                }
            }
            // This runs after all other rules. A code of 1 on a .doc attachment whose text
            // contains "ymzhaopin.com" is turned back into the generic 20.
            if (flagFoxmail == 1 && filename.ToLower().IndexOf(".doc") > 0 && getTxt.IndexOf("ymzhaopin.com") > 0)
            {
                flagFoxmail = 20;
            }
            return flagFoxmail;
        }
    }
}
