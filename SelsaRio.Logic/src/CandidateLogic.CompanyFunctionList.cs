/*
 * Builds the candidate (resume) list for one client company, filtered either by the company's
 * departments or by a function code. The `generateType` value picks one of two paths. The first
 * resolves the company name and matches `zpresumeinfo` rows on `F4ID` or `F4`. The second also
 * collects the company's alternate names and matches current, past or any work history, depending
 * on `param.type`. Both paths build one SQL string step by step; later assignments replace earlier
 * ones, and the optional sharing filter is appended last. Each returned row is turned into a
 * `basic_candidate` through `GlobalCandidate.GetBasicCandidateByIDForCustomerRY`. Only the
 * function path caps the rows it reads at 500 and skips some rows based on status and recent
 * sending.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SelsaRio.Entity.Basic;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Logic;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 简    述： 获取候选人列表的业务
    /// 功能说明： 按客户公司及部门/职能获取候选人列表的业务逻辑。
    /// </summary>
    public partial class CandidateLogic : BaseLogic
    {

        /// <summary>
        /// Reads `generateType`, `function_id`, `company_id` and `type` from `param`, and returns a
        /// `List&lt;basic_candidate&gt;` typed as `Object`. An empty list comes back when no row
        /// matches.
        /// </summary>
        public Object GetCandidateListByCompanyAndFunction(QueryParams param)
        {
            // A new data access object is made on each call, so no connection state is shared
            // between calls.
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            // The same variable holds each lookup query and then the final list query, so each
            // assignment replaces what came before.
            string strsql = "";
            List<basic_candidate> resumelist = new List<basic_candidate>();
            // Only the exact value "dept" takes the department path; any other value, null
            // included, takes the function path.
            if (param.generateType == "dept")
            {
                // Single quotes are doubled because `id` is later placed inside quoted SQL
                // literals such as `BM0000='...'`.
                string id = param.function_id.ToString().Replace("'", "''");
                // `company_id` is put in unquoted, so the query expects it to render as a number.
                strsql = "select isnull(CName,'') CName from KeyCustomer where ID=" + param.company_id.ToString() + "";
                // `k1` ends up holding the company name used to match `F4`. An exception from this
                // first lookup is not caught and leaves the method.
                Object k1 = dataAccess.ExecuteScalar(strsql);
                // Both checks are needed: `ExecuteScalar` can give null when no row matches, or
                // `DBNull` for a null cell, and `Convert.IsDBNull(null)` is false.
                if (Convert.IsDBNull(k1) || k1 == null)
                {
                    // Only this fallback lookup is wrapped. Any failure here falls back to the
                    // fixed string instead of leaving the method.
                    try
                    {
                        // When the ID is not in `KeyCustomer`, the name is looked up by `OldID` in
                        // `KeyDelCustomerOldID`.
                        strsql = "select isnull(CName,'') CName from KeyDelCustomerOldID where OldID=" + param.company_id.ToString() + "";
                        k1 = dataAccess.ExecuteScalar(strsql);
                        if (Convert.IsDBNull(k1) || k1 == null)
                        {
                            // A fixed non-null string is set so that `k1.ToString()` below cannot
                            // throw and the `F4='...'` literal is still well-formed.
                            k1 = "$$$$$$$$$";
                        }
                    }
                    catch (Exception ex)
                    {
                        k1 = "$$$$$$$$$";
                    }
                }
                // The trimmed value "0" means candidates whose `A0209` matches no `MC0000` in
                // `BM_DEPT`. Note that the "0000" test further down compares `id` without
                // trimming.
                if (id.Trim() == "0")
                {
                    // Matches active rows (null `active` counts as 1) that belong to the company
                    // either by ID (`F4ID`) or by resolved name (`F4`).
                    strsql = "select isnull(LastRemark,'') LastRemark,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,datediff(day,LastCVSentTime,getdate()) cvsentdate,isnull(LastCVSentUser,0) LastCVSentUser from zpresumeinfo where isnull(active,1)=1 and (F4ID=" + param.company_id.ToString() + " or F4='" + k1.ToString().Replace("'", "''") + "') and isnull(A0209,'') not in (select mc0000 from BM_DEPT)";
                    // The sharing filter is added only when the setting returns "1" and `UserID`
                    // is not -99. Otherwise no creator restriction applies.
                    if (GlobalView.GetCVShareFlagParam() == "1")
                    {
                        //非共享简历，开启档案共享配置，则只返回自己创建的简历和同事创建的简历
                        if (user.UserID != -99)
                        {

                            // Keeps rows that are shared (null `share` counts as 1), created by
                            // the current user, or created by any `a0188` in `a01` that passes the
                            // condition from `TWebUser.GetTableFilter`.
                            strsql += " and (isnull(share,1)=1 or creuser=" + (user.UserID.ToString() + " or creuser in (select a0188 from a01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")") + ") ";
                        }
                    }

                }
                else
                {
                    // For a specific department, matches rows whose `A0209` is one of the `MC0000`
                    // values listed under `BM0000 = id` in `BM_DEPT`.
                    strsql = "select isnull(LastRemark,'') LastRemark,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,datediff(day,LastCVSentTime,getdate()) cvsentdate,isnull(LastCVSentUser,0) LastCVSentUser from zpresumeinfo where isnull(active,1)=1 and (F4ID=" + param.company_id.ToString() + " or F4='" + k1.ToString().Replace("'", "''") + "') and isnull(A0209,'') in (select MC0000 from BM_DEPT where BM0000='" + id + "')";
                    if (GlobalView.GetCVShareFlagParam() == "1")
                    {
                        //非共享简历，开启档案共享配置，则只返回自己创建的简历和同事创建的简历
                        if (user.UserID != -99)
                        {
                            strsql += " and (isnull(share,1)=1 or creuser=" + (user.UserID.ToString() + " or creuser in (select a0188 from a01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")") + ") ";
                        }
                    }
                    // "0000" is not "0" after trimming, so it first builds the department query
                    // above. That query, sharing suffix included, is then fully replaced here.
                    if (id == "0000")
                    {
                        // Matches candidates with no department recorded (`A0209` null or empty),
                        // still limited to the company by `F4ID` or `F4`.
                        strsql = "select isnull(LastRemark,'') LastRemark,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,datediff(day,LastCVSentTime,getdate()) cvsentdate,isnull(LastCVSentUser,0) LastCVSentUser from zpresumeinfo where isnull(active,1)=1 and (F4ID=" + param.company_id.ToString() + " or F4='" + k1.ToString().Replace("'", "''") + "') and (A0209 is null or A0209='')";
                        if (GlobalView.GetCVShareFlagParam() == "1")
                        {
                            //非共享简历，开启档案共享配置，则只返回自己创建的简历和同事创建的简历
                            if (user.UserID != -99)
                            {
                                // The sharing suffix has to be appended again because the
                                // reassignment above threw away the one added for the department
                                // query.
                                strsql += " and (isnull(share,1)=1 or creuser=" + (user.UserID.ToString() + " or creuser in (select a0188 from a01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")") + ") ";
                            }
                        }
                    }
                }
                // Runs the single final query. Only the first table's default view is read.
                var dvzc = dataAccess.ExecuteWithQuery(strsql).Tables[0].DefaultView;

                // The department path adds every row with no cap and no status or sending filter,
                // unlike the function path below.
                foreach (DataRowView dvrzc in dvzc)
                {
                    // `ID` must parse as an int or `int.Parse` throws. The whole row is passed
                    // along so the builder can read the selected columns.
                    resumelist.Add(GlobalCandidate.GetBasicCandidateByIDForCustomerRY(int.Parse(dvrzc["ID"].ToString()), dvrzc));
                }
            }
            else
            {
                // Resolves the company name exactly as the department path does, including the
                // same fallback table and fallback string.
                string id = param.function_id.ToString().Replace("'", "''");
                strsql = "select isnull(CName,'') CName from KeyCustomer where ID=" + param.company_id.ToString() + "";
                Object k1 = dataAccess.ExecuteScalar(strsql);
                if (Convert.IsDBNull(k1) || k1 == null)
                {
                    try
                    {
                        strsql = "select isnull(CName,'') CName from KeyDelCustomerOldID where OldID=" + param.company_id.ToString() + "";
                        k1 = dataAccess.ExecuteScalar(strsql);
                        if (Convert.IsDBNull(k1) || k1 == null)
                        {
                            k1 = "$$$$$$$$$";
                        }
                    }
                    catch (Exception ex)
                    {
                        k1 = "$$$$$$$$$";
                    }
                }
                // Alternate names are read only from `KeyCustomer`. A company found only by
                // `OldID` gets no alternate names.
                strsql = "select AnotherNames from KeyCustomer where ID=" + param.company_id.ToString();
                Object k2 = dataAccess.ExecuteScalar(strsql);
                // With no row or a null cell, `k2` becomes empty, and the split below then adds no
                // extra names.
                if (Convert.IsDBNull(k2) || k2 == null)
                {
                    k2 = "";
                }
                // `sqlstr` becomes a comma-separated list of quoted names for the SQL `IN (...)`
                // clauses. The resolved name always comes first.
                String sqlstr = "'" + k1.ToString().Replace("'", "''") + "'";
                // Example: name "Acme" with AnotherNames "Acme Ltd;;Acme Co" gives `'Acme','Acme
                // Ltd','Acme Co'`. The empty piece between the two semicolons is skipped.
                foreach (String info in k2.ToString().Split(';'))   //多个公司名字分割
                {
                    if (info.Trim() != "")
                    {
                        // Only the emptiness test trims. A piece such as " Acme Co" is added with
                        // its leading space, so it must match `company` in that exact form.
                        sqlstr += ",'" + info.Replace("'", "''") + "'";
                    }
                }
                // The trimmed value "0" means candidates whose `a0204bm` matches no `bm0000` in
                // `bm_worktype`. A null `a0204bm` is compared as an empty string.
                if (id.Trim() == "0")
                {
                    // `type` selects how the company is matched. "all" means any work history
                    // entry at one of the names; "leave" means a non-current entry; anything else
                    // means the `F4` field.
                    if (param.type != null && param.type == "all")
                    {
                        // Matches candidates with at least one `zpresumework` row whose `company`
                        // is in the name list, whether or not that job is current.
                        strsql = "select isnull(LastRemark,'') LastRemark,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,datediff(day,LastCVSentTime,getdate()) cvsentdate,isnull(LastCVSentUser,0) LastCVSentUser from zpresumeinfo where isnull(active,1)=1 and ID in (select resumeid from zpresumework where company in (" + sqlstr + ")) and isnull(a0204bm,'') not in (select bm0000 from bm_worktype)";
                    }
                    else if (param.type != null && param.type == "leave")
                    {
                        // Limits work history to rows with `IsCur` 0 or null, i.e. jobs not
                        // flagged as current.
                        strsql = "select isnull(LastRemark,'') LastRemark,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,datediff(day,LastCVSentTime,getdate()) cvsentdate,isnull(LastCVSentUser,0) LastCVSentUser from zpresumeinfo where isnull(active,1)=1 and ID in (select resumeid from zpresumework where isnull(IsCur,0)=0 and company in (" + sqlstr + ")) and isnull(a0204bm,'') not in (select bm0000 from bm_worktype)";
                    }
                    else
                    {
                        // Matches on the candidate's own `F4` field against the name list. Work
                        // history is ignored.
                        strsql = "select isnull(LastRemark,'') LastRemark,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,datediff(day,LastCVSentTime,getdate()) cvsentdate,isnull(LastCVSentUser,0) LastCVSentUser from zpresumeinfo where isnull(active,1)=1 and F4 in (" + sqlstr + ") and isnull(a0204bm,'') not in (select bm0000 from bm_worktype)";
                    }
                    // The sharing filter is appended once, after the `type` branch has picked the
                    // query.
                    if (GlobalView.GetCVShareFlagParam() == "1")
                    {
                        //非共享简历，开启档案共享配置，则只返回自己创建的简历和同事创建的简历
                        if (user.UserID != -99)
                        {
                            strsql += " and (isnull(share,1)=1 or creuser=" + (user.UserID.ToString() + " or creuser in (select a0188 from a01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")") + ") ";
                        }
                    }
                }
                else
                {
                    // For a non-zero code, the number of top-level `bm_worktype` rows with that
                    // code decides between an exact match and a list match.
                    if (param.type != null && param.type == "all")
                    {
                        // Counts `bm_worktype` rows for this code that have no `parentbm`.
                        strsql = "select count(1)  from bm_worktype where bm0000='" + id + "' and isnull(parentbm,'')=''";
                        // Only a count rendering exactly "1" picks the exact match. A count of 0,
                        // or more than 1, falls to the comma-list match.
                        if (dataAccess.ExecuteScalar(strsql).ToString() == "1")
                        {
                            // In "all" mode with a code, a candidate qualifies by `F4` or by any
                            // work history entry, and `a0204bm` must equal the code.
                            strsql = "select isnull(LastRemark,'') LastRemark,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,datediff(day,LastCVSentTime,getdate()) cvsentdate,isnull(LastCVSentUser,0) LastCVSentUser from zpresumeinfo where isnull(active,1)=1 and  (F4 in (" + sqlstr + ") or id in (select resumeid from zpresumework where company in (" + sqlstr + ")) ) and a0204bm='" + id + "'";
                        }
                        else
                        {
                            // `a0204bm` is treated as a comma-separated list. Example: `a0204bm`
                            // "01,0102" with `id` "0102" gives "01,0102," LIKE '%0102,%', which is
                            // true.
                            strsql = "select isnull(LastRemark,'') LastRemark,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,datediff(day,LastCVSentTime,getdate()) cvsentdate,isnull(LastCVSentUser,0) LastCVSentUser from zpresumeinfo where isnull(active,1)=1 and  (F4 in (" + sqlstr + ") or id in (select resumeid from zpresumework where company in (" + sqlstr + ")) ) and a0204bm+',' like '%" + id + ",%'";
                        }
                    }
                    else if (param.type != null && param.type == "leave")
                    {
                        // Same top-level check as the "all" branch, repeated for "leave" mode.
                        strsql = "select count(1)  from bm_worktype where bm0000='" + id + "' and isnull(parentbm,'')=''";
                        if (dataAccess.ExecuteScalar(strsql).ToString() == "1")
                        {
                            // "leave" mode with an exact code: `F4` match or a non-current work
                            // history entry, and `a0204bm` equal to the code.
                            strsql = "select isnull(LastRemark,'') LastRemark,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,datediff(day,LastCVSentTime,getdate()) cvsentdate,isnull(LastCVSentUser,0) LastCVSentUser from zpresumeinfo where isnull(active,1)=1 and  (F4 in (" + sqlstr + ") or id in (select resumeid from zpresumework where isnull(IsCur,0)=0 and company in (" + sqlstr + ")) ) and a0204bm='" + id + "'";
                        }
                        else
                        {
                            // "leave" mode with the comma-list match, which accepts the code
                            // wherever it is followed by a comma in `a0204bm`.
                            strsql = "select isnull(LastRemark,'') LastRemark,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,datediff(day,LastCVSentTime,getdate()) cvsentdate,isnull(LastCVSentUser,0) LastCVSentUser from zpresumeinfo where isnull(active,1)=1 and  (F4 in (" + sqlstr + ") or id in (select resumeid from zpresumework where isnull(IsCur,0)=0 and company in (" + sqlstr + ")) ) and a0204bm+',' like '%" + id + ",%'";
                        }
                    }
                    else
                    {
                        // Same top-level check for the default mode, which matches only on `F4`.
                        strsql = "select count(1)  from bm_worktype where bm0000='" + id + "' and isnull(parentbm,'')=''";
                        if (dataAccess.ExecuteScalar(strsql).ToString() == "1")
                        {
                            // Default mode, exact code: `F4` in the name list and `a0204bm` equal
                            // to the code.
                            strsql = "select isnull(LastRemark,'') LastRemark,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,datediff(day,LastCVSentTime,getdate()) cvsentdate,isnull(LastCVSentUser,0) LastCVSentUser from zpresumeinfo where isnull(active,1)=1 and  F4 in (" + sqlstr + ") and a0204bm='" + id + "'";
                        }
                        else
                        {
                            // Default mode, comma-list match on `a0204bm`. Work history is not
                            // consulted.
                            strsql = "select isnull(LastRemark,'') LastRemark,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,datediff(day,LastCVSentTime,getdate()) cvsentdate,isnull(LastCVSentUser,0) LastCVSentUser from zpresumeinfo where isnull(active,1)=1 and  F4 in (" + sqlstr + ") and a0204bm+',' like '%" + id + ",%'";
                        }
                    }
                    // These overrides run after the top-level check and replace its result
                    // completely. For "0000" or any code longer than 2 characters, the count query
                    // still runs, but its result is not used.
                    if (id == "0000")
                    {
                        if (param.type != null && param.type == "all")
                        {
                            // "0000" means no function recorded: `a0204bm` null or empty, matched
                            // through any work history entry.
                            strsql = "select isnull(LastRemark,'') LastRemark,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,datediff(day,LastCVSentTime,getdate()) cvsentdate,isnull(LastCVSentUser,0) LastCVSentUser from zpresumeinfo where isnull(active,1)=1 and  id in (select resumeid from zpresumework where company in (" + sqlstr + ")) and (a0204bm is null or a0204bm='')";
                        }
                        else if (param.type != null && param.type == "leave")
                        {
                            // "0000" in "leave" mode: no function recorded, matched through
                            // non-current work history only.
                            strsql = "select isnull(LastRemark,'') LastRemark,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,datediff(day,LastCVSentTime,getdate()) cvsentdate,isnull(LastCVSentUser,0) LastCVSentUser from zpresumeinfo where isnull(active,1)=1 and  id in (select resumeid from zpresumework where isnull(IsCur,0)=0 and company in (" + sqlstr + ")) and (a0204bm is null or a0204bm='')";
                        }
                        else
                        {
                            // "0000" in default mode: no function recorded, matched on `F4` only.
                            strsql = "select isnull(LastRemark,'') LastRemark,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,datediff(day,LastCVSentTime,getdate()) cvsentdate,isnull(LastCVSentUser,0) LastCVSentUser from zpresumeinfo where isnull(active,1)=1 and  F4 in (" + sqlstr + ") and (a0204bm is null or a0204bm='')";
                        }
                    }
                    else if (id.Length > 2)
                    {
                        // For codes longer than 2 characters (other than "0000"), the match is on
                        // the code at the start of a list entry. So only codes of 1–2 characters
                        // keep the exact or suffix match chosen above.
                        if (param.type != null && param.type == "all")
                        {
                            // Example: `a0204bm` "0102,0305" with `id` "0305" gives ",0102,0305"
                            // LIKE '%,0305%', which is true. Unlike the branch above, this "all"
                            // query uses only work history, not `F4`.
                            strsql = "select isnull(LastRemark,'') LastRemark,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,datediff(day,LastCVSentTime,getdate()) cvsentdate,isnull(LastCVSentUser,0) LastCVSentUser from zpresumeinfo where isnull(active,1)=1 and ID in (select resumeid from zpresumework where company in (" + sqlstr + ")) and ','+a0204bm like '%," + id + "%'";
                        }
                        else if (param.type != null && param.type == "leave")
                        {
                            // Same prefix match, restricted to non-current work history entries.
                            strsql = "select isnull(LastRemark,'') LastRemark,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,datediff(day,LastCVSentTime,getdate()) cvsentdate,isnull(LastCVSentUser,0) LastCVSentUser from zpresumeinfo where isnull(active,1)=1 and ID in (select resumeid from zpresumework where isnull(IsCur,0)=0 and company in (" + sqlstr + ")) and ','+a0204bm like '%," + id + "%'";
                        }
                        else
                        {
                            // Same prefix match, with the company matched on `F4` only.
                            strsql = "select isnull(LastRemark,'') LastRemark,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,datediff(day,LastCVSentTime,getdate()) cvsentdate,isnull(LastCVSentUser,0) LastCVSentUser from zpresumeinfo where isnull(active,1)=1 and F4 in (" + sqlstr + ") and ','+a0204bm like '%," + id + "%'";

                        }
                    }
                    // Appended after all overrides, so it applies to whichever query was chosen
                    // last.
                    if (GlobalView.GetCVShareFlagParam() == "1")
                    {
                        //非共享简历，开启档案共享配置，则只返回自己创建的简历和同事创建的简历
                        if (user.UserID != -99)
                        {
                            strsql += " and (isnull(share,1)=1 or creuser=" + (user.UserID.ToString() + " or creuser in (select a0188 from a01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")") + ") ";
                        }
                    }
                }
                // `i` counts every row read, including those skipped below.
                int i = 0;
                // The query has no ORDER BY, so the database decides which rows fall inside the
                // 500-row window.
                var dvzc = dataAccess.ExecuteWithQuery(strsql).Tables[0].DefaultView;
                foreach (DataRowView dvrzc in dvzc)
                {
                    i++;
                    // Only the first 500 rows are considered. Later rows are still iterated but
                    // ignored, and skips can leave the result with fewer than 500 candidates.
                    if (i <= 500)
                    {
                        //开启在查重审批通过后，显示成功offer的简历配置，不查重后显示原来状态
                        if (GlobalView.GetRCMapFlagParam() == "1")
                        {
                            // When the setting is "1", rows whose `cvstatus` equals either of the
                            // two listed status values are left out. The comparison is an exact
                            // string match.
                            if (dvrzc["cvstatus"].ToString() == "成功Offer" || dvrzc["cvstatus"].ToString() == "保证期中")
                            {
                                continue;
                            }

                        }
                        //判断简历是否交差
                        if (GlobalView.GetCVSentDisplayFlagParam() == "1")
                        {
                            // `LastCVSentUser` is selected with a null default of 0, so "0" means
                            // no recorded sender and the row is kept.
                            if (dvrzc["LastCVSentUser"].ToString() != "0")
                            {

                                // Rows last sent by the current user are always kept, whatever
                                // their age.
                                if (dvrzc["LastCVSentUser"].ToString() != user.UserID.ToString())
                                {
                                    //交差时间(天)小于配置天数
                                    if (int.Parse(dvrzc["cvsentdate"].ToString()) <= GlobalView.CVSentDisplayDay)
                                    {
                                        // Example: sent 3 days ago by another user with
                                        // `CVSentDisplayDay` 7 gives 3 <= 7, so the row is
                                        // skipped; at 10 days it is kept. `cvsentdate` must be
                                        // numeric here for `int.Parse` to succeed.
                                        continue;
                                    }
                                }
                            }
                        }
                        // Rows that pass all checks are built the same way as in the department
                        // path.
                        resumelist.Add(GlobalCandidate.GetBasicCandidateByIDForCustomerRY(int.Parse(dvrzc["ID"].ToString()), dvrzc));
                    }
                }
            }

            // Both paths return the list built here, typed as `Object`. Callers must cast it to
            // `List<basic_candidate>`.
            return resumelist;
        }
    }
}
