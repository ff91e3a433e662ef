/*
 * Decides whether a resume page captured in the browser matches a candidate already stored in the
 * database, and returns that candidate if it does. The page URL is checked against a fixed set of
 * hosts and path keywords, and this picks a numeric source code. The page HTML is then parsed into
 * work, education and personal fields. Depending on global flags, the parsed resume may first be
 * auto-saved. Search keys are then built from company, title, school and major text and run as
 * full-text or LIKE queries against the ZPResumeInfo_3 and ZPResumeInfo_4 tables. Every result is
 * an anonymous object whose bflag tells the caller whether a match (or a save) happened.
 */
using System;
using System.Linq;
using LsDataAccess;
using PribeTor;
using System.Text.RegularExpressions;
using System.Data;
using MailBee.Mime;
using MailBee.Pop3Mail;
using MailBee.SmtpMail;
using SelsaRio.Entity.PageModels;
using SelsaRio.Entity.Basic;
using SelsaRio.Core;
using log4net;
using System.IO.Compression;
using System.Drawing.Imaging;
using SelsaRio.Entity;
using SelsaRio.Logic;
namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {
        /// <summary>
        /// Takes a dynamic payload that must carry url and html (a sequence of page strings); email
        /// is read only for some sources. It returns { bflag, datas } where datas is a Candidate on
        /// a match, an empty object on a miss, or the new record id after an auto-save in mode "2".
        /// On the mode "2" auto-save path a username field is also included.
        /// </summary>
        public Object HtmlFileAuto(dynamic data)
        {
            // Any exception not caught further in, such as a null url or a payload without the
            // expected members, lands in the outer catch and is reported as "no match".
            try
            {
                // A global setting of "1" turns the whole check off, so the plugin gets a miss at
                // once without parsing anything.
                dynamic isAutoHtml = GlobalView.GetCloseAutoCheckFlagParam();
                if (isAutoHtml == "1")
                {
                    return new { bflag = false, datas = new { } };
                }

                String UrlHtml = data.url;
                // The URL is lower-cased once, so every host and keyword test below is
                // case-insensitive and all keywords are written in lower case.
                UrlHtml = UrlHtml.ToLower();
                // tempTable records which source the page came from. Later steps use only some of
                // these codes: 5 and 201605 decide whether phone and email are OCR-read, 12 allows
                // a shorter text key, 11 allows a lookup by the work start date, and 201605 allows
                // a lookup by exact name.
                int tempTable = 0;
                if (UrlHtml.IndexOf("zhaopin.com") >= 0)
                {
                    // A page on this host counts as a resume if any one of the four keywords
                    // appears. Any other page on the host returns a miss straight away, so list,
                    // search and home pages never reach the parser.
                    if (UrlHtml.IndexOf("detail") > 0 || UrlHtml.IndexOf("viewone") > 0 || UrlHtml.IndexOf("searchzhaopinresumeinfo") > 0 || UrlHtml.IndexOf("id=") > 0)
                    { tempTable = 1; }
                    else { return new { bflag = false, datas = new { } }; }
                }
                else if (UrlHtml.IndexOf("fenjianli.com") >= 0)
                {
                    // The hosts from here on follow one pattern: the host substring picks the
                    // branch, and a missing detail keyword ends the call with a miss before
                    // tempTable is set.
                    if (UrlHtml.IndexOf("detail") < 0) { return new { bflag = false, datas = new { } }; }
                    tempTable = 2;
                }
                else if (UrlHtml.IndexOf("ehire.51job.com") >= 0)
                {
                    if (UrlHtml.IndexOf("resumeview") < 0) { return new { bflag = false, datas = new { } }; }
                    tempTable = 3;
                }
                else if (UrlHtml.IndexOf("highpin.cn") >= 0)
                {
                    // This host accepts several path forms. One of them is the pair "detail" and
                    // "resume" appearing together, which is why that pair is grouped in its own
                    // parentheses.
                    if (UrlHtml.ToLower().IndexOf("recommendid") > 0 || UrlHtml.IndexOf("searchzhaopinresumeinfo") > 0 || UrlHtml.IndexOf("haverecommendjobresume") > 0 || UrlHtml.IndexOf("resume?") > 0 || UrlHtml.IndexOf("resumeid") > 0 || UrlHtml.IndexOf("selfacceptresume") > 0
                        || (UrlHtml.ToLower().IndexOf("detail") > 0 && UrlHtml.ToLower().IndexOf("resume") > 0)
                        )
                    { tempTable = 4; }
                    else
                    {
                        return new { bflag = false, datas = new { } };
                    }

                }
                else if (UrlHtml.IndexOf("liepin.com") >= 0 || UrlHtml.IndexOf("liepin.cn") >= 0)
                {
                    if (UrlHtml.IndexOf("showresumedetail") < 0) { return new { bflag = false, datas = new { } }; }

                    tempTable = 5;
                }
                else if (UrlHtml.IndexOf("linkedin.com") >= 0)
                {
                    if ((UrlHtml.IndexOf("/in/") < 0)) { return new { bflag = false, datas = new { } }; }
                    tempTable = 6;
                }
                else if (UrlHtml.IndexOf("jobcn.com") >= 0)
                {
                    if ((UrlHtml.IndexOf("view.xhtml") < 0)) { return new { bflag = false, datas = new { } }; }
                    tempTable = 7;
                }
                else if (UrlHtml.IndexOf("zhaopingou.com") >= 0)
                {
                    if ((UrlHtml.IndexOf("detail") < 0)) { return new { bflag = false, datas = new { } }; }
                    tempTable = 8;
                }
                else if (UrlHtml.IndexOf("jianlika.com") >= 0)
                {
                    // Both "resume" and "view" must be present. Either one missing is enough to
                    // reject the page.
                    if ((UrlHtml.IndexOf("resume") < 0 || UrlHtml.IndexOf("view") < 0)) { return new { bflag = false, datas = new { } }; }
                    tempTable = 9;
                }
                else if (UrlHtml.IndexOf("101pin.com") >= 0)
                {
                    if ((UrlHtml.IndexOf("showresume") < 0)) { return new { bflag = false, datas = new { } }; }
                    tempTable = 10;
                }
                else if (UrlHtml.IndexOf("job5156.com") >= 0)
                {
                    if ((UrlHtml.IndexOf("resume") < 0 || UrlHtml.IndexOf("view") < 0)) { return new { bflag = false, datas = new { } }; }
                    tempTable = 11;
                }
                else if (UrlHtml.IndexOf("chinahr.com") >= 0)
                {
                    if (UrlHtml.IndexOf("preview") > 0)
                    { tempTable = 12; }
                    else
                    {
                        return new { bflag = false, datas = new { } };
                    }

                }
                else if (UrlHtml.IndexOf("51jingying.com") >= 0)
                {
                    if (UrlHtml.IndexOf("preview") > 0 || UrlHtml.IndexOf("cv.php?act=showcv") > 0 || UrlHtml.IndexOf("showcv.php") > 0)
                    { tempTable = 13; }
                    else
                    {
                        return new { bflag = false, datas = new { } };
                    }

                }
                else if (UrlHtml.IndexOf("58.com") >= 0)
                {
                    if (UrlHtml.IndexOf("resumedetail") > 0)
                    { tempTable = 201605; }
                    else
                    {
                        return new { bflag = false, datas = new { } };
                    }

                }
                else if (UrlHtml.IndexOf("goodjobs.cn") >= 0)
                {
                    if (UrlHtml.IndexOf("resume/") > 0 && UrlHtml.IndexOf("show/") > 0)
                    { tempTable = 20180119; }
                    else
                    {
                        return new { bflag = false, datas = new { } };
                    }

                }
                else if (UrlHtml.IndexOf("xmrc.com.cn") >= 0)
                {
                    if (UrlHtml.IndexOf("preview.aspx?id") > 0)
                    { tempTable = 201712; }
                    else
                    {
                        return new { bflag = false, datas = new { } };
                    }

                }
                else if (UrlHtml.IndexOf("maimai.cn") >= 0)
                {
                    if (UrlHtml.IndexOf("/detail") > 0)
                    { tempTable = 20180119; }
                    else
                    {
                        return new { bflag = false, datas = new { } };
                    }

                }
                else
                {
                    // No known host matched, so the page is not treated as a resume source at all.
                    return new { bflag = false, datas = new { } };
                }
                var htmlIE = data.html;
                foreach (dynamic Html in htmlIE)
                {

                    String xmls = (String)Html;
                    TDataAccess xmlDA = new TDataAccess();
                    string strTempSql = "";
                    Entity.Basic.file_guess file_model = new Entity.Basic.file_guess();

                    ClearHtml clhml = new ClearHtml();
                    // The raw HTML is reduced to plain text. That text is passed to the parser and
                    // is also used later as the source of a long-run key.
                    string ByTxt = clhml.parsehtml1(xmls);
                    FlagFoxmailResumeAnanly fs = new FlagFoxmailResumeAnanly();

                    // The parser fills fs with the work list (alWork), the education list
                    // (alEducation), the name (Pusernamejob), contact fields and the PF* text
                    // blocks. The returned id is passed to both auto-save helpers.
                    int Reid = fs.AnanlyResumeForNewWWW(xmls, ByTxt, user.UserID.ToString(), "", true, true);

                    // Auto-save failures are swallowed by the empty catch below, so a failed save
                    // never blocks the duplicate search that follows.
                    try
                    {
                        // Mode "1" auto-saves into a staging table but does not end the request.
                        // The duplicate search below still runs afterwards.
                        if (GlobalView.GetAutoSaveCVFlagParam() == "1")
                        {
                            if (GlobalView.GetTGRightFlagParam() == "1")
                            {
                                // Only resumes that parsed at least one work entry are saved. This
                                // applies to both modes.
                                if (fs.alWork != null && fs.alWork.Count > 0)
                                {
                                    int intAutoid = 0;
                                    // When the helper returns a positive id, the candidate is
                                    // added through AddCandidateAutoSave. Otherwise it may still
                                    // have written the staging row id into intAutoid, which is
                                    // handled in the else branch.
                                    int ac = AddByPlugCRXAutoSave(fs, Reid, ref intAutoid, "");
                                    if (ac > 0)
                                    {
                                        String msg = "";
                                        this.AddCandidateAutoSave(data, ref msg, ac, fs.Pusernamejob);
                                    }
                                    else
                                    {
                                        if (intAutoid > 0)
                                        {
                                            String py = "";
                                            String pw = "";
                                            // For sources 5 and 201605, phone and email are read
                                            // through GetOCRPhoneAndEMail from the payload's email
                                            // member. Only this mode checks that member for null
                                            // first.
                                            if (tempTable == 5 || tempTable == 201605)
                                            {
                                                if (data.email != null)
                                                {
                                                    this.GetOCRPhoneAndEMail(tempTable, data.email, ref py, ref pw);
                                                }
                                                fs.Pphone51job = py;
                                                fs.Pemail = pw;
                                                strTempSql = "";
                                                // Each non-empty value becomes its own UPDATE
                                                // statement on the staged row. Quotes are doubled so
                                                // they survive inside the SQL string literal, and
                                                // the statements are joined into one batch so a
                                                // single round trip sets both columns.
                                                if (py.Trim() != "")
                                                { strTempSql = strTempSql + " update zpresumeinfoAutoSave set A0118='" + py.Replace("'", "''") + "' where id= " + intAutoid; }
                                                if (pw.Trim() != "")
                                                { strTempSql = strTempSql + " update zpresumeinfoAutoSave set A0122='" + pw.Replace("'", "''") + "' where id= " + intAutoid; }

                                                if (strTempSql.Trim() != "")
                                                {
                                                    xmlDA.ExecuteNonQuery(strTempSql);
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        else if (GlobalView.GetAutoSaveCVFlagParam() == "2")
                        {
                            if (GlobalView.GetTGRightFlagParam() == "1")
                            {
                                if (fs.alWork != null && fs.alWork.Count > 0)
                                {
                                    String py = "";
                                    String pw = "";
                                    if (tempTable == 5 || tempTable == 201605)
                                    {
                                        this.GetOCRPhoneAndEMail(tempTable, data.email, ref py, ref pw);
                                        fs.Pphone51job = py;
                                        fs.Pemail = pw;
                                    }
                                    // A phone number is required before saving in this mode. On
                                    // other sources it comes only from the parser; on sources 5
                                    // and 201605 the OCR result just replaced it.
                                    if (fs.Pphone51job.Trim() != "")
                                    {
                                        int ac = this.AddByPlugCRXForZPResumeInfo(fs, Reid);
                                        if (ac > 0)
                                        {
                                            String msg = "";
                                            this.AddCandidateForZPResumeInfo(tempTable, data, ref msg, ac, fs.Pphone51job, fs.Pemail);
                                            // This early return skips the duplicate search
                                            // completely. The caller gets the new id in datas and
                                            // the parsed name in username.
                                            return new { bflag = true, username = fs.Pusernamejob, datas = ac };
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                    }

                    // str_med is the main work key, for example "X and Y" in full-text syntax.
                    // strEdu is the education key. strEn holds the bare school name. strEnBak
                    // keeps the first work key built. str_sql_med_bak adds the start date.
                    // str_med_company_title collects up to two company names.
                    String str_med = "";
                    String strEn = "";

                    String strEdu = "";
                    String strZy = "";
                    String str_sql_med_bak = "";
                    String strEnBak = "";
                    int intdh;
                    String str_med_company_title = "";
                    intdh = 0;

                    // First pass over the work history. An entry counts only if the first run of
                    // Chinese characters in its company has more than two characters and the one
                    // in its title has more than one. The pass stops after the second such entry,
                    // so str_med ends up holding the last entry counted.
                    foreach (TWork work in fs.alWork)
                    {
                        if (work.strCompany.Trim() != "" && work.strTitle.Trim() != "")
                        {
                            Regex r; Match m; GroupCollection groups;
                            // Match returns only the first run of characters in the range. For
                            // example, a title "Java开发工程师" yields its Chinese run and drops the
                            // Latin prefix. A company or title with no Chinese text yields an
                            // empty value and is not counted.
                            r = new Regex(@"[\u4e00-\u9fa5]+");
                            m = r.Match(work.strCompany.Trim());
                            groups = m.Groups;
                            String AV1 = groups[0].Value;

                            r = new Regex(@"[\u4e00-\u9fa5]+");
                            m = r.Match(work.strTitle.Trim());
                            groups = m.Groups;
                            String BV1 = groups[0].Value;

                            if (AV1.Trim() != "" && AV1.Trim().Length > 2 && BV1.Trim() != "" && BV1.Trim().Length > 1)
                            {
                                intdh = intdh + 1;
                                str_med = AV1 + " and " + BV1.Trim();
                                // SQL Server 2000 gets a pair of LIKE conditions instead of the
                                // full-text "a and b" form. The final query is assembled
                                // differently for that version further down.
                                if (GlobalView.GlobalSqlServerVer() == 2000)
                                {
                                    str_med = " content like '%" + AV1 + "%' and content like '%" + BV1.Trim() + "%' ";
                                }
                                if (work.strBegin.Trim() != "")
                                {
                                    str_sql_med_bak = AV1 + " and " + BV1.Trim() + " and " + work.strBegin;
                                }
                                if (strEnBak.Trim() == "")
                                {
                                    strEnBak = str_med;
                                }
                                // This stripping happens after str_med is built, so it changes
                                // only the company-name key below. Names with an opening bracket
                                // of either width keep their city and legal-form words.
                                if (GlobalView.GetIsExistsCompanyFlagParam() == "1")
                                {
                                    if (AV1.IndexOf("(") < 0 && AV1.IndexOf("（") < 0)
                                    {
                                        AV1 = AV1.Replace("分公司", "").Replace("深圳市", "").Replace("深圳", "").Replace("上海", "").Replace("北京", "").Replace("广州市", "").Replace("广州", "").Replace("成都", "").Replace("东莞市", "").Replace("东莞", "").Replace("重庆", "").Replace("有限责任公司", "").Replace("股份有限公司", "").Replace("有限公司", "").Trim();
                                    }

                                }
                                // The company-name key is kept only when one of these
                                // duplicate-check settings is on. The first counted company starts
                                // it, and the second is appended with " and ", giving a query on
                                // both employers together.
                                if (GlobalView.GetCVIsExistsFlagParam() == "2" || GlobalView.GetCVIsExistsFlagParam() == "1" || GlobalView.GetAutoJudgeheavyFlagParam() == "1")
                                {
                                    if (AV1.Trim() != "")
                                    {
                                        if (str_med_company_title.Trim() == "")
                                        {
                                            str_med_company_title = AV1.Trim();
                                        }
                                        else
                                        {
                                            if (intdh == 2 && str_med_company_title.Trim() != "")
                                            {
                                                str_med_company_title = str_med_company_title + " and " + AV1.Trim();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (intdh == 2)
                        {
                            break;
                        }
                    }
                    // Second pass, used only when no entry met the strict Chinese-length rules. It
                    // accepts Latin text and whole fields as fallbacks and ignores entries whose
                    // company contains "Co.,Ltd." after the first character.
                    if (str_med.Trim() == "")
                    {
                        intdh = 0;
                        foreach (TWork work in fs.alWork)
                        {
                            intdh = intdh + 1;
                            if (work.strCompany.IndexOf("Co.,Ltd.") > 0)
                            {
                                // Undoing the increment means an ignored entry does not use up one
                                // of the two slots the pass allows.
                                intdh = intdh - 1;
                            }
                            else
                            {
                                if (work.strCompany.Trim() != "" && work.strTitle.Trim() != "")
                                {
                                    Regex r; Match m; GroupCollection groups;
                                    r = new Regex(@"[\u4e00-\u9fa5]+");
                                    m = r.Match(work.strCompany.Trim());
                                    groups = m.Groups;
                                    String AV1 = groups[0].Value;
                                    if (AV1.Trim() == "")
                                    {
                                        r = new Regex(@"[a-zA-Z]+");
                                        m = r.Match(work.strCompany.Trim());
                                        groups = m.Groups;
                                        AV1 = groups[0].Value;
                                        if (AV1.Trim() == "")
                                        {
                                            AV1 = work.strCompany.Trim();
                                        }
                                    }
                                    else
                                    {
                                        // A trailing full-width opening parenthesis left by the
                                        // Chinese match is cut off. For example, a five-character
                                        // match ending in that bracket becomes four characters.
                                        if (AV1.Length > 2 && AV1.Substring(AV1.Length - 1, 1) == "（")
                                        { AV1 = AV1.Substring(0, AV1.Length - 1); }
                                    }
                                    r = new Regex(@"[\u4e00-\u9fa5]+");
                                    m = r.Match(work.strTitle.Trim());
                                    groups = m.Groups;
                                    String BV1 = groups[0].Value;
                                    if (BV1.Trim() == "")
                                    {
                                        r = new Regex(@"[a-zA-Z]+");
                                        m = r.Match(work.strTitle.Trim());
                                        groups = m.Groups;
                                        BV1 = groups[0].Value;
                                        if (BV1.Trim() == "")
                                        {
                                            BV1 = work.strTitle.Trim();
                                        }
                                        else
                                        {
                                            // A Latin-only title run longer than nine letters is
                                            // discarded as a key term. The length rule further
                                            // down then stops the entry from forming str_med.
                                            if (BV1.Length > 9)
                                            {
                                                BV1 = "";
                                            }
                                        }
                                    }

                                    if (intdh != 1)
                                    {
                                        // From the second counted entry on, an entry where neither
                                        // company nor title passes TWebShareData.IsV is skipped.
                                        // If a key already exists, the whole pass ends there
                                        // instead.
                                        if (!TWebShareData.IsV(AV1.Trim()) && !TWebShareData.IsV(BV1.Trim())) { if (str_med.Trim() != "") { break; } else { continue; } }
                                    }
                                    if (AV1.Trim() != "" && AV1.Trim().Length > 2 && BV1.Trim() != "" && BV1.Trim().Length > 1)
                                    {
                                        str_med = AV1 + " and " + BV1.Trim();
                                    }

                                    if (GlobalView.GlobalSqlServerVer() == 2000)
                                    {
                                        str_med = " content like '%" + AV1.Replace("'", "''") + "%' and content like '%" + BV1.Trim().Replace("'", "''") + "%' ";
                                    }
                                    if (work.strBegin.Trim() != "" && AV1.Trim() != "" && BV1.Trim() != "" && AV1.Trim().Length > 2 && BV1.Trim().Length > 1)
                                    {
                                        str_sql_med_bak = AV1 + " and " + BV1.Trim() + " and " + work.strBegin;
                                    }
                                    if (strEnBak.Trim() == "")
                                    {
                                        strEnBak = str_med;
                                    }
                                }
                                // The pass ends once two entries have been counted, which includes
                                // entries that were counted but produced no key.
                                if (intdh >= 2)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // If the work history gave no key, the parsed PF4 and PA0206 fields are joined
                    // as an "and" pair instead. ToLikeCondition turns that into the LIKE form for
                    // SQL Server 2000.
                    if (str_med.Trim() == "" && fs.PF4.Trim() != "" && fs.PA0206.Trim() != "")
                    {
                        str_med = fs.PF4.Trim() + " and " + fs.PA0206.Trim();
                        if (GlobalView.GlobalSqlServerVer() == 2000)
                        {
                            str_med = ToLikeCondition(str_med);
                        }
                    }
                    else
                    {
                        if (str_med.Trim() == "" && fs.PF2.Trim() != "")
                        {
                            Regex r; Match m; GroupCollection groups;
                            // Last resort for the work key: the first run of exactly twenty
                            // consecutive Chinese characters in the page's plain text. This is
                            // used as a phrase that is rare enough to identify the resume.
                            r = new Regex(@"[\u4e00-\u9fa5]{20}");
                            m = r.Match(ByTxt);
                            groups = m.Groups;
                            String AV1 = groups[0].Value;
                            if (AV1.Trim() != "")
                            {
                                str_med = AV1;
                            }
                            if (str_med.Trim() == "")
                            {
                                // If the page text had no such run, twenty consecutive Chinese or
                                // Latin characters taken from PF2 are used instead.
                                r = new Regex(@"[\u4e00-\u9fa5a-zA-Z]{20}");
                                m = r.Match(fs.PF2.Trim());
                                groups = m.Groups;
                                AV1 = groups[0].Value;
                                if (AV1.Trim() != "")
                                {
                                    str_med = AV1;
                                }
                            }
                            // Only source 12 relaxes the run to ten characters, for pages whose
                            // PF2 text is too short for twenty.
                            if (tempTable == 12)
                            {
                                if (str_med.Trim() == "")
                                {
                                    r = new Regex(@"[\u4e00-\u9fa5a-zA-Z]{10}");
                                    m = r.Match(fs.PF2.Trim());
                                    groups = m.Groups;
                                    AV1 = groups[0].Value;
                                    if (AV1.Trim() != "")
                                    {
                                        str_med = AV1;
                                    }
                                }
                            }
                            if (GlobalView.GlobalSqlServerVer() == 2000)
                            {
                                str_med = ToLikeCondition(str_med);
                            }
                        }
                    }
                    intdh = 0;
                    // Education pass. Entries whose school field has no Chinese characters are not
                    // counted. The key prefers school and department, then school and title, then
                    // the school alone, and the pass stops at the second counted entry.
                    foreach (TWork edu in fs.alEducation)
                    {
                        intdh = intdh + 1;
                        Regex r1; Match m1; GroupCollection groups1;
                        r1 = new Regex(@"[\u4e00-\u9fa5]+");
                        m1 = r1.Match(edu.strCompany.Trim());
                        groups1 = m1.Groups;
                        if (groups1[0].Value.Trim() == "")
                        {
                            intdh = intdh - 1;
                        }
                        else
                        {
                            // A school name of one character is counted but gives no key. Each key
                            // form also needs the name to be longer than two characters.
                            if (edu.strCompany.Trim().Length > 1)
                            {
                                if (edu.strCompany.Trim() != "" && edu.strCompany.Trim().Length > 2 && edu.strDept.Trim() != "" && edu.strDept.Trim().Length > 1)
                                {
                                    strEdu = edu.strCompany.Trim() + " and " + edu.strDept.Trim();
                                    // strEn keeps the bare school name apart from strEdu so the
                                    // company-name query can pair it with str_med_company_title.
                                    strEn = edu.strCompany.Trim();
                                    if (GlobalView.GlobalSqlServerVer() == 2000)
                                    {
                                        strEdu = " content like '%" + edu.strCompany.Trim().Replace("'", "''") + "%' and content like '%" + edu.strDept.Trim().Replace("'", "''") + "%' ";
                                    }
                                }
                                else
                                {
                                    if (edu.strCompany.Trim() != "" && edu.strCompany.Trim().Length > 2 && edu.strTitle.Trim() != "" && edu.strTitle.Trim().Length > 1)
                                    {
                                        strEdu = edu.strCompany.Trim() + " and " + edu.strTitle.Trim();
                                        strEn = edu.strCompany.Trim();
                                        if (GlobalView.GlobalSqlServerVer() == 2000)
                                        {
                                            strEdu = " content like '%" + edu.strCompany.Trim().Replace("'", "''") + "%' and content like '%" + edu.strTitle.Trim().Replace("'", "''") + "%' ";
                                        }
                                    }
                                    else
                                    {
                                        if (edu.strCompany.Trim() != "" && edu.strCompany.Trim().Length > 2)
                                        {
                                            strEdu = edu.strCompany.Trim();
                                            strEn = edu.strCompany.Trim();
                                            if (GlobalView.GlobalSqlServerVer() == 2000)
                                            {
                                                strEdu = " content like '%" + edu.strCompany.Trim().Replace("'", "''") + "%' ";
                                            }
                                        }
                                    }
                                }
                                if (intdh == 2)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // No usable education entry, so the school name is taken from the PF1 text
                    // block. The pattern looks for letters or Chinese characters ending in two
                    // characters from a small set of school-type characters.
                    if (strEdu.Trim() == "" && fs.PF1.Trim() != "")
                    {
                        Regex r1; Match m1; GroupCollection groups1;
                        r1 = new Regex(@"[a-zA-Z\u4e00-\u9fa5]+[大学中院校]{2}");
                        m1 = r1.Match(fs.PF1);
                        groups1 = m1.Groups;
                        if (groups1[0].Value != "")
                        {
                            strEdu = groups1[0].Value.Trim();
                            strEn = groups1[0].Value.Trim();
                            // If the match ends with the character 大, that last character is cut
                            // from both keys. For example, a five-character match ending in it
                            // becomes four characters.
                            if (strEdu.Trim().Length > 2 && strEdu.Substring(strEdu.Length - 1, 1) == "大")
                            {
                                strEdu = strEdu.Substring(0, strEdu.Length - 1);
                                strEn = strEn.Substring(0, strEn.Length - 1);
                            }
                        }
                        else
                        {
                            // The second pattern widens the ending set with more school-level
                            // characters, for text where the first pattern found nothing.
                            r1 = new Regex(@"[a-zA-Z\u4e00-\u9fa5]+[初高职大学中院校]{2}");
                            m1 = r1.Match(fs.PF1);
                            groups1 = m1.Groups;
                            if (groups1[0].Value != "")
                            {
                                strEdu = groups1[0].Value.Trim();
                                strEn = groups1[0].Value.Trim();
                                if (strEdu.Trim().Length > 2 && strEdu.Substring(strEdu.Length - 1, 1) == "大")
                                {
                                    strEdu = strEdu.Substring(0, strEdu.Length - 1);
                                    strEn = strEn.Substring(0, strEn.Length - 1);
                                }
                            }
                        }
                        strZy = "";
                        // The major is read from PF1 into strZy. It is joined to the school name
                        // when both exist and used alone when there is no school.
                        fs.GetEducationalExperienceInfoMajorIndex(fs.PF1, ref strZy);

                        if (strEdu.Trim() != "" && strZy.Trim() != "")
                        {
                            strEdu = strEdu + " and " + strZy;
                        }
                        else
                        {
                            if (strZy.Trim() != "")
                            {
                                strEdu = strZy;
                            }
                        }
                        if (GlobalView.GlobalSqlServerVer() == 2000)
                        {
                            strEdu = ToLikeCondition(strEdu);
                        }
                    }
                    // With no education key at all, the first work key is used as the second term
                    // when it differs from the final one, so the query pairs two different jobs.
                    if (strEdu.Trim() == "" && strEnBak != str_med)
                    {
                        strEdu = strEnBak;
                    }
                    // Both keys are required for the main search. The query takes the lowest
                    // ResumeID among rows with TempFlag 0 or null whose content matches both
                    // terms.
                    if (str_med.Trim() != "" && strEdu.Trim() != "")
                    {
                        strTempSql = "select top 1 ResumeID from ZPResumeInfo_3 where isnull(TempFlag,0)=0 and contains (content,'" + str_med.Replace("'", "''") + " and " + strEdu.Replace("'", "''") + "') order by resumeid";
                        if (GlobalView.GlobalSqlServerVer() == 2000)
                        {
                            strTempSql = "select top 1 ResumeID from ZPResumeInfo_3 where isnull(TempFlag,0)=0 and " + str_med + " and " + strEdu + " order by resumeid";
                        }
                        // When the automatic duplicate setting is on and both name keys exist, the
                        // query is replaced by one on company names plus school name only. This
                        // leaves out job titles and majors.
                        if (GlobalView.GetAutoJudgeheavyFlagParam() == "1" && str_med_company_title.Trim() != "" && strEn.Trim() != "")
                        {
                            strTempSql = "select top 1 ResumeID from ZPResumeInfo_3 where  contains (content,'" + str_med_company_title.Replace("'", "''") + " and " + strEn.Replace("'", "''") + "') and isnull(TempFlag,0)=0  order by resumeid";
                        }


                        object me = xmlDA.ExecuteScalar(strTempSql);

                        // A hit is any non-null, non-empty scalar. It is parsed as an int before
                        // the candidate is loaded.
                        if (!Convert.IsDBNull(me) && me != null && me.ToString() != "")
                        {
                            Candidate model1 = GlobalCandidate.GetCandidateByIDForCRX(int.Parse(me.ToString()));
                            try
                            {
                                // A record without a Chinese name has its index row deleted from
                                // ZPResumeInfo_3. Either way, unless the surname check below
                                // rejects it, the loaded model is returned with bflag true.
                                if (Convert.IsDBNull(model1.chineseName) || model1.chineseName == null)
                                {
                                    strTempSql = "delete from ZPResumeInfo_3 where ResumeID=" + me.ToString(); xmlDA.ExecuteNonQuery(strTempSql);


                                }
                                else
                                {
                                    if (!Convert.IsDBNull(model1.chineseName) && model1.chineseName != null && model1.chineseName.ToString().Length > 1 && !Convert.IsDBNull(fs.Pusernamejob) && fs.Pusernamejob != null && fs.Pusernamejob.ToString().Length > 1)
                                    {
                                        // The surname check runs only when the parsed name carries
                                        // one of the two honorific suffixes after its first
                                        // character, such as a surname followed by the suffix. In
                                        // that case the first characters of the two names must
                                        // agree.
                                        if (fs.Pusernamejob.IndexOf("先生") > 0 || fs.Pusernamejob.IndexOf("女士") > 0)
                                        {
                                            if (model1.chineseName.Substring(0, 1) != fs.Pusernamejob.Substring(0, 1))
                                            {
                                                return new { bflag = false, datas = new { } };
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                            }
                            // Exceptions from the checks above, including a null model1, are
                            // swallowed, so a hit is still reported as a match.
                            return new { bflag = true, datas = model1 };
                        }
                        else
                        {
                            // On a miss, setting "2" with the automatic duplicate check off
                            // repeats the same query against ZPResumeInfo_4. The result goes
                            // through the same name handling as above.
                            if (GlobalView.GetCVIsExistsFlagParam() == "2" && GlobalView.GetAutoJudgeheavyFlagParam() != "1")
                            {
                                strTempSql = "select top 1 ResumeID from ZPResumeInfo_4 where isnull(TempFlag,0)=0 and contains (content,'" + str_med.Replace("'", "''") + " and " + strEdu.Replace("'", "''") + "') order by resumeid";
                                if (GlobalView.GlobalSqlServerVer() == 2000)
                                {
                                    strTempSql = "select top 1 ResumeID from ZPResumeInfo_4 where isnull(TempFlag,0)=0 and " + str_med + " and " + strEdu + " order by resumeid";
                                }
                                me = xmlDA.ExecuteScalar(strTempSql);

                                if (!Convert.IsDBNull(me) && me != null && me.ToString() != "")
                                {
                                    Candidate model1 = GlobalCandidate.GetCandidateByIDForCRX(int.Parse(me.ToString()));
                                    try
                                    {
                                        if (Convert.IsDBNull(model1.chineseName) || model1.chineseName == null)
                                        {
                                            strTempSql = "delete from ZPResumeInfo_4 where ResumeID=" + me.ToString(); xmlDA.ExecuteNonQuery(strTempSql);
                                        }
                                        else
                                        {
                                            if (!Convert.IsDBNull(model1.chineseName) && model1.chineseName != null && model1.chineseName.ToString().Length > 1 && !Convert.IsDBNull(fs.Pusernamejob) && fs.Pusernamejob != null && fs.Pusernamejob.ToString().Length > 1)
                                            {
                                                if (fs.Pusernamejob.IndexOf("先生") > 0 || fs.Pusernamejob.IndexOf("女士") > 0)
                                                {
                                                    if (model1.chineseName.Substring(0, 1) != fs.Pusernamejob.Substring(0, 1))
                                                    {
                                                        return new { bflag = false, datas = new { } };
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                    }
                                    return new { bflag = true, datas = model1 };
                                }
                            }
                            // As a third try, the company-name key is paired with the education
                            // key against ZPResumeInfo_3. For SQL Server 2000 it is wrapped by
                            // ToLikeCondition, because it was stored in "and" form.
                            if (GlobalView.GetCVIsExistsFlagParam() == "2" || GlobalView.GetCVIsExistsFlagParam() == "1")
                            {
                                if (str_med_company_title.Trim() != "" && GlobalView.GetAutoJudgeheavyFlagParam() != "1")
                                {
                                    strTempSql = "select top 1 ResumeID from ZPResumeInfo_3 where isnull(TempFlag,0)=0 and contains (content,'" + str_med_company_title.Replace("'", "''") + " and " + strEdu.Replace("'", "''") + "') order by resumeid";
                                    if (GlobalView.GlobalSqlServerVer() == 2000)
                                    {
                                        strTempSql = "select top 1 ResumeID from ZPResumeInfo_3 where isnull(TempFlag,0)=0 and " + ToLikeCondition(str_med_company_title) + " and " + strEdu + " order by resumeid";
                                    }
                                    me = xmlDA.ExecuteScalar(strTempSql);

                                    if (!Convert.IsDBNull(me) && me != null && me.ToString() != "")
                                    {
                                        Candidate model1 = GlobalCandidate.GetCandidateByIDForCRX(int.Parse(me.ToString()));
                                        try
                                        {
                                            if (Convert.IsDBNull(model1.chineseName) || model1.chineseName == null)
                                            {
                                                strTempSql = "delete from ZPResumeInfo_3 where ResumeID=" + me.ToString(); xmlDA.ExecuteNonQuery(strTempSql);
                                            }
                                            else
                                            {
                                                if (!Convert.IsDBNull(model1.chineseName) && model1.chineseName != null && model1.chineseName.ToString().Length > 1 && !Convert.IsDBNull(fs.Pusernamejob) && fs.Pusernamejob != null && fs.Pusernamejob.ToString().Length > 1)
                                                {
                                                    if (fs.Pusernamejob.IndexOf("先生") > 0 || fs.Pusernamejob.IndexOf("女士") > 0)
                                                    {
                                                        if (model1.chineseName.Substring(0, 1) != fs.Pusernamejob.Substring(0, 1))
                                                        {
                                                            return new { bflag = false, datas = new { } };
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                        }
                                        return new { bflag = true, datas = model1 };
                                    }
                                }
                            }
                            // When all tries miss, the call ends here, even if html holds more
                            // pages.
                            return new { bflag = false, datas = new { } };
                        }
                    }
                    else
                    {
                        // With a key missing, source 201605 falls back to an exact match on the
                        // parsed name in column A0101 of ZPResumeInfo. The first row returned is
                        // used, with no surname or null-name checks.
                        if (tempTable == 201605 && fs.Pusernamejob.Trim() != "")
                        {
                            strTempSql = "select ID from ZPResumeInfo where A0101='" + fs.Pusernamejob.Trim().Replace("'", "''") + "'";
                            object me = xmlDA.ExecuteScalar(strTempSql);

                            if (!Convert.IsDBNull(me) && me != null && me.ToString() != "")
                            {
                                Candidate model1 = GlobalCandidate.GetCandidateByIDForCRX(int.Parse(me.ToString()));
                                return new { bflag = true, datas = model1 };
                            }
                        }
                        else
                        {
                            // Source 11 falls back to the company, title and start-date key from
                            // the work passes, using the same full-text query on ZPResumeInfo_3.
                            if (tempTable == 11 && str_sql_med_bak.Trim() != "")
                            {
                                strTempSql = "select top 1 ResumeID from ZPResumeInfo_3 where isnull(TempFlag,0)=0 and contains (content,'" + str_sql_med_bak.Replace("'", "''") + "') order by resumeid ";

                                object me = xmlDA.ExecuteScalar(strTempSql);

                                if (!Convert.IsDBNull(me) && me != null && me.ToString() != "")
                                {
                                    Candidate model1 = GlobalCandidate.GetCandidateByIDForCRX(int.Parse(me.ToString()));
                                    return new { bflag = true, datas = model1 };
                                }
                            }
                        }

                        return new { bflag = false, datas = new { } };
                    }
                }
                return new { bflag = false, datas = new { } };
            }
            catch (Exception)
            {
                // Any failure outside the inner catches, such as a null url, a parser exception or
                // a bad id string, is reported as "no match" rather than as an error.
                return new { bflag = false, datas = new { } };
            }
        }
    }
}
