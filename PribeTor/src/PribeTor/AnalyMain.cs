/*
 * Classifies resume files or resume text by the job site or layout they came from, then hands each
 * one to the matching parser class. The check methods read the bytes through WebClient, try
 * decodings in a fixed order, and scan the text first for site markers, then for Chinese, English
 * or Japanese keywords. They return a ResumeFromWhere code, and most of them also store it in
 * CVSource. The ResumeAnalyMain methods call a check, read the file again using the EncodingType
 * it left, clean the text with ClearHtml and copy the parser's SameResume and SameResumeID into
 * this object. All results live in instance fields, so each call overwrites the previous ones.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using LsDataAccess;


namespace PribeTor
{
    /// <summary>
    /// One instance holds the last source code, decoding label and duplicate result. A caller
    /// should read CVSource, EncodingType, SameResume and SameResumeID after the method that set
    /// them and before the next call on the same instance.
    /// </summary>
    public class AnalyMain
    {
        #region 自动识别简历 CheckFromWhereForTJReport

        /// <summary>
        /// Classifies text already in memory with the same marker cascade as CheckFromWhere, but
        /// acts only when the result equals the literal 1, passing the text and ResumeID to
        /// zhilianResumeAnanlyForTJ.GetBaseInfo. Every other outcome, including 0, is dropped.
        /// Nothing is returned and neither CVSource nor EncodingType is touched, so a caller cannot
        /// learn which branch was taken.
        /// </summary>
        public void CheckFromWhereForTJReport(string sourceHtml, string ResumeID)
        {
            // Zero means no source has been found yet. Every later stage is guarded by a zero
            // test, so the first stage that assigns a code wins, and later, looser tests never
            // override it.
            int _fromWhere = 0;
            GetBaseInfo theInfo = new GetBaseInfo();
            string www51job = "智联招聘";
            string _51job = "51job";
            string _chinaHr = "chinahr.com";
            // All three marker positions are computed before any test, then checked in a fixed
            // priority: the first marker beats the second, which beats the third. A text
            // containing both the first and the second marker is therefore classed FromZhiLian.
            // Only positions above 0 count as found, so a marker at the very first character is
            // ignored.
            int is51 = theInfo.GetMatchIndex(www51job, sourceHtml);
            int is511 = theInfo.GetMatchIndex(_51job, sourceHtml);
            int isChina = theInfo.GetMatchIndex(_chinaHr, sourceHtml);
            if (is51 > 0)
            {
                _fromWhere = ResumeFromWhere.FromZhiLian;
            }
            else if (is511 > 0)
            {
                _fromWhere = ResumeFromWhere.FromJob51;
            }
            else if (isChina > 0)
            {
                _fromWhere = ResumeFromWhere.FromChinaHr;
            }
            else if (theInfo.GetMatchIndex("英才简历库简历", sourceHtml) > 0)
            {
                // A second, Chinese marker maps to the same FromChinaHr code as the domain marker,
                // so either form lands on one parser.
                _fromWhere = ResumeFromWhere.FromChinaHr;
            }
            if (_fromWhere == 0)
            {
                // The second stage tests host markers on the raw text. The second host test nests
                // an inner if with no else, so a text with that host but neither inner marker
                // falls through with the code still 0 and goes on to the checks below.
                if (sourceHtml.IndexOf("51jobcdn.com") > 0)
                {
                    _fromWhere = ResumeFromWhere.FromJob51;
                }
                else if (sourceHtml.IndexOf("zhaopin.com") > 0)
                    if (sourceHtml.IndexOf("智联招聘") > 0 || sourceHtml.IndexOf("my.zhaopin.com") >= 0)
                        _fromWhere = ResumeFromWhere.FromZhiLian;
                // These two host checks are separate ifs, each guarded by the zero test. When a
                // text carries both hosts, the earlier check wins.
                if (_fromWhere == 0 && sourceHtml.IndexOf("www.shjob.cn") > 0)
                    _fromWhere = ResumeFromWhere.FromShJob;
                if (_fromWhere == 0 && sourceHtml.IndexOf("http://www.jobcn.com") > 0)
                    _fromWhere = ResumeFromWhere.Frojobcncom;
                if (_fromWhere == 0)
                {

                    // Only text with no recognised host reaches the keyword stage. It works on the
                    // output of ClearHtml.parsehtml rather than on the raw markup, so the keyword
                    // tests see the cleaned text.
                    ClearHtml theHtml = new ClearHtml();
                   
                    string parseHtml = theHtml.parsehtml(sourceHtml);
                    // This exact string, with its pipe, is looked for in the parsed text. When it
                    // is found it wins over every keyword test below and the result is
                    // FromZhiLian.
                    if (parseHtml.IndexOf("生|户口") > 0)
                    {
                        _fromWhere = ResumeFromWhere.FromZhiLian;
                    }
                    else
                    {
                        // Lower-casing runs after the pipe test and changes only Latin letters.
                        // The Chinese keywords below are unaffected, while capitalised English
                        // words such as 'Experience' or 'RESUME' still match the lower-case
                        // English keywords.
                        parseHtml = parseHtml.ToLower();
                        
                        // Chinese rule: the name word counts at any position including 0, and the
                        // gender and resume words count after position 0. The work word alone is
                        // not enough; it must come with the education or university word. Example:
                        // parsed text 'x工作经历 … 某大学' has work at 1 and university later, so the
                        // result is Flag20CV.
                        if (parseHtml.IndexOf("姓名") >= 0 || parseHtml.IndexOf("性别") > 0 || parseHtml.IndexOf("简历") > 0 || (parseHtml.IndexOf("工作") > 0 && (parseHtml.IndexOf("教育") > 0 || parseHtml.IndexOf("大学") > 0)))
                        {
                            _fromWhere = ResumeFromWhere.Flag20CV;
                        }
                        else if ((parseHtml.IndexOf("experience") >= 0 || parseHtml.IndexOf("work") >= 0 || parseHtml.IndexOf("gender") >= 0) && (parseHtml.IndexOf("resume") >= 0 || parseHtml.IndexOf("education") >= 0))
                        {
                            // English rule, reached only when no Chinese word matched: one of
                            // experience, work or gender, plus one of resume or education, each at
                            // any position. These are substring tests, so 'network' satisfies the
                            // work condition.
                            _fromWhere = ResumeFromWhere.FromEnglish;
                        }
                        else if ((parseHtml.IndexOf("履歴書") >= 0 || parseHtml.IndexOf("履暦表") >= 0))
                        {
                            // A Japanese title word alone is not enough; a name-field word must
                            // also appear after position 0. Otherwise the code stays 0 and the
                            // last host check below still gets a chance.
                            if (parseHtml.IndexOf("氏名") > 0 || parseHtml.IndexOf("名前") > 0)
                                _fromWhere = ResumeFromWhere.FromJ;
                        }
                        if (_fromWhere == 0)
                        {
                            // Last resort for this method: the bare host without the http prefix,
                            // tested on the raw text, and only after every content rule has
                            // failed.
                            if (sourceHtml.IndexOf("jobcn.com") > 0)
                                _fromWhere = ResumeFromWhere.Frojobcncom;
                        }
                    }
                }
            }
            // Only the literal 1 leads to parsing; this method has no branch for any other code.
            if (_fromWhere == 1)
            {
                #region
                // A new parser is created per call. GetBaseInfo receives the raw text, not the
                // parsed text, and its return value is not examined.
                zhilianResumeAnanlyForTJ theflag201 = new zhilianResumeAnanlyForTJ();
                
                theflag201.GetBaseInfo(sourceHtml, ResumeID);

                #endregion
            }
        }
        #endregion
        /// <summary>
        /// Holds the code from the most recent classification. CheckFromWhere and its variants
        /// overwrite it on every run, including with 0. ResumeAnalyMainSourceForReceive also sets
        /// it directly, which covers the subject-based codes that skip the check methods.
        /// </summary>
        public int CVSource = 0;//CV来自哪里
        //fromWhere: 1.zhilian ,2.51job ,3.chinahr ,20.通用简历
        //SameResume : if same Resume flag 1 ,else flag 0
        public bool SameResume = false;
        //SameResumeID : 相同的简历ID
        public int SameResumeID = 0;
        /// <summary>
        /// Raised by CheckFromWhereForDoc when an .htm file declares a US-ASCII or windows-1252
        /// charset in the cases described there. No code in this class sets it back to false, so
        /// once raised it stays raised for the life of the instance.
        /// </summary>
        public bool asciiFlag = false;
        /// <summary>
        /// Decoding label shared between a check method and the reader that follows it. 'UTF8'
        /// selects Encoding.UTF8, 'Unicode' selects Encoding.Unicode, and any other value leaves
        /// Encoding.Default. Most ResumeAnalyMain methods clear it before classifying, then read it
        /// back when decoding the file a second time.
        /// </summary>
        public string EncodingType = "";
        #region 自动识别简历 CheckFromWhere
        /// <summary>
        /// Reads the file at FilePath, picks a decoding, classifies the text and returns the
        /// ResumeFromWhere code, which is also stored in CVSource. EncodingType is written only
        /// when a probe succeeds, so a caller must clear it first if a stale label matters. A .txt
        /// file that stays unclassified triggers a second full read through CheckFromWhereUTF8.
        /// </summary>
        public int CheckFromWhere(string FilePath)
        {
            //先判断是什么类型的简历
            int temp = 0;
            string HtmlPath = "";
            HtmlPath = FilePath;
            //下载页面
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
            // The bytes are read once here. Every later decoding attempt in this method re-decodes
            // this same array, so switching encoding costs no further read.
            byte[] pageDate = wc.DownloadData(HtmlPath);
            // The first attempt uses Encoding.Default, the system ANSI code page on .NET
            // Framework, and trims the result. Every probe below inspects this decoding to decide
            // whether to re-decode. The UTF-8 and Unicode re-decodes are not trimmed.
            string sourceHtml = Encoding.Default.GetString(pageDate).Trim();

            // Probe 1 applies to a path containing '.htm' after its first character, so '.html'
            // qualifies too, and the path is lower-cased first, so '.HTM' matches. A UTF-8 charset
            // declaration in the markup switches to UTF-8 and jumps straight to classification,
            // skipping the other probes.
            if (FilePath.ToLower().IndexOf(".htm") > 0)
            {
                if (sourceHtml.ToLower().IndexOf("meta charset=\"utf-8\"") > 0 || sourceHtml.ToLower().IndexOf("text/html; charset=utf-8") > 0 || sourceHtml.ToLower().IndexOf("textml; charset=utf-8") > 0)
                {
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                    goto FindFrom;
                }
            }
            // Probe 2 applies to any extension. If the text mentions the site's host prefix, or
            // the path contains a fixed Chinese word, a lower-cased '<meta charset="utf-8"'
            // selects UTF-8. It adds something only for files probe 1 did not cover, such as
            // non-.htm files.
            if (sourceHtml.IndexOf("zhaopin.") > 0 || FilePath.IndexOf("猎聘") > 0)
            {
                if (sourceHtml.ToLower().IndexOf("<meta charset=\"utf-8\"") > 0)
                {
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                    goto FindFrom;
                }
            }
            // Probe 3 looks for UTF-16 text in .htm or .txt files: either a run of alternating NUL
            // and space characters after the start, which two-byte text leaves when read one byte
            // at a time, or a fixed three-character prefix at position 0. A hit re-decodes with
            // Encoding.Unicode, which is UTF-16 little-endian.
            if (FilePath.ToLower().IndexOf(".htm") > 0 || FilePath.ToLower().IndexOf(".txt") > 0)
            {
                if (sourceHtml.ToLower().IndexOf("\0 \0 \0 \0 \0 \0") > 0 || sourceHtml.ToLower().IndexOf("\uF8F5?\0") == 0)
                {
                    EncodingType = "Unicode";
                    sourceHtml = Encoding.Unicode.GetString(pageDate);
                    goto FindFrom;
                }
            }
            // Probes 4 and 5 need no jump because classification follows directly. A .txt file
            // with a NUL-separated line-break sequence switches to Unicode; otherwise an .htm file
            // with an XML-style encoding="utf-8" declaration switches to UTF-8. If nothing
            // matched, EncodingType keeps the value it had before the call.
            if (FilePath.ToLower().IndexOf(".txt") > 0 && sourceHtml.ToLower().IndexOf("\0\n" + Convert.ToChar(0) + "\r\0\n") > 0)
            {
                EncodingType = "Unicode";
                sourceHtml = Encoding.Unicode.GetString(pageDate);
            }
            else if (FilePath.ToLower().IndexOf(".htm") > 0 && sourceHtml.ToLower().IndexOf("encoding=\"utf-8\"") > 0)
            {//html格式，utf-8
                EncodingType = "UTF8";
                sourceHtml = Encoding.UTF8.GetString(pageDate);
            }
            
        // All probe paths meet here. The WebClient is disposed only now, but every decode above
        // works on the downloaded array, so nothing later depends on it.
        FindFrom:
            wc.Dispose();
            GetBaseInfo theInfo = new GetBaseInfo();
            string www51job = "智联招聘";
            string _51job = "51job";
            string _chinaHr = "chinahr.com";
            // The three markers are searched in the chosen decoding, with the same priority as in
            // CheckFromWhereForTJReport.
            int is51 = theInfo.GetMatchIndex(www51job, sourceHtml);
            int is511 = theInfo.GetMatchIndex(_51job, sourceHtml);
            int isChina = theInfo.GetMatchIndex(_chinaHr, sourceHtml);
            // Unlike CheckFromWhereForTJReport, the first test also accepts two subdomain markers
            // of the same site. Those pages are therefore classed FromZhiLian before the other
            // markers are consulted.
            if (is51 > 0 || sourceHtml.IndexOf("ihr.zhaopin.com") > 0 || sourceHtml.IndexOf(".zhaopin.cn/") > 0)
            {
                temp = ResumeFromWhere.FromZhiLian;
            }
            else if (is511 > 0)
            {
                temp = ResumeFromWhere.FromJob51;
            }
            else if (isChina > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            else if (theInfo.GetMatchIndex("英才简历库简历", sourceHtml) > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            // The second stage runs only when the marker test left 0. Its host tests match
            // CheckFromWhereForTJReport, plus a '.cn' alternative inside the nested host test.
            if (temp == 0)
            {
                if (sourceHtml.IndexOf("51jobcdn.com") > 0)
                {
                    temp = ResumeFromWhere.FromJob51;
                }
                else if (sourceHtml.IndexOf("zhaopin.com") > 0)
                    if (sourceHtml.IndexOf("智联招聘") > 0 || sourceHtml.IndexOf("my.zhaopin.com") >= 0 || sourceHtml.IndexOf("zhaopin.cn")>0)
                        temp = ResumeFromWhere.FromZhiLian;
                if (temp == 0 && sourceHtml.IndexOf("www.shjob.cn") > 0)
                    temp = ResumeFromWhere.FromShJob;
                if (temp == 0 && sourceHtml.IndexOf("http://www.jobcn.com") > 0)
                    temp = ResumeFromWhere.Frojobcncom;
                // The keyword stage works on the parsed text, in the same order as
                // CheckFromWhereForTJReport, with two extra fallbacks at the end.
                if (temp == 0)
                {

                    ClearHtml theHtml = new ClearHtml();
                   
                    string parseHtml = theHtml.parsehtml(sourceHtml);
                    // The pipe-string test runs before lower-casing and beats every keyword rule
                    // below.
                    if (parseHtml.IndexOf("生|户口") > 0)
                    {
                        temp = ResumeFromWhere.FromZhiLian;
                    }
                    else
                    {
                        parseHtml = parseHtml.ToLower();
                        // Same Chinese rule as CheckFromWhereForTJReport: the name word anywhere,
                        // the gender or resume word after the start, or the work word together
                        // with the education or university word.
                        if (parseHtml.IndexOf("姓名") >= 0 || parseHtml.IndexOf("性别") > 0 || parseHtml.IndexOf("简历") > 0 || (parseHtml.IndexOf("工作") > 0 && (parseHtml.IndexOf("教育") > 0 || parseHtml.IndexOf("大学") > 0)))
                        {
                            temp = ResumeFromWhere.Flag20CV;
                        }
                        else if ((parseHtml.IndexOf("experience") >= 0 || parseHtml.IndexOf("work") >= 0 || parseHtml.IndexOf("gender") >= 0) && (parseHtml.IndexOf("resume") >= 0 || parseHtml.IndexOf("education") >= 0))
                        {
                            temp = ResumeFromWhere.FromEnglish;
                        }
                        else if ((parseHtml.IndexOf("履歴書") >= 0 || parseHtml.IndexOf("履暦表") >= 0))
                        {
                            if (parseHtml.IndexOf("氏名") > 0 || parseHtml.IndexOf("名前") > 0)
                                temp = ResumeFromWhere.FromJ;
                        }
                        if (temp == 0)
                        {
                            // Extension fallback: for a .doc, .txt or .htm path, the work word at
                            // any position, or the education or experience word after position 0,
                            // still gives Flag20CV. These path tests are case-sensitive, unlike
                            // the lower-cased probes above, so 'CV.DOC' does not qualify here.
                            if (FilePath.IndexOf(".doc") > 0 || FilePath.IndexOf(".txt") > 0 || FilePath.IndexOf(".htm") > 0)
                            {
                                if (parseHtml.IndexOf("工作") >= 0 || parseHtml.IndexOf("教育") > 0 || parseHtml.IndexOf("经历") > 0)
                                {
                                    temp = ResumeFromWhere.Flag20CV;
                                }
                            }
                        }
                        // The final host check runs on the raw text, after every content rule has
                        // failed.
                        if (temp == 0)
                        {
                            if (sourceHtml.IndexOf("jobcn.com") > 0)
                                temp = ResumeFromWhere.Frojobcncom;
                        }
                        
                    }
                }
            }
            // An unclassified .txt file gets one more try as UTF-8. CheckFromWhereUTF8 reads the
            // file again and overwrites CVSource itself. EncodingType becomes 'UTF8' only when
            // that attempt finds a source, so a failed retry leaves the label chosen by the
            // probes.
            if (temp == 0 && FilePath.ToLower().IndexOf(".txt") > 0)
            {
                temp = CheckFromWhereUTF8(FilePath);
                if (temp != 0)
                    EncodingType = "UTF8";
            }
            // The code is stored even when it is 0, so a failed check clears any earlier
            // classification on this instance.
            CVSource = temp;
            return temp;
        }
        #endregion

        #region 自动识别猎聘简历 CheckFromWhereLiepin
        /// <summary>
        /// Variant used by the import paths. The caller passes a starting decoding label, and the
        /// cascade recognises more sources, including FromHigh, FromLiepin and FromLinkedUser. If
        /// an exception escapes before the end, the EncodingType field keeps the value it had
        /// before the call.
        /// </summary>
        public int CheckFromWhereLiepin(string FilePath, string EncodingType)
        {
            int temp = 0;
            string HtmlPath = "";
            HtmlPath = FilePath;
            //下载页面
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
            byte[] pageDate = wc.DownloadData(HtmlPath);
            string sourceHtml = "";
            // The first decoding follows the caller's label. Only the Default branch is trimmed,
            // so leading and trailing whitespace survives in UTF-8 and Unicode text.
            if (EncodingType == "UTF8")
            {
                sourceHtml = Encoding.UTF8.GetString(pageDate);
            }
            else if (EncodingType == "Unicode")
            {
                sourceHtml = Encoding.Unicode.GetString(pageDate);
            }
            else
            {
                sourceHtml = Encoding.Default.GetString(pageDate).Trim();
            }
            // The UTF-8 switch for .htm files is tried only when the character 工 is missing from
            // the current decoding. A page whose text already shows that character is kept as
            // decoded, even if it declares UTF-8. The list also accepts a no-space
            // 'text/html;charset=utf-8' form that CheckFromWhere does not test.
            if (FilePath.ToLower().IndexOf(".htm") > 0 && sourceHtml.IndexOf("工") < 0)
            {
                if (sourceHtml.ToLower().IndexOf("text/html;charset=utf-8") > 0 || sourceHtml.ToLower().IndexOf("meta charset=\"utf-8\"") > 0 || sourceHtml.ToLower().IndexOf("text/html; charset=utf-8") > 0 || sourceHtml.ToLower().IndexOf("textml; charset=utf-8") > 0)
                {
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                    // After switching to UTF-8, a page with the '.cn' host but without the
                    // two-character work word goes back to the trimmed Default decoding. The exact
                    // upper-case meta tag is removed, and the label is cleared so later readers
                    // also use Encoding.Default.
                    if (sourceHtml.IndexOf("zhaopin.cn") > 0 && sourceHtml.IndexOf("工作") < 0)
                    {
                        sourceHtml = Encoding.Default.GetString(pageDate).Trim().Replace("<meta charset=\"UTF-8\">", "");
                        EncodingType = "";
                    }
                    goto FindFrom;
                }
            }
            // Same UTF-8 probe as CheckFromWhere, keyed on the site prefix or a Chinese path word.
            // It is reached only when the first probe did not jump.
            if (sourceHtml.IndexOf("zhaopin.") > 0 || FilePath.IndexOf("猎聘") > 0)
            {
                if (sourceHtml.ToLower().IndexOf("<meta charset=\"utf-8\"") > 0)
                {
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                    goto FindFrom;
                }
            }
            // UTF-16 probe, the same as in CheckFromWhere; a hit jumps straight to classification
            // with the parameter set to 'Unicode'.
            if (FilePath.ToLower().IndexOf(".htm") > 0 || FilePath.ToLower().IndexOf(".txt") > 0)
            {
                if (sourceHtml.ToLower().IndexOf("\0 \0 \0 \0 \0 \0") > 0 || sourceHtml.ToLower().IndexOf("\uF8F5?\0") == 0)
                {
                    EncodingType = "Unicode";
                    sourceHtml = Encoding.Unicode.GetString(pageDate);
                    goto FindFrom;
                }
            }
            if (FilePath.ToLower().IndexOf(".txt") > 0 && sourceHtml.ToLower().IndexOf("\0\n" + Convert.ToChar(0) + "\r\0\n") > 0)
            {
                EncodingType = "Unicode";
                sourceHtml = Encoding.Unicode.GetString(pageDate);
            }
            else if (FilePath.ToLower().IndexOf(".htm") > 0 && sourceHtml.ToLower().IndexOf("encoding=\"utf-8\"") > 0)
            {//html格式，utf-8
                EncodingType = "UTF8";
                sourceHtml = Encoding.UTF8.GetString(pageDate);
            }
            else if (sourceHtml.IndexOf("<html lang=\"en-US\"><head><meta charset=\"UTF-8\"><tit") > 0 && FilePath.ToLower().IndexOf(".htm") > 0)
            {
                // An .htm file whose current decoding contains a fixed English-language HTML head
                // prefix after the start is re-decoded as UTF-8.
                EncodingType = "UTF8";
                sourceHtml = Encoding.UTF8.GetString(pageDate);
            }
            else if (FilePath.ToLower().IndexOf(".htm") > 0 && sourceHtml.IndexOf("锘?") ==0)
            {//html格式，utf-8
                // A fixed two-character prefix at position 0 of an .htm file also selects UTF-8.
                // This test requires position 0 exactly, unlike most tests in this class.
                EncodingType = "UTF8";
                sourceHtml = Encoding.UTF8.GetString(pageDate);
            }
        // Note that EncodingType is a parameter here. The assignments above change the local copy,
        // which is copied to the field just before returning.
        FindFrom:
            wc.Dispose();
            // Classification starts from the chosen decoding; the first block gives a code to any
            // text with one of the site markers.
            GetBaseInfo theInfo = new GetBaseInfo();
            string www51job = "智联招聘";
            string _51job = "51job";
            string _chinaHr = "chinahr.com";
            int is51 = theInfo.GetMatchIndex(www51job, sourceHtml);
            int is511 = theInfo.GetMatchIndex(_51job, sourceHtml);
            int isChina = theInfo.GetMatchIndex(_chinaHr, sourceHtml);
            // Same first test as CheckFromWhere. A text that also carries both a Chinese brand
            // marker and a second brand host is split off as FromHigh, which the import
            // dispatchers send to Flag20ResumeAnanlyhighpin.
            if (is51 > 0 || sourceHtml.IndexOf("ihr.zhaopin.com") > 0 || sourceHtml.IndexOf(".zhaopin.cn/") > 0)
            {
                //是智联招聘简历
                if (theInfo.GetMatchIndex("智联卓聘", sourceHtml) > 0 && theInfo.GetMatchIndex("highpin.cn", sourceHtml) > 0)
                {
                    temp = ResumeFromWhere.FromHigh;
                }
                else
                    temp = ResumeFromWhere.FromZhiLian;
            }
            else if (is511 > 0)
            {
                temp = ResumeFromWhere.FromJob51;
            }
            else if (isChina > 0)
            {
                // Inside the chinahr branch, a further Chinese-name marker changes the code to
                // Flag20CV, so those pages go to the generic parser instead of the source-specific
                // one.
                if (sourceHtml.IndexOf("中华英才网") > 0)
                {
                    temp = ResumeFromWhere.Flag20CV;
                }
                else
                    temp = ResumeFromWhere.FromChinaHr;
            }
            else if (theInfo.GetMatchIndex("英才简历库简历", sourceHtml) > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            //LiePin.com
            else if (sourceHtml.IndexOf("LiePin.com") > 0 && sourceHtml.IndexOf("猎聘") > 0)
            {
                // FromLiepin needs both the mixed-case Latin host and the Chinese site name. The
                // test is case-sensitive, so a lower-case host alone does not qualify.
                temp = ResumeFromWhere.FromLiepin;
            }
            else if (sourceHtml.IndexOf("images.zhaopin.com") > 0 || sourceHtml.IndexOf("rd2.zhaopin.com") > 0 || sourceHtml.IndexOf("cnt.zhaopin.com") > 0 || sourceHtml.IndexOf("rd.zhaopin.com") > 0 || sourceHtml.IndexOf("jobads.zhaopin.com") > 0 || sourceHtml.IndexOf("mypics.zhaopin.com") > 0)
            {
                // Pages that carry only asset or ad subdomains of the site, without the first-test
                // markers, are caught here. They are split into FromHigh or FromZhiLian by the
                // same two-marker rule.
                if (theInfo.GetMatchIndex("智联卓聘", sourceHtml) > 0 && theInfo.GetMatchIndex("highpin.cn", sourceHtml) > 0)
                {
                    temp = ResumeFromWhere.FromHigh;
                }
                else
                    temp = ResumeFromWhere.FromZhiLian;//智联
            }
            if (temp == 0)
            {
                // The second stage starts with the bare host. With the second brand host present
                // the code is FromHigh, otherwise FromZhiLian, with no further condition. This
                // runs before the CDN host test, so a page carrying both hosts is never classed
                // FromJob51 here.
                if (sourceHtml.IndexOf("zhaopin.com") > 0)
                {
                    if (sourceHtml.IndexOf("highpin.cn") > 0)
                        temp = ResumeFromWhere.FromHigh;
                    else
                        temp = ResumeFromWhere.FromZhiLian;
                }
                else if (sourceHtml.IndexOf("51jobcdn.com") > 0)
                {
                    temp = ResumeFromWhere.FromJob51;
                }
                else if (sourceHtml.IndexOf("zhaopin.com") > 0)
                    if (sourceHtml.IndexOf("智联招聘") > 0 || sourceHtml.IndexOf("my.zhaopin.com") >= 0 || sourceHtml.IndexOf("zhaopin.cn")>0)
                        temp = ResumeFromWhere.FromZhiLian;
                if (temp == 0 && sourceHtml.IndexOf("www.shjob.cn") > 0)
                    temp = ResumeFromWhere.FromShJob;
                if (temp == 0 && sourceHtml.IndexOf("http://www.jobcn.com") > 0)
                    temp = ResumeFromWhere.Frojobcncom;
                // Keyword stage, reached only when no host matched.
                if (temp == 0)
                {
                    ClearHtml theHtml = new ClearHtml();
                   
                    string parseHtml = theHtml.parsehtml(sourceHtml);
                    if (parseHtml.IndexOf("生|户口") > 0)
                    {
                        temp = ResumeFromWhere.FromZhiLian;
                    }
                    else
                    {
                        parseHtml = parseHtml.ToLower();
                        // FromLinkedUser is detected on the raw, case-sensitive text: the
                        // network's host together with one of two Chinese phrases, or a combined
                        // brand string on its own. It is tested before the Chinese keywords, which
                        // such pages would otherwise also satisfy.
                        if ((sourceHtml.IndexOf("www.linkedin.com")>0 && (sourceHtml.IndexOf("会员还看过")>0 ||  sourceHtml.IndexOf("领英")>0)) || sourceHtml.IndexOf("LinkedIn领英") > 0)
                        {
                            temp = ResumeFromWhere.FromLinkedUser;
                        }
                        else if (parseHtml.IndexOf("姓名") >= 0 || parseHtml.IndexOf("男") > 0 || parseHtml.IndexOf("简历") > 0 || parseHtml.IndexOf("工作") > 0 || parseHtml.IndexOf("教育") > 0 || parseHtml.IndexOf("本科") > 0)
                        {
                            // This Chinese rule is looser than in CheckFromWhere: after position
                            // 0, the male-gender character, the work word, the education word or
                            // the bachelor word each suffices alone. Example: parsed text 'abc 男
                            // 25岁' has 男 at 4, so the result is Flag20CV with no other keyword.
                            temp = ResumeFromWhere.Flag20CV;
                        }
                        else if ((parseHtml.IndexOf("experience") >= 0 || parseHtml.IndexOf("work") >= 0 || parseHtml.IndexOf("gender") >= 0) && (parseHtml.IndexOf("resume") >= 0 || parseHtml.IndexOf("education") >= 0))
                        {
                            temp = ResumeFromWhere.FromEnglish;
                        }
                        else if ((parseHtml.IndexOf("履歴書") >= 0 || parseHtml.IndexOf("履暦表") >= 0))
                        {
                            if (parseHtml.IndexOf("氏名") > 0 || parseHtml.IndexOf("名前") > 0)
                                temp = ResumeFromWhere.FromJ;
                        }
                        // The extension fallback is kept even though the looser Chinese rule above
                        // already covers most of its words. Its work-word test also accepts
                        // position 0.
                        if (temp == 0)
                        {
                            if (FilePath.IndexOf(".doc") > 0 || FilePath.IndexOf(".txt") > 0 || FilePath.IndexOf(".htm") > 0)
                            {
                                if (parseHtml.IndexOf("工作") >= 0 || parseHtml.IndexOf("教育") > 0 || parseHtml.IndexOf("经历") > 0)
                                {
                                    temp = ResumeFromWhere.Flag20CV;
                                }
                            }
                        }
                        if (temp == 0)
                        {
                            if (sourceHtml.IndexOf("jobcn.com") > 0)
                                temp = ResumeFromWhere.Frojobcncom;
                        }
                    }
                }
            }
            // Same .txt retry through CheckFromWhereUTF8 as in CheckFromWhere. A hit relabels the
            // parameter, which is then written to the field.
            if (temp == 0 && FilePath.ToLower().IndexOf(".txt") > 0)
            {
                temp = CheckFromWhereUTF8(FilePath);
                if (temp != 0)
                    EncodingType = "UTF8";
            }
            this.EncodingType = EncodingType;
            CVSource = temp;
            return temp;
        }
        #endregion

        #region 自动识别猎聘简历 CheckFromWhereLiepinUTF8

        /// <summary>
        /// Import variant for files already known to be UTF-8. It sets the field to 'UTF8'
        /// unconditionally and decodes once with Encoding.UTF8. The cascade drops the asset-host
        /// branch, the professional-network check and the chinahr downgrade of the Liepin version.
        /// </summary>
        public int CheckFromWhereLiepinUTF8(string FilePath)
        {
            int temp = 0;
            string HtmlPath = "";
            HtmlPath = FilePath;
            //下载页面
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
            byte[] pageDate = wc.DownloadData(HtmlPath);
            string sourceHtml = Encoding.Default.GetString(pageDate).Trim();
            EncodingType = "UTF8";
            sourceHtml = Encoding.UTF8.GetString(pageDate);
            wc.Dispose();
            GetBaseInfo theInfo = new GetBaseInfo();
            string www51job = "智联招聘";
            string _51job = "51job";
            string _chinaHr = "chinahr.com";
            int is51 = theInfo.GetMatchIndex(www51job, sourceHtml);
            int is511 = theInfo.GetMatchIndex(_51job, sourceHtml);
            int isChina = theInfo.GetMatchIndex(_chinaHr, sourceHtml);
            // First test with the FromHigh split, as in CheckFromWhereLiepin.
            if (is51 > 0 || sourceHtml.IndexOf("ihr.zhaopin.com") > 0 || sourceHtml.IndexOf(".zhaopin.cn/") > 0)
            {
                //是智联招聘简历
                if (theInfo.GetMatchIndex("智联卓聘", sourceHtml) > 0 && theInfo.GetMatchIndex("highpin.cn", sourceHtml) > 0)
                {
                    temp = ResumeFromWhere.FromHigh;
                }
                else
                    temp = ResumeFromWhere.FromZhiLian;
            }
            else if (is511 > 0)
            {
                temp = ResumeFromWhere.FromJob51;
            }
            else if (isChina > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            else if (theInfo.GetMatchIndex("英才简历库简历", sourceHtml) > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            //LiePin.com
            else if (sourceHtml.IndexOf("LiePin.com") > 0 && sourceHtml.IndexOf("猎聘") > 0)
            {
                temp = ResumeFromWhere.FromLiepin;
            }
            // The second stage here matches CheckFromWhere: there is no bare-host FromHigh test,
            // and the CDN host is checked first.
            if (temp == 0)
            {
                if (sourceHtml.IndexOf("51jobcdn.com") > 0)
                {
                    temp = ResumeFromWhere.FromJob51;
                }
                else if (sourceHtml.IndexOf("zhaopin.com") > 0)
                    if (sourceHtml.IndexOf("智联招聘") > 0 || sourceHtml.IndexOf("my.zhaopin.com") >= 0 || sourceHtml.IndexOf("zhaopin.cn")>0)
                        temp = ResumeFromWhere.FromZhiLian;
                if (temp == 0 && sourceHtml.IndexOf("www.shjob.cn") > 0)
                    temp = ResumeFromWhere.FromShJob;
                if (temp == 0 && sourceHtml.IndexOf("http://www.jobcn.com") > 0)
                    temp = ResumeFromWhere.Frojobcncom;
                if (temp == 0)
                {
                    ClearHtml theHtml = new ClearHtml();
                   
                    string parseHtml = theHtml.parsehtml(sourceHtml);
                    if (parseHtml.IndexOf("生|户口") > 0)
                    {
                        temp = ResumeFromWhere.FromZhiLian;
                    }
                    else
                    {
                        parseHtml = parseHtml.ToLower();
                        if (parseHtml.IndexOf("姓名") >= 0 || parseHtml.IndexOf("男") > 0 || parseHtml.IndexOf("简历") > 0 || parseHtml.IndexOf("工作") > 0 || parseHtml.IndexOf("教育") > 0 || parseHtml.IndexOf("本科") > 0)
                        {
                            temp = ResumeFromWhere.Flag20CV;
                        }
                        else if ((parseHtml.IndexOf("experience") >= 0 || parseHtml.IndexOf("work") >= 0 || parseHtml.IndexOf("gender") >= 0) && (parseHtml.IndexOf("resume") >= 0 || parseHtml.IndexOf("education") >= 0))
                        {
                            temp = ResumeFromWhere.FromEnglish;
                        }
                        else if ((parseHtml.IndexOf("履歴書") >= 0 || parseHtml.IndexOf("履暦表") >= 0))
                        {
                            if (parseHtml.IndexOf("氏名") > 0 || parseHtml.IndexOf("名前") > 0)
                                temp = ResumeFromWhere.FromJ;
                        }
                        if (temp == 0)
                        {
                            if (FilePath.IndexOf(".doc") > 0 || FilePath.IndexOf(".txt") > 0 || FilePath.IndexOf(".htm") > 0)
                            {
                                if (parseHtml.IndexOf("工作") >= 0 || parseHtml.IndexOf("教育") > 0 || parseHtml.IndexOf("经历") > 0)
                                {
                                    temp = ResumeFromWhere.Flag20CV;
                                }
                            }
                        }
                        if (temp == 0)
                        {
                            if (sourceHtml.IndexOf("jobcn.com") > 0)
                                temp = ResumeFromWhere.Frojobcncom;
                        }
                    }
                }
            }
            // The text was already decoded as UTF-8, yet an unclassified .txt file is read and
            // classified a second time by CheckFromWhereUTF8, under its reduced rules.
            if (temp == 0 && FilePath.ToLower().IndexOf(".txt") > 0)
            {
                temp = CheckFromWhereUTF8(FilePath);
                if (temp != 0)
                    EncodingType = "UTF8";
            }
            CVSource = temp;
            return temp;
        }
        #endregion

        #region 自动识别猎聘简历 CheckFromWhereLiepinUnicode

        /// <summary>
        /// Same as CheckFromWhereLiepinUTF8, but decodes with Encoding.Unicode and labels the field
        /// 'Unicode'. If the .txt retry succeeds, the label becomes 'UTF8', so a caller rereading
        /// the file will use UTF-8 rather than the encoding it asked for.
        /// </summary>
        public int CheckFromWhereLiepinUnicode(string FilePath)
        {
            int temp = 0;
            string HtmlPath = "";
            HtmlPath = FilePath;
            //下载页面
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
            byte[] pageDate = wc.DownloadData(HtmlPath);
            string sourceHtml = "";
            EncodingType = "Unicode";
            sourceHtml = Encoding.Unicode.GetString(pageDate);
            wc.Dispose();
            GetBaseInfo theInfo = new GetBaseInfo();
            string www51job = "智联招聘";
            string _51job = "51job";
            string _chinaHr = "chinahr.com";
            int is51 = theInfo.GetMatchIndex(www51job, sourceHtml);
            int is511 = theInfo.GetMatchIndex(_51job, sourceHtml);
            int isChina = theInfo.GetMatchIndex(_chinaHr, sourceHtml);
            // Marker cascade identical to the UTF-8 variant, applied to the UTF-16 text.
            if (is51 > 0 || sourceHtml.IndexOf("ihr.zhaopin.com") > 0 || sourceHtml.IndexOf(".zhaopin.cn/") > 0)
            {
                //是智联招聘简历
                if (theInfo.GetMatchIndex("智联卓聘", sourceHtml) > 0 && theInfo.GetMatchIndex("highpin.cn", sourceHtml) > 0)
                {
                    temp = ResumeFromWhere.FromHigh;
                }
                else
                    temp = ResumeFromWhere.FromZhiLian;
            }
            else if (is511 > 0)
            {
                temp = ResumeFromWhere.FromJob51;
            }
            else if (isChina > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            else if (theInfo.GetMatchIndex("英才简历库简历", sourceHtml) > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            //LiePin.com
            else if (sourceHtml.IndexOf("LiePin.com") > 0 && sourceHtml.IndexOf("猎聘") > 0)
            {
                temp = ResumeFromWhere.FromLiepin;
            }
            if (temp == 0)
            {
                if (sourceHtml.IndexOf("51jobcdn.com") > 0)
                {
                    temp = ResumeFromWhere.FromJob51;
                }
                else if (sourceHtml.IndexOf("zhaopin.com") > 0)
                    if (sourceHtml.IndexOf("智联招聘") > 0 || sourceHtml.IndexOf("my.zhaopin.com") >= 0 || sourceHtml.IndexOf("zhaopin.cn")>0)
                        temp = ResumeFromWhere.FromZhiLian;
                if (temp == 0 && sourceHtml.IndexOf("www.shjob.cn") > 0)
                    temp = ResumeFromWhere.FromShJob;
                if (temp == 0 && sourceHtml.IndexOf("http://www.jobcn.com") > 0)
                    temp = ResumeFromWhere.Frojobcncom;
                if (temp == 0)
                {
                    ClearHtml theHtml = new ClearHtml();
                   
                    string parseHtml = theHtml.parsehtml(sourceHtml);
                    if (parseHtml.IndexOf("生|户口") > 0)
                    {
                        temp = ResumeFromWhere.FromZhiLian;
                    }
                    else
                    {
                        parseHtml = parseHtml.ToLower();
                        if (parseHtml.IndexOf("姓名") >= 0 || parseHtml.IndexOf("男") > 0 || parseHtml.IndexOf("简历") > 0 || parseHtml.IndexOf("工作") > 0 || parseHtml.IndexOf("教育") > 0 || parseHtml.IndexOf("本科") > 0)
                        {
                            temp = ResumeFromWhere.Flag20CV;
                        }
                        else if ((parseHtml.IndexOf("experience") >= 0 || parseHtml.IndexOf("work") >= 0 || parseHtml.IndexOf("gender") >= 0) && (parseHtml.IndexOf("resume") >= 0 || parseHtml.IndexOf("education") >= 0))
                        {
                            temp = ResumeFromWhere.FromEnglish;
                        }
                        else if ((parseHtml.IndexOf("履歴書") >= 0 || parseHtml.IndexOf("履暦表") >= 0))
                        {
                            if (parseHtml.IndexOf("氏名") > 0 || parseHtml.IndexOf("名前") > 0)
                                temp = ResumeFromWhere.FromJ;
                        }
                        if (temp == 0)
                        {
                            if (FilePath.IndexOf(".doc") > 0 || FilePath.IndexOf(".txt") > 0 || FilePath.IndexOf(".htm") > 0)
                            {
                                if (parseHtml.IndexOf("工作") >= 0 || parseHtml.IndexOf("教育") > 0 || parseHtml.IndexOf("经历") > 0)
                                {
                                    temp = ResumeFromWhere.Flag20CV;
                                }
                            }
                        }
                        if (temp == 0)
                        {
                            if (sourceHtml.IndexOf("jobcn.com") > 0)
                                temp = ResumeFromWhere.Frojobcncom;
                        }
                    }
                }
            }
            if (temp == 0 && FilePath.ToLower().IndexOf(".txt") > 0)
            {
                temp = CheckFromWhereUTF8(FilePath);
                if (temp != 0)
                    EncodingType = "UTF8";
            }
            CVSource = temp;
            return temp;
        }
        #endregion

        #region 自动识别猎聘简历 CheckFromWhereLiepinForOneCV

        /// <summary>
        /// Classifies text the caller has already decoded; FilePath serves only the extension tests
        /// and the .txt retry. The probes cannot re-decode anything here: they only set the
        /// EncodingType field, which tells a later reader how to decode the same file. The cascade
        /// is the Liepin one without FromHigh, the asset-host branch and the professional-network
        /// check.
        /// </summary>
        public int CheckFromWhereLiepinForOneCV(string sourceHtml, string FilePath)
        {
            int temp = 0;
            if (FilePath.ToLower().IndexOf(".htm") > 0)
            {
                if (sourceHtml.ToLower().IndexOf("meta charset=\"utf-8\"") > 0 || sourceHtml.ToLower().IndexOf("text/html; charset=utf-8") > 0 || sourceHtml.ToLower().IndexOf("textml; charset=utf-8") > 0)
                {
                    EncodingType = "UTF8";
                    // The jump only skips the remaining probes. Unlike the byte-reading variants,
                    // the text being classified stays exactly as it was passed in.
                    goto FindFrom;
                }
            }
            if (sourceHtml.IndexOf("zhaopin.") > 0 || FilePath.IndexOf("猎聘") > 0)
            {
                if (sourceHtml.ToLower().IndexOf("<meta charset=\"utf-8\"") > 0)
                {
                    EncodingType = "UTF8";
                    goto FindFrom;
                }
            }
            if (FilePath.ToLower().IndexOf(".htm") > 0 || FilePath.ToLower().IndexOf(".txt") > 0)
            {
                // A UTF-16 pattern in the given text only labels it 'Unicode'. If the text is
                // still in its original form, this may mean the caller decoded it as single bytes.
                if (sourceHtml.ToLower().IndexOf("\0 \0 \0 \0 \0 \0") > 0 || sourceHtml.ToLower().IndexOf("\uF8F5?\0") == 0)
                {
                    EncodingType = "Unicode";
                    goto FindFrom;
                }
            }
            // The last two probes only relabel as well, and classification follows whatever they
            // decide.
            if (FilePath.ToLower().IndexOf(".txt") > 0 && sourceHtml.ToLower().IndexOf("\0\n" + Convert.ToChar(0) + "\r\0\n") > 0)
            {
                EncodingType = "Unicode";
            }
            else if (FilePath.ToLower().IndexOf(".htm") > 0 && sourceHtml.ToLower().IndexOf("encoding=\"utf-8\"") > 0)
            {//html格式，utf-8
                EncodingType = "UTF8";
            }
        FindFrom:
            GetBaseInfo theInfo = new GetBaseInfo();
            string www51job = "智联招聘";
            string _51job = "51job";
            string _chinaHr = "chinahr.com";
            int is51 = theInfo.GetMatchIndex(www51job, sourceHtml);
            int is511 = theInfo.GetMatchIndex(_51job, sourceHtml);
            int isChina = theInfo.GetMatchIndex(_chinaHr, sourceHtml);
            // No FromHigh split here: the first test always gives FromZhiLian.
            if (is51 > 0 || sourceHtml.IndexOf("ihr.zhaopin.com") > 0 || sourceHtml.IndexOf(".zhaopin.cn/") > 0)
            {
                temp = ResumeFromWhere.FromZhiLian;
            }
            else if (is511 > 0)
            {
                temp = ResumeFromWhere.FromJob51;
            }
            else if (isChina > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            else if (theInfo.GetMatchIndex("英才简历库简历", sourceHtml) > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            //LiePin.com
            else if (sourceHtml.IndexOf("LiePin.com") > 0 && sourceHtml.IndexOf("猎聘") > 0)
            {
                temp = ResumeFromWhere.FromLiepin;
            }
            if (temp == 0)
            {
                if (sourceHtml.IndexOf("51jobcdn.com") > 0)
                {
                    temp = ResumeFromWhere.FromJob51;
                }
                else if (sourceHtml.IndexOf("zhaopin.com") > 0)
                    if (sourceHtml.IndexOf("智联招聘") > 0 || sourceHtml.IndexOf("my.zhaopin.com") >= 0 || sourceHtml.IndexOf("zhaopin.cn")>0)
                        temp = ResumeFromWhere.FromZhiLian;
                if (temp == 0 && sourceHtml.IndexOf("www.shjob.cn") > 0)
                    temp = ResumeFromWhere.FromShJob;
                if (temp == 0 && sourceHtml.IndexOf("http://www.jobcn.com") > 0)
                    temp = ResumeFromWhere.Frojobcncom;
                if (temp == 0)
                {

                    ClearHtml theHtml = new ClearHtml();
                   
                    string parseHtml = theHtml.parsehtml(sourceHtml);
                    if (parseHtml.IndexOf("生|户口") > 0)
                    {
                        temp = ResumeFromWhere.FromZhiLian;
                    }
                    else
                    {
                        parseHtml = parseHtml.ToLower();
                        if (parseHtml.IndexOf("姓名") >= 0 || parseHtml.IndexOf("男") > 0 || parseHtml.IndexOf("简历") > 0 || parseHtml.IndexOf("工作") > 0 || parseHtml.IndexOf("教育") > 0 || parseHtml.IndexOf("本科") > 0)
                        {
                            temp = ResumeFromWhere.Flag20CV;
                        }
                        else if ((parseHtml.IndexOf("experience") >= 0 || parseHtml.IndexOf("work") >= 0 || parseHtml.IndexOf("gender") >= 0) && (parseHtml.IndexOf("resume") >= 0 || parseHtml.IndexOf("education") >= 0))
                        {
                            temp = ResumeFromWhere.FromEnglish;
                        }
                        else if ((parseHtml.IndexOf("履歴書") >= 0 || parseHtml.IndexOf("履暦表") >= 0))
                        {
                            if (parseHtml.IndexOf("氏名") > 0 || parseHtml.IndexOf("名前") > 0)
                                temp = ResumeFromWhere.FromJ;
                        }
                        if (temp == 0)
                        {
                            if (FilePath.IndexOf(".doc") > 0 || FilePath.IndexOf(".txt") > 0 || FilePath.IndexOf(".htm") > 0)
                            {
                                if (parseHtml.IndexOf("工作") >= 0 || parseHtml.IndexOf("教育") > 0 || parseHtml.IndexOf("经历") > 0)
                                {
                                    temp = ResumeFromWhere.Flag20CV;
                                }
                            }
                        }
                        if (temp == 0)
                        {
                            if (sourceHtml.IndexOf("jobcn.com") > 0)
                                temp = ResumeFromWhere.Frojobcncom;
                        }
                    }
                }
            }
            // The retry reads FilePath from disk, so this method does any reading only for
            // unclassified .txt files.
            if (temp == 0 && FilePath.ToLower().IndexOf(".txt") > 0)
            {
                temp = CheckFromWhereUTF8(FilePath);
                if (temp != 0)
                    EncodingType = "UTF8";
            }
            CVSource = temp;
            return temp;
        }
        #endregion

        #region 自动Eml
        /// <summary>
        /// Variant for saved mail files. Compared with CheckFromWhere, the site-specific UTF-8
        /// probe keys on the host prefix in the path rather than a Chinese word. The UTF-16 probes
        /// apply whatever the extension, and the first classification test uses the Chinese marker
        /// only, without subdomain markers.
        /// </summary>
        public int CheckFromWhereForEml(string FilePath)
        {
            //先判断是什么类型的简历
            int temp = 0;
            string HtmlPath = "";
            HtmlPath = FilePath;
            //下载页面
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
            byte[] pageDate = wc.DownloadData(HtmlPath);
            string sourceHtml = Encoding.Default.GetString(pageDate).Trim();

            if (FilePath.ToLower().IndexOf(".htm") > 0)
            {
                // The charset test here checks two declaration forms, one fewer than
                // CheckFromWhere.
                if (sourceHtml.ToLower().IndexOf("meta charset=\"utf-8\"") > 0 || sourceHtml.ToLower().IndexOf("text/html; charset=utf-8") > 0)
                {
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                    goto FindFrom;
                }
            }
            if (sourceHtml.IndexOf("zhaopin.") > 0 || FilePath.IndexOf("zhaopin.") > 0)
            {
                if (sourceHtml.ToLower().IndexOf("<meta charset=\"utf-8\"") > 0)
                {
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                    goto FindFrom;
                }
            }
            // There is no extension guard. Any file whose Default decoding shows the NUL-space run
            // or the fixed prefix is re-decoded as UTF-16, and so is one with the NUL-separated
            // line-break form.
            if (sourceHtml.ToLower().IndexOf("\0 \0 \0 \0 \0 \0") > 0 || sourceHtml.ToLower().IndexOf("\uF8F5?\0") == 0)
            {
                EncodingType = "Unicode";
                sourceHtml = Encoding.Unicode.GetString(pageDate);
            }
            else if (sourceHtml.ToLower().IndexOf("\0\n" + Convert.ToChar(0) + "\r\0\n") > 0)
            {
                EncodingType = "Unicode";
                sourceHtml = Encoding.Unicode.GetString(pageDate);
            }
            else if (FilePath.ToLower().IndexOf(".htm") > 0 && sourceHtml.ToLower().IndexOf("encoding=\"utf-8\"") > 0)
            {//html格式，utf-8
                EncodingType = "UTF8";
                sourceHtml = Encoding.UTF8.GetString(pageDate);
            }
        FindFrom:
            wc.Dispose();
            GetBaseInfo theInfo = new GetBaseInfo();
            string www51job = "智联招聘";
            string _51job = "51job";
            string _chinaHr = "chinahr.com";
            int is51 = theInfo.GetMatchIndex(www51job, sourceHtml);
            int is511 = theInfo.GetMatchIndex(_51job, sourceHtml);
            int isChina = theInfo.GetMatchIndex(_chinaHr, sourceHtml);
            // The three markers keep the priority of CheckFromWhereForTJReport, with no subdomain
            // alternatives.
            if (is51 > 0)
            {
                temp = ResumeFromWhere.FromZhiLian;
            }
            else if (is511 > 0)
            {
                temp = ResumeFromWhere.FromJob51;
            }
            else if (isChina > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            else if (theInfo.GetMatchIndex("英才简历库简历", sourceHtml) > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            if (temp == 0)
            {
                if (sourceHtml.IndexOf("51jobcdn.com") > 0)
                {
                    temp = ResumeFromWhere.FromJob51;
                }
                else if (sourceHtml.IndexOf("zhaopin.com") > 0)
                    if (sourceHtml.IndexOf("智联招聘") > 0 || sourceHtml.IndexOf("my.zhaopin.com") >= 0 || sourceHtml.IndexOf("zhaopin.cn")>0)
                        temp = ResumeFromWhere.FromZhiLian;
                if (temp == 0 && sourceHtml.IndexOf("www.shjob.cn") > 0)
                    temp = ResumeFromWhere.FromShJob;
                if (temp == 0 && sourceHtml.IndexOf("http://www.jobcn.com") > 0)
                    temp = ResumeFromWhere.Frojobcncom;
                if (temp == 0)
                {

                    ClearHtml theHtml = new ClearHtml();
                   
                    string parseHtml = theHtml.parsehtml(sourceHtml);
                    if (parseHtml.IndexOf("生|户口") > 0)
                    {
                        temp = ResumeFromWhere.FromZhiLian;
                    }
                    else
                    {
                        parseHtml = parseHtml.ToLower();
                        // Chinese rule as in CheckFromWhereForTJReport: the work word needs the
                        // education or university word beside it.
                        if (parseHtml.IndexOf("姓名") >= 0 || parseHtml.IndexOf("性别") > 0 || parseHtml.IndexOf("简历") > 0 || (parseHtml.IndexOf("工作") > 0 && (parseHtml.IndexOf("教育") > 0 || parseHtml.IndexOf("大学") > 0)))
                        {
                            temp = ResumeFromWhere.Flag20CV;
                        }
                        else if ((parseHtml.IndexOf("experience") >= 0 || parseHtml.IndexOf("work") >= 0 || parseHtml.IndexOf("gender") >= 0) && (parseHtml.IndexOf("resume") >= 0 || parseHtml.IndexOf("education") >= 0))
                        {
                            temp = ResumeFromWhere.FromEnglish;
                        }
                        else if ((parseHtml.IndexOf("履歴書") >= 0 || parseHtml.IndexOf("履暦表") >= 0))
                        {
                            if (parseHtml.IndexOf("氏名") > 0 || parseHtml.IndexOf("名前") > 0)
                                temp = ResumeFromWhere.FromJ;
                        }
                        if (temp == 0)
                        {
                            if (FilePath.IndexOf(".doc") > 0 || FilePath.IndexOf(".txt") > 0 || FilePath.IndexOf(".htm") > 0)
                            {
                                if (parseHtml.IndexOf("工作") >= 0 || parseHtml.IndexOf("教育") > 0 || parseHtml.IndexOf("经历") > 0)
                                {
                                    temp = ResumeFromWhere.Flag20CV;
                                }
                            }
                        }
                        if (temp == 0)
                        {
                            if (sourceHtml.IndexOf("jobcn.com") > 0)
                                temp = ResumeFromWhere.Frojobcncom;
                        }
                    }
                }
            }
            // An unclassified .txt file gets the same UTF-8 retry as in CheckFromWhere.
            if (temp == 0 && FilePath.ToLower().IndexOf(".txt") > 0)
            {
                temp = CheckFromWhereUTF8(FilePath);
                if (temp != 0)
                    EncodingType = "UTF8";
            }
            CVSource = temp;
            return temp;
        }
        #endregion

        /// <summary>
        /// Plain UTF-8 classifier that the other checks use as their .txt fallback. It reads the
        /// file again, decodes with Encoding.UTF8, runs a reduced cascade with no CDN test and no
        /// extension fallback, and sets CVSource. It leaves EncodingType to its caller and calls no
        /// other check method, so the fallback cannot recurse.
        /// </summary>
        public int CheckFromWhereUTF8(string FilePath)
        {
            //先判断是什么类型的简历
            int temp = 0;
            string HtmlPath = "";
            HtmlPath = FilePath;
            //下载页面
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
            byte[] pageDate = wc.DownloadData(HtmlPath);
            // The UTF-8 decode is trimmed and there is no probing. Byte sequences that are not
            // valid UTF-8 become replacement characters in the text.
            string sourceHtml = Encoding.UTF8.GetString(pageDate).Trim();
            wc.Dispose();
            GetBaseInfo theInfo = new GetBaseInfo();
            string www51job = "智联招聘";
            string _51job = "51job";
            string _chinaHr = "chinahr.com";
            int is51 = theInfo.GetMatchIndex(www51job, sourceHtml);
            int is511 = theInfo.GetMatchIndex(_51job, sourceHtml);
            int isChina = theInfo.GetMatchIndex(_chinaHr, sourceHtml);
            if (is51 > 0)
            {
                temp = ResumeFromWhere.FromZhiLian;
            }
            else if (is511 > 0)
            {
                temp = ResumeFromWhere.FromJob51;
            }
            else if (isChina > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            else if (theInfo.GetMatchIndex("英才简历库简历", sourceHtml) > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            // The second stage has only the host tests, with the nested host test lacking the
            // '.cn' alternative.
            if (temp == 0)
            {
                if (sourceHtml.IndexOf("zhaopin.com") > 0)
                    if (sourceHtml.IndexOf("智联招聘") > 0 || sourceHtml.IndexOf("my.zhaopin.com") >= 0)
                        temp = ResumeFromWhere.FromZhiLian;
                if (temp == 0 && sourceHtml.IndexOf("www.shjob.cn") > 0)
                    temp = ResumeFromWhere.FromShJob;
                if (temp == 0 && sourceHtml.IndexOf("http://www.jobcn.com") > 0)
                    temp = ResumeFromWhere.Frojobcncom;
                if (temp == 0)
                {

                    ClearHtml theHtml = new ClearHtml();
                   
                    string parseHtml = theHtml.parsehtml(sourceHtml);
                    if (parseHtml.IndexOf("生|户口") > 0)
                    {
                        temp = ResumeFromWhere.FromZhiLian;
                    }
                    else
                    {
                        // The Japanese rule at the end also needs a name word. No extension or
                        // bare-host fallback follows it, so anything else returns 0.
                        parseHtml = parseHtml.ToLower();
                        if (parseHtml.IndexOf("姓名") >= 0 || parseHtml.IndexOf("性别") > 0 || parseHtml.IndexOf("简历") > 0 || (parseHtml.IndexOf("工作") > 0 && (parseHtml.IndexOf("教育") > 0 || parseHtml.IndexOf("大学") > 0)))
                        {
                            temp = ResumeFromWhere.Flag20CV;
                        }
                        else if ((parseHtml.IndexOf("experience") >= 0 || parseHtml.IndexOf("work") >= 0 || parseHtml.IndexOf("gender") >= 0) && (parseHtml.IndexOf("resume") >= 0 || parseHtml.IndexOf("education") >= 0))
                        {
                            temp = ResumeFromWhere.FromEnglish;
                        }
                        else if ((parseHtml.IndexOf("履歴書") >= 0 || parseHtml.IndexOf("履暦表") >= 0))
                        {
                            if (parseHtml.IndexOf("氏名") > 0 || parseHtml.IndexOf("名前") > 0)
                                temp = ResumeFromWhere.FromJ;
                        }
                    }
                }
            }
            // Overwrites CVSource, including the value the calling check is about to set again.
            CVSource = temp;
            return temp;
        }

        #region 自动识别xls简历 CheckFromWhereForXls
        
        /// <summary>
        /// Variant for spreadsheet attachments. It adds a UTF-8 probe for .txt files and has no
        /// site-specific or XML-declaration probes. In the keyword stage a fixed company-name
        /// marker can give FromJ and raise SaveAnnexExcel.
        /// </summary>
        public int CheckFromWhereForXls(string FilePath)
        {
            //先判断是什么类型的简历
            int temp = 0;
            string HtmlPath = "";
            HtmlPath = FilePath;
            //下载页面
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
            byte[] pageDate = wc.DownloadData(HtmlPath);
            string sourceHtml = Encoding.Default.GetString(pageDate).Trim();
            if (FilePath.ToLower().IndexOf(".htm") > 0)
            {
                if (sourceHtml.ToLower().IndexOf("meta charset=\"utf-8\"") > 0 || sourceHtml.ToLower().IndexOf("text/html; charset=utf-8") > 0)
                {
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                    goto FindFrom;
                }
            }
            if (FilePath.ToLower().IndexOf(".txt") > 0)
            {
                // UTF-8 cue for .txt files: after removing spaces, a question mark immediately
                // followed by CR LF or LF CR, after the start of the text. A hit re-decodes as
                // UTF-8 and jumps past the UTF-16 probes.
                if (sourceHtml.Replace(" ", "").IndexOf("?" + Convert.ToChar(13) + Convert.ToChar(10)) > 0 || sourceHtml.Replace(" ", "").IndexOf("?" + Convert.ToChar(10) + Convert.ToChar(13)) > 0)
                {//UTF8的简历
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                    goto FindFrom;
                }
            }
            if (FilePath.ToLower().IndexOf(".htm") > 0 || FilePath.ToLower().IndexOf(".txt") > 0)
            {
                if (sourceHtml.ToLower().IndexOf("\0 \0 \0 \0 \0 \0") > 0 || sourceHtml.ToLower().IndexOf("\uF8F5?\0") == 0)
                {
                    EncodingType = "Unicode";
                    sourceHtml = Encoding.Unicode.GetString(pageDate);
                    goto FindFrom;
                }
            }
            // The last UTF-16 cue is reached only if no earlier probe jumped. Classification
            // follows either way.
            if (FilePath.ToLower().IndexOf(".txt") > 0 && sourceHtml.ToLower().IndexOf("\0\n" + Convert.ToChar(0) + "\r\0\n") > 0)
            {
                EncodingType = "Unicode";
                sourceHtml = Encoding.Unicode.GetString(pageDate);
            }
        FindFrom:
            wc.Dispose();
            GetBaseInfo theInfo = new GetBaseInfo();
            string www51job = "智联招聘";
            string _51job = "51job";
            string _chinaHr = "chinahr.com";
            int is51 = theInfo.GetMatchIndex(www51job, sourceHtml);
            int is511 = theInfo.GetMatchIndex(_51job, sourceHtml);
            int isChina = theInfo.GetMatchIndex(_chinaHr, sourceHtml);
            // The three markers keep their usual priority; the second stage below has no CDN test.
            if (is51 > 0)
            {
                temp = ResumeFromWhere.FromZhiLian;
            }
            else if (is511 > 0)
            {
                temp = ResumeFromWhere.FromJob51;
            }
            else if (isChina > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            else if (theInfo.GetMatchIndex("英才简历库简历", sourceHtml) > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            if (temp == 0)
            {
                if (sourceHtml.IndexOf("zhaopin.com") > 0)
                    if (sourceHtml.IndexOf("智联招聘") > 0 || sourceHtml.IndexOf("my.zhaopin.com") >= 0)
                        temp = ResumeFromWhere.FromZhiLian;
                if (temp == 0 && sourceHtml.IndexOf("www.shjob.cn") > 0)
                    temp = ResumeFromWhere.FromShJob;
                if (temp == 0 && sourceHtml.IndexOf("http://www.jobcn.com") > 0)
                    temp = ResumeFromWhere.Frojobcncom;
                if (temp == 0)
                {
                    ClearHtml theHtml = new ClearHtml();
                   
                    string parseHtml = theHtml.parsehtml(sourceHtml);
                    if (parseHtml.IndexOf("生|户口") > 0)
                    {
                        temp = ResumeFromWhere.FromZhiLian;
                    }
                    else
                    {

                        parseHtml = parseHtml.ToLower();
                        // A fixed company-name marker together with a Japanese name word skips the
                        // keyword tests. The code becomes FromJ, SaveAnnexExcel is raised, and
                        // control jumps to the label, whose guard does nothing because temp is no
                        // longer 0.
                        if (parseHtml.IndexOf("上海伊集院") > 0)
                        {
                            if (parseHtml.IndexOf("氏名") > 0 || parseHtml.IndexOf("名前") > 0)
                            {
                                temp = ResumeFromWhere.FromJ;
                                SaveAnnexExcel = true;
                                goto FlagForJomaoTemp1;
                            }
                        }
                        // Generic Chinese rule; here the work word pairs with the education or
                        // bachelor word instead of university.
                        if (parseHtml.IndexOf("姓名") >= 0 || parseHtml.IndexOf("性别") > 0 || parseHtml.IndexOf("简历") > 0 || (parseHtml.IndexOf("工作") > 0 && (parseHtml.IndexOf("教育") > 0 || parseHtml.IndexOf("本科") > 0)))
                        {
                            temp = ResumeFromWhere.Flag20CV;
                        }
                        else if ((parseHtml.IndexOf("experience") >= 0 || parseHtml.IndexOf("gender") >= 0) && (parseHtml.IndexOf("resume") >= 0 || parseHtml.IndexOf("education") >= 0 || parseHtml.IndexOf("work") >= 0))
                        {
                            // This English rule differs from CheckFromWhere: 'work' has moved to
                            // the second group, so experience or gender is required, together with
                            // resume, education or work.
                            temp = ResumeFromWhere.FromEnglish;
                        }
                        else if (parseHtml.IndexOf("履歴書") >= 0)
                        {
                            // The Japanese title word alone is enough here; no name word is
                            // required.
                            temp = ResumeFromWhere.FromJ;
                        }
                        else if ((parseHtml.IndexOf("履歴書") >= 0 || parseHtml.IndexOf("履暦表") >= 0 || parseHtml.IndexOf("履历书") >= 0) && (parseHtml.IndexOf("氏名") > 0 || parseHtml.IndexOf("名前") > 0) || parseHtml.IndexOf("上海伊集院") > 0)
                        {
                            temp = ResumeFromWhere.FromJ;
                        }
                        else if (parseHtml.IndexOf("工作") >= 0 || parseHtml.IndexOf("教育") > 0 || parseHtml.IndexOf("经历") > 0)
                        {
                            // Chinese catch-all with no extension condition: the work word at any
                            // position, or the education or experience word after position 0.
                            temp = ResumeFromWhere.Flag20CV;
                        }
                    // Reached by the jump above or by falling through. If nothing has matched, the
                    // company marker alone still gives FromJ and raises SaveAnnexExcel.
                    FlagForJomaoTemp1:
                        if (temp == 0 && parseHtml.IndexOf("上海伊集院") > 0)
                        {
                            temp = ResumeFromWhere.FromJ; 
                            SaveAnnexExcel = true;
                        }
                    }
                }
            }
            // SaveAnnexExcel is set only on the FromJ company-marker paths and is not cleared
            // here, so it carries over to later calls on the same instance.
            CVSource = temp;
            return temp;
        }
        #endregion

        #region 自动识别doc简历 CheckFromWhereForDoc
        /// <summary>
        /// Variant for Word or RTF attachments saved as HTML or text. It has fewer probes and
        /// recognises more sources: FromHigh, FromJob5156, FromBuildHr and FlagScout. After
        /// classification it can turn some .htm results back to 0 because of their declared
        /// charset, raising asciiFlag.
        /// </summary>
        public int CheckFromWhereForDoc(string FilePath)
        {
            int temp = 0;
            string HtmlPath = "";
            HtmlPath = FilePath;
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
            byte[] pageDate = wc.DownloadData(HtmlPath);
            // The text is not trimmed here, unlike CheckFromWhere. The WebClient is disposed at
            // once, since every later decode uses the array.
            string sourceHtml = Encoding.Default.GetString(pageDate);
            wc.Dispose();
            if (FilePath.ToLower().IndexOf(".htm") > 0)
            {
                if (sourceHtml.ToLower().IndexOf("meta charset=\"utf-8\"") > 0 || sourceHtml.ToLower().IndexOf("text/html; charset=utf-8") > 0)
                {
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                    goto FindFrom;
                }
            }
            if (FilePath.ToLower().IndexOf(".htm") > 0 || FilePath.ToLower().IndexOf(".txt") > 0)
            {
                // UTF-16 probe without a jump; classification follows directly either way.
                if (sourceHtml.ToLower().IndexOf("\0 \0 \0 \0 \0 \0") > 0 || sourceHtml.ToLower().IndexOf("\uF8F5?\0") == 0)
                {
                    EncodingType = "Unicode";
                    sourceHtml = Encoding.Unicode.GetString(pageDate);
                }
            }
        FindFrom:
            GetBaseInfo theInfo = new GetBaseInfo();
            string www51job = "智联招聘";
            string _51job = "51job";
            string _chinaHr = "chinahr.com";
            int is51 = theInfo.GetMatchIndex(www51job, sourceHtml);
            // A first-marker result of exactly -1 is retried with an image-host marker, so a page
            // carrying only that host still passes the first test. Any other non-positive result,
            // such as 0, is kept.
            if (is51 == -1)
            {
                is51 = theInfo.GetMatchIndex("images.zhaopin.com", sourceHtml);
            }
            int is511 = theInfo.GetMatchIndex(_51job, sourceHtml);
            int isChina = theInfo.GetMatchIndex(_chinaHr, sourceHtml);
            if (is51 > 0)
            {
                temp = ResumeFromWhere.FromZhiLian;
            }
            else if (is511 > 0)
            {
                temp = ResumeFromWhere.FromJob51;
            }
            else if (isChina > 0 && sourceHtml.ToLower().IndexOf("text/html; charset=us-ascii") < 1)
            {
                // The domain marker counts only when the raw text has no US-ASCII charset
                // declaration after its first character, that is, when IndexOf returns below 1.
                // With such a declaration, control moves on to the next tests.
                temp = ResumeFromWhere.FromChinaHr;
            }
            else if (theInfo.GetMatchIndex("英才简历库简历", sourceHtml) > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            else if (sourceHtml.IndexOf("images.zhaopin.com") > 0 || sourceHtml.IndexOf("rd2.zhaopin.com") > 0 || sourceHtml.IndexOf("cnt.zhaopin.com") > 0 || sourceHtml.IndexOf("rd.zhaopin.com") > 0 || sourceHtml.IndexOf("jobads.zhaopin.com") > 0 || sourceHtml.IndexOf("mypics.zhaopin.com") > 0)
            {
                // In the asset-host branch a single Chinese brand marker is enough for FromHigh,
                // unlike the Liepin variants, which also require the brand host.
                if (theInfo.GetMatchIndex("智联卓聘", sourceHtml) > 0)
                {
                    temp = ResumeFromWhere.FromHigh;
                }
                else
                    temp = ResumeFromWhere.FromZhiLian;//智联
            }
            if (temp == 0)
            {
                if (sourceHtml.IndexOf("zhaopin.com") > 0)
                    if (sourceHtml.IndexOf("智联招聘") > 0 || sourceHtml.IndexOf("my.zhaopin.com") >= 0)
                        temp = ResumeFromWhere.FromZhiLian;
                // Unlike the other checks, these host tests form one else-if chain, so at most one
                // applies and the order sets priority.
                if (temp == 0 && sourceHtml.IndexOf("job5156.com") > 0)
                    temp = ResumeFromWhere.FromJob5156;
                else if (temp == 0 && sourceHtml.IndexOf("www.buildhr.com") > 0 && sourceHtml.IndexOf("建筑英才网") > 0)
                    temp = ResumeFromWhere.FromBuildHr;
                else if (temp == 0 && sourceHtml.IndexOf("www.shjob.cn") > 0)
                    temp = ResumeFromWhere.FromShJob;
                else if (temp == 0 && sourceHtml.IndexOf("http://www.jobcn.com") > 0)
                    temp = ResumeFromWhere.Frojobcncom;
                if (temp == 0)
                {
                    ClearHtml theHtml = new ClearHtml();
                   
                    string parseHtml = theHtml.parsehtml(sourceHtml);
                    if (parseHtml.IndexOf("生|户口") > 0)
                    {
                        temp = ResumeFromWhere.FromZhiLian;
                    }
                    else
                    {

                        parseHtml = parseHtml.ToLower();
                        // FlagScout needs all three fixed Chinese phrases, each after position 0.
                        // It is tested before the generic Chinese words, which such pages would
                        // also contain.
                        if (parseHtml.IndexOf("查看联系方式") > 0 && parseHtml.IndexOf("免费发私信") > 0 && parseHtml.IndexOf("目前职业概况：") > 0)
                        {
                            temp = ResumeFromWhere.FlagScout;
                        }
                        else if (parseHtml.IndexOf("姓名") >= 0 || parseHtml.IndexOf("男") > 0 || parseHtml.IndexOf("简历") > 0 || (parseHtml.IndexOf("工作") > 0 && (parseHtml.IndexOf("教育") > 0 || parseHtml.IndexOf("本科") > 0)))
                        {
                            temp = ResumeFromWhere.Flag20CV;
                        }
                        else if ((parseHtml.IndexOf("name") > 0) || (parseHtml.IndexOf("with") >= 0 && (parseHtml.IndexOf("resume") >= 0 || parseHtml.IndexOf("education") >= 0 || parseHtml.IndexOf("work") >= 0)))
                        {
                            // The English rule is very loose here: 'name' anywhere after the
                            // start, or 'with' together with resume, education or work. Example:
                            // parsed text 'full name: …' has name at 5, so the result is
                            // FromEnglish.
                            temp = ResumeFromWhere.FromEnglish;
                        }
                        else if ((parseHtml.IndexOf("履歴書") >= 0 || parseHtml.IndexOf("履暦表") >= 0 || parseHtml.IndexOf("学歴") >= 0))
                        {
                            // The Japanese rule also accepts an education-history title word, but
                            // it still needs a name word.
                            if (parseHtml.IndexOf("氏名") > 0 || parseHtml.IndexOf("名前") > 0)
                                temp = ResumeFromWhere.FromJ;
                        }
                    }
                }
            }
            // Charset post-check on the raw text of .htm files. An unclassified file with a
            // US-ASCII declaration raises asciiFlag. A FromJob51 result with that declaration is
            // reset to 0, and so is a FromEnglish result with a windows-1252 declaration. Example:
            // an English .htm CV declaring windows-1252 returns 0 with asciiFlag true.
            if (temp == 0 && FilePath.ToLower().IndexOf(".htm") > 0)
            {
                if (sourceHtml.ToLower().IndexOf("text/html; charset=us-ascii") > 0)
                    asciiFlag = true;
            }
            else if (temp == ResumeFromWhere.FromJob51 && FilePath.ToLower().IndexOf(".htm") > 0)
            {
                if (sourceHtml.ToLower().IndexOf("text/html; charset=us-ascii") > 0)
                {
                    temp = 0;
                    asciiFlag = true;
                }
            }
            else if (temp == ResumeFromWhere.FromEnglish && FilePath.ToLower().IndexOf(".htm") > 0)
            {
                if (sourceHtml.ToLower().IndexOf("text/html; charset=windows-1252") > 0)
                {
                    temp = 0;
                    asciiFlag = true;
                }
            }
            CVSource = temp;
            return temp;
        }
        #endregion

        /// <summary>
        /// Takes the first charset=NAME token in the markup, matched case-insensitively and
        /// allowing letters, digits, hyphen and underscore, and maps it through
        /// Encoding.GetEncoding. A name the platform does not accept raises ArgumentException,
        /// which is turned into null. Callers compare the result with Encoding.UTF8.
        /// </summary>
        private static Encoding GetEncoding(string html)   //根据网页源码中的charset获得编码类型
        {
            // Example: 'text/html; charset=UTF-8' captures 'UTF-8'. The \b before charset stops a
            // match inside a longer word such as 'xcharset'.
            string regex = @"(?i)\bcharset=(?<charset>[-a-zA-Z_0-9]+)";
            string charset = Regex.Match(html, regex).Groups["charset"].Value;
            try
            {
                return Encoding.GetEncoding(charset);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>
        /// Parses a file whose source code the caller already knows, for the database-import path.
        /// Only codes 19 and 20 do anything: 19 uses Flag20ResumeAnanly with the duplicate flag
        /// set, and 20 uses Flag20ResumeAnanlyForImportAccessDB. EncodingType is ignored here; the
        /// text is always read with Encoding.Default.
        /// </summary>
        public bool ResumeAnalyMainForImportAccessDB(string FilePath, string upuser, int fromFlag)
        {
            // Zero is rejected before any reading.
            if (fromFlag == 0)
                return false;
            System.IO.FileInfo FileInfo = new System.IO.FileInfo(FilePath);
            // The file's last write time, converted with the current culture's format, goes to the
            // parser together with the file name.
            string LastWriteTime = FileInfo.LastWriteTime.ToString();
            string strEncrypCode = "";
            strEncrypCode = upuser;
            string strPhysicalPath = "";
            strPhysicalPath = FilePath;
            //下载页面
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
            byte[] pageDate = wc.DownloadData(strPhysicalPath);
            string sourceHtml = Encoding.Default.GetString(pageDate);
            ClearHtml theHtml = new ClearHtml();
            string parseHtml = theHtml.parsehtml(sourceHtml);
            wc.Dispose();
            bool blReturn = false;
            // 19 and 20 are matched as literals. Any other non-zero code leaves blReturn false
            // after the file has been read and cleaned.
            if (fromFlag == 19)
            {
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                string fileName = "";
                // The file name is the text after the last backslash. Example: for 'D:\cv\a.htm'
                // the index is 5 and the name is 'a.htm'. A path with no backslash, or with its
                // only backslash at index 0, leaves the name empty.
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml, true))
                {
                    // Duplicate results are copied only on success. On failure the fields keep
                    // whatever an earlier call put there.
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (fromFlag == 20)
            {
                // The import parser takes neither the raw text nor a duplicate flag.
                Flag20ResumeAnanlyForImportAccessDB theflag20ForImportAccessDB = new Flag20ResumeAnanlyForImportAccessDB();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = theflag20ForImportAccessDB.SameResume;
                    SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                    blReturn = true;
                }
            }
            if (fromFlag == 0)
                blReturn = false;
            return blReturn;
        }

        /// <summary>
        /// Dispatcher for mail-client files. It classifies with CheckFromWhere, reads the file
        /// again, cleans it and dispatches by the detected code. For Flag20CV, fromFlag selects the
        /// duplicate-checking parser (19) or the import parser (20); for the other codes fromFlag
        /// matters only when it is 0.
        /// </summary>
        public bool ResumeAnalyMainForOutlook(string FilePath, string upuser, int fromFlag)
        {
            // Classification happens before the zero guard, so the file is read and CVSource
            // overwritten even for a call that then returns false.
            int intCheckFlag = CheckFromWhere(FilePath);
            if (fromFlag == 0)
                return false;
            #region 是否存在相同的CV
            System.IO.FileInfo FileInfo = new System.IO.FileInfo(FilePath);
            string LastWriteTime = FileInfo.LastWriteTime.ToString();
            #endregion
            string strEncrypCode = "";
            strEncrypCode = upuser;
            string strPhysicalPath = "";
            strPhysicalPath = FilePath;
            //下载页面
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
            byte[] pageDate = wc.DownloadData(strPhysicalPath);
            // Decoded with Encoding.Default only; the EncodingType set by CheckFromWhere is not
            // used on this path.
            string sourceHtml = Encoding.Default.GetString(pageDate);
            ClearHtml theHtml = new ClearHtml();
            string parseHtml = theHtml.parsehtml(sourceHtml);
            wc.Dispose();
            bool blReturn = false;
            if (intCheckFlag == ResumeFromWhere.FromZhiLian)
            {
                zhilianResumeAnanly thezhilian = new zhilianResumeAnanly();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (thezhilian.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime, true))
                {
                    SameResume = thezhilian.SameResume;
                    SameResumeID = thezhilian.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJob51)
            {
                // This path always uses the older www51jobcom parser. The choice of www51jobcomNew
                // by ID stamp is made only in other dispatchers.
                www51jobcom the51 = new www51jobcom();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (the51.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml, true))
                {
                    SameResume = the51.SameResume;
                    SameResumeID = the51.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromChinaHr)
            {
                // FromChinaHr always goes to chinaHrResumeAnaly here, without the section-heading
                // test used on the import paths.
                chinaHrResumeAnaly thechinahr = new chinaHrResumeAnaly();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (thechinahr.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime, true))
                {
                    SameResume = thechinahr.SameResume;
                    SameResumeID = thechinahr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Flag20CV && fromFlag == 19)
            {
                // Flag20CV with any fromFlag other than 19 or 20 matches no branch and returns
                // false.
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml, true))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Flag20CV && fromFlag == 20)
            {
                Flag20ResumeAnanlyForImportAccessDB theflag20ForImportAccessDB = new Flag20ResumeAnanlyForImportAccessDB();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = theflag20ForImportAccessDB.SameResume;
                    SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromEnglish)
            {
                // The English parser takes the raw text as its last argument and no duplicate
                // flag.
                Flag20ResumeAnanlyForEnglish theflag20ForEnglish = new Flag20ResumeAnanlyForEnglish();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20ForEnglish.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml))
                {
                    SameResume = theflag20ForEnglish.SameResume;
                    SameResumeID = theflag20ForEnglish.SameResumeID;
                    blReturn = true;
                }
            }
            if (fromFlag == 0)
                blReturn = false;
            return blReturn;
        }

        /// <summary>
        /// Raised by CheckFromWhereForXls for FromJ results found through the company-name marker.
        /// Nothing in this class clears it, so a caller that acts on it has to reset it between
        /// files.
        /// </summary>
        public bool SaveAnnexExcel = false;

        /// <summary>
        /// 只匹配猎聘网，用于导入简历
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="upuser"></param>
        /// <param name="strEncoding"></param>
        /// <returns></returns>
        /// 
        public int GetFromFlag(string FilePath, string upuser, string strEncoding)
        {
            // Classification only: picks the check that fits the caller's label and returns its
            // code without parsing. EncodingType is cleared first, so afterwards it reflects only
            // this file and can be read by the caller.
            EncodingType = "";
            int intCheckFlag = 0;
            if (strEncoding == "UTF8")
            {
                // 'UTF8' and 'Unicode' force a decoding. Any other label goes to
                // CheckFromWhereLiepin, which starts from that label and may probe further.
                intCheckFlag = CheckFromWhereLiepinUTF8(FilePath);
            }
            else if (strEncoding == "Unicode")
            {
                intCheckFlag = CheckFromWhereLiepinUnicode(FilePath);
            }
            else
            {
                intCheckFlag = CheckFromWhereLiepin(FilePath, strEncoding);
            }
            return intCheckFlag;
        }

        /// <summary>
        /// Import dispatcher driven by an encoding label. It classifies with the matching
        /// Liepin-style check, reads the file again using the EncodingType that check left, and
        /// applies extra re-decoding guesses. It then normalises the cleaned text through the
        /// ZPResumeClearTxt table and dispatches; codes with no dedicated branch go to
        /// Flag20ResumeAnanly.
        /// </summary>
        public bool ResumeAnalyMainEncoding(string FilePath, string upuser, string strEncoding)
        {
            EncodingType = "";
            int intCheckFlag = 0;
            if (strEncoding == "UTF8")
            {
                intCheckFlag = CheckFromWhereLiepinUTF8(FilePath);
            }
            else if (strEncoding == "Unicode")
            {
                intCheckFlag = CheckFromWhereLiepinUnicode(FilePath);
            }
            else
            {
                intCheckFlag = CheckFromWhereLiepin(FilePath, strEncoding);
            }
            // An unrecognised file returns false before the second read.
            if (intCheckFlag == 0)
                return false;
            #region 是否存在相同的CV
            // FileInfo needs a file-system path, so FilePath must be local even though the bytes
            // are read through WebClient.
            System.IO.FileInfo FileInfo = new System.IO.FileInfo(FilePath);
            string LastWriteTime = FileInfo.LastWriteTime.ToString();
            #endregion
            string strEncrypCode = "";
            strEncrypCode = upuser;
            string strPhysicalPath = "";
            strPhysicalPath = FilePath;
            //下载页面
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
            byte[] pageDate = wc.DownloadData(strPhysicalPath);
            string sourceHtml = Encoding.Default.GetString(pageDate);
            // The file is read again using the label the check left. When the label is empty,
            // further guesses apply. For an .htm file classified as the literal 1, text with
            // neither 生 nor the work word is switched to UTF-8. For code 3 the same happens when 工
            // and 教 are each missing or only at position 0. Otherwise an .htm file beginning with
            // a fixed two-character prefix is switched to UTF-8.
            if (EncodingType == "UTF8")
            {
                sourceHtml = Encoding.UTF8.GetString(pageDate);
            }
            else if (EncodingType == "Unicode")
            {
                sourceHtml = Encoding.Unicode.GetString(pageDate);
            }
            else if (FilePath.ToLower().IndexOf(".htm") > 0 && intCheckFlag == 1)
            {
                if (sourceHtml.IndexOf("生") < 0 && sourceHtml.IndexOf("工作") < 0)
                {
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                }
            }
            else if (intCheckFlag == 3)
            {
                if (sourceHtml.IndexOf("工") <= 0 && sourceHtml.IndexOf("教") <= 0)
                {
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                }
            }
            else if (FilePath.ToLower().IndexOf(".htm") > 0 && sourceHtml.IndexOf("锘?")==0)
            {//html格式
                EncodingType = "UTF8";
                sourceHtml = Encoding.UTF8.GetString(pageDate);
            }
            // Cleaning uses the reread text. An .htm file that mentions one particular host is
            // cleaned again with parsehtmlforlbtoocom, whose result replaces the generic one.
            ClearHtml theHtml = new ClearHtml();
            string parseHtml = theHtml.parsehtml(sourceHtml);
            if (FilePath.ToLower().IndexOf(".htm") > 0 && sourceHtml.IndexOf("lbtoo.com")>0)
            {
                parseHtml = theHtml.parsehtmlforlbtoocom(sourceHtml);
            }
            wc.Dispose();
            // Round trip through ZPResumeClearTxt. The cleaned text is inserted as a SQL string
            // literal with single quotes doubled, and SELECT @@IDENTITY returns the new row id.
            // The stored text is read back with every question mark removed, and the row is
            // deleted. Any exception is swallowed, and parsing continues with whatever parseHtml
            // holds at that point.
            try
            {
                TDataAccess theDataLocal = new TDataAccess();
                string sql_local = "";
                sql_local = " insert into ZPResumeClearTxt (Content) values ('" + parseHtml.Replace("'", "''") + "') ; SELECT @@IDENTITY ";
                object objid_local = theDataLocal.ExecuteScalar(sql_local);
                // If no id came back, nothing is read or deleted and parseHtml stays as cleaned.
                if (!Convert.IsDBNull(objid_local) && objid_local != null)
                {
                    sql_local = "select Content from ZPResumeClearTxt where id=" + objid_local.ToString();

                    object objid_local1 = theDataLocal.ExecuteScalar(sql_local);
                    if (!Convert.IsDBNull(objid_local1) && objid_local1 != null)
                    {
                        // Every '?' is removed from the read-back text, including any that were in
                        // the original cleaned text.
                        parseHtml = objid_local1.ToString().Replace("?", "");
                    }
                    sql_local = "delete from ZPResumeClearTxt where id=" + objid_local.ToString();
                    theDataLocal.ExecuteNonQuery(sql_local);
                }
                theDataLocal = null;
            }
            catch (Exception)
            {
            }
            bool blReturn = false;
            // For FromZhiLian the charset token in the markup is consulted again. If it maps to
            // Encoding.UTF8, the bytes are re-decoded and cleaned afresh, and this new parsehtml
            // result replaces the table-normalised text.
            if (intCheckFlag == ResumeFromWhere.FromZhiLian)
            {
                System.Text.Encoding c = GetEncoding(sourceHtml);
                if (c == Encoding.UTF8)
                {
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                    parseHtml = theHtml.parsehtml(sourceHtml);
                }
                // Only text with the four-character work-experience heading after position 0 goes
                // to zhilianResumeAnanly; anything else is parsed as a generic resume.
                if (parseHtml.IndexOf("工作经历") > 0)
                {
                    zhilianResumeAnanly thezhilian = new zhilianResumeAnanly();
                    string fileName = "";
                    int indexStart = FilePath.LastIndexOf(@"\");
                    if (indexStart > 0)
                        fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                    if (thezhilian.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime, true))
                    {
                        SameResume = thezhilian.SameResume;
                        SameResumeID = thezhilian.SameResumeID;
                        blReturn = true;
                    }
                }
                else
                {
                    Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                    string fileName = "";
                    int indexStart = FilePath.LastIndexOf(@"\");
                    if (indexStart > 0)
                        fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                    if (theflag20.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml, true))
                    {
                        SameResume = theflag20.SameResume;
                        SameResumeID = theflag20.SameResumeID;
                        blReturn = true;
                    }
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJob51)
            {
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                //取出简历编号
                System.Text.RegularExpressions.Regex r1 = new Regex(@"[\u4e00-\u9fa5]{2,3}\(ID:[0-9]+\)");
                // The ID stamp is two or three CJK characters followed by '(ID:' and digits, for
                // example two Chinese characters then '(ID:123456)'. When one is present,
                // www51jobcomNew receives the matched stamp; otherwise the older www51jobcom
                // parser is used.
                Match mm = r1.Match(parseHtml);
                GroupCollection gc = mm.Groups;
                // Group 0 of a failed match has an empty value, so the empty test means no match.
                if (gc[0].Value.Trim() != "")
                {
                    www51jobcomNew the51 = new www51jobcomNew();
                    if (the51.Flag20Info1(parseHtml, strEncrypCode, fileName, LastWriteTime, gc[0].Value.Trim(), sourceHtml))
                    {
                        SameResume = the51.SameResume;
                        SameResumeID = the51.SameResumeID;
                        blReturn = true;
                    }
                }
                else
                {
                    www51jobcom the51 = new www51jobcom();
                    if (the51.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml, true))
                    {
                        SameResume = the51.SameResume;
                        SameResumeID = the51.SameResumeID;
                        blReturn = true;
                    }
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromChinaHr)
            {
                // Two fixed section headings, both after position 0, select chinaHrResumeAnalyNew,
                // which takes only the cleaned text. Other pages go to chinaHrResumeAnaly, which
                // gets the raw text as well.
                if (parseHtml.IndexOf("基本概况") > 0 && parseHtml.IndexOf("教育概况") > 0)
                {
                    chinaHrResumeAnalyNew theflag20ForImportAccessDB = new chinaHrResumeAnalyNew();
                    string fileName = "";
                    int indexStart = FilePath.LastIndexOf(@"\");
                    if (indexStart > 0)
                        fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                    if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime))
                    {
                        SameResume = theflag20ForImportAccessDB.SameResume;
                        SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                        blReturn = true;
                    }
                }
                else
                {
                    chinaHrResumeAnaly thechinahr = new chinaHrResumeAnaly();
                    string fileName = "";
                    int indexStart = FilePath.LastIndexOf(@"\");
                    if (indexStart > 0)
                        fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                    if (thechinahr.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime, true))
                    {
                        SameResume = thechinahr.SameResume;
                        SameResumeID = thechinahr.SameResumeID;
                        blReturn = true;
                    }
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Flag20CV)
            {
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml, true))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromHigh)
            {
                // Flag20ResumeAnanlyhighpin takes the cleaned text first, the raw text fifth, and
                // a duplicate flag.
                Flag20ResumeAnanlyhighpin theflag20ForImportAccessDB = new Flag20ResumeAnanlyhighpin();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml, true))
                {
                    SameResume = theflag20ForImportAccessDB.SameResume;
                    SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromMyChinaHr)
            {
                Flag20ResumeAnanlyMyChinaHrCom theMyChinaHr = new Flag20ResumeAnanlyMyChinaHrCom();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theMyChinaHr.Flag20Info(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = theMyChinaHr.SameResume;
                    SameResumeID = theMyChinaHr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromOtherS)
            {
                zhilianResumeAnanlyForOther thezhilianForOther = new zhilianResumeAnanlyForOther();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (thezhilianForOther.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = thezhilianForOther.SameResume;
                    SameResumeID = thezhilianForOther.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromShJob)
            {
                // FromShJob replaces the cleaned text with the output of parsehtmlForSHJob,
                // discarding the table-normalised text.
                parseHtml = theHtml.parsehtmlForSHJob(sourceHtml);
                wwwshjobcn theShJob = new wwwshjobcn();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theShJob.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = theShJob.SameResume;
                    SameResumeID = theShJob.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJ)
            {
                // The Japanese parser receives the cleaned text only.
                Flag20ResumeAnanlyForJ theflag20ForImportAccessDB = new Flag20ResumeAnanlyForJ();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = theflag20ForImportAccessDB.SameResume;
                    SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Frojobcncom)
            {
                wwwjobcncom the51 = new wwwjobcncom();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                // Raw text shorter than 200 characters is cleaned with parsehtmlForJobcn instead;
                // longer text keeps parseHtml. The parser receives both the raw and the cleaned
                // text.
                if (sourceHtml.Length < 200)
                {
                    parseHtml = theHtml.parsehtmlForJobcn(sourceHtml);
                }
                if (the51.Flag20Info(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = the51.SameResume;
                    SameResumeID = the51.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromEnglish)
            {
                Flag20ResumeAnanlyForEnglish theflag20ForImportAccessDB = new Flag20ResumeAnanlyForEnglish();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml))
                {
                    SameResume = theflag20ForImportAccessDB.SameResume;
                    SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                    blReturn = true;
                }
            }
            else if(intCheckFlag !=0)
            {
                // Any other non-zero code, such as FromLiepin or FromLinkedUser, which have no
                // branch here, is parsed as a generic resume.
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml, true))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            if (intCheckFlag == 0)
                blReturn = false;
            return blReturn;
        }


        /// <summary>
        /// General import dispatcher. It classifies with CheckFromWhereLiepin starting from no
        /// label, lets the file path override a generic result, rereads and cleans the file,
        /// normalises the text through ZPResumeClearTxt and dispatches. Unlike
        /// ResumeAnalyMainEncoding it has a FromLiepin branch but no catch-all, so codes without a
        /// branch return false.
        /// </summary>
        public bool ResumeAnalyMain(string FilePath, string upuser)
        {
            EncodingType = "";
            // The empty field value is passed as the starting label. The check writes its final
            // label back into the field, and the reread below relies on that.
            int intCheckFlag = CheckFromWhereLiepin(FilePath, EncodingType);
            // A code of 20 from the content check can be overridden by the path: a path containing
            // the Latin site word after position 0 becomes FromJob51, and otherwise a Chinese site
            // word in the path becomes FromLiepin.
            if (intCheckFlag == 20 && FilePath.Trim() != "")
            {
                if (FilePath.IndexOf("51job") > 0)
                {
                    intCheckFlag = ResumeFromWhere.FromJob51;
                }
                else if (FilePath.IndexOf("猎聘网简历") > 0 || FilePath.IndexOf("猎聘网") > 0)
                {
                    intCheckFlag = ResumeFromWhere.FromLiepin;
                }
            }
            if (intCheckFlag == 0)
                return false;
            #region 是否存在相同的CV
            System.IO.FileInfo FileInfo = new System.IO.FileInfo(FilePath);
            string LastWriteTime = FileInfo.LastWriteTime.ToString();
            #endregion
            string strEncrypCode = "";
            strEncrypCode = upuser;
            string strPhysicalPath = "";
            strPhysicalPath = FilePath;
            //下载页面
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
            byte[] pageDate = wc.DownloadData(strPhysicalPath);
            string sourceHtml = Encoding.Default.GetString(pageDate);
            // Unlike ResumeAnalyMainEncoding there is no prefix-based UTF-8 guess here; only the
            // label, the literal-1 .htm guess and the FromChinaHr guess apply.
            if (EncodingType == "UTF8")
            {
                sourceHtml = Encoding.UTF8.GetString(pageDate);
            }
            else if (EncodingType == "Unicode")
            {
                sourceHtml = Encoding.Unicode.GetString(pageDate);
            }
            else if (FilePath.ToLower().IndexOf(".htm") > 0 && intCheckFlag == 1)
            {
                if (sourceHtml.IndexOf("生") < 0 && sourceHtml.IndexOf("工作") < 0)
                {
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromChinaHr)
            {
                if (sourceHtml.IndexOf("工") <= 0 && sourceHtml.IndexOf("教") <= 0)
                {
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                }
            }
            ClearHtml theHtml = new ClearHtml();
            string parseHtml = theHtml.parsehtml(sourceHtml);
            wc.Dispose();
            // The same table round trip as in ResumeAnalyMainEncoding, with the same swallowed
            // failures.
            try
            {
                TDataAccess theDataLocal = new TDataAccess();
                string sql_local = "";
                sql_local = " insert into ZPResumeClearTxt (Content) values ('" + parseHtml.Replace("'", "''") + "') ; SELECT @@IDENTITY ";
                object objid_local = theDataLocal.ExecuteScalar(sql_local);
                if (!Convert.IsDBNull(objid_local) && objid_local != null)
                {
                    sql_local = "select Content from ZPResumeClearTxt where id=" + objid_local.ToString();

                    object objid_local1 = theDataLocal.ExecuteScalar(sql_local);
                    if (!Convert.IsDBNull(objid_local1) && objid_local1 != null)
                    {
                        parseHtml = objid_local1.ToString().Replace("?", "");
                    }
                    sql_local = "delete from ZPResumeClearTxt where id=" + objid_local.ToString();
                    theDataLocal.ExecuteNonQuery(sql_local);
                }
                theDataLocal = null;
            }
            catch (Exception)
            {
            }
            bool blReturn = false;
            // FromZhiLian always goes to zhilianResumeAnanly here, without the work-experience
            // heading test used by ResumeAnalyMainEncoding.
            if (intCheckFlag == ResumeFromWhere.FromZhiLian)
            {
                System.Text.Encoding c = GetEncoding(sourceHtml);
                if (c == Encoding.UTF8)
                {
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                    parseHtml = theHtml.parsehtml(sourceHtml);
                }
                zhilianResumeAnanly thezhilian = new zhilianResumeAnanly();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (thezhilian.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime, true))
                {
                    SameResume = thezhilian.SameResume;
                    SameResumeID = thezhilian.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJob51)
            {
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                //取出简历编号
                System.Text.RegularExpressions.Regex r1 = new Regex(@"[\u4e00-\u9fa5]{2,3}\(ID:[0-9]+\)");
                Match mm = r1.Match(parseHtml);
                GroupCollection gc = mm.Groups;
                if (gc[0].Value.Trim() != "")
                {
                    www51jobcomNew the51 = new www51jobcomNew();
                    if (the51.Flag20Info1(parseHtml, strEncrypCode, fileName, LastWriteTime, gc[0].Value.Trim(), sourceHtml))
                    {
                        SameResume = the51.SameResume;
                        SameResumeID = the51.SameResumeID;
                        blReturn = true;
                    }
                }
                else
                {
                    www51jobcom the51 = new www51jobcom();
                    if (the51.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml, true))
                    {
                        SameResume = the51.SameResume;
                        SameResumeID = the51.SameResumeID;
                        blReturn = true;
                    }
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromChinaHr)
            {
                // The section-heading choice between the two chinahr parsers is the same as in
                // ResumeAnalyMainEncoding.
                if (parseHtml.IndexOf("基本概况") > 0 && parseHtml.IndexOf("教育概况") > 0)
                {
                    chinaHrResumeAnalyNew theflag20ForImportAccessDB = new chinaHrResumeAnalyNew();
                    string fileName = "";
                    int indexStart = FilePath.LastIndexOf(@"\");
                    if (indexStart > 0)
                        fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                    if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime))
                    {
                        SameResume = theflag20ForImportAccessDB.SameResume;
                        SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                        blReturn = true;
                    }
                }
                else
                {
                    chinaHrResumeAnaly thechinahr = new chinaHrResumeAnaly();
                    string fileName = "";
                    int indexStart = FilePath.LastIndexOf(@"\");
                    if (indexStart > 0)
                        fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                    if (thechinahr.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime, true))
                    {
                        SameResume = thechinahr.SameResume;
                        SameResumeID = thechinahr.SameResumeID;
                        blReturn = true;
                    }
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Flag20CV)
            {
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml, true))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromHigh)
            {
                Flag20ResumeAnanlyhighpin theflag20ForImportAccessDB = new Flag20ResumeAnanlyhighpin();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml, true))
                {
                    SameResume = theflag20ForImportAccessDB.SameResume;
                    SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromLiepin)
            {
                // Flag20ResumeAnanlyLiepin receives the cleaned text and the raw text, but no
                // duplicate flag.
                Flag20ResumeAnanlyLiepin theflag20ForImportAccessDB = new Flag20ResumeAnanlyLiepin();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml))
                {
                    SameResume = theflag20ForImportAccessDB.SameResume;
                    SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromMyChinaHr)
            {
                Flag20ResumeAnanlyMyChinaHrCom theMyChinaHr = new Flag20ResumeAnanlyMyChinaHrCom();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theMyChinaHr.Flag20Info(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = theMyChinaHr.SameResume;
                    SameResumeID = theMyChinaHr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromOtherS)
            {
                zhilianResumeAnanlyForOther thezhilianForOther = new zhilianResumeAnanlyForOther();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (thezhilianForOther.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = thezhilianForOther.SameResume;
                    SameResumeID = thezhilianForOther.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromShJob)
            {
                parseHtml = theHtml.parsehtmlForSHJob(sourceHtml);
                wwwshjobcn theShJob = new wwwshjobcn();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theShJob.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = theShJob.SameResume;
                    SameResumeID = theShJob.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJ)
            {
                Flag20ResumeAnanlyForJ theflag20ForImportAccessDB = new Flag20ResumeAnanlyForJ();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = theflag20ForImportAccessDB.SameResume;
                    SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Frojobcncom)
            {
                wwwjobcncom the51 = new wwwjobcncom();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (sourceHtml.Length < 200)
                {
                    parseHtml = theHtml.parsehtmlForJobcn(sourceHtml);
                }
                if (the51.Flag20Info(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = the51.SameResume;
                    SameResumeID = the51.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromEnglish)
            {
                Flag20ResumeAnanlyForEnglish theflag20ForImportAccessDB = new Flag20ResumeAnanlyForEnglish();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml))
                {
                    SameResume = theflag20ForImportAccessDB.SameResume;
                    SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                    blReturn = true;
                }
            }
            if (intCheckFlag == 0)
                blReturn = false;
            return blReturn;
        }
        /// <summary>
        /// Same flow as ResumeAnalyMain(FilePath, upuser), but the caller chooses the starting
        /// decoding label. Later relabelling inside this method changes only the parameter, so the
        /// field keeps the label that CheckFromWhereLiepin stored.
        /// </summary>
        public bool ResumeAnalyMainEncodingType(string FilePath, string upuser, string EncodingType)
        {
            // CheckFromWhereLiepin sets the field, not this parameter. This parameter keeps
            // the caller's value unless the recovery branches below change it.
            int intCheckFlag = CheckFromWhereLiepin(FilePath, EncodingType);
            if (intCheckFlag == 20 && FilePath.Trim() != "")
            {
                if (FilePath.IndexOf("51job") > 0)
                {
                    intCheckFlag = ResumeFromWhere.FromJob51;
                }
                else if (FilePath.IndexOf("猎聘网简历") > 0 || FilePath.IndexOf("猎聘网") > 0)
                {
                    intCheckFlag = ResumeFromWhere.FromLiepin;
                }
            }
            if (intCheckFlag == 0)
                return false;
            #region 是否存在相同的CV
            System.IO.FileInfo FileInfo = new System.IO.FileInfo(FilePath);
            string LastWriteTime = FileInfo.LastWriteTime.ToString();
            #endregion
            string strEncrypCode = "";
            strEncrypCode = upuser;
            string strPhysicalPath = "";
            strPhysicalPath = FilePath;
            //下载页面
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
            byte[] pageDate = wc.DownloadData(strPhysicalPath);
            string sourceHtml = Encoding.Default.GetString(pageDate);
            // Example: a caller passing an empty label for a file that the check decoded as UTF-8
            // gets a Default reread here, unless one of the two guesses below applies.
            if (EncodingType == "UTF8")
            {
                sourceHtml = Encoding.UTF8.GetString(pageDate);
            }
            else if (EncodingType == "Unicode")
            {
                sourceHtml = Encoding.Unicode.GetString(pageDate);
            }
            else if (FilePath.ToLower().IndexOf(".htm") > 0 && intCheckFlag == 1)
            {
                if (sourceHtml.IndexOf("生") < 0 && sourceHtml.IndexOf("工作") < 0)
                {
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromChinaHr)
            {
                if (sourceHtml.IndexOf("工") <= 0 && sourceHtml.IndexOf("教") <= 0)
                {
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                }
            }

            ClearHtml theHtml = new ClearHtml();
            string parseHtml = theHtml.parsehtml(sourceHtml);
            wc.Dispose();
            try
            {
                TDataAccess theDataLocal = new TDataAccess();
                string sql_local = "";
                sql_local = " insert into ZPResumeClearTxt (Content) values ('" + parseHtml.Replace("'", "''") + "') ; SELECT @@IDENTITY ";
                object objid_local = theDataLocal.ExecuteScalar(sql_local);
                if (!Convert.IsDBNull(objid_local) && objid_local != null)
                {
                    sql_local = "select Content from ZPResumeClearTxt where id=" + objid_local.ToString();

                    object objid_local1 = theDataLocal.ExecuteScalar(sql_local);
                    if (!Convert.IsDBNull(objid_local1) && objid_local1 != null)
                    {
                        parseHtml = objid_local1.ToString().Replace("?", "");
                    }
                    sql_local = "delete from ZPResumeClearTxt where id=" + objid_local.ToString();
                    theDataLocal.ExecuteNonQuery(sql_local);
                }
                theDataLocal = null;
            }
            catch (Exception)
            {
            }
            bool blReturn = false;
            if (intCheckFlag == ResumeFromWhere.FromZhiLian)
            {
                // The charset-based UTF-8 retry relabels the parameter only; the field is left as
                // the check set it.
                System.Text.Encoding c = GetEncoding(sourceHtml);
                if (c == Encoding.UTF8)
                {
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                    parseHtml = theHtml.parsehtml(sourceHtml);
                }
                zhilianResumeAnanly thezhilian = new zhilianResumeAnanly();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (thezhilian.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime, true))
                {
                    SameResume = thezhilian.SameResume;
                    SameResumeID = thezhilian.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJob51)
            {
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                //取出简历编号
                System.Text.RegularExpressions.Regex r1 = new Regex(@"[\u4e00-\u9fa5]{2,3}\(ID:[0-9]+\)");
                Match mm = r1.Match(parseHtml);
                GroupCollection gc = mm.Groups;
                if (gc[0].Value.Trim() != "")
                {
                    www51jobcomNew the51 = new www51jobcomNew();
                    if (the51.Flag20Info1(parseHtml, strEncrypCode, fileName, LastWriteTime, gc[0].Value.Trim(), sourceHtml))
                    {
                        SameResume = the51.SameResume;
                        SameResumeID = the51.SameResumeID;
                        blReturn = true;
                    }
                }
                else
                {
                    www51jobcom the51 = new www51jobcom();
                    if (the51.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml, true))
                    {
                        SameResume = the51.SameResume;
                        SameResumeID = the51.SameResumeID;
                        blReturn = true;
                    }
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromChinaHr)
            {
                if (parseHtml.IndexOf("基本概况") > 0 && parseHtml.IndexOf("教育概况") > 0)
                {
                    chinaHrResumeAnalyNew theflag20ForImportAccessDB = new chinaHrResumeAnalyNew();
                    string fileName = "";
                    int indexStart = FilePath.LastIndexOf(@"\");
                    if (indexStart > 0)
                        fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                    if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime))
                    {
                        SameResume = theflag20ForImportAccessDB.SameResume;
                        SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                        blReturn = true;
                    }
                }
                else
                {
                    chinaHrResumeAnaly thechinahr = new chinaHrResumeAnaly();
                    string fileName = "";
                    int indexStart = FilePath.LastIndexOf(@"\");
                    if (indexStart > 0)
                        fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                    if (thechinahr.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime, true))
                    {
                        SameResume = thechinahr.SameResume;
                        SameResumeID = thechinahr.SameResumeID;
                        blReturn = true;
                    }
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Flag20CV)
            {
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml, true))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromHigh)
            {
                Flag20ResumeAnanlyhighpin theflag20ForImportAccessDB = new Flag20ResumeAnanlyhighpin();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml, true))
                {
                    SameResume = theflag20ForImportAccessDB.SameResume;
                    SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromLiepin)
            {
                Flag20ResumeAnanlyLiepin theflag20ForImportAccessDB = new Flag20ResumeAnanlyLiepin();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml))
                {
                    SameResume = theflag20ForImportAccessDB.SameResume;
                    SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromMyChinaHr)
            {
                Flag20ResumeAnanlyMyChinaHrCom theMyChinaHr = new Flag20ResumeAnanlyMyChinaHrCom();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theMyChinaHr.Flag20Info(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = theMyChinaHr.SameResume;
                    SameResumeID = theMyChinaHr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromOtherS)
            {
                zhilianResumeAnanlyForOther thezhilianForOther = new zhilianResumeAnanlyForOther();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (thezhilianForOther.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = thezhilianForOther.SameResume;
                    SameResumeID = thezhilianForOther.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromShJob)
            {
                parseHtml = theHtml.parsehtmlForSHJob(sourceHtml);
                wwwshjobcn theShJob = new wwwshjobcn();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theShJob.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = theShJob.SameResume;
                    SameResumeID = theShJob.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJ)
            {
                Flag20ResumeAnanlyForJ theflag20ForImportAccessDB = new Flag20ResumeAnanlyForJ();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = theflag20ForImportAccessDB.SameResume;
                    SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Frojobcncom)
            {
                wwwjobcncom the51 = new wwwjobcncom();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (sourceHtml.Length < 200)
                {
                    parseHtml = theHtml.parsehtmlForJobcn(sourceHtml);
                }
                if (the51.Flag20Info(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = the51.SameResume;
                    SameResumeID = the51.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromEnglish)
            {
                Flag20ResumeAnanlyForEnglish theflag20ForImportAccessDB = new Flag20ResumeAnanlyForEnglish();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml))
                {
                    SameResume = theflag20ForImportAccessDB.SameResume;
                    SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                    blReturn = true;
                }
            }
            if (intCheckFlag == 0)
                blReturn = false;
            return blReturn;
        }
        /// <summary>
        /// Dispatcher for a file whose code the caller supplies; no content check runs. The label
        /// is cleared first, so the reread starts from Encoding.Default and only the FromZhiLian
        /// and FromChinaHr guesses can switch it. Code 30 has a branch of its own with
        /// Flag30ResumeAnanly, and there is no ZPResumeClearTxt round trip.
        /// </summary>
        public bool ResumeAnalyMainOnefromFlag(string FilePath, string upuser, int fromFlag)
        {
            EncodingType = "";
            if (fromFlag == 0)
                return false;
            #region 是否存在相同的CV
            System.IO.FileInfo FileInfo = new System.IO.FileInfo(FilePath);
            string LastWriteTime = FileInfo.LastWriteTime.ToString();
            #endregion
            string strEncrypCode = "";
            strEncrypCode = upuser;
            string strPhysicalPath = "";
            strPhysicalPath = FilePath;
            //下载页面
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
            byte[] pageDate = wc.DownloadData(strPhysicalPath);
            string sourceHtml = Encoding.Default.GetString(pageDate);
            if (EncodingType == "UTF8")
            {
                sourceHtml = Encoding.UTF8.GetString(pageDate);
            }
            else if (EncodingType == "Unicode")
            {
                sourceHtml = Encoding.Unicode.GetString(pageDate);
            }
            else if (FilePath.ToLower().IndexOf(".htm") > 0 && fromFlag == ResumeFromWhere.FromZhiLian)
            {
                // For an .htm FromZhiLian file, text lacking both 生 and the work word is
                // re-decoded as UTF-8.
                if (sourceHtml.IndexOf("生") < 0 && sourceHtml.IndexOf("工作") < 0)
                {
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                }
            }
            else if (fromFlag == ResumeFromWhere.FromChinaHr)
            {
                if (sourceHtml.IndexOf("工") <= 0 && sourceHtml.IndexOf("教") <= 0)
                {
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                }
            }
            // The parsers receive the parsehtml output directly; no table normalisation happens on
            // this path.
            ClearHtml theHtml = new ClearHtml();
            string parseHtml = theHtml.parsehtml(sourceHtml);
            wc.Dispose();
            bool blReturn = false;
            if (fromFlag == ResumeFromWhere.FromZhiLian)
            {
                System.Text.Encoding c = GetEncoding(sourceHtml);
                if (c == Encoding.UTF8)
                {
                    EncodingType = "UTF8";
                    sourceHtml = Encoding.UTF8.GetString(pageDate);
                    parseHtml = theHtml.parsehtml(sourceHtml);
                }
                zhilianResumeAnanly thezhilian = new zhilianResumeAnanly();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (thezhilian.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime, true))
                {
                    SameResume = thezhilian.SameResume;
                    SameResumeID = thezhilian.SameResumeID;
                    blReturn = true;
                }
            }
            else if (fromFlag == ResumeFromWhere.FromJob51)
            {
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                //取出简历编号
                System.Text.RegularExpressions.Regex r1 = new Regex(@"[\u4e00-\u9fa5]{2,3}\(ID:[0-9]+\)");
                Match mm = r1.Match(parseHtml);
                GroupCollection gc = mm.Groups;
                if (gc[0].Value.Trim() != "")
                {
                    www51jobcomNew the51 = new www51jobcomNew();
                    // This www51jobcomNew.Flag20Info overload takes the ID stamp plus a duplicate
                    // flag, unlike the Flag20Info1 call in the import dispatchers.
                    if (the51.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, gc[0].Value.Trim(), sourceHtml, true))
                    {
                        SameResume = the51.SameResume;
                        SameResumeID = the51.SameResumeID;
                        blReturn = true;
                    }
                }
                else
                {
                    www51jobcom the51 = new www51jobcom();
                    if (the51.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml, true))
                    {
                        SameResume = the51.SameResume;
                        SameResumeID = the51.SameResumeID;
                        blReturn = true;
                    }
                }
            }
            else if (fromFlag == ResumeFromWhere.FromChinaHr)
            {
                if (parseHtml.IndexOf("基本概况") > 0 && parseHtml.IndexOf("教育概况") > 0)
                {
                    chinaHrResumeAnalyNew theflag20ForImportAccessDB = new chinaHrResumeAnalyNew();
                    string fileName = "";
                    int indexStart = FilePath.LastIndexOf(@"\");
                    if (indexStart > 0)
                        fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                    if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime))
                    {
                        SameResume = theflag20ForImportAccessDB.SameResume;
                        SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                        blReturn = true;
                    }
                }
                else
                {
                    chinaHrResumeAnaly thechinahr = new chinaHrResumeAnaly();
                    string fileName = "";
                    int indexStart = FilePath.LastIndexOf(@"\");
                    if (indexStart > 0)
                        fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                    if (thechinahr.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime, true))
                    {
                        SameResume = thechinahr.SameResume;
                        SameResumeID = thechinahr.SameResumeID;
                        blReturn = true;
                    }
                }
            }
            else if (fromFlag == ResumeFromWhere.Flag20CV)
            {
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml, true))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (fromFlag == 30)
            {
                // Code 30 is matched as a literal. Flag30ResumeAnanly takes the raw text last and
                // no duplicate flag.
                Flag30ResumeAnanly theflag30 = new Flag30ResumeAnanly();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag30.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml))
                {
                    SameResume = theflag30.SameResume;
                    SameResumeID = theflag30.SameResumeID;
                    blReturn = true;
                }
            }
            else if (fromFlag == ResumeFromWhere.FromMyChinaHr)
            {
                Flag20ResumeAnanlyMyChinaHrCom theMyChinaHr = new Flag20ResumeAnanlyMyChinaHrCom();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theMyChinaHr.Flag20Info(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = theMyChinaHr.SameResume;
                    SameResumeID = theMyChinaHr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (fromFlag == ResumeFromWhere.FromOtherS)
            {
                zhilianResumeAnanlyForOther thezhilianForOther = new zhilianResumeAnanlyForOther();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (thezhilianForOther.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = thezhilianForOther.SameResume;
                    SameResumeID = thezhilianForOther.SameResumeID;
                    blReturn = true;
                }
            }
            else if (fromFlag == ResumeFromWhere.FromShJob)
            {
                parseHtml = theHtml.parsehtmlForSHJob(sourceHtml);
                wwwshjobcn theShJob = new wwwshjobcn();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theShJob.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = theShJob.SameResume;
                    SameResumeID = theShJob.SameResumeID;
                    blReturn = true;
                }
            }
            else if (fromFlag == ResumeFromWhere.FromJ)
            {
                Flag20ResumeAnanlyForJ theflag20ForImportAccessDB = new Flag20ResumeAnanlyForJ();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = theflag20ForImportAccessDB.SameResume;
                    SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                    blReturn = true;
                }
            }
            else if (fromFlag == ResumeFromWhere.Frojobcncom)
            {
                wwwjobcncom the51 = new wwwjobcncom();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (sourceHtml.Length < 200)
                {
                    parseHtml = theHtml.parsehtmlForJobcn(sourceHtml);
                }
                if (the51.Flag20Info(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = the51.SameResume;
                    SameResumeID = the51.SameResumeID;
                    blReturn = true;
                }
            }
            else if (fromFlag == ResumeFromWhere.FromEnglish)
            {
                Flag20ResumeAnanlyForEnglish theflag20ForImportAccessDB = new Flag20ResumeAnanlyForEnglish();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1);
                if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml))
                {
                    SameResume = theflag20ForImportAccessDB.SameResume;
                    SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                    blReturn = true;
                }
            }
            if (fromFlag == 0)
                blReturn = false;
            return blReturn;
        }
        /// <summary>
        /// Dispatcher for mail attachments saved to disk. It clears the label, classifies with
        /// CheckFromWhere, rereads with that label, and passes a name made of the file name, a
        /// space and the subject. There is no ZPResumeClearTxt round trip, no extra UTF-8 guess,
        /// and no path override of code 20.
        /// </summary>
        public bool ResumeAnalyMain(string FilePath, string upuser, string subject)
        {
            EncodingType = "";
            // A code of 20 keeps its generic meaning here; nothing in the path or subject
            // overrides it.
            int intCheckFlag = CheckFromWhere(FilePath);
            if (intCheckFlag == 0)
                return false;
            #region 是否存在相同的CV
            System.IO.FileInfo FileInfo = new System.IO.FileInfo(FilePath);
            string LastWriteTime = FileInfo.LastWriteTime.ToString();
            #endregion
            string strEncrypCode = "";
            strEncrypCode = upuser;
            string strPhysicalPath = "";
            strPhysicalPath = FilePath;
            //下载页面
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
            byte[] pageDate = wc.DownloadData(strPhysicalPath);
            string sourceHtml = Encoding.Default.GetString(pageDate);
            if (EncodingType == "UTF8")
            {
                sourceHtml = Encoding.UTF8.GetString(pageDate);
            }
            else if (EncodingType == "Unicode")
            {
                sourceHtml = Encoding.Unicode.GetString(pageDate);
            }
            ClearHtml theHtml = new ClearHtml();
            string parseHtml = theHtml.parsehtml(sourceHtml);
            wc.Dispose();
            bool blReturn = false;
            if (intCheckFlag == ResumeFromWhere.FromZhiLian)
            {
                zhilianResumeAnanly thezhilian = new zhilianResumeAnanly();
                string fileName = "";
                // Example: path 'C:\m\a.htm' with subject 'CV' gives 'a.htm CV'. When the path has
                // no backslash after its first character, the name stays empty and the subject is
                // dropped too.
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1) + " " + subject;
                if (thezhilian.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime, true))
                {
                    SameResume = thezhilian.SameResume;
                    SameResumeID = thezhilian.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJob51)
            {
                www51jobcom the51 = new www51jobcom();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1) + " " + subject;
                if (the51.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml, true))
                {
                    SameResume = the51.SameResume;
                    SameResumeID = the51.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromChinaHr)
            {
                chinaHrResumeAnaly thechinahr = new chinaHrResumeAnaly();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1) + " " + subject;
                if (thechinahr.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime, true))
                {
                    SameResume = thechinahr.SameResume;
                    SameResumeID = thechinahr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Flag20CV)
            {
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1) + " " + subject;
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml, true))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromMyChinaHr)
            {
                Flag20ResumeAnanlyMyChinaHrCom theMyChinaHr = new Flag20ResumeAnanlyMyChinaHrCom();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1) + " " + subject;
                if (theMyChinaHr.Flag20Info(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = theMyChinaHr.SameResume;
                    SameResumeID = theMyChinaHr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromOtherS)
            {
                zhilianResumeAnanlyForOther thezhilianForOther = new zhilianResumeAnanlyForOther();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1) + " " + subject;
                if (thezhilianForOther.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = thezhilianForOther.SameResume;
                    SameResumeID = thezhilianForOther.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromShJob)
            {
                parseHtml = theHtml.parsehtmlForSHJob(sourceHtml);
                wwwshjobcn theShJob = new wwwshjobcn();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1) + " " + subject;
                if (theShJob.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = theShJob.SameResume;
                    SameResumeID = theShJob.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJ)
            {
                Flag20ResumeAnanlyForJ theflag20ForOneFile = new Flag20ResumeAnanlyForJ();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1) + " " + subject;
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Frojobcncom)
            {
                wwwjobcncom theflag20ForOneFile = new wwwjobcncom();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1) + " " + subject;
                if (theflag20ForOneFile.Flag20Info(sourceHtml, parseHtml, strEncrypCode, fileName, LastWriteTime))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromEnglish)
            {
                Flag20ResumeAnanlyForEnglish theflag20ForOneFile = new Flag20ResumeAnanlyForEnglish();
                string fileName = "";
                int indexStart = FilePath.LastIndexOf(@"\");
                if (indexStart > 0)
                    fileName = FilePath.Substring(indexStart + 1, FilePath.Length - indexStart - 1) + " " + subject;
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, fileName, LastWriteTime, sourceHtml))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            if (intCheckFlag == 0)
                blReturn = false;
            return blReturn;
        }
        /// <summary>
        /// Dispatcher where subject carries the attachment name. Its extension picks the check:
        /// .doc or .rtf go to CheckFromWhereForDoc, .xls to CheckFromWhereForXls, anything else to
        /// CheckFromWhere. Subject and Date are passed to the parsers in place of the file name and
        /// write time.
        /// </summary>
        public bool ResumeAnalyMain(string FilePath, string upuser, string subject, string Date)
        {
            EncodingType = "";
            int intCheckFlag = 0;
            if (subject.ToLower().IndexOf(".doc") > 0 || subject.ToLower().IndexOf(".rtf") > 0)
            {
                intCheckFlag = CheckFromWhereForDoc(FilePath);
                // For Word files, a code of 20 with a subject that begins with the Latin site word
                // becomes FromJob51. The test needs position 0 exactly.
                if (intCheckFlag == 20 && subject.IndexOf("51job") == 0)
                {
                    intCheckFlag = ResumeFromWhere.FromJob51;
                }
            }
            else if (subject.ToLower().IndexOf(".xls") > 0)
            {
                intCheckFlag = CheckFromWhereForXls(FilePath);
            }
            else
            {
                intCheckFlag = CheckFromWhere(FilePath);
            }
            if (intCheckFlag == 0)
                return false;
            string strEncrypCode = "";
            strEncrypCode = upuser;
            string strPhysicalPath = "";
            strPhysicalPath = FilePath;
            //下载页面
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
            byte[] pageDate = wc.DownloadData(strPhysicalPath);
            string sourceHtml = Encoding.Default.GetString(pageDate);
            if (EncodingType == "UTF8")
            {
                sourceHtml = Encoding.UTF8.GetString(pageDate);
            }
            else if (EncodingType == "Unicode")
            {
                sourceHtml = Encoding.Unicode.GetString(pageDate);
            }
            ClearHtml theHtml = new ClearHtml();
            // Only .doc subjects get this cleanup; .rtf files, although classified by the same
            // check, keep the title text. Replace removes every occurrence of the tag-plus-word,
            // not just the first.
            if (subject.ToLower().IndexOf(".doc") > 0)
            {//去掉讯读加进去的标题
                sourceHtml = sourceHtml.Replace("<title>姓名", "");
            }
            string parseHtml = theHtml.parsehtml(sourceHtml);
            wc.Dispose();
            // The same ZPResumeClearTxt normalisation as on the import paths; it runs for every
            // code, before dispatch.
            try
            {
                TDataAccess theDataLocal = new TDataAccess();
                string sql_local = "";
                sql_local = " insert into ZPResumeClearTxt (Content) values ('" + parseHtml.Replace("'", "''") + "') ; SELECT @@IDENTITY ";
                object objid_local = theDataLocal.ExecuteScalar(sql_local);
                if (!Convert.IsDBNull(objid_local) && objid_local != null)
                {
                    sql_local = "select Content from ZPResumeClearTxt where id=" + objid_local.ToString();

                    object objid_local1 = theDataLocal.ExecuteScalar(sql_local);
                    if (!Convert.IsDBNull(objid_local1) && objid_local1 != null)
                    {
                        parseHtml = objid_local1.ToString().Replace("?", "");
                    }
                    sql_local = "delete from ZPResumeClearTxt where id=" + objid_local.ToString();
                    theDataLocal.ExecuteNonQuery(sql_local);
                }
                theDataLocal = null;
            }
            catch (Exception)
            {
            }
            bool blReturn = false;
            // Parsers get subject where the file-based dispatchers pass a file name, and Date
            // where they pass the write time.
            if (intCheckFlag == ResumeFromWhere.FromZhiLian)
            {
                zhilianResumeAnanly thezhilian = new zhilianResumeAnanly();
                if (thezhilian.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, subject, Date, true))
                {
                    SameResume = thezhilian.SameResume;
                    SameResumeID = thezhilian.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJob51)
            {
                //取出简历编号
                System.Text.RegularExpressions.Regex r1 = new Regex(@"[\u4e00-\u9fa5]{2,3}\(ID:[0-9]+\)");
                Match mm = r1.Match(parseHtml);
                GroupCollection gc = mm.Groups;
                if (gc[0].Value.Trim() != "")
                {
                    www51jobcomNew the51 = new www51jobcomNew();
                    if (the51.Flag20Info(parseHtml, strEncrypCode, subject, Date, gc[0].Value.Trim(), sourceHtml, true))
                    {
                        SameResume = the51.SameResume;
                        SameResumeID = the51.SameResumeID;
                        blReturn = true;
                    }
                }
                else
                {
                    www51jobcom the51 = new www51jobcom();
                    if (the51.Flag20Info(parseHtml, strEncrypCode, subject, Date, sourceHtml, true))
                    {
                        SameResume = the51.SameResume;
                        SameResumeID = the51.SameResumeID;
                        blReturn = true;
                    }
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromChinaHr)
            {
                chinaHrResumeAnaly thechinahr = new chinaHrResumeAnaly();
                if (thechinahr.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, subject, Date, true))
                {
                    SameResume = thechinahr.SameResume;
                    SameResumeID = thechinahr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Flag20CV)
            {
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, subject, Date, sourceHtml, true))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FlagScout)
            {
                // In this class FlagScout comes only from CheckFromWhereForDoc; it goes to
                // Flag29ResumeAnanly, which takes no duplicate flag.
                Flag29ResumeAnanly theflag20 = new Flag29ResumeAnanly();
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, subject, Date, sourceHtml))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromMyChinaHr)
            {
                Flag20ResumeAnanlyMyChinaHrCom theMyChinaHr = new Flag20ResumeAnanlyMyChinaHrCom();
                if (theMyChinaHr.Flag20Info(sourceHtml, parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = theMyChinaHr.SameResume;
                    SameResumeID = theMyChinaHr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromOtherS)
            {
                zhilianResumeAnanlyForOther thezhilianForOther = new zhilianResumeAnanlyForOther();
                if (thezhilianForOther.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = thezhilianForOther.SameResume;
                    SameResumeID = thezhilianForOther.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromShJob)
            {
                parseHtml = theHtml.parsehtmlForSHJob(sourceHtml);
                wwwshjobcn theShJob = new wwwshjobcn();
                if (theShJob.Flag20Info(parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = theShJob.SameResume;
                    SameResumeID = theShJob.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJomao)
            {
                // FromJomao pages go to wwwtenseiholidaycom, which takes the cleaned text only.
                wwwtenseiholidaycom theflag20 = new wwwtenseiholidaycom();
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromWord)
            {
                // Flag20ResumeAnanlyForDoc receives the cleaned text and a duplicate flag, but no
                // raw text.
                Flag20ResumeAnanlyForDoc theflag20ForOneFile = new Flag20ResumeAnanlyForDoc();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, subject, Date, true))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJ)
            {
                Flag20ResumeAnanlyForJ theflag20ForOneFile = new Flag20ResumeAnanlyForJ();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Frojobcncom)
            {
                wwwjobcncom theflag20ForOneFile = new wwwjobcncom();
                if (theflag20ForOneFile.Flag20Info(sourceHtml, parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromEnglish)
            {
                Flag20ResumeAnanlyForEnglish theflag20ForOneFile = new Flag20ResumeAnanlyForEnglish();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, subject, Date, sourceHtml))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            if (intCheckFlag == 0)
                blReturn = false;
            return blReturn;
        }
        /// <summary>
        /// Like the four-argument ResumeAnalyMain, but the cleaned text comes from the caller in
        /// clearTxt. The file is still read and decoded to give the raw text and the
        /// classification, yet parsehtml is never run on it. The exception is FromShJob, which
        /// rebuilds clearTxt from the raw text.
        /// </summary>
        public bool ResumeAnalyMainForWord(string FilePath, string upuser, string subject, string Date, string clearTxt)
        {
            EncodingType = "";
            int intCheckFlag = 0;
            if (subject.ToLower().IndexOf(".doc") > 0 || subject.ToLower().IndexOf(".rtf") > 0)
            {
                intCheckFlag = CheckFromWhereForDoc(FilePath);
                // The else-if binds to the inner if, so both overrides apply only when the code is
                // 20. A subject starting with the Latin site word gives FromJob51, and a subject
                // containing a Chinese site phrase after position 0 gives the literal 4, which
                // shares the generic Flag20CV branch below.
                if (intCheckFlag == 20)
                    if (subject.IndexOf("51job") == 0)
                    {
                        intCheckFlag = ResumeFromWhere.FromJob51;
                    }
                    else if (subject.IndexOf("猎聘网简历") > 0)
                    {
                        intCheckFlag = 4;
                    }
            }
            else if (subject.ToLower().IndexOf(".xls") > 0)
            {
                intCheckFlag = CheckFromWhereForXls(FilePath);
            }
            else
            {
                intCheckFlag = CheckFromWhere(FilePath);
            }
            if (intCheckFlag == 0)
                return false;
            string strEncrypCode = "";
            strEncrypCode = upuser;
            string strPhysicalPath = "";
            strPhysicalPath = FilePath;
            //下载页面
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
            byte[] pageDate = wc.DownloadData(strPhysicalPath);
            // The reread uses the label from the check, but only for the raw text passed alongside
            // clearTxt.
            string sourceHtml = Encoding.Default.GetString(pageDate);
            if (EncodingType == "UTF8")
            {
                sourceHtml = Encoding.UTF8.GetString(pageDate);
            }
            else if (EncodingType == "Unicode")
            {
                sourceHtml = Encoding.Unicode.GetString(pageDate);
            }
            ClearHtml theHtml = new ClearHtml();
            if (subject.ToLower().IndexOf(".doc") > 0)
            {//去掉讯读加进去的标题
                sourceHtml = sourceHtml.Replace("<title>姓名", "");
            }
            // The WebClient is disposed before the table step; only the byte array and strings are
            // used after this.
            wc.Dispose();
            bool blReturn = false;
            try
            {
                TDataAccess theDataLocal = new TDataAccess();
                string sql_local = "";
                // The caller's clearTxt, not a parsed copy, goes through the table round trip, so
                // its question marks are stripped too.
                sql_local = " insert into ZPResumeClearTxt (Content) values ('" + clearTxt.Replace("'", "''") + "') ; SELECT @@IDENTITY ";
                object objid_local = theDataLocal.ExecuteScalar(sql_local);
                if (!Convert.IsDBNull(objid_local) && objid_local != null)
                {
                    sql_local = "select Content from ZPResumeClearTxt where id=" + objid_local.ToString();

                    object objid_local1 = theDataLocal.ExecuteScalar(sql_local);
                    if (!Convert.IsDBNull(objid_local1) && objid_local1 != null)
                    {
                        clearTxt = objid_local1.ToString().Replace("?", "");
                    }
                    sql_local = "delete from ZPResumeClearTxt where id=" + objid_local.ToString();
                    theDataLocal.ExecuteNonQuery(sql_local);
                }
                theDataLocal = null;
            }
            catch (Exception)
            {
            }
            if (intCheckFlag == ResumeFromWhere.FromZhiLian)
            {
                zhilianResumeAnanly thezhilian = new zhilianResumeAnanly();
                if (thezhilian.GetBaseInfo(sourceHtml, clearTxt, strEncrypCode, subject, Date, true))
                {
                    SameResume = thezhilian.SameResume;
                    SameResumeID = thezhilian.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromHigh)
            {
                // FromHigh has a branch here, unlike the four-argument ResumeAnalyMain overload.
                Flag20ResumeAnanlyhighpin theflag20 = new Flag20ResumeAnanlyhighpin();
                if (theflag20.Flag20Info(clearTxt, strEncrypCode, subject, Date, sourceHtml, true))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJob51)
            {
                //取出简历编号
                System.Text.RegularExpressions.Regex r1 = new Regex(@"[\u4e00-\u9fa5]{2,3}\(ID:[0-9]+\)");
                Match mm = r1.Match(clearTxt);
                GroupCollection gc = mm.Groups;
                if (gc[0].Value.Trim() != "")
                {
                    www51jobcomNew the51 = new www51jobcomNew();
                    if (the51.Flag20Info(clearTxt, strEncrypCode, subject, Date, gc[0].Value.Trim(), sourceHtml, true))
                    {
                        SameResume = the51.SameResume;
                        SameResumeID = the51.SameResumeID;
                        blReturn = true;
                    }
                }
                else
                {
                    www51jobcom the51 = new www51jobcom();
                    if (the51.Flag20Info(clearTxt, strEncrypCode, subject, Date, sourceHtml, true))
                    {
                        SameResume = the51.SameResume;
                        SameResumeID = the51.SameResumeID;
                        blReturn = true;
                    }
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromChinaHr)
            {
                chinaHrResumeAnaly thechinahr = new chinaHrResumeAnaly();
                if (thechinahr.GetBaseInfo(sourceHtml, clearTxt, strEncrypCode, subject, Date, true))
                {
                    SameResume = thechinahr.SameResume;
                    SameResumeID = thechinahr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Flag20CV || intCheckFlag == 4)
            {
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                if (theflag20.Flag20Info(clearTxt, strEncrypCode, subject, Date, sourceHtml, true))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FlagScout)
            {
                Flag29ResumeAnanly theflag20 = new Flag29ResumeAnanly();
                if (theflag20.Flag20Info(clearTxt, strEncrypCode, subject, Date, sourceHtml))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromMyChinaHr)
            {
                Flag20ResumeAnanlyMyChinaHrCom theMyChinaHr = new Flag20ResumeAnanlyMyChinaHrCom();
                if (theMyChinaHr.Flag20Info(sourceHtml, clearTxt, strEncrypCode, subject, Date))
                {
                    SameResume = theMyChinaHr.SameResume;
                    SameResumeID = theMyChinaHr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromOtherS)
            {
                zhilianResumeAnanlyForOther thezhilianForOther = new zhilianResumeAnanlyForOther();
                if (thezhilianForOther.GetBaseInfo(sourceHtml, clearTxt, strEncrypCode, subject, Date))
                {
                    SameResume = thezhilianForOther.SameResume;
                    SameResumeID = thezhilianForOther.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromShJob)
            {
                clearTxt = theHtml.parsehtmlForSHJob(sourceHtml);
                wwwshjobcn theShJob = new wwwshjobcn();
                if (theShJob.Flag20Info(clearTxt, strEncrypCode, subject, Date))
                {
                    SameResume = theShJob.SameResume;
                    SameResumeID = theShJob.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJomao)
            {
                wwwtenseiholidaycom theflag20 = new wwwtenseiholidaycom();
                if (theflag20.Flag20Info(clearTxt, strEncrypCode, subject, Date))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromWord)
            {
                Flag20ResumeAnanlyForDoc theflag20ForOneFile = new Flag20ResumeAnanlyForDoc();
                if (theflag20ForOneFile.Flag20Info(clearTxt, strEncrypCode, subject, Date, true))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJ)
            {
                Flag20ResumeAnanlyForJ theflag20ForOneFile = new Flag20ResumeAnanlyForJ();
                if (theflag20ForOneFile.Flag20Info(clearTxt, strEncrypCode, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Frojobcncom)
            {
                wwwjobcncom theflag20ForOneFile = new wwwjobcncom();
                if (theflag20ForOneFile.Flag20Info(sourceHtml, clearTxt, strEncrypCode, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromEnglish)
            {
                Flag20ResumeAnanlyForEnglish theflag20ForOneFile = new Flag20ResumeAnanlyForEnglish();
                if (theflag20ForOneFile.Flag20Info(clearTxt, strEncrypCode, subject, Date, sourceHtml))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJob5156)
            {
                // FromJob5156 and FromBuildHr, produced by CheckFromWhereForDoc, have parsers only
                // in the two ResumeAnalyMainForWord overloads.
                Flag20ResumeAnanlyJob5156 theflag20ForOneFile = new Flag20ResumeAnanlyJob5156();
                if (theflag20ForOneFile.Flag20Info1(clearTxt, strEncrypCode, subject, Date, sourceHtml))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromBuildHr)
            {
                Flag20ResumeAnanlyBuildHR theflag20ForOneFile = new Flag20ResumeAnanlyBuildHR();
                if (theflag20ForOneFile.Flag20Info(clearTxt, strEncrypCode, subject, Date, sourceHtml))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag != 0)
            {
                // Any other non-zero code falls to the generic parser, so a Doc-check result with
                // no branch still gets parsed.
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                if (theflag20.Flag20Info(clearTxt, strEncrypCode, subject, Date, sourceHtml, true))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            if (intCheckFlag == 0)
                blReturn = false;
            return blReturn;
        }
        /// <summary>
        /// Variant for callers that hold both raw and cleaned text in memory. No file is read:
        /// classification goes through FlagFoxmailResumeAnanly.CheckFromWhereForDocForNewWWW for
        /// every subject type, and blSameCV is passed to each parser that takes a duplicate flag.
        /// FilePath plays no part in the flow.
        /// </summary>
        public bool ResumeAnalyMainForWord(string FilePath, string upuser, string subject, string Date, string clearTxt, string sourceHtml, bool blSameCV)
        {
            EncodingType = "";
            FlagFoxmailResumeAnanly checkFrom = new FlagFoxmailResumeAnanly();
            int intCheckFlag = 0;
            if (subject.ToLower().IndexOf(".doc") > 0 || subject.ToLower().IndexOf(".rtf") > 0)
            {
                #region 自动识别简历 CheckFromWhereForDocForNew
                // The subject-based overrides of code 20 apply only to .doc and .rtf subjects.
                intCheckFlag = checkFrom.CheckFromWhereForDocForNewWWW(sourceHtml, clearTxt);
                // With code 20, a subject starting with the Latin site word gives FromJob51, a
                // Chinese site phrase gives the literal 4, and an underscore-prefixed Chinese
                // suffix after position 0 gives FromZhiLian.
                if (intCheckFlag == 20)
                {
                    if (subject.IndexOf("51job") == 0)
                    {
                        intCheckFlag = ResumeFromWhere.FromJob51;
                    }
                    else if (subject.IndexOf("猎聘网简历") > 0 || subject.IndexOf("猎聘简历") > 0)
                    {
                        intCheckFlag = 4;
                    }
                    else if (subject.IndexOf("_智联简历") > 0)
                        intCheckFlag = ResumeFromWhere.FromZhiLian;
                }
                #endregion
            }
            else if (subject.ToLower().IndexOf(".xls") > 0)
            {
                // The .xls and default branches call the same check as the Word branch, so only
                // the code-20 overrides differ by subject type.
                intCheckFlag = checkFrom.CheckFromWhereForDocForNewWWW(sourceHtml, clearTxt);
            }
            else
            {
                intCheckFlag = checkFrom.CheckFromWhereForDocForNewWWW(sourceHtml, clearTxt);

            }
            if (intCheckFlag == 0)
                return false;
            string strEncrypCode = "";
            strEncrypCode = upuser;
            // The ClearHtml instance is used only by the FromShJob branch, which rebuilds clearTxt
            // from the raw text.
            ClearHtml theHtml = new ClearHtml();
            bool blReturn = false;
            try
            {
                TDataAccess theDataLocal = new TDataAccess();
                string sql_local = "";
                sql_local = " insert into ZPResumeClearTxt (Content) values ('" + clearTxt.Replace("'", "''") + "') ; SELECT @@IDENTITY ";
                object objid_local = theDataLocal.ExecuteScalar(sql_local);
                if (!Convert.IsDBNull(objid_local) && objid_local != null)
                {
                    sql_local = "select Content from ZPResumeClearTxt where id=" + objid_local.ToString();

                    object objid_local1 = theDataLocal.ExecuteScalar(sql_local);
                    if (!Convert.IsDBNull(objid_local1) && objid_local1 != null)
                    {
                        clearTxt = objid_local1.ToString().Replace("?", "");
                    }
                    sql_local = "delete from ZPResumeClearTxt where id=" + objid_local.ToString();
                    theDataLocal.ExecuteNonQuery(sql_local);
                }
                theDataLocal = null;
            }
            catch (Exception)
            {
            }
            // From here on the dispatch matches the five-argument overload, with blSameCV in place
            // of true.
            if (intCheckFlag == ResumeFromWhere.FromZhiLian)
            {
                zhilianResumeAnanly thezhilian = new zhilianResumeAnanly();
                if (thezhilian.GetBaseInfo(sourceHtml, clearTxt, strEncrypCode, subject, Date, blSameCV))
                {
                    SameResume = thezhilian.SameResume;
                    SameResumeID = thezhilian.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromHigh)
            {
                Flag20ResumeAnanlyhighpin theflag20 = new Flag20ResumeAnanlyhighpin();
                if (theflag20.Flag20Info(clearTxt, strEncrypCode, subject, Date, sourceHtml, blSameCV))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJob51)
            {
                //取出简历编号
                System.Text.RegularExpressions.Regex r1 = new Regex(@"[\u4e00-\u9fa5]{2,3}\(ID:[0-9]+\)");
                Match mm = r1.Match(clearTxt);
                GroupCollection gc = mm.Groups;
                if (gc[0].Value.Trim() != "")
                {
                    www51jobcomNew the51 = new www51jobcomNew();
                    if (the51.Flag20Info(clearTxt, strEncrypCode, subject, Date, gc[0].Value.Trim(), sourceHtml, blSameCV))
                    {
                        SameResume = the51.SameResume;
                        SameResumeID = the51.SameResumeID;
                        blReturn = true;
                    }
                }
                else
                {
                    www51jobcom the51 = new www51jobcom();
                    if (the51.Flag20Info(clearTxt, strEncrypCode, subject, Date, sourceHtml, blSameCV))
                    {
                        SameResume = the51.SameResume;
                        SameResumeID = the51.SameResumeID;
                        blReturn = true;
                    }
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromChinaHr)
            {
                chinaHrResumeAnaly thechinahr = new chinaHrResumeAnaly();
                if (thechinahr.GetBaseInfo(sourceHtml, clearTxt, strEncrypCode, subject, Date, blSameCV))
                {
                    SameResume = thechinahr.SameResume;
                    SameResumeID = thechinahr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Flag20CV || intCheckFlag == 4)
            {
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                if (theflag20.Flag20Info(clearTxt, strEncrypCode, subject, Date, sourceHtml, blSameCV))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FlagScout)
            {
                Flag29ResumeAnanly theflag20 = new Flag29ResumeAnanly();
                // Flag29ResumeAnanly takes no duplicate flag, so blSameCV has no effect on
                // FlagScout; the same holds for the MyChinaHr, OtherS, ShJob, Jomao, J, jobcn,
                // English, Job5156 and BuildHr parsers.
                if (theflag20.Flag20Info(clearTxt, strEncrypCode, subject, Date, sourceHtml))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromMyChinaHr)
            {
                Flag20ResumeAnanlyMyChinaHrCom theMyChinaHr = new Flag20ResumeAnanlyMyChinaHrCom();
                if (theMyChinaHr.Flag20Info(sourceHtml, clearTxt, strEncrypCode, subject, Date))
                {
                    SameResume = theMyChinaHr.SameResume;
                    SameResumeID = theMyChinaHr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromOtherS)
            {
                zhilianResumeAnanlyForOther thezhilianForOther = new zhilianResumeAnanlyForOther();
                if (thezhilianForOther.GetBaseInfo(sourceHtml, clearTxt, strEncrypCode, subject, Date))
                {
                    SameResume = thezhilianForOther.SameResume;
                    SameResumeID = thezhilianForOther.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromShJob)
            {
                clearTxt = theHtml.parsehtmlForSHJob(sourceHtml);
                wwwshjobcn theShJob = new wwwshjobcn();
                if (theShJob.Flag20Info(clearTxt, strEncrypCode, subject, Date))
                {
                    SameResume = theShJob.SameResume;
                    SameResumeID = theShJob.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJomao)
            {
                wwwtenseiholidaycom theflag20 = new wwwtenseiholidaycom();
                if (theflag20.Flag20Info(clearTxt, strEncrypCode, subject, Date))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromWord)
            {
                Flag20ResumeAnanlyForDoc theflag20ForOneFile = new Flag20ResumeAnanlyForDoc();
                if (theflag20ForOneFile.Flag20Info(clearTxt, strEncrypCode, subject, Date, blSameCV))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJ)
            {
                Flag20ResumeAnanlyForJ theflag20ForOneFile = new Flag20ResumeAnanlyForJ();
                if (theflag20ForOneFile.Flag20Info(clearTxt, strEncrypCode, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Frojobcncom)
            {
                wwwjobcncom theflag20ForOneFile = new wwwjobcncom();
                if (theflag20ForOneFile.Flag20Info(sourceHtml, clearTxt, strEncrypCode, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromEnglish)
            {
                Flag20ResumeAnanlyForEnglish theflag20ForOneFile = new Flag20ResumeAnanlyForEnglish();
                if (theflag20ForOneFile.Flag20Info(clearTxt, strEncrypCode, subject, Date, sourceHtml))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJob5156)
            {
                Flag20ResumeAnanlyJob5156 theflag20ForOneFile = new Flag20ResumeAnanlyJob5156();
                if (theflag20ForOneFile.Flag20Info1(clearTxt, strEncrypCode, subject, Date, sourceHtml))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromBuildHr)
            {
                Flag20ResumeAnanlyBuildHR theflag20ForOneFile = new Flag20ResumeAnanlyBuildHR();
                if (theflag20ForOneFile.Flag20Info(clearTxt, strEncrypCode, subject, Date, sourceHtml))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag != 0)
            {
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                if (theflag20.Flag20Info(clearTxt, strEncrypCode, subject, Date, sourceHtml, blSameCV))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            if (intCheckFlag == 0)
                blReturn = false;
            return blReturn;
        }
        /// <summary>
        /// Dispatcher for saved mail bodies. Like the four-argument ResumeAnalyMain, except that
        /// subjects which are neither Word nor spreadsheet are classified by CheckFromWhereForEml.
        /// There is no ZPResumeClearTxt round trip, and a code of 20 is never overridden by the
        /// subject.
        /// </summary>
        public bool ResumeAnalyMainForEml(string FilePath, string upuser, string subject, string Date)
        {
            EncodingType = "";
            int intCheckFlag = 0;
            if (subject.ToLower().IndexOf(".doc") > 0 || subject.ToLower().IndexOf(".rtf") > 0)
            {
                intCheckFlag = CheckFromWhereForDoc(FilePath);
            }
            else if (subject.ToLower().IndexOf(".xls") > 0)
            {
                intCheckFlag = CheckFromWhereForXls(FilePath);
            }
            else
            {
                intCheckFlag = CheckFromWhereForEml(FilePath);
            }
            // Zero ends the call before the second read.
            if (intCheckFlag == 0)
                return false;
            string strEncrypCode = "";
            strEncrypCode = upuser;
            string strPhysicalPath = "";
            strPhysicalPath = FilePath;
            //下载页面
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
            byte[] pageDate = wc.DownloadData(strPhysicalPath);
            string sourceHtml = Encoding.Default.GetString(pageDate);
            if (EncodingType == "UTF8")
            {
                sourceHtml = Encoding.UTF8.GetString(pageDate);
            }
            else if (EncodingType == "Unicode")
            {
                sourceHtml = Encoding.Unicode.GetString(pageDate);
            }
            ClearHtml theHtml = new ClearHtml();
            if (subject.ToLower().IndexOf(".doc") > 0)
            {//去掉讯读加进去的标题
                sourceHtml = sourceHtml.Replace("<title>姓名", "");
            }
            // The parsers receive parsehtml output directly, after the .doc title cleanup.
            string parseHtml = theHtml.parsehtml(sourceHtml);
            wc.Dispose();
            bool blReturn = false;
            if (intCheckFlag == ResumeFromWhere.FromZhiLian)
            {
                zhilianResumeAnanly thezhilian = new zhilianResumeAnanly();
                if (thezhilian.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, subject, Date, true))
                {
                    SameResume = thezhilian.SameResume;
                    SameResumeID = thezhilian.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJob51)
            {
                //取出简历编号
                System.Text.RegularExpressions.Regex r1 = new Regex(@"[\u4e00-\u9fa5]{2,3}\(ID:[0-9]+\)");
                Match mm = r1.Match(parseHtml);
                GroupCollection gc = mm.Groups;
                if (gc[0].Value.Trim() != "")
                {
                    www51jobcomNew the51 = new www51jobcomNew();
                    if (the51.Flag20Info(parseHtml, strEncrypCode, subject, Date, gc[0].Value.Trim(), sourceHtml, true))
                    {
                        SameResume = the51.SameResume;
                        SameResumeID = the51.SameResumeID;
                        blReturn = true;
                    }
                }
                else
                {
                    www51jobcom the51 = new www51jobcom();
                    if (the51.Flag20Info(parseHtml, strEncrypCode, subject, Date, sourceHtml, true))
                    {
                        SameResume = the51.SameResume;
                        SameResumeID = the51.SameResumeID;
                        blReturn = true;
                    }
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromChinaHr)
            {
                chinaHrResumeAnaly thechinahr = new chinaHrResumeAnaly();
                if (thechinahr.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, subject, Date, true))
                {
                    SameResume = thechinahr.SameResume;
                    SameResumeID = thechinahr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Flag20CV)
            {
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, subject, Date, sourceHtml, true))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FlagScout)
            {
                Flag29ResumeAnanly theflag20 = new Flag29ResumeAnanly();
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, subject, Date, sourceHtml))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromMyChinaHr)
            {
                Flag20ResumeAnanlyMyChinaHrCom theMyChinaHr = new Flag20ResumeAnanlyMyChinaHrCom();
                if (theMyChinaHr.Flag20Info(sourceHtml, parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = theMyChinaHr.SameResume;
                    SameResumeID = theMyChinaHr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromOtherS)
            {
                zhilianResumeAnanlyForOther thezhilianForOther = new zhilianResumeAnanlyForOther();
                if (thezhilianForOther.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = thezhilianForOther.SameResume;
                    SameResumeID = thezhilianForOther.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromShJob)
            {
                parseHtml = theHtml.parsehtmlForSHJob(sourceHtml);
                wwwshjobcn theShJob = new wwwshjobcn();
                if (theShJob.Flag20Info(parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = theShJob.SameResume;
                    SameResumeID = theShJob.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJomao)
            {
                wwwtenseiholidaycom theflag20 = new wwwtenseiholidaycom();
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromWord)
            {
                Flag20ResumeAnanlyForDoc theflag20ForOneFile = new Flag20ResumeAnanlyForDoc();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, subject, Date, true))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJ)
            {
                Flag20ResumeAnanlyForJ theflag20ForOneFile = new Flag20ResumeAnanlyForJ();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Frojobcncom)
            {
                wwwjobcncom theflag20ForOneFile = new wwwjobcncom();
                if (theflag20ForOneFile.Flag20Info(sourceHtml, parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromEnglish)
            {
                Flag20ResumeAnanlyForEnglish theflag20ForOneFile = new Flag20ResumeAnanlyForEnglish();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, subject, Date, sourceHtml))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            if (intCheckFlag == 0)
                blReturn = false;
            return blReturn;
        }
        /// <summary>
        /// Alternative four-argument dispatcher. The older 51job parser is called through
        /// Flag20Info1 with four arguments, and Flag20CV and FlagScout share
        /// Flag20ResumeAnanly.Flag20Info1. There are no subject overrides and no table round trip.
        /// </summary>
        public bool ResumeAnalyMain1(string FilePath, string upuser, string subject, string Date)
        {
            EncodingType = "";
            int intCheckFlag = 0;
            // '.mht' subjects join .doc and .rtf in CheckFromWhereForDoc here.
            if (subject.ToLower().IndexOf(".doc") > 0 || subject.ToLower().IndexOf(".rtf") > 0 || subject.ToLower().IndexOf(".mht") > 0)
            {
                intCheckFlag = CheckFromWhereForDoc(FilePath);
            }
            else if (subject.ToLower().IndexOf(".xls") > 0)
            {
                intCheckFlag = CheckFromWhereForXls(FilePath);
            }
            else
            {
                intCheckFlag = CheckFromWhere(FilePath);
            }
            if (intCheckFlag == 0)
                return false;
            string strEncrypCode = "";
            strEncrypCode = upuser;
            string strPhysicalPath = "";
            strPhysicalPath = FilePath;
            //下载页面
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
            byte[] pageDate = wc.DownloadData(strPhysicalPath);
            string sourceHtml = Encoding.Default.GetString(pageDate);
            if (EncodingType == "UTF8")
            {
                sourceHtml = Encoding.UTF8.GetString(pageDate);
            }
            else if (EncodingType == "Unicode")
            {
                sourceHtml = Encoding.Unicode.GetString(pageDate);
            }
            ClearHtml theHtml = new ClearHtml();
            string parseHtml = theHtml.parsehtml(sourceHtml);
            wc.Dispose();
            bool blReturn = false;
            if (intCheckFlag == ResumeFromWhere.FromZhiLian)
            {
                zhilianResumeAnanly thezhilian = new zhilianResumeAnanly();
                if (thezhilian.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, subject, Date, true))
                {
                    SameResume = thezhilian.SameResume;
                    SameResumeID = thezhilian.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJob51)
            {
                //取出简历编号
                System.Text.RegularExpressions.Regex r1 = new Regex(@"[\u4e00-\u9fa5]{2,3}\(ID:[0-9]+\)");
                Match mm = r1.Match(parseHtml);
                GroupCollection gc = mm.Groups;
                if (gc[0].Value.Trim() != "")
                {
                    www51jobcomNew the51 = new www51jobcomNew();
                    if (the51.Flag20Info(parseHtml, strEncrypCode, subject, Date, gc[0].Value.Trim(), sourceHtml, true))
                    {
                        SameResume = the51.SameResume;
                        SameResumeID = the51.SameResumeID;
                        blReturn = true;
                    }
                }
                else
                {
                    www51jobcom the51 = new www51jobcom();
                    // This older-parser call takes neither the raw text nor a duplicate flag.
                    if (the51.Flag20Info1(parseHtml, strEncrypCode, subject, Date))
                    {
                        SameResume = the51.SameResume;
                        SameResumeID = the51.SameResumeID;
                        blReturn = true;
                    }
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromChinaHr)
            {
                chinaHrResumeAnaly thechinahr = new chinaHrResumeAnaly();
                if (thechinahr.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, subject, Date, true))
                {
                    SameResume = thechinahr.SameResume;
                    SameResumeID = thechinahr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Flag20CV || intCheckFlag == ResumeFromWhere.FlagScout)
            {
                // FlagScout is routed to the generic parser here instead of Flag29ResumeAnanly.
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                if (theflag20.Flag20Info1(parseHtml, strEncrypCode, subject, Date, sourceHtml))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromMyChinaHr)
            {
                Flag20ResumeAnanlyMyChinaHrCom theMyChinaHr = new Flag20ResumeAnanlyMyChinaHrCom();
                if (theMyChinaHr.Flag20Info(sourceHtml, parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = theMyChinaHr.SameResume;
                    SameResumeID = theMyChinaHr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromOtherS)
            {
                zhilianResumeAnanlyForOther thezhilianForOther = new zhilianResumeAnanlyForOther();
                if (thezhilianForOther.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = thezhilianForOther.SameResume;
                    SameResumeID = thezhilianForOther.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromShJob)
            {
                parseHtml = theHtml.parsehtmlForSHJob(sourceHtml);
                wwwshjobcn theShJob = new wwwshjobcn();
                if (theShJob.Flag20Info(parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = theShJob.SameResume;
                    SameResumeID = theShJob.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJomao)
            {
                wwwtenseiholidaycom theflag20 = new wwwtenseiholidaycom();
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromWord)
            {
                Flag20ResumeAnanlyForDoc theflag20ForOneFile = new Flag20ResumeAnanlyForDoc();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, subject, Date, true))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJ)
            {
                Flag20ResumeAnanlyForJ theflag20ForOneFile = new Flag20ResumeAnanlyForJ();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Frojobcncom)
            {
                wwwjobcncom theflag20ForOneFile = new wwwjobcncom();
                if (theflag20ForOneFile.Flag20Info(sourceHtml, parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromEnglish)
            {
                Flag20ResumeAnanlyForEnglish theflag20ForOneFile = new Flag20ResumeAnanlyForEnglish();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, subject, Date, sourceHtml))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            if (intCheckFlag == 0)
                blReturn = false;
            return blReturn;
        }
        /// <summary>
        /// Dispatcher that turns an unrecognised file into a generic resume instead of returning
        /// false.
        /// </summary>
        public bool ResumeAnalyMainForExcel(string FilePath, string upuser, string subject, string Date)
        {
            EncodingType = "";
            int intCheckFlag = 0;
            if (subject.ToLower().IndexOf(".doc") > 0 || subject.ToLower().IndexOf(".rtf") > 0)
            {
                intCheckFlag = CheckFromWhereForDoc(FilePath);
            }
            else if (subject.ToLower().IndexOf(".xls") > 0)
            {
                intCheckFlag = CheckFromWhereForXls(FilePath);
            }
            else
            {
                intCheckFlag = CheckFromWhere(FilePath);
            }
            // Example: a spreadsheet whose check returns 0 is dispatched as Flag20CV, so
            // Flag20ResumeAnanly runs on it.
            if (intCheckFlag == 0)
                intCheckFlag = ResumeFromWhere.Flag20CV;
            string strEncrypCode = "";
            strEncrypCode = upuser;
            string strPhysicalPath = "";
            strPhysicalPath = FilePath;
            //下载页面
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
            byte[] pageDate = wc.DownloadData(strPhysicalPath);
            string sourceHtml = Encoding.Default.GetString(pageDate);
            if (EncodingType == "UTF8")
            {
                sourceHtml = Encoding.UTF8.GetString(pageDate);
            }
            else if (EncodingType == "Unicode")
            {
                sourceHtml = Encoding.Unicode.GetString(pageDate);
            }
            ClearHtml theHtml = new ClearHtml();
            string parseHtml = theHtml.parsehtml(sourceHtml);
            wc.Dispose();
            bool blReturn = false;
            if (intCheckFlag == ResumeFromWhere.FromZhiLian)
            {
                zhilianResumeAnanly thezhilian = new zhilianResumeAnanly();
                if (thezhilian.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, subject, Date, true))
                {
                    SameResume = thezhilian.SameResume;
                    SameResumeID = thezhilian.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJob51)
            {
                //取出简历编号
                System.Text.RegularExpressions.Regex r1 = new Regex(@"[\u4e00-\u9fa5]{2,3}\(ID:[0-9]+\)");
                Match mm = r1.Match(parseHtml);
                GroupCollection gc = mm.Groups;
                if (gc[0].Value.Trim() != "")
                {
                    www51jobcomNew the51 = new www51jobcomNew();
                    if (the51.Flag20Info(parseHtml, strEncrypCode, subject, Date, gc[0].Value.Trim(), sourceHtml, true))
                    {
                        SameResume = the51.SameResume;
                        SameResumeID = the51.SameResumeID;
                        blReturn = true;
                    }
                }
                else
                {
                    www51jobcom the51 = new www51jobcom();
                    if (the51.Flag20Info(parseHtml, strEncrypCode, subject, Date, sourceHtml, true))
                    {
                        SameResume = the51.SameResume;
                        SameResumeID = the51.SameResumeID;
                        blReturn = true;
                    }
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromChinaHr)
            {
                chinaHrResumeAnaly thechinahr = new chinaHrResumeAnaly();
                if (thechinahr.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, subject, Date, true))
                {
                    SameResume = thechinahr.SameResume;
                    SameResumeID = thechinahr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Flag20CV || intCheckFlag == ResumeFromWhere.FlagScout)
            {
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, subject, Date, sourceHtml, true))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromMyChinaHr)
            {
                Flag20ResumeAnanlyMyChinaHrCom theMyChinaHr = new Flag20ResumeAnanlyMyChinaHrCom();
                if (theMyChinaHr.Flag20Info(sourceHtml, parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = theMyChinaHr.SameResume;
                    SameResumeID = theMyChinaHr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromOtherS)
            {
                zhilianResumeAnanlyForOther thezhilianForOther = new zhilianResumeAnanlyForOther();
                if (thezhilianForOther.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = thezhilianForOther.SameResume;
                    SameResumeID = thezhilianForOther.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromShJob)
            {
                parseHtml = theHtml.parsehtmlForSHJob(sourceHtml);
                wwwshjobcn theShJob = new wwwshjobcn();
                if (theShJob.Flag20Info(parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = theShJob.SameResume;
                    SameResumeID = theShJob.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJomao)
            {
                wwwtenseiholidaycom theflag20 = new wwwtenseiholidaycom();
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromWord)
            {
                Flag20ResumeAnanlyForDoc theflag20ForOneFile = new Flag20ResumeAnanlyForDoc();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, subject, Date, true))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJ)
            {
                Flag20ResumeAnanlyForJ theflag20ForOneFile = new Flag20ResumeAnanlyForJ();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Frojobcncom)
            {
                wwwjobcncom theflag20ForOneFile = new wwwjobcncom();
                if (theflag20ForOneFile.Flag20Info(sourceHtml, parseHtml, strEncrypCode, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromEnglish)
            {
                Flag20ResumeAnanlyForEnglish theflag20ForOneFile = new Flag20ResumeAnanlyForEnglish();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, subject, Date, sourceHtml))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            if (intCheckFlag == 0)
                blReturn = false;
            return blReturn;
        }

        /// <summary>
        /// Dispatcher for mail bodies in memory. The subject decides first: one Latin site name
        /// counts only at the very start, two others anywhere. Otherwise CheckFromWhereSourceForEml
        /// reads the body and subject. The parsers receive MessageID, ResumeName, subject and Date
        /// instead of file details, and nothing is read from disk.
        /// </summary>
        public bool ResumeAnalyMainSource(string sourceHtml, string upuser, string MessageID, string ResumeName, string subject, string Date)
        {
            int intCheckFlag = 0;

            // Subject tests are case-sensitive, so a lower-case site name in the subject falls
            // through to the content check.
            if (subject.IndexOf("ChinaHR") == 0)
            {
                intCheckFlag = ResumeFromWhere.FromChinaHr;
            }
            else if (subject.IndexOf("51job.com") >= 0)
            {
                intCheckFlag = ResumeFromWhere.FromJob51;
            }
            else if (subject.IndexOf("Zhaopin.com") >= 0)
            {
                intCheckFlag = ResumeFromWhere.FromZhiLian;
            }
            else
            {
                intCheckFlag = CheckFromWhereSourceForEml(sourceHtml, subject);
            }

            if (intCheckFlag == 0)
                return false;
            string strEncrypCode = "";
            strEncrypCode = upuser;
            ClearHtml theHtml = new ClearHtml();
            // The body is cleaned once; only FromShJob replaces that text with its dedicated
            // cleaner.
            string parseHtml = theHtml.parsehtml(sourceHtml);
            bool blReturn = false;
            if (intCheckFlag == ResumeFromWhere.FromZhiLian)
            {
                zhilianResumeAnanly thezhilian = new zhilianResumeAnanly();
                if (thezhilian.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = thezhilian.SameResume;
                    SameResumeID = thezhilian.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJob51)
            {
                www51jobcom the51 = new www51jobcom();
                if (the51.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date, sourceHtml))
                {
                    SameResume = the51.SameResume;
                    SameResumeID = the51.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromChinaHr)
            {
                if (parseHtml.IndexOf("基本概况") > 0 && parseHtml.IndexOf("教育概况") > 0)
                {
                    chinaHrResumeAnalyNew theflag20ForImportAccessDB = new chinaHrResumeAnalyNew();
                    // chinaHrResumeAnalyNew receives an empty string as its last argument on this
                    // path.
                    if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date, ""))
                    {
                        SameResume = theflag20ForImportAccessDB.SameResume;
                        SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                        blReturn = true;
                    }
                }
                else
                {
                    chinaHrResumeAnaly thechinahr = new chinaHrResumeAnaly();
                    if (thechinahr.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                    {
                        SameResume = thechinahr.SameResume;
                        SameResumeID = thechinahr.SameResumeID;
                        blReturn = true;
                    }
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Flag20CV)
            {
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date, sourceHtml))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromMyChinaHr)
            {
                Flag20ResumeAnanlyMyChinaHrCom theMyChinaHr = new Flag20ResumeAnanlyMyChinaHrCom();
                if (theMyChinaHr.Flag20Info(sourceHtml, parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = theMyChinaHr.SameResume;
                    SameResumeID = theMyChinaHr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromShJob)
            {
                parseHtml = theHtml.parsehtmlForSHJob(sourceHtml);
                wwwshjobcn theShJob = new wwwshjobcn();
                if (theShJob.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = theShJob.SameResume;
                    SameResumeID = theShJob.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Frojobcncom)
            {
                wwwjobcncom theflag20ForOneFile = new wwwjobcncom();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromEnglish)
            {
                Flag20ResumeAnanlyForEnglish theflag20ForOneFile = new Flag20ResumeAnanlyForEnglish();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            if (intCheckFlag == 0)
                blReturn = false;

            return blReturn;
        }
        /// <summary>
        /// Same as ResumeAnalyMainSource, except that a subject containing 'Fw:' skips the three
        /// site-name shortcuts and goes to the content check. A fourth site name maps to FromWuBa,
        /// even in forwards. The 'Fw:' test is case-sensitive, so 'FW:' does not count as a
        /// forward.
        /// </summary>
        public bool ResumeAnalyMainSourceForEmail(string sourceHtml, string upuser, string MessageID, string ResumeName, string subject, string Date)
        {
            int intCheckFlag = 0;

            // Example: 'Fw: ChinaHR …' does not start with the site name and contains 'Fw:', so it
            // falls through to CheckFromWhereSourceForEml.
            if (subject.IndexOf("ChinaHR") == 0 && subject.IndexOf("Fw:") < 0)
            {
                intCheckFlag = ResumeFromWhere.FromChinaHr;
            }
            else if (subject.IndexOf("51job.com") >= 0 && subject.IndexOf("Fw:") < 0)
            {
                intCheckFlag = ResumeFromWhere.FromJob51;
            }
            else if (subject.IndexOf("Zhaopin.com") >= 0 && subject.IndexOf("Fw:") < 0)
            {
                intCheckFlag = ResumeFromWhere.FromZhiLian;
            }
            else if (subject.IndexOf("58.com") >= 0)
            {
                intCheckFlag = ResumeFromWhere.FromWuBa;
            }
            else
            {
                intCheckFlag = CheckFromWhereSourceForEml(sourceHtml, subject);
            }
            if (intCheckFlag == 0)
                return false;
            string strEncrypCode = "";
            strEncrypCode = upuser;
            ClearHtml theHtml = new ClearHtml();
            string parseHtml = theHtml.parsehtml(sourceHtml);
            bool blReturn = false;
            if (intCheckFlag == ResumeFromWhere.FromZhiLian)
            {
                zhilianResumeAnanly thezhilian = new zhilianResumeAnanly();
                if (thezhilian.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = thezhilian.SameResume;
                    SameResumeID = thezhilian.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJob51)
            {
                www51jobcom the51 = new www51jobcom();
                if (the51.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date, sourceHtml))
                {
                    SameResume = the51.SameResume;
                    SameResumeID = the51.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromChinaHr)
            {
                if (parseHtml.IndexOf("基本概况") > 0 && parseHtml.IndexOf("教育概况") > 0)
                {
                    chinaHrResumeAnalyNew theflag20ForImportAccessDB = new chinaHrResumeAnalyNew();
                    if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date, ""))
                    {
                        SameResume = theflag20ForImportAccessDB.SameResume;
                        SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                        blReturn = true;
                    }
                }
                else
                {
                    chinaHrResumeAnaly thechinahr = new chinaHrResumeAnaly();
                    if (thechinahr.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                    {
                        SameResume = thechinahr.SameResume;
                        SameResumeID = thechinahr.SameResumeID;
                        blReturn = true;
                    }
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Flag20CV)
            {
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date, sourceHtml))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromWuBa)
            {
                // Flag20ResumeAnanly58 takes the cleaned text and mail details, but no raw text.
                Flag20ResumeAnanly58 theflag20 = new Flag20ResumeAnanly58();
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromMyChinaHr)
            {
                Flag20ResumeAnanlyMyChinaHrCom theMyChinaHr = new Flag20ResumeAnanlyMyChinaHrCom();
                if (theMyChinaHr.Flag20Info(sourceHtml, parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = theMyChinaHr.SameResume;
                    SameResumeID = theMyChinaHr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromShJob)
            {
                parseHtml = theHtml.parsehtmlForSHJob(sourceHtml);
                wwwshjobcn theShJob = new wwwshjobcn();
                if (theShJob.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = theShJob.SameResume;
                    SameResumeID = theShJob.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Frojobcncom)
            {
                wwwjobcncom theflag20ForOneFile = new wwwjobcncom();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromEnglish)
            {
                Flag20ResumeAnanlyForEnglish theflag20ForOneFile = new Flag20ResumeAnanlyForEnglish();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            if (intCheckFlag == 0)
                blReturn = false;

            return blReturn;
        }
        /// <summary>
        /// Receive-path dispatcher: it adds a Chinese site-name shortcut for FromLiepin, stores the
        /// code in CVSource before parsing, and has a FromLiepin branch.
        /// </summary>
        public bool ResumeAnalyMainSourceForReceive(string sourceHtml, string upuser, string MessageID, string ResumeName, string subject, string Date)
        {
            int intCheckFlag = 0;

            if (subject.IndexOf("ChinaHR") == 0)
            {
                intCheckFlag = ResumeFromWhere.FromChinaHr;
            }
            else if (subject.IndexOf("51job.com") >= 0)
            {
                intCheckFlag = ResumeFromWhere.FromJob51;
            }
            else if (subject.IndexOf("Zhaopin.com") >= 0)
            {
                intCheckFlag = ResumeFromWhere.FromZhiLian;
            }
            else if (subject.IndexOf("猎聘网") >= 0)
            {
                intCheckFlag = ResumeFromWhere.FromLiepin;
            }
            else
            {
                intCheckFlag = CheckFromWhereSourceForEml(sourceHtml, subject);
            }
            if (intCheckFlag == 0)
                return false;
            // Stored here because the subject shortcuts bypass the check methods that normally set
            // CVSource.
            CVSource = intCheckFlag;
            string strEncrypCode = "";
            strEncrypCode = upuser;
            ClearHtml theHtml = new ClearHtml();
            string parseHtml = theHtml.parsehtml(sourceHtml);
            bool blReturn = false;
            if (intCheckFlag == ResumeFromWhere.FromZhiLian)
            {
                zhilianResumeAnanly thezhilian = new zhilianResumeAnanly();
                if (thezhilian.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = thezhilian.SameResume;
                    SameResumeID = thezhilian.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJob51)
            {
                www51jobcom the51 = new www51jobcom();
                if (the51.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date, sourceHtml))
                {
                    SameResume = the51.SameResume;
                    SameResumeID = the51.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromChinaHr)
            {
                if (parseHtml.IndexOf("基本概况") > 0 && parseHtml.IndexOf("教育概况") > 0)
                {
                    chinaHrResumeAnalyNew theflag20ForImportAccessDB = new chinaHrResumeAnalyNew();
                    if (theflag20ForImportAccessDB.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date, ""))
                    {
                        SameResume = theflag20ForImportAccessDB.SameResume;
                        SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                        blReturn = true;
                    }
                }
                else
                {
                    chinaHrResumeAnaly thechinahr = new chinaHrResumeAnaly();
                    if (thechinahr.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                    {
                        SameResume = thechinahr.SameResume;
                        SameResumeID = thechinahr.SameResumeID;
                        blReturn = true;
                    }
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Flag20CV)
            {
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date, sourceHtml))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromMyChinaHr)
            {
                Flag20ResumeAnanlyMyChinaHrCom theMyChinaHr = new Flag20ResumeAnanlyMyChinaHrCom();
                if (theMyChinaHr.Flag20Info(sourceHtml, parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = theMyChinaHr.SameResume;
                    SameResumeID = theMyChinaHr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromShJob)
            {
                parseHtml = theHtml.parsehtmlForSHJob(sourceHtml);
                wwwshjobcn theShJob = new wwwshjobcn();
                if (theShJob.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = theShJob.SameResume;
                    SameResumeID = theShJob.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Frojobcncom)
            {
                wwwjobcncom theflag20ForOneFile = new wwwjobcncom();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromEnglish)
            {
                Flag20ResumeAnanlyForEnglish theflag20ForOneFile = new Flag20ResumeAnanlyForEnglish();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromLiepin)
            {
                Flag20ResumeAnanlyLiepin theflag20ForOneFile = new Flag20ResumeAnanlyLiepin();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            if (intCheckFlag == 0)
                blReturn = false;

            return blReturn;
        }

        /// <summary>
        /// Dispatcher for mail-client bodies in memory. It classifies by content only, with no
        /// subject shortcut. When Windows7 is 1, an unclassified message is recorded as a bare
        /// ZPResumeInfo row, and the method returns true if the insert reports success. fromFlag
        /// chooses between parsers only for Flag20CV (19 or 20), and a fromFlag of 0 makes any
        /// result false.
        /// </summary>
        public bool ResumeAnalyMainSourceForOutlook(string sourceHtml, string upuser, string MessageID, string ResumeName, string subject, string Date, int fromFlag, int Windows7)
        {
            #region 自动识别CV类型
            int intCheckFlag = CheckFromWhereSourceForEml(sourceHtml, subject);
            #endregion
            // The placeholder row stores the subject and Date with single quotes doubled, a fixed
            // CreUser of -99, and the current local time formatted as yyyy-MM-dd HH:mm:ss. A null
            // Date is stored as an empty string. If the insert fails, the method continues with
            // code 0, matches no branch and returns false.
            if (Windows7 == 1 && intCheckFlag == 0)
            {
                TDataAccess theData = new TDataAccess();
                string cmdText = "";
                cmdText = "insert into ZPResumeInfo (Active,Status,Subject,CreUser,RDate,A0117) values (1,0,'" + subject.Replace("'", "''") + "',-99,'" + (Date ?? "").Replace("'", "''") + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                if (theData.ExecuteNonQuery(cmdText))
                {
                    return true;
                }
            }
            ClearHtml theHtml = new ClearHtml();
            string parseHtml = theHtml.parsehtml(sourceHtml);
            bool blReturn = false;
            if (intCheckFlag == ResumeFromWhere.FromZhiLian)
            {
                zhilianResumeAnanly thezhilian = new zhilianResumeAnanly();
                if (thezhilian.GetBaseInfo(sourceHtml, parseHtml, upuser, MessageID, ResumeName, subject, Date))
                {
                    SameResume = thezhilian.SameResume;
                    SameResumeID = thezhilian.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJob51)
            {
                www51jobcom the51 = new www51jobcom();
                if (the51.Flag20Info(parseHtml, upuser, MessageID, ResumeName, subject, Date, sourceHtml))
                {
                    SameResume = the51.SameResume;
                    SameResumeID = the51.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromChinaHr)
            {
                chinaHrResumeAnaly thechinahr = new chinaHrResumeAnaly();
                if (thechinahr.GetBaseInfo(sourceHtml, parseHtml, upuser, MessageID, ResumeName, subject, Date))
                {
                    SameResume = thechinahr.SameResume;
                    SameResumeID = thechinahr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Flag20CV && fromFlag == 19)
            {
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                if (theflag20.Flag20Info(parseHtml, upuser, subject, Date, sourceHtml, true))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Flag20CV && fromFlag == 20)
            {
                Flag20ResumeAnanlyForImportAccessDB theflag20ForImportAccessDB = new Flag20ResumeAnanlyForImportAccessDB();
                if (theflag20ForImportAccessDB.Flag20Info(parseHtml, upuser, subject, Date))
                {
                    SameResume = theflag20ForImportAccessDB.SameResume;
                    SameResumeID = theflag20ForImportAccessDB.SameResumeID;
                    blReturn = true;
                }
            }
            // The parser has already run by the time a fromFlag of 0 forces the result to false.
            if (fromFlag == 0)
                blReturn = false;

            return blReturn;
        }
        /// <summary>
        /// Attachment variant of ResumeAnalyMainSource, with the same subject shortcuts.
        /// FromChinaHr always uses chinaHrResumeAnaly here, without the section-heading choice.
        /// </summary>
        public bool ResumeAnalyMainSourceForAnnex(string sourceHtml, string upuser, string MessageID, string ResumeName, string subject, string Date)
        {
            int intCheckFlag = 0;
            if (subject.IndexOf("ChinaHR") == 0)
            {
                intCheckFlag = ResumeFromWhere.FromChinaHr;
            }
            else if (subject.IndexOf("51job.com") >= 0)
            {
                intCheckFlag = ResumeFromWhere.FromJob51;
            }
            else if (subject.IndexOf("Zhaopin.com") >= 0)
            {
                intCheckFlag = ResumeFromWhere.FromZhiLian;
            }
            else
            {
                intCheckFlag = CheckFromWhereSourceForEml(sourceHtml, subject);
            }

            if (intCheckFlag == 0)
                return false;
            string strEncrypCode = "";
            strEncrypCode = upuser;
            ClearHtml theHtml = new ClearHtml();
            string parseHtml = theHtml.parsehtml(sourceHtml);
            bool blReturn = false;
            if (intCheckFlag == ResumeFromWhere.FromZhiLian)
            {
                zhilianResumeAnanly thezhilian = new zhilianResumeAnanly();
                if (thezhilian.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = thezhilian.SameResume;
                    SameResumeID = thezhilian.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJob51)
            {
                www51jobcom the51 = new www51jobcom();
                if (the51.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date, sourceHtml))
                {
                    SameResume = the51.SameResume;
                    SameResumeID = the51.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromChinaHr)
            {
                // The raw text goes first and the cleaned text second, as on the other in-memory
                // paths.
                chinaHrResumeAnaly thechinahr = new chinaHrResumeAnaly();
                if (thechinahr.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = thechinahr.SameResume;
                    SameResumeID = thechinahr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Flag20CV)
            {
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date, sourceHtml))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromMyChinaHr)
            {
                Flag20ResumeAnanlyMyChinaHrCom theMyChinaHr = new Flag20ResumeAnanlyMyChinaHrCom();
                if (theMyChinaHr.Flag20Info(sourceHtml, parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = theMyChinaHr.SameResume;
                    SameResumeID = theMyChinaHr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromShJob)
            {
                parseHtml = theHtml.parsehtmlForSHJob(sourceHtml);
                wwwshjobcn theShJob = new wwwshjobcn();
                if (theShJob.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = theShJob.SameResume;
                    SameResumeID = theShJob.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Frojobcncom)
            {
                wwwjobcncom theflag20ForOneFile = new wwwjobcncom();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromEnglish)
            {
                Flag20ResumeAnanlyForEnglish theflag20ForOneFile = new Flag20ResumeAnanlyForEnglish();
                if (theflag20ForOneFile.Flag20Info(parseHtml, strEncrypCode, MessageID, ResumeName, subject, Date))
                {
                    SameResume = theflag20ForOneFile.SameResume;
                    SameResumeID = theflag20ForOneFile.SameResumeID;
                    blReturn = true;
                }
            }

            if (intCheckFlag == 0)
                blReturn = false;

            return blReturn;
        }

        /// <summary>
        /// Minimal dispatcher for in-memory HTML with no subject or mail details.
        /// CheckFromWhereSource classifies it, and the parsers receive empty strings for the name
        /// and time fields. Only six codes have branches; any other returns false.
        /// </summary>
        public bool ResumeAnalyMainSource(string sourceHtml, string upuser)
        {
            int intCheckFlag = CheckFromWhereSource(sourceHtml);
            if (intCheckFlag == 0)
                return false;
            string strEncrypCode = "";
            strEncrypCode = upuser;
            ClearHtml theHtml = new ClearHtml();
            string parseHtml = theHtml.parsehtml(sourceHtml);
            bool blReturn = false;
            if (intCheckFlag == ResumeFromWhere.FromZhiLian)
            {
                zhilianResumeAnanly thezhilian = new zhilianResumeAnanly();
                // Both empty strings take the places of file name and write time used on the file
                // paths.
                if (thezhilian.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, "", "", true))
                {
                    SameResume = thezhilian.SameResume;
                    SameResumeID = thezhilian.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromJob51)
            {
                www51jobcom the51 = new www51jobcom();
                if (the51.Flag20Info(parseHtml, strEncrypCode, "", "", sourceHtml, true))
                {
                    SameResume = the51.SameResume;
                    SameResumeID = the51.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromChinaHr)
            {
                chinaHrResumeAnaly thechinahr = new chinaHrResumeAnaly();
                if (thechinahr.GetBaseInfo(sourceHtml, parseHtml, strEncrypCode, "", "", true))
                {
                    SameResume = thechinahr.SameResume;
                    SameResumeID = thechinahr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.Flag20CV)
            {
                Flag20ResumeAnanly theflag20 = new Flag20ResumeAnanly();
                if (theflag20.Flag20Info(parseHtml, strEncrypCode, "", "", sourceHtml, true))
                {
                    SameResume = theflag20.SameResume;
                    SameResumeID = theflag20.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromMyChinaHr)
            {
                Flag20ResumeAnanlyMyChinaHrCom theMyChinaHr = new Flag20ResumeAnanlyMyChinaHrCom();
                if (theMyChinaHr.Flag20Info(sourceHtml, parseHtml, strEncrypCode, "", ""))
                {
                    SameResume = theMyChinaHr.SameResume;
                    SameResumeID = theMyChinaHr.SameResumeID;
                    blReturn = true;
                }
            }
            else if (intCheckFlag == ResumeFromWhere.FromShJob)
            {
                parseHtml = theHtml.parsehtmlForSHJob(sourceHtml);
                wwwshjobcn theShJob = new wwwshjobcn();
                if (theShJob.Flag20Info(parseHtml, strEncrypCode, "", ""))
                { 
                    SameResume = theShJob.SameResume;
                    SameResumeID = theShJob.SameResumeID;
                    blReturn = true;
                }
            }
            if (intCheckFlag == 0)
                blReturn = false;

            return blReturn;
        }
        #region 自动识别简历 CheckFromWhereSource
        /// <summary>
        /// Content-only classifier for text in memory. After the usual marker and host stages, a
        /// pipe-delimited four-field pattern in the cleaned text gives FromChinaHr. Chinese,
        /// English and Japanese keyword tests follow, and last a fixed company-name marker gives
        /// FromJomao. It sets CVSource and does not touch EncodingType.
        /// </summary>
        public int CheckFromWhereSource(string getsourceHtml)
        {
            //先判断是什么类型的简历
            string sourceHtml = getsourceHtml;
            GetBaseInfo theInfo = new GetBaseInfo();
            string www51job = "智联招聘";
            string _51job = "51job";
            string _chinaHr = "chinahr.com";
            int is51 = theInfo.GetMatchIndex(www51job, sourceHtml);
            int is511 = theInfo.GetMatchIndex(_51job, sourceHtml);
            int isChina = theInfo.GetMatchIndex(_chinaHr, sourceHtml);
            int temp = 0;
            if (is51 > 0)
            {
                temp = ResumeFromWhere.FromZhiLian;
            }
            else if (is511 > 0)
            {
                temp = ResumeFromWhere.FromJob51;
            }
            else if (isChina > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            else if (theInfo.GetMatchIndex("英才简历库简历", sourceHtml) > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            if (temp == 0)
            {
                // The host test here needs the Chinese marker inside; the subdomain alternative
                // used by the file checks is not accepted.
                if (sourceHtml.IndexOf("zhaopin.com") > 0)
                    if (sourceHtml.IndexOf("智联招聘") > 0)
                        temp = ResumeFromWhere.FromZhiLian;
                if (temp == 0 && sourceHtml.IndexOf("www.shjob.cn") > 0)
                    temp = ResumeFromWhere.FromShJob;
                if (temp == 0 && sourceHtml.IndexOf("http://www.jobcn.com") > 0)
                    temp = ResumeFromWhere.Frojobcncom;
                if (temp == 0)
                {
                    ClearHtml theHtml = new ClearHtml();
                   
                    string parseHtml = theHtml.parsehtml(getsourceHtml);
                    if (parseHtml.IndexOf("生|户口") > 0)
                    {
                        temp = ResumeFromWhere.FromZhiLian;
                    }
                    else
                    {
                        parseHtml = parseHtml.ToLower();
                        //在个人状态下有 2009年08月到现在|1|贴身助理|国内某房产建筑公司 是标识
                        Regex re2 = new Regex(@"\|[\u4e00-\u9fa5,·,:,：,.,（,）,\-,0-9,a-zA-Z]+\|[\u4e00-\u9fa5,·,0-9,a-zA-Z]+\|[\u4e00-\u9fa5,·,/,a-zA-Z,0-9]+\|[\u4e00-\u9fa5,·,0-9]{2}");
                        // The pattern needs four '|'-separated fields. The first two allow CJK
                        // characters, digits, Latin letters and some punctuation, the third also
                        // allows '/', and the last is exactly two CJK characters or digits. Commas
                        // inside the brackets are literal, so commas are allowed as well. Example:
                        // '|2015年至今|3|销售|某公司' matches as '|2015年至今|3|销售|某公'.
                        Match m2 = re2.Match(parseHtml);
                        GroupCollection g1 = m2.Groups;
                        if (g1[0].Value.Trim() != "")
                        {
                             temp = ResumeFromWhere.FromChinaHr;
                        }
                        else if (parseHtml.IndexOf("姓名") >= 0 || parseHtml.IndexOf("性别") > 0 || parseHtml.IndexOf("工作") > 0 && (parseHtml.IndexOf("教育") > 0 || parseHtml.IndexOf("本科") > 0))
                        {
                            // && binds tighter than ||, so the name or gender word alone is
                            // enough, while the work word needs the education or bachelor word.
                            // Example: 'abc性别男' has the gender word at 3 and gives Flag20CV with
                            // no work word.
                            temp = ResumeFromWhere.Flag20CV;
                        }
                        else if ((parseHtml.IndexOf("experience") >= 0 || parseHtml.IndexOf("work") >= 0 || parseHtml.IndexOf("gender") >= 0) && (parseHtml.IndexOf("resume") >= 0 || parseHtml.IndexOf("education") >= 0))
                        {
                            temp = ResumeFromWhere.FromEnglish;
                        }
                        else if ((parseHtml.IndexOf("履歴書") >= 0 || parseHtml.IndexOf("履暦表") >= 0) && (parseHtml.IndexOf("氏名") > 0 || parseHtml.IndexOf("名前") > 0))
                        {
                            temp = ResumeFromWhere.FromJ;
                        }
                        else if (theInfo.GetMatchIndex("上海典晟假日商務服務有限公司", sourceHtml) > 0)
                        {//日本情報http://www.jp-info.com/
                            // Checked last, on the raw text: the fixed company name gives
                            // FromJomao only when no keyword rule matched.
                            temp = ResumeFromWhere.FromJomao;
                        }
                    }
                }
            }
            CVSource = temp;
            return temp;
        }
        #endregion

        #region 自动识别简历 CheckFromWhereSourceForReceive
        /// <summary>
        /// Same as CheckFromWhereSource, except that the name and gender words no longer qualify on
        /// their own: the Chinese rule needs the work word together with the education or bachelor
        /// word.
        /// </summary>
        public int CheckFromWhereSourceForReceive(string getsourceHtml)
        {
            //先判断是什么类型的简历
            string sourceHtml = getsourceHtml;
            GetBaseInfo theInfo = new GetBaseInfo();
            string www51job = "智联招聘";
            string _51job = "51job";
            string _chinaHr = "chinahr.com";
            int is51 = theInfo.GetMatchIndex(www51job, sourceHtml);
            int is511 = theInfo.GetMatchIndex(_51job, sourceHtml);
            int isChina = theInfo.GetMatchIndex(_chinaHr, sourceHtml);
            int temp = 0;
            if (is51 > 0)
            {
                temp = ResumeFromWhere.FromZhiLian;
            }
            else if (is511 > 0)
            {
                temp = ResumeFromWhere.FromJob51;
            }
            else if (isChina > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            else if (theInfo.GetMatchIndex("英才简历库简历", sourceHtml) > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            if (temp == 0)
            {
                if (sourceHtml.IndexOf("zhaopin.com") > 0)
                    if (sourceHtml.IndexOf("智联招聘") > 0)
                        temp = ResumeFromWhere.FromZhiLian;
                if (temp == 0 && sourceHtml.IndexOf("www.shjob.cn") > 0)
                    temp = ResumeFromWhere.FromShJob;
                if (temp == 0 && sourceHtml.IndexOf("http://www.jobcn.com") > 0)
                    temp = ResumeFromWhere.Frojobcncom;
                if (temp == 0)
                {

                    ClearHtml theHtml = new ClearHtml();
                   
                    string parseHtml = theHtml.parsehtml(getsourceHtml);
                    if (parseHtml.IndexOf("生|户口") > 0)
                    {
                        temp = ResumeFromWhere.FromZhiLian;
                    }
                    else
                    {
                        parseHtml = parseHtml.ToLower();
                        //在个人状态下有 2009年08月到现在|1|贴身助理|国内某房产建筑公司 是标识
                        Regex re2 = new Regex(@"\|[\u4e00-\u9fa5,·,:,：,.,（,）,\-,0-9,a-zA-Z]+\|[\u4e00-\u9fa5,·,0-9,a-zA-Z]+\|[\u4e00-\u9fa5,·,/,a-zA-Z,0-9]+\|[\u4e00-\u9fa5,·,0-9]{2}");
                        Match m2 = re2.Match(parseHtml);
                        GroupCollection g1 = m2.Groups;
                        if (g1[0].Value.Trim() != "")
                        {
                            temp = ResumeFromWhere.FromChinaHr;
                        }
                        else if (parseHtml.IndexOf("工作") > 0 && (parseHtml.IndexOf("教育") > 0 || parseHtml.IndexOf("本科") > 0))
                        {
                            temp = ResumeFromWhere.Flag20CV;
                        }
                        else if ((parseHtml.IndexOf("experience") >= 0 || parseHtml.IndexOf("work") >= 0 || parseHtml.IndexOf("gender") >= 0) && (parseHtml.IndexOf("resume") >= 0 || parseHtml.IndexOf("education") >= 0))
                        {
                            temp = ResumeFromWhere.FromEnglish;
                        }
                        else if ((parseHtml.IndexOf("履歴書") >= 0 || parseHtml.IndexOf("履暦表") >= 0) && (parseHtml.IndexOf("氏名") > 0 || parseHtml.IndexOf("名前") > 0))
                        {
                            temp = ResumeFromWhere.FromJ;
                        }
                        else if (theInfo.GetMatchIndex("上海典晟假日商務服務有限公司", sourceHtml) > 0)
                        {//日本情報http://www.jp-info.com/
                            temp = ResumeFromWhere.FromJomao;
                        }
                    }
                }
            }
            CVSource = temp;
            return temp;
        }
        #endregion
        #region 自动识别简历 CheckFromWhereSourceForEml
        /// <summary>
        /// Classifier for mail bodies that also reads the subject. The second stage runs only when
        /// the cleaned body is longer than 280 characters, so short bodies are classified by the
        /// three markers alone. The Chinese rule accepts subject keywords, excluding forwarded
        /// 'Fw:' subjects for some of them.
        /// </summary>
        public int CheckFromWhereSourceForEml(string getsourceHtml,string strSubject)
        {
            //先判断是什么类型的简历
            string sourceHtml = getsourceHtml;
            GetBaseInfo theInfo = new GetBaseInfo();
            string www51job = "智联招聘";
            string _51job = "51job";
            string _chinaHr = "chinahr.com";
            ClearHtml theHtml = new ClearHtml();
            // parseHtml1 is computed up front for its length, which gates the second stage below.
            string parseHtml1 = theHtml.parsehtml(getsourceHtml);
            int is51 = theInfo.GetMatchIndex(www51job, sourceHtml);
            int is511 = theInfo.GetMatchIndex(_51job, sourceHtml);
            int isChina = theInfo.GetMatchIndex(_chinaHr, sourceHtml);
            int temp = 0;
            if (is51 > 0)
            {
                temp = ResumeFromWhere.FromZhiLian;
            }
            else if (is511 > 0)
            {
                temp = ResumeFromWhere.FromJob51;
            }
            else if (isChina > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            else if (theInfo.GetMatchIndex("英才简历库简历", sourceHtml) > 0)
            {
                temp = ResumeFromWhere.FromChinaHr;
            }
            // Example: a body whose cleaned text is 200 characters long and carries none of the
            // three markers returns 0, even when the subject names a resume, because the subject
            // test sits inside this block.
            if (temp == 0 && parseHtml1.Length > 280)
            {
                if (sourceHtml.IndexOf("zhaopin.com") > 0)
                    if (sourceHtml.IndexOf("智联招聘") > 0)
                        temp = ResumeFromWhere.FromZhiLian;
                if (temp == 0 && sourceHtml.IndexOf("www.shjob.cn") > 0)
                    temp = ResumeFromWhere.FromShJob;
                if (temp == 0 && sourceHtml.IndexOf("http://www.jobcn.com") > 0)
                    temp = ResumeFromWhere.Frojobcncom;
                if (temp == 0)
                {
                    string parseHtml = theHtml.parsehtml(getsourceHtml);
                    if (parseHtml.IndexOf("生|户口") > 0)
                    {
                        temp = ResumeFromWhere.FromZhiLian;
                    }
                    else
                    {
                        parseHtml = parseHtml.ToLower();
                        //在个人状态下有 2009年08月到现在|1|贴身助理|国内某房产建筑公司 是标识
                        Regex re2 = new Regex(@"\|[\u4e00-\u9fa5,·,:,：,.,（,）,\-,0-9,a-zA-Z]+\|[\u4e00-\u9fa5,·,0-9,a-zA-Z]+\|[\u4e00-\u9fa5,·,/,a-zA-Z,0-9]+\|[\u4e00-\u9fa5,·,0-9]{2}");
                        Match m2 = re2.Match(parseHtml);
                        GroupCollection g1 = m2.Groups;
                        if (g1[0].Value.Trim() != "")
                        {
                            temp = ResumeFromWhere.FromChinaHr;
                        }
                        else if ((strSubject.IndexOf("简历") >= 0 && strSubject.IndexOf("Fw:") < 0) || strSubject.IndexOf("应聘") >=0  || (strSubject.IndexOf("申请")>=0 && strSubject.IndexOf("Fw:") < 0) || strSubject.IndexOf("求职") >= 0 || parseHtml.IndexOf("姓名") >= 0 || parseHtml.IndexOf("性别") > 0 || parseHtml.IndexOf("简历") > 0 ||  parseHtml.IndexOf("本科") > 0)
                        {
                            // In the subject, the resume and application words count only without
                            // 'Fw:', while the words for applying for a post and for job seeking
                            // count even in forwards. In the body, the name word counts at any
                            // position, and the gender, resume or bachelor word after position 0.
                            // Any one of these is enough.
                            temp = ResumeFromWhere.Flag20CV;
                        }
                        else if ((parseHtml.IndexOf("experience") >= 0 || parseHtml.IndexOf("work") >= 0 || parseHtml.IndexOf("gender") >= 0) && (parseHtml.IndexOf("resume") >= 0 || parseHtml.IndexOf("education") >= 0))
                        {
                            temp = ResumeFromWhere.FromEnglish;
                        }
                        else if ((parseHtml.IndexOf("履歴書") >= 0 || parseHtml.IndexOf("履暦表") >= 0) && (parseHtml.IndexOf("氏名") > 0 || parseHtml.IndexOf("名前") > 0))
                        {
                            temp = ResumeFromWhere.FromJ;
                        }
                        else if (theInfo.GetMatchIndex("上海典晟假日商務服務有限公司", sourceHtml) > 0)
                        {//日本情報http://www.jp-info.com/
                            temp = ResumeFromWhere.FromJomao;
                        }
                    }
                }
            }
            CVSource = temp;
            return temp;
        }
        #endregion
        /// <summary>
        /// The constructor does nothing; every field starts at its declared initial value.
        /// </summary>
        public AnalyMain()
        {
        }
    }
}
