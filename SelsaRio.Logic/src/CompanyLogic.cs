/*
 * Removes a company's target résumés and deletes companies, each taking a dynamic payload with an
 * ids collection and building SQL text from those ids cast to int. DelTarget deletes
 * KeyCompanyTarget rows for one company and then stores the recount in KeyCustomer.TargetCnt.
 * Delete logs the rows into KeyCustomerDel before moving the customers to folder -1 in two tables.
 */
using System;
using System.Linq;
using SelsaRio.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using SelsaRio.Entity;
using LsDataAccess;

namespace SelsaRio.Logic
{
    public partial class CompanyLogic : BaseLogic
    {

        public BaseEntity<string, string> DelTarget(dynamic data)
        {
            TDataAccess sber = new TDataAccess();
            string ss = "";
            string ids = "";
            // Each id is cast to int before it is joined, so ids 3 and 7 give "3,7,", and the
            // trailing comma is trimmed below.
            foreach (var k in data.ids)
            {
                int did = (int)k;
                ids = ids + did.ToString() + ",";
            }
            // With no ids nothing is deleted, yet the success result is still returned.
            if (ids.Trim() != "")
            {
                ids = ids.Substring(0, ids.Length - 1);
                string companyid = Convert.ToInt32(data.companyid).ToString();
                ss = "delete from KeyCompanyTarget where CompanyID=" + companyid + " and ResumeID in (" + ids + ")";
                sber.ExecuteNonQuery(ss);
                // The count runs after the delete, so TargetCnt holds only the rows that remain.
                ss = "update KeyCustomer set TargetCnt=" + sber.ExecuteScalar("select count(ID) from KeyCompanyTarget where CompanyID=" + companyid) + " where ID=" + companyid;
                sber.ExecuteNonQuery(ss);
            }
            return new BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
        }

        public BaseEntity<string, string> Delete(dynamic data)
        {
            // In demo mode deletion is refused outright, before any rights check.
            if (GlobalView.GetDemoSystemFlagParam() == "1")
            {
                return new BaseEntity<string, string>() { status = false, data = "", message = "试用系统，不能删除公司" };
            }
            // Otherwise user.UserID must hold the right code checked by TWebUser.HaveRight.
            if (GlobalView.GetDemoSystemFlagParam() == "1" && user.UserID == -99 || !TWebUser.HaveRight("24010103", user.UserID))
            {
                return new BaseEntity<string, string>() { status = false, data = "", message = "没有权限操作，请联系系统管理员授权" };
            }
            TDataAccess sber = new TDataAccess();
            string ss = "";
            string ols = "";
            string ss2 = "";
            ss = "update KeyCustomer set FolderID='-1',CustomerType=null where ID in (";
            ss2 = "update KeyCustomer_OtherFolder set FolderID='-1' where CID in (";
            ols = "insert into KeyCustomerDel (CustomerID,DelA0188,DelDate,CustomerType) select ID," + user.UserID.ToString() + ",getdate(),CustomerType from KeyCustomer where ID in (";
            foreach (var k in data.ids)
            {
                int did = (int)k;
                ss = ss + did.ToString() + ",";
                ols = ols + did.ToString() + ",";
                ss2 = ss2 + did.ToString() + ",";
            }
            ss = ss.Substring(0, ss.Length - 1) + ")";
            ols = ols.Substring(0, ols.Length - 1) + ")";
            ss2 = ss2.Substring(0, ss2.Length - 1) + ")";
            // The KeyCustomerDel insert runs first because it copies CustomerType, which the next
            // update sets to null.
            sber.ExecuteNonQuery(ols);
            sber.ExecuteNonQuery(ss);
            sber.ExecuteNonQuery(ss2);
            return new BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
        }


    }



}
