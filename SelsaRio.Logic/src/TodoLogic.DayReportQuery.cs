/*
 * Looks up one user's six daily work-text fields for a chosen week and returns them with that
 * week's Monday date as the week key. GetDayReport works out the Monday, offsets it by whole
 * weeks, and queries DayWorkDetail for that key and user. It applies an A01 row filter unless the
 * caller reads their own record or has UserID -99.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using SelsaRio.Core;
using log4net;
using log4net.Config;
using LsDataAccess;
using System.Data;
using SelsaRio.Entity;
using ThoughtWorks.QRCode.Codec;
using Newtonsoft.Json;
using SelsaRio.UI.Model;

namespace SelsaRio.Logic
{
    public partial class TodoLogic : BaseLogic
    {
        /// <summary>
        /// 取当前日期的一周
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public object GetDayReport(dynamic data)
        {
            if (data.daytype != null)
            {
                DateTime now = DateTime.Now;
                DateTime dt = new DateTime(1);

                // Sunday's DayOfWeek is 0, so Sunday goes back 6 days instead. Any other day goes
                // back to Monday: for Wednesday (3), 1 - 3 = -2 days.
                if (now.DayOfWeek == DayOfWeek.Sunday)
                {
                    dt = now.AddDays(-6);
                }
                else
                {
                    dt = now.AddDays(1 - (int)now.DayOfWeek);
                }
                // daytype is a week offset from the current week. For example, "1" gives next
                // Monday and "-1" the previous Monday. A non-numeric value makes Int32.Parse
                // throw.
                dt = dt.AddDays(Int32.Parse(data.daytype) * 7);

                TDataAccess ydal = new TDataAccess();
                string strSql = "";
                if (data.userid.ToString() == user.UserID.ToString() || user.UserID == -99)
                {
                    // dt still carries the current time of day, but the "yyyy-MM-dd" format drops
                    // it, so WeekFlag matches on the date alone.
                    strSql = "select isnull(D1,'') D1,isnull(D2,'') D2,isnull(D3,'') D3,isnull(D4,'') D4,isnull(D5,'') D5,isnull(D6,'') D6 from DayWorkDetail where WeekFlag='" + dt.ToString("yyyy-MM-dd") + "' and A0188=" + Int32.Parse(data.userid.ToString()).ToString();

                }
                else
                {
                    // The subquery limits results to A01 rows allowed by TWebUser.GetTableFilter
                    // for the current user. A user outside that filter gets no row.
                    strSql = "select isnull(D1,'') D1,isnull(D2,'') D2,isnull(D3,'') D3,isnull(D4,'') D4,isnull(D5,'') D5,isnull(D6,'') D6 from DayWorkDetail where WeekFlag='" + dt.ToString("yyyy-MM-dd") + "' and A0188=" + Int32.Parse(data.userid.ToString()).ToString() + " and A0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")";
                }
                System.Data.DataView blsd = ydal.ExecuteWithQuery(strSql).Tables[0].DefaultView;

                string D1 = "", D2 = "", D3 = "", D4 = "", D5 = "", D6 = "";

                // With several rows the last one wins. With no rows all six fields stay empty
                // strings.
                foreach (System.Data.DataRowView dr in blsd)
                {
                    D1 = dr["D1"].ToString();
                    D2 = dr["D2"].ToString();
                    D3 = dr["D3"].ToString();
                    D4 = dr["D4"].ToString();
                    D5 = dr["D5"].ToString();
                    D6 = dr["D6"].ToString();
                }

                return new
                {
                    status = true,
                    data = "",
                    message = "操作成功",
                    D1 = D1,
                    D2 = D2,
                    D3 = D3,
                    D4 = D4,
                    D5 = D5,
                    D6 = D6,
                    WeekFlag = dt.ToString("yyyy-MM-dd")
                };
            }
            else
            {
                return new SelsaRio.Entity.BaseEntity<string, string>()
                {
                    status = false,
                    data = "",
                    message = "操作成功"
                };
            }
        }
    }
}
