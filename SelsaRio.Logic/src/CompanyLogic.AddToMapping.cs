/*
 * Links a resume to a company department node by looking up the department row, inserting a
 * KeyDeptResume link unless one already exists, and refreshing that department's stored resume
 * count.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using SelsaRio.Core;
using SelsaRio.Entity;
using Newtonsoft.Json;

namespace SelsaRio.Logic
{
    public partial class CompanyLogic : BaseLogic
    {
        public object AddToMapping(dynamic data)
        {
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            string sql = "select ID from BM_DEPTCompanyAll where CompanyID='" + data.companyid.ToString().Replace("'", "''") + "' and BM0000='" + data.nodeid.ToString().Replace("'", "''") + "'";
            object result=dataAccess.ExecuteScalar(sql);
            sql = "insert into KeyDeptResume (DeptID,RID,CreUser,CreDate) select " + result.ToString() + ",ID," + user.UserID.ToString() + ",getdate() from ZPResumeInfo where ID='" + data.resumeid.ToString().Replace("'", "''") + "'";
            // The not-exists guard means repeat calls for the same department and resume add no
            // second link row.
            sql += " and not exists (select * from KeyDeptResume where DeptID=" + result.ToString() + " and RID=ZPResumeInfo.ID)";
            if (dataAccess.ExecuteNonQuery(sql))
            {
                // ResumeCnt is recounted from KeyDeptResume rather than incremented, so it always
                // equals the current link rows.
                sql = "update  BM_DEPTCompanyAll set ResumeCnt=" + dataAccess.ExecuteScalar("select count(1) from KeyDeptResume where DeptID=" + result.ToString())+" where ID="+result.ToString();
                dataAccess.ExecuteNonQuery(sql);
            }
            // Success is reported whether or not a link was inserted.
            return new BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
        }
    }
}
