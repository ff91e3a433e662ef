/*
 * Seeds per-employee attendance and KPI-money rows through SQL built from string concatenation,
 * with each statement run on its own new TDataAccess. CreRYKQ writes one KeyKQRY row per month and
 * one KeyKQ row per day. Each row gets its A0188 by selecting from A01, so an employee ID with no
 * A01 row produces no rows. WeekDayOfCN supplies the day label for those rows. InsertKeyKPIMoney
 * adds a bare KeyKPIMoney row for the current year, and RefreshKeyKPIMoney updates that row or
 * inserts it with the yearly total split into months and seasons.
 */
using System;
using System.Linq;
using System.Text;
using SelsaRio.Entity;
using SelsaRio.Core;
using SelsaRio.UI.Model;
using System.Web;

namespace SelsaRio.Logic
{
    public partial class UserLogic : BaseLogic
    {
        private void CreRYKQ(int iA0188)
        {
            try
            {
                LsDataAccess.TDataAccess taDataAccess = new LsDataAccess.TDataAccess();
                string sSql = "";
                DateTime szDateTime = DateTime.Now;
                // The end point is January 1 of the year three years ahead. The outer loop
                // compares yyyyMM values with >=, so that January is included: starting in May of
                // year Y, months May of Y through January of Y+3 are written, 33 months in all.
                DateTime dtEnd = new DateTime(int.Parse(DateTime.Now.ToString("yyyy")) + 3, 1, 1);
                szDateTime = DateTime.Now;
                // The start point is the first day of the current month, so days earlier in this
                // month are also generated.
                DateTime dtBegin = new DateTime(int.Parse(szDateTime.ToString("yyyy")), int.Parse(DateTime.Now.ToString("MM")), 1);
                int iCurrent = 0;
                do
                {
                    iCurrent++;
                    // This caps the loop as a guard; the date condition ends it long before 10000
                    // passes.
                    if (iCurrent > 10000)
                        break;

                    int iEmployeeID = iA0188;

                    DateTime dtIndex;

                    dtIndex = dtBegin;
                    // The month label written to KQYMD is the yyyy-MM text followed by the month
                    // character.
                    sSql = "insert into KeyKQRY (A0188,KQYM,KQYMD) select A0188,'" + dtBegin.ToString("yyyy-MM") + "','" + dtBegin.ToString("yyyy-MM") + "月' from A01 where A0188=" + iEmployeeID.ToString();
                    taDataAccess.ExecuteNonQuery(sSql);

                    StringBuilder strCreDays = new StringBuilder("");

                    int iCurrentIndex = 0;
                    // This walks day by day from the 1st until AddDays moves into the next month,
                    // so each month gets all of its days, including February 29 in leap years.
                    do
                    {
                        iCurrentIndex++;
                        if (iCurrentIndex > 5000)
                            break;

                        string strDayOfWeek = this.WeekDayOfCN(dtIndex);

                        // All of a month's inserts are joined into one space-separated batch, so
                        // each month costs one ExecuteNonQuery call.
                        strCreDays.Append(" insert into KeyKQ (A0188,KQDate,KQWeek) select A0188,'" + dtIndex.ToString("yyyy-MM-dd") + "','" + strDayOfWeek + "' from A01 where A0188=" + iEmployeeID.ToString());

                        dtIndex = dtIndex.AddDays(1);
                    }
                    while (dtIndex.Month == dtBegin.Month);

                    if (strCreDays.ToString().Trim() != "")
                        taDataAccess.ExecuteNonQuery(strCreDays.ToString());

                    dtBegin = dtBegin.AddMonths(1);
                }
                while (int.Parse(dtEnd.ToString("yyyyMM")) >= int.Parse(dtBegin.ToString("yyyyMM")));
            }
            catch (Exception)
            { }
        }

        public string WeekDayOfCN(DateTime dt)
        {
            string[] WeekDays = { "日", "一", "二", "三", "四", "五", "六" };

            // DayOfWeek.Sunday is 0, so the array starts with the Sunday character. The result is
            // the Chinese weekday prefix plus that character.
            return "星期" + WeekDays[(int)dt.DayOfWeek];
        }


        private void InsertKeyKPIMoney(int iEmployeeID)
        {
            try
            {
                LsDataAccess.TDataAccess taDataAccess = new LsDataAccess.TDataAccess();
                string sSql = "";

                // The row takes its year from the clock, matching the YearID that
                // RefreshKeyKPIMoney later looks up.
                sSql = "insert into KeyKPIMoney (A0188,YearID) values (" + iEmployeeID.ToString() + "," + DateTime.Now.Year.ToString() + ")";
                taDataAccess.ExecuteNonQuery(sSql);
            }
            catch
            {

            }
        }

        private void RefreshKeyKPIMoney(int iA0188, int iYearTotlaR)
        {
            LsDataAccess.TDataAccess taDataAccess = new LsDataAccess.TDataAccess();
            string sSql = "";
            int iCount;
            int iPerMonthR;
            int iPerSeasonR;

            sSql = "select count(1) from KeyKPIMoney where YearID=" + DateTime.Now.Year.ToString() + " and A0188=" + iA0188.ToString();

            // The count decides between update and insert for the current year.
            iCount = int.Parse(taDataAccess.ExecuteScalar(sSql).ToString());

            if (iCount > 0)
            {
                // Integer division drops remainders. A total of 1000 gives 83 per month and 250
                // per season, so the twelve months sum to 996 while YearTotal keeps 1000.
                iPerMonthR = iYearTotlaR / 12;
                iPerSeasonR = iYearTotlaR / 4;
                sSql = "update KeyKPIMoney set Month1=" + iPerMonthR.ToString() + ",Month2=" + iPerMonthR.ToString() + ",Month3=" + iPerMonthR.ToString() + ",Month4=" + iPerMonthR.ToString() + ",Month5=" + iPerMonthR.ToString()
                + ",Month6=" + iPerMonthR.ToString() + ",Month7=" + iPerMonthR.ToString() + ",Month8=" + iPerMonthR.ToString() + ",Month9=" + iPerMonthR.ToString() + ",Month10=" + iPerMonthR.ToString() + ",Month11=" + iPerMonthR.ToString() + ",Month12=" + iPerMonthR.ToString() + ",Season1=" + iPerSeasonR.ToString() + ",Season2=" + iPerSeasonR.ToString()
                + ",Season3=" + iPerSeasonR.ToString() + ",Season4=" + iPerSeasonR.ToString() + ",YearTotal=" + iYearTotlaR.ToString() + " where YearID=" + DateTime.Now.Year.ToString() + " and A0188=" + iA0188.ToString();
                taDataAccess.ExecuteNonQuery(sSql);
            }
            else
            {
                iPerMonthR = iYearTotlaR / 12;
                iPerSeasonR = iYearTotlaR / 4;

                sSql = "insert into KeyKPIMoney (A0188,YearID,Month1,Month2,Month3,Month4,Month5,Month6,Month7,Month8,Month9,Month10,Month11,Month12,Season1,Season2,Season3,Season4,YearTotal) values "
                + "(" + iA0188.ToString() + "," + DateTime.Now.Year.ToString() + "," + iPerMonthR.ToString() + "," + iPerMonthR.ToString() + "," + iPerMonthR.ToString() + "," + iPerMonthR.ToString() + "," + iPerMonthR.ToString()
                + "," + iPerMonthR.ToString() + "," + iPerMonthR.ToString() + "," + iPerMonthR.ToString() + "," + iPerMonthR.ToString() + "," + iPerMonthR.ToString() + "," + iPerMonthR.ToString() + "," + iPerMonthR.ToString()
                + "," + iPerSeasonR.ToString() + "," + iPerSeasonR.ToString() + "," + iPerSeasonR.ToString() + "," + iPerSeasonR.ToString() + "," + iYearTotlaR.ToString() + ")";

                taDataAccess.ExecuteNonQuery(sSql);
            }
        }
    }
}
