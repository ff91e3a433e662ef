using System;
using System.Data.SqlClient;

namespace LsHrBusiness.LsPublic
{
    /// <summary>
    /// A staff user (A01.A0188) and the folder rights given to him or his roles (ySysActorAssign).
    /// Each right is a filter over folder codes, a folder giving itself and every folder below it:
    /// "(Dept_Code like '01%' or Dept_Code like '0203%')", or "" when nothing is assigned.
    /// </summary>
    public class TSysUser
    {
        private readonly int m_UserID;
        private readonly string m_ConnectString;

        public TSysUser(int UserID, string ConnectString)
        {
            m_UserID = UserID;
            m_ConnectString = ConnectString;
        }

        /// <summary>Customer folders assigned to the user (ySysCustomerFolderAssign).</summary>
        public string GetCustomerFolderRight(string Prefix)
        {
            return GetFolderRight("select distinct BM0000 from ySysCustomerFolderAssign where A0188=@UserID", Prefix);
        }

        /// <summary>List folders assigned to the user's roles (ySysListFolderAssign).</summary>
        public string GetListFolderRight(string Prefix)
        {
            return GetFolderRight("select distinct BM0000 from ySysListFolderAssign where ActorID in (select ActorID from ySysActorAssign where A0188=@UserID)", Prefix);
        }

        /// <summary>Resume folders assigned to the user's roles (ySysResumeFolderAssign1).</summary>
        public string GetResumeFolderRight(string Prefix)
        {
            return GetFolderRight("select distinct BM0000 from ySysResumeFolderAssign1 where ActorID in (select ActorID from ySysActorAssign where A0188=@UserID)", Prefix);
        }

        /// <summary>Prefix is put before the column name (a table name or alias with its dot, or "").</summary>
        private string GetFolderRight(string strSql, string Prefix)
        {
            string strWhere = "";
            using (SqlConnection conn = new SqlConnection(m_ConnectString))
            {
                SqlCommand cmd = new SqlCommand(strSql, conn);
                cmd.Parameters.AddWithValue("@UserID", m_UserID);
                conn.Open();
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        strWhere += (strWhere == "" ? "(" : " or ") + Prefix + "Dept_Code like '" + dr["BM0000"].ToString().Replace("'", "''") + "%'";
                    }
                }
            }
            return strWhere == "" ? "" : strWhere + ")";
        }
    }
}
