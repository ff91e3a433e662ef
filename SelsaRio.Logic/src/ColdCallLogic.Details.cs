/*
 * Reads and edits candidate résumé data for the signed-in user, who comes from the inherited
 * `user` field, and builds all SQL as literal strings run through a new TDataAccess. Several entry
 * points first check a GlobalView flag and stop early when it reads "0". GetDetail counts résumé
 * opens per user per day before loading a record. The methods that take an md5id get a Candidate
 * from Form1.button2Click and then either map it into a file_guess wrapped in a GusseCandidate, or
 * use its work and education entries to search the full-text résumé tables for an existing copy.
 * SaveNewRemark writes a remark history row, the combined remark text and the record's counters in
 * a single batch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Caching;
using System.Text.RegularExpressions;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.AllNetSearch;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.PageModels;
using SelsaRio.Logic;
using LsDataAccess;
using System.Security.Cryptography;
using ThoughtWorks.QRCode.Codec;

namespace SelsaRio.Logic
{
    public partial class ColdCallLogic : BaseLogic
    {
        /// <summary>
        /// 候选人简历页面需要的字段
        /// </summary>
        private string ShowFields {
            // The isnull wrappers give nullable columns fixed defaults (0, '', -99 for CreUser, 1
            // for CVType), so readers never see DBNull in these fields. The list starts and ends
            // with a space so it can be placed between SELECT and FROM.
            get {
                string show_fields = " isnull(CVSource,'') CVSource,ID,A0101,A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,A0206,F4,isnull(WorkCount,0) WorkCount";
                show_fields += ",A0118,A0122,isnull(CreUser,-99) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,F2,A0202";
                show_fields += ",isnull(CVType,1) CVType,isnull(A0102,'') A0102,isnull(school,'') school,isnull(ToDoCnt,0) ToDoCnt";
                show_fields += ",isnull(ProCnt,0) ProCnt,isnull(EMailCnt,0) EMailCnt,isnull(SCCount,0) SCCount,isnull(LastRemark,'') LastRemark,isnull(MPC,0) MPC,isnull(A0209,'') A0209";
                show_fields += ",isnull(RDate,'') RDate,isnull(AttentionedList,'') AttentionedList ";
                return show_fields;
            }
        }



        //add 2016-09-29 
        public object AddTag(int coldcallId, string tags)
        {
            // Commas in the tag list become semicolons and single quotes are doubled to fit the
            // SQL literal, so "a,b" is stored as "a;b". A0117 is set to the current time, accurate
            // to the minute.
            TDataAccess tps = new TDataAccess();
            string sqls = "";
            sqls = "update ZPResumeInfoAutoSave set A9901='" + tags.Replace(",", ";").Replace("'", "''") + "',A0117='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "' where id=" + coldcallId.ToString();
            tps.ExecuteNonQuery(sqls);
            // The returned tag list is always empty; callers only get the true flag.
            List<Entity.PageModels.Tag> tags1 = new List<Entity.PageModels.Tag>();
            //添加返回值
            return new an<bool, List<Entity.PageModels.Tag>>(true, tags1);
        }

        /// <summary>
        /// 根据Tag获取客户端搜索提示dataview进行筛选条件，直接查tag2表
        /// </summary>
        /// <param name="tag"></param>
        public List<object> GetSimilarTag(string tag)
        {
            List<object> dvout = new List<object>();
            DataView dv = GlobalView.GetGlobalTag();
            // Matches any tag containing the text anywhere. A null tag becomes "", which gives
            // '%%' and matches every row with a non-null MC0000. Single quotes are doubled because
            // RowFilter uses the same quoting as SQL.
            dv.RowFilter = "MC0000 like '%" + (tag ?? "").Replace("'", "''") + "%'";

            foreach (DataRowView drv in dv)
            {
                dvout.Add(drv["MC0000"].ToString());
            }

            return dvout;
        }

        //获取相似的候选人
        public List<SelsaRio.Entity.Basic.basic_coldcall> GetSimilarColdCall(string name)
        {
            List<SelsaRio.Entity.Basic.basic_coldcall> outData = new List<SelsaRio.Entity.Basic.basic_coldcall>();
            //暂时废弃了

            return outData;
        }

        /// <summary>
        /// 得到候选人简历，根据id
        /// </summary>
        public object GetDetail(int id )
        {
            TDataAccess cn = new TDataAccess();
            string s = "";
            // -88 is a sentinel meaning "the newest autosaved résumé of the current user". If that
            // user has none, max(ID) is NULL and null is returned.
            if (id == -88)
            {
                // The ID is taken from ZPResumeInfoAutoSave, so the sentinel only resolves to
                // autosaved records of this user.
                s = "select max(ID) from ZPResumeInfoAutoSave where CreUser=" + user.UserID.ToString();
                object objMaxId = cn.ExecuteScalar(s);
                if (Convert.IsDBNull(objMaxId) || objMaxId == null) return null;
                id = int.Parse(objMaxId.ToString());
            }
            try
            {
                //打开简历用量限制在999份
                if (GlobalView.GlobalDorneRenZhaoPin != 1)
                {
                    s = "select isnull(CVDetailCnt,0) from KeyCVPRCUCntAutoSave where A0188=" + user.UserID.ToString() + " and YyyyMmDd='" + DateTime.Now.ToString("yyyy-MM-dd") + "'";
                    object obj11 = cn.ExecuteScalar(s);
                    // On the first open of the day a row is inserted with a count of 0 and that
                    // open is not counted. Later opens increment the count.
                    if (Convert.IsDBNull(obj11) || obj11 == null)
                    {
                        s = "insert into KeyCVPRCUCntAutoSave (A0188,YyyyMmDd,CVDetailCnt) values (" + user.UserID.ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd") + "',0)";
                        cn.ExecuteNonQuery(s);
                        obj11 = 0;
                    }
                    else
                    {
                        // A count of 999 still passes and becomes 1000. The next open sees 1000 >
                        // 999, sets LoginErrCnt to 110 for the user in a01 and returns null
                        // instead of the résumé.
                        if (int.Parse(obj11.ToString()) > 999)
                        {
                            s = "update a01 set LoginErrCnt=110 where a0188=" + user.UserID.ToString();
                            cn.ExecuteNonQuery(s);
                            return null;
                        }
                        s = "update KeyCVPRCUCntAutoSave set CVDetailCnt=isnull(CVDetailCnt,0)+1 where a0188=" + user.UserID.ToString();
                        cn.ExecuteNonQuery(s);
                    }
                }
            }
            catch (Exception e) { }

            return GlobalColdCall.GetBasicCandidateByID(id, user.UserID);
        }

        /// <summary>
        /// 得到候选人简历，根据md5，天狗人才概要方法
        /// </summary>
        public object GetDetailAllNet(string md5id)
        {
            // A flag value of "0" disables the lookup; any other value passes it to Form1 with the
            // current user's ID.
            if (GlobalView.GetTGRightFlagParam() == "0") return null;
            Form1 f=new Form1();
            object obj2 = f.button2Click(md5id, user.UserID);
            return obj2;
        }


        public List<GusseCandidate> GetDetailAllNetForNew(string md5id)
        {
            new TDataAccess();
            Form1 f = new Form1();
            Entity.AllNetSearch.Candidate ca = (Entity.AllNetSearch.Candidate)f.button2Click(md5id, user.UserID);
            file_guess fg = new file_guess();
            // "微信号" is removed from the education text before it is mapped to its English form.
            fg.education = GlobalView.GetEducationEnglish(ca.Educationstr.Replace("微信号", ""));
            fg.location = new basic_location() { id = GlobalView.GetGlobalCityBM(ca.CurrentArea), name = ca.CurrentArea };
            fg.city = new basic_location() { id = GlobalView.GetGlobalCityBM(ca.ExpectAreas), name = ca.ExpectAreas };
            // The expected salary is copied only when it is non-empty and passes
            // TWebShareData.IsNum; otherwise annualSalary keeps its default.
            if (!Convert.IsDBNull(ca.ExpectSalary) && ca.ExpectSalary != null && ca.ExpectSalary != "" && TWebShareData.IsNum(ca.ExpectSalary))
            {
                fg.annualSalary = int.Parse(ca.ExpectSalary);
            }
            // 男 maps to "1" and 女 to "0"; any other value leaves gender unset.
            if (ca.Sexstr == "男") fg.gender = "1";
            else if (ca.Sexstr == "女") fg.gender = "0";
            string formcompanyname=ca.LastCompany.Trim();
            // A company name longer than 28 characters is cut to its first 26.
            if (formcompanyname.Length > 28)
            {
                formcompanyname = formcompanyname.Substring(0, 26);
            }
            List<basic_experiences> xz = new List<basic_experiences>();
            basic_experiences yz = new basic_experiences();
            yz.client = new basic_client() { id = 11, name = formcompanyname };
            yz.title = ca.LastPosition;
            yz.start = ca.BeginWorkDate.Replace("/", "-").Replace(".", "-");
            string endtime = "";
            if (endtime.IndexOf("-") == 0 && endtime.Length > 3)
            {
                endtime = endtime.Substring(1, endtime.Length - 1);
            }
            yz.end = endtime.Replace("/", "-").Replace(".", "-");
            xz.Add(yz);
            fg.experiences = xz;
            fg.chineseName = ca.Name;
            fg.englishName = ca.Name;
            // Chinese date markers become dashes, so "1990年3月5日" turns into "1990-3-5". The chain
            // below then pads only the first single-digit month that matches, giving "1990-03-5";
            // the day is left as it is.
            if (ca.Birth != null) fg.dateOfBirth = ca.Birth.Replace("年","-").Replace("月","-").Replace("日","").Replace(" 00:00:00","");
            else fg.dateOfBirth = "";
            if (fg.dateOfBirth.IndexOf("-1-") > 0)
            {
                fg.dateOfBirth = fg.dateOfBirth.Replace("-1-", "-01-");
            }
            else if (fg.dateOfBirth.IndexOf("-2-") > 0)
            {
                fg.dateOfBirth = fg.dateOfBirth.Replace("-2-", "-02-");
            }
            else if (fg.dateOfBirth.IndexOf("-3-") > 0)
            {
                fg.dateOfBirth = fg.dateOfBirth.Replace("-3-", "-03-");
            }
            else if (fg.dateOfBirth.IndexOf("-4-") > 0)
            {
                fg.dateOfBirth = fg.dateOfBirth.Replace("-4-", "-04-");
            }
            else if (fg.dateOfBirth.IndexOf("-5-") > 0)
            {
                fg.dateOfBirth = fg.dateOfBirth.Replace("-5-", "-05-");
            }
            else if (fg.dateOfBirth.IndexOf("-6-") > 0)
            {
                fg.dateOfBirth = fg.dateOfBirth.Replace("-6-", "-06-");
            }
            else if (fg.dateOfBirth.IndexOf("-7-") > 0)
            {
                fg.dateOfBirth = fg.dateOfBirth.Replace("-7-", "-07-");
            }
            else if (fg.dateOfBirth.IndexOf("-8-") > 0)
            {
                fg.dateOfBirth = fg.dateOfBirth.Replace("-8-", "-08-");
            }
            else if (fg.dateOfBirth.IndexOf("-9-") > 0)
            {
                fg.dateOfBirth = fg.dateOfBirth.Replace("-9-", "-09-");
            }

            try
            {
                // A three-character value such as "28岁" is treated as an age and replaced by the
                // current year minus 28. A non-numeric prefix throws, is caught, and the value is
                // kept.
                if (fg.dateOfBirth.Trim().Length == 3 && fg.dateOfBirth.Trim().IndexOf("岁") == 2)
                {
                    fg.dateOfBirth = Convert.ToString(DateTime.Now.Year - (int.Parse(fg.dateOfBirth.Trim().Substring(0, 2))));
                }
            }
            catch (Exception)
            {
            }
            // From here experiences is filled only from WorkExpList. An entry that throws, for
            // example on a null field, is skipped by the catch inside the loop.
            fg.experiences = new List<basic_experiences>();
            fg.experiences.Clear();
            foreach (workExpList rc in ca.WorkExpList)
            {
                try
                {
                    // An entry is skipped when it has neither company nor position, or when it has
                    // no position and a blank summary.
                    if (rc.CompanyName.Trim() == "" && rc.Position == "")
                        continue;
                    if (rc.Position == "" && rc.Summary.Trim() == "")
                        continue;
                    basic_experiences br = new basic_experiences();
                    string formcompanyname2 = rc.CompanyName;
                    // A company name over 99 characters is cut to its first 80.
                    if (formcompanyname2.Length > 99)
                    {
                        formcompanyname2 = formcompanyname2.Substring(0, 80);
                    }
                    // "&#160;" is removed, "&#x20;" becomes a space, and any other "&#" prefix is
                    // removed. The same steps are applied to the title and the summary.
                    basic_client bl = new basic_client() { id = 11, name = formcompanyname2.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "") };
                    br.client = bl;
                    br.title = rc.Position.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                    // "2015年3月" becomes "2015-3-"; 至 is removed.
                    br.start = rc.StartDate.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                    if (!Convert.IsDBNull(rc.EndDate) && rc.EndDate != null)
                    {
                        endtime = rc.EndDate;
                        // A leading dash is dropped when the value is longer than three
                        // characters, so "-2018.06" ends up as "2018-06".
                        if (endtime.IndexOf("-") == 0 && endtime.Length > 3)
                        {
                            endtime = endtime.Substring(1, endtime.Length - 1);
                        }
                        br.end = endtime.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                        // An end date containing 至 or 今 marks the job as current and clears the
                        // end date.
                        if (rc.EndDate.IndexOf("至") >= 0 || rc.EndDate.IndexOf("今") >= 0)
                        {
                            br.end = "";
                            br.is_current = true;
                        }
                    }
                    // Each of the two passes halves runs of blank lines, so a run of up to four
                    // newlines becomes one.
                    br.description = "行业:" + rc.Industry + "\r\n薪酬:" + rc.Salary + "/月" + "\r\n" + rc.Summary.Replace("\n\n","\n").Replace("\n\n","\n").Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                    fg.experiences.Add(br);
                }
                catch (Exception)
                {
                }
            }

            {
                string xm = "";
                foreach (projectExpList rs in ca.ProjectExpList)
                {
                    try
                    {
                        string jssj = "";
                        if (!Convert.IsDBNull(rs.EndDate) && rs.EndDate != null)
                        {
                            jssj = rs.EndDate;
                        }
                        // Each project adds a block of name, a tab and "start至end", then its duty
                        // and description lines, followed by a blank line. The joined text goes
                        // into PX1.
                        xm = xm +
                                 rs.Name + "\t" +
                                 rs.StartDate + "至" + jssj + "\r\n" +
                                 "责任描述:" + rs.Duty + "\r\n" +
                                 "项目描述:" + rs.Description + "\r\n\r\n";
                    }
                    catch (Exception)
                    {
                    }
                }
                fg.PX1 = xm;
            }

            {
                string ts = "";
                string ysjssj;
                foreach (educationExpList bd in ca.EducationExpList)
                {
                    try
                    {
                        ysjssj = "";
                        if (!Convert.IsDBNull(bd.EndDate) && bd.EndDate != null)
                        {
                            ysjssj = bd.EndDate;
                        }
                        // Each education entry adds one "School | Major | Level" line with its
                        // date range and a blank line after it. The joined text goes into A0110.
                        ts = ts + bd.SchoolName + " | " + bd.MajorName + " | " + bd.Educationstr + "\t" +
                             bd.StartDate + "至" + ysjssj + "\r\n\r\n";
                    }
                    catch (Exception)
                    {
                    }
                }
                fg.A0110 = ts;
            }

            {
                try
                {
                    string mobile = "", email = "";
                    // If fetching the contact details throws, mobile and email stay unset and the
                    // result is still returned.
                    f.GetMobileEmail(md5id,ref mobile,ref email);
                    fg.mobile = mobile;
                    fg.email = email;
                }
                catch (Exception)
                {
                }

                List<GusseCandidate> ret = new List<GusseCandidate>();
                {
                
                    // The list always holds one unsaved entry with id 0 and ext "html", whose
                    // extract carries the mapped data.
                    GusseCandidate gc = new GusseCandidate();
                    gc.id = 0;
                    gc._id = gc.id;
                    gc.ext = "html";
                    gc.dateAdded = DateTime.Now;
                    gc.type = "candidate";
                    gc.uuidname = "";
                    gc.active = true;
                    gc.originname = "";
                    gc.extract = fg;
                    ret.Add(gc);
                    return ret;
                }
            }
        }


        //如果库中存在重复简历不下载
        public object HtmlFileAutoAllNet(string md5id)
        {
            try
            {
                TDataAccess tda = new TDataAccess();
                string s = "";
                Form1 f = new Form1();
                Entity.AllNetSearch.Candidate candidate = (Entity.AllNetSearch.Candidate)f.button2Click(md5id, user.UserID);
                string rkwhere = "";
                string rkwheresg = "";
                int fornum = 0;
                // Builds a company-and-position term from the first two work entries at most. A
                // later qualifying entry overwrites an earlier one, so the second entry wins when
                // both qualify.
                List<workExpList> wels=candidate.WorkExpList;
                foreach (workExpList rc in wels)
                {
                    fornum++;
                    
                    if (candidate.WorkExpList.Count == 1&&rc.Summary.Trim()!="")
                    {
                        // With only one work entry, the summary is searched for a Chinese run
                        // between two commas, so "在,示例公司,工作" yields "示例公司". A match ends the loop;
                        // without one, the company and position check below still runs.
                        Regex r = new Regex(@"[,，]{1}[\u4e00-\u9fa5]+[,，]{1}");
                        Match mc = r.Match(rc.Summary);
                        GroupCollection gc = mc.Groups;
                        string company = gc[0].Value;
                        if (company.Trim() != "")
                        {
                            rkwhere = company.Replace(",", "").Replace("，", "");
                            break;
                        }
                    }
                    if (rc.CompanyName.Trim() != "" && rc.Position.Trim() != "")
                    {
                        // Keeps the first run of letters or CJK characters, so "ABC（上海）有限公司" gives
                        // "ABC" and "Java开发-高级" gives "Java开发". If there is no such run, the
                        // trimmed original is used.
                        Regex rr = new Regex(@"[\u4e00-\u9fa5a-zA-Z]+");
                        Match m = rr.Match(rc.CompanyName.Trim());
                        GroupCollection gc = m.Groups;
                        string fineCompany = gc[0].Value;
                        if (fineCompany.Trim() == "")
                        {
                            fineCompany = rc.CompanyName.Trim();
                        }
                        rr = new Regex(@"[\u4e00-\u9fa5a-zA-Z]+");
                        m = rr.Match(rc.Position.Trim());
                        gc = m.Groups;
                        string finePosition = gc[0].Value;
                        if (finePosition.Trim() == "")
                        {
                            finePosition = rc.Position.Trim();
                        }
                        // "and" joins the terms as a boolean operator in the CONTAINS search
                        // condition built below.
                        rkwhere = fineCompany + " and " + finePosition.Trim();
                    }
                    //只搜索前两份工作经历
                    if (fornum == 2)
                        break;
                }

                // Falls back to LastCompany and LastPosition when no work entry gave a term.
                if (rkwhere.Trim() == "" && candidate.LastCompany.Trim() != "" && candidate.LastPosition.Trim() != "")
                {
                    rkwhere = candidate.LastCompany.Trim() + " and " + candidate.LastPosition.Trim();
                }
                fornum = 0;
                foreach (educationExpList rc in candidate.EducationExpList)
                {
                    fornum++;
                    // The school is combined with the major if present, otherwise with the
                    // education level, otherwise used alone. As above, the second entry overwrites
                    // the first.
                    if (rc.SchoolName.Trim() != "" && rc.MajorName.Trim() != "")
                    {
                        rkwheresg = rc.SchoolName.Trim() + " and " + rc.MajorName.Trim();
                    }
                    else if (rc.SchoolName.Trim() != "" && rc.Educationstr.Trim() != "")
                    {
                        rkwheresg = rc.SchoolName.Trim() + " and " + rc.Educationstr.Trim();
                    }
                    else if (rc.SchoolName.Trim() != "")
                    {
                        rkwheresg = rc.SchoolName.Trim();
                    }
                    //天狗人才概要只搜索最后二份教育经历
                    if (fornum == 2)
                        break;
                }
                // A search runs only when both a work term and a school term exist; otherwise the
                // result is false with the not-found message.
                if (rkwhere.Trim() != "" && rkwheresg.Trim() != "")
                {
                    //强制搜索一份简历
                    s = "select top 1 ResumeID from ZPResumeInfo_3 where contains (content,'" + (rkwhere + " and " + rkwheresg).Replace("'", "''") + "') order by resumeid ";
                    // SQL Server full-text CONTAINS is used, and with top 1 ordered by resumeid
                    // the lowest matching ID is returned.
                    object r = tda.ExecuteScalar(s);
                    if (!Convert.IsDBNull(r) && r != null && r.ToString() != "")
                    {
                        Entity.PageModels.Candidate candidate2 = GlobalCandidate.GetCandidateByIDForCRX(int.Parse(r.ToString()));
                        try
                        {
                            // A match whose chineseName is null has its ZPResumeInfo_3 row
                            // deleted, but it is still returned with a true flag.
                            if (Convert.IsDBNull(candidate2.chineseName) || candidate2.chineseName==null)
                            {
                                s = "delete from ZPResumeInfo_3 where ResumeID=" + r.ToString();
                                tda.ExecuteNonQuery(s);
                            }
                        }
                        catch (Exception)
                        {
                        }
                        return new an<bool, Entity.PageModels.Candidate>(true, candidate2);
                    }
                    // ZPResumeInfo_4 is searched only when GetCVIsExistsFlagParam returns "1", and
                    // it is handled the same way as ZPResumeInfo_3.
                    if (GlobalView.GetCVIsExistsFlagParam() == "1")
                    {
                        //强制搜索一份简历
                        s = "select top 1 ResumeID from ZPResumeInfo_4 where contains (content,'" + (rkwhere + " and " + rkwheresg).Replace("'", "''") + "') order by resumeid ";
                        r = tda.ExecuteScalar(s);
                        if (!Convert.IsDBNull(r) && r != null && r.ToString() != "")
                        {
                            Entity.PageModels.Candidate candidate2 = GlobalCandidate.GetCandidateByIDForCRX(int.Parse(r.ToString()));
                            try
                            {
                                if (Convert.IsDBNull(candidate2.chineseName) || candidate2.chineseName == null)
                                {
                                    s = "delete from ZPResumeInfo_4 where ResumeID=" + r.ToString();
                                    tda.ExecuteNonQuery(s);
                                }
                            }
                            catch (Exception)
                            {
                            }
                            return new an<bool, Entity.PageModels.Candidate>(true, candidate2);
                        }
                    }
                    //下载过没入库的，给出提示
                    if (f.HaveDownloadFlag(md5id)) return new bl<bool, string>(false, "已经下载过，保没入库，可以直接点查看联系方式，不会重复扣数。");
                    return new bl<bool, string>(false, "库中不存在重复简历");
                }
                return new bl<bool, string>(false, "库中不存在重复简历");
            }
            catch (Exception)
            {
                // Any exception, including from Form1 or the search, gives a false result with an
                // error message instead of being rethrown.
                return new bl<bool, string>(false, "报错，不能判重");
            }
        }

        /// <summary>
        /// 天狗人才概要方法，开通天狗API模式的用户查看详细简历
        /// 点击了查看联系方式
        /// </summary>
        public object GetDetailAllNetOpen(string md5id)
        {
            if (GlobalView.GetAllNetOpenAPIFlagParam() == "0") return null;
            Form1 f = new Form1();
            // Unlike GetDetailAllNet, this passes -99 to Form1 in place of the current user's ID.
            object obj2 =  f.button2Click(md5id, -99);
            return obj2;
        }

        /// <summary>
        /// 天狗人才概要方法查看详细简历并获取联系方式
        /// </summary>
        public object GetAllNetPhone(string md5id)
        {
            // When the flag is off, a false result is returned with the not-enabled message, and
            // Form1 is not called.
            if (GlobalView.GetTGRightFlagParam() == "0") return new c<bool, string, string>(false, "", "未开启天狗");
            Form1 f = new Form1();
            return f.button3Click(md5id, user.UserID);
        }

        public object GetCVCount()
        {
            try
            {
                if (GlobalView.GetTGRightFlagParam() == "0") return new c<bool, string, string>(false, "", "未开启天狗");
                TDataAccess tda = new TDataAccess();
                string sql = "";
                int countcv = 0;
                int downcv = 0;
                int yxcv = 0;
                // EditFormat holds the total and ParamValue the downloaded count; isnull turns
                // missing values into "0". If several rows match, the last one read wins. If none
                // match, all three numbers are 0.
                sql = "select isnull(EditFormat,'0') EditFormat,isnull(ParamValue,'0') ParamValue from ySysParams where ParamName='PPTGAllNetCV'";
                SqlDataReader dr = tda.ExecuteReader(sql);
                while (dr.Read())
                {
                    countcv = int.Parse(dr["EditFormat"].ToString());
                    downcv= int.Parse(dr["ParamValue"].ToString());
                }
                dr.Close();
                tda.Close();
                // A total of 500 with 120 downloaded reports 380 still available.
                yxcv = countcv - downcv;
                return new c<bool, string, string>(true, "", "总数:"+countcv.ToString() + " 已下载:" + downcv.ToString() + " 还可下载:" + yxcv.ToString());
            }
            catch (Exception)
            {
                return new c<bool, string, string>(false, "", "未开启天狗");
            }
        }

        /// <summary>
        /// Saves a call-note remark for résumé strID as one SQL batch: a history row, the combined
        /// remark row and the record's counters.
        /// </summary>
        private void SaveNewRemark(string strNewRemark, string strID)
        {
            
            string sTemp;
            string s;
            string sUser = "";
            int remarkcnt = 0;
            TDataAccess tda = new TDataAccess();
            s = "select count(ID) from zpresumeinfo_r_n where ResumeID=" + strID.ToString();
            // The new RemarkCount is the existing history row count plus one, so a résumé with no
            // history gets 1.
            remarkcnt = int.Parse(tda.ExecuteScalar(s).ToString())+1;
            s = "select remark from zpresumeinfo_remark where ResumeID=" + strID.ToString();

            object obtemp = tda.ExecuteScalar(s);
            if (Convert.IsDBNull(obtemp) || obtemp == null)
            {
                obtemp = "";
                s = "";
            }
            else
            {
                // The old remark row is deleted before the insert below, so the new combined text
                // replaces it instead of sitting next to it.
                s = " delete from ZPResumeInfo_Remark where ResumeID=" + strID.ToString();
            }
            string sremark=strNewRemark;

            DateTime dt = System.DateTime.Now;
            // The stored line is the timestamp, the user name, ":候选人电话 " and the note. F1 in the
            // history row keeps the note without this prefix.
            strNewRemark = dt.ToString("yyyy-MM-dd HH:mm") + (user.UserName ?? "").Replace("'", "''") + ":候选人电话 " + strNewRemark.ToString().Replace("'", "''");

            sTemp = " insert into ZPResumeInfo_R_N (ResumeID,NewContent,OldContent,LastUser,LastDate,Type,CVStatus,F1) " +
                       "Select " + strID.ToString() + ",'" + strNewRemark + "','',"
                       + user.UserID + ",getdate(),1,'" + sUser + "','" + sremark.Replace("'", "''") + "'";
            s += sTemp;

            sTemp = " insert into ZPResumeInfo_Remark (ResumeID,Remark) values (" + strID.ToString()
                      + ",'" + strNewRemark.Replace("'", "''") + "\r\n\r\n" + obtemp.ToString().Replace("'", "''") + "')";
            s += sTemp;

            // ZPResumeInfo gets the new remark count and its A0117 timestamp, this time with
            // seconds.
            s += " update ZPResumeInfo set a0117='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',RemarkCount=" + remarkcnt.ToString() + " where ID=" + strID.ToString();

            // A false result from the batch is raised as the exception stored in
            // tda.LastException.
            if (!tda.ExecuteNonQuery(s)) throw tda.LastException;
        }
    }
}
