using System.Data.SqlClient;
using LsDataAccess;

namespace SelsaRio.Core
{
    /// <summary>
    /// Function rights of the signed-in staff user: a function (ySysFuncframe.Func_Code) given to one of his
    /// roles (ySysActorAssign) in ySysFuncAssign. The Administrator (-99) has every right.
    /// </summary>
    public static partial class TWebUser
    {
        /// <summary>The user holds function FuncCode itself ("000103": role admin, "260130", ...).</summary>
        public static bool HaveRight(string FuncCode, int UserID)
        {
            return UserID == -99 || HasFunction("Func_Code=@Func", FuncCode, UserID);
        }

        /// <summary>The user holds the page PageCode ("2310") or any function on it (codes below it).</summary>
        public static bool HavePageRight(string PageCode, int UserID)
        {
            return UserID == -99 || HasFunction("Func_Code like @Func", PageCode + "%", UserID);
        }

        private static bool HasFunction(string Condition, string Func, int UserID)
        {
            SqlCommand cmd = new SqlCommand("select count(*) from ySysFuncAssign where " + Condition
                + " and ActorID in (select ActorID from ySysActorAssign where A0188=@UserID)");
            cmd.Parameters.AddWithValue("@Func", (Func ?? "").Trim());
            cmd.Parameters.AddWithValue("@UserID", UserID);
            using (cmd.Connection = new SqlConnection(new TDataAccess().GetConnectString()))
            {
                cmd.Connection.Open();
                return System.Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }
    }
}
