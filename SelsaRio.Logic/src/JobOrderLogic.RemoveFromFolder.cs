/*
 * Removes the given projects from each given folder and rewrites each folder's stored project
 * count. It joins non-zero project IDs into one list, then for each non-blank folder ID runs a
 * delete and, only when that call returns true, recounts the folder's rows and updates its count.
 * Any exception becomes a failure result.
 */
using System;
using SelsaRio.Core;
using SelsaRio.Entity;
using LsDataAccess;
using Newtonsoft.Json;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {

        /// <summary>
        /// 根据ID删除书藏文件夹
        /// </summary>
        public BaseEntity<String, String> DeleteSC(dynamic data)
        {
            try
            {
                TDataAccess db = new TDataAccess();
                string sql = "";
                string ProjectIDs = "";
                foreach(dynamic item in data.ids)
                {
                    // A value that cannot be cast to int throws and ends in the failure result.
                    int ProjectID = (int)item;
                    if(ProjectID!=0)
                    {
                        ProjectIDs = ProjectIDs + ProjectID.ToString() + ",";
                    }
                }
                // Drops the trailing comma, so ids [5,0,7] give "5,7".
                if(ProjectIDs.Trim()!="")
                    ProjectIDs = ProjectIDs.Substring(0, ProjectIDs.Length - 1);

                foreach (dynamic item in data.folder_id)
                {
                    string folder_id =  item;
                    if (folder_id.Trim() != "")
                    {
                        // Doubling single quotes keeps the folder ID inside one SQL string
                        // literal.
                        string safeFolderId = folder_id.Replace("'", "''");
                        sql = "delete from KeyProject_SC where ProjectID in (" + ProjectIDs + ") and FolderID='" + safeFolderId + "'";
                        if (db.ExecuteNonQuery(sql))
                        {
                            sql = "select count(1) from KeyProject_SC where FolderID='"+ safeFolderId + "'";
                            // The count query runs here, and its result becomes the new ProCount.
                            sql = "update KeyProjectSCFolder set ProCount="+ db.ExecuteScalar(sql) .ToString()+" where BM0000='"+ safeFolderId + "'";
                            db.ExecuteNonQuery(sql);
                        }
                            
                    }
                }

                return new BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
            }
            catch (Exception)
            {
                return new BaseEntity<string, string>() { status = false, data = "", message = "操作失败" };
            }
        }
    }
}
