/*
 * Saves the current user's weekly work report. After checking the request belongs to that user, it
 * finds the Monday of a week counted from today and replaces that user's row for that week with
 * six day texts in one transaction.
 */
using System;
using SelsaRio.Core;
using SelsaRio.Entity;

using LsDataAccess;

namespace SelsaRio.Logic
{
    public partial class TodoLogic : BaseLogic
    {

        public BaseEntity<string, string> SaveDayReport(dynamic data)
        {
            var dt = data.userid;
            // A missing userid passes; only a different ID is rejected.
            if (dt != null && dt != user.UserID)
            {
                return new BaseEntity<string, string>()
                {
                    status = false,
                    data = "",
                    message = "只能修改自己的工作日报"
                };
            }

            // Without daytype nothing is written, yet success is still returned below.
            if (data.daytype != null)
            {

                DateTime dateTime = DateTime.Now;

                DateTime dt1 = new DateTime(1);


                DateTime monday;
                if (dateTime.DayOfWeek == DayOfWeek.Sunday)
                {

                    monday = dateTime.AddDays(-6);  //当前日期在星期天的话，-6到本周的星期一  

                }
                else
                {

                    // DayOfWeek counts Sunday as 0, so a Wednesday (3) steps back 2 days.
                    monday = dateTime.AddDays((-((int)dateTime.DayOfWeek - 1)));  //其他情况通过减去(星期几-1)得到当前星期的星期一  

                }

                // daytype is a week offset, e.g. "1" gives next Monday.
                dt1 = monday.AddDays(7 * int.Parse(data.daytype));


                var dataAccess = new TDataAccess();
                var sql = "";

                string strSql = "";

                sql = "delete from DayWorkDetail where WeekFlag='" + dt1.ToString("yyyy-MM-dd") + "' and A0188=" + user.UserID.ToString();

                strSql = "insert into DayWorkDetail (WeekFlag,A0188,D1,D2,D3,D4,D5,D6)  values ('" + dt1.ToString("yyyy-MM-dd") + "'," + user.UserID.ToString() + ",'";
                // Single quotes are doubled so they stay inside the SQL literal.
                strSql += data.day1.Replace("'", "''") + "','";
                strSql += data.day2.Replace("'", "''") + "','";
                strSql += data.day3.Replace("'", "''") + "','";
                strSql += data.day4.Replace("'", "''") + "','";
                strSql += data.day5.Replace("'", "''") + "','";
                strSql += data.day6.Replace("'", "''") + "')";


                // With xact_abort, a failed insert also undoes the delete.
                sql = "set xact_abort on; begin tran; " + sql + "; " + strSql + "; commit tran";
                dataAccess.ExecuteNonQuery(sql);
            }


            return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }
    }

}
