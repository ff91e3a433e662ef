/*
 * Builds a guessed candidate profile for one stored resume. GetGuessCandidate reads two content
 * columns for the resume id taken from fileId and runs a local resume analyzer over them. When
 * that analyzer returns code 20 or 28 and a global flag is on, non-empty fields from a remote
 * parse service are laid over its results. The analyzer's fields are then normalized into a
 * file_guess (location, expected cities, salary, gender, birth date, work, education and project
 * lists, industry, function) and wrapped in a one-item GusseCandidate list. City2To3 completes
 * truncated place names before the home location lookup, and StringToBase64Str encodes the raw
 * content for the remote request. Most steps sit inside try blocks that swallow exceptions, so a
 * failure leaves fields unset instead of aborting the call.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.PageModels;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {

        #region 简历


        /// <summary>
        /// 获取智能简历
        /// </summary>
        /// <returns></returns>
        public List<GusseCandidate> GetGuessCandidate(string fileId)
        {
            // One data-access object serves every query in this method: the two content reads and,
            // when the demo flag is on, the KeyLinkedin inserts.
            LsDataAccess.TDataAccess sql = new LsDataAccess.TDataAccess();
            string strSQLTmp = "";

            int iResumeId;
            // fileId carries two leading characters before the numeric resume id, so "ab123"
            // yields 123. TryParse leaves iResumeId at 0 when the rest is not numeric, and the
            // queries then look up ResumeID=0, but the int.Parse at the end of the method still
            // throws for such input. A fileId shorter than two characters throws here from
            // Substring.
            int.TryParse(fileId.Substring(2, fileId.Length - 2), out iResumeId);

            strSQLTmp = "select content from zpresumeinfo_3 where ResumeID=" + iResumeId;
            // Both reads use the same DBNull/null check, so a missing row becomes an empty string
            // and the later ToString calls never see null.
            object objFile1616 = sql.ExecuteScalar(strSQLTmp);
            if (Convert.IsDBNull(objFile1616) || objFile1616 == null)
            {
                objFile1616 = "";
            }

            strSQLTmp = "select content from zpresumeinfo_4 where ResumeID=" + iResumeId;
            // The zpresumeinfo_4 content is used raw: it goes straight to the analyzer, is
            // Base64-encoded for the remote parse, is stored by the demo inserts and is re-parsed
            // by the fallback work-history analysis.
            object objContent = sql.ExecuteScalar(strSQLTmp);
            if (Convert.IsDBNull(objContent) || objContent == null)
            {
                objContent = "";
            }

            // guess collects every normalized field and becomes cand.extract at the end.
            file_guess guess = new file_guess();

            PribeTor.ClearHtml c3 = new PribeTor.ClearHtml();

            string parsestr = "";
            // Only the zpresumeinfo_3 content is passed through ClearHtml before analysis, and the
            // cleaned text becomes the analyzer's second argument.
            parsestr = c3.parsehtml20220510(objFile1616.ToString());

            PribeTor.FlagFoxmailResumeAnanly ffr = new PribeTor.FlagFoxmailResumeAnanly();
            // The returned integer code drives the rest of the flow. 20 or 28 enables the remote
            // merge, 1114, 4, 1 and 2 select demo inserts, and 2 also triggers the email check
            // further down. GetCVSource maps the code to guess.sourceFrom. The ffr fields read
            // from here on hold the parsed values.
            int iTmp = ffr.AnanlyResumeForNewWWW(objContent.ToString(), parsestr, user.UserID.ToString(), "", true, true);

            // The remote parse runs only for codes 20 and 28, and only when GetGuessCVFlagParam
            // returns "1". Otherwise the local analysis stands alone.
            if (iTmp == 20 || iTmp == 28)
            {
                //数据体部分
                if (GlobalView.GetGuessCVFlagParam() == "1")
                {
                    // Any exception from encoding, the HTTP call or deserialization is swallowed,
                    // which leaves ffr exactly as the local analyzer set it.
                    try
                    {
                        // The service receives the raw content as Base64 under resume_base, with a
                        // fixed file_name of Resume.html, serialized as a JSON object.
                        string base64 = StringToBase64Str(objContent.ToString());

                        Dictionary<string, string> para = new Dictionary<string, string>();
                        para.Add("resume_base", base64);
                        para.Add("file_name", "Resume.html");

                        string postData = JsonConvert.SerializeObject(para);

                        string res = XiaoXiHttpsConnect.CreatePostHttpResponse(XiaoxiURL.ResumeParseBase(0, 1, 0, "general", "general"), postData, Encoding.UTF8, "POST", null);
                        // A null response, or an errorcode other than "0", skips the merge.
                        if (res != null)
                        {
                            ResumeResult result = JsonConvert.DeserializeAnonymousType(res, new ResumeResult());
                            if (result.errorcode == "0")
                            {
                                // ModifyResume turns the service result into a second analyzer
                                // object. Each of its lists or strings replaces ffr's value only
                                // when it is non-empty, so local values survive wherever the
                                // service returned nothing. For example, an empty remote alWork
                                // keeps the locally found jobs, while a non-empty remote Pemail
                                // overwrites the local one.
                                PribeTor.FlagFoxmailResumeAnanly ffr2 = ResumeClass.ModifyResume(result);
                                if (ffr2.alWork.Count > 0)
                                {
                                    ffr.alWork = ffr2.alWork;
                                }
                                if (ffr2.alEducation.Count > 0)
                                {
                                    ffr.alEducation = ffr2.alEducation;
                                }
                                if (ffr2.alProject.Count > 0)
                                {
                                    ffr.alProject = ffr2.alProject;
                                }
                                // Only the name is trimmed before the emptiness test, so a
                                // whitespace-only name does not overwrite the local one. The other
                                // string fields are compared untrimmed.
                                if (ffr2.Pusernamejob.Trim() != "")
                                {
                                    ffr.Pusernamejob = ffr2.Pusernamejob;
                                }
                                if (ffr2.Pphone51job != "")
                                {
                                    ffr.Pphone51job = ffr2.Pphone51job;
                                }

                                if (ffr2.Pemail != "")
                                {
                                    ffr.Pemail = ffr2.Pemail;
                                }
                                if (ffr2.PbirthDay != "")
                                {
                                    ffr.PbirthDay = ffr2.PbirthDay;
                                }
                                if (ffr2.PjobuseSex != "")
                                {
                                    ffr.PjobuseSex = ffr2.PjobuseSex;
                                }
                                if (ffr2.Pxueli != "")
                                {
                                    ffr.Pxueli = ffr2.Pxueli;
                                }
                                if (ffr2.PjuzhuAdd != "")
                                {
                                    ffr.PjuzhuAdd = ffr2.PjuzhuAdd;
                                }
                            }
                        }

                    }
                    catch (Exception)
                    {

                    }

                }

            }
            // When the demo flag is on, the raw content is archived in KeyLinkedin with a Type
            // label chosen by the code. Single quotes are doubled so the text fits inside the SQL
            // string literal. Codes other than 1114, 4, 1 and 2 insert nothing.
            if (GlobalView.GetDemoSystemFlagParam() == "1")
            {
                if (iTmp == 1114)
                {
                    //领英
                    strSQLTmp = "insert into KeyLinkedin (content,Type) values ('" + objContent.ToString().Replace("'", "''") + "','领英')";
                    sql.ExecuteNonQuery(strSQLTmp);
                }
                else if (iTmp == 4)
                {
                    //insert 
                    strSQLTmp = "insert into KeyLinkedin (content,Type) values ('" + objContent.ToString().Replace("'", "''") + "','猎聘英文')";
                    sql.ExecuteNonQuery(strSQLTmp);
                }
                else if (iTmp == 1)
                {
                    //insert 
                    strSQLTmp = "insert into KeyLinkedin (content,Type) values ('" + objContent.ToString().Replace("'", "''") + "','智联英文')";
                    sql.ExecuteNonQuery(strSQLTmp);
                }
                else if (iTmp == 2)
                {
                    //insert 
                    strSQLTmp = "insert into KeyLinkedin (content,Type) values ('" + objContent.ToString().Replace("'", "''") + "','51job英文')";
                    sql.ExecuteNonQuery(strSQLTmp);
                }
            }
            // sourceFrom depends only on the analyzer code, so it is set whether or not the remote
            // merge ran.
            guess.sourceFrom = GlobalView.GetCVSource(iTmp);
            // A fixed marker text is removed from Pxueli before GetEducationEnglish maps it.
            guess.education = GlobalView.GetEducationEnglish(ffr.Pxueli.Replace("微信号", ""));
            //1 添加地址
            ffr.PjuzhuAdd = City2To3(ffr.PjuzhuAdd);
            guess.location = new basic_location { id = GlobalView.GetGlobalCityBM(ffr.PjuzhuAdd), name = ffr.PjuzhuAdd };

            //2 添加期望工作地点
            if (ffr.PA0202.Trim() != "")
            {
                guess.city = new basic_location { id = 0, name = ffr.PA0202 };
                // Every listed separator, ASCII or full-width, becomes a comma, so "A；B~C" turns
                // into "A,B,C". citymc receives the result of CityMCListToBMList on the untouched
                // text.
                guess.citybm = ffr.PA0202.Trim().Replace(";", ",").Replace(" ", ",").Replace("、", ",").Replace("；", ",").Replace("-", ",").Replace("—", ",").Replace("–", ",").Replace("～", ",").Replace("．", ",").Replace("~", ",");
                guess.citymc = GlobalView.CityMCListToBMList(ffr.PA0202);
            }

            if (ffr.PA0202.Trim() == "" && ffr.PqiwangWorkAddress != "")
            {
                guess.city = new basic_location { id = 0, name = ffr.PqiwangWorkAddress };
                guess.citybm = ffr.PqiwangWorkAddress.Trim().Replace(";", ",").Replace(" ", ",").Replace("、", ",").Replace("；", ",").Replace("-", ",").Replace("—", ",").Replace("–", ",").Replace("～", ",").Replace("．", ",").Replace("~", ",");
                guess.citymc = GlobalView.CityMCListToBMList(ffr.PqiwangWorkAddress);
            }

            //3 年薪水
            if (ffr.PannualSalary != "")
            {
                // annualSalary is set only when IsNum accepts the text. Anything else leaves it at
                // its default.
                if (TWebShareData.IsNum(ffr.PannualSalary))
                {
                    guess.annualSalary = Convert.ToDecimal(ffr.PannualSalary);
                }
            }

            //4 手机号
            guess.mobile = ffr.Pphone51job;
            //性别
            if (ffr.PjobuseSex == "男")
            {
                // Male (男) maps to "1", female (女) to "2" below, and any other value, empty
                // included, to "0".
                guess.gender = "1";
            }
            else if (ffr.PjobuseSex == "女")
            {
                guess.gender = "2";
            }
            else
            {
                guess.gender = "0";
            }

            //工作经验(多个)
            string s1 = "";
            // This first experience is a placeholder built from single-job fields, and it lasts
            // only if the alWork branch below does not run. Company text over 28 characters is cut
            // to 26, so a 30-character name keeps 26 characters while 27 or 28 characters pass
            // unchanged.
            s1 = ffr.PF4.Trim();
            if (s1.Length > 28)
            {
                s1 = s1.Substring(0, 26);
            }

            List<basic_experiences> experiences = new List<basic_experiences>();
            basic_experiences experience = new basic_experiences();
            // The client id is the constant 11 here and in every other experience entry built
            // below.
            experience.client = new basic_client { id = 11, name = s1 };
            experience.title = ffr.PA0206;
            experience.start = ffr.WorkBegin1.Replace("/", "-").Replace(".", "-");
            s1 = ffr.WorkEnd1;
            // A leading dash is dropped from a string longer than three characters, so "-2020.05"
            // becomes "2020.05" and then "2020-05". A short value such as "-05" is kept as is.
            if (s1.IndexOf("-") == 0 && s1.Length > 3)
            {
                s1 = s1.Substring(1, s1.Length - 1);
            }
            experience.end = s1.Replace("/", "-").Replace(".", "-");
            // An end containing 至 or 今 marks an ongoing job: end is cleared and is_current is set,
            // overriding the normalized value just assigned.
            if (ffr.WorkEnd1.IndexOf("至") >= 0 || ffr.WorkEnd1.IndexOf("今") >= 0)
            {
                experience.end = "";
                experience.is_current = true;
            }
            experiences.Add(experience);

            guess.experiences = experiences;
            guess.chineseName = ffr.Pusernamejob;
            // Both name fields get the same parsed name, and no separate English name is derived.
            guess.englishName = ffr.Pusernamejob;

            // A null birthday becomes an empty string, so the IndexOf calls below never meet null.
            if (ffr.PbirthDay != null)
            {
                // Year, month and day markers become dashes, with the day marker dropped, so
                // "1990年3月5日" turns into "1990-3-5".
                guess.dateOfBirth = ffr.PbirthDay.Replace("年", "-").Replace("月", "-").Replace("日", "");
            }
            else
            {
                guess.dateOfBirth = "";
            }
            // Only the first matching single-digit month in this chain is padded, and only when
            // the dash is not at position 0. "1990-3-5" becomes "1990-03-5" and the day stays
            // unpadded. Two-digit months such as "-11-" never match.
            if (guess.dateOfBirth.IndexOf("-1-") > 0)
            {
                guess.dateOfBirth = guess.dateOfBirth.Replace("-1-", "-01-");
            }
            else if (guess.dateOfBirth.IndexOf("-2-") > 0)
            {
                guess.dateOfBirth = guess.dateOfBirth.Replace("-2-", "-02-");
            }
            else if (guess.dateOfBirth.IndexOf("-3-") > 0)
            {
                guess.dateOfBirth = guess.dateOfBirth.Replace("-3-", "-03-");
            }
            else if (guess.dateOfBirth.IndexOf("-4-") > 0)
            {
                guess.dateOfBirth = guess.dateOfBirth.Replace("-4-", "-04-");
            }
            else if (guess.dateOfBirth.IndexOf("-5-") > 0)
            {
                guess.dateOfBirth = guess.dateOfBirth.Replace("-5-", "-05-");
            }
            else if (guess.dateOfBirth.IndexOf("-6-") > 0)
            {
                guess.dateOfBirth = guess.dateOfBirth.Replace("-6-", "-06-");
            }
            else if (guess.dateOfBirth.IndexOf("-7-") > 0)
            {
                guess.dateOfBirth = guess.dateOfBirth.Replace("-7-", "-07-");
            }
            else if (guess.dateOfBirth.IndexOf("-8-") > 0)
            {
                guess.dateOfBirth = guess.dateOfBirth.Replace("-8-", "-08-");
            }
            else if (guess.dateOfBirth.IndexOf("-9-") > 0)
            {
                guess.dateOfBirth = guess.dateOfBirth.Replace("-9-", "-09-");
            }
            try
            {
                // A three-character value with 岁 last is an age and is turned into a birth year.
                // For "25岁" the result is the current year minus 25, as a bare year string. If the
                // two leading characters are not digits, int.Parse throws and the catch also skips
                // the dept assignment below.
                if (guess.dateOfBirth.Trim().Length == 3 && guess.dateOfBirth.Trim().IndexOf("岁") == 2)
                {
                    guess.dateOfBirth = Convert.ToString(DateTime.Now.Year - int.Parse(guess.dateOfBirth.Trim().Substring(0, 2)));
                }

                guess.dept = ffr.PDept;
            }
            catch (Exception)
            {

            }

            guess.email = ffr.Pemail;
            // For analyzer code 2, a non-empty email is discarded when the raw zpresumeinfo_3
            // content contains a fixed site marker anywhere past its first character.
            if (iTmp == 2)
            {
                //无忧
                if (guess.email.Trim() != "")
                {
                    if (objFile1616.ToString().IndexOf("无忧精英网") > 0)
                    {
                        guess.email = "";
                    }
                }
            }

            // When GetAutoEmailFlagParam is on and neither phone nor email was parsed, a generated
            // address replaces the email. It is a random number from 20000000 up to but not
            // including 2117797226, followed by the user id and "@PP.cn". The test reads ffr, not
            // guess, so an email cleared by the code-2 check above does not trigger it.
            if (GlobalView.GetAutoEmailFlagParam() == "1")
            {
                if (ffr.Pphone51job.Trim() == "" && ffr.Pemail.Trim() == "")
                {
                    //使用自动取得的电子邮件
                    Random rd = new Random();
                    guess.email = rd.Next(20000000, 2117797226) + user.UserID.ToString() + "@PP.cn";
                }
            }

            //工作经验
            bool bWork = false;
            // This outer try covers every remaining section. An exception outside the per-item
            // catches abandons the sections after it, and the candidate is still returned with
            // whatever was set so far.
            try
            {
                // Once alWork has entries, the placeholder experience is discarded, even if every
                // item is then skipped. bWork records whether at least one item was kept, and that
                // decides whether the fallback analysis runs.
                if (ffr.alWork != null && ffr.alWork.Count > 0)
                {
                    guess.experiences = new List<basic_experiences>();
                    guess.experiences.Clear();
                    foreach (PribeTor.TWork tw in ffr.alWork)
                    {
                        try
                        {
                            // An item is skipped when company and title are both blank, or when
                            // title and detail are both blank. A non-empty title alone is enough
                            // to keep an entry.
                            if (tw.strCompany.Trim() == "" && tw.strTitle == "")
                            {
                                continue;
                            }
                            if (tw.strTitle == "" && tw.strDetail.Trim() == "")
                            {
                                continue;
                            }

                            bWork = true;
                            basic_experiences empty1111 = new basic_experiences();
                            string strTltmp = tw.strCompany;
                            // Company names longer than 99 characters are cut to 80. Names of 81
                            // to 99 characters are kept whole.
                            if (strTltmp.Length > 99)
                            {
                                strTltmp = strTltmp.Substring(0, 80);
                            }
                            // The order matters: "&#160;" and "&#x20;" are removed first, then any
                            // remaining "&#" is stripped. Reversing this would leave the digits of
                            // those entities in the text.
                            basic_client cp2 = new basic_client { id = 11, name = strTltmp.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "") };

                            // The city id comes from GetGlobalCityBM applied to the job's own city
                            // text.
                            cp2.city = new basic_city { id = GlobalView.GetGlobalCityBM(tw.strCity), name = tw.strCity };

                            empty1111.client = cp2;
                            // Only the title also decodes &amp; to & before the entity cleanup.
                            empty1111.title = tw.strTitle.Replace("&amp;", "&").Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                            // Start and end share one normalization: / and . become dashes, 至 is
                            // removed, and 年 and 月 become dashes, so "2018年5月" gives "2018-5-".
                            empty1111.start = tw.strBegin.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                            s1 = tw.strEnd;
                            if (s1.IndexOf("-") == 0 && s1.Length > 3)
                            {
                                s1 = s1.Substring(1, s1.Length - 1);
                            }
                            empty1111.end = s1.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");

                            // The check reads the raw strEnd, because 至 has already been stripped
                            // from the normalized end.
                            if (tw.strEnd.IndexOf("至") >= 0 || tw.strEnd.IndexOf("今") >= 0)
                            {
                                empty1111.end = "";
                                empty1111.is_current = true;
                            }
                            // Running the double-newline replacement twice collapses longer runs:
                            // four newlines become two, then one.
                            empty1111.description = tw.strDetail.Replace("\n\n", "\n").Replace("\n\n", "\n").Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                            guess.experiences.Add(empty1111);
                        }
                        catch
                        {

                        }
                    }
                }

                // This fallback runs when no work item survived. The raw zpresumeinfo_4 content is
                // cleaned by parsehtmlfortj and analyzed by TJAnalysis, and its items pass the
                // same filters. Here company names are neither truncated nor entity-cleaned, and
                // titles do not decode &amp;. A null or empty result leaves guess.experiences as
                // it was.
                if (!bWork)
                {
                    PribeTor.TJAnalysis tj = new PribeTor.TJAnalysis();
                    parsestr = c3.parsehtmlfortj(objContent.ToString());
                    ArrayList al = tj.AnalysisMain(parsestr);
                    if (al != null && al.Count > 0)
                    {
                        guess.experiences = new List<basic_experiences>();
                        guess.experiences.Clear();
                        foreach (PribeTor.TWork tw in al)
                        {
                            try
                            {
                                if (tw.strCompany.Trim() == "" && tw.strTitle == "")
                                {
                                    continue;
                                }
                                if (tw.strTitle == "" && tw.strDetail.Trim() == "")
                                {
                                    continue;
                                }

                                bWork = true;
                                basic_experiences empty = new basic_experiences();
                                basic_client cp = new basic_client { id = 11, name = tw.strCompany };

                                cp.city = new basic_city { id = GlobalView.GetGlobalCityBM(tw.strCity), name = tw.strCity };

                                empty.client = cp;
                                empty.title = tw.strTitle.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                empty.start = tw.strBegin.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                s1 = tw.strEnd;
                                if (s1.IndexOf("-") == 0 && s1.Length > 3)
                                {
                                    s1 = s1.Substring(1, s1.Length - 1);
                                }
                                empty.end = s1.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");

                                if (tw.strEnd.IndexOf("至") >= 0 || tw.strEnd.IndexOf("今") >= 0)
                                {
                                    empty.end = "";
                                    empty.is_current = true;
                                }
                                empty.description = tw.strDetail.Replace("\n\n", "\n").Replace("\n\n", "\n").Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                guess.experiences.Add(empty);
                            }
                            catch
                            {

                            }
                        }
                    }
                }

                if (ffr.PPX1 != null)
                {
                    // PPX1 is copied to PX1 here. When no project list exists, it also becomes the
                    // single project description below.
                    guess.PX1 = ffr.PPX1.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                }

                //自我评估
                if (ffr.PAdvantage != null)
                {
                    guess.advantage = ffr.PAdvantage.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                }
                //教育经历
                if (ffr.alEducation != null && ffr.alEducation.Count > 0)
                {
                    // Education entries handle begin and end like jobs but never skip items. A
                    // null strBegin just leaves start unset, while a null strEnd throws and the
                    // item is dropped by its catch.
                    guess.educationexperiences = new List<basic_experiencesedu>();
                    guess.educationexperiences.Clear();
                    foreach (PribeTor.TWork tw in ffr.alEducation)
                    {
                        try
                        {
                            basic_experiencesedu empty = new basic_experiencesedu();
                            if (tw.strBegin != null)
                            {
                                empty.start = tw.strBegin.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                            }
                            s1 = tw.strEnd;
                            if (s1.IndexOf("-") == 0 && s1.Length > 3)
                            {
                                s1 = s1.Substring(1, s1.Length - 1);
                            }
                            empty.end = s1.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                            if (tw.strEnd.IndexOf("至") >= 0 || tw.strEnd.IndexOf("今") >= 0)
                            {
                                empty.end = "";
                                empty.is_current = true;
                            }

                            string strTltmp = tw.strCompany;
                            // School names over 50 characters are cut to 40, and departments over
                            // 30 characters are cut to 24.
                            if (strTltmp.Length > 50)
                            {
                                strTltmp = strTltmp.Substring(0, 40);
                            }
                            empty.company_name = strTltmp.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");

                            empty.title = tw.strDept.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                            if (empty.title.Length > 30)
                            {
                                empty.title = empty.title.Substring(0, 24);
                            }
                            // f6 holds the mapped degree code and f6mc the raw text. Raw degree
                            // text over 20 characters is cut to just its first 2.
                            if (tw.strTitle.Trim() != "")
                            {
                                empty.f6 = GlobalView.GetEducationEnglish(tw.strTitle);
                                empty.f6mc = tw.strTitle;

                                if (empty.f6mc.Length > 20)
                                {
                                    empty.f6mc = empty.f6mc.Substring(0, 2);
                                }
                            }
                            if (tw.strIndustry != null)
                            {
                                empty.f7 = tw.strIndustry;
                            }


                            // f10 and f11 hold the string forms of School985 and School211 for the
                            // school name, computed only when the name is not blank.
                            if (empty.company_name.Trim() != "")
                            {
                                empty.f10 = ffr.School985(empty.company_name).ToString();
                                empty.f11 = ffr.School211(empty.company_name).ToString();
                            }

                            // Detail text over 400 characters is cut to 250, and text of 400 or
                            // fewer characters is kept.
                            if (tw.strDetail.Trim() != "")
                            {
                                empty.f8 = tw.strDetail.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                if (empty.f8.Length > 400)
                                {
                                    empty.f8 = empty.f8.Substring(0, 250);
                                }
                            }
                            guess.educationexperiences.Add(empty);
                        }
                        catch
                        {

                        }
                    }
                }
                else
                {
                    // Without an education list, PA0110 becomes a single entry holding only f8,
                    // with the same 400-to-250 cut. A null PA0110 leaves educationexperiences
                    // unset.
                    if (ffr.PA0110 != null)
                    {
                        guess.educationexperiences = new List<basic_experiencesedu>();
                        guess.educationexperiences.Clear();
                        basic_experiencesedu empty = new basic_experiencesedu();
                        empty.f8 = ffr.PA0110.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                        if (empty.f8.Length > 400)
                        {
                            empty.f8 = empty.f8.Substring(0, 250);
                        }

                        guess.educationexperiences.Add(empty);
                    }
                }

                //项目经历
                if (ffr.alProject != null && ffr.alProject.Count > 0)
                {
                    // Project entries mirror education. strCompany becomes the project name, cut
                    // to 40 characters when over 50. Titles over 30 are cut to 24, and
                    // descriptions over 3000 are cut to 2900. The description also decodes &amp;
                    // to &.
                    guess.projectexperiences = new List<basic_experiencesproject>();
                    guess.projectexperiences.Clear();
                    foreach (PribeTor.TWork tw in ffr.alProject)
                    {
                        try
                        {
                            basic_experiencesproject empty = new basic_experiencesproject();
                            if (tw.strBegin != null)
                            {
                                empty.start = tw.strBegin.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                            }
                            s1 = tw.strEnd;
                            if (s1.IndexOf("-") == 0 && s1.Length > 3)
                            {
                                s1 = s1.Substring(1, s1.Length - 1);
                            }
                            empty.end = s1.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");

                            if (tw.strEnd.IndexOf("至") >= 0 || tw.strEnd.IndexOf("今") >= 0)
                            {
                                empty.end = "";
                                empty.is_current = true;
                            }

                            string strTltmp = tw.strCompany;
                            if (strTltmp.Length > 50)
                            {
                                strTltmp = strTltmp.Substring(0, 40);
                            }
                            empty.project_name = strTltmp.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");

                            empty.title = tw.strTitle.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                            if (empty.title.Length > 30)
                            {
                                empty.title = empty.title.Substring(0, 24);
                            }
                            if (tw.strDetail.Trim() != "")
                            {
                                empty.description = tw.strDetail.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("&amp;", "&").Replace("</div>", "");
                                if (empty.description.Length > 3000)
                                {
                                    empty.description = empty.description.Substring(0, 2900);
                                }
                            }
                            guess.projectexperiences.Add(empty);
                        }
                        catch
                        {

                        }
                    }
                }
                else
                {
                    // Without a project list, PPX1 becomes one project that has only a
                    // description, cut the same way.
                    if (ffr.PPX1 != null)
                    {
                        guess.projectexperiences = new List<basic_experiencesproject>();
                        guess.projectexperiences.Clear();
                        basic_experiencesproject empty = new basic_experiencesproject();
                        empty.description = ffr.PPX1.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                        if (empty.description.Length > 3000)
                        {
                            empty.description = empty.description.Substring(0, 2900);
                        }

                        guess.projectexperiences.Add(empty);
                    }
                }


                // Industry and function are set only when the lookup returns a non-zero id. A name
                // that maps to 0 leaves the field unset.
                if (ffr.PA0203.Trim() != "")
                {
                    int iPA1214 = GlobalView.GetGlobalIndustryIntBM(ffr.PA0203);
                    if (iPA1214 != 0)
                    {
                        guess.industry = new Option { id = iPA1214, name = ffr.PA0203 };
                    }

                }
                if (ffr.PA0204.Trim() != "")
                {
                    int iPA1215 = GlobalView.GetGlobalFunctionIntBM(ffr.PA0204);
                    if (iPA1215 != 0)
                    {
                        guess.function = new Option { id = iPA1215, name = ffr.PA0204 };
                    }

                }
            }
            catch
            {

            }

            // The result is always a one-element list. id and _id repeat the numeric part of
            // fileId through int.Parse, while uuidname keeps the whole fileId.
            List<GusseCandidate> list = new List<GusseCandidate>();
            GusseCandidate cand = new GusseCandidate();
            cand.id = int.Parse(fileId.Substring(2, fileId.Length - 2));
            cand._id = cand.id;
            cand.ext = "html";
            cand.dateAdded = DateTime.Now;
            cand.type = "candidate";
            cand.uuidname = fileId;
            cand.active = true;
            cand.originname = "简历原件";
            cand.extract = guess;


            list.Add(cand);

            return list;
        }



        /// <summary>
        /// Completes a fixed set of two-character truncated place names to their full form by exact
        /// match, so 乌鲁 becomes 乌鲁木齐. Any other input, including an already complete name, is
        /// returned unchanged, and a null argument fails every comparison and comes back as null.
        /// </summary>
        public string City2To3(string strffrPjuzhuAdd)
        {
            if (strffrPjuzhuAdd == "黑龙")
            {
                strffrPjuzhuAdd = "黑龙江";
            }
            else if (strffrPjuzhuAdd == "马鞍")
            {
                strffrPjuzhuAdd = "马鞍山";
            }
            else if (strffrPjuzhuAdd == "秦皇")
            {
                strffrPjuzhuAdd = "秦皇岛";
            }
            else if (strffrPjuzhuAdd == "石家")
            {
                strffrPjuzhuAdd = "石家庄";
            }
            else if (strffrPjuzhuAdd == "驻马")
            {
                strffrPjuzhuAdd = "驻马店";
            }
            else if (strffrPjuzhuAdd == "哈尔")
            {
                strffrPjuzhuAdd = "哈尔滨";
            }
            else if (strffrPjuzhuAdd == "牡丹")
            {
                strffrPjuzhuAdd = "牡丹江";
            }
            else if (strffrPjuzhuAdd == "佳木")
            {
                strffrPjuzhuAdd = "佳木斯";
            }
            else if (strffrPjuzhuAdd == "连云")
            {
                strffrPjuzhuAdd = "连云港";
            }
            else if (strffrPjuzhuAdd == "张家")
            {
                strffrPjuzhuAdd = "张家港";
            }
            else if (strffrPjuzhuAdd == "井冈")
            {
                strffrPjuzhuAdd = "井冈山";
            }
            else if (strffrPjuzhuAdd == "景德")
            {
                strffrPjuzhuAdd = "景德镇";
            }
            else if (strffrPjuzhuAdd == "攀枝")
            {
                strffrPjuzhuAdd = "攀枝花";
            }
            else if (strffrPjuzhuAdd == "呼和")
            {
                strffrPjuzhuAdd = "呼和浩特";
            }
            else if (strffrPjuzhuAdd == "乌鲁")
            {
                strffrPjuzhuAdd = "乌鲁木齐";
            }
            else if (strffrPjuzhuAdd == "香格")
            {
                strffrPjuzhuAdd = "香格里拉";
            }
            else if (strffrPjuzhuAdd == "齐齐")
            {
                strffrPjuzhuAdd = "齐齐哈尔";
            }



            return strffrPjuzhuAdd;
        }


        /// <summary>
        /// 字符串转Base64
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string StringToBase64Str(string str)
        {
            string strResult = string.Empty;
            // The text is encoded as UTF-8 bytes before Base64, which is the form
            // GetGuessCandidate sends as resume_base. GetBytes runs outside the try, so a null str
            // throws here. If the Base64 conversion throws, the original string is returned
            // unencoded.
            byte[] bytes = Encoding.GetEncoding("UTF-8").GetBytes(str);
            try
            {
                strResult = Convert.ToBase64String(bytes);
            }
            catch
            {
                strResult = str;
            }
            return strResult;
        }


        #endregion

    }
}
