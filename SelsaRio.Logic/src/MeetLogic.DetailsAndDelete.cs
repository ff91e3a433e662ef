/*
 * Looks up, deletes and finishes meetings for the current user. Details passes the ID and the
 * user's ID to GlobalMeet and returns its result unchanged. Delete and DeleteMeet read the A0188
 * value of the KeyHYS_YD row with a given ID, compare it with the current user's ID, and delete
 * the row only on a match. DeleteMeet handles a list of IDs and skips the check for user ID -99.
 */
using System;
using SelsaRio.Entity;
using SelsaRio.Core;
using LsDataAccess;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 逻辑处理相关
    /// </summary>
    public partial class MeetLogic : BaseLogic
    {
        /// <summary>
        /// 查询信息。
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public object Details(int id)
        {
            SelsaRio.Entity.Basic.basic_meet basic = GlobalMeet.GetBasicMeetByID(id,this.user.UserID);
            return basic;
        }

        /// <summary>
        /// 删除会议。
        /// </summary>
        /// <param name="id">会议ID</param>
        /// <returns></returns>
        public object Delete(int id)
        {
            LsDataAccess.TDataAccess DA = new LsDataAccess.TDataAccess();
            string strsql = "";
            strsql = "select A0188 from  KeyHYS_YD where ID="+id.ToString();
            object obj = DA.ExecuteScalar(strsql);
            // Both sides are compared as strings, so A0188 value 5 matches user ID 5 whatever the
            // column's type.
            if (obj.ToString() !=this.user.UserID.ToString())
            {
                // Returning here skips the delete, so a non-matching user leaves the row in place.
                return new c<bool, string, string>(false, "", "只能是会议室预订人才能删除");
            }
            strsql = "delete from KeyHYS_YD where ID="+id.ToString();
            DA.ExecuteNonQuery(strsql);
            c<bool, string, string> oj = new c<bool, string, string>(true, "", "删除成功");
            return oj;
        }
        /// <summary>
        /// 删除会议。
        /// </summary>
        /// <param name="data">{ids:[5,6]}</param>
        /// <returns></returns>
        public object DeleteMeet(dynamic data)
        {
            LsDataAccess.TDataAccess DA = new LsDataAccess.TDataAccess();
            string strsql = "";
            // IDs run in order, e.g. {ids:[5,6]}; a mismatch on 6 returns at once, but row 5 stays
            // deleted.
            foreach (int id in data.ids)
            {
                // An exception for one ID is swallowed and the loop moves on to the next ID.
                try
                {
                    strsql = "select A0188 from  KeyHYS_YD where ID=" + id.ToString();
                    object obj = DA.ExecuteScalar(strsql);
                    // A user ID of -99 skips the ownership check and can delete any row.
                    if (user.UserID != -99)
                    {
                        if (obj.ToString() != this.user.UserID.ToString())
                        {
                            return new c<bool, string, string>(false, "", "只能是会议室预订人才能删除");
                        }
                    }
                    strsql = "delete from KeyHYS_YD where ID=" + id.ToString();
                    DA.ExecuteNonQuery(strsql);
                }
                catch (Exception) { }
            }
            // Reached after the loop even when some IDs threw, so swallowed failures still report
            // the same success value.
            c<bool, string, string> oj = new c<bool, string, string>(true, "", "删除成功");
            return oj;
        }
        /// <summary>
        /// 调度完成。
        /// </summary>
        /// <param name="data">要的参数有任务ID</param>
        /// <returns></returns>
        public object FinishTod(dynamic data)
        {
            // The data argument is not read, and the same values come back on every call.
            return new an<bool, bool>(true, true);

        }
    }
}
