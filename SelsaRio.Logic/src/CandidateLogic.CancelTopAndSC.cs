/*
 * Handles two list operations from a dynamic request: CancelTop clears the IsTop flag for integer
 * IDs in one of three tables chosen by data.type, and DeleteSC removes resume IDs from each named
 * folder and then refreshes that folder's stored CVCount. Both build SQL text, run it through a
 * new TDataAccess, and return a success entity.
 */
using System;
using System.Dynamic;
using System.Web;
using SelsaRio.Entity;
using LsDataAccess;
using Newtonsoft.Json;

namespace SelsaRio.Logic
{
    public partial class CandidateLogic : BaseLogic
    {
        #region 取消置顶
        public BaseEntity<string, string> CancelTop(dynamic data)
        {
            TDataAccess tdataAccess = new TDataAccess();
            string sql = "";
            string table = "ZPResumeInfo";
            // A type of 2 selects KeyProject and 3 selects KeyCustomer; any other value, including
            // 1, keeps ZPResumeInfo.
            if (data.type == 2)
            {
                table = "KeyProject";
            }
            else if (data.type == 3)
            {
                table = "KeyCustomer";
            }
            string ids = "";
            // Builds a comma list with a trailing comma, so ids [5, 9] give "5,9,".
            foreach (int id in data.ids)
            {
                ids = ids + id.ToString() + ",";
            }

            // With no ids the update is skipped; otherwise the trailing comma is cut, turning
            // "5,9," into "5,9".
            if (ids.Trim() != "")
            {
                ids = ids.Substring(0, ids.Length - 1);
                sql = "update " + table + " set IsTop=0 where ID in (" + ids + ")";
                tdataAccess.ExecuteNonQuery(sql);
            }
            return new BaseEntity<string, string>
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }
        #endregion

        #region 取消关注
        public BaseEntity<string, string> DeleteSC(dynamic data)
        {
            TDataAccess tdataAccess = new TDataAccess();
            string sql = "";
            string resumeIDs = "";
            foreach (int id in data.ids)
            {
                // Zero ids are left out of the list.
                if (id != 0)
                {
                    resumeIDs = resumeIDs + id.ToString() + ",";
                }
            }
            if (resumeIDs.Trim() != "")
                resumeIDs = resumeIDs.Substring(0, resumeIDs.Length - 1);

            foreach (string id1 in data.folder_id)
            {
                if (id1.Trim() != "")
                {
                    // Single quotes are doubled so the folder id can sit inside a quoted SQL
                    // literal.
                    string folderId = id1.Replace("'", "''");
                    sql = "delete from zpresumeinfo_sc where ResumeID in (" + resumeIDs + ") and FolderID='" + folderId + "'";
                    // The count refresh runs only when the delete call reports success.
                    if (tdataAccess.ExecuteNonQuery(sql))
                    {
                        //更新文件夹简历数
                        sql = "select count(1) from ZPResumeInfo_SC where FolderID='" + folderId + "'";
                        // The count from the previous query goes straight into the update, so
                        // CVCount matches the rows left in the folder after the delete.
                        sql = "update ZPResumeInfoSCFolder set CVCount=" + tdataAccess.ExecuteScalar(sql).ToString() + " where BM0000='" + folderId + "'";
                        tdataAccess.ExecuteNonQuery(sql);
                    }
                }
            }
            // The same success result is returned whether or not any statement ran.
            return new BaseEntity<string, string>
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }
        #endregion
    }
}
