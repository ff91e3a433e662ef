/*
 * Merges duplicate customer-company records, or duplicate project records, into one chosen main
 * record. It also reports whether a contact email or mobile number is already on file. Both merge
 * methods follow one path: refuse in demo mode or without the right, read the main id and the
 * other ids from a dynamic payload, and join the other ids into a comma list without the main id.
 * They then repoint child rows with one batch of UPDATE statements, and only when that batch
 * succeeds do they recount cached counters and retire or delete the merged records. All SQL is
 * built by string concatenation and run through one TDataAccess per call.
 */
using System;
using System.Linq;
using System.Web;
using LsDataAccess;
using Newtonsoft.Json;
using SelsaRio.Entity;
using System.Data;
using Newtonsoft.Json.Converters;
using SelsaRio.Entity.ConvertModels;
using SelsaRio.Core;
using System.Data.SqlClient;
using SelsaRio.UI.Model;

namespace SelsaRio.Logic
{
    public partial class CompanyLogic : BaseLogic
    {
        /// <summary>
        /// Expects a payload with mainid, parsed with int.Parse on its string form so a non-integer
        /// throws, and otherid, an enumerable whose items are cast to int. If no id other than the
        /// main one is submitted, it returns success without touching the database beyond the name
        /// lookup.
        /// </summary>
        public BaseEntity<string, string> MergeCompany(object data)
        {
            TDataAccess da = new TDataAccess();
            string sql = "";
            if (GlobalView.GetDemoSystemFlagParam() == "1")
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "试用地址不能合并公司。" };
            }
            if (!TWebUser.HaveRight("24010132", user.UserID))
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "没有权限操作，请联系系统管理员授权。" };
            }
            int maincompanyid = int.Parse(((dynamic)data).mainid.ToString());
            sql = "select CName from KeyCustomer where ID=" + maincompanyid;
            object companyname = da.ExecuteScalar(sql);
            if (Convert.IsDBNull(companyname) || companyname == null)
            {
                companyname = "";
            }
            string otherids = "";
            int cnt = 0;
            // Every submitted id is counted, but ids equal to the main id are left out of the
            // list. Example: main 7 and otherid [7, 8, 9] give cnt 3 and otherids "8,9,". Repeated
            // ids such as [8, 8] stay in the list, which is harmless inside an IN clause.
            foreach (var item in ((dynamic)data).otherid)
            {
                int otherid = (int)item;
                cnt++;
                if (otherid != maincompanyid)
                {
                    otherids += otherid + ",";
                }
            }
            // The limit is checked after the loop and counts the main id too, so six submitted ids
            // are refused even when one of them is the main company.
            if (cnt > 5)
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "合同公司，一次不能超过五条。" };
            }
            // An empty list means nothing but the main id was sent, so all updates are skipped and
            // success is returned.
            if (otherids != "")
            {
                otherids = otherids.Substring(0, otherids.Length - 1);//去掉末尾的“,”号
                // Merged company names are folded into the main record's aliases only when the
                // merge flag parameter is "1".
                if (GlobalView.GetMergeCompanyFlagParam() == "1")
                {
                    //合并式转换公司“别名”、重复则不录入
                    sql = "select isnull(AnotherNames,'') from keycustomer where ID=" + maincompanyid;
                    string anothernames = da.ExecuteScalar(sql).ToString();
                    if (anothernames.Trim() != "")
                    {
                        // Each alias is kept ';'-terminated while the list is built so the
                        // IndexOf(name + ";") test matches whole entries. Example: "ABC" becomes
                        // "ABC;", a merged "ABC" is skipped, and "XYZ" gives "ABC;XYZ;".
                        anothernames += ";";
                    }
                    sql = "select CName from KeyCustomer where ID in (" + otherids + ")";
                    SqlDataReader dr = da.ExecuteReader(sql);
                    // Reads the names of every merged company and appends each one not already
                    // present as an alias.
                    while (dr.Read())
                    {
                        //判断是否有重复的
                        if (! (anothernames.Trim() != "" && anothernames.IndexOf(dr["CName"].ToString() + ";")>=0))
                        {
                            anothernames += dr["CName"].ToString() + ";";
                        }
                    }
                    // The reader is closed before da is used for the next command.
                    dr.Close();
                    da.Close();
                    if (anothernames.Trim() != "")
                    {
                        // Drops the final separator, so "ABC;XYZ;" is stored as "ABC;XYZ".
                        anothernames = anothernames.Substring(0, anothernames.Length - 1);//去掉末尾的“；”号
                        // Single quotes are doubled so names containing an apostrophe stay inside
                        // the SQL literal.
                        sql = "update keycustomer set AnotherNames='" + anothernames.Replace("'", "''") + "' where ID=" + maincompanyid;
                        da.ExecuteNonQuery(sql);
                    }
                }
                // The statements are joined with spaces and sent as one command. Projects,
                // contacts, contracts, payments, notes and the other child tables are repointed to
                // the main company. Resume rows are not repointed: their F4ID is cleared when it
                // held a merged id, or when the F4 text matched a merged company's name.
                sql = "update KeyProject set PCustomer=" + maincompanyid + " where PCustomer in (" + otherids + ")";
                sql += " update zpresumeinfo set F4ID=null where isnull(F4ID,0) in (" + otherids + ")";
                sql += " update ZPResumeInfo set F4ID=null where isnull(F4,'') in (select CName from KeyCustomer where ID in (" + otherids + ") and CName is not null and CName<>'')";
                sql += " update keyconnect set FID=" + maincompanyid + " where FID in (" + otherids + ")";//联系人也一并转过去吧
                sql += " update keyCustomer_HT set CustomerID=" + maincompanyid + " where CustomerID in (" + otherids + ")";
                sql += " update keyCustomer_ZU set CustomerID=" + maincompanyid + " where CustomerID in (" + otherids + ")";
                sql += " update keyCustomer_TS set CustomerID=" + maincompanyid + " where CustomerID in (" + otherids + ")";
                sql += " update keyCustomer_LS set CustomerID=" + maincompanyid + " where CustomerID in (" + otherids + ")";
                sql += " update KeyProjectTZ set CustomerID=" + maincompanyid + " where CustomerID in (" + otherids + ")";
                sql += " update KeyCustomerTZ set CustomerID=" + maincompanyid + " where CustomerID in (" + otherids + ")";
                sql += " update keyconnect1 set FID=" + maincompanyid + " where FID in (" + otherids + ")";
                sql += " update KeyRYMoneyCash set CustomerID=" + maincompanyid + " where CustomerID in (" + otherids + ")";
                sql += " update KeyProjectTZ1 set CustomerID=" + maincompanyid + " where CustomerID in (" + otherids + ")";
                sql += " update KeyCustomer_QA set CustomerID=" + maincompanyid + " where CustomerID in (" + otherids + ")";


                sql += " update KeyMPC_TP set CustomerID=" + maincompanyid + " where CustomerID in (" + otherids + ")";
                sql += " update KeyMPC_Recommend set CustomerID=" + maincompanyid + " where CustomerID in (" + otherids + ")";
                sql += " update KeyMPCInterview set CustomerID=" + maincompanyid + " where CustomerID in (" + otherids + ")";
                sql += " update KeyMPC_LY set CustomerID=" + maincompanyid + " where CustomerID in (" + otherids + ")";
                sql += " update KeyLYMoneyCash set CustomerID=" + maincompanyid + " where CustomerID in (" + otherids + ")";
                sql += " update keycustomer_r_n  set CustomerID=" + maincompanyid + " where CustomerID in (" + otherids + ")";

                sql += " update KeyCusHT_Pay  set CustomerID=" + maincompanyid + " where CustomerID in (" + otherids + ")";

                // ExecuteNonQuery returns a bool here. The retirement and recount steps run only
                // when the repoint batch reports success; otherwise a failure message is returned.
                if (da.ExecuteNonQuery(sql))
                {
                    // Merged companies are not deleted. They are moved to folder '-1' with
                    // CustomerType cleared, their other-folder links are moved there too, and a
                    // KeyCustomerDel row records the current user and the server time.
                    sql = "update KeyCustomer set FolderID='-1',CustomerType=null where ID in (" + otherids + ")";
                    sql += " update KeyCustomer_OtherFolder set FolderID='-1' where CID in (" + otherids + ")";
                    sql += " insert into KeyCustomerDel (CustomerID,DelA0188,DelDate) select ID," + user.UserID + ",getdate() from KeyCustomer where ID in (" + otherids + ")";//转移到已删除列表
                    da.ExecuteNonQuery(sql);
                    // Annexes are moved before recounting so the count below includes them.
                    sql = " update keycustomer_annex  set CID=" + maincompanyid + " where CID in (" + otherids + ")";
                    da.ExecuteNonQuery(sql);
                    // The count query is built first, then run while the UPDATE text is built,
                    // which embeds the result as a number.
                    sql = "select count(ID) from KeyCustomer_Annex where CID=" + maincompanyid;
                    sql = "update KeyCustomer set AnnexCount=" + da.ExecuteScalar(sql).ToString() + " where ID=" + maincompanyid;
                    da.ExecuteNonQuery(sql);
                    //对于被合并的公司，关联人数量、项目数量、在手项目、合同数量
                    sql = "update KeyCustomer set LSRCnt=" + da.ExecuteScalar("select count(1) from KeyConnect where FID=" + maincompanyid) + " where ID=" + maincompanyid;
                    da.ExecuteNonQuery(sql);
                    sql = "update KeyCustomer set ProCnt=" + da.ExecuteScalar("select count(1) from keyproject where pcustomer=" + maincompanyid) + " where ID=" + maincompanyid;
                    da.ExecuteNonQuery(sql);
                    sql = "update KeyCustomer set LiveProCnt=" + da.ExecuteScalar("select count(1) from keyproject where  PStatus='0' and pcustomer=" + maincompanyid) + " where ID=" + maincompanyid;
                    da.ExecuteNonQuery(sql);
                    sql = "update KeyCustomer set HTCnt=" + da.ExecuteScalar("select count(1) from keyCustomer_HT where CustomerID=" + maincompanyid) + " where ID=" + maincompanyid;
                    da.ExecuteNonQuery(sql);
                    sql = "update KeyCustomer set remarkcount=" + da.ExecuteScalar("select count(1) from keyCustomer_r_n where CustomerID=" + maincompanyid) + " where ID=" + maincompanyid;
                    da.ExecuteNonQuery(sql);

                    // This table is repointed after the counters, outside the checked batch, and
                    // its result is not checked.
                    sql = " update KeyLYMoneyCash1 set CustomerID=" + maincompanyid + " where CustomerID in (" + otherids + ")";
                    da.ExecuteNonQuery(sql);
                }
                else
                {
                    return new BaseEntity<string, string> { status = false, data = "", message = "操作失败" };
                }
            }
            // Success is also returned when some follow-up statements failed, because their
            // results are not checked.
            return new BaseEntity<string, string> { status = true, data = "", message = "操作成功" };

        }

        /// <summary>
        /// Same flow as MergeCompany, applied to projects: resumes, notes, groups, recommendations,
        /// interviews and other rows move to the main project. The merged project rows are then
        /// deleted outright rather than retired.
        /// </summary>
        public BaseEntity<string, string> MergeProject(object data)
        {
            TDataAccess da = new TDataAccess();
            string sql = "";
            if (GlobalView.GetDemoSystemFlagParam() == "1")
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "试用地址不能操作合并项目。" };
            }
            if (!TWebUser.HaveRight("24010275", user.UserID))
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "没有权限操作，请联系系统管理员授权。" };
            }
            int mainprojectid = int.Parse(((dynamic)data).mainid.ToString());
            sql = "select PName from KeyProject where ID=" + mainprojectid;
            object projectname = da.ExecuteScalar(sql);
            if (Convert.IsDBNull(projectname) || projectname == null)
            {
                projectname = "";
            }
            string otherids = "";
            int cnt = 0;
            foreach (var item in ((dynamic)data).otherid)
            {
                int otherid = (int)item;
                cnt++;
                if (otherid != mainprojectid)
                {
                    otherids += otherid + ",";
                }
            }
            // The limit is three submitted ids, with the main project counted. Example: main 10
            // and otherid [10, 11, 12, 13] give cnt 4 and are refused.
            if (cnt > 3)
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "合并项目，一次不能超过三个项目。" };
            }
            if (otherids != "")
            {
                otherids = otherids.Substring(0, otherids.Length - 1);//去掉末尾的“,”号
                sql = "update KeyProjectResume set PID=" + mainprojectid + " where PID in (" + otherids + ")";
                sql += " update KeyProjectPRNote set PID=" + mainprojectid + " where PID in (" + otherids + ")";
                sql += " update keyproject_r_n set PID=" + mainprojectid + " where PID in (" + otherids + ")";
                sql += " update keyprojectgroup  set pid=" + mainprojectid + " where PID in (" + otherids + ")";
                sql += " update KeyPR_Recommend  set pid=" + mainprojectid + " where PID in (" + otherids + ")";
                sql += " update KeyInterviewNew  set pid=" + mainprojectid + " where PID in (" + otherids + ")";
                sql += " update keyproject_ly  set pid=" + mainprojectid + " where PID in (" + otherids + ")";
                // The later steps run only when the first batch succeeds.
                if (da.ExecuteNonQuery(sql))
                {
                    // Annexes are moved, then AnnexCount is set from a fresh count using the same
                    // two-step pattern as the company merge.
                    sql = " update keyproject_annex  set PID=" + mainprojectid + " where PID in (" + otherids + ")";
                    da.ExecuteNonQuery(sql);
                    sql = "select count(ID) from keyproject_annex where PID=" + mainprojectid;
                    sql = "update KeyProject set AnnexCount=" + da.ExecuteScalar(sql).ToString() + " where ID=" + mainprojectid;
                    da.ExecuteNonQuery(sql);

                    // Payment and cash rows are repointed in a separate batch whose result is not
                    // checked.
                    sql = "update KeyLY_Pay1 set PID=" + mainprojectid + " where PID in (" + otherids + ")";
                    sql += " update KeyLYMoneyCash1 set PID=" + mainprojectid + " where PID in (" + otherids + ")";
                    sql += " update KeyCusHT_Pay set PID=" + mainprojectid + " where PID in (" + otherids + ")";
                    da.ExecuteNonQuery(sql);
                    // These counters are recomputed for every project that has rows in each table,
                    // not only the main one. A project with no remaining rows is left out of the
                    // join and keeps its old value.
                    sql = " update keyproject set CVCnt=t2.f1 from (select count(*) f1,pid from keyprojectresume group by pid) t2 where t2.pid=keyproject.id";
                    sql += " update keyproject set ReCnt=t2.f1 from (select count(*) f1,pid from KeyPR_Recommend group by pid) t2 where t2.pid=keyproject.id";
                    sql += " update keyproject set IV3Cnt=t2.f1 from (select count(*) f1,pid from KeyInterviewnew group by pid) t2 where t2.pid=keyproject.id";
                    sql += " update keyproject set LYCnt=t2.f1 from (select count(*) f1,pid from KeyProject_LY group by pid) t2 where t2.pid=keyproject.id";
                    da.ExecuteNonQuery(sql);
                    //删除项目
                    sql = "delete from keyproject where id in (" + otherids + ")";
                    da.ExecuteNonQuery(sql);
                }
                else
                {
                    return new BaseEntity<string, string> { status = false, data = "", message = "操作失败" };
                }

            }
            return new BaseEntity<string, string> { status = true, data = "", message = "操作成功" };

        }

        /// <summary>
        /// 根据创建项目人选、公司联系人、候选人 判断系统是否开启HR和关联人登录
        /// </summary>
        /// <param name="check"></param>
        /// <returns>1 开启  0 关闭</returns>
        public object CheckHROpen(SelsaRio.Entity.ConvertModels.Check check)
        {
            // When the flag is "0", a boxed int 0 is returned instead of the status object, so
            // callers receive two different result shapes.
            if (GlobalView.GetHRAndSelfLoginFlagParam() == "0")//2022.2.9 人选正在跟进中人选库和关联人是否允许登录（客户公司联系人 0 代表 不开放登录 默认允许登录：新建项目中人选库、关联人允许登录0禁止、1允许。禁止后 只能登录创建项目
            {
                return 0;
            }
            TDataAccess da = new TDataAccess();
            string sql = "";
            string value = "";
            // A null value is treated as an empty string, so the format checks below fail it.
            if (check.value != null)
            {
                value = check.value.ToString();
            }

            // An email must contain '@', and a mobile number must be at least 11 characters after
            // trimming, although the untrimmed value is what gets queried. LinkedIn lookups return
            // status false without any query.
            switch (check.type)
            {
                case "email":
                    if (value.IndexOf("@") < 0)
                    {
                        return new { status = false, data = new { } };
                    }
                    sql = "select ID from keyconnect where CEmail='" + value.Replace("'", "''") + "'";
                    break;
                case "linkedin":
                    return new { status = false, data = new { } };
                case "mobile":
                    if (value.Trim().Length < 11)
                    {
                        return new { status = false, data = new { } };
                    }
                    sql = "select ID from keyconnect where CMobile='" + value.Replace("'", "''") + "'";
                    break;
            }
            // Any non-null ID means a matching contact row exists, which gives status true.
            object companyname = da.ExecuteScalar(sql);
            if (!Convert.IsDBNull(companyname) && companyname != null)
            {
                return new { status = true, data = new { } };
            }
            return new { status = false, data = new { } };

        }
    }
}
