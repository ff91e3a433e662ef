/*
 * Stores and reads a role's rights with parameterised commands. Every call opens its own
 * connection, either through TDataAccess or directly with its connection string.
 */
using System.Data.SqlClient;
using LsDataAccess;

namespace LsHrBusiness.LsPermission
{
    /// <summary>A role (ysysActor.ActorID), the functions (ySysFuncAssign) and resume folders (ySysResumeFolderAssign1) it is given.</summary>
    public class Role
    {
        public int RoleID;

        /// <summary>Gives the role folder FolderCode and, through the prefix rule of TSysUser, the folders below it.</summary>
        public bool AddResumeFolderPermission(string FolderCode, int Right1, int Right2)
        {
            // The delete before the insert keeps one row per role and folder, so granting a folder
            // again replaces its two rights. The insert has no column list, so it relies on the
            // table's column order: actor, code, right1, right2.
            SqlCommand cmd = new SqlCommand("delete from ySysResumeFolderAssign1 where ActorID=@ActorID and BM0000=@Code "
                + " insert into ySysResumeFolderAssign1 values (@ActorID,@Code,@Right1,@Right2)");
            cmd.Parameters.AddWithValue("@ActorID", RoleID);
            cmd.Parameters.AddWithValue("@Code", FolderCode);
            cmd.Parameters.AddWithValue("@Right1", Right1);
            cmd.Parameters.AddWithValue("@Right2", Right2);
            return new TDataAccess().ExecuteNonQuery(cmd);
        }

        /// <summary>Function codes (ySysFuncframe.Func_Code) given to role RoleID, comma separated.</summary>
        public string GetFunctionPermission(int RoleID)
        {
            // Uses its RoleID argument, which hides the field. A role with no functions gives "".
            SqlCommand cmd = new SqlCommand("select Func_Code from ySysFuncAssign where ActorID=@ActorID");
            cmd.Parameters.AddWithValue("@ActorID", RoleID);
            string funcs = "";
            using (cmd.Connection = new SqlConnection(new TDataAccess().GetConnectString()))
            {
                cmd.Connection.Open();
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read()) funcs += (funcs == "" ? "" : ",") + dr["Func_Code"].ToString().Trim();
                }
            }
            return funcs;
        }

        public bool DeleteResumeFolderPermission(string FolderCode)
        {
            // Removes only the exact folder code given and leaves the rows of the folders below
            // it.
            SqlCommand cmd = new SqlCommand("delete from ySysResumeFolderAssign1 where ActorID=@ActorID and BM0000=@Code");
            cmd.Parameters.AddWithValue("@ActorID", RoleID);
            cmd.Parameters.AddWithValue("@Code", FolderCode);
            return new TDataAccess().ExecuteNonQuery(cmd);
        }
    }
}
