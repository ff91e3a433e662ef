/*
 * Marks records as pinned, or removes the current user from their attention list, in one of three
 * tables picked by the request's type. Both methods turn the request's ids into a comma-separated
 * list and run one update over it. The removal also clears the user's rows in KeyCVAttentioned for
 * resumes when the view flag is "1".
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using System;

namespace SelsaRio.Logic
{
	public partial class CandidateLogic : BaseLogic
	{
        /// <summary>
        /// 简历置顶
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string, string> AddTop(dynamic data)
        {
            LsDataAccess.TDataAccess td = new LsDataAccess.TDataAccess();
            string sql = "";
            // Any type other than 2 or 3 falls through to the resume table.
            string tb_name = "ZPResumeInfo";
            if (data.type == 2)
                tb_name = "KeyProject";
            else if (data.type == 3)
                tb_name = "KeyCustomer";

            string ids = "";
            // The foreach converts each element to int, so ids [5, 9] build "5,9," here.
            foreach (int id in data.ids)
            {
                ids += id.ToString() + ",";
            }
            // An empty ids list leaves the string empty, runs no statement, and still reports
            // success.
            if (ids.Trim() != "")
            {
                // Drops the trailing comma, turning "5,9," into "5,9" for the IN clause.
                ids = ids.Substring(0, ids.Length - 1);
                sql = "update " + tb_name + " set IsTop=1 where ID in (" + ids + ")";
                td.ExecuteNonQuery(sql);
            }
            return new BaseEntity<string, string>
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }

        /// <summary>
        /// 删除关注人名单
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string, string> DelAttentioned(dynamic data)
        {
            LsDataAccess.TDataAccess td = new LsDataAccess.TDataAccess();
            string sql = "";
            string tb_name = "ZPResumeInfo";
            if (data.type == 2)
                tb_name = "KeyProject";
            else if (data.type == 3)
                tb_name = "KeyCustomer";

            string ids = "";
            foreach (int id in data.ids)
            {
                ids += id.ToString() + ",";
            }
            if (ids.Trim() != "")
            {
                ids = ids.Substring(0, ids.Length - 1);
                // Entries end in ';', so for user 7 a list "3;7;12;" becomes "3;12;". The isnull
                // call makes NULL lists behave as empty.
                sql = "update " + tb_name + " set AttentionedList=replace(isnull(AttentionedList,''),'" + user.UserID.ToString() + ";','') where ID in (" + ids + ")";
                td.ExecuteNonQuery(sql);

                //是否存在CV库
                if(GlobalView.GetCVAttentionedFlagParam()=="1" && tb_name== "ZPResumeInfo")
                {
                    // Applies only to resumes; it matches ResumeID against the same id list,
                    // limited to this user's rows.
                    sql = "delete from KeyCVAttentioned where CreUser="+user.UserID.ToString()+" and ResumeID in (" +ids+")";
                    td.ExecuteNonQuery(sql);
                }
            }
            // Success is returned whether or not any rows changed.
            return new BaseEntity<string, string>
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }
    }
}
