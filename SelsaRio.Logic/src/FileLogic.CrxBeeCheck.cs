/*
 * Checks whether a resume page that a browser plugin captured already exists in the local resume
 * database, and saves or tags it depending on settings. HtmlFileAuto2Bee first accepts the page
 * URL only when it matches one of a fixed set of host and path patterns, and maps it to a numeric
 * site flag. It then cleans the captured HTML, parses it with FlagFoxmailResumeAnanly and,
 * depending on GlobalView settings, may auto-save the resume. Next it builds search conditions
 * from the parsed work and education entries and runs up to three duplicate searches over
 * ZPResumeInfo_3 and ZPResumeInfo_4. When none of them finds a match, it falls back to highlight
 * parsing and a keyword tag list. ToLikeCondition rewrites an " and "-joined term list into LIKE
 * clauses for the branch taken when GlobalSqlServerVer() returns 2000.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelsaRio.Entity.Basic;
using LsDataAccess;
using PribeTor;

using SelsaRio.Core;
using System.Data;
using SelsaRio.Logic.ParsingResume;
 


namespace SelsaRio.Logic 
{
    public partial class FileLogic : BaseLogic
    {
 

        /// <summary>
        /// Reads data.url, data.html (an enumerable of raw HTML strings) and, for some site flags,
        /// data.email; strLastSearch is passed only to GetListTags. Every outcome is an anonymous
        /// object whose isok field says whether a match, a save or a tag result was produced. On
        /// most failures a numeric n tells which exit was taken.
        /// </summary>
        public object HtmlFileAuto2Bee(dynamic data, string strLastSearch)
        {
            //显示编辑文件，处理HTML标记，传入PA0103(人员情况)

            //声明临时变量
            string url, tmp;
            // Stays 0 until a host branch below accepts the URL. Later code tests it for the
            // values 5, 11, 12, 13 and 201605 and also passes it to AddCandidate,
            // GetOCRPhoneAndEMail and AddCandidateForZPResumeInfo.
            int zpSitesFlag;
            // Holds the cleaned text of the current HTML element. The regex fallback and
            // GetListTags read it later.
            string strTargetHTML;


            // Any exception thrown anywhere below, including a null data.url or data.html, ends in
            // the catch at the bottom and returns n = 9.
            try
            {
                url = data.url;
                // The URL is lowercased once here, so every host and path substring test below is
                // case-insensitive.
                url = url.ToLower();
                zpSitesFlag = 0;
                strTargetHTML = "";

                #region 简历地址
                // The host tests form one else-if chain, so the first host substring found decides
                // the branch. Each branch either sets zpSitesFlag or returns isok = false at once,
                // so the parsing below never runs for an unrecognised page.
                if (url.IndexOf("zhaopin.com") >= 0)
                {
                    if (url.IndexOf("detail") > 0 || url.IndexOf("viewone") > 0 || url.IndexOf("searchzhaopinresumeinfo") > 0 || url.IndexOf("id=") > 0)
                    {
                        zpSitesFlag = 1;
                    }
                    else
                    {
                        // Rejections return an empty data object and no n code. Only two
                        // rejections carry an n, so callers can tell them apart.
                        return new { isok = false, data = new { } }; //不能取得简历
                    }
                }
                else if (url.IndexOf("fenjianli.com") >= 0)
                {
                    if (url.IndexOf("detail") < 0)
                    {
                        return new { isok = false, data = new { } }; //不能取得简历
                    }
                    else
                    {
                        zpSitesFlag = 2;

                    }

                }
                else if (url.IndexOf("ehire.51job.com") >= 0)
                {
                    if (url.IndexOf("resumeview") < 0)
                    {
                        return new { isok = false, data = new { } }; //不能取得简历
                    }
                    else
                    {
                        zpSitesFlag = 3;

                    }
                }
                else if (url.IndexOf("highpin.cn") >= 0)
                {
                    if (url.ToLower().IndexOf("recommendid") > 0
                          || url.IndexOf("searchzhaopinresumeinfo") > 0
                                || url.IndexOf("haverecommendjobresume") > 0
                               || url.IndexOf("resume?") > 0
                               || url.IndexOf("resumeid") > 0
                               || url.IndexOf("selfacceptresume") > 0
                               || (url.ToLower().IndexOf("detail") > 0 && url.ToLower().IndexOf("resume") > 0))
                    {
                        zpSitesFlag = 4;
                    }
                    else
                    {
                        return new { isok = false, data = new { } }; //不能取得简历
                    }
                }
                else if (url.IndexOf("liepin.com") >= 0 || url.IndexOf("liepin.cn") >= 0)
                {
                    if (url.IndexOf("showresumedetail") < 0)
                    {
                        // Unlike the other host rejections, this one carries n = 1.
                        return new { isok = false, n = 1, data = new { } }; //不能取得简历
                    }
                    else
                    {
                        zpSitesFlag = 5;

                    }
                }
                else if (url.IndexOf("linkedin.com") >= 0)
                {
                    if (url.IndexOf("/in/") < 0)
                    {
                        return new { isok = false, data = new { } }; //不能取得简历
                    }
                    else
                    {
                        zpSitesFlag = 6;
                        
                    }
                }
                else if (url.IndexOf("jobcn.com") >= 0)
                {
                    if (url.IndexOf("view.xhtml") < 0)
                    {
                        return new { isok = false, data = new { } }; //不能取得简历
                    }
                    else
                    {
                        zpSitesFlag = 7;

                    }
                }
                else if (url.IndexOf("zhaopingou.com") >= 0)
                {
                    if (url.IndexOf("detail") < 0)
                    {
                        return new { isok = false, data = new { } }; //不能取得简历
                    }
                    else
                    {
                        zpSitesFlag = 8;

                    }
                }
                else if (url.IndexOf("jianlika.com") >= 0)
                {
                    if (url.IndexOf("resume") < 0 || url.IndexOf("view") < 0)
                    {
                        return new { isok = false, data = new { } }; //不能取得简历
                    }
                    else
                    {
                        zpSitesFlag = 9;

                    }
                }
                else if (url.IndexOf("101pin.com") >= 0)
                {
                    if (url.IndexOf("showresume") < 0)
                    {
                        return new { isok = false, data = new { } }; //不能取得简历
                    }
                    else
                    {
                        zpSitesFlag = 10;
                    }
                }
                else if (url.IndexOf("job5156.com") >= 0)
                {
                    if (url.IndexOf("resume") < 0 || url.IndexOf("view") < 0)
                    {
                        return new { isok = false, data = new { } }; //不能取得简历
                    }
                    else
                    {
                        zpSitesFlag = 11;
                    }
                }
                else if (url.IndexOf("chinahr.com") >= 0)
                {
                    if (url.IndexOf("preview") > 0)
                    {
                        zpSitesFlag = 12;
                    }
                    else
                    {
                        return new { isok = false, data = new { } }; //不能取得简历
                    }
                }
                //暂时写死
                else if (url.IndexOf("51jingying.com") >= 0)
                {
                    if (url.IndexOf("preview") > 0 || url.IndexOf("cv.php?act=showcv") > 0 || url.IndexOf("showcv.php") > 0)
                    {
                        zpSitesFlag = 13;
                    }
                    else
                    {
                        return new { isok = false, data = new { } }; //不能取得简历
                    }
                }
                //58同城
                //201605
                //复制文件 '其他网站解析:58同城等等。(2014年5月4日15:12:05)
                else if (url.IndexOf("58.com") >= 0)
                {
                    // This flag value, 201605, later enables the phone and e-mail lookup and the
                    // empty branch at the end of the method.
                    if (url.IndexOf("resumedetail") > 0)
                    { 
                        //执行解析 (2015年9月1日11:23:55)
                        zpSitesFlag =201605; //2015年9月1日11:23:57
                    }
                    else
                    {
                        return new { isok = false, data = new { } }; //不能取得简历
                    }
                }
                //脉脉(2018年1月19日13:02:59)
                else if (url.IndexOf("maimai.cn") >= 0)
                {
                    if (url.IndexOf("/detail") > 0)
                    {
                        //执行解析 (2015年9月1日11:23:55)
                        zpSitesFlag = 20180119; //2018年1月19日08:53:58
                    }
                    else
                    {
                        return new { isok = false, data = new { } }; //不能取得简历
                    }
                }
                //goodjobs.cn
                else if (url.IndexOf("goodjobs.cn") >= 0)
                {
                    if (url.IndexOf("resume/") > 0 && url.IndexOf("show/") > 0)
                    { 
                        //执行解析 (2015年9月1日11:23:55)
                        zpSitesFlag = 20180119; //2018年1月19日08:53:58
                    }
                    else
                    {
                        return new { isok = false, data = new { } }; //不能取得简历
                    }
                }
                //厦门人事考试网(2017年12月25日09:00:36)
                else if (url.IndexOf("xmrc.com.cn") >= 0)
                {
                    if (url.IndexOf("preview.aspx?id") > 0)
                    { //执行解析 (2015年9月1日11:23:55)
                        zpSitesFlag = 201712; //2017年12月13日16:18:23
                    }
                    else
                    {
                        return new { isok = false, data = new { } }; //不能取得简历
                    }
                }
                //51建设人才网 (2018年3月20日10:25:57)
                else if (url.IndexOf("ent.buildhr.com") > 0)
                {
                    if (url.IndexOf("resume_enterprise_download_preview") > 0)
                    { //执行解析 (2015年9月1日11:23:55)
                        zpSitesFlag = 22222;
                    }
                    else
                    {
                        return new { isok = false, data = new { } }; //不能取得简历
                    }
                }
                else
                {
                    // A URL that matches none of the known hosts returns n = 2.
                    return new { isok = false, n = 2, data = new { } }; //不能取得简历
                }
                #endregion

                //清理文件，进行解析----------开始
                foreach (var data1 in data.html)
                {
                    // Each element of data.html is treated as one raw HTML page. Every path inside
                    // the block below returns, so only the first element is ever processed, and an
                    // empty collection reaches the n = 8 return.
                    tmp = data1;

                    //准备写数据库 (2014年5月5日09:11:40)
                    LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                    string strSQL = "";
                    file_guess fg = new file_guess();

                    ClearHtml ch = new ClearHtml();
                    // The cleaned text from parsehtml1 is passed to the parser alongside the raw
                    // HTML. It is also reused for the 20-character regex fallback and for
                    // GetListTags.
                    strTargetHTML = ch.parsehtml1(tmp);


                    //简历解析


                    //分解出简历完毕，开始解析 //2015年8月30日22:05:28
                    FlagFoxmailResumeAnanly ana = new FlagFoxmailResumeAnanly();
                    int cvid = 0;

                    //自动操作=1并且授权标识=1并且简历标识=空 时才操作
                    //2015年11月5日15:04:59 增加插件接口简历标识的使用
                    if (GlobalView.GetAutoSaveCVFlagParam() == "1" && GlobalView.GetTGRightFlagParam() == "1")
                    {
                        // The two calls differ only in the fifth argument, which is true only when
                        // both the auto-save and the right flags are "1". Afterwards ana exposes
                        // the parsed lists alWork and alEducation and the fields read below.
                        cvid = ana.AnanlyResumeForNewWWW(tmp, strTargetHTML,
                                        user.UserID.ToString(), "", true, true);
                    }
                    else
                    {
                        cvid = ana.AnanlyResumeForNewWWW(tmp, strTargetHTML,
                                        user.UserID.ToString(), "", false, true);
                    }

                    // Auto-save mode "1" saves through AddByPlugCRXAutoSave and then still
                    // continues to the duplicate search below. Mode "2" instead may return early
                    // after saving.
                    if (GlobalView.GetAutoSaveCVFlagParam() == "1")
                    {

                        // Saving is attempted only when the right flag is also "1" and the parser
                        // found at least one work entry.
                        if (GlobalView.GetTGRightFlagParam() == "1" && ana.alWork != null && ana.alWork.Count > 0)
                        {
                            int counterAuto = 0;

                            // A positive return value is treated as the id of the new record.
                            // counterAuto is filled by reference and is used below as the id of an
                            // existing zpresumeinfoAutoSave row when no new record was made.
                            int retnumbers = AddByPlugCRXAutoSave(ana, cvid, ref counterAuto,"");


                            // After AddCandidateAutoSave the flow does not return, so the
                            // duplicate search below still runs for a freshly saved resume.
                            if (retnumbers > 0) //直接加入人才库 //2015年11月17日 16:46:46
                            {
                                string flagOCR = "";
                                AddCandidateAutoSave(data, ref flagOCR, retnumbers, ana.Pusernamejob);

                            }
                            else if(counterAuto>0)
                            {
                                //2017年9月27日11:59:16 发现重复的就执行解析补充联系方式
                                //PhoneSalary这里存放51job手机号码

                                string phone = "";
                                string email = "";

                                // Only flags 5, 201605 and 13 fetch contact data here. For other
                                // sites the existing auto-save row is left unchanged.
                                if (zpSitesFlag == 5 || zpSitesFlag == 201605 || zpSitesFlag == 13)
                                {
                                    if (data.email != null)
                                    {
                                        // GetOCRPhoneAndEMail fills phone and email through its
                                        // ref parameters. When data.email is null the call is
                                        // skipped and both stay empty.
                                        GetOCRPhoneAndEMail(zpSitesFlag, data.email, ref phone, ref email);

                                    }

                                    // Both values are written back to ana even when empty,
                                    // overwriting whatever the parser had put into those fields.
                                    ana.Pphone51job = phone;
                                    ana.Pemail = email;
                                    //电话
                                    strSQL = "";

                                    if (phone.Trim() != "")
                                    {
                                        // Single quotes are doubled because the value is
                                        // concatenated into the SQL text. For example, a'b is
                                        // stored as a''b. The phone number goes to column A0118 of
                                        // the row whose id is counterAuto.
                                        strSQL += " update zpresumeinfoAutoSave set A0118='" + phone.Replace("'", "''") + "' where id= " + counterAuto.ToString();

                                    }

                                    if (email.Trim() != "")
                                    {
                                        // The e-mail address goes to column A0122 of the same row.
                                        // It is appended to the same string, so both updates run
                                        // as one batch.
                                        strSQL += " update zpresumeinfoAutoSave set A0122='" + email.Replace("'", "''") + "' where id= " + counterAuto.ToString();

                                    }

                                    // Nothing is executed when neither a phone number nor an
                                    // e-mail address was found.
                                    if (strSQL.Trim() != "")
                                    {
                                        //更新手机号码等
                                        da.ExecuteNonQuery(strSQL);

                                    }
                                }

                                //结束 


                            }
                        }
                    }
                    else if (GlobalView.GetAutoSaveCVFlagParam() == "2" && GlobalView.GetTGRightFlagParam() == "1" && ana.alWork != null && ana.alWork.Count > 0)
                    {
                        //添加它到数据库备份 //特别增加备份功能 2015年3月15日13:40:57
                        //先从Content字段中取出 姓名,联系电话,邮箱等

                        string phone = "";
                        // This is auto-save mode "2", reached only when the right flag is "1" and
                        // at least one work entry was parsed.
                        string email = "";


                        //前锦程注释，51job不自动解析(2017年10月11日09:29:32)
                        if (zpSitesFlag == 5 || zpSitesFlag == 201605)
                        { 
                            // Only flags 5 and 201605 fetch phone and e-mail here. For other sites
                            // Pphone51job keeps whatever the parser set.
                            GetOCRPhoneAndEMail(zpSitesFlag, data.email, ref phone, ref email);
                            ana.Pphone51job = phone;
                            ana.Pemail = email;
                        }


                        // Mode "2" stores the resume only when a phone number is known, whether it
                        // came from the parser or from the lookup just above.
                        if (ana.Pphone51job.Trim() != "")
                        {

                            // A positive result is the id of the newly stored record.
                            int returnNumber = AddByPlugCRXForZPResumeInfo(ana, cvid);

                            if (returnNumber > 0) //直接加入人才库 //2015年11月17日 16:46:46
                            {
                                string cvtitle = "";
                                // Storing the candidate ends the request right away with t1 =
                                // Pusernamejob and cvid = the new id. This is the only success
                                // path that skips the duplicate search.
                                AddCandidateForZPResumeInfo(zpSitesFlag, data, ref cvtitle, returnNumber, ana.Pphone51job, ana.Pemail);

                                //补空响应
                                return new { isok = true, t1 = ana.Pusernamejob, cvid = returnNumber };

                            }
                        }

                    }


                    // The block is entered on every pass. Each path inside it ends in a return.
                    if (1 == 1)
                    {


                        string shengyu = "";
                        // The primary search condition. In the first loop it ends up holding the
                        // last qualifying entry seen, which is at most the second one.
                        string strZPItemAPP = "";

                        string strLorenzoAPP = "";

                        // Company-only terms, at most two joined by " and ", used by the third
                        // search.
                        string strgongsi = "";

                        // Counts qualifying work entries in the first loop, counted entries in the
                        // second loop and counted schools in the education loop.
                        int nums = 0;



                        string sqlCondition = "";

                        //上级方案
                        string sqlCondition1 = "";

                        #region 根据工作经历计算

                        // Walks the work entries in list order and stops after two qualifying
                        // ones. An entry qualifies when both its company and its title yield an
                        // ideograph run of at least two characters.
                        foreach (TWork cvWork in ana.alWork)
                        {
                            // Entries without both a company and a title are ignored and are not
                            // counted.
                            if (cvWork.strCompany.Trim() != "" && cvWork.strTitle.Trim() != "")
                            {

                                // The pattern takes the first run of CJK ideographs in the range
                                // U+4E00 to U+9FA5. For a company "Acme 销售部", the run is "销售部".
                                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[\u4e00-\u9fa5]+");
                                System.Text.RegularExpressions.Match match = regex.Match(cvWork.strCompany.Trim());
                                System.Text.RegularExpressions.GroupCollection gc = match.Groups;

                                // Group 0 of a failed match has an empty Value, not null, so a
                                // Latin-only company yields "" and the entry fails the length test
                                // below.
                                string companyy = gc[0].Value;
                                System.Text.RegularExpressions.Regex regex1 = new System.Text.RegularExpressions.Regex("[\u4e00-\u9fa5]+");
                                System.Text.RegularExpressions.Match match1 = regex1.Match(cvWork.strTitle.Trim());
                                System.Text.RegularExpressions.GroupCollection gc1 = match1.Groups;

                                string appp = gc1[0].Value;

                                // Both parts must have at least two characters. For example, a
                                // one-ideograph title such as "工" makes the entry not count.
                                if (companyy.Trim() != "" && companyy.Trim().Length >= 2 && appp.Trim() != "" && appp.Trim().Length > 1)
                                {
                                    nums++;
                                    // Builds the full-text form "C and T", which is later placed
                                    // inside CONTAINS.
                                    strZPItemAPP = companyy + " and " + appp.Trim();
                                    if (GlobalView.GlobalSqlServerVer() == 2000)
                                    {
                                        // When GlobalSqlServerVer() returns 2000, the same pair is
                                        // built as two LIKE clauses instead.
                                        strZPItemAPP = " content like '%" + companyy + "%' and content like '%" + appp.Trim() + "%' ";
                                    }

                                    // Adds the start date as a third term. Only the flag-11 lookup
                                    // reads this value.
                                    if (cvWork.strBegin.Trim() != "") //表示存在时间
                                    {

                                        sqlCondition1 = companyy + " and " + appp.Trim() + " and " + cvWork.strBegin;


                                    }

                                    // Only the first qualifying entry fills shengyu and
                                    // strLorenzoAPP, because both are set only while still empty.
                                    if (shengyu.Trim() == "")
                                    {
                                        shengyu = strZPItemAPP;
                                        if (strLorenzoAPP.Trim() == "")
                                        {
                                            strLorenzoAPP = strZPItemAPP;

                                        }
                                    }

                                    // Stripping the listed city names and company-form words runs
                                    // after strZPItemAPP is built, so it only affects the company
                                    // term collected into strgongsi.
                                    if (GlobalView.GetIsExistsCompanyFlagParam() == "1" && companyy.IndexOf("(") < 0 && companyy.IndexOf("（") < 0)
                                    {

                                        //对公司的进一步处理
                                        companyy = companyy.Replace("分公司", "").Replace("深圳市", "").Replace("深圳", "")
                                            .Replace("上海", "").Replace("北京", "").Replace("广州市", "").Replace("广州", "")
                                            .Replace("成都", "").Replace("东莞市", "").Replace("东莞", "").Replace("重庆", "")
                                            .Replace("有限责任公司", "").Replace("股份有限公司", "").Replace("有限公司", "").Trim();

                                    }
                                    // strgongsi is collected only when the CV-exists flag is "1"
                                    // or "2", the same flags that enable the third search.
                                    if (GlobalView.GetCVIsExistsFlagParam() == "2" || GlobalView.GetCVIsExistsFlagParam() == "1")
                                    {
                                        if (companyy.Trim() != "")
                                        {
                                            if (strgongsi.Trim() == "")
                                            {

                                                strgongsi = companyy.Trim();


                                            }
                                            else if (nums == 2)
                                            {

                                                // A second company is appended only on the second
                                                // qualifying entry. If the first company was
                                                // stripped to empty, the second company becomes the
                                                // first term instead.
                                                strgongsi = strgongsi + " and " + companyy.Trim();

                                            }

                                        }
                                    }
                                }
                            }
                            // After two qualifying entries the loop stops, so later work entries
                            // never affect the conditions.
                            if (nums == 2)
                                break;
                        }

                        #endregion

                        // The second pass runs only when no work entry qualified in the first
                        // pass. It accepts Latin-letter names and, for entries after the first,
                        // requires IsV to pass.
                        if (strZPItemAPP.Trim() == "")
                        {

                            nums = 0;
                            foreach (TWork cvWork in ana.alWork)
                            {
                                //工作履历
                                nums++;
                                // A company containing "Co.,Ltd." after its first character is
                                // skipped. The counter is undone first, so the entry does not
                                // count toward the limit of two.
                                if (cvWork.strCompany.IndexOf("Co.,Ltd.") > 0)
                                {
                                    nums--;

                                    continue;
                                }

                                if (cvWork.strCompany.Trim() != "" && cvWork.strTitle.Trim() != "")
                                {
                                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[\u4e00-\u9fa5]+");
                                    System.Text.RegularExpressions.Match match = regex.Match(cvWork.strCompany.Trim());
                                    System.Text.RegularExpressions.GroupCollection gc = match.Groups;

                                    string companyy = gc[0].Value;

                                    // When the company has no ideographs, the first Latin letter
                                    // run is used. If there is none, the whole trimmed company
                                    // text is used.
                                    if (companyy.Trim() == "")
                                    {
                                        System.Text.RegularExpressions.Regex regex1 = new System.Text.RegularExpressions.Regex("[a-zA-Z]+");
                                        System.Text.RegularExpressions.Match match1 = regex1.Match(cvWork.strCompany.Trim());
                                        System.Text.RegularExpressions.GroupCollection gc1 = match1.Groups;
                                        companyy = gc1[0].Value;
                                        if (companyy.Trim() == "")
                                        {
                                            companyy = cvWork.strCompany.Trim();

                                        }
                                    }
                                    else if (companyy.Length >= 2 && companyy.Substring(companyy.Length - 1, 1) == "（")
                                    {

                                        companyy = companyy.Substring(0, companyy.Length - 1);
                                    }

                                    regex = new System.Text.RegularExpressions.Regex("[\u4e00-\u9fa5]+");
                                    match = regex.Match(cvWork.strTitle.Trim());
                                    gc = match.Groups;

                                    string appp = gc[0].Value;

                                    // When the title has no ideographs, the first Latin letter run
                                    // is used. A run longer than 9 letters, such as
                                    // "Administrator" with 13, is dropped, while "Project" from
                                    // "Project Manager" is kept.
                                    if (appp.Trim() == "")
                                    {
                                        System.Text.RegularExpressions.Regex regex1 = new System.Text.RegularExpressions.Regex("[a-zA-Z]+");
                                        System.Text.RegularExpressions.Match match1 = regex1.Match(cvWork.strTitle.Trim());
                                        System.Text.RegularExpressions.GroupCollection gc1 = match1.Groups;
                                        appp = gc1[0].Value;
                                        if (appp.Trim() == "")
                                        {
                                            appp = cvWork.strTitle.Trim();
                                        }
                                        else if (appp.Length > 9)
                                        {
                                            appp = "";

                                        }


                                    }

                                    // For every counted entry after the first, IsV must accept
                                    // either the company or the title. Otherwise the loop ends if
                                    // a condition already exists, or moves on to the next entry.
                                    if (nums != 1 && TWebShareData.IsV(companyy.Trim()) == false && TWebShareData.IsV(appp.Trim()) == false)
                                    {
                                        if (strZPItemAPP.Trim() != "")
                                        {
                                            break;
                                        }

                                        continue;
                                    }


                                    // The full-text condition is set only when both parts have at
                                    // least two characters. Otherwise strZPItemAPP keeps its
                                    // earlier value.
                                    if (companyy.Trim() != "" && companyy.Trim().Length >= 2 && appp.Trim() != "" && appp.Trim().Length > 1)
                                    {

                                        strZPItemAPP = companyy + " and " + appp.Trim();
                                    }

                                    // On this branch the LIKE form overwrites strZPItemAPP without
                                    // the length check above, so even short or empty parts produce
                                    // a condition.
                                    if (GlobalView.GlobalSqlServerVer() == 2000)
                                    {

                                        strZPItemAPP = " content like '%" + companyy.Replace("'", "''") + "%' and content like '%" + appp.Trim().Replace("'", "''") + "%' ";

                                    }

                                    // The start date is added only when company and title passed
                                    // the same length rules as the main condition.
                                    if (cvWork.strBegin.Trim() != ""
                                        && companyy.Trim() != "" && companyy.Trim().Length >= 2
                                        && appp.Trim() != "" && appp.Trim().Length > 1) //表示存在时间
                                    {

                                        sqlCondition1 = companyy + " and " + appp.Trim() + " and " + cvWork.strBegin;

                                    }

                                    // shengyu takes the first value strZPItemAPP reaches here,
                                    // which may still be empty on the first pass.
                                    if (shengyu.Trim() == "")
                                    {
                                        shengyu = strZPItemAPP;
                                    }

                                }

                                // The loop stops after two counted entries, whether or not they
                                // produced a condition.
                                if (nums >= 2)
                                    break;
                            }
                        }
                        // The last work-based fallback uses PF4 and PA0206 from the parser when
                        // both are non-empty.
                        if (strZPItemAPP.Trim() == "" && ana.PF4.Trim() != "" && ana.PA0206.Trim() != "")
                        {
                            //做矽钢这种情况 最近的一份工作没有写 就用下面的
                            if (ana.PA0206.Trim().Length < 40)
                            {
                                // PA0206 is added only when it is shorter than 40 characters. A
                                // 45-character PA0206 leaves PF4 alone as the condition.
                                strZPItemAPP = ana.PF4.Trim() + " and " + ana.PA0206.Trim();
                            }
                            else
                            {
                                strZPItemAPP = ana.PF4.Trim();
                            }

                            if (GlobalView.GlobalSqlServerVer() == 2000)
                            {
                                // ToLikeCondition splits on " and ", so "X and Y" becomes one LIKE
                                // clause per term.
                                strZPItemAPP = ToLikeCondition(strZPItemAPP);
                            }

                        }

                        else if (strZPItemAPP.Trim() == "" && ana.PF2.Trim() != "")
                        {
                            // The quantifier {20} matches exactly 20 ideographs in a row. A
                            // 25-ideograph run yields its first 20 as one full-text phrase.
                            System.Text.RegularExpressions.Regex rxx = new System.Text.RegularExpressions.Regex("[\u4e00-\u9fa5]{20}");
                            System.Text.RegularExpressions.Match matchx = rxx.Match(strTargetHTML);
                            System.Text.RegularExpressions.GroupCollection gcx = matchx.Groups;
                            string strJB112 = gcx[0].Value;
                            if (strJB112.Trim() != "")
                            {
                                strZPItemAPP = strJB112;

                            }

                            if (strZPItemAPP.Trim() == "")
                            {
                                //从 PF2 部分取
                                rxx = new System.Text.RegularExpressions.Regex("[\u4e00-\u9fa5a-zA-Z]{20}");

                                // If the cleaned page has no such run, 20 consecutive letters or
                                // ideographs are taken from PF2 instead.
                                matchx = rxx.Match(ana.PF2.Trim());
                                gcx = matchx.Groups;
                                strJB112 = gcx[0].Value;
                                if (strJB112.Trim() != "")
                                {
                                    strZPItemAPP = strJB112;

                                }
                            }

                            //190便捷简历维护 特别处理
                            if (zpSitesFlag == 12 && strZPItemAPP.Trim() == "")
                            {
                                //从 PF2 部分取
                                rxx = new System.Text.RegularExpressions.Regex("[\u4e00-\u9fa5a-zA-Z]{10}");

                                // For flag 12 only, a shorter 10-character run from PF2 is
                                // accepted when both 20-character searches failed.
                                matchx = rxx.Match(ana.PF2.Trim());
                                gcx = matchx.Groups;
                                strJB112 = gcx[0].Value;
                                if (strJB112.Trim() != "")
                                {
                                    strZPItemAPP = strJB112;

                                }
                            }

                            // The LIKE conversion is skipped when no run was found, so an empty
                            // condition stays empty.
                            if (GlobalView.GlobalSqlServerVer() == 2000 && strZPItemAPP.Trim() != "")
                            {
                                strZPItemAPP = ToLikeCondition(strZPItemAPP);
                            }

                        }


                        #region 第三种方案--------（根据教育经历部分取）

                        // The counter is reset so that education entries are limited to two
                        // independently of the work loops.
                        nums = 0;

                        // Education entries reuse the work entry type: strCompany holds the
                        // school, strDept is the first extra field and strTitle the second.
                        foreach (TWork cvWork in ana.alEducation)
                        {


                            //教育经历
                            nums++;

                            //烟花3边框截出垃圾
                            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("[\u4e00-\u9fa5]+");

                            System.Text.RegularExpressions.Match matc = reg.Match(cvWork.strCompany.Trim());
                            System.Text.RegularExpressions.GroupCollection gcc = matc.Groups;
                            // A school name with no ideographs is skipped and not counted.
                            if (gcc[0].Value.Trim() == "") //2017年11月14日 10:35:19 不是中文的垃圾
                            {
                                nums--;
                                continue;
                            }
                            // A one-character school is counted but sets no condition and cannot
                            // trigger the break below.
                            if (cvWork.strCompany.Trim().Length > 1) //过滤掉单个字的
                            {
                                if (cvWork.strCompany.Trim() != "" && cvWork.strCompany.Trim().Length >= 2 && cvWork.strDept.Trim() != "" && cvWork.strDept.Trim().Length > 1)
                                {
                                    // Preference order: school and strDept, else school and
                                    // strTitle, else school alone. Each needs at least two
                                    // characters. A later entry overwrites the condition, so the
                                    // second counted school wins.
                                    sqlCondition = cvWork.strCompany.Trim() + " and " + cvWork.strDept.Trim();

                                    if (GlobalView.GlobalSqlServerVer() == 2000)
                                    {
                                        sqlCondition = " content like '%" + cvWork.strCompany.Trim().Replace("'", "''") + "%' and content like '%" + cvWork.strDept.Trim().Replace("'", "''") + "%' ";

                                    }
                                }
                                else if (cvWork.strCompany.Trim() != "" && cvWork.strCompany.Trim().Length >= 2 && cvWork.strTitle.Trim() != "" && cvWork.strTitle.Trim().Length > 1)
                                {
                                    sqlCondition = cvWork.strCompany.Trim() + " and " + cvWork.strTitle.Trim();


                                    if (GlobalView.GlobalSqlServerVer() == 2000)
                                    {
                                        sqlCondition = " content like '%" + cvWork.strCompany.Trim().Replace("'", "''") + "%' and content like '%" + cvWork.strTitle.Trim().Replace("'", "''") + "%' ";

                                    }
                                }
                                else if (cvWork.strCompany.Trim() != "" && cvWork.strCompany.Trim().Length >= 2)
                                {

                                    sqlCondition = cvWork.strCompany.Trim();

                                    if (GlobalView.GlobalSqlServerVer() == 2000)
                                    {
                                        sqlCondition = " content like '%" + cvWork.strCompany.Trim().Replace("'", "''") + "%' ";

                                    }
                                }

                                // The loop ends at the second counted entry only when that entry
                                // passed the length check above.
                                if (nums == 2)
                                {
                                    break;
                                }
                            }

                        }

                        // When no education entry produced a condition, the school and major are
                        // taken from the free text in PF1.
                        if (sqlCondition.Trim() == "" && ana.PF1.Trim() != "")
                        {


                            // The pattern takes the leftmost run of letters or ideographs that
                            // ends in two characters from the set 大学中院校. For "X大学计算机" the match is
                            // "X大学", because 计算机 has none of those characters.
                            System.Text.RegularExpressions.Regex rxx = new System.Text.RegularExpressions.Regex("[a-zA-Z\u4e00-\u9fa5]+[大学中院校]{2}");
                            System.Text.RegularExpressions.Match matchx = rxx.Match(ana.PF1);
                            System.Text.RegularExpressions.GroupCollection gcx = matchx.Groups;
                            if (gcx[0].Value != "")
                            {
                                sqlCondition = gcx[0].Value.Trim();

                                // A match ending in a stray 大 is shortened by one character. For
                                // example, "X大学大" from "X大学大专" becomes "X大学".
                                if (sqlCondition.Trim().Length > 2 && sqlCondition.Substring(sqlCondition.Length - 1, 1) == "大")
                                {
                                    sqlCondition = sqlCondition.Substring(0, sqlCondition.Length - 1);
                                }

                            }
                            else
                            {
                                // When that fails, the same search is repeated with a wider set
                                // that adds 初, 高 and 职.
                                rxx = new System.Text.RegularExpressions.Regex("[a-zA-Z\u4e00-\u9fa5]+[初高职大学中院校]{2}");
                                matchx = rxx.Match(ana.PF1);
                                gcx = matchx.Groups;
                                if (gcx[0].Value != "")
                                {
                                    sqlCondition = gcx[0].Value.Trim();

                                    if (sqlCondition.Trim().Length > 2 && sqlCondition.Substring(sqlCondition.Length - 1, 1) == "大")
                                    {
                                        sqlCondition = sqlCondition.Substring(0, sqlCondition.Length - 1);
                                    }

                                }
                            }

                            string xuekeStr = "";
                            // GetEducationalExperienceInfoMajorIndex fills xuekeStr through its
                            // ref parameter. Only its result is used here.
                            ana.GetEducationalExperienceInfoMajorIndex(ana.PF1, ref xuekeStr);

                            // School and major are joined with " and ". A major alone is used when
                            // no school was found. A school alone stays as it is.
                            if (sqlCondition.Trim() != "" && xuekeStr.Trim() != "")
                            {

                                sqlCondition = sqlCondition + " and " + xuekeStr;


                            }
                            else if (xuekeStr.Trim() != "")
                            {
                                sqlCondition = xuekeStr; //只提取专业

                            }

                            if (GlobalView.GlobalSqlServerVer() == 2000 && sqlCondition.Trim() != "")
                            {
                                // The LIKE conversion is applied once, to the final combined
                                // condition.
                                sqlCondition = ToLikeCondition(sqlCondition);
                            }
                        }




                        #endregion


                        // When education produced nothing, the first qualifying work condition is
                        // used as the second term, as long as it differs from the primary one. The
                        // search then requires two different jobs.
                        if (sqlCondition.Trim() == "" && shengyu != strZPItemAPP)
                        {
                            sqlCondition = shengyu;
                        }

                        #region 查询候选人------------------
                        // The search runs only when both a work condition and a second condition
                        // exist. Otherwise control skips to the flag-11 lookup and the tag
                        // results.
                        if (strZPItemAPP.Trim() != "" && sqlCondition.Trim() != "")
                        { //2015年11月20日 14:54:33
                            // Returns up to three ResumeIDs whose content matches both conditions,
                            // ignoring rows whose TempFlag is set. With strZPItemAPP "C and T" and
                            // sqlCondition "S", the text becomes CONTAINS(content,'C and T and
                            // S').
                            strSQL = "select top 3 ResumeID from ZPResumeInfo_3 where isnull(TempFlag,0)=0 and contains (content,'" + strZPItemAPP.Replace("'", "''") + " and " + sqlCondition.Replace("'", "''") + "') ";

                            if (GlobalView.GlobalSqlServerVer() == 2000)
                            {
                                strSQL = "select top 3 ResumeID from ZPResumeInfo_3 where " + strZPItemAPP + " and " + sqlCondition + " order by resumeid ";
                            }
                            // Only the first result table is read, through its default view.
                            DataView dvCandiate = da.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                            if (dvCandiate.Count > 0)
                            {
                                try
                                {


                                    string s = "";

                                    foreach (System.Data.DataRowView drv in dvCandiate)
                                    {
                                        // Builds a comma-separated id list. For example, rows 12
                                        // and 15 give "12,15,".
                                        s += drv["ResumeID"].ToString() + ",";
                                    }

                                    if (s.Trim() != "")
                                    {
                                        string flagocrFS1 = "";
                                       
                                        // AddCandidate runs before the return and fills flagocrFS1
                                        // by reference, which is returned as t.
                                        AddCandidate(data, ref flagocrFS1, zpSitesFlag);
                                       
                                        // The trailing comma is removed, so "12,15," becomes
                                        // "12,15".
                                        s = s.Substring(0, s.Length - 1);
                                        return new { isok = true, list = s, t = flagocrFS1 };
                                    }


                                }
                                catch (Exception e)
                                {

                                }
                                // When the list could not be built or AddCandidate threw, the
                                // exception is swallowed and n = 4 is returned.
                                return new { isok = false, n = 4, data = "" };
                            }
                            else
                            {
                                #region 从租存简历查询
                                // When the CV-exists flag is "2", the same search is repeated
                                // against ZPResumeInfo_4.
                                if (GlobalView.GetCVIsExistsFlagParam() == "2")
                                {
                                    strSQL = "select top 3 ResumeID from ZPResumeInfo_4 where isnull(TempFlag,0)=0 and contains (content,'" + strZPItemAPP.Replace("'", "''") + " and " + sqlCondition.Replace("'", "''") + "') order by resumeid ";
                                    if (GlobalView.GlobalSqlServerVer() == 2000)
                                    {
                                        strSQL = "select top 3 ResumeID from ZPResumeInfo_4 where isnull(TempFlag,0)=0 and " + strZPItemAPP + " and " + sqlCondition + " order by resumeid ";
                                    }

                                    dvCandiate = da.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                                    if (dvCandiate.Count > 0)
                                    {

                                        try
                                        {


                                            string s = "";

                                            foreach (System.Data.DataRowView drv in dvCandiate)
                                            {
                                                s += drv["ResumeID"].ToString() + ",";
                                            }
                                            if (s.Trim() != "")
                                            {
                                                string flagocrFS1 = "";
                                                
                                                AddCandidate(data, ref flagocrFS1, zpSitesFlag);
                                              

                                                s = s.Substring(0, s.Length - 1);
                                                return new { isok = true, list = s, t = flagocrFS1 };

                                            }
                                        }
                                        catch (Exception e)
                                        {

                                        }
                                        // Rows were found in ZPResumeInfo_4, but building the
                                        // reply failed.
                                        return new { isok = false, n = 5, data = "" };
                                    }


                                }
                                #endregion
                                #region 到人才库查询
                                // The third search runs when the CV-exists flag is "1" or "2". It
                                // uses company terms and the second condition.
                                if (GlobalView.GetCVIsExistsFlagParam() == "2" || GlobalView.GetCVIsExistsFlagParam() == "1")
                                {
                                    if (strgongsi.Trim() != "" && sqlCondition.Trim() != "")
                                    {
                                        // When there are several work entries and the first
                                        // qualifying condition differs from the primary one, the
                                        // first job's condition replaces the company list.
                                        if (ana.alWork.Count > 1 && strLorenzoAPP.Trim() != "" && strZPItemAPP != strLorenzoAPP)
                                        {
                                            //数据库一
                                            strSQL = "select top 3 ResumeID from ZPResumeInfo_3 where isnull(TempFlag,0)=0 and contains (content,'" + strLorenzoAPP.Replace("'", "''") + " and " + sqlCondition.Replace("'", "''") + "') ";
                                            if (GlobalView.GlobalSqlServerVer() == 2000)
                                            {
                                                strSQL = "select top 3 ResumeID from ZPResumeInfo_3 where isnull(TempFlag,0)=0 and " + strLorenzoAPP + " and " + sqlCondition + " ";
                                            }

                                        }
                                        else
                                        {
                                            //数据库一 2015年11月19日 14:23:03 增强这里，前次工作不存在就使用现次工作的
                                            strSQL = "select top 3 ResumeID from ZPResumeInfo_3 where isnull(TempFlag,0)=0 and contains (content,'" + strgongsi.Replace("'", "''") + " and " + sqlCondition.Replace("'", "''") + "') order by resumeid ";
                                            if (GlobalView.GlobalSqlServerVer() == 2000)
                                            {
                                                strSQL = "select top 3 ResumeID from ZPResumeInfo_3 where isnull(TempFlag,0)=0 and " + ToLikeCondition(strgongsi) + " and " + sqlCondition + " order by resumeid ";
                                            }

                                        }




                                        // This query result reuses the same view variable as the
                                        // first search.
                                        dvCandiate = da.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                                        if (dvCandiate.Count > 0)
                                        {

                                            try
                                            {


                                                string s = "";

                                                foreach (System.Data.DataRowView drv in dvCandiate)
                                                {
                                                    s += drv["ResumeID"].ToString() + ",";
                                                }

                                                if (s.Trim() != "")
                                                {
                                                    string flagocrFS1 = "";
                                                  
                                                    AddCandidate(data, ref flagocrFS1, zpSitesFlag);
                                                    

                                                    s = s.Substring(0, s.Length - 1);
                                                    return new { isok = true, list = s, t = flagocrFS1 };

                                                }



                                            }
                                            catch (Exception e)
                                            {

                                            }
                                            // Rows were found by the company search, but building
                                            // the reply failed.
                                            return new { isok = false, n = 5, data = "" };
                                        }
                                    }
                                }

                                #endregion

                            }

                            #region 到历史数据库查询

                            //到历史数据库查询 
                            //特别增加历史数据库检索 特别功能 //2014年11月24日11:54:01
                            if (GlobalView.GetParsingResumeFlagParam() == "1")         //增加授权判断
                            {






                                // Reached only after every duplicate search that ran found no
                                // rows, and only when the parsing-resume flag is "1". Any
                                // exception inside falls back to the plain tag result.
                                try
                                {
                                    // The highlight parser runs only when the AI right flag is
                                    // "1".
                                    if (GlobalView.GetAIRightFlagParam() == "1")
                                    {
                                        sqlConcateno rule = new sqlConcateno();
                                        ZPResumeInfo sqlparser = new ZPResumeInfo();//获得简历基本信息、工作经历
                                        // Only education level, birthday and the two lists are
                                        // copied into the record passed to the parser. The ID is
                                        // set to 0.
                                        sqlparser.ID = 0;
                                        sqlparser.A0124 = ana.Pxueli;
                                        sqlparser.A0103 = ana.PbirthDay;

                                        if (ana.alWork != null)
                                        {
                                            List<SelsaRio.Logic.ParsingResume.Work> list = new List<SelsaRio.Logic.ParsingResume.Work>();
                                            // The loop walks from the last entry to the first, so
                                            // sqlparser.work lists the entries in the reverse of
                                            // ana.alWork's order.
                                            for (int j = ana.alWork.Count - 1; j >= 0; j--)
                                            {
                                                PribeTor.TWork work = (PribeTor.TWork)ana.alWork[j];
                                                SelsaRio.Logic.ParsingResume.Work w = new SelsaRio.Logic.ParsingResume.Work();
                                                w.YearB = work.strBegin;
                                                w.YearE = work.strEnd;
                                                w.Company = work.strCompany;
                                                // The title is mapped to F1 and the detail text to
                                                // F5.
                                                w.F1 = work.strTitle;
                                                w.F5 = work.strDetail;
                                                list.Add(w);
                                            }
                                            sqlparser.work = list;
                                        }
                                        if (ana.alEducation != null)
                                        {
                                            List<SelsaRio.Logic.ParsingResume.Education> list = new List<SelsaRio.Logic.ParsingResume.Education>();
                                            for (int j = ana.alEducation.Count - 1; j >= 0; j--)
                                            {
                                                PribeTor.TWork work = (PribeTor.TWork)ana.alEducation[j];
                                                SelsaRio.Logic.ParsingResume.Education w = new SelsaRio.Logic.ParsingResume.Education();
                                                w.YearB = work.strBegin;
                                                w.YearE = work.strEnd;
                                                // The school, strDept and strTitle are mapped to
                                                // School, F1 and F2.
                                                w.School = work.strCompany;
                                                w.F1 = work.strDept;
                                                w.F2 = work.strTitle;
                                                list.Add(w);
                                            }
                                            sqlparser.edu = list;
                                        }

                                        if (sqlparser != null)
                                        {
                                            ParsingResumeHighlights tags = new ParsingResumeHighlights();
                                            // parsingResumeMain returns the bad and good highlight
                                            // lists that the reply below reports.
                                            ParseResutle tagResult = tags.parsingResumeMain(sqlparser);


                                            List<String> listKeyWordTag = new List<string>();
                                            if (GlobalView.GetAutoTagsFlagParam() == "1")
                                            {
                                                // Tags are computed only when the auto-tags flag is
                                                // "1". Otherwise an empty list is returned.
                                                listKeyWordTag = GetListTags(strTargetHTML, strLastSearch);
                                            }


                                            if (tagResult != null)
                                            {
                                                // A non-empty highlight list adds badwords and
                                                // goodwords to the reply. path is always empty here.
                                                if (tagResult.badInfo.Count > 0 || tagResult.goodInfo.Count > 0)
                                                {
                                                    //重拟定义接口
                                                    string _fp = "";
                                                    return new { isok = true, list = "0", path = _fp, badwords = tagResult.badInfo, goodwords = tagResult.goodInfo, tags = listKeyWordTag, autoTag = GlobalView.GetTagHighlightFlagParam() };


                                                }

                                            }
                                            // Without highlights, the reply still carries the tag
                                            // list, which may be empty, and the tag-highlight
                                            // setting.
                                            return new { isok = true, list = "0", path = "", tags = listKeyWordTag, autoTag = GlobalView.GetTagHighlightFlagParam() };

                                        }
                                        else
                                        {
                                            if (GlobalView.GetAutoTagsFlagParam() == "1")
                                            {
                                                List<String> listKeyWordTag = GetListTags(strTargetHTML, strLastSearch);
                                                if (listKeyWordTag.Count > 0)
                                                {


                                                    return new { isok = true, list = "0", path = "", tags = listKeyWordTag, autoTag = GlobalView.GetTagHighlightFlagParam() };

                                                }
                                                else
                                                {

                                                    return new { isok = true, list = "0", path = "" };

                                                }

                                            }

                                        }



                                    }
                                    else
                                    {
                                        // Without the AI right, only a tag result is possible.
                                        // When auto-tags is off, control falls through to the
                                        // checks after this section.
                                        if (GlobalView.GetAutoTagsFlagParam() == "1")
                                        {
                                            List<String> listKeyWordTag = GetListTags(strTargetHTML, strLastSearch);
                                            if (listKeyWordTag.Count > 0)
                                            {


                                                return new { isok = true, list = "0", path = "", tags = listKeyWordTag, autoTag = GlobalView.GetTagHighlightFlagParam() };

                                            }
                                            else
                                            {

                                                return new { isok = true, list = "0", path = "" };

                                            }

                                        }
                                    }


                                }
                                catch (Exception e)
                                {

                                    // On an exception in highlight parsing, the method still tries
                                    // to return a tag result instead of failing.
                                    if (GlobalView.GetAutoTagsFlagParam() == "1")
                                    {
                                        List<String> listKeyWordTag = GetListTags(strTargetHTML, strLastSearch);
                                        if (listKeyWordTag.Count > 0)
                                        {


                                            return new { isok = true, list = "0", path = "", tags = listKeyWordTag, autoTag = GlobalView.GetTagHighlightFlagParam() };

                                        }
                                        else
                                        {

                                            return new { isok = true, list = "0", path = "" };

                                        }

                                    }

                                }
                            }
                            else
                            {

                                // When the parsing-resume flag is not "1", only tags are offered.
                                if (GlobalView.GetAutoTagsFlagParam() == "1")
                                {

                                    List<String> listKeyWordTag = GetListTags(strTargetHTML, strLastSearch);
                                    if (listKeyWordTag.Count > 0)
                                    {


                                        return new { isok = true, list = "0", path = "", tags = listKeyWordTag, autoTag = GlobalView.GetTagHighlightFlagParam() };

                                    }
                                    else
                                    {

                                        return new { isok = true, list = "0", path = "" };

                                    }

                                }

                            }
                            // Reached when none of the branches above returned, for example when
                            // auto-tags is off.
                            if (GlobalView.GetAutoTagsFlagParam() == "1")
                            {
                                List<String> listKeyWordTag = GetListTags(strTargetHTML, strLastSearch);
                                if (listKeyWordTag.Count > 0)
                                {


                                    return new { isok = true, list = "0", path = "", tags = listKeyWordTag, autoTag = GlobalView.GetTagHighlightFlagParam() };

                                }
                                else
                                {

                                    return new { isok = true, list = "0", path = "" };

                                }

                            }
                            #endregion

                            // Conditions existed and every search ran, but nothing could be
                            // returned.
                            return new { isok = false, n = 6, data = "" };
                        }
                        #endregion
                        // For flag 201605 with a non-empty Pusernamejob, nothing is done here, so
                        // control goes straight to the tag result.
                        if (zpSitesFlag == 201605 && ana.Pusernamejob.Trim() != "")
                        {


                        }
                        else if (zpSitesFlag == 11 && sqlCondition1.Trim() != "")
                        {
                            // For flag 11 only, one more lookup uses company, title and start date
                            // as a single full-text condition and takes the first row.
                            sqlCondition1 = "select top 1 ResumeID from ZPResumeInfo_3 where isnull(TempFlag,0)=0 and  contains (content,'" + sqlCondition1.Replace("'", "''") + "') order by resumeid ";

                            var obj = da.ExecuteScalar(sqlCondition1);
                            // Both DBNull and null are checked, because ExecuteScalar yields one
                            // of them when no row matches.
                            if (!Convert.IsDBNull(obj) && obj != null && obj.ToString() != "")
                            {
                                string flagocrFS1 = "";
                              
                                AddCandidate(data, ref flagocrFS1, zpSitesFlag);


                                return new { isok = true, list = obj.ToString(), t = flagocrFS1 };

                            }
                        }


                        // The last fallback, used when no search condition could be built: the tag
                        // list if auto-tags is on.
                        if (GlobalView.GetAutoTagsFlagParam() == "1")
                        {
                            List<String> listKeyWordTag = GetListTags(strTargetHTML, strLastSearch);
                            if (listKeyWordTag.Count > 0)
                            {


                                return new { isok = true, list = "0", path = "", tags = listKeyWordTag, autoTag = GlobalView.GetTagHighlightFlagParam() };

                            }
                            else
                            {

                                return new { isok = true, list = "0", path = "" };

                            }

                        }


                        // No condition, no flag-11 hit and auto-tags off.
                        return new { isok = false, n = 7, data = new { } };

                    }

                }


                // Reached only when data.html has no elements.
                return new { isok = false, n = 8, data = new { } };

            }
            catch (Exception e)
            {

                // Any exception, from URL handling through parsing, saving or querying, ends here.
                return new { isok = false, n = 9, data = new { } };
            }
        }

        /// <summary>
        /// Turns "A and B" into " content like '%A%' and content like '%B%' ". Each term is trimmed
        /// and its single quotes are doubled.
        /// </summary>
        private static string ToLikeCondition(string terms)
        {
            string result = "";
            // Splitting on the exact text " and " means a term containing "and" without
            // surrounding spaces stays whole.
            foreach (string term in terms.Split(new string[] { " and " }, StringSplitOptions.None))
            {
                // Empty pieces are skipped. For "A and  and B" the split yields "A", "" and "B",
                // giving two clauses.
                if (term.Trim() == "") continue;
                // The first clause is prefixed with a space and later ones with "and ". For "C and
                // T" the result is " content like '%C%' and content like '%T%' ".
                result += (result == "" ? " " : "and ") + "content like '%" + term.Trim().Replace("'", "''") + "%' ";
            }
            return result;
        }
    }
}
