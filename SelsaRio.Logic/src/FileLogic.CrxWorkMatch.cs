/*
 * Turns pasted resume HTML into either a short list of matching stored resume IDs or a parsed
 * resume object, and gates candidate creation behind a configuration flag. HtmlFileAuto4 cleans
 * the page and parses it with PribeTor.FlagFoxmailResumeAnanly. It then builds full-text search
 * terms from the first work entries and queries ZPResumeInfo_3 for up to five IDs. AssignAuto runs
 * the same parser and fills the code fields through GlobalView lookups. Both methods return from
 * inside their loop, so only the first element of data.html is ever processed.
 */
using System;
using SelsaRio.Entity;
using SelsaRio.Core;
using System.Web;
using log4net;
using SelsaRio.Entity.Basic;
using System.Data;
using Newtonsoft.Json;

namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {

        /// <summary>
        /// Returns status true with comma-separated ids, or status false with a code. Code 7 means
        /// no usable work entry, 6 means no rows matched, 4 means the ids could not be collected, 8
        /// means data.html was empty, and 9 means any exception.
        /// </summary>
        public Object HtmlFileAuto4(dynamic data, string strLastSearch)
        {
            try
            {
                // Lower-cased here so the host check below is case-insensitive; the later check on
                // data.url is case-sensitive and matches anywhere in the string.
                string nyly = ((string)data.url).ToLower();
                foreach (var ee in data.html)
                {
                    string html = (string)ee;
                    LsDataAccess.TDataAccess RsReadAccess = new LsDataAccess.TDataAccess();
                    string strsql = "";

                    string strhtml = html;
                    // With the flag set to "1", this exact highlight span is reduced to a bare
                    // span before parsing, so the highlight styling never reaches the parser.
                    if (GlobalView.GetAutoTagsFlagParam() == "1")
                    {
                        strhtml = strhtml.Replace("<span class=\"pp-plugin-highlight\" style=\"background-color: yellow;width: auto;margin: 0;\">", "<span>");
                    }
                    // IndexOf equal to 0 means the URL starts with this host; only those pages get
                    // FormatUnicode applied.
                    if (nyly.IndexOf("https://h.liepin.com") == 0)
                    {
                        strhtml = FormatUnicode(strhtml);
                    }
                    PribeTor.ClearHtml list = new PribeTor.ClearHtml();
                    string conten = list.parsehtml1(strhtml);

                    string huoqulaiy = "";
                    if (data.url != null && data.url.IndexOf("https://lpt.liepin.com/") >= 0)
                    {
                        huoqulaiy = "猎聘企业版Hr.html";
                    }

                    PribeTor.FlagFoxmailResumeAnanly rs = new PribeTor.FlagFoxmailResumeAnanly();
                    // The parser receives both the raw HTML and the tag-stripped text from
                    // parsehtml1, and fills rs.alWork used below.
                    rs.AnanlyResumeForNewWWW(strhtml, conten, user.UserID.ToString(), huoqulaiy, true, true);

                    string dt = "";
                    string dv = "";
                    int dyflag = 0;
                    int hsflag = 0;

                    // dt collects up to two "(company and title)" pairs and dv up to two titles.
                    // Only entries with both parts non-empty count toward dt.
                    foreach (PribeTor.TWork rswork in rs.alWork)
                    {
                        string strcompany = rswork.strCompany.Trim();
                        // Each value is cut at its first "(" and then at its first space, keeping
                        // only the first word. For example, "Acme (Beijing) Ltd" becomes "Acme "
                        // and then "Acme". A "(" or space at index 0 is left alone because the
                        // test is greater than 0.
                        if (strcompany.IndexOf("(") > 0)
                        {
                            strcompany = strcompany.Substring(0,strcompany.IndexOf("("));
                        }
                        if (strcompany.IndexOf(" ") > 0)
                        {
                            strcompany = strcompany.Substring(0, strcompany.IndexOf(" ")).Trim();
                        }

                        string strtitle = rswork.strTitle.Trim();
                        if (strtitle.IndexOf("(") > 0)
                        {
                            strtitle = strtitle.Substring(0, strtitle.IndexOf("("));
                        }
                        if (strtitle.IndexOf(" ") > 0)
                        {
                            strtitle = strtitle.Substring(0, strtitle.IndexOf(" ")).Trim();
                        }
                        if (dyflag < 2)
                        {
                            if (strcompany.Trim() != "" && strtitle.Trim() != "")
                            {
                                dyflag++;
                                dt += " (" + strcompany.Trim() + " and " + strtitle.Trim() + ") or";
                            }
                        }
                        if (hsflag < 2)
                        {
                            if (strtitle.Trim() != "")
                            {
                                hsflag++;
                                dv += " " + strtitle.Trim() + " or";
                            }                                   
                        }
                    }
                    // Drops the trailing "or". For example, " (Acme and Java) or" becomes " (Acme
                    // and Java) ", a valid CONTAINS condition.
                    if (dt.Trim() != "")
                    {
                        dt = dt.Substring(0,dt.Length - 2);
                    }
                    if (dv.Trim() != "")
                    {
                        dv = dv.Substring(0, dv.Length - 2);
                    }

                    // When neither string holds a term, the page yields no search at all and code
                    // 7 is returned.
                    if (dt.Trim() != "" || dv.Trim() != "")
                    {
                        DataView dv1 = null;
                        if (dt.Trim() != "")
                        {
                            // Single quotes are doubled so the terms stay inside the SQL string
                            // literal. The query returns the five highest ResumeIDs below 99999999
                            // that are not flagged as temporary.
                            strsql = "select top 5 ResumeID from ZPResumeInfo_3 where isnull(TempFlag,0)=0 and contains (content,'" + dt.Replace("'", "''") + "') and resumeid<99999999 order by resumeid desc";

                            dv1 = RsReadAccess.ExecuteWithQuery(strsql).Tables[0].DefaultView;
                        }
                        if (dv.Trim() != "")
                        {
                            // The title-only search is a fallback. It runs only when the
                            // company-and-title search was skipped or found nothing.
                            if (dv1==null||dv1.Count == 0)
                            {
                                strsql = "select top 5 ResumeID from ZPResumeInfo_3 where isnull(TempFlag,0)=0 and contains (content,'" + dv.Trim().Replace("\r\n", "").Replace("'", "''") + "') and resumeid<99999999 order by resumeid desc";

                                dv1 = RsReadAccess.ExecuteWithQuery(strsql).Tables[0].DefaultView;
                            }
                        }

                        // dv1 is non-null here, because at least one of the two queries ran in
                        // this branch.
                        if (dv1.Count > 0)
                        {
                            try
                            {
                                string strss = "";
                                
                                foreach(DataRowView dvr in dv1)
                                {
                                    strss += dvr["ResumeID"].ToString() + ",";
                                }
                                if (strss.Trim() != "")
                                {
                                    string mc = "";
                                    // Removes the final comma, so rows 12 and 10 give "12,10".
                                    strss = strss.Substring(0, strss.Length - 1);
                                    return new { status = true, ids = strss, msg = mc };
                                }
                            }
                            catch (Exception ex)
                            {
                                return new { status = false, code = 4, result = "" };
                            }

                            return new { status = false, code = 4, result = "" };
                        }
                        else
                        {
                            return new { status = false, code = 6, result = "" };
                        }

                    }
                    else
                    {
                        //网页格式暂时没有判断出来
                        return new { status = false, code = 7, result = new { } };
                    }
                }
                return new { status = false, code = 8, result = new { } };
            }
            catch(Exception ex3)
            {
                return new { status = false, code = 9, result = new { } };
            }
        }
    
        
        /// <summary>
        /// Always reports status false and echoes the given id back.
        /// </summary>
        public Object AssignAutoTemp(int id)
        {
            return new { status = false, id = id, result = new { } };
        }

        /// <summary>
        /// Returns the parsed resume with status true, or status false when either configuration
        /// flag is "0", data.html is empty, or anything throws.
        /// </summary>
        public Object AssignAuto(dynamic data)
        {
            try
            {
                if (GlobalView.GetCVAnanlyRightFlagParam() == "0")
                {
                    return new { status = false, result = new { } };
                }
                if (GlobalView.GetAssignAutoFlagParam() == "0")
                {
                    return new { status = false, result = new { } };
                }
                foreach (var ee in data.html)
                {
                    string html = (string)ee;

                    PribeTor.ClearHtml list = new PribeTor.ClearHtml();
                    string conten = list.parsehtml1(html);

                    string huoqulaiy = "";

                    PribeTor.FlagFoxmailResumeAnanly rs = new PribeTor.FlagFoxmailResumeAnanly();
                    rs.AnanlyResumeForNewWWW(html, conten, user.UserID.ToString(), huoqulaiy, true, true);

                    // Each code field is filled only when its text field is present. The
                    // work-address check does not trim, so a whitespace-only value still triggers
                    // a lookup.
                    if (rs.Pxueli != null && rs.Pxueli.Trim() != "")
                    {
                        rs.PxueliBM = GlobalView.GetGlobalXueLiBM(rs.Pxueli);
                    }

                    if (rs.PjuzhuAdd != null && rs.PjuzhuAdd.Trim() != "")
                    {
                        // City codes are converted to strings because the BM fields are assigned
                        // string values.
                        rs.PjuzhuAddBM = GlobalView.GetGlobalCityBM(rs.PjuzhuAdd).ToString();
                    }

                    if (rs.PhukouAdd != null && rs.PhukouAdd.Trim() != "")
                    {
                        rs.PhukouAddBM = GlobalView.GetGlobalCityBM(rs.PhukouAdd).ToString();
                    }

                    if (rs.PqiwangWorkAddress != null && rs.PqiwangWorkAddress != "")
                    {
                        rs.PqiwangWorkAddressBM = GlobalView.GetGlobalCityBM(rs.PqiwangWorkAddress).ToString();
                    }


                    return new { status = true, resume = rs };


                }
                return new { status = false, result = new { } };
            }            
            catch (Exception ex3)
            {
                return new { status = false, result = new { } };

            }
        }

        /// <summary>
        /// When the analysis flag is "0", returns an error entity without calling AddCandidate.
        /// Otherwise it delegates with 0 as the third argument. struuidname is passed by ref, so
        /// any value AddCandidate assigns reaches the caller.
        /// </summary>
        public SelsaRio.Entity.BaseEntity<String, String> AddCandidateOpen(dynamic data,ref string struuidname)
        {
            if (GlobalView.GetCVAnanlyRightFlagParam() == "0")
            {
                return new SelsaRio.Entity.BaseEntity<String, String>()
                {
                    status = false,
                    message = "接口没有打开，联系供应商。"
                };

            }
            var result = this.AddCandidate(data,ref struuidname, 0);
            return result;            
        }
    }
}
