/*
 * Links resumes to a company record in one of two ways, chosen by data.type. With type "2" it
 * creates a single contact row in KeyConnect by copying fields from ZPResumeInfo, optionally sets
 * its duty and note, copies rows from ZPResumeInfo_r_n into KeyCustomer_LS, refreshes the
 * company's contact count and sets the resume's CVType to 2. Any other type adds every listed
 * resume to KeyCompanyTarget, skipping pairs that already exist, then refreshes the company's
 * TargetCnt. Each call builds its own TDataAccess and sends every statement through it.
 */
using System;
using System.Linq;

using SelsaRio.Core;
using Newtonsoft.Json.Linq;
using LsDataAccess;

namespace SelsaRio.Logic
{
    public partial class CandidateLogic : BaseLogic
    {
        /// <summary>
        /// 添加记录到目标公司
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public SelsaRio.Entity.BaseEntity<string, string> AddToTargetCompany(dynamic data)
        {
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            string where = "";

            // Only the exact string "2" takes the contact path; a missing type or any other value
            // takes the target-list path.
            if (data.type != null && data.type == "2")
            {
                string tmpIds = "";
                // The loop breaks after the first element, so ids [15, 22] gives "15,".
                foreach (dynamic id in data.ids)
                {
                    tmpIds += ((int)id).ToString() + ",";
                    break;
                }
                if (tmpIds.Trim() != "")
                {
                    // Drops the trailing comma, so "15," becomes "15".
                    tmpIds = tmpIds.Substring(0, tmpIds.Length - 1);
                }

                // Parsing through Int64 turns companyid into a plain number before it is put into
                // SQL, and a non-numeric value throws here.
                string companyId = Convert.ToInt64(data.companyid.ToString()).ToString();

                where = "select count(1) from KeyConnect where FID=" + companyId + " and ResumeID=" + tmpIds;

                // If the resume is already a contact of this company, the method returns status
                // false and writes nothing.
                if (dataAccess.ExecuteScalar(where).ToString() != "0")
                {
                    return new Entity.BaseEntity<string, string>() { status = false, data = "", message = "这个人已经关系到这个公司" };
                }

                // When no importance is given, "3" is stored in CF3.
                string isImp = "3";
                if (data.importance != null)
                {
                    isImp = data.importance;
                }

                where = "insert into KeyConnect (ResumeID,ShareList,MaintenanceUser,CreUser,CreDate,LastDate,FID,CName,CDuty,lsrstatus,CQQ,CMobile,CEmail,CF3,CSex,weixin) "
                    + " select ID,'','" + user.UserID.ToString() + "'," + user.UserID.ToString() + ",getdate(),getdate(),"
                    + companyId + ",A0101,A0206,'在职',CVQQ,A0118,A0122,'" + isImp.Replace("'", "''") + "',A0102,WeiXin from ZPResumeInfo where ID=" + tmpIds + "; SELECT @@IDENTITY";

                // The batch ends with SELECT @@IDENTITY, so newId is the new KeyConnect ID, which
                // the update and the KeyCustomer_LS insert below both use.
                object newId = dataAccess.ExecuteScalar(where);

                string title = "";
                string remark = "";

                if (data.title != null)
                {
                    title = data.title;
                }
                if (data.remark != null)
                {
                    remark = data.remark;
                }
                // Builds a SET list and then removes its last comma, so a title of "CTO" with a
                // blank remark gives "update KeyConnect set CDuty='CTO' where ID=<newId>".
                if (title.Trim() != "" || remark.Trim() != "")
                {
                    where = "update KeyConnect set ";
                    if (title.Trim() != "")
                    {
                        where = where + "CDuty='" + title.Replace("'", "''") + "',";
                    }
                    if (remark.Trim() != "")
                    {
                        where = where + "CNote='" + remark.Replace("'", "''") + "',";
                    }
                    where = where.Substring(0, where.Length - 1) + " where ID=" + newId.ToString();
                    dataAccess.ExecuteNonQuery(where);
                }

                where = "insert into KeyCustomer_LS (CustomerID,CustomerCID,LSA0188,LSDate,Remark) "
           + " select " + companyId + "," + newId.ToString() + ",LastUser,LastDate,F1 from ZPResumeInfo_r_n where ResumeID=" + tmpIds;
                dataAccess.ExecuteNonQuery(where);

                where = "select count(1) from KeyConnect where FID=" + companyId;
                // The count runs after the insert, so LSRCnt includes the new contact.
                int lsrcnt = int.Parse(dataAccess.ExecuteScalar(where).ToString());

                where = "update KeyCustomer set LSRCnt=" + lsrcnt.ToString() + " where ID=" + companyId;
                where = where + " update ZPResumeInfo set CVType=2 where ID=" + tmpIds;
                // Both updates go in one batch and one call.
                dataAccess.ExecuteNonQuery(where);
            }
            else
            {
                string title = "";
                string remark = "";

                if (data.title != null)
                {
                    title = data.title;
                }
                if (data.remark != null)
                {
                    remark = data.remark;
                }
                string tmpIds = "";
                // Unlike the contact path, every id is collected here, so [15, 22] becomes "15,22"
                // after trimming.
                foreach (dynamic id in data.ids)
                {
                    tmpIds = tmpIds + ((int)id).ToString() + ",";
                }

                // An empty ids list writes nothing but still reaches the success result.
                if (tmpIds.Trim() != "")
                {
                    tmpIds = tmpIds.Substring(0, tmpIds.Length - 1);
                    string companyId = Convert.ToInt64(data.companyid.ToString()).ToString();
                    // The not exists clause skips resumes already targeted for this company, so
                    // duplicates are ignored rather than rejected.
                    dataAccess.ExecuteNonQuery(" insert into KeyCompanyTarget (CompanyID,ResumeID,Title,Remark,CreUser,CreDate) "
                    + " select " + companyId + ",ID,'" + title.Replace("'", "''") + "','" + remark.Replace("'", "''") + "'," + user.UserID.ToString() + ",getdate() from ZPResumeInfo where id IN ("
                    + tmpIds
                    + ") and not exists(select * from KeyCompanyTarget where CompanyID=" + companyId + " and ResumeID=ZPResumeInfo.ID)");

                    where = "update KeyCustomer set TargetCnt=" + dataAccess.ExecuteScalar("select count(ID) from KeyCompanyTarget where CompanyID=" + companyId) + " where ID=" + companyId;
                    // TargetCnt is recounted from KeyCompanyTarget after the insert, so it
                    // reflects all targets for the company.
                    dataAccess.ExecuteNonQuery(where);
                }
            }

            // Both paths end here with status true.
            return new Entity.BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
        }
    }
}
