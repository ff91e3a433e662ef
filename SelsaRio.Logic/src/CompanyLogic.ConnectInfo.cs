/*
 * Updates the keyconnect row picked by data.id, setting only those of moref1, moref2 and cmobile
 * that are non-null and non-empty, and returns the id with a success flag.
 */
using System;
using LsDataAccess;

namespace SelsaRio.Logic
{
    public partial class CompanyLogic : BaseLogic
    {
        public object ModifyConnectInfo(dynamic data)
        {
            TDataAccess db = new TDataAccess();
            string sql = "";
            if (data.id != null)
            {
                sql = "update keyconnect set ";
                if (data.moref1 != null && data.moref1 != "")
                {
                    // Single quotes are doubled so the value stays inside its SQL string literal.
                    sql += " moref1='" + data.moref1.Replace("'", "''") + "',";
                }
                if (data.moref2 != null && data.moref2 != "")
                {
                    sql += " moref2='" + data.moref2.Replace("'", "''") + "',";
                }
                if (data.cmobile != null && data.cmobile != "")
                {
                    sql += " cmobile='" + data.cmobile.ToString().Replace("'", "''") + "',";
                }
                // Cutting the last character drops the trailing comma of the final assignment, as
                // in "cmobile='5'," becoming "cmobile='5'".
                sql = sql.Substring(0, sql.Length - 1) + " where id='" + data.id.ToString().Replace("'", "''") + "'";
                if (db.ExecuteNonQuery(sql))
                {
                    return new
                    {
                        result = true,
                        data = data.id.ToString(),
                    };
                }
            }
            // Reached when id is null or ExecuteNonQuery returns false.
            return new
            {
                result = false,
                data = data.id.ToString(),
            };
        }
    }
}
