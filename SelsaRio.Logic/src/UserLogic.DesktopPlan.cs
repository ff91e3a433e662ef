/*
 * Replaces the signed-in user's plan values for one period. It works out a date range from the
 * requested period type, deletes the user's existing rows for that plan type and range, then
 * inserts one row per detail in a single batch. The result is an anonymous object whose flag is
 * false if any step throws.
 */
using System;
using System.Globalization;
using SelsaRio.Core;
using SelsaRio.Entity;
using LsDataAccess;
using System.Web;
using Newtonsoft.Json;
using log4net;

namespace SelsaRio.Logic
{
    public partial class UserLogic:BaseLogic
    {
        //绩效排名刊登保存
        public object SaveMoneyKPI(dynamic data)
        {
            try
            {
                TDataAccess DataLink = new TDataAccess();
                string strSQL = "";
                string sBegin = "";
                string sEnd = "";
                string JHlx = "";
                int strdataType = 0;
                string sPname = "";
                JHlx = data.type;
                if (JHlx != null)
                {
                    // Doubling single quotes lets the value sit inside a SQL string literal, so
                    // O'Neil becomes O''Neil.
                    JHlx = JHlx.Replace("'", "''");
                }
                // A value of 1 means the current month, 2 the previous month, and 3 and 4 use the
                // GlobalView Sunday/Saturday helpers. Any other number, such as 7, falls back to
                // the current month. Non-numeric input throws and reaches the outer catch.
                strdataType = int.Parse(data.datetype.ToString());
                if (strdataType == 1)
                {
                    GlobalView.GetMonthBeginEndDate(ref sBegin, ref sEnd);
                }
                else if (strdataType == 2)
                {
                    GlobalView.GetPreMonthBeginEndDate(ref sBegin, ref sEnd);
                }
                else if (strdataType == 3)
                {
                    GlobalView.GetSundayAndSaturday(ref sBegin, ref sEnd);
                }
                else if (strdataType == 4)
                {
                    GlobalView.GetPreSundayAndSaturday(ref sBegin, ref sEnd);
                }
                else
                {
                    GlobalView.GetMonthBeginEndDate(ref sBegin, ref sEnd);
                }
                // The delete runs before the inserts, so saving replaces rows rather than adding
                // to them. It also runs when details is null, which leaves the period empty.
                strSQL = "delete from KeyDesktopPlan where A0188=" + user.UserID.ToString() + " and PlanType='" + JHlx + "' and DateBegin='" + sBegin + "' and DateEnd='" + sEnd + "'";
                DataLink.ExecuteNonQuery(strSQL);
                if (data.details != null)
                {
                    // If an insert fails here, the delete above has already been executed.
                    try
                    {
                        strSQL = "";
                        foreach (var row in data.details)
                        {
                            int pid = row.pid;
                            sPname = GlobalProject.GetPNameByID(pid.ToString());
                            if (sPname != null)
                            {
                                sPname = sPname.Replace("'", "''");
                            }
                            // Invariant culture makes "12.5" parse and print with a dot whatever
                            // the server locale.
                            decimal planValue = decimal.Parse((string)row.planvalue.ToString(), CultureInfo.InvariantCulture);
                            strSQL += " insert into KeyDesktopPlan (A0188,PlanType,DateType,DateBegin,DateEnd,PID,PName,PlanValue) values (" + user.UserID.ToString() + ",'" + JHlx + "'," + strdataType.ToString() + ",'" + sBegin + "','" + sEnd + "'," + pid.ToString() + ",'" + sPname + "'," + planValue.ToString(CultureInfo.InvariantCulture) + ")";
                        }
                        // With no detail rows the batch stays empty, so no query is sent.
                        if (strSQL.Trim() != "")
                        {
                            DataLink.ExecuteNonQuery(strSQL);
                        }
                    }
                    catch (Exception)
                    { return new { flag = false, msg = "" }; }
                }

                return new { flag = true, msg = "" };
            }
            catch (Exception)
            {
                return new { flag = false, msg = "" };
            }
        }
    }
}
