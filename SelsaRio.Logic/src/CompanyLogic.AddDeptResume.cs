/*
 * Links a batch of resumes to one department with a single INSERT ... SELECT and then refreshes
 * that department's stored resume count. The department ID is parsed to a long and each resume ID
 * is cast to int before being joined into an IN list. A NOT EXISTS clause skips resumes already
 * linked, and the count update runs only when the insert reports success. Every return gives
 * status true with empty data.
 */
using System;
using System.Linq;
using System.Web;
using LsDataAccess;
using SelsaRio.Entity;


namespace SelsaRio.Logic
{
    public partial class CompanyLogic : BaseLogic
    {

        //把简历加入部门
        public BaseEntity<string, string> AddDeptResume(dynamic data)
        {

            TDataAccess da = new TDataAccess();
            string sql = "";
            string deptText = Convert.ToString(data.deptid);
            long deptid;
            // A deptid that does not parse as a number returns the same success result without
            // touching the database.
            if (!long.TryParse(deptText, out deptid))
            {
                return new BaseEntity<string, string>
                {
                    status = true,
                    data = "",
                    message = "操作成功"
                };
            }
            // Each inserted row gets the department ID, the resume ID, the current user's ID and
            // the server time. Only IDs present in ZPResumeInfo are inserted.
            sql = "insert into KeyDeptResume (DeptID,RID,CreUser,CreDate) select " + deptid + ",ID," + user.UserID + ",getdate() from ZPResumeInfo where ID in (";

            foreach (dynamic id in data.ids)
            {
                int i = (int)id;
                sql = sql + i + ",";
            }
            // Drops the trailing comma, so ids [3,7] give "in (3,7)".
            sql = sql.Substring(0,sql.Length-1) + ")";

            // Repeating a call with the same ids inserts nothing new.
            sql+= " and not exists (select * from KeyDeptResume where DeptID=" + deptid + " and RID=ZPResumeInfo.ID)";

            if (da.ExecuteNonQuery(sql))
            {
                // The count is recomputed from the link table rather than incremented, so it
                // matches the rows actually stored.
                string temp = "update  BM_DEPTCompanyAll set ResumeCnt=" + da.ExecuteScalar("select count(1) from KeyDeptResume where DeptID=" + deptid) + " where ID=" + deptid;
                da.ExecuteNonQuery(temp);
            }



            return new BaseEntity<string, string>
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }
    }
}
