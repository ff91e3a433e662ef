/*
 * Writes one background value to every KeyProject row whose ID appears in data.ids, batching all
 * updates into a single ExecuteNonQuery call, and returns a bl of success flag and error message.
 */
using System;
using System.Data.SqlClient;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        public object ChangeProjectBackGround(dynamic data)
        {
            try
            {
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string sql = "";
                string background = "";
                // A null background is written as an empty string.
                if (data.background != null && data.background.ToString() != "")
                    background = data.background.ToString();
                else
                    background = "";
                foreach (string item in data.ids)
                {
                    long id;
                    // Ids that don't parse as long, such as "12a", are skipped.
                    if (!long.TryParse(item, out id))
                        continue;
                    sql = sql + " update KeyProject set background='" + background.ToString().Replace("'", "''") + "' where ID=" + id.ToString(); ;
                }
                // With no valid ids the batch is empty and nothing runs.
                if(sql.Trim()!="")
                da.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                // Any exception becomes false plus its message.
                return new bl<bool, string>(false, ex.Message);
            }
            return new bl<bool, string>(true, "");
        }
    }
}
