/*
 * Toggles the expanded flag of one department row of a project in BM_DEPTProjectAll, then returns
 * that row's node by reading the flag, writing its opposite and looking up the row id.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using LsDataAccess;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class BasicLogic
    {
        
        public   object ExpandedDeptProject(dynamic data ,ref int ProjectID)
        {
            TDataAccess db = new TDataAccess();
            string sql = "";
          
            ProjectID = data.projectid;

            // Because ProjectID is ref, the caller receives the value from
            // GetProjectMannpginCopyPID, and every query below uses it.
            ProjectID = GlobalProject.GetProjectMannpginCopyPID(ProjectID);
            // Doubling single quotes lets bm sit inside the quoted SQL literal.
            string bm = Convert.ToString((object)data.bm).Replace("'", "''");
            int Expanded = 1;
           sql= "select isnull(expanded,1) from BM_DEPTProjectAll where ProjectID=" + ProjectID + " and bm0000='"+bm +"'";

           object distype = db.ExecuteScalar(sql);
         

            // A stored 0 becomes 1, anything else becomes 0, and with no matching row the flag
            // stays 1.
            if (!Convert.IsDBNull(distype)&&distype!=null)
            {
                if (distype.ToString() == "0")
                {
                    Expanded = 1;
                }
                else
                {
                    Expanded = 0;
                }
            }

            sql = "update BM_DEPTProjectAll set expanded=" + Expanded + " where ProjectID=" + ProjectID + " and bm0000='" + bm+"'";

            db.ExecuteNonQuery(sql);

            sql = "select id from BM_DEPTProjectAll where ProjectID=" + ProjectID + " and bm0000='" + bm+"'";
            object pid = db.ExecuteScalar(sql);

            return new { success = true, data = GetOneNode(pid.ToString(), ProjectID), msg = "操作成功" };
        }
    }
}
