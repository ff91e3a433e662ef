/*
 * Records a leave request for the current user and marks each day it covers in the KeyKQ
 * attendance table with the leave type. With no id, it inserts a KeyLeave row and stamps the
 * requested days. With an id, it first clears HaveLeave over the stored row's old range, then
 * updates the row, then stamps the new range under the stored A0188. Every string value from the
 * request passes through SqlText, and the method always returns a success entity with empty data
 * and message.
 */
using System;
using LsDataAccess;
using System.Data.SqlClient;
using SelsaRio.Entity;

namespace SelsaRio.Logic.OA//SelsaRio.Logic.OA
{
    /// <summary>
    /// 假勤
    /// </summary>
    public partial class AbsenceLogic : BaseLogic
    {
        public BaseEntity<String, String> Add(dynamic data)
        {
            #region 新增假勤

            TDataAccess da = new TDataAccess();
            string str = "";

            // A null id means a new request; any other id edits an existing KeyLeave row.
            if (data.id == null)
            {
                // A missing leavehour is stored as 0 rather than left out of the statement.
                decimal leaveHour = 0;
                if (data.leavehour != null)
                    leaveHour = data.leavehour;

                DateTime startTime;
                DateTime endTime;
                int count;

                // The status starts as the fixed pending text, and both A0188 and CreUser take the
                // current user's id.
                str = "insert into KeyLeave (A0188,Type,Dept_Content,BeginTime,EndTime,Remark,CreUser,CreDate,SPStatus,LeaveHour) values (" + user.UserID.ToString() + ",'" + SqlText(GlobalOA.FormatLeaveTypeVToT(data.absencetype)) + "','" + GlobalView.GetUserDeptContent(user.UserID.ToString()) + "','"
                    + SqlText(data.startDate) + "','" + SqlText(data.endDate) + "','" + SqlText(data.reason) + "'," + user.UserID.ToString() + ",getdate(),'尚未批准'," + leaveHour.ToString() + ") ";


                da.ExecuteNonQuery(str);

                #region 假勤对应到考勤机中

                startTime = Convert.ToDateTime(data.startDate);
                // The end moves to 23:59:59 of its day so the last day is included even when the
                // start has a later time of day. For example, with a start at 09:00 on day 1 and
                // an end on day 3, the loop stamps days 1, 2 and 3, then stops when the start
                // reaches 09:00 on day 4.
                endTime = Convert.ToDateTime(Convert.ToDateTime(data.endDate).ToString("yyyy-MM-dd 23:59:59"));

                count = 0;
                while (endTime > startTime)
                {
                    count++;
                    // Caps the walk at 5000 days, so a longer range is only partly stamped.
                    if (count > 5000)
                        break;

                    str = "update KeyKQ set HaveLeave='" + SqlText(GlobalOA.FormatLeaveTypeVToT(data.absencetype)) + "' where A0188=" + user.UserID.ToString() + " and KQDate='" + startTime.ToString("yyyy-MM-dd") + "'";

                    da.ExecuteNonQuery(str);

                    startTime = startTime.AddDays(1);
                }
                #endregion
            }
            else
            {
                #region 修改假单
                string ID = "";
                DateTime startTime = Convert.ToDateTime(data.startDate);
                DateTime endTime = Convert.ToDateTime(Convert.ToDateTime(data.endDate).ToString("yyyy-MM-dd 23:59:59"));
                int count;

                // Parsing the id as Int64 makes a non-numeric id throw before any query runs.
                str = "select A0188,BeginTime,EndTime from KeyLeave where id=" + Convert.ToInt64(data.id.ToString()).ToString();
                SqlDataReader sdr = da.ExecuteReader(str);
                // If several rows come back, the last row read supplies the range and A0188.
                while (sdr.Read())
                {
                    startTime = Convert.ToDateTime(sdr["BeginTime"]);
                    endTime = Convert.ToDateTime(Convert.ToDateTime(sdr["EndTime"]).ToString("yyyy-MM-dd 23:59:59"));
                    ID = sdr["A0188"].ToString();
                }
                sdr.Close(); da.Close();

                #region 首先将原先假单对应到考勤机中的进行去除

                count = 0;
                while (endTime > startTime)
                {
                    count++;
                    if (count > 5000)
                        break;

                    // Clearing uses the old range and the stored A0188, so days the edited request
                    // no longer covers lose their mark.
                    str = "update KeyKQ set HaveLeave='' where A0188=" + ID.ToString() + " and KQDate='" + startTime.ToString("yyyy-MM-dd") + "'";

                    da.ExecuteNonQuery(str);

                    startTime = startTime.AddDays(1);
                }

                #endregion

                decimal leaveHour = 0;
                if (data.leavehour != null)
                    leaveHour = data.leavehour;

                str = "update KeyLeave set LeaveHour=" + leaveHour.ToString() + ",Type='" + SqlText(GlobalOA.FormatLeaveTypeVToT(data.absencetype)) + "',BeginTime='" + SqlText(data.startDate) + "',EndTime='" + SqlText(data.endDate) + "',Remark='" + SqlText(data.reason) + "' where ID=" + Convert.ToInt64(data.id.ToString()).ToString();


                da.ExecuteNonQuery(str);
                #endregion

                #region 将修改后的新的假单对应到考勤机中

                // The new range comes from the request, while A0188 stays that of the stored row
                // rather than the current user.
                startTime = Convert.ToDateTime(data.startDate);
                endTime = Convert.ToDateTime(Convert.ToDateTime(data.endDate).ToString("yyyy-MM-dd 23:59:59"));

                count = 0;
                while (endTime > startTime)
                {
                    count++;
                    if (count > 5000)
                        break;

                    str = "update KeyKQ set HaveLeave='" + SqlText(GlobalOA.FormatLeaveTypeVToT(data.absencetype)) + "' where A0188=" + ID.ToString() + " and KQDate='" + startTime.ToString("yyyy-MM-dd") + "'";

                    da.ExecuteNonQuery(str);

                    startTime = startTime.AddDays(1);
                }
                #endregion

            }

            return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = ""
            };

            #endregion
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // Null becomes an empty string; otherwise each single quote is doubled so the value
            // fits inside a quoted SQL literal.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
    }
}
