/*
 * Compares a resume page captured from a browser with resumes already stored and returns the IDs
 * of likely duplicates. The first html entry is cleaned and parsed by FlagFoxmailResumeAnanly into
 * work and education lists. Those lists are turned into several full-text search keys built from
 * start years, company and school names, titles and departments. The keys are tried against
 * ZPResumeInfo_3 in a fixed order until a query returns rows, with a company-only fallback on
 * ZPResumeWork and exact-name lookups for two parser form IDs. A hit calls AddCandidate and
 * returns its output as optids; misses and errors return res false with an iauto code saying where
 * the search stopped.
 */
namespace SelsaRio.Logic
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Text.RegularExpressions;
    using SelsaRio.Entity.Basic;
    using LsDataAccess;
    using PribeTor;

    public partial class FileLogic : BaseLogic
    {
        /// <summary>
        /// Returns an anonymous object: on success res true, resumeids as a comma-separated list
        /// and optids; otherwise res false and an iauto code. The codes are 4 when rows were found
        /// but none kept, 6 when the company fallback found nothing, 7 when no key or form lookup
        /// matched, 8 when data.html is empty and 9 when anything throws.
        /// </summary>
        public dynamic HtmlFileAuto3(dynamic data, string strLastSearch)
        {
            try
            {
                // This lower-cased copy is used only for the host check below. The lpt check
                // further down reads data.url as given, so letter case matters there.
                dynamic body = data.url.ToLower();
                int num = 0;
                string str2 = "";
                // Every path through the loop body ends in a return, so only the first html entry
                // is ever examined. An empty sequence skips the loop and yields iauto 8.
                foreach (string str3 in data.html)
                {
                    string tagName;
                    TDataAccess access = new TDataAccess();
                    string json = "";
                    new file_guess();
                    string htmlCode = str3;
                    // When the auto-tags parameter is "1", the opening tag of the highlight span
                    // is rewritten to a plain <span> before parsing.
                    if (GlobalView.GetAutoTagsFlagParam() == "1")
                    {
                        htmlCode = htmlCode.Replace("<span class=\"pp-plugin-highlight\" style=\"background-color: yellow;width: auto;margin: 0;\">", "<span>");
                    }
                    // IndexOf equal to 0 means the URL starts with this host; pages from it have
                    // their text passed through FormatUnicode first.
                    if (body.IndexOf("https://h.liepin.com") == 0)
                    {
                        htmlCode = this.FormatUnicode(htmlCode);
                    }
                    ClearHtml html = new ClearHtml();
                    // The parser gets both the raw HTML and this cleaned text. tagName is an extra
                    // argument that is set only for the lpt host and stays empty otherwise.
                    str2 = html.parsehtml1(htmlCode);
                    tagName = "";
                    if (data.url != null && data.url.IndexOf("https://lpt.liepin.com/") >= 0)
                    {
                        tagName = "猎聘企业版Hr.html";
                    }
                    FlagFoxmailResumeAnanly analy = new FlagFoxmailResumeAnanly();
                    // Fills analy.alWork, analy.alEducation and analy.Pusernamejob for the current
                    // user and returns a form ID. The values 4, 201605 and 1114 drive special
                    // handling further down.
                    int formId = analy.AnanlyResumeForNewWWW(htmlCode, str2, user.UserID.ToString(), tagName, true, true);
                    string strKeyJob = "";
                    // flag records that a second education entry was appended. Without it
                    // strKeyJob is cleared, so this key needs two qualifying entries.
                    bool flag = false;
                    // alEducation entries are cast to TWork, and their strCompany and strBegin are
                    // read the same way as for work entries.
                    IEnumerator enumerator2 = analy.alEducation.GetEnumerator();
                    try
                    {
                        while (enumerator2.MoveNext())
                        {
                            TWork current = (TWork) enumerator2.Current;
                            // An entry qualifies when its name is non-empty, contains no '(' ')'
                            // or ',' and its strBegin is longer than four characters, whose first
                            // four are taken as the year. For example, begin "2010-09" with school
                            // A gives "2010 and A". A second entry "2014-09" with school B makes
                            // "2010 and A and 2014 and B".
                            if (((((current.strCompany.IndexOf("(") < 0) && (current.strCompany.IndexOf(")") < 0)) && ((current.strCompany.IndexOf(",") < 0) && (current.strBegin.Length > 4))) && ((current.strCompany.Trim() != "") && (current.strCompany.Trim() != ""))) && (current.strCompany.Trim() != ""))
                            {
                                string str5 = current.strBegin.Substring(0, 4);
                                if (strKeyJob.Trim() == "")
                                {
                                    strKeyJob = str5 + " and " + current.strCompany;
                                }
                                else
                                {
                                    strKeyJob = strKeyJob + " and " + str5 + " and " + current.strCompany;
                                    flag = true;
                                    break;
                                }
                            }
                        }
                    }
                    finally
                    {
                        // The enumerator is disposed only if it implements IDisposable, which
                        // matches what foreach does.
                        IDisposable disprof = enumerator2 as IDisposable;
                        if (disprof != null)
                        {
                            disprof.Dispose();
                        }
                    }
                    if (!flag)
                    {
                        strKeyJob = "";
                    }
                    string strKeyCom = "";
                    bool flag2 = false;
                    enumerator2 = analy.alWork.GetEnumerator();
                    try
                    {
                        while (enumerator2.MoveNext())
                        {
                            TWork work2 = (TWork) enumerator2.Current;
                            // Groups[0] of the first match is the first run of consecutive CJK
                            // ideographs in the company name. Letters, digits and everything after
                            // the first break are dropped, and with no match the value is empty.
                            string pattern = "[\\u4e00-\\u9fa5]+";
                            Match match = new Regex(pattern).Match(work2.strCompany.Trim());
                            string str8 = match.Groups[0].Value.Trim();
                            if ((str8.IndexOf("(") < 0) && (str8.IndexOf("（") < 0))
                            {
                                // Strips branch, common city names and company-type suffixes, so
                                // 深圳市某某科技有限公司 becomes 某某科技. Order matters: 深圳市 goes before 深圳 and
                                // 股份有限公司 before 有限公司, otherwise stray 市 or 股份 would remain.
                                str8 = str8.Replace("分公司", "").Replace("深圳市", "").Replace("深圳", "").Replace("上海", "").Replace("北京", "").Replace("广州市", "").Replace("广州", "").Replace("成都", "").Replace("东莞市", "").Replace("东莞", "").Replace("重庆", "").Replace("有限责任公司", "").Replace("股份有限公司", "").Replace("有限公司", "").Trim();
                            }
                            // The first work entry with a start date and a cleaned name longer
                            // than two characters sets strKeyCom to year and name, e.g. "2015 and
                            // 某某科技". A start date of four or fewer characters is used whole.
                            if (((work2.strBegin.Trim() != "") && (str8.Trim() != "")) && (str8.Trim().Length > 2))
                            {
                                if (work2.strBegin.Length > 4)
                                {
                                    strKeyCom = work2.strBegin.Substring(0, 4) + " and " + str8;
                                }
                                else
                                {
                                    strKeyCom = work2.strBegin + " and " + str8;
                                }
                                break;
                            }
                        }
                    }
                    finally
                    {
                        IDisposable disposable2 = enumerator2 as IDisposable;
                        if (disposable2 != null)
                        {
                            disposable2.Dispose();
                        }
                    }
                    // There is no break here, so the last qualifying work entry wins. Title and
                    // name are each wrapped in double quotes to be searched as phrases, and quotes
                    // are removed from the title first.
                    string strKeyDept = "";
                    enumerator2 = analy.alWork.GetEnumerator();
                    try
                    {
                        while (enumerator2.MoveNext())
                        {
                            TWork work3 = (TWork) enumerator2.Current;
                            string str9 = "[\\u4e00-\\u9fa5]+";
                            Match match2 = new Regex(str9).Match(work3.strCompany.Trim());
                            string str10 = match2.Groups[0].Value.Trim();
                            if ((str10.IndexOf("(") < 0) && (str10.IndexOf("（") < 0))
                            {
                                str10 = str10.Replace("分公司", "").Replace("深圳市", "").Replace("深圳", "").Replace("上海", "").Replace("北京", "").Replace("广州市", "").Replace("广州", "").Replace("成都", "").Replace("东莞市", "").Replace("东莞", "").Replace("重庆", "").Replace("有限责任公司", "").Replace("股份有限公司", "").Replace("有限公司", "").Trim();
                            }
                            if ((work3.strTitle.Trim().Length >= 2) && (str10.Trim().Length > 2))
                            {
                                strKeyDept = "\"" + work3.strTitle.Trim().Replace("\"", "") + "\" and \"" + str10 + "\"";
                            }
                        }
                    }
                    finally
                    {
                        IDisposable disposable3 = enumerator2 as IDisposable;
                        if (disposable3 != null)
                        {
                            disposable3.Dispose();
                        }
                    }
                    // The same last-one-wins rule runs over education entries and pairs strDept
                    // with the first CJK run of the name, e.g. "计算机" and "某某大学". The length of
                    // strDept is checked untrimmed.
                    string companyKeyDept = "";
                    enumerator2 = analy.alEducation.GetEnumerator();
                    try
                    {
                        while (enumerator2.MoveNext())
                        {
                            TWork work4 = (TWork) enumerator2.Current;
                            string str11 = "[\\u4e00-\\u9fa5]+";
                            Match match3 = new Regex(str11).Match(work4.strCompany.Trim());
                            string str12 = match3.Groups[0].Value.Trim();
                            if ((str12.Trim().Length > 2) && (work4.strDept.Length >= 2))
                            {
                                companyKeyDept = "\"" + work4.strDept.Trim().Replace("\"", "") + "\" and \"" + str12.Trim() + "\"";
                            }
                        }
                    }
                    finally
                    {
                        IDisposable disposable4 = enumerator2 as IDisposable;
                        if (disposable4 != null)
                        {
                            disposable4.Dispose();
                        }
                    }
                    // strKeyCom is extended with the first education entry that passes the name
                    // test used for strKeyJob but needs only a non-empty start date. If none does,
                    // flag2 stays false and strKeyCom is cleared, so a surviving strKeyCom always
                    // combines one job and one school.
                    if (strKeyCom.Trim() != "")
                    {
                        enumerator2 = analy.alEducation.GetEnumerator();
                        try
                        {
                            while (enumerator2.MoveNext())
                            {
                                TWork work5 = (TWork) enumerator2.Current;
                                if (((((work5.strCompany.IndexOf("(") < 0) && (work5.strCompany.IndexOf(")") < 0)) && ((work5.strCompany.IndexOf(",") < 0) && (work5.strBegin.Trim() != ""))) && ((work5.strBegin.Trim() != "") && (work5.strCompany.Trim() != ""))) && (work5.strCompany.Trim() != ""))
                                {
                                    if (work5.strBegin.Length > 4)
                                    {
                                        strKeyCom = strKeyCom + " and " + work5.strBegin.Substring(0, 4) + " and " + work5.strCompany;
                                    }
                                    else
                                    {
                                        strKeyCom = strKeyCom + " and " + work5.strBegin + " and " + work5.strCompany;
                                    }
                                    flag2 = true;
                                    break;
                                }
                            }
                        }
                        finally
                        {
                            IDisposable disposable5 = enumerator2 as IDisposable;
                            if (disposable5 != null)
                            {
                                disposable5.Dispose();
                            }
                        }
                    }
                    if (!flag2)
                    {
                        strKeyCom = "";
                    }
                    string keyEdu = "";
                    string keyComEdu = "";
                    int num3 = 0;
                    string keyOneComEdu = "";
                    // list collects the cleaned company names for the company-only fallback
                    // search.
                    ArrayList list = new ArrayList();
                    enumerator2 = analy.alWork.GetEnumerator();
                    try
                    {
                        while (enumerator2.MoveNext())
                        {
                            TWork work6 = (TWork) enumerator2.Current;
                            // Counts work entries whose first CJK run is longer than two
                            // characters and stops after two, so keyComEdu joins at most two names
                            // and list holds at most two.
                            if (work6.strCompany.Trim() != "")
                            {
                                string str13 = "[\\u4e00-\\u9fa5]+";
                                Match match4 = new Regex(str13).Match(work6.strCompany.Trim());
                                string str14 = match4.Groups[0].Value.Trim();
                                str13 = "[\\u4e00-\\u9fa5]+";
                                match4 = new Regex(str13).Match(work6.strTitle.Trim());
                                string str15 = match4.Groups[0].Value;
                                // The length test is made on the name before stripping, so a name
                                // that stripping shortens still counts toward the two.
                                if ((str14.Trim() != "") && (str14.Trim().Length > 2))
                                {
                                    num3++;
                                    if ((str14.IndexOf("(") < 0) && (str14.IndexOf("（") < 0))
                                    {
                                        str14 = str14.Replace("分公司", "").Replace("深圳市", "").Replace("深圳", "").Replace("上海", "").Replace("北京", "").Replace("广州市", "").Replace("广州", "").Replace("成都", "").Replace("东莞市", "").Replace("东莞", "").Replace("重庆", "").Replace("有限责任公司", "").Replace("股份有限公司", "").Replace("有限公司", "").Trim();
                                    }
                                    // A name already contained in keyComEdu is not added again, so
                                    // two stints at the same company give one name.
                                    if (keyComEdu.IndexOf(str14) < 0)
                                    {
                                        if (keyComEdu.Trim() == "")
                                        {
                                            keyComEdu = str14.Trim();
                                        }
                                        else
                                        {
                                            keyComEdu = keyComEdu + " and " + str14.Trim();
                                        }
                                    }
                                    // keyOneComEdu keeps the first counted company paired with the
                                    // first CJK run of its title.
                                    if ((keyOneComEdu == "") && (str15.Trim() != ""))
                                    {
                                        keyOneComEdu = str14.Trim() + " and " + str15.Trim();
                                    }
                                    list.Add(str14.Trim());
                                }
                            }
                            if (num3 >= 2)
                            {
                                break;
                            }
                        }
                    }
                    finally
                    {
                        IDisposable disposable6 = enumerator2 as IDisposable;
                        if (disposable6 != null)
                        {
                            disposable6.Dispose();
                        }
                    }
                    // With no " and " in keyComEdu, only one distinct company was found. In that
                    // case company plus title is searched instead, when that pair exists.
                    if ((keyComEdu.Trim().IndexOf(" and ") < 0) && (keyOneComEdu.Trim() != ""))
                    {
                        keyComEdu = keyOneComEdu.Trim();
                    }
                    // Full-text search runs only if at least one of these three keys is set;
                    // strKeyDept and companyKeyDept alone are not enough. Otherwise control falls
                    // through to the form-specific exact lookups below.
                    if (((keyComEdu.Trim() != "") || (strKeyJob.Trim() != "")) || (strKeyCom.Trim() != ""))
                    {
                        // view stays null until a query runs. Each later query runs only while no
                        // rows have been found, so the first query that returns rows decides the
                        // result.
                        DataView view = null;
                        if (((strKeyDept.Trim() != "") && (companyKeyDept.Trim() != "")) && (((view == null) || (view.Count == 0))))
                        {
                            // CONTAINS is SQL Server full-text search, and " and " between terms
                            // requires all of them. Single quotes are doubled so the terms stay
                            // inside the literal, and CRLF is removed. At most five rows are
                            // returned, only those with TempFlag null or 0 and ResumeID below
                            // 99999999.
                            json = "select top 5 ResumeID from ZPResumeInfo_3 where isnull(TempFlag,0)=0 and contains (content,'" + strKeyDept.Replace("\r\n", "").Replace("'", "''") + " and " + companyKeyDept.Replace("\r\n", "").Replace("'", "''") + "') and resumeid<99999999 ";
                            view = access.ExecuteWithQuery(json).Tables[0].DefaultView;
                        }
                        // This query needs at least four work entries and combines the first CJK
                        // runs of the third and fourth company names with companyKeyDept.
                        if (((companyKeyDept.Trim() != "") && (((view == null) || (view.Count == 0)))) && (analy.alWork.Count >= 4))
                        {
                            // Indexes 2 and 3 are the third and fourth entries. An empty name
                            // skips the regex and stays empty, and the check below then skips the
                            // query.
                            string company3 = ((TWork) analy.alWork[2]).strCompany.Trim();
                            if (company3 != "")
                            {
                                string str16 = "[\\u4e00-\\u9fa5]+";
                                Match match5 = new Regex(str16).Match(company3);
                                GroupCollection groups = match5.Groups;
                                company3 = groups[0].Value;
                            }
                            string str4 = ((TWork) analy.alWork[3]).strCompany.Trim();
                            if (str4 != "")
                            {
                                string str17 = "[\\u4e00-\\u9fa5]+";
                                Match match6 = new Regex(str17).Match(str4);
                                GroupCollection groups2 = match6.Groups;
                                str4 = groups2[0].Value;
                            }
                            if (((company3 != "") && (str4 != "")) && (companyKeyDept.Trim() != ""))
                            {
                                json = "select top 5 ResumeID from ZPResumeInfo_3 where isnull(TempFlag,0)=0 and contains (content,'" + company3.Replace("\r\n", "").Replace("'", "''") + " and " + str4.Replace("\r\n", "").Replace("'", "''") + " and " + companyKeyDept.Replace("\r\n", "").Replace("'", "''") + "') and resumeid<99999999  ";
                                view = access.ExecuteWithQuery(json).Tables[0].DefaultView;
                            }
                        }
                        // After that, strKeyCom, keyComEdu and strKeyJob each get one query in
                        // turn.
                        if ((strKeyCom.Trim() != "") && ((view == null) || (view.Count == 0)))
                        {
                            json = "select top 5 ResumeID from ZPResumeInfo_3 where isnull(TempFlag,0)=0 and contains (content,'" + strKeyCom.Trim().Replace("\r\n", "").Replace("'", "''") + "') and resumeid<99999999  ";
                            view = access.ExecuteWithQuery(json).Tables[0].DefaultView;
                        }
                        if ((keyComEdu.Trim() != "") && ((view == null) || (view.Count == 0)))
                        {
                            json = "select top 5 ResumeID from ZPResumeInfo_3 where isnull(TempFlag,0)=0 and contains (content,'" + keyComEdu.Replace("\r\n", "").Replace("'", "''") + "') and resumeid<99999999  ";
                            view = access.ExecuteWithQuery(json).Tables[0].DefaultView;
                        }
                        if ((strKeyJob.Trim() != "") && ((view == null) || (view.Count == 0)))
                        {
                            json = "select top 5 ResumeID from ZPResumeInfo_3 where isnull(TempFlag,0)=0 and contains (content,'" + strKeyJob.Trim().Replace("\r\n", "").Replace("'", "''") + "') and resumeid<99999999  ";
                            view = access.ExecuteWithQuery(json).Tables[0].DefaultView;
                        }
                        // view cannot be null here. The check at the top of this block guarantees
                        // that one of the last three keys is set, and its query runs whenever no
                        // earlier query found rows.
                        if (view.Count > 0)
                        {
                            try
                            {
                                string str19 = "";
                                foreach (DataRowView view2 in view)
                                {
                                    // For form 4, a candidate is dropped only when all of these
                                    // hold: the stored A0101 and the parsed Pusernamejob are both
                                    // longer than one character, neither starts with '*', both
                                    // first characters pass TWebShareData.IsV, and those
                                    // characters differ. For example, stored 张三 against parsed 李四
                                    // is dropped if IsV accepts both.
                                    if (formId == 4)
                                    {
                                        string str20 = GlobalView.GetResumeA0101(int.Parse(view2["ResumeID"].ToString()));
                                        if ((((str20.Length > 1) && (analy.Pusernamejob.Length > 1)) && ((str20.Substring(0, 1) != "*") && (analy.Pusernamejob.Substring(0, 1) != "*"))) && (TWebShareData.IsV(str20.Substring(0, 1)) && TWebShareData.IsV(analy.Pusernamejob.Substring(0, 1))) && (str20.Substring(0, 1) != analy.Pusernamejob.Substring(0, 1)))
                                        {
                                            continue;
                                        }
                                    }
                                    // IDs are collected with a trailing comma that is cut after
                                    // the loop, so "101,205," becomes "101,205".
                                    str19 = str19 + view2["ResumeID"].ToString() + ",";
                                }
                                if (str19.Trim() != "")
                                {
                                    string str21 = "";
                                    // AddCandidate is called only on a hit, with the original
                                    // data. Whatever it writes into the ref string is returned as
                                    // optids.
                                    this.AddCandidate(data, ref str21, num);
                                    str19 = str19.Substring(0, str19.Length - 1);
                                    return new { res = true, resumeids = str19, optids = str21 };
                                }
                            }
                            catch (Exception)
                            {
                            }
                            // Rows that were found but all filtered out, or an exception while
                            // reading them, both end here with iauto 4, and the company fallback
                            // is not tried.
                            return new { res = false, iauto = 4, str = "" };
                        }
                        // The company-only fallback runs when this parameter is "1" and list holds
                        // at least two names. Each name becomes a subquery on
                        // ZPResumeWork.Company, joined with and, so a resume must match every
                        // name.
                        if (GlobalView.GetCompanyFullTextFlagParam() == "1")
                        {
                            try
                            {
                                if (list.Count > 1)
                                {
                                    json = "";
                                    int num4 = 0;
                                    foreach (string str5 in list)
                                    {
                                        num4++;
                                        if (num4 > 3)
                                        {
                                            break;
                                        }
                                        json = json + " (id in (select resumeid from ZPResumeWork where contains (Company ,'" + str5.Replace("'", "''") + "'))) and";
                                    }
                                    if (json.Trim() != "")
                                    {
                                        // Cutting three characters removes the final "and" and
                                        // leaves a trailing space before the rest of the query.
                                        json = json.Substring(0, json.Length - 3);
                                        // This query reads id from zpresumeinfo, takes only
                                        // active=1 rows and puts the newest id first, so the loop
                                        // below reads the ID column.
                                        json = "select top 5 id from zpresumeinfo where active=1 and " + json + " order by id desc";
                                        view = access.ExecuteWithQuery(json).Tables[0].DefaultView;
                                        if (view.Count > 0)
                                        {
                                            try
                                            {
                                                string str6 = "";
                                                foreach (DataRowView view3 in view)
                                                {
                                                    // This is the same form 4 first-character filter as
                                                    // above, applied to the ID column.
                                                    if (formId == 4)
                                                    {
                                                        string str22 = GlobalView.GetResumeA0101(int.Parse(view3["ID"].ToString()));
                                                        if ((((str22.Length > 1) && (analy.Pusernamejob.Length > 1)) && ((str22.Substring(0, 1) != "*") && (analy.Pusernamejob.Substring(0, 1) != "*"))) && (TWebShareData.IsV(str22.Substring(0, 1)) && TWebShareData.IsV(analy.Pusernamejob.Substring(0, 1))) && (str22.Substring(0, 1) != analy.Pusernamejob.Substring(0, 1)))
                                                        {
                                                            continue;
                                                        }
                                                    }
                                                    str6 = str6 + view3["ID"].ToString() + ",";
                                                }
                                                if (str6.Trim() != "")
                                                {
                                                    string str7 = "";
                                                    this.AddCandidate(data, ref str7, num);
                                                    str6 = str6.Substring(0, str6.Length - 1);
                                                    return new { res = true, resumeids = str6, optids = str7 };
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }
                                            // As above, rows found that yield no kept IDs give
                                            // iauto 4.
                                            return new { res = false, iauto = 4, str = "" };
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                // Any exception in the fallback, including a failed query, gives
                                // iauto 6, the same code as finding no rows.
                                return new { res = false, iauto = 6, str = "" };
                            }
                        }
                        return new { res = false, iauto = 6, str = "" };
                    }
                    // No full-text key was available. Form 201605 looks up a resume whose A0101
                    // equals the trimmed parsed name. ExecuteScalar gives the first column of the
                    // first row, and null, DBNull or an empty value count as no match.
                    if ((formId == 201605) && (analy.Pusernamejob.Trim() != ""))
                    {
                        json = "select ID from ZPResumeInfo where A0101='" + analy.Pusernamejob.Trim().Replace("'", "''") + "'";
                        object obj2 = access.ExecuteScalar(json);
                        if ((!Convert.IsDBNull(obj2) && (obj2 != null)) && (obj2.ToString() != ""))
                        {
                            string str23 = "";
                            this.AddCandidate(data, ref str23, num);
                            return new { res = true, resumeids = obj2.ToString(), optids = str23 };
                        }
                    }
                    else if (((formId == 1114) && (analy.alWork.Count > 0)) && (analy.Pusernamejob.Trim() != ""))
                    {
                        // Form 1114 also requires F4 to equal the trimmed first work company. This
                        // lookup uses Pusernamejob without trimming.
                        if (((TWork) analy.alWork[0]).strCompany.Trim() != "")
                        {
                            json = "select ID from ZPResumeInfo where A0101='" + analy.Pusernamejob.Replace("'", "''") + "' and F4='" + ((TWork) analy.alWork[0]).strCompany.Trim().Replace("'", "''") + "'";
                            object obj4 = access.ExecuteScalar(json);
                            if ((!Convert.IsDBNull(obj4) && (obj4 != null)) && (obj4.ToString() != ""))
                            {
                                string str25 = "";
                                this.AddCandidate(data, ref str25, num);
                                return new { res = true, resumeids = obj4.ToString(), optids = str25 };
                            }
                        }
                    }
                    else if ((num == 11) && (keyEdu.Trim() != ""))
                    {
                        json = "select top 1 ResumeID from ZPResumeInfo_3 where isnull(TempFlag,0)=0 and  contains (content,'" + keyEdu.Replace("'", "''") + "') order by resumeid ";
                        object obj5 = access.ExecuteScalar(json);
                        if ((!Convert.IsDBNull(obj5) && (obj5 != null)) && (obj5.ToString() != ""))
                        {
                            string str26 = "";
                            this.AddCandidate(data, ref str26, num);
                            return new { res = true, resumeids = obj5.ToString(), optids = str26 };
                        }
                    }
                    // The page parsed, but no key or exact lookup matched.
                    return new { res = false, iauto = 7, str = new { } };
                }
                return new { res = false, iauto = 8, str = new { } };
            }
            catch (Exception)
            {
                // Any other exception, such as a member missing from the dynamic data or a failed
                // query outside the inner handlers, returns iauto 9.
                return new { res = false, iauto = 9, str = new { } };
            }
        }
    }
}
