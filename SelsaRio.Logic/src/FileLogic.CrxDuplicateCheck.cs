/*
 * Decides whether the resume on a posted web page is already stored, and answers with an anonymous
 * object holding Success plus either matching ResumeID values, keyword tags, highlight lists or a
 * numeric flag. HtmlFileAuto2 first sorts the lowercased page URL into a judge code by host and
 * path fragment, and rejects pages that are not resume views. It may answer at once from a URL
 * lookup or from a tags-only mode. Otherwise it parses the first HTML entry with
 * FlagFoxmailResumeAnanly and, depending on GlobalView flags, may save the result into
 * zpresumeinfoAutoSave or ZPResumeInfo. It then builds work and education search terms for a chain
 * of fallback full-text queries on ZPResumeInfo_3, and falls back to resume highlights and tags
 * when none of them matches. EscapeSqlLiteral doubles single quotes in values placed inside quoted
 * SQL literals.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Linq;
using System.Data;

using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;

using LsDataAccess;
using PribeTor;


using SelsaRio.Logic.ParsingResume;

namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {
        /// <summary>
        /// Reads data.url, the sequence data.html, and, for some sites, data.emailStr,
        /// data.mobileStr and data.email; strLastSearch is only passed on to GetListTags. On a
        /// match, ResumeID is a comma-joined string of up to five IDs. ResumeID "0" means no match.
        /// The numeric flag tells which exit was taken: 1 is a rejected page on the liepin hosts, 2
        /// an unknown host, 4 or 5 an exception while collecting hits, 6 no result after a search,
        /// 7 no usable search terms, 8 an empty html sequence, and 15 a failed phone or email
        /// lookup.
        /// </summary>
        public object HtmlFileAuto2(dynamic data, string strLastSearch)
        {
            // Every exception below, including a null url or a non-string html element, lands in
            // the final catch, which answers like a not-found result.
            try
            {
                // The URL is lowercased once, so each later IndexOf test on ASCII fragments
                // ignores case. Chinese fragments tested later are unaffected by lowercasing.
                string strRequest = data.url.ToLower();
                // Records which host branch matched. Later steps key off specific codes: 5 for the
                // liepin hosts, 11, 12, 201605, 20180119 (shared by two branches) and 20200112.
                // Other codes only mark the page as accepted.
                int judge = 0;
                // Filled with the cleaned page text inside the main loop; it stays empty on the
                // early-return paths.
                string strHtml = "";
                // Host branches are tested in order against the whole URL and the first match
                // wins, so a host string in a query parameter also selects its branch. Inside a
                // branch, a path fragment test with > 0 never fails on position 0 in practice,
                // because the URL starts with its scheme.
                if (strRequest.IndexOf("zhaopin.com") >= 0)
                {
                    // A page on this host counts as a resume view when any one of the fragments
                    // appears. For example, any URL carrying "id=" is accepted.
                    if (strRequest.IndexOf("cv=yes") > 0
                        || strRequest.IndexOf("candidate?") > 0
                        || strRequest.IndexOf("detail") > 0
                        || strRequest.IndexOf("viewone") > 0
                        || strRequest.IndexOf("searchzhaopinresumeinfo") > 0
                        || strRequest.IndexOf("id=") > 0)
                    {
                        judge = 1;
                    }
                    else
                    {
                        // A known host with a non-resume path returns Success false with an empty
                        // message object and no flag. This sets it apart from the unknown-host
                        // answer (flag 2) and the liepin answer (flag 1).
                        return new { Success = false, message = new { } };
                    }
                }
                else if (strRequest.IndexOf("fenjianli.com") >= 0)
                {
                    // Only pages whose URL contains "detail" are accepted here.
                    if (strRequest.IndexOf("detail") < 0)
                    {
                        return new { Success = false, message = new { } };
                    }
                    judge = 2;
                }
                else if (strRequest.IndexOf("ehire.51job.com") >= 0 || strRequest.IndexOf("mall.51job.com") >= 0)
                {
                    // The page is rejected only when all three fragments are missing; any single
                    // one of them is enough.
                    if (strRequest.IndexOf("resumeview") < 0 && strRequest.IndexOf("resume/detail") < 0 && strRequest.IndexOf("cv=yes") < 0)
                    {
                        return new { Success = false, message = new { } };
                    }
                    judge = 3;
                }
                else if (strRequest.IndexOf("highpin.cn") >= 0)
                {
                    // Accepted when any listed fragment appears. The last alternative needs
                    // "detail" and "resume" together, so a plain detail page without "resume" is
                    // rejected.
                    if (
                         strRequest.ToLower().IndexOf("recommendid") > 0
                         || strRequest.IndexOf("searchzhaopinresumeinfo") > 0
                         || strRequest.IndexOf("haverecommendjobresume") > 0
                         || strRequest.IndexOf("resume?") > 0
                          || strRequest.IndexOf("resumeid") > 0
                          || strRequest.IndexOf("selfacceptresume") > 0

                          || (strRequest.ToLower().IndexOf("detail") > 0 && strRequest.ToLower().IndexOf("resume") > 0)
                          )
                    {
                        judge = 4;
                    }
                    else
                    {
                        return new { Success = false, message = new { } };
                    }
                }
                else if (strRequest.IndexOf("liepin.com") >= 0 || strRequest.IndexOf("liepin.cn") >= 0)
                {
                    // This is the only host branch whose rejection carries flag 1, which lets the
                    // caller tell this case apart from the other hosts.
                    if (strRequest.IndexOf("showresumedetail") < 0
                        && strRequest.IndexOf("batchshowresume") < 0
                        &&
                        strRequest.IndexOf("cv=yes") < 0 && strRequest.IndexOf("detail?") < 0)
                    {
                        return new { Success = false, flag = 1, message = new { } };
                    }
                    judge = 5;
                }
                else if (strRequest.IndexOf("linkedin.com") >= 0 || strRequest.IndexOf("linkedin.cn") >= 0)
                {
                    // Only profile paths containing "/in/" or "/talent/profile/" go on.
                    if (strRequest.IndexOf("/in/") < 0 && strRequest.IndexOf("/talent/profile/") < 0)
                    {
                        return new { Success = false, message = new { } };
                    }
                    judge = 6;

                    // With the LinkedIn flag at "1" or "2", an existing zpresumeinfo row is
                    // searched by its linkedinurl column before any parsing. A hit returns that id
                    // at once with an empty type.
                    if (GlobalView.GetLinkedinAutoFlagParam() == "1" || GlobalView.GetLinkedinAutoFlagParam() == "2")
                    {
                        TDataAccess DA = new TDataAccess();
                        string str = "";
                        if (GlobalView.GetLinkedinAutoFlagParam() == "2")
                        {
                            string strclfst = System.Web.HttpUtility.UrlDecode(strRequest);
                            str = "select id from zpresumeinfo where (isnull(linkedinurl,'') like '%" +
                                  EscapeSqlLiteral(strclfst.Replace("https://www.linkedin.com/", "").Replace("https://ir.linkedin.com/", "").Replace("https://cn.linkedin.com/", "")
                                     .Replace("https://in.linkedin.com/", "").Replace("https://uk.linkedin.com/", "").Replace("https://kr.linkedin.com/", "")
                                     .Replace("https://ae.linkedin.com/", "").Replace("https://de.linkedin.com/", "").Replace("https://se.linkedin.com/", ""))
                            + "%') or isnull(linkedinurl,'')='" + EscapeSqlLiteral(strRequest) + "'";
                        }
                        else
                        {
                            // Mode "1" only accepts an exact match of the stored linkedinurl with
                            // the lowercased URL.
                            str = "select id from zpresumeinfo where isnull(linkedinurl,'')='" + EscapeSqlLiteral(strRequest) + "'";
                        }
                        var objectReturn = DA.ExecuteScalar(str);
                        // A DBNull, null or empty scalar means no stored row, so the code falls
                        // through to the general parse with judge 6.
                        if (!(Convert.IsDBNull(objectReturn) || objectReturn == null || objectReturn.ToString() == ""))
                        {
                            string strType = "";
                            return new { Success = true, ResumeID = (objectReturn.ToString()), type = strType };
                        }
                    }
                    else if (GlobalView.GetCRXSaveUrlFlagParam() == "1")
                    {
                        TDataAccess DA1 = new TDataAccess();
                        // A count query runs first, and the id query only runs when the count is
                        // not "0". A non-blank id string is returned as ResumeID; otherwise the
                        // general flow continues.
                        string str1 = "select count(1) from zpresumeinfo where isnull(url,'')='" + EscapeSqlLiteral(strRequest) + "'";
                        if (DA1.ExecuteScalar(str1).ToString() != "0")
                        {
                            str1 = "select id from zpresumeinfo where isnull(url,'')='" + EscapeSqlLiteral(strRequest) + "'";
                            string strLinkedinForWINForCRXList = DA1.ExecuteScalar(str1).ToString();
                            if (strLinkedinForWINForCRXList.Trim() != "")
                            {
                                string strLinkedinTypeForWINForCRXList = "";
                                return new { Success = true, ResumeID = (strLinkedinForWINForCRXList), type = strLinkedinTypeForWINForCRXList };
                            }
                        }
                    }
                }
                else if (strRequest.IndexOf("jobcn.com") >= 0)
                {
                    // Pages on this host must contain "view.xhtml" in the URL.
                    if (strRequest.IndexOf("view.xhtml") < 0)
                    {
                        return new { Success = false, message = new { } };
                    }
                    judge = 7;
                }
                else if (strRequest.IndexOf("zhaopingou.com") >= 0)
                {
                    if (strRequest.IndexOf("detail") < 0)
                    {
                        return new { Success = false, message = new { } };
                    }
                    judge = 8;
                }
                else if (strRequest.IndexOf("jianlika.com") >= 0)
                {
                    // Both "resume" and "view" must appear, in any order.
                    if (strRequest.IndexOf("resume") < 0 || strRequest.IndexOf("view") < 0)
                    {
                        return new { Success = false, message = new { } };
                    }
                    judge = 9;
                }
                else if (strRequest.IndexOf("101pin.com") >= 0)
                {
                    // Only URLs containing "showresume" go on.
                    if (strRequest.IndexOf("showresume") < 0)
                    {
                        return new { Success = false, message = new { } };
                    }
                    judge = 10;
                }
                else if (strRequest.IndexOf("job5156.com") >= 0)
                {
                    // Here only the "cv=yes" marker admits a page.
                    if (strRequest.IndexOf("cv=yes") > 0)
                    {
                        judge = 11;
                    }
                    else
                    {
                        return new { Success = false, message = new { } };
                    }
                }
                else if (strRequest.IndexOf("chinahr.com") >= 0)
                {
                    // Only "preview" pages count; the code 12 later enables a shorter 10-character
                    // fallback term taken from PF2.
                    if (strRequest.IndexOf("preview") > 0)
                    {
                        judge = 12;
                    }
                    else
                    {
                        return new { Success = false, message = new { } };
                    }
                }
                else if (strRequest.IndexOf("51jingying.com") >= 0)
                {
                    // Any of the three preview or show-cv fragments admits the page.
                    if (strRequest.IndexOf("preview") > 0 || strRequest.IndexOf("cv.php?act=showcv") > 0 || strRequest.IndexOf("showcv.php") > 0)
                    {
                        judge = 13;
                    }
                    else
                    {
                        return new { Success = false, message = new { } };
                    }
                }
                else if (strRequest.IndexOf("58.com") >= 0)
                {
                    // Code 201605 is later grouped with code 5 when contact values are taken from
                    // OCR.
                    if (strRequest.IndexOf("resumedetail") > 0)
                    {
                        judge = 201605;
                    }
                    else
                    {
                        return new { Success = false, message = new { } };
                    }
                }
                else if (strRequest.IndexOf("maimai.cn") >= 0)
                {
                    // Detail, micro-resume and share-card pages are accepted alone. Resumes,
                    // talents and groups pages also need "cv=yes".
                    if (strRequest.IndexOf("/detail") > 0
                        || strRequest.IndexOf("micro_resume") > 0
                        || strRequest.IndexOf("contact/share/card?u=") > 0
                        || (strRequest.IndexOf("resumes/") > 0 && strRequest.IndexOf("cv=yes") > 0) || (strRequest.IndexOf("talents?") > 0 && strRequest.IndexOf("cv=yes") > 0)
                        || (strRequest.IndexOf("groups") > 0 && strRequest.IndexOf("cv=yes") > 0)
                        )
                    {
                        judge = 20180119;
                    }
                    else
                    {
                        return new { Success = false, message = new { } };
                    }
                }
                else if (strRequest.IndexOf("ehr.goodjobs.cn") >= 0)
                {
                    // This host shares code 20180119 with the branch above. That code later
                    // suppresses the AddCandidate call on a match.
                    if (strRequest.IndexOf("resume/") > 0)
                    {
                        judge = 20180119;
                    }
                    else
                    {
                        return new { Success = false, message = new { } };
                    }
                }
                else if (strRequest.IndexOf("xmrc.com.cn") >= 0)
                {
                    // Either a preview id query or a talentid parameter admits the page.
                    if (strRequest.IndexOf("preview.aspx?id") > 0 || strRequest.IndexOf("talentid=") > 0)
                    {
                        judge = 201712;
                    }
                    else
                    {
                        return new { Success = false, message = new { } };
                    }
                }
                else if (strRequest.IndexOf("ent.buildhr.com") > 0)
                {
                    // Any of four preview or journal paths admits the page.
                    if (strRequest.IndexOf("resume_enterprise_download_preview") > 0 || strRequest.IndexOf("ent.buildhr.com/journal") > 0 || strRequest.IndexOf("user_resume_preview") > 0 || strRequest.IndexOf("resume_searcher_preview") > 0)
                    {
                        judge = 22222;
                    }
                    else
                    {
                        return new { Success = false, message = new { } };
                    }
                }
                else if (strRequest.IndexOf("www.zhipin.com") > 0)
                {
                    // Only "cv=yes" pages are accepted. Code 20200112 later enables the phone or
                    // email lookup for PDF pages and the empty-parse check near the end.
                    if (strRequest.IndexOf("cv=yes") > 0)
                    {
                        judge = 20200112;
                    }
                    else
                    {
                        return new { Success = false, message = new { } };
                    }
                }
                else
                {
                    // A URL matching no listed host gets flag 2.
                    return new { Success = false, flag = 2, message = new { } };
                }

                // With auto-check closed, no parse or duplicate search happens; only tags are
                // produced. If the tags flag is not "1", the answer is Success false.
                if (GlobalView.GetCloseAutoCheckFlagParam() == "1")
                {
                    if (GlobalView.GetAutoTagsFlagParam() == "1")
                    {
                        // Only the first html entry is examined, because the loop returns or
                        // breaks on it. An empty sequence skips the loop and yields ResumeID "0"
                        // with open "0".
                        foreach (var obj in data.html)
                        {
                            string hs = (string)obj;
                            ClearHtml ch = new ClearHtml();
                            string str = ch.parsehtml1(hs);
                            // GetListTags receives the cleaned text and strLastSearch. A non-empty
                            // list is returned along with the tag-highlight flag.
                            List<string> list = GetListTags(str, strLastSearch);
                            if (list.Count > 0)
                            {
                                return new
                                {
                                    Success = true,
                                    ResumeID = ("0"),
                                    open = (""),
                                    tags = (list),
                                    tagsSwitch = GlobalView.GetTagHighlightFlagParam()
                                };
                            }
                            break;
                        }
                        return new
                        {
                            Success = true,
                            ResumeID = ("0"),
                            str = (""),
                            open = ("0")
                        };
                    }
                    return new { Success = false, message = new { } };
                }

                // Every path through this loop body ends in a return, so only the first html entry
                // is processed. A sequence with no entries skips the loop and reaches the flag 8
                // answer at the end.
                foreach (var obj in data.html)
                {
                    // The cast fails for a non-string element, and the outer catch then answers
                    // ResumeID "0".
                    string ip = (string)obj;
                    string messageString = ip;

                    // One TDataAccess serves every query of this entry; sqlString is reused and
                    // overwritten by each step.
                    TDataAccess DA = new TDataAccess();
                    string sqlString = "";
                    new file_guess();

                    // Pages from the liepin hosts pass through FormatUnicode before cleaning. The
                    // analyzer gets both this raw text and the cleaned strHtml.
                    if (judge == 5)
                    {
                        messageString = FormatUnicode(messageString);
                    }

                    ClearHtml ch = new ClearHtml();
                    // strHtml feeds the regex lookups below, GetListTags, and the text stored by
                    // InsertZPResumeInfo_3AutoSave.
                    strHtml = ch.parsehtml1(messageString);

                    // loadNew carries the parsed fields read below: Pusernamejob, Pphone51job,
                    // Pemail, the alWork and alEducation lists of TWork entries, and PF1, PF2,
                    // PF4, PA0206 and WorkBegin1.
                    FlagFoxmailResumeAnanly loadNew = new FlagFoxmailResumeAnanly();
                    // Holds the analyzer's return code. The values 4, 1111, 1114, 20180119 and
                    // 20200112 select branches below; other values only take part in the general
                    // search.
                    int judgeName = 0;

                    // There are three modes. Auto-save flag "1" with the TG right stores the parse
                    // in zpresumeinfoAutoSave and then still runs the duplicate search. Flag "2"
                    // inserts into ZPResumeInfo and returns when a phone was parsed. Any other
                    // value only parses.
                    if (GlobalView.GetAutoSaveCVFlagParam() == "1" && GlobalView.GetTGRightFlagParam() == "1")
                    {
                        string strLiepinType = "";
                        // On the lpt.liepin.com host, a fixed type label is passed to the analyzer
                        // instead of an empty string.
                        if (strRequest.IndexOf("https://lpt.liepin.com/") >= 0)
                        {
                            strLiepinType = "猎聘企业版Hr.html";
                        }

                        judgeName = loadNew.AnanlyResumeForNewWWW(messageString, strHtml, user.UserID.ToString(), strLiepinType, true, true);
                        // An address containing "@liepin.com" after its first character is
                        // cleared, so it is not stored as the candidate's email.
                        if (loadNew.Pemail != null && loadNew.Pemail.IndexOf("@liepin.com") > 0)
                        {
                            loadNew.Pemail = "";
                        }
                        // Saving needs at least one work entry, or code 1114 with a name, or both
                        // a phone and a name. Otherwise this mode skips to the duplicate search
                        // without storing.
                        if ((loadNew.alWork != null && loadNew.alWork.Count > 0) || (judgeName == 1114 && loadNew.Pusernamejob.Trim() != "") || (loadNew.Pphone51job.Trim() != "" && loadNew.Pusernamejob.Trim() != ""))
                        {
                            // deletes becomes true when the page is already in the autosave table,
                            // which prevents a second insert. b chooses
                            // InsertZPResumeInfo_3AutoSave over AddCandidateAutoSave after an
                            // insert.
                            bool deletes = false;
                            bool b = false;

                            #region 猎聘企业版
                            // For analyzer code 4, the URL key is replaced by the resume number
                            // read from the page text. strRequest is emptied first, so when no
                            // number is found the empty string is passed on as the URL.
                            if (judgeName == 4)
                            {
                                strRequest = "";

                                // The alternation matches whichever comes first: the resume-number
                                // label followed by letters or digits, or the bare last-login
                                // label. A first hit on the login label becomes empty after the
                                // Replace, so nothing is looked up. For example, text "简历编号：ab12
                                // …" yields "ab12".
                                Regex r = new Regex("简历编号：[0-9a-zA-Z]+|最后一次登录时间：");
                                Match m = r.Match(strHtml);
                                GroupCollection group = m.Groups;
                                string strAutoSearchLiepinURLIDForNewWWW = group[0].Value.Replace("最后一次登录时间：", "");
                                if (strAutoSearchLiepinURLIDForNewWWW.Trim() != "")
                                {
                                    strAutoSearchLiepinURLIDForNewWWW = strAutoSearchLiepinURLIDForNewWWW.Replace("简历编号：", "").Replace("|最后一次登录时间：", "");
                                    sqlString = "select id from zpresumeinfoAutoSave where isnull(url,'')='" + EscapeSqlLiteral(strAutoSearchLiepinURLIDForNewWWW) + "'";
                                    var objectReturn1 = DA.ExecuteScalar(sqlString);
                                    // A stored row with this number marks the page as existing.
                                    // For liepin pages with OCR contact strings, that row's A0118
                                    // and A0122 are still refreshed.
                                    if (!Convert.IsDBNull(objectReturn1) && objectReturn1 != null)
                                    {
                                        deletes = true;
                                        if (judge == 5 && ((Convert.IsDBNull(data.emailStr) == false && data.emailStr != null && data.emailStr != "") || (Convert.IsDBNull(data.mobileStr) == false && data.mobileStr != null && data.mobileStr != "")))
                                        {
                                            string strA0118 = "";
                                            string strA0122 = "";
                                            /////取OCR
                                            GetOCRPhoneAndEMailNew(data.mobileStr, data.emailStr, ref strA0118, ref strA0122);

                                            // Both UPDATE statements are concatenated into one
                                            // batch, and each is included only when its value is
                                            // non-blank. A batch with nothing in it is not
                                            // executed.
                                            sqlString = "";
                                            if (strA0118.Trim() != "")
                                            {
                                                sqlString = sqlString + " update zpresumeinfoAutoSave set A0118='" + EscapeSqlLiteral(strA0118) + "' where id= " + objectReturn1.ToString();
                                            }
                                            if (strA0122.Trim() != "")
                                            {
                                                sqlString = sqlString + " update zpresumeinfoAutoSave set A0122='" + EscapeSqlLiteral(strA0122) + "' where id= " + objectReturn1.ToString();
                                            }
                                            if (sqlString.Trim() != "")
                                            {
                                                DA.ExecuteNonQuery(sqlString);
                                            }
                                        }
                                    }
                                    // From here on strRequest holds the resume number. It is used
                                    // as the URL key by AddByPlugCRXAutoSave.
                                    strRequest = strAutoSearchLiepinURLIDForNewWWW;
                                }
                            }
                            else if (judgeName == 20180119 || judgeName == 1114)
                            {
                                // For analyzer codes 20180119 and 1114, an existing autosave row
                                // is detected by exact URL match. A count other than "0" blocks
                                // the insert.
                                sqlString = "select count(1) from zpresumeinfoAutoSave where isnull(url,'')='" + EscapeSqlLiteral(strRequest) + "'";
                                if (DA.ExecuteScalar(sqlString).ToString() != "0")
                                {
                                    deletes = true;
                                }
                            }
                            else if (judge == 20200112 && strRequest.IndexOf("cv=yes") > 0)
                            {
                                // On zhipin cv pages whose URL holds either label, the page text
                                // goes to ZPResumeInfo_3 instead of a candidate record. judgeName
                                // is forced to 20200112, so the name filter applies to the later
                                // hits.
                                if (strRequest.IndexOf("在线简历") > 0 || strRequest.IndexOf("推荐牛人") > 0)
                                {
                                    b = true;
                                    judgeName = 20200112;
                                }
                            }
                            // The not-annex flag forces the ZPResumeInfo_3 path for every site,
                            // overriding the choice made above.
                            if (GlobalView.GetAutoSaveNotAnnexFlagParam() == "1")
                            {
                                b = true;
                            }
                            #endregion

                            // A positive return is a newly inserted id. When the return is not
                            // positive but strCRXResumeID came back positive, only that row's
                            // contact columns are updated below.
                            int strReturnCRXResumeID = 0;
                            int strCRXResumeID = 0;
                            if (deletes == false)
                            {
                                strReturnCRXResumeID = AddByPlugCRXAutoSave(loadNew, judgeName, ref strCRXResumeID, strRequest);
                            }
                            // After a fresh insert, the page is either linked as a candidate or
                            // stored as text. For liepin pages, OCR contact strings are written to
                            // A0118 and A0122 of the new row.
                            if (strReturnCRXResumeID > 0)
                            {
                                string strSelectCVID = "";
                                if (b == false)
                                {
                                    AddCandidateAutoSave(data, ref strSelectCVID, strReturnCRXResumeID, loadNew.Pusernamejob);
                                }
                                else
                                {
                                    /////////增加简历下载后的入库功能
                                    InsertZPResumeInfo_3AutoSave(strReturnCRXResumeID.ToString(), strHtml);
                                }

                                if (judge == 5 && ((Convert.IsDBNull(data.emailStr) == false && data.emailStr != null && data.emailStr != "") || (Convert.IsDBNull(data.mobileStr) == false && data.mobileStr != null && data.mobileStr != "")))
                                {
                                    string strA0118 = "";
                                    string strA0122 = "";
                                    /////取OCR
                                    GetOCRPhoneAndEMailNew(data.mobileStr, data.emailStr, ref strA0118, ref strA0122);

                                    sqlString = "";
                                    if (strA0118.Trim() != "")
                                    {
                                        sqlString = sqlString + " update zpresumeinfoAutoSave set A0118='" + EscapeSqlLiteral(strA0118) + "' where id= " + strReturnCRXResumeID.ToString();
                                    }
                                    if (strA0122.Trim() != "")
                                    {
                                        sqlString = sqlString + " update zpresumeinfoAutoSave set A0122='" + EscapeSqlLiteral(strA0122) + "' where id= " + strReturnCRXResumeID.ToString();
                                    }
                                    if (sqlString.Trim() != "")
                                    {
                                        DA.ExecuteNonQuery(sqlString);
                                    }
                                }
                            }
                            else if (strCRXResumeID > 0)
                            {
                                string strA0118 = "";
                                string strA0122 = "";
                                // Only codes 5 and 201605 get contact data here. Code 5 with
                                // emailStr or mobileStr uses GetOCRPhoneAndEMailNew; otherwise a
                                // non-null data.email goes through GetOCRPhoneAndEMail.
                                if (judge == 5 || judge == 201605)
                                {
                                    if (judge == 5 && ((Convert.IsDBNull(data.emailStr) == false && data.emailStr != null && data.emailStr != "") || (Convert.IsDBNull(data.mobileStr) == false && data.mobileStr != null && data.mobileStr != "")))
                                    {
                                        /////取OCR
                                        GetOCRPhoneAndEMailNew(data.mobileStr, data.emailStr, ref strA0118, ref strA0122);
                                    }
                                    else if (data.email != null)
                                    {
                                        GetOCRPhoneAndEMail(judge, data.email, ref strA0118, ref strA0122);
                                    }
                                    // The parsed phone and email are overwritten with the OCR
                                    // values, even when these are empty.
                                    loadNew.Pphone51job = strA0118;
                                    loadNew.Pemail = strA0122;

                                    sqlString = "";
                                    if (strA0118.Trim() != "")
                                    {
                                        sqlString = sqlString + " update zpresumeinfoAutoSave set A0118='" + EscapeSqlLiteral(strA0118) + "' where id= " + strCRXResumeID.ToString();
                                    }
                                    if (strA0122.Trim() != "")
                                    {
                                        sqlString = sqlString + " update zpresumeinfoAutoSave set A0122='" + EscapeSqlLiteral(strA0122) + "' where id= " + strCRXResumeID.ToString();
                                    }
                                    if (sqlString.Trim() != "")
                                    {
                                        DA.ExecuteNonQuery(sqlString);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Mode "2" takes phone and email from GetOCRPhoneAndEMail for codes 5 and
                        // 201605. It inserts into ZPResumeInfo only when a phone is known. A
                        // successful insert returns a numeric ResumeID and the parsed name; a
                        // failed one falls through to the search.
                        if (GlobalView.GetAutoSaveCVFlagParam() == "2" && GlobalView.GetTGRightFlagParam() == "1")
                        {
                            string strLiepinType = "";
                            if (strRequest.IndexOf("https://lpt.liepin.com/") >= 0)
                            {
                                strLiepinType = "猎聘企业版Hr.html";
                            }
                            judgeName = loadNew.AnanlyResumeForNewWWW(messageString, strHtml, user.UserID.ToString(), strLiepinType, true, true);
                            if (loadNew.Pemail != null && loadNew.Pemail.IndexOf("@liepin.com") > 0)
                            {
                                loadNew.Pemail = "";
                            }
                            // Unlike mode "1", a phone plus a name alone does not qualify here;
                            // work entries or code 1114 with a name are needed.
                            if ((loadNew.alWork != null && loadNew.alWork.Count > 0) || (judgeName == 1114 && loadNew.Pusernamejob.Trim() != ""))
                            {
                                string strA0118 = "";
                                string strA0122 = "";
                                if (judge == 5 || judge == 201605)
                                {
                                    /////取OCR
                                    GetOCRPhoneAndEMail(judge, data.email, ref strA0118, ref strA0122);
                                    loadNew.Pphone51job = strA0118;
                                    loadNew.Pemail = strA0122;
                                }
                                if (loadNew.Pphone51job.Trim() != "")
                                {
                                    int intZPResumeID = AddByPlugCRXForZPResumeInfo(loadNew, judgeName);
                                    if (intZPResumeID > 0)
                                    {
                                        string strCandidateIDs = "";
                                        AddCandidateForZPResumeInfo(judge, data, ref strCandidateIDs, intZPResumeID, loadNew.Pphone51job, loadNew.Pemail);
                                        return new { Success = true, name = loadNew.Pusernamejob, ResumeID = intZPResumeID };
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Default mode: the analyzer gets false as its first flag, and nothing
                            // is stored.
                            string strLiepinType = "";
                            if (strRequest.IndexOf("https://lpt.liepin.com/") >= 0)
                            {
                                strLiepinType = "猎聘企业版Hr.html";
                            }
                            if (strRequest.IndexOf("www.zhipin.com") > 0)
                            {
                                // On zhipin pages listing one of four labels, the whole lowercased
                                // URL is passed to the analyzer as its type string.
                                if (strRequest.IndexOf("在线简历") > 0 || strRequest.IndexOf("推荐牛人") > 0 || strRequest.IndexOf("牛人管理") > 0 || strRequest.IndexOf("搜索") > 0)
                                {
                                    strLiepinType = strRequest;
                                }
                            }
                            judgeName = loadNew.AnanlyResumeForNewWWW(messageString, strHtml, user.UserID.ToString(), strLiepinType, false, true);

                            // On zhipin PDF pages with the BossCVAuto flag set, the parsed phone
                            // is looked up among active ZPResumeInfo rows. The first ID found is
                            // returned; no row gives flag 15 and ends the call without the
                            // full-text search.
                            if (judge == 20200112 && loadNew.Pphone51job.Trim() != "")
                            {
                                if (GlobalView.GetBossCVAutoFlagParam() == "1" && strRequest.IndexOf("pdf=yes") > 0)
                                {
                                    sqlString = "select top 1 ID from ZPResumeInfo where active =1 and A0118='" + EscapeSqlLiteral(loadNew.Pphone51job.Trim()) + "'";
                                    var objectReturn1 = DA.ExecuteScalar(sqlString);
                                    if (!(Convert.IsDBNull(objectReturn1) || objectReturn1 == null) && (objectReturn1.ToString() != ""))
                                    {
                                        string strV11 = "";
                                        return new { Success = true, ResumeID = (objectReturn1.ToString()), type = (strV11) };
                                    }
                                    else
                                    {
                                        return new { Success = false, flag = 15, message = "" };
                                    }
                                }
                            }
                            else if (judge == 20200112 && loadNew.Pemail.Trim() != "" && GlobalView.GetBossCVAutoFlagParam() == "1" && strRequest.IndexOf("pdf=yes") > 0)
                            {
                                // The email is used only when the parsed phone is blank, because
                                // of the else. The lookup and its flag 15 answer match the phone
                                // case.
                                sqlString = "select top 1 ID from ZPResumeInfo where active =1 and A0122='" + EscapeSqlLiteral(loadNew.Pemail.Trim()) + "'";
                                var objectReturn1 = DA.ExecuteScalar(sqlString);
                                if (!(Convert.IsDBNull(objectReturn1) || objectReturn1 == null) && (objectReturn1.ToString() != ""))
                                {
                                    string strV11 = "";
                                    return new { Success = true, ResumeID = (objectReturn1.ToString()), type = (strV11) };
                                }
                                else
                                {
                                    return new { Success = false, flag = 15, message = "" };
                                }
                            }
                        }
                    }

                    // strMap is the work term, strMod the education term, strMsg a work term with
                    // its start date, and strMapFirst and strMapNot hold the first work term
                    // built. msNew joins up to two company names, numFirst combines start years
                    // with names, z counts qualifying entries, and bflagNum stops numFirst from
                    // growing twice.
                    string strMap = "";
                    string strMod = "";
                    string strMsg = "";
                    string strMapFirst = "";
                    string msNew = "";
                    string strMapNot = "";
                    int z = 0;
                    string numFirst = "";
                    bool bflagNum = false;

                    // First work pass: it only uses the first run of Chinese characters from the
                    // company and the title, and it stops after two entries that qualify.
                    foreach (TWork work in loadNew.alWork)
                    {
                        #region  设置匹配条件
                        if (work.strCompany.Trim() != "" && work.strTitle.Trim() != "")
                        {
                            // The range covers the common CJK ideographs, so Latin letters, digits
                            // and punctuation end the run. For example, "星河科技(深圳)" gives "星河科技".
                            Regex r = new Regex("[\\u4e00-\\u9fa5]+");
                            Match m = r.Match(work.strCompany.Trim());
                            GroupCollection group = m.Groups;
                            string strReturnValueResult = group[0].Value;

                            r = new Regex("[\\u4e00-\\u9fa5]+");
                            m = r.Match(work.strTitle.Trim());
                            group = m.Groups;
                            string strReturnValueResultPosition = group[0].Value;

                            // An entry qualifies when both runs are at least two characters long;
                            // only then does z grow and terms get built.
                            if (strReturnValueResult.Trim() != "" && strReturnValueResult.Trim().Length >= 2 && strReturnValueResultPosition.Trim() != "" && strReturnValueResultPosition.Trim().Length > 1)
                            {
                                z++;
                                // Long names drop city names and company suffixes to leave a more
                                // distinctive core. For example, "深圳市星河信息技术有限公司" has 13
                                // characters; removing "深圳市" and "有限公司" leaves "星河信息技术".
                                if (strReturnValueResult.Length > 12 && strReturnValueResult.IndexOf("(") < 0 && strReturnValueResult.IndexOf("（") < 0)
                                {
                                    strReturnValueResult = strReturnValueResult.Replace("分公司", "").Replace("深圳市", "").Replace("深圳", "").Replace("上海", "").Replace("北京", "").Replace("广州市", "").Replace("广州", "").Replace("成都", "").Replace("东莞市", "").Replace("东莞", "").Replace("重庆", "").Replace("有限责任公司", "").Replace("股份有限公司", "").Replace("有限公司", "").Trim();
                                }
                                // Given the length checks of the enclosing if, each qualifying
                                // entry overwrites strMap unless trimming shortened the company
                                // below two characters. After the loop, strMap usually holds the
                                // last of at most two qualifying entries.
                                if (strMap.Trim() == "")
                                {
                                    strMap = strReturnValueResult + " and " + strReturnValueResultPosition.Trim();
                                }
                                else if (strReturnValueResult.Trim().Length >= 2 && strReturnValueResultPosition.Trim().Length >= 2)
                                {
                                    strMap = strReturnValueResult + " and " + strReturnValueResultPosition.Trim();
                                }

                                // On SQL Server 2000, the term becomes two LIKE conditions on the
                                // content column instead of a CONTAINS expression.
                                if (GlobalView.GlobalSqlServerVer() == 2000)
                                {
                                    strMap = " content like '%" + strReturnValueResult + "%' and content like '%" + strReturnValueResultPosition.Trim() + "%' ";
                                }
                                // strMsg keeps the last qualifying entry that has a start date. It
                                // is used only for the single lookup made for code 11.
                                if (work.strBegin.Trim() != "")
                                {
                                    strMsg = strReturnValueResult + " and " + strReturnValueResultPosition.Trim() + " and " + work.strBegin;
                                }
                                // strMapFirst and strMapNot capture the first qualifying term
                                // once. strMapNot is set nowhere else, so it stays empty if this
                                // pass finds nothing.
                                if (strMapFirst.Trim() == "")
                                {
                                    strMapFirst = strMap;
                                    if (strMapNot.Trim() == "")
                                    {
                                        strMapNot = strMap;
                                    }

                                }
                                // With this flag, city and suffix words are removed whatever the
                                // length. This only changes the name that goes into msNew and
                                // numFirst, because strMap is already built.
                                if (GlobalView.GetIsExistsCompanyFlagParam() == "1")
                                {
                                    if (strReturnValueResult.IndexOf("(") < 0 && strReturnValueResult.IndexOf("（") < 0)
                                    {
                                        strReturnValueResult = strReturnValueResult.Replace("分公司", "").Replace("深圳市", "").Replace("深圳", "").Replace("上海", "").Replace("北京", "").Replace("广州市", "").Replace("广州", "").Replace("成都", "").Replace("东莞市", "").Replace("东莞", "").Replace("重庆", "").Replace("有限责任公司", "").Replace("股份有限公司", "").Replace("有限公司", "").Trim();
                                    }

                                }
                                // msNew starts with the first company name, and the second is
                                // appended only at z == 2. For example: "星河信息技术 and 远山科技".
                                if (GlobalView.GetCVIsExistsFlagParam() == "2" || GlobalView.GetCVIsExistsFlagParam() == "1")
                                {
                                    if (strReturnValueResult.Trim() != "")
                                    {
                                        if (msNew.Trim() == "")
                                        {
                                            msNew = strReturnValueResult.Trim();
                                        }
                                        else
                                        {
                                            if (z == 2)
                                            {
                                                msNew = msNew + " and " + strReturnValueResult.Trim();
                                            }
                                        }
                                    }
                                }
                            }
                            // numFirst is taken from the first entry with a start date and a
                            // company run longer than two characters, even when the title failed
                            // the checks above. A start value of up to four characters is used
                            // whole; a longer one is cut to its first four characters.
                            if (work.strBegin.Trim() != "" && strReturnValueResult.Trim() != "" && strReturnValueResult.Trim().Length > 2 && numFirst.Trim() == "")
                            {

                                if (work.strBegin.Length > 4)
                                {
                                    numFirst = work.strBegin.Substring(0, 4) + " and " + strReturnValueResult;
                                }
                                else
                                {
                                    numFirst = work.strBegin + " and " + strReturnValueResult;
                                }
                            }
                        }
                        #endregion
                        // At most two qualifying entries shape the work terms.
                        if (z == 2)
                        {
                            break;
                        }
                    }

                    // Without company names, the year-and-company pair stands in for msNew in the
                    // later fallback query.
                    if (msNew.Trim() == "" && numFirst.Trim() != "")
                    {
                        msNew = numFirst;
                    }

                    // Second work pass, used only when the first found no Chinese pair. It also
                    // accepts Latin-letter names, and z now counts every examined entry except
                    // those whose company contains "Co.,Ltd.".
                    if (strMap.Trim() == "")
                    {
                        z = 0;
                        foreach (TWork work in loadNew.alWork)
                        {
                            z++;

                            if (work.strCompany.IndexOf("Co.,Ltd.") > 0)
                            {
                                z--;
                            }
                            else
                            {
                                if (work.strCompany.Trim() != "" && work.strTitle.Trim() != "")
                                {
                                    Regex r = new Regex("[\\u4e00-\\u9fa5]+");
                                    Match m = r.Match(work.strCompany.Trim());
                                    GroupCollection group = m.Groups;
                                    // The company falls back from the first Chinese run to the
                                    // first run of Latin letters, and then to the whole trimmed
                                    // company text.
                                    string strReturnValueResult = group[0].Value;
                                    if (strReturnValueResult.Trim() == "")
                                    {
                                        r = new Regex("[a-zA-Z]+");
                                        m = r.Match(work.strCompany.Trim());
                                        group = m.Groups;
                                        strReturnValueResult = group[0].Value;
                                        if (strReturnValueResult.Trim() == "")
                                        {
                                            strReturnValueResult = work.strCompany.Trim();
                                        }

                                    }
                                    else
                                    {
                                        if (strReturnValueResult.Length >= 2 && strReturnValueResult.Substring(strReturnValueResult.Length - 1, 1) == "（")
                                        {
                                            strReturnValueResult = strReturnValueResult.Substring(0, strReturnValueResult.Length - 1);
                                        }
                                    }
                                    r = new Regex("[\\u4e00-\\u9fa5]+");
                                    m = r.Match(work.strTitle.Trim());
                                    group = m.Groups;
                                    // The title falls back in the same way. A Latin run longer
                                    // than nine letters is discarded as an empty title.
                                    string strReturnValueResultPosition = group[0].Value;
                                    if (strReturnValueResultPosition.Trim() == "")
                                    {
                                        r = new Regex("[a-zA-Z]+");
                                        m = r.Match(work.strTitle.Trim());
                                        group = m.Groups;
                                        strReturnValueResultPosition = group[0].Value;
                                        if (strReturnValueResultPosition.Trim() == "")
                                        {
                                            strReturnValueResultPosition = work.strTitle.Trim();
                                        }
                                        else
                                        {
                                            if (strReturnValueResultPosition.Length > 9)
                                            {
                                                strReturnValueResultPosition = "";
                                            }
                                        }
                                    }

                                    // From the second counted entry on, an entry whose company and
                                    // title both fail TWebShareData.IsV is skipped. If strMap is
                                    // already set, the loop ends there instead.
                                    if (z != 1 && !TWebShareData.IsV(strReturnValueResult.Trim())
                                      && !TWebShareData.IsV(strReturnValueResultPosition.Trim()))
                                    {
                                        if (strMap.Trim() != "")
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        // strMap is set only when company and title are at least
                                        // two characters each. The first such entry also becomes
                                        // strMapFirst.
                                        if (strReturnValueResult.Trim() != "" && strReturnValueResult.Trim().Length >= 2 && strReturnValueResultPosition.Trim() != "" && strReturnValueResultPosition.Trim().Length > 1)
                                        {
                                            strMap = strReturnValueResult + " and " + strReturnValueResultPosition.Trim();
                                        }
                                        if (GlobalView.GlobalSqlServerVer() == 2000)
                                        {
                                            strMap = " content like '%" + EscapeSqlLiteral(strReturnValueResult) + "%' and content like '%" + EscapeSqlLiteral(strReturnValueResultPosition.Trim()) + "%' ";
                                        }
                                        if (work.strBegin.Trim() != "" && (strReturnValueResult.Trim() != "" && strReturnValueResult.Trim().Length >= 2 && strReturnValueResultPosition.Trim() != "" && strReturnValueResultPosition.Trim().Length > 1))
                                        {
                                            strMsg = strReturnValueResult + " and " + strReturnValueResultPosition.Trim() + " and " + work.strBegin;
                                        }
                                        if (strMapFirst.Trim() == "")
                                        {
                                            strMapFirst = strMap;
                                        }
                                    }
                                }
                                // The loop ends after two counted entries, whether or not strMap
                                // was set.
                                if (z >= 2)
                                {
                                    break;
                                }
                            }

                        }
                    }

                    #region educatrion boxes

                    // When no work term exists, an education-based term stands in for strMap. It
                    // uses PF4 with PA0206 when both are present, and drops PA0206 when it is 40
                    // characters or longer.
                    if (strMap.Trim() == "")
                    {
                        if (loadNew.PF4.Trim() != "" && loadNew.PA0206.Trim() != "")
                        {
                            if (loadNew.PA0206.Trim().Length < 40)
                            {
                                strMap = loadNew.PF4.Trim() + " and " + loadNew.PA0206.Trim();
                            }
                            else
                            {
                                strMap = loadNew.PF4.Trim();
                            }
                        }
                        else if (loadNew.PF2.Trim() != "")
                        {
                            // Takes the first 20 consecutive Chinese characters of the whole
                            // cleaned page. Exactly 20 are taken, even from a longer run.
                            Regex u = new Regex("[\\u4e00-\\u9fa5]{20}");
                            Match m = u.Match(strHtml);
                            GroupCollection group = m.Groups;
                            string strReturnValueResult = group[0].Value;
                            if (strReturnValueResult.Trim() != "")
                            {
                                strMap = strReturnValueResult;
                            }
                            if (strMap.Trim() == "")
                            {
                                // Next, the first 20 Chinese or Latin characters of PF2 are tried.
                                u = new Regex("[\\u4e00-\\u9fa5a-zA-Z]{20}");
                                m = u.Match(loadNew.PF2.Trim());
                                group = m.Groups;
                                strReturnValueResult = group[0].Value;
                                if (strReturnValueResult.Trim() != "")
                                {
                                    strMap = strReturnValueResult;
                                }
                            }
                            // For code 12 pages, a 10-character run from PF2 is accepted as a last
                            // resort.
                            if (judge == 12 && strMap.Trim() == "")
                            {
                                u = new Regex("[\\u4e00-\\u9fa5a-zA-Z]{10}");
                                m = u.Match(loadNew.PF2.Trim());
                                group = m.Groups;
                                strReturnValueResult = group[0].Value;
                                if (strReturnValueResult.Trim() != "")
                                {
                                    strMap = strReturnValueResult;
                                }
                            }
                        }
                        if (GlobalView.GlobalSqlServerVer() == 2000)
                        {
                            strMap = ToLikeCondition(strMap);
                        }
                    }

                    // strMod is still empty at this point, so this education pass runs. An entry
                    // whose school has no Chinese characters is not counted.
                    if (strMod.Trim() == "")
                    {
                        z = 0;
                        foreach (TWork work in loadNew.alEducation)
                        {

                            z++;
                            Regex r = new Regex("[\\u4e00-\\u9fa5]+");
                            Match m = r.Match(work.strCompany.Trim());
                            GroupCollection group = m.Groups;
                            if (group[0].Value.Trim() == "")
                            {
                                z--;
                            }
                            else
                            {
                                // Schools or departments containing parentheses or commas are
                                // counted but give no term. The stop check for two entries only
                                // runs after a usable entry, so later entries can still be read.
                                if (work.strCompany.Trim().Length > 1 && work.strCompany.IndexOf("(") < 0 && work.strCompany.IndexOf(")") < 0 && work.strCompany.IndexOf(",") < 0 && work.strDept.IndexOf("(") < 0 && work.strDept.IndexOf(")") < 0 && work.strDept.IndexOf(",") < 0)
                                {
                                    // Preference order: school and department, then school and
                                    // title, then school alone. Each later usable entry overwrites
                                    // strMod.
                                    if (work.strCompany.Trim() != "" && work.strCompany.Trim().Length >= 2 && work.strDept.Trim() != "" && work.strDept.Trim().Length > 1)
                                    {
                                        strMod = work.strCompany.Trim() + " and " + work.strDept.Trim();
                                        if (GlobalView.GlobalSqlServerVer() == 2000)
                                        {
                                            strMod = " content like '%" + EscapeSqlLiteral(work.strCompany.Trim()) + "%' and content like '%" + EscapeSqlLiteral(work.strDept.Trim()) + "%' ";
                                        }
                                    }
                                    else if (work.strCompany.Trim() != "" && work.strCompany.Trim().Length >= 2 && work.strTitle.Trim() != "" && work.strTitle.Trim().Length > 1)
                                    {
                                        strMod = work.strCompany.Trim() + " and " + work.strTitle.Trim();
                                        if (GlobalView.GlobalSqlServerVer() == 2000)
                                        {
                                            strMod = " content like '%" + EscapeSqlLiteral(work.strCompany.Trim()) + "%' and content like '%" + EscapeSqlLiteral(work.strTitle.Trim()) + "%' ";
                                        }
                                    }
                                    else if (work.strCompany.Trim() != "" && work.strCompany.Trim().Length >= 2)
                                    {
                                        strMod = work.strCompany.Trim();
                                        if (GlobalView.GlobalSqlServerVer() == 2000)
                                        {
                                            strMod = " content like '%" + EscapeSqlLiteral(work.strCompany.Trim()) + "%' ";
                                        }
                                    }
                                    // numFirst is extended once with the first usable education
                                    // start year and school. For example, "<work year> and 星河信息技术
                                    // and <school year> and 北京理工大学".
                                    if (numFirst.Trim() != "" && work.strBegin.Trim() != "" && work.strCompany.Trim() != "" && !bflagNum)
                                    {
                                        if (work.strBegin.Length > 4)
                                        {
                                            numFirst = numFirst + " and " + work.strBegin.Substring(0, 4) + " and " + work.strCompany;
                                        }
                                        else
                                        {
                                            numFirst = numFirst + " and " + work.strBegin + " and " + work.strCompany;
                                        }
                                        bflagNum = true;
                                    }
                                    if (z >= 2)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (strMod.Trim() == "")
                    {
                        // When the education list gave nothing, a school name is cut out of the
                        // PF1 text. The greedy run backtracks to the last two characters that fall
                        // in the suffix set: "北京理工大学计算机" yields "北京理工大学".
                        if (loadNew.PF1.Trim() != "")
                        {
                            Regex card = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[大学中院校]{2}");
                            Match match = card.Match(loadNew.PF1);
                            GroupCollection cdpn = match.Groups;
                            if (cdpn[0].Value != "")
                            {
                                strMod = cdpn[0].Value.Trim();
                                // A match ending in "大" longer than two characters loses that
                                // character, which leaves the shorter school form as the term.
                                if (strMod.Trim().Length > 2 && strMod.Substring(strMod.Length - 1, 1) == "大")
                                {
                                    strMod = strMod.Substring(0, strMod.Length - 1);
                                }
                            }
                            else
                            {
                                // The second pattern widens the suffix set with "初", "高" and "职".
                                card = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[初高职大学中院校]{2}");
                                match = card.Match(loadNew.PF1);
                                cdpn = match.Groups;
                                if (cdpn[0].Value != "")
                                {
                                    strMod = cdpn[0].Value.Trim();
                                    if (strMod.Trim().Length > 2 && strMod.Substring(strMod.Length - 1, 1) == "大")
                                    {
                                        strMod = strMod.Substring(0, strMod.Length - 1);
                                    }
                                }
                            }
                            string strv1 = "";
                            // The major found by GetEducationalExperienceInfoMajorIndex is
                            // appended to the school, or used alone when no school was found.
                            loadNew.GetEducationalExperienceInfoMajorIndex(loadNew.PF1, ref strv1);
                            if (strMod.Trim() != "" && strv1.Trim() != "")
                            {
                                strMod = strMod + " and " + strv1;
                            }
                            else if (strv1.Trim() != "")
                            {
                                strMod = strv1;
                            }
                            if (GlobalView.GlobalSqlServerVer() == 2000)
                            {
                                strMod = ToLikeCondition(strMod);
                            }
                        }
                    }

                    // Final pairing. An empty strMod takes strMapFirst when strMap changed after
                    // it, so two different work entries form the two terms. Otherwise it takes
                    // WorkBegin1. When only strMod exists, strMap becomes the first four
                    // characters of the first education start.
                    if (strMod.Trim() == "" && strMap != strMapFirst)
                    {
                        strMod = strMapFirst;
                    }
                    else if (strMod.Trim() == "" && loadNew.WorkBegin1.Trim() != "")
                    {
                        strMod = loadNew.WorkBegin1.Trim();
                        if (GlobalView.GlobalSqlServerVer() == 2000)
                        {
                            strMod = ToLikeCondition(strMod);
                        }
                    }
                    else if (strMod.Trim() != "" && strMap.Trim() == "" && loadNew.alEducation.Count >= 1)
                    {
                        string strv = ((TWork)loadNew.alEducation[0]).strBegin;
                        if (strv.Length >= 4)
                        {
                            strv = strv.Substring(0, 4);
                        }
                        strMap = strv;
                        if (GlobalView.GlobalSqlServerVer() == 2000)
                        {
                            strMap = ToLikeCondition(strMap);
                        }
                    }

                    #endregion

                    // A full-text search runs only when both terms exist. Otherwise control skips
                    // to the code-11 lookup and the tag answers further down.
                    if (strMap.Trim() != "" && strMod.Trim() != "")
                    {
                        // CONTAINS gets "work term and education term" with CRLF removed and
                        // quotes doubled. Example: "某某科技 and 软件工程师 and 某某大学 and 计算机". At most 5
                        // hits are taken, and only ResumeID values below 10000000. On SQL Server
                        // 2000 both terms are LIKE conditions and are joined without CONTAINS.
                        sqlString = "select top 5 ResumeID from ZPResumeInfo_3 where contains (content,'" + EscapeSqlLiteral(strMap.Replace("\r\n", "") + " and " + strMod.Replace("\r\n", "")) + "') and resumeid<10000000 ";
                        if (GlobalView.GlobalSqlServerVer() == 2000)
                        {
                            sqlString = "select top 5 ResumeID from ZPResumeInfo_3 where " + strMap.Replace("\r\n", "") + " and " + strMod.Replace("\r\n", "") + " and resumeid<10000000 ";
                        }
                        // The first table of the result is read as a DataView, and the count check
                        // below decides between returning hits and the fallback searches.
                        DataView dvr = DA.ExecuteWithQuery(sqlString).Tables[0].DefaultView;
                        if (dvr.Count > 0)
                        {
                            try
                            {
                                string strReturnResumeIDStr = "";
                                // With the auto-name flag on and analyzer code 4 or 20200112, a
                                // hit is dropped when its stored GetResumeA0101 value and the
                                // parsed name both have two or more characters, neither starts
                                // with "*", both first characters pass IsV, and those first
                                // characters differ.
                                foreach (DataRowView dr2 in dvr)
                                {
                                    if (GlobalView.GetFileAutoNameFlagParam() == "1")
                                    {
                                        if (judgeName == 4 || judgeName == 20200112)
                                        {
                                            string strHKScore = GlobalView.GetResumeA0101(int.Parse(dr2["ResumeID"].ToString()));
                                            if (
                                                strHKScore.Length > 1
                                                && loadNew.Pusernamejob.Length > 1
                                                && strHKScore.Substring(0, 1) != "*"
                                                && loadNew.Pusernamejob.Substring(0, 1) != "*"
                                                && TWebShareData.IsV(strHKScore.Substring(0, 1))
                                                && TWebShareData.IsV(loadNew.Pusernamejob.Substring(0, 1))
                                                && strHKScore.Substring(0, 1) != loadNew.Pusernamejob.Substring(0, 1)
                                                )
                                            {
                                                continue;
                                            }
                                        }
                                    }
                                    // The IDs are collected with a trailing comma, which is cut
                                    // before returning. For example, "12,34," becomes "12,34".
                                    strReturnResumeIDStr = strReturnResumeIDStr + dr2["ResumeID"].ToString() + ",";
                                }
                                if (strReturnResumeIDStr.Trim() != "")
                                {
                                    string strCVBaoMiStr = "";
                                    // A candidate record is added only when the judge code is not
                                    // 20180119, the analyzer code is not 1111 and the Auto2 flag
                                    // is "0". Its text comes back by ref as type.
                                    if (judge != 20180119 && judgeName != 1111 && GlobalView.GetAuto2FlagParam() == "0")
                                    {
                                        AddCandidate(data, ref strCVBaoMiStr, judge);
                                    }
                                    strReturnResumeIDStr = strReturnResumeIDStr.Substring(0, strReturnResumeIDStr.Length - 1);
                                    return new
                                    {
                                        Success = true,
                                        ResumeID = (strReturnResumeIDStr),
                                        type = (strCVBaoMiStr)
                                    };
                                }
                                // When the name filter removed every hit, the answer is still
                                // Success with ResumeID "0".
                                return new
                                {
                                    Success = true,
                                    ResumeID = "0",
                                    open = ""
                                };

                            }
                            catch (Exception)
                            {
                            }
                            // Only reached after an exception inside the try, since every normal
                            // path there returns.
                            return new
                            {
                                Success = false,
                                flag = 4,
                                message = ""
                            };
                        }

                        // With the Auto2One flag set, a miss on the first query ends the search as
                        // not found.
                        if (GlobalView.GetAuto2OneFlagParam() == "1")
                        {
                            return new
                            {
                                Success = true,
                                ResumeID = "0",
                                open = ""
                            };
                        }

                        // Wider fallbacks run only with the exists flag at "1" or "2" and both
                        // msNew and strMod present. The query actually built depends on the counts
                        // of the parsed work and education lists.
                        if (GlobalView.GetCVIsExistsFlagParam() == "2" || GlobalView.GetCVIsExistsFlagParam() == "1")
                        {
                            if (msNew.Trim() != "" && strMod.Trim() != "")
                            {
                                // This first case needs two or more work entries, and a work term
                                // that differs from the first one captured.
                                if (loadNew.alWork.Count > 1 && strMapNot.Trim() != "" && strMap.Trim() != "" && strMap != strMapNot)
                                {
                                    // With at least four work and two education entries, the last
                                    // work entry's company and title and the last education
                                    // entry's school and department are each cut at "(" and joined
                                    // into four terms. If any part is empty, sqlString still holds
                                    // the first query, which then runs again.
                                    if (dvr.Count == 0 && loadNew.alWork.Count >= 4 && loadNew.alEducation.Count >= 2)
                                    {
                                        int intWorkCount = loadNew.alWork.Count;
                                        int intEduCount = loadNew.alEducation.Count;
                                        string strCVCompanyStr = ((TWork)loadNew.alWork[intWorkCount - 1]).strCompany.Trim();
                                        if (strCVCompanyStr.IndexOf("(") > 0)
                                        {
                                            strCVCompanyStr = strCVCompanyStr.Substring(0, strCVCompanyStr.IndexOf("("));
                                        }
                                        string strCVGongZuoStr = ((TWork)loadNew.alWork[intWorkCount - 1]).strTitle.Trim();
                                        if (strCVGongZuoStr.IndexOf("(") > 0)
                                        {
                                            strCVGongZuoStr = strCVGongZuoStr.Substring(0, strCVGongZuoStr.IndexOf("("));
                                        }
                                        string strCVCompanyEduStr = ((TWork)loadNew.alEducation[intEduCount - 1]).strCompany.Trim();
                                        if (strCVCompanyEduStr.IndexOf("(") > 0)
                                        {
                                            strCVCompanyEduStr = strCVCompanyEduStr.Substring(0, strCVCompanyEduStr.IndexOf("("));
                                        }
                                        string strCVGongZuoEduStr = ((TWork)loadNew.alEducation[intEduCount - 1]).strDept.Trim();
                                        if (strCVGongZuoEduStr.IndexOf("(") > 0)
                                        {
                                            strCVGongZuoEduStr = strCVGongZuoEduStr.Substring(0, strCVGongZuoEduStr.IndexOf("("));
                                        }
                                        if (strCVCompanyStr != "" && strCVGongZuoStr != "" && strCVCompanyEduStr != "" && strCVGongZuoEduStr != "")
                                        {
                                            sqlString = "select top 5 ResumeID from ZPResumeInfo_3 where contains (content,'" + EscapeSqlLiteral(strCVCompanyStr.Replace("\r\n", "") + " and " + strCVGongZuoStr.Replace("\r\n", "") + " and " + strCVCompanyEduStr.Replace("\r\n", "") + " and " + strCVGongZuoEduStr.Replace("\r\n", "")) + "') and resumeid<10000000 ";
                                        }
                                    }
                                    else if (loadNew.alWork.Count >= 3)
                                    {
                                        // With three or more work entries, the last entry's
                                        // company and title are cut at "(" and at the first space.
                                        // They are combined with strMapNot, or strMapNot is paired
                                        // with strMap when either part is empty.
                                        int intWorkCount = loadNew.alWork.Count;
                                        string strCVCompanyStr = ((TWork)loadNew.alWork[intWorkCount - 1]).strCompany.Trim();
                                        if (strCVCompanyStr.IndexOf("(") > 0)
                                        {
                                            strCVCompanyStr = strCVCompanyStr.Substring(0, strCVCompanyStr.IndexOf("("));
                                        }
                                        if (strCVCompanyStr.IndexOf(" ") > 0)
                                        {
                                            strCVCompanyStr = strCVCompanyStr.Substring(0, strCVCompanyStr.IndexOf(" ")).Trim();
                                        }
                                        string strCVGongZuoStr = ((TWork)loadNew.alWork[intWorkCount - 1]).strTitle.Trim();
                                        if (strCVGongZuoStr.IndexOf("(") > 0)
                                        {
                                            strCVGongZuoStr = strCVGongZuoStr.Substring(0, strCVGongZuoStr.IndexOf("("));
                                        }
                                        if (strCVGongZuoStr.IndexOf(" ") > 0)
                                        {
                                            strCVGongZuoStr = strCVGongZuoStr.Substring(0, strCVGongZuoStr.IndexOf(" ")).Trim();
                                        }

                                        if (strCVCompanyStr.Trim() != "" && strCVGongZuoStr.Trim() != "")
                                        {
                                            sqlString = "select top 5 ResumeID from ZPResumeInfo_3 where contains (content,'" + EscapeSqlLiteral(strMapNot.Replace("\r\n", "") + " and " + strCVCompanyStr.Replace("\r\n", "") + " and " + strCVGongZuoStr) + "') and resumeid<10000000 ";
                                            if (GlobalView.GlobalSqlServerVer() == 2000)
                                            {
                                                sqlString = "select top 5 ResumeID from ZPResumeInfo_3 where " + strMapNot.Replace("\r\n", "") + " and " + ToLikeCondition(strCVCompanyStr.Replace("\r\n", "") + " and " + strCVGongZuoStr) + " and resumeid<10000000 ";
                                            }
                                        }
                                        else
                                        {
                                            sqlString = "select top 5 ResumeID from ZPResumeInfo_3 where contains (content,'" + EscapeSqlLiteral(strMapNot.Replace("\r\n", "") + " and " + strMap.Replace("\r\n", "")) + "') and resumeid<10000000 ";
                                            if (GlobalView.GlobalSqlServerVer() == 2000)
                                            {
                                                sqlString = "select top 5 ResumeID from ZPResumeInfo_3 where " + strMapNot.Replace("\r\n", "") + " and " + strMap.Replace("\r\n", "") + " and resumeid<10000000 ";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Fewer than three work entries pair the first work term
                                        // with the current one.
                                        sqlString = "select top 5 ResumeID from ZPResumeInfo_3 where contains (content,'" + EscapeSqlLiteral(strMapNot.Replace("\r\n", "") + " and " + strMap.Replace("\r\n", "")) + "') and resumeid<10000000 ";
                                        if (GlobalView.GlobalSqlServerVer() == 2000)
                                        {
                                            sqlString = "select top 5 ResumeID from ZPResumeInfo_3 where " + strMapNot.Replace("\r\n", "") + " and " + strMap.Replace("\r\n", "") + " and resumeid<10000000 ";
                                        }
                                    }

                                }
                                else if (dvr.Count == 0 && loadNew.alWork.Count == 1 && loadNew.alEducation.Count == 1)
                                {
                                    // Exactly one work and one education entry: each name is cut
                                    // at its first space unless that space is among its last two
                                    // characters, and then at "(". Each start value is cut to four
                                    // characters.
                                    string strCVCompanyStr = ((TWork)loadNew.alWork[0]).strCompany.Trim();
                                    if (strCVCompanyStr.Trim().IndexOf(" ") > 0)
                                    {
                                        int intSpaceIndex = strCVCompanyStr.IndexOf(" ");
                                        if (intSpaceIndex < strCVCompanyStr.Length - 2)
                                        {
                                            strCVCompanyStr = strCVCompanyStr.Substring(0, intSpaceIndex);
                                        }
                                    }
                                    if (strCVCompanyStr.IndexOf("(") > 0)
                                    {
                                        strCVCompanyStr = strCVCompanyStr.Substring(0, strCVCompanyStr.IndexOf("("));
                                    }
                                    string strCVGongZuoStr = ((TWork)loadNew.alWork[0]).strBegin.Trim();
                                    if (strCVGongZuoStr.Length > 4)
                                    {
                                        strCVGongZuoStr = strCVGongZuoStr.Substring(0, 4);
                                    }
                                    string strCVCompanyEduStr = ((TWork)loadNew.alEducation[0]).strCompany.Trim();
                                    if (strCVCompanyEduStr.IndexOf(" ") > 0)
                                    {
                                        int intEduSpaceIndex = strCVCompanyEduStr.IndexOf(" ");
                                        if (intEduSpaceIndex < strCVCompanyEduStr.Length - 2)
                                        {
                                            strCVCompanyEduStr = strCVCompanyEduStr.Substring(0, intEduSpaceIndex);
                                        }
                                    }
                                    if (strCVCompanyEduStr.IndexOf("(") > 0)
                                    {
                                        strCVCompanyEduStr = strCVCompanyEduStr.Substring(0, strCVCompanyEduStr.IndexOf("("));
                                    }
                                    string strCVGongZuoEduStr = ((TWork)loadNew.alEducation[0]).strBegin.Trim();
                                    if (strCVGongZuoEduStr.Length > 4)
                                    {
                                        strCVGongZuoEduStr = strCVGongZuoEduStr.Substring(0, 4);
                                    }
                                    if (strCVCompanyStr != "" && strCVGongZuoStr != "" && strCVCompanyEduStr != "" && strCVGongZuoEduStr != "")
                                    {
                                        // Terms are ordered as work year, company, school year,
                                        // school. The statement is only replaced when all four
                                        // parts are non-empty.
                                        sqlString = "select top 5 ResumeID from ZPResumeInfo_3 where contains (content,'" + EscapeSqlLiteral(strCVGongZuoStr.Replace("\r\n", "") + " and " + strCVCompanyStr.Replace("\r\n", "") + " and " + strCVGongZuoEduStr.Replace("\r\n", "") + " and " + strCVCompanyEduStr.Replace("\r\n", "")) + "') and resumeid<10000000 ";
                                    }
                                }
                                else if (loadNew.alWork.Count >= 3)
                                {
                                    // Three or more work entries: the query joins the last work
                                    // company, the first work start year, the second-to-last work
                                    // company and the first education start year.
                                    string strCVCompanyStr = ((TWork)loadNew.alWork[loadNew.alWork.Count - 1]).strCompany.Trim();
                                    if (strCVCompanyStr.Trim().IndexOf(" ") > 0)
                                    {
                                        int intSpaceIndex = strCVCompanyStr.IndexOf(" ");
                                        if (intSpaceIndex < strCVCompanyStr.Length - 2)
                                        {
                                            strCVCompanyStr = strCVCompanyStr.Substring(0, intSpaceIndex);
                                        }
                                    }
                                    if (strCVCompanyStr.IndexOf("(") > 0)
                                    {
                                        strCVCompanyStr = strCVCompanyStr.Substring(0, strCVCompanyStr.IndexOf("("));
                                    }
                                    string strCVGongZuoStr = ((TWork)loadNew.alWork[0]).strBegin.Trim();
                                    if (strCVGongZuoStr.Length > 4)
                                    {
                                        strCVGongZuoStr = strCVGongZuoStr.Substring(0, 4);
                                    }
                                    string strCVCompanyEduStr = ((TWork)loadNew.alWork[loadNew.alWork.Count - 2]).strCompany.Trim();
                                    if (strCVCompanyEduStr.IndexOf(" ") > 0)
                                    {
                                        int intEduSpaceIndex = strCVCompanyEduStr.IndexOf(" ");
                                        if (intEduSpaceIndex < strCVCompanyEduStr.Length - 2)
                                        {
                                            strCVCompanyEduStr = strCVCompanyEduStr.Substring(0, intEduSpaceIndex);
                                        }
                                    }
                                    if (strCVCompanyEduStr.IndexOf("(") > 0)
                                    {
                                        strCVCompanyEduStr = strCVCompanyEduStr.Substring(0, strCVCompanyEduStr.IndexOf("("));
                                    }
                                    string strCVGongZuoEduStr = ((TWork)loadNew.alEducation[0]).strBegin.Trim();
                                    if (strCVGongZuoEduStr.Length > 4)
                                    {
                                        strCVGongZuoEduStr = strCVGongZuoEduStr.Substring(0, 4);
                                    }
                                    if (strCVCompanyStr != "" && strCVGongZuoStr != "" && strCVCompanyEduStr != "" && strCVGongZuoEduStr != "")
                                    {
                                        sqlString = "select top 5 ResumeID from ZPResumeInfo_3 where contains (content,'" + EscapeSqlLiteral(strCVGongZuoStr.Replace("\r\n", "") + " and " + strCVCompanyStr.Replace("\r\n", "") + " and " + strCVGongZuoEduStr.Replace("\r\n", "") + " and " + strCVCompanyEduStr.Replace("\r\n", "")) + "') and resumeid<10000000 ";
                                    }
                                }
                                else if (msNew.Trim() != "")
                                {
                                    // This remaining case joins msNew with the education term.
                                    sqlString = "select top 5 ResumeID from ZPResumeInfo_3 where contains (content,'" + EscapeSqlLiteral(msNew.Replace("\r\n", "") + " and " + strMod.Replace("\r\n", "")) + "')  and resumeid<10000000 ";
                                    if (GlobalView.GlobalSqlServerVer() == 2000)
                                    {
                                        sqlString = "select top 5 ResumeID from ZPResumeInfo_3 where " + ToLikeCondition(msNew.Replace("\r\n", "")) + " and " + strMod.Replace("\r\n", "") + " and resumeid<10000000 ";
                                    }
                                }
                                // Runs whichever statement was last assigned. When no branch above
                                // set a new one, this repeats the first query.
                                dvr = DA.ExecuteWithQuery(sqlString).Tables[0].DefaultView;
                                if (dvr.Count > 0)
                                {
                                    try
                                    {
                                        string strReturnResumeIDStr = "";
                                        foreach (DataRowView dr2 in dvr)
                                        {
                                            // Hits pass through the same name filter and candidate
                                            // step as the first query. An exception here gives
                                            // flag 5.
                                            if (GlobalView.GetFileAutoNameFlagParam() == "1")
                                            {
                                                if (judgeName == 4 || judgeName == 20200112)
                                                {
                                                    string strHKScore = GlobalView.GetResumeA0101(int.Parse(dr2["ResumeID"].ToString()));
                                                    if (
                                                        strHKScore.Length > 1
                                                        && loadNew.Pusernamejob.Length > 1
                                                        && strHKScore.Substring(0, 1) != "*"
                                                        && loadNew.Pusernamejob.Substring(0, 1) != "*"
                                                        && TWebShareData.IsV(strHKScore.Substring(0, 1))
                                                        && TWebShareData.IsV(loadNew.Pusernamejob.Substring(0, 1))
                                                        && strHKScore.Substring(0, 1) != loadNew.Pusernamejob.Substring(0, 1)
                                                        )
                                                    {
                                                        continue;
                                                    }
                                                }
                                            }
                                            strReturnResumeIDStr = strReturnResumeIDStr + dr2["ResumeID"].ToString() + ",";
                                        }
                                        if (strReturnResumeIDStr.Trim() != "")
                                        {
                                            string strReturnCVBaoMiStr = "";
                                            if (judge != 20180119 && judgeName != 1111 && GlobalView.GetAuto2FlagParam() == "0")
                                            {
                                                AddCandidate(data, ref strReturnCVBaoMiStr, judge);
                                            }
                                            strReturnResumeIDStr = strReturnResumeIDStr.Substring(0, strReturnResumeIDStr.Length - 1);
                                            return new
                                            {
                                                Success = true,
                                                ResumeID = (strReturnResumeIDStr),
                                                type = (strReturnCVBaoMiStr)
                                            };
                                        }

                                        return new
                                        {
                                            Success = true,
                                            ResumeID = ("0"),
                                            open = ("")
                                        };

                                    }
                                    catch (Exception)
                                    {
                                    }

                                    return new
                                    {
                                        Success = false,
                                        flag = 5,
                                        message = ""
                                    };
                                }
                                // Demo or exists-1 mode adds further fallbacks when there are two
                                // or more work entries and at least one education entry.
                                if (GlobalView.GetDemoSystemFlagParam() == "1" || GlobalView.GetCVIsExistsFlag1Param() == "1")
                                {
                                    if (loadNew.alWork.Count > 1 && loadNew.alEducation.Count > 0)
                                    {
                                        if (dvr.Count == 0)
                                        {
                                            // numFirst, when present, is used alone; otherwise
                                            // strMapNot and strMod are joined with a limit of
                                            // three hits.
                                            if (numFirst.Trim() != "")
                                            {
                                                sqlString = "select top 5 ResumeID from ZPResumeInfo_3 where contains (content,'" + EscapeSqlLiteral(numFirst.Trim().Replace("\r\n", "")) + "') and resumeid<10000000 ";
                                            }
                                            else
                                            {
                                                sqlString = "select top 3 ResumeID from ZPResumeInfo_3 where contains (content,'" + EscapeSqlLiteral(strMapNot.Replace("\r\n", "") + " and " + strMod.Replace("\r\n", "")) + "') and resumeid<10000000 ";
                                                if (GlobalView.GlobalSqlServerVer() == 2000)
                                                {
                                                    sqlString = "select top 3 ResumeID from ZPResumeInfo_3 where " + strMapNot.Replace("\r\n", "") + " and " + strMod.Replace("\r\n", "") + " and resumeid<10000000 ";
                                                }
                                            }
                                            dvr = DA.ExecuteWithQuery(sqlString).Tables[0].DefaultView;
                                        }
                                        // When still nothing is found, the auto-show flag allows
                                        // one more query, but only with three or more work entries
                                        // and at least one education entry.
                                        if (dvr.Count == 0 && GlobalView.GetFileAutoShowMFlagParam() == "1" && loadNew.alWork.Count >= 3 && loadNew.alEducation.Count >= 1)
                                        {
                                            // For analyzer codes 4 and 20200112 on a server
                                            // reported as version "2016", up to three different
                                            // company names are searched together.
                                            if ((judgeName == 4 || judgeName == 20200112) && GlobalView.GetSqlServerVerFlagParam() == "1" && GlobalView.SqlServerVersion == "2016")
                                            {
                                                string strCVCompanyStr = "";
                                                int intCompanyCount = 0;

                                                foreach (TWork work in loadNew.alWork)
                                                {
                                                    string strCompany = work.strCompany.Trim();
                                                    // Names with "(" or a space are skipped, and so is a
                                                    // name already contained in the collected string. An
                                                    // empty name is never added, because IndexOf("")
                                                    // returns 0. For example, companies A, B, A, C give
                                                    // "A and B and C".
                                                    if (strCompany.IndexOf("(") < 0 && strCompany.IndexOf(" ") < 0 && strCVCompanyStr.IndexOf(strCompany) < 0)
                                                    {
                                                        intCompanyCount++;
                                                        strCVCompanyStr = strCVCompanyStr + strCompany + " and ";
                                                        if (intCompanyCount >= 3)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }
                                                if (intCompanyCount >= 2)
                                                {
                                                    // Cutting four characters removes the final "and ",
                                                    // and Trim removes the space left before it. At
                                                    // least two names are required.
                                                    strCVCompanyStr = strCVCompanyStr.Substring(0, strCVCompanyStr.Length - 4).Trim();
                                                    sqlString = "select top 5 ResumeID from ZPResumeInfo_3 where contains (content,'" + EscapeSqlLiteral(strCVCompanyStr) + "') and resumeid<10000000 ";
                                                    dvr = DA.ExecuteWithQuery(sqlString).Tables[0].DefaultView;
                                                }
                                            }
                                            else
                                            {
                                                // Otherwise the last work company and start year are
                                                // joined with the last education school and start
                                                // year. Names are cut at "(" and years at four
                                                // characters.
                                                int intWorkCount = loadNew.alWork.Count;
                                                int intEduCount = loadNew.alEducation.Count;
                                                string strCVCompanyStr = ((TWork)loadNew.alWork[intWorkCount - 1]).strCompany.Trim();
                                                if (strCVCompanyStr.IndexOf("(") > 0)
                                                {
                                                    strCVCompanyStr = strCVCompanyStr.Substring(0, strCVCompanyStr.IndexOf("("));
                                                }
                                                string strCVGongZuoStr = ((TWork)loadNew.alWork[intWorkCount - 1]).strBegin.Trim();
                                                if (strCVGongZuoStr.Length > 4)
                                                {
                                                    strCVGongZuoStr = strCVGongZuoStr.Substring(0, 4);
                                                }
                                                string strCVCompanyEduStr = ((TWork)loadNew.alEducation[intEduCount - 1]).strCompany.Trim();
                                                if (strCVCompanyEduStr.IndexOf("(") > 0)
                                                {
                                                    strCVCompanyEduStr = strCVCompanyEduStr.Substring(0, strCVCompanyEduStr.IndexOf("("));
                                                }
                                                string strCVGongZuoEduStr = ((TWork)loadNew.alEducation[intEduCount - 1]).strBegin.Trim();
                                                if (strCVGongZuoEduStr.Length > 4)
                                                {
                                                    strCVGongZuoEduStr = strCVGongZuoEduStr.Substring(0, 4);
                                                }
                                                if (strCVCompanyStr != "" && strCVGongZuoStr != "" && strCVCompanyEduStr != "" && strCVGongZuoEduStr != "")
                                                {
                                                    sqlString = "select top 5 ResumeID from ZPResumeInfo_3 where contains (content,'" + EscapeSqlLiteral(strCVGongZuoStr.Replace("\r\n", "") + " and " + strCVCompanyStr.Replace("\r\n", "") + " and " + strCVGongZuoEduStr.Replace("\r\n", "") + " and " + strCVCompanyEduStr.Replace("\r\n", "")) + "') and resumeid<10000000 ";
                                                    dvr = DA.ExecuteWithQuery(sqlString).Tables[0].DefaultView;
                                                }
                                            }
                                        }

                                        // Hits are filtered and returned as above; an exception
                                        // gives flag 5.
                                        if (dvr.Count > 0)
                                        {
                                            try
                                            {
                                                string strReturnResumeIDStr = "";
                                                foreach (DataRowView dr2 in dvr)
                                                {
                                                    if (GlobalView.GetFileAutoNameFlagParam() == "1")
                                                    {
                                                        if (judgeName == 4 || judgeName == 20200112)
                                                        {
                                                            string strHKScore = GlobalView.GetResumeA0101(int.Parse(dr2["ResumeID"].ToString()));
                                                            if (
                                                                strHKScore.Length > 1
                                                                && loadNew.Pusernamejob.Length > 1
                                                                && strHKScore.Substring(0, 1) != "*"
                                                                && loadNew.Pusernamejob.Substring(0, 1) != "*"
                                                                && TWebShareData.IsV(strHKScore.Substring(0, 1))
                                                                && TWebShareData.IsV(loadNew.Pusernamejob.Substring(0, 1))
                                                                && strHKScore.Substring(0, 1) != loadNew.Pusernamejob.Substring(0, 1)
                                                                )
                                                            {
                                                                continue;
                                                            }
                                                        }
                                                    }
                                                    strReturnResumeIDStr = strReturnResumeIDStr + dr2["ResumeID"].ToString() + ",";
                                                }
                                                if (strReturnResumeIDStr.Trim() != "")
                                                {
                                                    string strReturnCVBaoMiStr = "";
                                                    if (judge != 20180119 && judgeName != 1111 && GlobalView.GetAuto2FlagParam() == "0")
                                                    {
                                                        AddCandidate(data, ref strReturnCVBaoMiStr, judge);
                                                    }
                                                    strReturnResumeIDStr = strReturnResumeIDStr.Substring(0, strReturnResumeIDStr.Length - 1);
                                                    return new
                                                    {
                                                        Success = true,
                                                        ResumeID = (strReturnResumeIDStr),
                                                        type = (strReturnCVBaoMiStr)
                                                    };

                                                }
                                                return new
                                                {
                                                    Success = true,
                                                    ResumeID = ("0"),
                                                    open = ("")
                                                };
                                            }
                                            catch (Exception)
                                            {
                                            }
                                            return new
                                            {
                                                Success = false,
                                                flag = 5,
                                                message = ""
                                            };
                                        }
                                    }
                                    // With the one-work-one-education flag and analyzer code 4 or
                                    // 20200112, the single company and school, each cut at "(" and
                                    // the first space, are searched as a pair.
                                    if (GlobalView.GetOneWKOneEduFlagParam() == "1" && loadNew.alWork.Count == 1 && loadNew.alEducation.Count == 1)
                                    {
                                        if (judgeName == 4 || judgeName == 20200112)
                                        {
                                            string strCVCompanyStr = ((TWork)loadNew.alWork[0]).strCompany.Trim();
                                            if (strCVCompanyStr.IndexOf("(") > 0)
                                            {
                                                strCVCompanyStr = strCVCompanyStr.Substring(0, strCVCompanyStr.IndexOf("("));
                                            }
                                            if (strCVCompanyStr.IndexOf(" ") > 0)
                                            {
                                                strCVCompanyStr = strCVCompanyStr.Substring(0, strCVCompanyStr.IndexOf(" ")).Trim();
                                            }
                                            string strCVCompanyEduStr = ((TWork)loadNew.alEducation[0]).strCompany.Trim();
                                            if (strCVCompanyEduStr.IndexOf("(") > 0)
                                            {
                                                strCVCompanyEduStr = strCVCompanyEduStr.Substring(0, strCVCompanyEduStr.IndexOf("("));
                                            }
                                            if (strCVCompanyEduStr.IndexOf(" ") > 0)
                                            {
                                                strCVCompanyEduStr = strCVCompanyEduStr.Substring(0, strCVCompanyEduStr.IndexOf(" ")).Trim();
                                            }

                                            if (strCVCompanyStr != "" && strCVCompanyEduStr != "")
                                            {
                                                sqlString = "select top 5 ResumeID from ZPResumeInfo_3 where contains (content,'" + EscapeSqlLiteral(strCVCompanyStr.Replace("\r\n", "") + " and " + strCVCompanyEduStr.Replace("\r\n", "")) + "') and resumeid<10000000 ";
                                                dvr = DA.ExecuteWithQuery(sqlString).Tables[0].DefaultView;
                                                if (dvr.Count > 0)
                                                {
                                                    try
                                                    {
                                                        string strReturnResumeIDStr = "";
                                                        foreach (DataRowView dr2 in dvr)
                                                        {
                                                            if (GlobalView.GetFileAutoNameFlagParam() == "1")
                                                            {
                                                                if (judgeName == 4 || judgeName == 20200112)
                                                                {
                                                                    string strHKScore = GlobalView.GetResumeA0101(int.Parse(dr2["ResumeID"].ToString()));
                                                                    if (
                                                                        strHKScore.Length > 1
                                                                        && loadNew.Pusernamejob.Length > 1
                                                                        && strHKScore.Substring(0, 1) != "*"
                                                                        && loadNew.Pusernamejob.Substring(0, 1) != "*"
                                                                        && TWebShareData.IsV(strHKScore.Substring(0, 1))
                                                                        && TWebShareData.IsV(loadNew.Pusernamejob.Substring(0, 1))
                                                                        && strHKScore.Substring(0, 1) != loadNew.Pusernamejob.Substring(0, 1)
                                                                        )
                                                                    {
                                                                        continue;
                                                                    }
                                                                }
                                                            }
                                                            strReturnResumeIDStr = strReturnResumeIDStr + dr2["ResumeID"].ToString() + ",";
                                                        }

                                                        // Unlike the other hit paths, this one returns the
                                                        // IDs without calling AddCandidate, so type is
                                                        // always empty.
                                                        if (strReturnResumeIDStr.Trim() != "")
                                                        {
                                                            string strReturnCVBaoMiStr = "";
                                                            strReturnResumeIDStr = strReturnResumeIDStr.Substring(0, strReturnResumeIDStr.Length - 1);
                                                            return new
                                                            {
                                                                Success = true,
                                                                ResumeID = (strReturnResumeIDStr),
                                                                type = (strReturnCVBaoMiStr)
                                                            };

                                                        }
                                                        return new { Success = true, ResumeID = ("0"), open = ("") };
                                                    }
                                                    catch (Exception)
                                                    {
                                                    }
                                                    return new
                                                    {
                                                        Success = false,
                                                        flag = 5,
                                                        message = ""
                                                    };
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        #region Parsing Resume

                        // Reached when both terms existed but no query matched. The parsing flag
                        // decides whether resume highlights are computed before the tag answers.
                        if (GlobalView.GetParsingResumeFlagParam() == "1")
                        {
                            try
                            {
                                // With the AI right, the parse is copied into a
                                // ParsingResume.ZPResumeInfo with ID 0 and passed to
                                // parsingResumeMain.
                                if (GlobalView.GetAIRightFlagParam() == "1")
                                {
                                    sqlConcateno sc = new sqlConcateno();

                                    SelsaRio.Logic.ParsingResume.ZPResumeInfo zPResumeInfo = new SelsaRio.Logic.ParsingResume.ZPResumeInfo();
                                    zPResumeInfo.ID = 0;
                                    zPResumeInfo.A0124 = loadNew.Pxueli;
                                    zPResumeInfo.A0103 = loadNew.PbirthDay;

                                    if (loadNew.alWork != null)
                                    {
                                        List<SelsaRio.Logic.ParsingResume.Work> work = new List<SelsaRio.Logic.ParsingResume.Work>();
                                        // Work entries are copied from last to first, so [W1, W2,
                                        // W3] becomes [W3, W2, W1]. Education entries are reversed
                                        // the same way.
                                        for (int i = loadNew.alWork.Count - 1; i >= 0; i--)
                                        {
                                            TWork tw = (TWork)loadNew.alWork[i];
                                            SelsaRio.Logic.ParsingResume.Work w = new SelsaRio.Logic.ParsingResume.Work();
                                            w.YearB = tw.strBegin;
                                            w.YearE = tw.strEnd;
                                            w.Company = tw.strCompany;
                                            w.F1 = tw.strTitle;
                                            w.F5 = tw.strDetail;
                                            work.Add(w);
                                        }

                                        zPResumeInfo.work = (work);
                                    }
                                    if (loadNew.alEducation != null)
                                    {
                                        List<Education> edu = new List<Education>();
                                        for (int i = loadNew.alEducation.Count - 1; i >= 0; i--)
                                        {
                                            TWork tw = (TWork)loadNew.alEducation[i];
                                            Education e = new Education();
                                            e.YearB = tw.strBegin;
                                            e.YearE = tw.strEnd;
                                            e.School = tw.strCompany;
                                            e.F1 = tw.strDept;
                                            e.F2 = tw.strTitle;
                                            edu.Add(e);
                                        }
                                        zPResumeInfo.edu = (edu);
                                    }

                                    if (zPResumeInfo != null)
                                    {
                                        ParsingResumeHighlights prp = new ParsingResumeHighlights();

                                        ParseResutle pr = prp.parsingResumeMain(zPResumeInfo);

                                        List<string> myList = new List<string>();

                                        // Tags are computed only with the tags flag set; otherwise
                                        // an empty list is sent.
                                        if (GlobalView.GetAutoTagsFlagParam() == "1")
                                        {
                                            myList = GetListTags(strHtml, strLastSearch);
                                        }

                                        if (pr != null)
                                        {
                                            // Non-empty good or bad lists are returned with the
                                            // tags. Otherwise the answer is ResumeID "0" with the
                                            // tags alone.
                                            if (pr.badInfo.Count > 0 || pr.goodInfo.Count > 0)
                                            {
                                                string strv1 = "";
                                                return new
                                                {
                                                    Success = true,
                                                    ResumeID = ("0"),
                                                    str = (strv1),
                                                    badInfo = pr.badInfo,
                                                    goodInfo = pr.goodInfo,
                                                    tags = myList,
                                                    tagsSwitch = GlobalView.GetTagHighlightFlagParam()
                                                };
                                            }
                                        }
                                        return new
                                        {
                                            Success = true,
                                            ResumeID = ("0"),
                                            open = (""),
                                            tags = (myList),
                                            tagsSwitch = GlobalView.GetTagHighlightFlagParam()
                                        };
                                    }
                                }
                                else if (GlobalView.GetAutoTagsFlagParam() == "1")
                                {
                                    // Without the AI right, only tags are returned when the tags
                                    // flag is on. An empty list gives ResumeID "0" with open "".
                                    List<string> myList = GetListTags(strHtml, strLastSearch);
                                    if (myList.Count > 0)
                                    {
                                        return new
                                        {
                                            Success = true,
                                            ResumeID = ("0"),
                                            open = (""),
                                            tags = (myList),
                                            tagsSwitch = GlobalView.GetTagHighlightFlagParam()
                                        };
                                    }
                                    return new
                                    {
                                        Success = true,
                                        ResumeID = ("0"),
                                        open = ("")
                                    };
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else if (GlobalView.GetAutoTagsFlagParam() == "1")
                        {
                            // With the parsing flag off, the tags flag alone decides this answer.
                            List<string> myList = GetListTags(strHtml, strLastSearch);
                            if (myList.Count > 0)
                            {
                                return new
                                {
                                    Success = true,
                                    ResumeID = ("0"),
                                    open = (""),
                                    tags = (myList),
                                    tagsSwitch = GlobalView.GetTagHighlightFlagParam()
                                };
                            }
                            return new
                            {
                                Success = true,
                                ResumeID = ("0"),
                                open = ("")
                            };
                        }

                        // Reached with the tags flag on only when an exception inside the parsing
                        // block was swallowed above.
                        if (GlobalView.GetAutoTagsFlagParam() == "1")
                        {
                            List<string> myList = GetListTags(strHtml, strLastSearch);
                            if (myList.Count > 0)
                            {
                                return new
                                {
                                    Success = true,
                                    ResumeID = ("0"),
                                    open = (""),
                                    tags = (myList),
                                    tagsSwitch = GlobalView.GetTagHighlightFlagParam()
                                };
                            }
                            return new
                            {
                                Success = true,
                                ResumeID = ("0"),
                                open = ("")
                            };
                        }

                        #endregion

                        // Flag 6 means the search terms existed, nothing matched, and no tags or
                        // highlight answer was produced.
                        return new
                        {
                            Success = false,
                            flag = 6,
                            message = ""
                        };
                    }

                    // Reached when a work or education term was missing. For code 11 pages, a
                    // single lookup is made with strMsg, which joins company, title and start
                    // date, among rows whose TempFlag is 0 or null.
                    if (judge == 11 && strMsg.Trim() != "")
                    {
                        sqlString = "select top 1 ResumeID from ZPResumeInfo_3 where isnull(TempFlag,0)=0 and  contains (content,'" + EscapeSqlLiteral(strMsg.Replace("\r\n", "")) + "')  ";
                        var objectReturn = DA.ExecuteScalar(sqlString);
                        if (!(Convert.IsDBNull(objectReturn) || objectReturn == null || objectReturn.ToString() == ""))
                        {
                            string strCVBaoMiStr = "";
                            if (judge != 20180119 && judgeName != 1111 && GlobalView.GetAuto2FlagParam() == "0")
                            {
                                AddCandidate(data, ref strCVBaoMiStr, judge);
                            }
                            return new { Success = true, ResumeID = (objectReturn.ToString()), type = (strCVBaoMiStr) };
                        }
                    }

                    // With tags on, a tag list is returned when it is non-empty. Otherwise a
                    // zhipin page whose parse gave no work and no education gets flag 7, and any
                    // other page gets ResumeID "0".
                    if (GlobalView.GetAutoTagsFlagParam() == "1")
                    {
                        List<string> myList = GetListTags(strHtml, strLastSearch);
                        if (myList.Count > 0)
                        {
                            return new
                            {
                                Success = true,
                                ResumeID = ("0"),
                                open = (""),
                                tags = (myList),
                                tagsSwitch = GlobalView.GetTagHighlightFlagParam()
                            };
                        }

                        if (judge == 20200112 && loadNew.alWork.Count == 0 && loadNew.alEducation.Count == 0)
                        {
                            return new
                            {
                                Success = false,
                                flag = 7,
                                message = new { }
                            };
                        }

                        return new
                        {
                            Success = true,
                            ResumeID = ("0"),
                            open = ("")
                        };
                    }
                    // With tags off, a page lacking search terms ends with flag 7.
                    return new
                    {
                        Success = false,
                        flag = 7,
                        message = new { }
                    };
                }

                // Only reached when data.html enumerated no entries.
                return new
                {
                    Success = false,
                    flag = 8,
                    message = new { }
                };
            }
            catch (Exception)
            {
                // An exception is reported like a not-found result, as Success with ResumeID "0".
                return new { Success = true, ResumeID = ("0"), open = ("") };
            }
        }

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal. Null becomes "", and each single quote
        /// is doubled: "it's" becomes "it''s". No other character is changed.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
