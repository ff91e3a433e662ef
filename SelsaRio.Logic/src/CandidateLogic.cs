/*
 * Links candidate records in ZPResumeInfo to other records and returns them in the shapes callers
 * need. One path takes a list ID prefixed with LS and pulls email addresses and phone numbers out
 * of that list's stored Content with two regex helpers. It then finds active resumes whose A0122
 * or A0118 values match, links them in KeyListResume and refreshes the list's CVCnt. Three
 * customer methods copy a company's not-yet-imported KeyConnect contacts into ZPResumeInfo with
 * their work and remark rows, then page the company's CVType 2 resumes and store the total in
 * KeyCustomer.CVPassCnt. The other methods build related-candidate lists from KeyProjectPRNote or
 * a stored similarresumes value, and map an ID list to Candidate objects, each creating its own
 * LsDataAccess.TDataAccess and building SQL by string concatenation.
 */
using SelsaRio.Entity;
using SelsaRio.Entity.PageModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using basic_candidate = SelsaRio.Entity.Basic.basic_candidate;

namespace SelsaRio.Logic
{
    public partial class CandidateLogic : BaseLogic
    {
        /// <summary>
        /// 通过文件uuidname获取匹配的候选人
        /// </summary>
        /// <param name="uuidname"></param>
        /// <returns></returns>
        public Conflict GetCandidateByFileuuidname(string uuidname)
        {
            LsDataAccess.TDataAccess db = new LsDataAccess.TDataAccess();
            string sql = "";
            string whereStr = "";
            Conflict result = new Conflict();
            try
            {
                // Only IDs of the form LS followed by digits are handled. For example, "LS1234"
                // gives list ID 1234, which is used unquoted in every query below. Any other input
                // leaves the result empty. A value shorter than two characters makes Substring
                // throw, and the outer catch then returns an empty Conflict.
                if (uuidname.Substring(0, 2) == "LS" && Regex.IsMatch(uuidname.Substring(2), "^[0-9]+$"))
                {
                    sql = "select Content from zplistinfo_3 where ListID=" + uuidname.Substring(2, uuidname.Length - 2);
                    object obj = db.ExecuteScalar(sql);
                    // The list's Content text is the only source of contact values. When no row or
                    // a NULL comes back, nothing is matched or written.
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        string emailString = getEmailGroup(obj.ToString());
                        string phoneString = getPhoneGroup(obj.ToString());  //调用方法
                        string emailSql = "";
                        string phoneSql = "";
                        if (emailString.Trim() != "")
                        {
                            // An email is used only if it is longer than 8 characters after
                            // trimming. Each kept value is quoted and followed by a comma, and the
                            // last comma is cut on the next line.
                            foreach (string email in emailString.Split(';')) { if (email.Trim() != "" && email.Trim().Length > 8) emailSql += "'" + email + "'" + ","; }
                        }
                        if (emailSql.Trim() != "") emailSql = emailSql.Substring(0, emailSql.Length - 1);
                        if (phoneString.Trim() != "")
                        {
                            // Phones need more than 10 characters, which every 11-digit match from
                            // getPhoneGroup meets.
                            foreach (string phone in phoneString.Split(';')) { if (phone.Trim() != "" && phone.Trim().Length > 10) phoneSql += "'" + phone + "'" + ","; }
                        }
                        if (phoneSql.Trim() != "") phoneSql = phoneSql.Substring(0, phoneSql.Length - 1);
                        // With no emails the clause starts as 1=2, so an appended phone test reads
                        // "1=2 or A0118 in (...)". With neither list, the query matches no rows.
                        if (emailSql.Trim() != "") whereStr = " A0122 in (" + emailSql + ") ";
                        else whereStr = "1=2";
                        if (phoneSql.Trim() != "") whereStr = whereStr + " or A0118 in (" + phoneSql + ")";
                        if (whereStr.Trim() == "") whereStr = "1=2";
                        StringBuilder insertPhone = new StringBuilder("");
                        StringBuilder insertEmail = new StringBuilder("");
                        int num = 0;
                        // A NULL active counts as active here. The isnull calls turn missing
                        // values into empty strings so the length checks below can run on them.
                        sql = "select ID,isnull(A0118,'') A0118,isnull(A0122,'') A0122,isnull(A0101,'') A0101  from ZPResumeInfo where isnull(active,1)=1 and ( " + whereStr + " )";
                        SqlDataReader reader = db.ExecuteReader(sql);
                        while (reader.Read())
                        {
                            try
                            {
                                // num counts every row read, including rows whose Add throws, and
                                // becomes result.count.
                                num++;
                                // A value goes into result.items and the insert list only if it is
                                // at least 10 characters long for A0118 or 8 for A0122. Spaces are
                                // removed for the items key, while the insert list doubles single
                                // quotes for the SQL literal. If an Add throws, the inner catch
                                // skips the rest of that row.
                                if (reader["A0118"].ToString().Trim() != "" && reader["A0118"].ToString().Trim().Length >= 10) { result.items.Add(reader["A0118"].ToString().Trim().Replace(" ", ""), reader["ID"].ToString()); insertPhone.Append("'" + reader["A0118"].ToString().Trim().Replace("'", "''") + "',"); }
                                if (reader["A0122"].ToString().Trim() != "" && reader["A0122"].ToString().Trim().Length >= 8) { result.items.Add(reader["A0122"].ToString().Trim().Replace(" ", ""), reader["ID"].ToString()); insertEmail.Append("'" + reader["A0122"].ToString().Trim().Replace("'", "''") + "',"); }
                            }
                            catch (Exception ex) { }
                        }
                        // The reader and connection are closed before the same db object runs the
                        // insert and update commands below.
                        reader.Close();
                        db.Close();
                        result.count = num;
                        if (insertPhone.ToString().Trim() != "")
                        {
                            // Links each active resume whose A0118 is among the collected phones
                            // to the list, skipping resumes already linked to it. Each new link is
                            // stamped with the current user's ID and the server time. The trailing
                            // comma of insertPhone is cut off here.
                            sql = "insert into KeyListResume (ListID,RID,CreUser,CreDate) select " + uuidname.Substring(2, uuidname.Length - 2) + ",ID," + user.UserID.ToString() + ",getdate() from zpresumeinfo where isnull(active,1)=1 and ID not in (select RID from KeyListResume where ListID=" + uuidname.Substring(2, uuidname.Length - 2) + ") and (A0118 is not null and A0118<>'' and A0118 in (" + insertPhone.ToString().Substring(0, insertPhone.ToString().Length - 1) + "))";
                            db.ExecuteNonQuery(sql);
                        }
                        if (insertEmail.ToString().Trim() != "")
                        {
                            // Same link step for A0122 emails. The NOT IN test reads KeyListResume
                            // after the phone insert has run, so a resume matched by both phone
                            // and email is linked once.
                            sql = "insert into KeyListResume (ListID,RID,CreUser,CreDate) select " + uuidname.Substring(2, uuidname.Length - 2) + ",ID," + user.UserID.ToString() + ",getdate() from zpresumeinfo where isnull(active,1)=1 and ID not in (select RID from KeyListResume where ListID=" + uuidname.Substring(2, uuidname.Length - 2) + ") and (A0122 is not null and A0122<>'' and A0122 in (" + insertEmail.ToString().Substring(0, insertEmail.ToString().Length - 1) + "))";
                            db.ExecuteNonQuery(sql);
                        }
                        // The stored CVCnt is the list's total of links, old and new, not just
                        // this call's matches.
                        sql = "select count(1) from KeyListResume where ListID=" + uuidname.Substring(2, uuidname.Length - 2);
                        object objcnt = db.ExecuteScalar(sql);
                        sql = "update ZPListInfo set CVCnt=" + objcnt.ToString() + " where ID=" + uuidname.Substring(2, uuidname.Length - 2);
                        db.ExecuteNonQuery(sql);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // Any exception above is swallowed, so callers get whatever was collected before it,
            // possibly an empty Conflict.
            return result;
        }
        /// <summary>
        /// Returns the email-like matches in html for which TWebShareData.IsV returns false, each
        /// followed by ';' and without repeats. It returns an empty string on an exception.
        /// </summary>
        public string getEmailGroup(string html)
        {

            try
            {
                string emailString = "";
                Regex reg = new Regex(@"[a-zA-Z0-9\.\-_]+@[a-zA-Z0-9\-_]+[a-zA-Z0-9\.]+[a-zA-Z0-9\.]+");
                Match ma = reg.Match(html);
                GroupCollection groups = ma.Groups;
                int num = 0;
                while (ma.Success)
                {
                    num++;
                    // The counter rises before this check, so the 51st match ends the loop. At
                    // most 50 matches are examined, including ones later skipped.
                    if (num > 50)
                    {
                        break;
                    }
                    if (ma.Groups[0].Value.Trim() != "")
                    {
                        if (!TWebShareData.IsV(ma.Groups[0].Value.Trim()))
                        {
                            // A value is appended only when it is not already present followed by
                            // ';'.
                            if (emailString.IndexOf(ma.Groups[0].Value + ";") < 0) emailString = emailString + ma.Groups[0].Value + ";";
                        }
                    }
                    ma = ma.NextMatch();
                }
                return emailString;
            }
            catch (Exception ex) { return ""; }
        }

        /// <summary>
        /// Collects 11-digit runs that start with 1 and whose second digit is 3, 5, 6, 7, 8 or 9,
        /// each followed by ';' and without repeats. At most 50 matches are examined, as in
        /// getEmailGroup, and an exception gives an empty string.
        /// </summary>
        public string getPhoneGroup(string html)
        {
            try
            {
                string phoneString = "";
                // The pattern is not anchored, so a match can be taken from inside a longer run of
                // digits.
                Regex reg = new Regex(@"1[356789]{1}[0-9]{9}");
                Match ma = reg.Match(html);
                GroupCollection groups = ma.Groups;
                int num = 0;
                while (ma.Success)
                {
                    num++;
                    if (num > 50)
                    {
                        break;
                    }
                    if (ma.Groups[0].Value.Trim() != "")
                    {
                        if (phoneString.IndexOf(ma.Groups[0].Value + ";") < 0) phoneString = phoneString + ma.Groups[0].Value + ";";
                    }
                    ma = ma.NextMatch();
                }
                return phoneString;
            }
            catch (Exception ex) { return ""; }
        }

        /// <summary>
        /// Imports the company's KeyConnect contacts that have no ZPResumeInfo row yet. It then
        /// returns one page of the company's CVType 2 resumes as page, totalItemCount, items and
        /// totalPageCount.
        /// </summary>
        public object GetQueryListForCustomerLSR(QueryParams queryParams)
        {
            List<basic_candidate> list = new List<basic_candidate>();

            LsDataAccess.TDataAccess db = new LsDataAccess.TDataAccess();

            // queryParams.company_id is a KeyCustomer ID. Its CName becomes F4 and Company on
            // every imported row.
            string sql = "select CName from KeyCustomer where ID=" + queryParams.company_id;
            string cName = db.ExecuteScalar(sql).ToString();
            // A contact counts as imported when its ID appears in some resume's CustomerLSR. The
            // not-null filter matters: in SQL, NOT IN against a list holding a NULL matches
            // nothing, so one NULL CustomerLSR would block every import.
            sql = " select ID from keyconnect where fid=" + queryParams.company_id + " and ID not in (select CustomerLSR from zpresumeinfo where CustomerLSR is not null)";
            DataView dv = db.ExecuteWithQuery(sql).Tables[0].DefaultView;
            foreach (DataRowView drv in dv)
            {


                // Copies the contact into a new resume with CVType 2 and CustomerLSR set to the
                // contact ID, so later calls skip it. SELECT @@IDENTITY in the same batch returns
                // the new resume ID for the steps below.
                sql = @"insert into zpresumeinfo (CreUser,RDate,CVType,CustomerLSR,A0101,A0102,A0206,A0118,A0116,A0122,A0117,LastRemark,F4,F4ID) 
 select CreUser,credate,2,ID,CName,CSex,CDuty,CMobile,CPhone,CEmail,LastDate,CNote,'" + cName.ToString().Replace("'", "''") + @"',"+ queryParams.company_id + @" from keyconnect where ID=" + drv["ID"].ToString() + @"
 ; SELECT @@IDENTITY ";
                object obj = db.ExecuteScalar(sql);
                // The work, remark, count and CreA steps run only when the returned ID is neither
                // null nor DBNull.
                if (!Convert.IsDBNull(obj) && obj!=null) {
                    // Adds one work row flagged IsCur=1 carrying the customer's name and ID, with
                    // the contact's CDuty in F1 and the other fields left as empty strings.
                    sql = " insert into ZPResumeWork (IsCur,ResumeID,YearB,YearE,Company,CompanyID,F4,F4BM,Industry,IndustryBM,A0204,A0204BM,F1) select 1," + obj.ToString() + ",'','','" + cName.ToString().Replace("'", "''") + "',"+queryParams.company_id+ ",'','','','','','',CDuty from KeyConnect where ID=" + drv["ID"].ToString() + @"
  ";
                    db.ExecuteNonQuery(sql);

                    // Copies every keycustomer_ls row of the contact into ZPResumeInfo_R_N as Type
                    // 10, with remark in both NewContent and F1.
                    sql = "insert into ZPResumeInfo_R_N (ResumeID,NewContent,OldContent,LastUser,LastDate,Type,CVStatus,F1)  select "+ obj.ToString() + @",remark,'',lsa0188,lsdate,10,'',remark  from keycustomer_ls where customercid=" + drv["ID"].ToString() + @"
  ";
                    db.ExecuteNonQuery(sql);
                    // RemarkCount comes from a separate count over the same keycustomer_ls rows
                    // the previous insert copied.
                    sql = "update ZPResumeInfo set RemarkCount=" + db.ExecuteScalar("select count(1) from keycustomer_ls where customercid=" + drv["ID"].ToString()).ToString() + " where ID=" + obj.ToString();
                    db.ExecuteNonQuery(sql);
                    // CreA receives the new resume ID only after the resume, work and remark rows
                    // for it are written.
                    CreA(obj.ToString());
                }
            }
            // The listing covers every CVType 2 resume tied to the company through F4ID, whether
            // imported now or earlier. ShowFields supplies the column list passed on to
            // GetBasicCandidateByDataRowView.
            sql = "select  " + ShowFields + "  from ZPResumeInfo where F4ID= " + queryParams.company_id + " and isnull(CVType,0)=2";
            dv = db.ExecuteWithQuery(sql).Tables[0].DefaultView;
            // count is the full total before paging. It feeds totalItemCount, totalPageCount and
            // KeyCustomer.CVPassCnt.
            int count = dv.Count;

            int start = 0;
            int end = 0;
            int k_num = 0;
            // Pages are 1-based. Page 2 with paginate_by 10 gives end 20 and start 11, so rows 11
            // to 20 are kept. Page 0 gives end 0 and an empty list, and a paginate_by of 0
            // defaults to 10.
            if (queryParams.paginate_by == 0) queryParams.paginate_by = 10;
            end = queryParams.page * queryParams.paginate_by;
            start = end - queryParams.paginate_by + 1;
            k_num = 0;
            foreach (DataRowView drv in dv)
            {
                try
                {
                    k_num++;
                    if (k_num < start) continue;
                    if (k_num > end) break;
                    // A row that fails to convert is skipped without changing count, so items can
                    // hold fewer entries than the page size.
                    list.Add(GlobalCandidate.GetBasicCandidateByDataRowView(drv, null, user.UserID, null, null, "0"));
                }
                catch (Exception ex) { }
            }
            // Runs on every call, storing the company's current total of CVType 2 resumes.
            sql = "update KeyCustomer set CVPassCnt=" + count.ToString() + " where ID=" + queryParams.company_id;
            db.ExecuteNonQuery(sql);
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            // totalPageCount is count divided by paginate_by, rounded up. For example, 25 rows at
            // 10 per page give 2.5, then 3, and 0 rows give 0.
            var result = new
            {
                page = queryParams.page,
                totalItemCount = count,
                items = list,
                totalPageCount = int.Parse(
                                        Math.Ceiling(
                                            Convert.ToDouble(
                                                count
                                            ) / Convert.ToDouble(queryParams.paginate_by)
                                        ).ToString()
                                    )
            };
            return result;
        }

        /// <summary>
        /// 候选人“获取列表数据”
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        public Object GetQueryListForCustomerLSROpen(QueryParams queryParams)
        {

            // When this flag reads "0", the method returns the integer 0 instead of a page object
            // and imports nothing. Otherwise it repeats GetQueryListForCustomerLSR step for step.
            if (GlobalView.GetHRAndSelfLoginFlagParam() == "0")
            {
                return 0;
            }
            List<basic_candidate> list = new List<basic_candidate>();

            LsDataAccess.TDataAccess db = new LsDataAccess.TDataAccess();

            string sql = "select CName from KeyCustomer where ID=" + queryParams.company_id;
            string cName = db.ExecuteScalar(sql).ToString();
            sql = " select ID from keyconnect where fid=" + queryParams.company_id + " and ID not in (select CustomerLSR from zpresumeinfo where CustomerLSR is not null)";
            DataView dv = db.ExecuteWithQuery(sql).Tables[0].DefaultView;
            // This import loop is copied in all three customer methods. A change to one must be
            // made in the others to keep their results alike.
            foreach (DataRowView drv in dv)
            {


                sql = @"insert into zpresumeinfo (CreUser,RDate,CVType,CustomerLSR,A0101,A0102,A0206,A0118,A0116,A0122,A0117,LastRemark,F4,F4ID) 
 select CreUser,credate,2,ID,CName,CSex,CDuty,CMobile,CPhone,CEmail,LastDate,CNote,'" + cName.ToString().Replace("'", "''") + @"'," + queryParams.company_id + @" from keyconnect where ID=" + drv["ID"].ToString() + @"
 ; SELECT @@IDENTITY ";
                object obj = db.ExecuteScalar(sql);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    sql = " insert into ZPResumeWork (IsCur,ResumeID,YearB,YearE,Company,CompanyID,F4,F4BM,Industry,IndustryBM,A0204,A0204BM,F1) select 1," + obj.ToString() + ",'','','" + cName.ToString().Replace("'", "''") + "'," + queryParams.company_id + ",'','','','','','',CDuty from KeyConnect where ID=" + drv["ID"].ToString() + @"
  ";
                    db.ExecuteNonQuery(sql);

                    sql = "insert into ZPResumeInfo_R_N (ResumeID,NewContent,OldContent,LastUser,LastDate,Type,CVStatus,F1)  select " + obj.ToString() + @",remark,'',lsa0188,lsdate,10,'',remark  from keycustomer_ls where customercid=" + drv["ID"].ToString() + @"
  ";
                    db.ExecuteNonQuery(sql);
                    sql = "update ZPResumeInfo set RemarkCount=" + db.ExecuteScalar("select count(1) from keycustomer_ls where customercid=" + drv["ID"].ToString()).ToString() + " where ID=" + obj.ToString();
                    db.ExecuteNonQuery(sql);
                    CreA(obj.ToString());
                }
            }
            sql = "select  " + ShowFields + "  from ZPResumeInfo where F4ID= " + queryParams.company_id + " and isnull(CVType,0)=2";
            dv = db.ExecuteWithQuery(sql).Tables[0].DefaultView;
            int count = dv.Count;

            int start = 0;
            int end = 0;
            int k_num = 0;
            if (queryParams.paginate_by == 0) queryParams.paginate_by = 10;
            end = queryParams.page * queryParams.paginate_by;
            start = end - queryParams.paginate_by + 1;
            k_num = 0;
            foreach (DataRowView drv in dv)
            {
                try
                {
                    k_num++;
                    if (k_num < start) continue;
                    if (k_num > end) break;
                    list.Add(GlobalCandidate.GetBasicCandidateByDataRowView(drv, null, user.UserID, null, null, "0"));
                }
                catch (Exception ex) { }
            }
            sql = "update KeyCustomer set CVPassCnt=" + count.ToString() + " where ID=" + queryParams.company_id;
            db.ExecuteNonQuery(sql);
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            var result = new
            {
                page = queryParams.page,
                totalItemCount = count,
                items = list,
                totalPageCount = int.Parse(
                                        Math.Ceiling(
                                            Convert.ToDouble(
                                                count
                                            ) / Convert.ToDouble(queryParams.paginate_by)
                                        ).ToString()
                                    )
            };
            return result;
        }

        /// <summary>
        /// Same import, paging and CVPassCnt update as GetQueryListForCustomerLSR. Only company_id,
        /// page and paginate_by are read from the QueryParamsMoreField.
        /// </summary>
        public object GetQueryListForCustomerLSRMoreField(QueryParamsMoreField queryParams)
        {
            List<basic_candidate> list = new List<basic_candidate>();

            LsDataAccess.TDataAccess db = new LsDataAccess.TDataAccess();

            string sql = "select CName from KeyCustomer where ID=" + queryParams.company_id;
            string cName = db.ExecuteScalar(sql).ToString();
            sql = " select ID from keyconnect where fid=" + queryParams.company_id + " and ID not in (select CustomerLSR from zpresumeinfo where CustomerLSR is not null)";
            DataView dv = db.ExecuteWithQuery(sql).Tables[0].DefaultView;
            foreach (DataRowView drv in dv)
            {


                sql = @"insert into zpresumeinfo (CreUser,RDate,CVType,CustomerLSR,A0101,A0102,A0206,A0118,A0116,A0122,A0117,LastRemark,F4,F4ID) 
 select CreUser,credate,2,ID,CName,CSex,CDuty,CMobile,CPhone,CEmail,LastDate,CNote,'" + cName.ToString().Replace("'", "''") + @"'," + queryParams.company_id + @" from keyconnect where ID=" + drv["ID"].ToString() + @"
 ; SELECT @@IDENTITY ";
                object obj = db.ExecuteScalar(sql);
                if (!Convert.IsDBNull(obj) && obj!=null) {
                    sql = " insert into ZPResumeWork (IsCur,ResumeID,YearB,YearE,Company,CompanyID,F4,F4BM,Industry,IndustryBM,A0204,A0204BM,F1) select 1," + obj.ToString() + ",'','','" + cName.ToString().Replace("'", "''") + "',"+queryParams.company_id+ ",'','','','','','',CDuty from KeyConnect where ID=" + drv["ID"].ToString() + @"
  ";
                    db.ExecuteNonQuery(sql);

                    sql = "insert into ZPResumeInfo_R_N (ResumeID,NewContent,OldContent,LastUser,LastDate,Type,CVStatus,F1)  select "+ obj.ToString() + @",remark,'',lsa0188,lsdate,10,'',remark  from keycustomer_ls where customercid=" + drv["ID"].ToString() + @"
  ";
                    db.ExecuteNonQuery(sql);
                    sql = "update ZPResumeInfo set RemarkCount=" + db.ExecuteScalar("select count(1) from keycustomer_ls where customercid=" + drv["ID"].ToString()).ToString() + " where ID=" + obj.ToString();
                    db.ExecuteNonQuery(sql);
                    CreA(obj.ToString());
                }
            }
            sql = "select  " + ShowFields + "  from ZPResumeInfo where F4ID= " + queryParams.company_id + " and isnull(CVType,0)=2";
            dv = db.ExecuteWithQuery(sql).Tables[0].DefaultView;
            int count = dv.Count;

            int start = 0;
            int end = 0;
            int k_num = 0;
            if (queryParams.paginate_by == 0) queryParams.paginate_by = 10;
            end = queryParams.page * queryParams.paginate_by;
            start = end - queryParams.paginate_by + 1;
            k_num = 0;
            foreach (DataRowView drv in dv)
            {
                try
                {
                    k_num++;
                    if (k_num < start) continue;
                    if (k_num > end) break;
                    list.Add(GlobalCandidate.GetBasicCandidateByDataRowView(drv, null, user.UserID, null, null, "0"));
                }
                catch (Exception ex) { }
            }
            sql = "update KeyCustomer set CVPassCnt=" + count.ToString() + " where ID=" + queryParams.company_id;
            db.ExecuteNonQuery(sql);
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            var result = new
            {
                page = queryParams.page,
                totalItemCount = count,
                items = list,
                totalPageCount = int.Parse(
                                        Math.Ceiling(
                                            Convert.ToDouble(
                                                count
                                            ) / Convert.ToDouble(queryParams.paginate_by)
                                        ).ToString()
                                    )
            };
            return result;
        }
        public Object GetAIIDList(int id)
        {
            //判断有没有AI的权限。
            if (GlobalView.GetAIRightFlagParam() == "0")
            {
                // Without the AI right, a success=false object is returned and nothing is queried.
                return new { success = false, result = "", message = "系统没有开通AI功能，请联系供应商。" };
            }
            // With the AI type flag "0", related candidates come from shared projects in
            // KeyProjectPRNote. Otherwise they come from the resume's stored similarresumes value.
            if (GlobalView.GetAITypeFlagParam() == "0")
            {
                LsDataAccess.TDataAccess db = new LsDataAccess.TDataAccess();
                string sql = "";
                string pid = "";
                string rid = "";
                int num = 0;
                // Tier one finds projects where this candidate has an Onboard, OfferSign or
                // EndInterview note. Other candidates in those projects with the same note types
                // are then taken, highest IDs first.
                sql = "select distinct PID from KeyProjectPRNote where RID=" + id + " and type in ('Onboard','OfferSign','EndInterview') order by PID desc";
                SqlDataReader reader = db.ExecuteReader(sql);
                while (reader.Read())
                {
                    // PIDs are joined as "5,3," and the trailing comma is cut before the list is
                    // used in IN.
                    pid = pid + reader["PID"].ToString() + ",";
                }
                reader.Close();
                db.Close();
                if (pid.Trim() != "")
                {
                    pid = pid.Substring(0, pid.Length - 1);
                    sql = "select distinct RID from KeyProjectPRNote where RID<>" + id + " and PID in (" + pid + ") and type in ('Onboard','OfferSign','EndInterview') order by RID desc";
                    reader = db.ExecuteReader(sql);
                    while (reader.Read())
                    {
                        // num counts rows read across all tiers and decides whether the next tier
                        // runs.
                        num++;
                        if (rid == "") rid = reader["RID"].ToString(); else rid = rid + "," + reader["RID"].ToString();
                    }
                    reader.Close();
                    db.Close();
                }
                // Each weaker tier (ClientInterview, then CVSent, then Shortlist) runs only while
                // fewer than 10 rows have been read. For example, 4 rows from tier one lets
                // ClientInterview run, and if that brings num to 12 the later tiers are skipped.
                if (num < 10)
                {
                    pid = "";
                    sql = "select distinct PID from KeyProjectPRNote where RID=" + id + " and type in ('ClientInterview') order by PID desc";
                    reader = db.ExecuteReader(sql);
                    while (reader.Read())
                    {
                        pid = pid + reader["PID"].ToString() + ",";
                    }
                    reader.Close();
                    db.Close();
                    if (pid.Trim() != "")
                    {
                        pid = pid.Substring(0, pid.Length - 1);
                        sql = "select distinct RID from KeyProjectPRNote where RID<>" + id + " and PID in (" + pid + ") and type in ('ClientInterview') order by RID desc";
                        reader = db.ExecuteReader(sql);
                        while (reader.Read())
                        {
                            num++;
                            // Later tiers skip IDs already in rid by wrapping both sides in
                            // commas, so 12 is not mistaken for part of 112. num still rises for
                            // the skipped duplicates.
                            if (rid == "") rid = reader["RID"].ToString(); else if (("," + rid + ",").IndexOf("," + reader["RID"].ToString() + ",") < 0) rid = rid + "," + reader["RID"].ToString();
                        }
                        reader.Close();
                        db.Close();
                    }
                }

                if (num < 10)
                {
                    pid = "";
                    sql = "select distinct PID from KeyProjectPRNote where RID=" + id + " and type in ('CVSent') order by PID desc";
                    reader = db.ExecuteReader(sql);
                    while (reader.Read())
                    {
                        pid = pid + reader["PID"].ToString() + ",";
                    }
                    reader.Close();
                    db.Close();
                    if (pid.Trim() != "")
                    {
                        pid = pid.Substring(0, pid.Length - 1);
                        sql = "select distinct RID from KeyProjectPRNote where RID<>" + id + " and PID in (" + pid + ") and type in ('CVSent') order by RID desc";
                        reader = db.ExecuteReader(sql);
                        while (reader.Read())
                        {
                            num++;
                            if (rid == "") rid = reader["RID"].ToString(); else if (("," + rid + ",").IndexOf("," + reader["RID"].ToString() + ",") < 0) rid = rid + "," + reader["RID"].ToString();
                        }
                        reader.Close();
                        db.Close();
                    }
                }

                if (num < 10)
                {
                    pid = "";
                    sql = "select distinct PID from KeyProjectPRNote where RID=" + id + " and type in ('Shortlist') order by PID desc";
                    reader = db.ExecuteReader(sql);
                    while (reader.Read())
                    {
                        pid = pid + reader["PID"].ToString() + ",";
                    }
                    reader.Close();
                    db.Close();
                    if (pid.Trim() != "")
                    {
                        pid = pid.Substring(0, pid.Length - 1);
                        sql = "select distinct RID from KeyProjectPRNote where PID in (" + pid + ") and RID<>" + id + " and type in ('Shortlist') order by RID desc";
                        reader = db.ExecuteReader(sql);
                        while (reader.Read())
                        {
                            num++;
                            if (rid == "") rid = reader["RID"].ToString(); else if (("," + rid + ",").IndexOf("," + reader["RID"].ToString() + ",") < 0) rid = rid + "," + reader["RID"].ToString();
                        }
                        reader.Close();
                        db.Close();
                    }
                }
                // Names come from one query and are matched per ID with RowFilter, so listB keeps
                // rid's order: tier order first, then descending ID within a tier. IDs with no
                // ZPResumeInfo row are left out.
                List<BaseItem> listB = new List<BaseItem>();
                if (rid.Trim() != "")
                {
                    sql = "select A0101,ID from ZPResumeInfo where ID in (" + rid + ")";
                    DataView dv = db.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    string[] item = rid.Split(',');
                    foreach (string s in item)
                    {
                        if (s.Trim() != "")
                        {
                            dv.RowFilter = "ID=" + s;
                            if (dv.Count > 0)
                            {
                                var baseItem = new BaseItem() { id = int.Parse(s), name = dv[0]["A0101"].ToString() };
                                listB.Add(baseItem);
                            }
                        }
                    }
                }
                // Success is reported even when listB is empty.
                return new { success = true, result = listB, message = "操作成功" };
            }
            else
            {
                LsDataAccess.TDataAccess db = new LsDataAccess.TDataAccess();
                string sql = "";
                // similarresumes is read as text. When longer than two characters, its first
                // character is dropped and each '/' becomes a comma, so "/12/34" turns into
                // "12,34".
                sql = "select similarresumes from zpresumeinfo where id=" + id;
                string obj = db.ExecuteScalar(sql).ToString();
                if (obj.Length > 2)
                {
                    obj = obj.Substring(1, obj.Length - 1).Replace("/", ",");
                }
                List<BaseItem> listB = new List<BaseItem>();
                sql = "select A0101,ID from ZPResumeInfo where ID in (" + obj + ")";
                // The IN query runs only when the converted text is non-empty and holds nothing
                // but digits, commas and whitespace. Otherwise an empty list is returned with
                // success.
                if (obj.Trim() != "" && Regex.IsMatch(obj, @"^[0-9,\s]+$"))
                {
                    sql = "select A0101,ID from ZPResumeInfo where ID in (" + obj + ")";
                    DataView dv = db.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    string[] item = obj.Split(',');
                    foreach (string s in item)
                    {
                        if (s.Trim() != "")
                        {
                            dv.RowFilter = "ID=" + s;
                            if (dv.Count > 0)
                            {
                                var baseItem = new BaseItem() { id = int.Parse(s), name = dv[0]["A0101"].ToString() };
                                listB.Add(baseItem);
                            }
                        }
                    }
                }
                return new { success = true, result = listB, message = "操作成功" };
            }
        }
        /// <summary>
        /// Maps a comma-separated list of resume IDs to Candidate objects and returns them as count
        /// and data.
        /// </summary>
        public Object GetQueryListForCRX(string IDList)
        {
            List<Candidate> list = new List<Candidate>();

            LsDataAccess.TDataAccess db = new LsDataAccess.TDataAccess();


            string whereStr = "";
            int count = 0;

            // Null input, or input with any character other than digits, commas and whitespace,
            // gives count 0 and an empty list without a query.
            if (IDList == null || !Regex.IsMatch(IDList, @"^[0-9,\s]+$"))
            {
                return new { count = count, data = list };
            }
            // Unlike GetCandidateByFileuuidname, a NULL active counts as inactive here. Rows come
            // back highest ID first.
            whereStr = "select ID,A0101,A0206,F4,CreUser,A0117,isnull(F4ID,0) F4ID,A0118,A0122,CreUser,LastRemark from zpresumeinfo where isnull(active,0)=1 and ID in (" + IDList+") order by id desc";
            DataView dv = db.ExecuteWithQuery(whereStr).Tables[0].DefaultView;
            // count is the number of rows found, so it can exceed data's length when a row fails
            // to map and the catch skips it.
            count = dv.Count;
            foreach (DataRowView drv in dv)
            {
                try
                {
                    var uCandidate = new Candidate() { id = int.Parse(drv["ID"].ToString()), type = "candidate" };
                    uCandidate.chineseName = drv["A0101"].ToString();
                    uCandidate.englishName = "";
                    uCandidate.title = drv["A0206"].ToString();
                    var company = new company();
                    company.type = "normal";
                    company.name = drv["F4"].ToString();
                    uCandidate.company = company;
                    uCandidate.mobile = drv["A0118"].ToString();
                    uCandidate.email = drv["A0122"].ToString();
                    // The owner's name comes from the GetGlobalA01 view filtered on A0188 equal to
                    // CreUser, and both name fields get the same A0101 value. With no match, the
                    // owner keeps only its id.
                    DataView dvO = GlobalView.GetGlobalA01();
                    var owner = new Owner();
                    // int.Parse throws for a non-numeric CreUser, which drops that row through the
                    // catch.
                    owner.id = int.Parse(drv["CreUser"].ToString());
                    dvO.RowFilter = "A0188=" + drv["CreUser"].ToString();
                    if (dvO.Count > 0)
                    {
                        owner.chineseName = dvO[0]["A0101"].ToString();
                        owner.englishName = dvO[0]["A0101"].ToString();
                    }
                    uCandidate.owner = owner;
                    // The current position repeats A0206 as title and F4 as client name, is marked
                    // current and is tied to the candidate's ID.
                    var current = new current();
                    current.title = drv["A0206"].ToString();
                    var client = new client();
                    client.name = drv["F4"].ToString();
                    current.client = client;
                    current.is_current = true;
                    current.candidate_id = uCandidate.id;
                    uCandidate.current = current;
                    uCandidate.lastUpdate = drv["A0117"].ToString();
                    uCandidate.type = "candidate";
                    // lastNote is set only when LastRemark holds a value; otherwise it keeps
                    // whatever the Candidate type starts with.
                    if (!Convert.IsDBNull(drv["LastRemark"]) && drv["LastRemark"] != null)
                    {
                        uCandidate.lastNote = drv["LastRemark"].ToString();
                    }
                    if(GlobalView.GetParsingResumeFlagParam() == "1")
                    {
                    }
                    list.Add(uCandidate);
                }
                catch (Exception ex) { }
            }
            var result = new
            {
                count = count,
                data = list
            };
            return result;
        }
    }
}
