/*
 * Saves a travel record for one or more users and marks those users' attendance rows in KeyKQ for
 * the travel date. Add builds a name list and a comma-terminated A0188 list from data.users. When
 * data.id is null it inserts into KeyTravel; otherwise it clears the old KeyKQ marks, then updates
 * KeyTravel. In both cases it then marks the new date. QuoteSql and InList format values for the
 * SQL text.
 */
using System;
using System.Linq;
using SelsaRio.Entity;
using SelsaRio.Core;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using SelsaRio.UI.Model;
using LsDataAccess;
using Newtonsoft.Json;
namespace SelsaRio.Logic.OA
{
    public partial class TravelLogic : BaseLogic
    {
        /// <summary>
        /// Returns status true with a success message on every path that does not throw.
        /// </summary>
        public BaseEntity<string, string> Add(dynamic data)
        {
            TDataAccess da = new TDataAccess();
            string sql = "";
            string TargetName = "";
            string A0188 = "";
            string sDept = "";
            int AllDay = 1;
            // For users "x" and "y", TargetName becomes "nameX,nameY" and A0188 becomes "x,y,",
            // ending in the comma that InList expects.
            foreach (string emp in data.users)
            {
                if (TargetName == "")
                {
                    TargetName = GlobalView.GetChineseA0101byA0188(emp);
                }
                else
                {
                    TargetName = TargetName + "," + GlobalView.GetChineseA0101byA0188(emp);
                }
                A0188 = A0188 + emp + ",";
                // AllDay is still 1 throughout the loop, so sDept ends as the department of the
                // last user.
                if (AllDay == 1)
                {
                    sDept = GlobalView.GetUserDeptContent(emp);
                }
            }
            // Only an explicit false clears the flag; a missing value leaves it at 1.
            if (data.allday == false)
            {
                AllDay = 0;
            }
            if (data.id==null)
            {
                sql = "insert into KeyTravel (Type,TRY,TA0188,TargetCompany,TargetAdd,BeginTime,Remark,CreUser,CreDate,Dept_Content,IsAllDay) values ('" + QuoteSql(GlobalOA.FormatTravelTypeVToT(data.traveltype)) + "','" + QuoteSql(TargetName) + "','" + QuoteSql(A0188) + "','" + QuoteSql(data.campany) + "','" + QuoteSql(data.address) + "','" + QuoteSql(data.date) + "','" + QuoteSql(data.reason) + "'," + user.UserID.ToString() + ",getdate(),'" + QuoteSql(sDept) + "'," + AllDay.ToString() + ")";
                da.ExecuteNonQuery(sql);
                // The date is reformatted to yyyy-MM-dd to match KQDate, so any time part of
                // data.date is ignored here.
                sql = "update KeyKQ set HaveTravel='" + QuoteSql(GlobalOA.FormatTravelTypeVToT(data.traveltype)) + "' where KQDate='" + Convert.ToDateTime(data.date).ToString("yyyy-MM-dd") + "' and A0188 in (" + InList(A0188) + ")";
                da.ExecuteNonQuery(sql);
            }
            else
            {
                object oldTime = null;
                string oldA0188 = "";
                // Reads the previous date and users so their marks can be cleared; if several rows
                // match, the last one read wins.
                sql = "select BeginTime,TA0188 from KeyTravel where ID=" + Convert.ToInt64(data.id).ToString();
                SqlDataReader dr = da.ExecuteReader(sql);
                while (dr.Read())
                {
                    oldTime = dr["BeginTime"];
                    oldA0188 = dr["TA0188"].ToString().Trim();
                }
                dr.Close();
                da.Close();
                // Skips clearing both when no row was found and when BeginTime is NULL.
                if(!Convert.IsDBNull(oldTime) && oldTime!=null)
                {
                    sql = "update KeyKQ set HaveTravel='' where KQDate='" + Convert.ToDateTime(oldTime).ToString("yyyy-MM-dd") + "' and A0188 in (" + InList(oldA0188) + ")";//先更新掉以前的出差数据
                    da.ExecuteNonQuery(sql);
                }
                //KeyKQ也需要更改
                sql = "update KeyTravel set Type='" + QuoteSql(GlobalOA.FormatTravelTypeVToT(data.traveltype)) + "',TRY='" + QuoteSql(TargetName) + "',TA0188='" + QuoteSql(A0188) + "',TargetCompany='" + QuoteSql(data.campany) + "',TargetAdd='" + QuoteSql(data.address) + "',Remark='" + QuoteSql(data.reason) + "',BeginTime='" + QuoteSql(data.date) + "',Dept_Content='" + QuoteSql(sDept) + "',IsAllDay=" + AllDay.ToString() + " where ID=" + Convert.ToInt64(data.id).ToString();
                da.ExecuteNonQuery(sql);
                // Clearing before re-marking matters when the date or user list has changed.
                sql = "update KeyKQ set HaveTravel='" + QuoteSql(GlobalOA.FormatTravelTypeVToT(data.traveltype)) + "' where KQDate='" + Convert.ToDateTime(data.date).ToString("yyyy-MM-dd") + "' and A0188 in (" + InList(A0188) + ")";
                da.ExecuteNonQuery(sql);

            }
            return new BaseEntity<string, string>() { status = true, data = "", message = "保存成功" };
        }

        private static string QuoteSql(object value)
        {
            // Null becomes an empty string; "O'Neil" becomes "O''Neil".
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        private static string InList(string ids)
        {
            // "a,b," becomes "'a','b'"; an empty string makes Substring throw, so at least one
            // entry is required.
            return "'" + ids.Substring(0, ids.Length - 1).Replace("'", "''").Replace(",", "','") + "'";
        }
    }
}
