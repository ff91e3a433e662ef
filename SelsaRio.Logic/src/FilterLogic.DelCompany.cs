/*
 * Deletes a saved quick-filter template row from QuickFilterMaster for the current user. Both
 * methods run the same delete, limited to rows that user created, and return the requested id.
 */
using System;
using System.Linq;
using System.Web;
using SelsaRio.Core;
using SelsaRio.Entity;
using LsDataAccess;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 类名：FilterLogic
    /// 描述：单据过滤逻辑类
    /// </summary>
    public partial class FilterLogic : BaseLogic
    {



        #region 刪除企業過濾範本 

        public object DelCompanyQueryFilter(dynamic data)
        {
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();

            // Throws FormatException if the id text isn't numeric. Parsing it to a long means only
            // digits reach the concatenated SQL.
            long id = Convert.ToInt64(data.id.ToString());
            // The QCreUser condition means an id belonging to another user's template matches no
            // row.
            var delSql = @"delete from QuickFilterMaster where ID=" + id.ToString() + " and QCreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(delSql);

            // stat is true even when no row was deleted, because the affected-row count is
            // ignored.
            var res = new { stat = true, id = data.id };

            return res;

        }

        
        #endregion 
        #region 刪除企業與人員的關係中過濾範本 

        public object DelCompanyMapQueryFilter(dynamic data)
        {
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();

            // Parsed the same way as in DelCompanyQueryFilter.
            long id = Convert.ToInt64(data.id.ToString());
            var delSql = @"delete from QuickFilterMaster where ID=" + id.ToString() + " and QCreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(delSql);

            var res = new { stat = true, id = data.id };

            return res;

        }

        #endregion 


    }


}
