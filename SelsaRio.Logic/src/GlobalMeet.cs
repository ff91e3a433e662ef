/*
 * Reads the KeyHYS_YD rows for one ID into a basic_meet entity. It formats the begin and end times
 * and resolves the names of the creator and the listed users through
 * GlobalView.GetChineseA0101byA0188.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace SelsaRio.Logic
{
    class GlobalMeet
    {
        /// <summary>
        /// id is set before the query, so an ID with no rows returns an entity with only id filled.
        /// If several rows match, each overwrites the one before. Each row has its own try, so a
        /// failure keeps whatever that row set before it.
        /// </summary>
        public static SelsaRio.Entity.Basic.basic_meet GetBasicMeetByID(int iID, int iUserID)
        {
            SelsaRio.Entity.Basic.basic_meet oBaseEntity = new SelsaRio.Entity.Basic.basic_meet();
            LsDataAccess.TDataAccess oDataAccess = new LsDataAccess.TDataAccess();
            string strSQL = "";
            oBaseEntity.id = iID;

            strSQL = "select * from KeyHYS_YD where ID=" + iID.ToString();
            System.Data.DataView oDVForYD = oDataAccess.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            foreach (System.Data.DataRowView oDataRowView in oDVForYD)
            {
                try
                {
                    oBaseEntity.category = oDataRowView["HYSID"].ToString();
                    // The DBNull checks come first because Convert.ToDateTime throws on DBNull.
                    // Times are formatted as year-month-day with 24-hour hours and minutes.
                    if (!Convert.IsDBNull(oDataRowView["YDBeginTime"]) && oDataRowView["YDBeginTime"] != null)
                    {
                        oBaseEntity.startDate = Convert.ToDateTime(oDataRowView["YDBeginTime"]).ToString("yyyy-MM-dd HH:mm");
                    }
                    if (!Convert.IsDBNull(oDataRowView["YDEndTime"]) && oDataRowView["YDEndTime"] != null)
                    {
                        oBaseEntity.endDate = Convert.ToDateTime(oDataRowView["YDEndTime"]).ToString("yyyy-MM-dd HH:mm");
                    }
                    oBaseEntity.content = oDataRowView["YDRemark"].ToString();
                    if (!Convert.IsDBNull(oDataRowView["CreTime"]) && oDataRowView["CreTime"] != null)
                    {
                        oBaseEntity.creTime = oDataRowView["CreTime"].ToString();
                    }
                    oBaseEntity.creUser = int.Parse(oDataRowView["A0188"].ToString());
                    oBaseEntity.creName = GlobalView.GetChineseA0101byA0188(oDataRowView["A0188"].ToString());

                    // TSRYList holds comma-separated A0188 values, and blank entries are skipped,
                    // so "12,,15," yields users 12 and 15. A non-numeric entry makes int.Parse
                    // throw, and users is then left unset for that row.
                    if (!Convert.IsDBNull(oDataRowView["TSRYList"]) && oDataRowView["TSRYList"] != null)
                    {
                        List<SelsaRio.Entity.Basic.todo_users> oTempUsers = new List<SelsaRio.Entity.Basic.todo_users>();
                        string[] arrA0188s = oDataRowView["TSRYList"].ToString().Split(',');
                        foreach (string strA0188 in arrA0188s)
                        {
                            if (strA0188.Trim() == "")
                            {
                                continue;
                            }
                            SelsaRio.Entity.Basic.todo_users oUser = new SelsaRio.Entity.Basic.todo_users();
                            oUser.id = int.Parse(strA0188);
                            oUser.chineseName = GlobalView.GetChineseA0101byA0188(strA0188);
                            oUser.englishName = oUser.chineseName;
                            oTempUsers.Add(oUser);
                        }
                        oBaseEntity.users = oTempUsers;
                    }
                }
                catch (Exception ex)
                {
                }
            }

            return oBaseEntity;
        }
    }
}
