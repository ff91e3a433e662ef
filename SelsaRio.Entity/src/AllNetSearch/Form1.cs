/*
 * Wraps a remote resume service for three flows: searching resumes, showing one resume's detail,
 * and buying a resume's contact details. Database counters guard each of these flows. Every remote
 * call is built the same way. A business JSON object is flattened by execute into sorted,
 * URL-escaped form fields along with timestamp, method, appKey and session. getSigParam then
 * hashes the unescaped body between two copies of the secret, and the body plus the sign is
 * posted. Search hits become basic_candidate items whose md5id is the encrypted resume id, and the
 * detail, purchase and lookup methods turn that token back into the id. SaveJObject stores bought
 * contacts in KeyTGDown and bumps the shared purchase count in ySysParams, while per-user daily
 * search and view counts live in KeyAllNetCnt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace SelsaRio.Entity.AllNetSearch
{
    /// <summary>
    /// Holds no per-instance state besides the static secret; each method creates its own
    /// TDataAccess, so the only links between methods are the database rows they share and the
    /// md5id token format.
    /// </summary>
    public class Form1
    {
        /// <summary>
        /// Every request signature uses this value: getSigParam puts it before and after the
        /// unescaped request body before hashing, so changing it changes every sign sent.
        /// </summary>
        private static string secret = "YOUR_APP_SECRET";//创建应用的时候获取的应用密钥

        public Form1()
        {
        }

        /// <summary>
        /// 判断是否下载过，如果下载过则返回true，如果没有下载过则返回false
        /// </summary>
        public bool HaveDownloadFlag(string md5id)
        {
            int iPerID = 0;
            {
                // The token is the value GetBasicCandidateByDataRowViewForAllNet builds with
                // DESPassWord.EncryptDES; nothing here catches, so a token that fails to decrypt
                // or parse as an int throws to the caller.
                iPerID = Int32.Parse(DESPassWord.DecryptDES(md5id));
                LsDataAccess.TDataAccess adoData = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select count(1) from KeyTGDown where ResumeID=" + iPerID.ToString();
                // Any KeyTGDown row for the id counts as downloaded, whichever user bought it,
                // because DownUser is not part of the filter.
                if (adoData.ExecuteScalar(strSQL).ToString() == "0")
                    return false;
                return true;

            }

        }

        //获取下载的简历信息
        public object button3Click(string md5id, int iUserID)
        {
            int iPerID = 0;
            {
                // Decrypts the token back to the resume id; a bad token throws to the caller
                // before any database or remote work.
                iPerID = Int32.Parse(DESPassWord.DecryptDES(md5id));
                LsDataAccess.TDataAccess adoData = new LsDataAccess.TDataAccess();
                string strSQL = "";
                // A resume already stored in KeyTGDown is answered from the table without a remote
                // call and without touching the purchase count, so a resume is bought only once.
                strSQL = "select ResumeName,Mobile,Email from KeyTGDown where ResumeID=" + iPerID.ToString();
                DataView dv = adoData.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                if (dv.Count > 0)
                {
                    // The cached row is reshaped into a code/data object with email, mobile, name
                    // and personResumeId, the same data fields SaveJObject reads, so both paths
                    // give callers one layout.
                    string jsonData = "{\"code\":0,\"data\":{\"email\":\"" + dv[0]["Email"].ToString() + "\",\"mobile\":\"" + dv[0]["Mobile"].ToString() + "\",\"name\":\"" + dv[0]["ResumeName"].ToString() + "\",\"personResumeId\":" + iPerID.ToString() + "},\"success\":true}";
                    JObject jAll = JObject.Parse(jsonData);
                    return jAll;
                }
                int iPageDownload11 = 0;
                int iPageDownLoadMax11 = 0;

                //获取限制下载简历的条数
                strSQL = "select isnull(EditFormat,'0') EditFormat,isnull(ParamValue,'0') ParamValue from ySysParams where ParamName='PPTGAllNetCV'";
                // EditFormat holds the purchase limit and ParamValue the running count that
                // SaveJObject increments; isnull turns missing values into 0, and if the row is
                // absent both locals stay 0.
                SqlDataReader drr = adoData.ExecuteReader(strSQL);
                while (drr.Read())
                {
                    iPageDownload11 = Int32.Parse(drr["EditFormat"].ToString());
                    iPageDownLoadMax11 = Int32.Parse(drr["ParamValue"].ToString());
                }
                drr.Close();
                adoData.Close();
                // Purchases stop once the count reaches the limit: with EditFormat 100 and
                // ParamValue 100 the used-up message returns, while ParamValue 99 lets the
                // purchase go on. A missing parameter row gives 0 <= 0 and blocks every purchase.
                if (iPageDownload11 <= iPageDownLoadMax11)
                {
                    string jsonData = "{ \"status\" : false, \"message\":  \"已经用完\" }";
                    JObject jAll = JObject.Parse(jsonData);
                    return jAll;
                }


                string serviceUrl = "http://ybapi.lie100.com/router/rest.htm";
                string method = "online.resume.buy.resume";
                // The id and ReturnContact = true are serialized, and execute turns each top-level
                // property of that JSON into its own form field.
                BuyResume buyResume = new BuyResume();
                buyResume.ResumeId = iPerID;
                buyResume.ReturnContact = true;
                string resume = JsonConvert.SerializeObject(buyResume);
                // No session is passed, so execute adds a session key with a null value, which
                // ends up as an empty session field in the signed body.
                string sys_param = execute(method, resume, null);
                string sign = getSigParam(sys_param, secret);
                // The sign is appended after signing, so it is not part of the hashed text.
                string requestParam = sys_param + "&sign=" + sign;
                string httpJson = HttpConnectApplicant.CreatePostHttp(serviceUrl, requestParam, Encoding.UTF8, "POST");
                // A null HTTP reply yields null to the caller, which is distinct from the JSON
                // error objects returned below.
                if (httpJson != null)
                {


                    JObject jAll = JObject.Parse(httpJson);
                    // Code 50030 takes a separate path: contact details are fetched with a second
                    // signed call and that reply is stored. Any other code stores the buy reply
                    // itself. A reply without a code node throws a NullReferenceException out of
                    // the method.
                    if (50030 == Convert.ToInt32(jAll["code"].ToString()))
                    {
                        //获取简历联系方式

                        JObject jobjectResumeContact = getResumeContact(buyResume);

                        // If getResumeContact returned null or its reply lacks data.name,
                        // data.mobile or data.email, SaveJObject returns false and the error
                        // object is returned instead of the contact.
                        if (SaveJObject(jobjectResumeContact, iPerID, iUserID))
                        {
                            return jobjectResumeContact;
                        }
                        else
                        {
                            string jsonData = "{ \"status\" : false, \"message\":  \"出错\" }";
                            JObject jAllErr = JObject.Parse(jsonData);
                            return jAllErr;
                        }
                    }
                    else
                    {

                        // Replies with any other code also reach SaveJObject; one without the data
                        // fields makes the save return false and gives the error object, so only
                        // replies carrying data end up in KeyTGDown.
                        if (SaveJObject(jAll, iPerID, iUserID))
                        {
                            return jAll;
                        }
                        else
                        {
                            string jsonData = "{ \"status\" : false, \"message\":  \"出错\" }";
                            JObject jAllErr = JObject.Parse(jsonData);
                            return jAllErr;
                        }
                    }

                }
                else
                {
                    return null;
                }

            }

        }

        //保存下载的数据，以便浏览的时候看到联系方式
        public bool SaveJObject(JObject JObjectR, int iResumeID, int iUserID)
        {
            // Any failure, such as missing data fields, a null reply or a non-numeric ParamValue,
            // is caught and reported as false.
            try
            {

                #region 计算自己的下载数量
                LsDataAccess.TDataAccess adoData = new LsDataAccess.TDataAccess();
                string strSQL = "";
                int iDownCntself = 0;
                strSQL = "select isnull(ParamValue,'0') ParamValue from ySysParams where ParamName='PPTGAllNetCV'";
                // The shared purchase counter is read and incremented in code rather than in SQL;
                // e.g. a stored 41 becomes 42, and the update writes '42' back as text. The count
                // is global, not per user.
                iDownCntself = Int32.Parse(adoData.ExecuteScalar(strSQL).ToString());
                iDownCntself++;
                strSQL = " update ysysparams set ParamValue='" + iDownCntself.ToString() + "' where ParamName='PPTGAllNetCV'";
                #endregion

                // The insert is appended to the update's command text, so both statements run in
                // one ExecuteNonQuery call. Single quotes in name, mobile and email are doubled so
                // they stay inside the SQL string literals.
                strSQL += " insert into KeyTGDown (ResumeID,ResumeName,Mobile,Email,DownUser,DownTime) values (" + iResumeID.ToString() + ",'" + JObjectR["data"]["name"].ToString().Replace("'", "''") + "','" + JObjectR["data"]["mobile"].ToString().Replace("'", "''") + "','" + JObjectR["data"]["email"].ToString().Replace("'", "''") + "'," + iUserID.ToString() + ",getdate())";
                // The result is whatever ExecuteNonQuery reports for the two-statement batch.
                if (adoData.ExecuteNonQuery(strSQL))
                    return true;
                else
                    return false;
            }
            catch (Exception) { return false; }
        }

        //获取简历联系方式
        private Newtonsoft.Json.Linq.JObject getResumeContact(BuyResume resume)
        {
            string serviceUrl = "http://ybapi.lie100.com/router/rest.htm";
            string method = "online.resume.get.contact";  //获取简历联系方式能力
            // The JSON is built by hand; ResumeId is an int, so the text is valid JSON for any id.
            string contact_param = @"{""resumeId"":" + resume.ResumeId + "}";
            string sys_param = execute(method, contact_param, null);
            string sign = getSigParam(sys_param, secret);
            string requestParam = sys_param + "&sign=" + sign;
            string httpJson = HttpConnectApplicant.CreatePostHttp(serviceUrl, requestParam, Encoding.UTF8, "POST");
            if (httpJson != null)
            {
                JObject jAll = JObject.Parse(httpJson);
                // Both branches return the parsed reply, so callers receive it whatever its code
                // and must read code themselves; only a null HTTP reply yields null.
                if (Convert.ToInt32(jAll["code"].ToString()) == 0)
                {
                    return jAll;
                }
                else
                {
                    return jAll;
                }
            }
            else
            {
                return null;
            }
        }


        //接入余额，获取相应的手机和邮箱
        public void GetMobileEmail(string md5id, ref string strMobile, ref string strEmail)
        {
            try
            {
                // Outputs are cleared first, so a missing row leaves both empty; if several rows
                // match, the last row read wins.
                strMobile = "";
                strEmail = "";
                LsDataAccess.TDataAccess adoData = new LsDataAccess.TDataAccess();
                string strSQL = "";
                int iResumeID = 0;
                // A token that fails to decrypt or parse lands in the catch, which clears both
                // outputs again, so the caller cannot tell a missing row from an error.
                iResumeID = Int32.Parse(DESPassWord.DecryptDES(md5id));
                strSQL = "select ResumeName,Mobile,Email from KeyTGDown where ResumeID=" + iResumeID.ToString();
                SqlDataReader drr = adoData.ExecuteReader(strSQL);
                while (drr.Read())
                {
                    strMobile = drr["Mobile"].ToString();
                    strEmail = drr["Email"].ToString();
                }
                drr.Close();
                adoData.Close();

            }
            catch (Exception)
            {
                strMobile = "";
                strEmail = "";
            }
        }

        /// <summary>
        /// Returns a Candidate mapped from the remote detail reply. It returns null when the user's
        /// daily view limit is exceeded, when the reply is null or unsuccessful, or when mapping
        /// throws.
        /// </summary>
        public object button2Click(string md5id, int iUserID)
        {

            #region 统计查看简历数量
            // Counter errors are swallowed, so a database failure in this block does not stop the
            // view.
            try
            {
                LsDataAccess.TDataAccess adoData = new LsDataAccess.TDataAccess();
                string strSQL = "";
                // Counts are kept per user (A0188) per local calendar day, keyed by the yyyy-MM-dd
                // text, so each new day starts a new row. A row first created by button1Click has
                // CVDetailCnt NULL, which isnull reads as 0.
                strSQL = "select isnull(CVDetailCnt,0) from KeyAllNetCnt where A0188=" + iUserID.ToString() + " and YyyyMmDd='" + DateTime.Now.ToString("yyyy-MM-dd") + "'";
                Object obj = adoData.ExecuteScalar(strSQL);
                // When the day has no row yet, one is inserted with CVDetailCnt 0 and the view
                // proceeds without an increment, so that first view is not counted.
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    //新增
                    strSQL = "insert into KeyAllNetCnt (A0188,YyyyMmDd,CVDetailCnt) values (" + iUserID.ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd") + "',0)";
                    adoData.ExecuteNonQuery(strSQL);
                    obj = 0;
                }
                else
                {
                    // Views are refused once the stored count passes 800. The first call inserts
                    // 0, later calls raise it by one each, and the call that finds 801 returns
                    // null, so 802 views a day get through.
                    if (Int32.Parse(obj.ToString()) > 800)
                    {
                        return null;
                    }
                    strSQL = "update KeyAllNetCnt set CVDetailCnt=isnull(CVDetailCnt,0)+1 where a0188=" + iUserID.ToString() + " and YyyyMmDd='" + DateTime.Now.ToString("yyyy-MM-dd") + "'";
                    adoData.ExecuteNonQuery(strSQL);
                }
            }
            catch (Exception)
            { }
            #endregion




            //获取点击的查看更多里的简历
            {
                int id = 0;
                // This decryption is outside any try, so a bad token throws out of the method
                // after the view has already been counted.
                id = Int32.Parse(DESPassWord.DecryptDES(md5id));


                string serviceUrl = "http://ybapi.lie100.com/router/rest.htm";
                string method = "online.resume.get.resume.detail";  //获取简历详情能力
                ResumeParam resumeParam = new ResumeParam();
                resumeParam.ResumeId = id;
                // WithContact = true is serialized with the id; execute flattens its top-level
                // properties into form fields.
                resumeParam.WithContact = true;
                string resume = JsonConvert.SerializeObject(resumeParam);
                string sys_param = execute(method, resume, null);
                string sign = getSigParam(sys_param, secret);
                string requestParam = sys_param + "&sign=" + sign;
                string httpJson = HttpConnectApplicant.CreatePostHttp(serviceUrl, requestParam, Encoding.UTF8, "POST");
                if (httpJson != null)
                {

                    JObject jAll = JObject.Parse(httpJson);
                    // Success is the code text "0"; any other code, or a missing data node, which
                    // throws inside the try, falls through to the shared null return.
                    if ("0".Equals(jAll["code"].ToString()))//成功
                    {
                        try
                        {
                            #region

                            // Each *str field is filled from util using its raw counterpart, which
                            // stays as received. Name is rewritten from the name and the sex text,
                            // and Age comes from Birth.
                            Candidate basic_candidateResume = JsonConvert.DeserializeObject<Candidate>(jAll["data"].ToString());

                            basic_candidateResume.Sexstr = util.sexToString(basic_candidateResume.Sex);
                            basic_candidateResume.Name = util.nameToString(basic_candidateResume.Name, util.sexToString(basic_candidateResume.Sex));
                            basic_candidateResume.Educationstr = util.educationToString(basic_candidateResume.Education);
                            basic_candidateResume.WorkStatusstr = util.workStatusToString(basic_candidateResume.WorkStatus);
                            basic_candidateResume.WorkTypestr = util.workTypeToString(basic_candidateResume.WorkType);
                            basic_candidateResume.MarryStatestr = util.marryStateToString(basic_candidateResume.MarryState);
                            basic_candidateResume.EducationExpList = util.educationListToString(basic_candidateResume.EducationExpList);
                            basic_candidateResume.Age = util.GetAgeByBirthdate(basic_candidateResume.Birth);

                            // Dates arrive with a time part that is cut when it is exactly
                            // midnight or 08:00, so "yyyy-MM-dd 00:00:00" becomes "yyyy-MM-dd" and
                            // other times stay. A null BeginWorkDate or ResumeLastUpdate throws
                            // here, and the method returns null.
                            basic_candidateResume.BeginWorkDate = basic_candidateResume.BeginWorkDate.Replace(" 00:00:00", "").Replace(" 08:00:00", "");
                            basic_candidateResume.ResumeLastUpdate = basic_candidateResume.ResumeLastUpdate.Replace(" 00:00:00", "").Replace(" 08:00:00", "");

                            //工作经验
                            if (basic_candidateResume.WorkExpList != null)
                            {
                                foreach (workExpList ww in basic_candidateResume.WorkExpList)
                                {
                                    // Dates are trimmed only when present, and a null Salary
                                    // becomes an empty string so the view always gets text.
                                    if (!Convert.IsDBNull(ww.StartDate) && ww.StartDate != null)
                                    {
                                        ww.StartDate = ww.StartDate.Replace(" 00:00:00", "").Replace(" 08:00:00", "");
                                    }
                                    if (!Convert.IsDBNull(ww.EndDate) && ww.EndDate != null)
                                    {
                                        ww.EndDate = ww.EndDate.Replace(" 00:00:00", "").Replace(" 08:00:00", "");
                                    }
                                    if (Convert.IsDBNull(ww.Salary) || ww.Salary == null)
                                    {
                                        ww.Salary = "";
                                    }

                                }
                            }
                            //项目经验
                            if (basic_candidateResume.ProjectExpList != null)
                            {
                                foreach (projectExpList pp in basic_candidateResume.ProjectExpList)
                                {
                                    if (!Convert.IsDBNull(pp.StartDate) && pp.StartDate != null)
                                    {
                                        pp.StartDate = pp.StartDate.Replace(" 00:00:00", "").Replace(" 08:00:00", "");
                                    }
                                    if (!Convert.IsDBNull(pp.EndDate) && pp.EndDate != null)
                                    {
                                        pp.EndDate = pp.EndDate.Replace(" 00:00:00", "").Replace(" 08:00:00", "");
                                    }
                                }
                            }
                            //教育背景
                            if (basic_candidateResume.EducationExpList != null)
                            {
                                // EducationExpList was already replaced by
                                // util.educationListToString above, so these trims act on the list
                                // that call returned.
                                foreach (educationExpList pp in basic_candidateResume.EducationExpList)
                                {
                                    if (!Convert.IsDBNull(pp.StartDate) && pp.StartDate != null)
                                    {
                                        pp.StartDate = pp.StartDate.Replace(" 00:00:00", "").Replace(" 08:00:00", "");
                                    }
                                    if (!Convert.IsDBNull(pp.EndDate) && pp.EndDate != null)
                                    {
                                        pp.EndDate = pp.EndDate.Replace(" 00:00:00", "").Replace(" 08:00:00", "");
                                    }
                                }
                            }

                            // Any exception during mapping lands in the empty catch and then
                            // reaches the null return below.
                            return basic_candidateResume;
                            #endregion
                        }
                        catch (Exception)
                        {

                        }
                    }

                }
                return null;

            }
        }

        /// <summary>
        /// Returns null only when the user's daily search limit is exceeded; otherwise it returns a
        /// list, which is empty when the remote call fails. dvCount is set to the reported total
        /// only when totalHits is read, and is otherwise left as passed in.
        /// </summary>
        public List<basic_candidate> button1Click(QueryParams queryParams, ref int dvCount, int iUserID)
        {
            List<basic_candidate> DvBlic = new List<basic_candidate>();

            #region 统计查看简历数量
            try
            {
                LsDataAccess.TDataAccess adoData = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select isnull(SearchCVCnt,0) from KeyAllNetCnt where A0188=" + iUserID.ToString() + " and YyyyMmDd='" + DateTime.Now.ToString("yyyy-MM-dd") + "'";
                Object obj = adoData.ExecuteScalar(strSQL);
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    //新增
                    strSQL = "insert into KeyAllNetCnt (A0188,YyyyMmDd,SearchCVCnt) values (" + iUserID.ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd") + "',0)";
                    adoData.ExecuteNonQuery(strSQL);
                    obj = 0;
                }
                else
                {
                    // Uses the same per-user, per-day scheme as button2Click, but on SearchCVCnt
                    // with a > 300 test. A new day's row starts at 0 uncounted, and the search
                    // that finds 301 stored returns null, so 302 searches a day get through.
                    if (Int32.Parse(obj.ToString()) > 300)
                    {
                        return null;
                    }
                    strSQL = "update KeyAllNetCnt set SearchCVCnt=isnull(SearchCVCnt,0)+1 where a0188=" + iUserID.ToString() + " and YyyyMmDd='" + DateTime.Now.ToString("yyyy-MM-dd") + "'";
                    adoData.ExecuteNonQuery(strSQL);
                }
            }
            catch (Exception)
            { }
            #endregion

            #region 条件
            string method = "online.resume.search.resume";


            //关键词搜索
            string keyword = "";
            // The keyword is trimmed and always sent as q; it is empty when none is given.
            if (queryParams.keyword != null && queryParams.keyword.Trim() != "")
            {
                keyword = queryParams.keyword.Trim();
            }



            string searchRequest = "";

            //精确搜索 

            if (queryParams.company_name != null && queryParams.company_name.Trim() != "")
            {
                // Each optional filter appends ,"key":value to searchRequest, which is later
                // placed after q inside the search object, so the leading comma keeps the JSON
                // valid. JsonConvert.ToString quotes and escapes the text.
                searchRequest += @",""company"":" + JsonConvert.ToString(queryParams.company_name.Trim());
            }

            if (queryParams.Title != null && queryParams.Title.Trim() != "")
            {
                searchRequest += @",""position"":" + JsonConvert.ToString(queryParams.Title.Trim());
            }

            if (queryParams.school__icontains != null && queryParams.school__icontains.Trim() != "")
            {
                searchRequest += @",""school"":" + JsonConvert.ToString(queryParams.school__icontains.Trim());
            }
            if (queryParams.education__eq_text != null && queryParams.education__eq_text.Trim() != "")
            {
                // The Replace swaps one fixed education label for another before the value is
                // escaped and sent.
                searchRequest += @",""education"":" + JsonConvert.ToString(queryParams.education__eq_text.Trim().Replace("硕士", "研究生"));
            }

            #region 年薪
            if (queryParams.annualsalaryText != null && queryParams.annualsalaryText != "")
            {
                int iStart = 0;
                int iEnd = 0;
                // Each of eight fixed salary labels maps to a from/to pair; e.g. the third label
                // yields ,"salaryFrom":10000,"salaryTo":30000. An unknown label leaves both values
                // at 0 and adds no salary filter, and the top label uses 90000000 as its upper
                // bound.
                if (queryParams.annualsalaryText == "5千以内")
                {
                    iStart = 1;
                    iEnd = 5000;
                }
                else if (queryParams.annualsalaryText == "5千-1万")
                {
                    iStart = 5000;
                    iEnd = 10000;
                }
                else if (queryParams.annualsalaryText == "1万-3万")
                {
                    iStart = 10000;
                    iEnd = 30000;
                }
                else if (queryParams.annualsalaryText == "3万-5万")
                {
                    iStart = 30000;
                    iEnd = 50000;
                }
                else if (queryParams.annualsalaryText == "5万-10万")
                {
                    iStart = 50000;
                    iEnd = 100000;
                }
                else if (queryParams.annualsalaryText == "10万-15万")
                {
                    iStart = 100000;
                    iEnd = 150000;
                }
                else if (queryParams.annualsalaryText == "15万-20万")
                {
                    iStart = 150000;
                    iEnd = 200000;
                }
                else if (queryParams.annualsalaryText == "20万以上")
                {
                    iStart = 200000;
                    iEnd = 90000000;
                }
                if (iStart != 0 && iEnd != 0)
                {
                    searchRequest += ",\"salaryFrom\":" + iStart.ToString() + ",\"salaryTo\":" + iEnd.ToString() + "";
                }
            }
            #endregion

            #region 年龄
            // Age bounds are sent only when both are non-empty and pass IsNum, and they are
            // spliced in as bare numbers; e.g. 25 and 35 give ,"ageFrom":25,"ageTo":35. If only
            // one bound is given, neither is sent.
            if (queryParams.dateOfBirth__gt != null && queryParams.dateOfBirth__gt != "" && queryParams.dateOfBirth__lt != null && queryParams.dateOfBirth__lt != "" && IsNum(queryParams.dateOfBirth__gt) && IsNum(queryParams.dateOfBirth__lt))
            {
                searchRequest += @",""ageFrom"":" + queryParams.dateOfBirth__gt.ToString() + @",""ageTo"":" + queryParams.dateOfBirth__lt.ToString() + "";
            }
            #endregion

            #region 工作年限
            // Work years follow the same rule: both bounds must be present and numeric, or neither
            // is sent.
            if (queryParams.year__gt != null && queryParams.year__gt != "" && queryParams.year__lt != null && queryParams.year__lt != "" && IsNum(queryParams.year__gt) && IsNum(queryParams.year__lt))
            {
                searchRequest += @",""workYearsFrom"":" + queryParams.year__gt.ToString() + @",""workYearsTo"":" + queryParams.year__lt.ToString() + "";

            }
            #endregion

            #region 性别
            if (queryParams.gender != null && queryParams.gender != "")
            {
                // Gender "1" and "0" each select one of two fixed sex labels, and any other value
                // adds no filter. GetBasicCandidateByDataRowViewForAllNet maps those labels back
                // to 1 and 2, not 1 and 0.
                if (queryParams.gender == "1")
                {
                    searchRequest += @",""sex"":""男""";
                }
                else if (queryParams.gender == "0")
                {
                    searchRequest += @",""sex"":""女""";
                }
            }
            #endregion

            //更新日期

            int iDay = 8000;//全部
            // Each recency label maps to its day count, e.g. the one-year label to 365; a missing
            // or unknown label keeps the default of 8000.
            if (queryParams.entry_time != null && queryParams.entry_time != "")
            {
                if (queryParams.entry_time == "最近3天")
                {
                    iDay = 3;
                }
                else if (queryParams.entry_time == "最近7天")
                {
                    iDay = 7;
                }
                else if (queryParams.entry_time == "最近15天")
                {
                    iDay = 15;
                }
                else if (queryParams.entry_time == "最近30天")
                {
                    iDay = 30;
                }
                else if (queryParams.entry_time == "最近60天")
                {
                    iDay = 60;
                }
                else if (queryParams.entry_time == "最近90天")
                {
                    iDay = 90;
                }
                else if (queryParams.entry_time == "最近120天")
                {
                    iDay = 120;
                }
                else if (queryParams.entry_time == "最近一年")
                {
                    iDay = 365;
                }
                else if (queryParams.entry_time == "最近二年")
                {
                    iDay = 730;
                }
                else if (queryParams.entry_time == "最近三年")
                {
                    iDay = 1095;
                }
            }
            // Builds the search object; e.g. keyword java, page 1, page size 20, no filters and
            // default days give {"lastUpdateDays":8000, "pageNo":1, "pageSize":20, "q":"java"}.
            // page and paginate_by are inserted as they are, without quoting.
            string searchRequest1 = "{\"lastUpdateDays\":" + iDay.ToString() + ", \"pageNo\":" + queryParams.page + ", \"pageSize\":" + queryParams.paginate_by + ", \"q\":" + JsonConvert.ToString(keyword.Trim()) + searchRequest + "}";



            string city = "全国";
            // The location text replaces a fixed default label; it is escaped later by
            // JsonConvert.ToString.
            if (queryParams.location_text != null && queryParams.location_text != "")
            {
                city = queryParams.location_text;
            }

            string strordertype = "";
            if (queryParams.ordertype != null && queryParams.ordertype != "")
            {
                // Only this one ordering label adds sortType 1; any other value leaves the remote
                // default ordering.
                if (queryParams.ordertype == "按更新时间")
                {
                    strordertype = @",""sortType"":1";
                }
            }

            // The outer object holds city, the nested search object and options. execute flattens
            // only the top level, so searchRequest and options travel as JSON text in their own
            // form fields.
            string biz_param = "{\"city\": " + JsonConvert.ToString(city) + ",\"searchRequest\": " + searchRequest1 + ",\"options\": {\"query_company_allowSpan\": true,\"query_position_allowSpan\": true" + strordertype + "}}";
            #endregion

            string sys_param = execute(method, biz_param, null);
            string sign = getSigParam(sys_param, secret);
            string serviceUrl = "http://ybapi.lie100.com/router/rest.htm";
            string requestParam = sys_param + "&sign=" + sign;
            string httpJson = HttpConnectApplicant.CreatePostHttp(serviceUrl, requestParam, Encoding.UTF8, "POST");
            if (httpJson != null)
            {

                JObject jAll = JObject.Parse(httpJson);
                if ("0".Equals(jAll["code"].ToString()))//成功
                {
                    #region
                    try
                    {

                        // resultHitList and totalHits are read from data; a missing node throws
                        // into the empty catch, which leaves the list as built so far.
                        JArray resultHitList = JArray.Parse(jAll["data"]["resultHitList"].ToString());
                        dvCount = Convert.ToInt32(jAll["data"]["totalHits"].ToString());
                        if (resultHitList != null && resultHitList.Count > 0)
                        {
                            for (int j = 0; j < resultHitList.Count; j++)
                            {
                                JObject joCompanyTemp2 = JObject.Parse(resultHitList[j].ToString());
                                // If mapping one hit throws, the catch ends the loop, so later
                                // hits are dropped and earlier ones stay in the returned list.
                                DvBlic.Add(GetBasicCandidateByDataRowViewForAllNet(joCompanyTemp2));
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    #endregion
                }
            }
            return DvBlic;
        }

        /// <summary>
        /// Returns true only for a non-empty string whose every character passes Char.IsNumber,
        /// which also accepts Unicode numeric characters beyond 0-9. Leading or trailing spaces
        /// make it false, and null throws, so callers test for null first.
        /// </summary>
        public static bool IsNum(string str)
        {
            if (str.Trim() == "")
            {
                return false;
            }
            for (int i = 0; i < str.Length; i++)
            {
                if (!Char.IsNumber(str, i))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Maps one search hit into the list-item shape. The resumeDoc deserialization runs outside
        /// the try, so a bad hit throws to the caller. Any later exception is swallowed and the
        /// item is returned partly filled.
        /// </summary>
        public static basic_candidate GetBasicCandidateByDataRowViewForAllNet(JObject jobject)
        {
            resumeDoc rd = JsonConvert.DeserializeObject<resumeDoc>(jobject["resumeDoc"].ToString());
            basic_candidate joCompanyTemp1 = new basic_candidate();

            #region 接口
            joCompanyTemp1.id = 0;
            joCompanyTemp1.type = "candidate";
            try
            {
                joCompanyTemp1.experience_count = rd.WorkExp != null ? rd.WorkExp.Count : 0;

                joCompanyTemp1.note_count = 0;
                joCompanyTemp1.shortlist_count = 0;

                basic_owner owner = new basic_owner();
                // Owner gets the fixed id -99 and the name Admin, and addedBy below copies these
                // values from owner.
                owner.id = -99;
                owner.chineseName = "Admin";
                owner.englishName = "Admin";
                joCompanyTemp1.owner = owner;

                joCompanyTemp1.attachment_count = 0;

                string strEnlglish = "";
                if (strEnlglish.Length > 11)
                {
                    strEnlglish = strEnlglish.Substring(0, 10);
                }

                joCompanyTemp1.english_level = new { cn = "", id = "", name = strEnlglish };

                joCompanyTemp1.id = 0;
                // md5id is the encrypted resume id; button2Click, button3Click, HaveDownloadFlag
                // and GetMobileEmail pass it back to DESPassWord.DecryptDES.
                joCompanyTemp1.md5id = DESPassWord.EncryptDES(rd.ResumeId.ToString());

                joCompanyTemp1.city = new basic_city()
                {
                    id = 1,
                    name = util.expectAreasToString(rd.ExpectAreas)
                };

                joCompanyTemp1.email_count = 0;

                string strFuncation = "";
                if (strFuncation.Length > 11)
                {
                    strFuncation = strFuncation.Substring(0, 10);
                }
                string strIndustry = util.currentIndustryToString(rd.CurrentIndustry);
                // Industry text longer than 17 characters is cut to its first 16, so a
                // 17-character name stays whole and an 18-character one loses two.
                if (strIndustry.Length > 17)
                {
                    strIndustry = strIndustry.Substring(0, 16);
                }
                // Question marks are stripped from the company name here and again in company
                // below; a null LastCompany throws and leaves every later field unset.
                joCompanyTemp1.current = new basic_current()
                {
                    function = new basic_function() { id = "1", name = strFuncation },
                    title = rd.LastPosition,
                    client = new basic_client()
                    {
                        city = new basic_city()
                        {
                            id = 1,
                            name = rd.CurrentArea
                        },
                        name = rd.LastCompany.ToString().Replace("?", ""),
                        industry = new basic_industry()
                        {
                            id = 1,
                            name = strIndustry.ToString()
                        },
                        type = "generated",
                        id = 0
                    },
                    is_current = true,
                    candidate_id = 0,
                    id = 1,

                };

                string strCity = rd.CurrentArea;
                // Area names longer than 3 characters keep only their first 2, while a 3-character
                // name is kept whole. A null CurrentArea throws and stops the filling.
                if (strCity.Length > 3)
                {
                    strCity = strCity.Substring(0, 2);
                }
                joCompanyTemp1.location = new basic_location()
                {
                    id = 1,
                    name = strCity
                };
                string strBirth = rd.Birth;
                // Birth is cut to its first 4 characters, so a yyyy-MM-dd value keeps just the
                // year.
                if (strBirth.Length > 4)
                {
                    strBirth = strBirth.Substring(0, 4);
                }
                joCompanyTemp1.dateOfBirth = strBirth;
                joCompanyTemp1.type = "candidate";
                joCompanyTemp1.email = "";
                joCompanyTemp1.status = GetBasicStatus("");
                joCompanyTemp1.company = new basic_company()
                {
                    id = 0,
                    name = rd.LastCompany.ToString().Replace("?", "")
                };
                joCompanyTemp1.addedBy = new basic_addedBy()
                {
                    id = joCompanyTemp1.owner.id,
                    chineseName = joCompanyTemp1.owner.chineseName,
                    englishName = joCompanyTemp1.owner.englishName,
                };

                string strChineseName = util.nameToString(rd.Name, rd.Sex);
                // Names longer than 15 characters are cut to 12, and a name of exactly 15 stays
                // whole.
                if (strChineseName.Length > 15)
                {
                    strChineseName = strChineseName.Substring(0, 12);
                }
                joCompanyTemp1.chineseName = strChineseName;

                // Tags come from LastSchool split on semicolons; a null LastSchool throws inside
                // GetTagsList and stops the filling.
                joCompanyTemp1.tags = GetTagsList(rd.LastSchool);
                joCompanyTemp1.todo_count = 0;
                joCompanyTemp1.mobile = "";
                joCompanyTemp1.gender = 0;
                // The two sex labels map to gender 1 and 2; anything else, including null, leaves
                // 0.
                if (rd.Sex == "男")
                {
                    joCompanyTemp1.gender = 1;
                }
                else if (rd.Sex == "女")
                {
                    joCompanyTemp1.gender = 2;
                }
                // All three date fields receive the same yyyy-MM-dd text of ResumeLastUpdate.
                joCompanyTemp1.lastUpdateDate = rd.ResumeLastUpdate.ToString("yyyy-MM-dd");
                joCompanyTemp1.lastUpdate = rd.ResumeLastUpdate.ToString("yyyy-MM-dd");
                joCompanyTemp1.rdate = rd.ResumeLastUpdate.ToString("yyyy-MM-dd");
                joCompanyTemp1.annualSalary = 0;
                joCompanyTemp1.lastNote = "";
                if (rd.WorkExp != null)
                {
                    List<basic_experiences> be = new List<basic_experiences>();
                    int iTempID = 0;
                    // Each work entry is copied with its dates trimmed as in button2Click, and a
                    // failure in one entry skips only that entry. client is set only when
                    // CompanyName is present, so entries without it leave client unset.
                    foreach (workExpList we in rd.WorkExp)
                    {
                        try
                        {
                            iTempID++;
                            basic_experiences TempBe = new basic_experiences();
                            if (!Convert.IsDBNull(we.EndDate) && we.EndDate != null)
                            {
                                TempBe.end = we.EndDate.Replace(" 00:00:00", "").Replace(" 08:00:00", "");
                            }
                            if (!Convert.IsDBNull(we.Position) && we.Position != null)
                            {
                                TempBe.title = we.Position;
                            }
                            if (!Convert.IsDBNull(we.StartDate) && we.StartDate != null)
                            {
                                TempBe.start = we.StartDate.Replace(" 00:00:00", "").Replace(" 08:00:00", "");
                            }
                            if (!Convert.IsDBNull(we.CompanyName) && we.CompanyName != null)
                            {
                                TempBe.client = new basic_client()
                                {
                                    city = new basic_city()
                                    {
                                        id = 0,
                                        name = "",
                                    },
                                    industry = new basic_industry()
                                    {
                                        id = 0,
                                        name = "",
                                    },
                                    name2 = "",
                                    name1 = "",
                                    type = "generated",
                                    id = 0,
                                    name = we.CompanyName,
                                };
                            }
                            TempBe.candidate_id = 0;
                            TempBe.id = 0;
                            be.Add(TempBe);
                        }
                        catch (Exception)
                        { }

                    }
                    joCompanyTemp1.experiences = be;
                }
                joCompanyTemp1.dept = "";
                joCompanyTemp1.school = rd.LastSchool;
                joCompanyTemp1.education = new { id = 0, name = rd.Education };


                string strFunction = "";
                // Expected positions are joined with "/", e.g. a, b, c becomes a/b/c; a null list
                // throws and leaves this field and all later fields unset.
                foreach (string sb1 in rd.ExpectPositions)
                {
                    if (strFunction == "")
                    {
                        strFunction = sb1;
                    }
                    else
                    {
                        strFunction += "/" + sb1;
                    }
                }
                joCompanyTemp1.functionbm = strFunction;


                string strArea = "";
                // Expected areas are joined the same way and stored in functionmc.
                foreach (string sb2 in rd.ExpectAreas)
                {
                    if (strArea == "")
                    {
                        strArea = sb2;
                    }
                    else
                    {
                        strArea += "/" + sb2;
                    }
                }
                joCompanyTemp1.functionmc = strArea;
                // nationality receives ExpectSalary, nationalityText receives Major and f3
                // receives WorkedYears, so readers of those fields get these values.
                joCompanyTemp1.nationality = rd.ExpectSalary;
                joCompanyTemp1.nationalityText = rd.Major;
                joCompanyTemp1.f3 = rd.WorkedYears;

                joCompanyTemp1.isattentioned = 0;
            }
            catch (Exception)
            { }
            #endregion


            return joCompanyTemp1;
        }

        /// <summary>
        /// Fills a status with fixed values (id 46, type candidate_status, is_buildin true) and
        /// uses the given text as both value and zh_CN. code is empty, and en_US copies it, so it
        /// is empty too.
        /// </summary>
        public static basic_status GetBasicStatus(string strStatus)
        {
            basic_status basic_status1 = new basic_status();
            basic_status1.code = "";
            basic_status1.color = "";
            basic_status1.value = strStatus;
            basic_status1.zh_CN = strStatus;
            basic_status1.en_US = basic_status1.code;
            basic_status1.is_buildin = true;
            basic_status1.type = "candidate_status";
            basic_status1.id = 46;

            return basic_status1;
        }

        /// <summary>
        /// Splits on semicolons and keeps the trimmed non-empty parts, e.g. "a; b;;c" gives a, b,
        /// c. A null input throws.
        /// </summary>
        public static List<string> GetTagsList(string strA9901)
        {
            List<string> tags = new List<string>();

            foreach (string ss11 in strA9901.Split(';'))
            {
                if (ss11.Trim() != "")
                    tags.Add(ss11.Trim().Replace(";", ""));
            }
            return tags;
        }


        //创建签名方法：param is the url-encoded body (FormatBizQueryParaMap); the signature covers its values unencoded
        private string getSigParam(string param, string secret)
        {
            // With body a=1&b=2 the hashed text is secret;a=1&b=2;secret, and UserMd5 returns it
            // as 32 uppercase hex characters.
            string sign = UserMd5(secret + ";" + Uri.UnescapeDataString(param) + ";" + secret); ;
            return sign;
        }

        public static String GetTimeStamp()
        {
            // Uses local time in 24-hour format, and the value goes into the signed fields, so
            // each request's body and sign change from second to second.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); // 2015-01-01 11:12:22

        }

        /// <summary>
        /// Hashes the UTF-8 bytes with MD5 and writes each of the 16 bytes as two uppercase hex
        /// digits, giving 32 characters; X2 keeps leading zeros, so byte 10 becomes 0A.
        /// </summary>
        public static String UserMd5(String str)
        {
            String cl = str;
            String pwd = "";
            MD5 md5 = MD5.Create();
            // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
            byte[] s = md5.ComputeHash(Encoding.UTF8.GetBytes(cl));
            for (int i = 0; i < s.Length; i++)
            {
                pwd = pwd + s[i].ToString("X2");
            }
            return pwd;
        }

        public static string FormatBizQueryParaMap(Dictionary<string, string> paraMap)
        {
            string buff = "";

            try
            {
                // Keys are sorted ascending with the default string comparer, so the same
                // parameters always give the same body and sign regardless of insertion order.
                var vDic = from objDic in paraMap orderby objDic.Key ascending select objDic;
                foreach (KeyValuePair<string, string> pair in vDic)
                {
                    if (pair.Key != "")
                    {
                        string key = pair.Key;
                        string val = pair.Value;
                        // Values are escaped with Uri.EscapeDataString but keys are not, and a
                        // null value becomes empty; e.g. {method: "m x", appKey: "k"} gives
                        // appKey=k&method=m%20x.
                        buff += key + "=" + Uri.EscapeDataString(val ?? "") + "&";
                    }
                }

                if (buff.Length != 0)
                {
                    // Drops the trailing & left by the loop; an empty map gives an empty string.
                    buff = buff.Substring(0, buff.Length - 1);
                }
            }
            catch (Exception)
            {

            }
            return buff;
        }
        /// <summary>
        /// Merges the business parameters with timestamp, method, appKey and session, and returns
        /// the encoded body that getSigParam signs. A business object with a top-level key equal to
        /// one of those four makes Dictionary.Add throw, and JSON that is not an object makes
        /// JObject.Parse throw.
        /// </summary>
        private string execute(string method, string biz_params, string session)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            JObject jo = JObject.Parse(biz_params);
            foreach (KeyValuePair<string, JToken> k in jo)
            {
                // Values are flattened with JToken.ToString: strings lose their quotes, numbers
                // and booleans become text such as 5 or True, and nested objects become JSON text.
                // e.g. {"resumeId":5} yields the field resumeId=5.
                data.Add(k.Key.ToString(), k.Value.ToString());
            }//将业务参数和系统参数放入Dictionary

            {
                string timestamp = GetTimeStamp();
                data.Add("timestamp", timestamp);
                data.Add("method", method);
                data.Add("appKey", "YOUR_APP_KEY");
                if (session != null)
                {
                    data.Add("session", session);
                }
                else
                {
                    // A missing session still adds the key with a null value, which
                    // FormatBizQueryParaMap writes as an empty session field, so session is always
                    // part of the signed body.
                    data.Add("session", null);
                }
                string jsonResult = FormatBizQueryParaMap(data);
                return jsonResult;
            }
        }
    }

}
