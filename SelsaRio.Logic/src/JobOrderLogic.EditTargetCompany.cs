/*
 * Updates one KeyProjectCompany row picked by the payload's id: a present note overwrites Remark,
 * otherwise an importance level (when simple is also present) is mapped to a numeric POrder and
 * written.
 */
#region
using System;
using System.Web;
using SelsaRio.Core;
using SelsaRio.UI.Model;
using LsDataAccess;
using BelteRix;
using SelsaRio.Entity;
#endregion

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        /// <summary>
        /// 修改目标客户
        /// </summary>
        /// <param name="data"></param>
        /// <param name="joborderId"></param>
        /// <returns></returns>
        public object EditTargetCompany(dynamic data, int joborderId)
        {
            TDataAccess da = new TDataAccess();
            string sql = "";

            // The note branch wins, so a payload carrying id, note and importance updates only
            // Remark.
            if (data.id != null && data.note != null)
            {
                string note = data.note.ToString();
                // A non-numeric id makes Convert.ToInt64 throw before any SQL runs.
                long id = Convert.ToInt64(data.id);

                // Doubling single quotes keeps them inside the SQL string literal.
                sql = "update KeyProjectCompany set Remark='" + note.Replace("'", "''") + "' where ID=" + id.ToString();
                da.ExecuteNonQuery(sql);
            }
            else if (data.id != null && data.importance != null && data.simple != null)
            {
                // Any importance other than High, Medium or Low keeps the default, so "Urgent"
                // writes POrder 3.
                int porder = 3;
                if (data.importance == "High")
                {
                    porder = 5;
                }
                else if (data.importance == "Medium")
                {
                    porder = 3;
                }
                else if (data.importance == "Low")
                {
                    porder = 1;
                }

                long id = Convert.ToInt64(data.id);

                sql = "update KeyProjectCompany set POrder=" + porder + " where ID=" + id.ToString();
                da.ExecuteNonQuery(sql);
            }

            // The same result comes back even when neither branch matched and no row changed.
            return new an<bool, bool>(true, true);
        }
    }
}
