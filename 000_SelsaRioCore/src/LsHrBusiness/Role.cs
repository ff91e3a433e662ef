using System.Data.SqlClient;
using LsDataAccess;

namespace LsHrBusiness.LsPermission
{
    /// <summary>A role (ysysActor.ActorID) and the resume folders it is given (ySysResumeFolderAssign1).</summary>
    public class Role
    {
        public int RoleID;

        /// <summary>Gives the role folder FolderCode and, through the prefix rule of TSysUser, the folders below it.</summary>
        public bool AddResumeFolderPermission(string FolderCode, int Right1, int Right2)
        {
            SqlCommand cmd = new SqlCommand("delete from ySysResumeFolderAssign1 where ActorID=@ActorID and BM0000=@Code "
                + " insert into ySysResumeFolderAssign1 values (@ActorID,@Code,@Right1,@Right2)");
            cmd.Parameters.AddWithValue("@ActorID", RoleID);
            cmd.Parameters.AddWithValue("@Code", FolderCode);
            cmd.Parameters.AddWithValue("@Right1", Right1);
            cmd.Parameters.AddWithValue("@Right2", Right2);
            return new TDataAccess().ExecuteNonQuery(cmd);
        }

        public bool DeleteResumeFolderPermission(string FolderCode)
        {
            SqlCommand cmd = new SqlCommand("delete from ySysResumeFolderAssign1 where ActorID=@ActorID and BM0000=@Code");
            cmd.Parameters.AddWithValue("@ActorID", RoleID);
            cmd.Parameters.AddWithValue("@Code", FolderCode);
            return new TDataAccess().ExecuteNonQuery(cmd);
        }
    }
}
