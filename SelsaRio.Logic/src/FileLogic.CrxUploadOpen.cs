/*
 * Takes a page URL and its captured HTML from the request object and decides whether the page is a
 * recognised resume view, and what to do with it. The lower-cased URL runs through a chain of host
 * checks. Each host needs certain path or query fragments; a miss returns a flag=false object and
 * a hit stores a source code in intWhereFrom. One branch may find an existing record by URL and
 * return its id early. Global flags then choose tag extraction only, parsing and saving the first
 * HTML string, or parsing and then looking up an existing record by phone or email.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using PribeTor;
using SelsaRio.Entity.Basic;
using LsDataAccess;
using System.Web;
using SelsaRio.UI.Model;

namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {
        /// <summary>
        /// data must expose url and html, an enumerable of strings, and some paths also read
        /// data.email. strLastSearch is used only by tag extraction. Callers get back several
        /// shapes: a bare int 0, anonymous objects with flag and info or id fields, or the
        /// FlagFoxmailResumeAnanly parser itself. Callers need to handle all of them.
        /// </summary>
        public object CrxUploadOpen(dynamic data, string strLastSearch)
        {
            try
            {
                // The two feature gates return the plain integer 0 rather than an anonymous
                // object. They are checked before the URL is read, so a disabled system never
                // touches data.
                if (GlobalView.GetAIRightFlagParam() == "0")
                {
                    return 0;
                }
                if (GlobalView.GetDemoSystemFlagParam() == "1")
                {
                    return 0;
                }
                string strUrl = data.url;
                // Every fragment checked below is written in lower case, so matching depends on
                // this single lower-casing. For example, "...ResumeView..." becomes
                // "...resumeview..." and then matches.
                strUrl = strUrl.ToLower();


                // Zero means no source has matched yet. Every accepted host branch overwrites it,
                // and an unknown host returns before it is used. Later code tests specific values:
                // 5 and 201605 turn on phone and email extraction from data.email, and 20200112
                // turns on the phone or email lookup. Two hosts share the value 20180119.
                int intWhereFrom = 0;
                string strID = "";
                // The first host that matches wins, because the tests form an else-if chain. Host
                // tests use >= 0, so the host may appear anywhere in the URL. Most fragment tests
                // use > 0, which still holds for any URL that starts with a scheme.
                if (strUrl.IndexOf("zhaopin.com") >= 0)
                {
                    if (strUrl.IndexOf("cv=yes") > 0 ||
                        strUrl.IndexOf("candidate?") > 0 ||
                        strUrl.IndexOf("detail") > 0 ||
                        strUrl.IndexOf("viewone") > 0 ||
                        strUrl.IndexOf("searchzhaopinresumeinfo") > 0 ||
                        strUrl.IndexOf("id=") > 0)
                    {
                        intWhereFrom = 1;
                    }
                    else
                    {
                        // A rejected page returns flag=false with an empty info object. The caller
                        // gets nothing from this method beyond that flag.
                        return new { flag = false, info = new { } };
                    }
                }
                else if (strUrl.IndexOf("fenjianli.com") >= 0)
                {
                    if (strUrl.IndexOf("detail") < 0)
                    {
                        return new { flag = false, info = new { } };
                    }
                    else
                    {
                        intWhereFrom = 2;
                    }
                }

                else if (strUrl.IndexOf("ehire.51job.com") >= 0 || strUrl.IndexOf("mall.51job.com") >= 0)
                {
                    // A page is rejected only when none of the three fragments is present. Any one
                    // of them accepts it.
                    if (strUrl.IndexOf("resumeview") < 0 && strUrl.IndexOf("resume/detail") < 0 && strUrl.IndexOf("cv=yes") < 0)
                    {
                        return new { flag = false, info = new { } };
                    }
                    else
                    {
                        intWhereFrom = 3;
                    }
                }
                else if (strUrl.IndexOf("highpin.cn") >= 0)
                {
                    // Besides the single-fragment tests, a URL holding both "detail" and "resume"
                    // anywhere after position 0 is also accepted.
                    if (strUrl.ToLower().IndexOf("recommendid") > 0 ||
                        strUrl.IndexOf("searchzhaopinresumeinfo") > 0 ||
                        strUrl.IndexOf("haverecommendjobresume") > 0 ||
                        strUrl.IndexOf("resume?") > 0 ||
                        strUrl.IndexOf("resumeid") > 0 ||
                        strUrl.IndexOf("selfacceptresume") > 0 ||
                        (strUrl.ToLower().IndexOf("detail") > 0 && strUrl.ToLower().IndexOf("resume") > 0))
                    {
                        intWhereFrom = 4;
                    }
                    else
                    {
                        return new { flag = false, info = new { } };
                    }
                }
                else if (strUrl.IndexOf("liepin.com") >= 0 || strUrl.IndexOf("liepin.cn") >= 0)
                {
                    if (strUrl.IndexOf("showresumedetail") < 0 && strUrl.IndexOf("batchshowresume") < 0 && strUrl.IndexOf("cv=yes") < 0 && strUrl.IndexOf("detail?") < 0)
                    {
                        // This rejection carries where=1, unlike the other host rejections, so the
                        // caller can tell it apart from the unknown-host case.
                        return new { flag = false, where = 1, info = new { } };
                    }
                    else
                    {
                        intWhereFrom = 5;
                    }
                }
                else if (strUrl.IndexOf("linkedin.com") >= 0 || strUrl.IndexOf("linkedin.cn") >= 0)
                {
                    // Only URLs with a profile path segment are accepted. Other pages on this host
                    // are rejected.
                    if (strUrl.IndexOf("/in/") < 0 && strUrl.IndexOf("/talent/profile/") < 0)
                    {
                        return new { flag = false, info = new { } };
                    }
                    else
                    {
                        intWhereFrom = 6;
                        // Auto-flag values "1" and "2" look the page up by the linkedinurl column,
                        // and any other value falls back to the url-column check. If nothing is
                        // found on either route, control continues to the general HTML processing
                        // below with code 6.
                        if (GlobalView.GetLinkedinAutoFlagParam() == "1" ||
                            GlobalView.GetLinkedinAutoFlagParam() == "2")
                        {
                            TDataAccess austin = new TDataAccess();
                            string sqlgethis = "";
                            if (GlobalView.GetLinkedinAutoFlagParam() == "2")
                            {
                                string cccn = HttpUtility.UrlDecode(strUrl);
                                sqlgethis = "select id from zpresumeinfo where (isnull(linkedinurl,'') like '%" + cccn.Replace("https://www.linkedin.com/", "").Replace("https://ir.linkedin.com/", "").Replace("https://cn.linkedin.com/", "").Replace("https://in.linkedin.com/", "").Replace("https://uk.linkedin.com/", "").Replace("https://kr.linkedin.com/", "").Replace("https://ae.linkedin.com/", "").Replace("https://de.linkedin.com/", "").Replace("https://se.linkedin.com/", "").Replace("'", "''") + "%') or isnull(linkedinurl,'')='" + strUrl.Replace("'", "''") + "'";
                            }
                            else
                            {
                                sqlgethis = "select id from zpresumeinfo where isnull(linkedinurl,'')='" + strUrl.Replace("'", "''") + "'";
                            }
                           // ExecuteScalar may return null when no row matches, or DBNull for a
                           // null column. Both cases, and an empty string, are screened out before
                           // the id is returned.
                           object hasgetobj= austin.ExecuteScalar(sqlgethis);
                            if (!Convert.IsDBNull(hasgetobj) && hasgetobj != null && hasgetobj.ToString() != "")
                            {
                              
                                string GoodBoy = "";
                                // A found record returns its id as info, with qq always set to an
                                // empty string.
                                return new { flag = true, info = hasgetobj.ToString(), qq = GoodBoy };
                            }
                        }
                        else
                        {
                            if (GlobalView.GetCRXSaveUrlFlagParam() == "1")
                            {
                                TDataAccess peek = new TDataAccess();
                                string FbyLF = "";


                                // A count query always returns one row, so its ToString result is
                                // safe to compare with "0". The id is fetched only when the count
                                // is non-zero, and it is returned only when it is not blank.
                                FbyLF = "select count(1) from zpresumeinfo where isnull(url,'')='" + strUrl.Replace("'", "''") + "'";
                                if (peek.ExecuteScalar(FbyLF).ToString() != "0")
                                {

                                    FbyLF = "select id from zpresumeinfo where isnull(url,'')='" + strUrl.Replace("'", "''") + "'";
                                    string lfid = peek.ExecuteScalar(FbyLF).ToString();
                                    if (lfid.Trim() != "")
                                    {

                                        string ZFunctions = "";
                                        return new { flag = true, info = lfid, qq = ZFunctions };

                                    }
                                }
                            }
                        }
                    }
                }
                else if (strUrl.IndexOf("jobcn.com") >= 0)
                {
                    // Only pages whose URL contains the view.xhtml fragment count as resume views
                    // on this host.
                    if (strUrl.IndexOf("view.xhtml") < 0)
                    {
                        return new { flag = false, info = new { } };
                    }
                    else
                    {
                        intWhereFrom = 7;
                    }
                }
                else if (strUrl.IndexOf("zhaopingou.com") >= 0)
                {
                    if (strUrl.IndexOf("detail") < 0)
                    {
                        return new { flag = false, info = new { } };
                    }
                    else
                    {
                        intWhereFrom = 8;
                    }
                }
                else if (strUrl.IndexOf("jianlika.com") >= 0)
                {
                    // Both "resume" and "view" must appear. Missing either one rejects the page.
                    if (strUrl.IndexOf("resume") < 0 || strUrl.IndexOf("view") < 0)
                    {
                        return new { flag = false, info = new { } };
                    }
                    else
                    {
                        intWhereFrom = 9;
                    }
                }
                else if (strUrl.IndexOf("101pin.com") >= 0)
                {
                    if (strUrl.IndexOf("showresume") < 0)
                    {
                        return new { flag = false, info = new { } };
                    }
                    else
                    {
                        intWhereFrom = 10;
                    }
                }
                else if (strUrl.IndexOf("job5156.com") >= 0)
                {
                    // This host and several after it use a positive test, accepting when the
                    // fragment is present and rejecting otherwise.
                    if (strUrl.IndexOf("cv=yes") > 0)
                    {
                        intWhereFrom = 11;
                    }
                    else
                    {
                        return new { flag = false, info = new { } };
                    }
                }
                else if (strUrl.IndexOf("chinahr.com") >= 0)
                {
                    if (strUrl.IndexOf("preview") > 0)
                    {
                        intWhereFrom = 12;
                    }
                    else
                    {
                        return new { flag = false, info = new { } };
                    }
                }
                else if (strUrl.IndexOf("51jingying.com") >= 0)
                {
                    if (strUrl.IndexOf("preview") > 0 || strUrl.IndexOf("cv.php?act=showcv") > 0 || strUrl.IndexOf("showcv.php") > 0)
                    {
                        intWhereFrom = 13;
                    }
                    else
                    {
                        return new { flag = false, info = new { } };
                    }
                }
                else if (strUrl.IndexOf("58.com") >= 0)
                {
                    if (strUrl.IndexOf("resumedetail") > 0)
                    {
                        intWhereFrom = 201605;
                    }
                    else
                    {
                        return new { flag = false, info = new { } };
                    }
                }
                else if (strUrl.IndexOf("maimai.cn") >= 0)
                {
                    // Besides "/detail" and "micro_resume", list-style paths count only when
                    // "cv=yes" is also present. For example, "resumes/..." needs "cv=yes" to pass.
                    if (strUrl.IndexOf("/detail") > 0||strUrl.IndexOf("micro_resume")>0||
                        (strUrl.IndexOf("resumes/")>0&&strUrl.IndexOf("cv=yes")>0)||
                        (strUrl.IndexOf("talents?")>0&&strUrl.IndexOf("cv=yes")>0)||
                        (strUrl.IndexOf("groups") > 0 && strUrl.IndexOf("cv=yes") > 0))
                    {
                        intWhereFrom = 20180119;
                    }
                    else
                    {
                        return new { flag = false, info = new { } };
                    }
                }
                else if (strUrl.IndexOf("ehr.goodjobs.cn") >= 0)
                {
                    if (strUrl.IndexOf("resume/") > 0)
                    {
                        intWhereFrom = 20180119;
                    }
                    else
                    {
                        return new { flag = false, info = new { } };
                    }
                }
                else if (strUrl.IndexOf("xmrc.com.cn") >= 0)
                {
                    // Either the preview query key or a talentid parameter is enough to accept the
                    // page.
                    if (strUrl.IndexOf("preview.aspx?id") > 0 || strUrl.IndexOf("talentid=")>0)
                    {
                        intWhereFrom = 201712;
                    }
                    else
                    {
                        return new { flag = false, info = new { } };
                    }
                }
                else if (strUrl.IndexOf("ent.buildhr.com") > 0)
                {
                    // Four different fragments each accept the page, one of which includes the
                    // host name itself.
                    if (strUrl.IndexOf("resume_enterprise_download_preview") > 0 || strUrl.IndexOf("ent.buildhr.com/journal") > 0 ||
                        strUrl.IndexOf("user_resume_preview") > 0 || strUrl.IndexOf("resume_searcher_preview") > 0)
                    {
                        intWhereFrom = 22222;
                    }
                    else
                    {
                        return new { flag = false, info = new { } };
                    }
                }
                else if (strUrl.IndexOf("www.zhipin.com") > 0)
                {
                    // This host is accepted only when the URL carries "cv=yes". The later lookup
                    // branch also requires "pdf=yes".
                    if (strUrl.IndexOf("cv=yes") > 0)
                    {
                        intWhereFrom = 20200112;
                    }
                    else
                    {
                        return new { flag = false, info = new { } };
                    }
                }
                else
                {
                    // An unrecognised host returns where=2, which sets it apart from the where=1
                    // rejection above.
                    return new { flag = false, where = 2, info = new { } };
                }
                // When this flag is "1", nothing is parsed or saved. The only possible work is tag
                // extraction, and without the tags flag the method returns flag=false.
                if (GlobalView.GetCloseAutoCheckFlagParam() == "1")
                {
                    if (GlobalView.GetAutoTagsFlagParam() == "1")
                    {
                        dynamic objHtml = data.html;
                        // Only the first HTML string matters. Non-empty tags are returned at once,
                        // and an empty result breaks out of the loop. An empty html collection
                        // also reaches the default return below.
                        foreach (string strHtml in objHtml)
                        {
                            ClearHtml cd = new ClearHtml();
                            string tempCleantHtml = cd.parsehtml1(strHtml);
                            // Tags come from the cleaned text together with the caller's last
                            // search string. highight carries the global highlight flag only when
                            // tags were found; otherwise it is "0".
                            List<string> liststrTags = GetListTags(tempCleantHtml, strLastSearch);
                            if (liststrTags.Count > 0)
                            {
                                return new
                                {
                                    flag = true,
                                    iscrx = "0",
                                    id = "",
                                    strtags = liststrTags,
                                    highight = GlobalView.GetTagHighlightFlagParam()
                                };
                            }
                            else
                            {
                                break;
                            }
                        }
                        return new { flag = true, iscrx = "0", id = "", highight = "0" };
                    }
                    else
                    {
                        return new { flag = false, info = new { } };
                    }
                }
                else
                {
                    // Every iteration ends in a return, either early or at the end of the loop
                    // body. So only the first HTML string is processed, and the where=8 result is
                    // reached only when html is empty.
                    foreach (string str in data.html)
                    {
                        TDataAccess TD_CRXUpload = new TDataAccess();
                        string strSql = "";
                        file_guess tempEntity = new file_guess();
                        ClearHtml cd = new ClearHtml();
                        // The raw HTML and its cleaned text are both handed to the parser below.
                        // The cleaned text comes from parsehtml1.
                        string tempCleantHtml = cd.parsehtml1(str);
                        FlagFoxmailResumeAnanly tempZP = new FlagFoxmailResumeAnanly();
                        int intResult = 0;
                        // Auto-save mode "1" writes parsed resumes to the auto-save store. It
                        // requires the TG right flag to be "1" as well.
                        if (GlobalView.GetAutoSaveCVFlagParam() == "1" && GlobalView.GetTGRightFlagParam() == "1")
                        {
                            string strWWW = "";
                            // For URLs under this enterprise path, a fixed label is passed as the
                            // parser's fourth argument. Other URLs pass an empty string.
                            if (strUrl.IndexOf("https://lpt.liepin.com/") >= 0)
                            {
                                strWWW = "猎聘企业版Hr.html";
                            }
                            intResult = tempZP.AnanlyResumeForNewWWW(str, tempCleantHtml, user.UserID.ToString(), strWWW);
                            // An email containing this domain at any position after the start is
                            // blanked before any save, so it is never stored as the candidate's
                            // address.
                            if (tempZP.Pemail != null && tempZP.Pemail.IndexOf("@liepin.com") > 0)
                            {
                                tempZP.Pemail = "";
                            }
                            // A save happens if any of three conditions holds: the work list is
                            // non-empty, the parse result is 1114 and a name is present, or both a
                            // phone number and a name are present.
                            if ((tempZP.alWork != null && tempZP.alWork.Count > 0) || ((intResult == 1114 && tempZP.Pusernamejob.Trim() != "") || (tempZP.Pphone51job.Trim() != "" && tempZP.Pusernamejob.Trim() != "")))
                            {
                                int tempID = 0;
                                // A positive return value leads to AddCandidateAutoSave for that
                                // id. Otherwise, a positive tempID set through the ref argument
                                // leads to the phone and email update below.
                                int tempIDAutoSave = AddByPlugCRXAutoSave(tempZP, intResult, ref tempID);
                                if (tempIDAutoSave > 0)
                                {
                                    string cpn = "";
                                    AddCandidateAutoSave(data, ref cpn, tempIDAutoSave, tempZP.Pusernamejob);
                                }
                                else if (tempID > 0)
                                {
                                    string sqlupdevt = "";
                                    string segg = "";
                                    // Only source codes 5 and 201605 pull phone and email from
                                    // data.email, and the call is skipped when data.email is null.
                                    // segg ends up holding the phone and sqlupdevt the email, as
                                    // the two assignments below show.
                                    if (intWhereFrom == 5 || intWhereFrom == 201605)
                                    {
                                        if (data.email != null)
                                        {
                                            GetOCRPhoneAndEMail(intWhereFrom, data.email, ref segg, ref sqlupdevt);
                                        }
                                        tempZP.Pphone51job = segg;
                                        tempZP.Pemail = sqlupdevt;
                                        strSql = "";
                                        if (segg.Trim() != "")
                                        {
                                            // Phone goes to column A0118 and email to A0122. Both
                                            // statements are joined into one batch, and that batch
                                            // runs only when at least one value is non-blank.
                                            strSql = strSql + " update zpresumeinfoAutoSave set A0118='" + segg.Replace("'", "''") + "' where id= " + tempID.ToString();
                                        }
                                        if (sqlupdevt.Trim() != "")
                                        {
                                            strSql = strSql + " update zpresumeinfoAutoSave set A0122='" + sqlupdevt.Replace("'", "''") + "' where id= " + tempID.ToString();
                                        }
                                        if (strSql.Trim() != "")
                                        {
                                            TD_CRXUpload.ExecuteNonQuery(strSql);
                                        }
                                    }

                                }
                            }
                        }
                        else if (GlobalView.GetAutoSaveCVFlagParam() == "2" && GlobalView.GetTGRightFlagParam() == "1")
                        {
                            // Mode "2" saves to the main resume table instead. Unlike mode "1", it
                            // has no phone-plus-name alternative, and its save needs a phone
                            // number.
                            string strWWW = "";
                            if (strUrl.IndexOf("https://lpt.liepin.com/") >= 0)
                            {
                                strWWW = "猎聘企业版Hr.html";
                            }
                            intResult = tempZP.AnanlyResumeForNewWWW(str, tempCleantHtml, user.UserID.ToString(), strWWW);
                            if (tempZP.Pemail != null && tempZP.Pemail.IndexOf("@liepin.com") > 0)
                            {
                                tempZP.Pemail = "";
                            }
                            if ((tempZP.alWork != null && tempZP.alWork.Count > 0) || (intResult == 1114 && tempZP.Pusernamejob.Trim() != ""))
                            {
                                string segg = "";
                                string sqlupdevt = "";
                                if (intWhereFrom == 5 || intWhereFrom == 201605)
                                {
                                    // In this mode data.email is passed without a null check.
                                    GetOCRPhoneAndEMail(intWhereFrom, data.email, ref segg, ref sqlupdevt);
                                    tempZP.Pphone51job = segg;
                                    tempZP.Pemail = sqlupdevt;
                                }

                                // A blank phone skips the save, and execution falls through to the
                                // return of the parser object at the end of the loop body.
                                if (tempZP.Pphone51job.Trim() != "")
                                {
                                    int tempID = AddByPlugCRXForZPResumeInfo(tempZP, intResult);
                                    if (tempID > 0)
                                    {
                                        string cpn = "";
                                        AddCandidateForZPResumeInfo(intWhereFrom, data, ref cpn, tempID, tempZP.Pphone51job, tempZP.Pemail);

                                        // A successful save returns the parsed name as info,
                                        // together with the new record id.
                                        return new { flag = true, info = tempZP.Pusernamejob, id = tempID };
                                    }
                                }
                            }
                        }
                        else
                        {
                            string segg = "";
                            if (strUrl.IndexOf("https://lpt.liepin.com/") >= 0)
                            {
                                segg = "猎聘企业版Hr.html";
                            }
                            // With no auto-save mode active, the page is parsed with a false fifth
                            // argument and nothing is saved.
                            intResult = tempZP.AnanlyResumeForNewWWW(str, tempCleantHtml, user.UserID.ToString(), segg, false);
                            if (intWhereFrom == 20200112 && tempZP.Pphone51job.Trim() != "")
                            {
                                //拿手机号查找是否存在 url.pdfyes 
                                if (GlobalView.GetBossCVAutoFlagParam() != "1" || strUrl.IndexOf("pdf=yes") <= 0)
                                {
                                    // Without the BossCV flag set to "1" and "pdf=yes" in the URL,
                                    // the parser object is returned as-is and no lookup takes
                                    // place.
                                    return tempZP;
                                }
                                // The phone lookup matches only active records, and it takes one
                                // id if several match.
                                strSql = "select top 1 ID from ZPResumeInfo where active =1 and A0118='" + tempZP.Pphone51job.Trim().Replace("'", "''") + "'";
                                object objTemp = TD_CRXUpload.ExecuteScalar(strSql);
                                if (!Convert.IsDBNull(objTemp) && objTemp != null && objTemp.ToString() != "")
                                {
                                    string mailSubject = "";
                                    return new { flag = true, info = objTemp.ToString(), qq = mailSubject };
                                }
                                else
                                {
                                    // where=15 marks a lookup on phone or email that found no
                                    // active record.
                                    return new { flag = false, where = 15, info = "" };
                                }

                            }
                            else if (intWhereFrom == 20200112 && tempZP.Pemail.Trim() != "" && GlobalView.GetBossCVAutoFlagParam() == "1" && strUrl.IndexOf("pdf=yes") > 0)
                            {
                                //拿邮件查找是否存在
                                strSql = "select top 1 ID from ZPResumeInfo where active =1 and A0122='" + tempZP.Pemail.Trim().Replace("'", "''") + "'";
                                // This email lookup runs only when the phone was blank. It uses
                                // the same flag and "pdf=yes" gating as the phone branch.
                                object objTemp = TD_CRXUpload.ExecuteScalar(strSql);
                                if (!Convert.IsDBNull(objTemp) && objTemp != null && objTemp.ToString() != "")
                                {
                                    string qazwsx = "";
                                    return new { flag = true, info = objTemp.ToString(), qq = qazwsx };
                                }
                                else
                                {
                                    return new { flag = false, where = 15, info = "" };
                                }
                            }
                        }
                        // When no earlier branch returned, the parser object itself goes back to
                        // the caller with its parsed fields.
                        return tempZP;

                    }
                    return new { flag = false, where = 8, info = new { } };
                }
            }
            catch (Exception err)
            {

                // Any exception returns flag=true, iscrx="0" and an empty id. That is the same
                // shape as the no-tag result but without highight, so a caller cannot tell a
                // failure from an empty outcome by the flag alone.
                return new { flag = true, iscrx = "0", id = "" };
            }
          
        }
    }
}
