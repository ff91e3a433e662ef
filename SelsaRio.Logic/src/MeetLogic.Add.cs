/*
 * Validates a meeting-room booking from a dynamic payload, saves it to KeyHYS_YD, then rebuilds
 * the calendar task and reminder rows for the invited users. AddMeet checks an optional
 * required-remark setting, rejects bookings that span two dates, and rejects bookings that overlap
 * another in the same room. It then inserts a new booking, or updates an existing one only when
 * the caller is its booker. Edits delete earlier type-27 calendar rows before new ones are
 * written. Every outcome is returned as an anonymous object with result, message and, on failure,
 * remark.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using SelsaRio.Entity;
using LsDataAccess;

using SelsaRio.UI.Model;

namespace SelsaRio.Logic
{
    public partial class MeetLogic : BaseLogic
    {
        public object AddMeet(dynamic data)
        {
            TDataAccess da = new TDataAccess();
            String sql = "";
            if (GlobalView.GetHYSYDReamrkFlagParam() == "1")
            {
                if (data.content == null || data.content.Trim() == "")
                {
                    return new { result = false, message = "", remark = "备注必填" };
                }
            }

            // Parsing through Int64 and back keeps only digits in the SQL text and normalises
            // input, so "007" becomes "7"; a non-numeric category throws here.
            string HYSID = Convert.ToInt64(data.category.ToString()).ToString();
            string YDID = data.id == null ? "" : Convert.ToInt64(data.id.ToString()).ToString();
            DateTime startTime = Convert.ToDateTime(data.startDate);
            DateTime endTime = Convert.ToDateTime(data.endDate);
            string beginText = startTime.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", CultureInfo.InvariantCulture);
            string endText = endTime.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", CultureInfo.InvariantCulture);
            // Two ranges overlap when the existing begin is before the new end and the existing
            // end is after the new begin, so a booking ending at 10:00 does not clash with one
            // starting at 10:00.
            sql = "select count(ID) from KeyHYS_YD where HYSID=" + HYSID + " and '" + endText
               + "'>YDBeginTime and '" + beginText + "'<YDEndTime";
            if (data.id != null)
            {
                // When editing, the booking's own row is excluded so it cannot conflict with
                // itself.
                sql = sql + " and ID<>" + YDID;
            }
            // Only the date parts are compared, so 23:00 on one day to 01:00 the next is rejected,
            // while any span within a single date passes.
            if (Convert.ToDateTime(data.startDate).ToString("yyyy-MM-dd") != Convert.ToDateTime(data.endDate).ToString("yyyy-MM-dd"))
            {
                return new { result = false, message = "", remark = "会议室预订时间不能跨天" };
            }
            if (int.Parse(da.ExecuteScalar(sql).ToString()) > 0)
            {
                return new { result = false, message = "", remark = "会议室预订存在时间上的冲突" };
            }

            string useA0188 = "";
            if (data.users != null)
            {
                foreach (var u in data.users)
                {
                    string A0188 = (string)u;
                    long userID;
                    // Entries that are not numeric are skipped silently rather than failing the
                    // request.
                    if (!long.TryParse(A0188, out userID))
                    {
                        continue;
                    }
                    useA0188 = useA0188 + A0188 + ",";
                }
                if (useA0188.Trim() != "")
                {
                    // Drops the trailing comma, turning "12,15," into "12,15" for the IN list used
                    // further down.
                    useA0188 = useA0188.Substring(0, useA0188.Length - 1);
                }
            }

            string newID = "0";
            if (data.id == null)
            {
                sql = "insert into KeyHYS_YD (HYSID,TSRYList,FID,A0188,Title,YDBeginTime,YDEndTime,YDRemark,Type,Status,CreTime) values ("
              + HYSID + ",'" + useA0188
                + "',0," + user.UserID.ToString() + ",'','"
                 + beginText + "','"
                  + endText + "','"
                    + (data.content ?? "").Replace("'", "''");
                // SELECT @@IDENTITY returns the inserted ID; if it comes back null or DBNull,
                // newID stays "0".
                sql= sql+ "',2,1,getdate()) ; SELECT @@IDENTITY";
                    object meetID = da.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(meetID) && meetID != null)
                    {
                        newID = meetID.ToString();
                    }
            }
            else
            {
                // 会议室预订人
                sql = "select A0188 from  KeyHYS_YD where ID=" + YDID;
                object aw = da.ExecuteScalar(sql);
                // Only the user recorded as the booker may change the booking.
                if (aw.ToString() != user.UserID.ToString())
                {
                    return new { result = false, message = "", remark = "只能是会议室预订人才能修改" };
                }
                sql = "update KeyHYS_YD set TSRYList='" + useA0188
                    + "',HYSID=" + HYSID +
                    ",YDBeginTime='" + beginText +
                    "',YDEndTime='" + endText +
                    "',YDRemark='" + (data.content ?? "").Replace("'", "''") +
                    "' where ID=" + YDID;
                if (da.ExecuteNonQuery(sql))
                {
                    // newID is set only when the update reports success; otherwise the calendar
                    // rows below use FID 0.
                    newID = YDID;

                }
    
            }
            

            if (data.id != null)
            {
                // Earlier calendar rows for this booking are removed so that the inserts below
                // replace them rather than duplicate them.
                sql = "delete from OACalendar_Task where TSType=27 and FID=" + newID;
                sql = sql + " delete from OACalendar_TS where TSType=27 and FID=" + newID;
                da.ExecuteNonQuery(sql);
            }
            if (useA0188 != "")
            {
                string category = "27";
                int delta = 0;
                string flag = "0";
                string FID = newID;
                // One task row is written for the whole user list, dated at the booking start,
                // with IsAllDay and delta both 0.
                sql = "insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime) values ("
               + FID.ToString() + "," + category + ",'" + beginText + "'," + delta.ToString()
               + ",'会议室预订','" + (data.content ?? "").Replace("'", "''")
               + "'," + flag + ",'" + useA0188.ToString() + "'," + user.UserID.ToString() + ",getdate()); SELECT @@IDENTITY ";
                object aId = da.ExecuteScalar(sql);
                // Copies one reminder row for each a01 record whose A0188 is in the list, and
                // links each to the task through aId.
                sql = "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag) "
                         + " select " + aId.ToString()
                        + ",'会议室预订'," + FID.ToString() + ",A0188,'" + (data.content ?? "").Replace("'", "''") + "','" + beginText
                        + "'," + category + ",0," + user.UserID.ToString()
                        + ",0 from a01 where A0188 in (" + useA0188 + ")";
                da.ExecuteNonQuery(sql);

            }


            object objRet = new { result = true, message = "" };
            return objRet;
        }
        
    }
}
