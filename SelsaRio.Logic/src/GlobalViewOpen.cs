/*
 * Lazily loads two flag values from ySysParams and caches them in public static fields shared by
 * all callers, with "-1" meaning not yet loaded. The first call queries the database, and later
 * calls return the cached string without a query.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI;

namespace SelsaRio.Logic
{
    public class GlobalViewOpen
    {
        public static string _CVStatusMoreFlag = "-1";
        public static string _CUStatusMoreFlag = "-1";

        /// <summary>
        /// A missing or DBNull row caches "0", and a stored value is trimmed. If the stored value
        /// is itself "-1", the query repeats on every call. The CU getter follows the same steps.
        /// </summary>
        public static string GetCVStatusMoreFlagParam()
        {
            if (_CVStatusMoreFlag == "-1")
            {
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string sqlString = "";
                sqlString = "select ParamValue from ySysParams where ParamName='CVStatusMoreFlag'";
                object o = da.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(o) && o != null)
                {
                    _CVStatusMoreFlag = o.ToString().Trim();
                }
                else
                {
                    _CVStatusMoreFlag = "0";
                }
            }
            return _CVStatusMoreFlag;
        }

        public static string GetCUStatusMoreFlagParam()
        {
            if (_CUStatusMoreFlag == "-1")
            {
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string sqlString = "";
                sqlString = "select ParamValue from ySysParams where ParamName='CUStatusMoreFlag'";
                object o = da.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(o) && o != null)
                {
                    _CUStatusMoreFlag = o.ToString().Trim();
                }
                else
                {
                    _CUStatusMoreFlag = "0";
                }
            }
            return _CUStatusMoreFlag;
        }
    }
}
