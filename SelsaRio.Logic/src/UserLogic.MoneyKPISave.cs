/*
 * Saves yearly money KPI figures posted per user. For each entry in data.details, the twelve
 * monthly values, four seasonal values and the year total are written to both KeyKPIMoney1 and
 * KeyKPIMoney, in the row whose A0188 is the entry's userid and whose YearID is data.year. Each
 * number goes through ToSqlNumber before it is placed in the SQL text. When data.year is the
 * current year, the saved KeyKPIMoney1 totals are then copied into A01.UserYearTotal. The caller
 * gets a bl<bool, string> whose flag is false if any entry failed or the whole call failed.
 */
using System;
using System.Web;
using log4net;
using System.Security.Cryptography;
using SelsaRio.Entity;
using SelsaRio.Core;
using Microsoft.VisualBasic;
using System.Globalization;
using Newtonsoft.Json;


namespace SelsaRio.Logic
{
    public partial class UserLogic : BaseLogic
    {
        /// <summary>
        /// When details is null, nothing is written, the A01 update is skipped as well, and the
        /// result is true with an empty message.
        /// </summary>
        public object SaveMoneyKPIValue(dynamic data)
        {
            try
            {
                LsDataAccess.TDataAccess instance = new LsDataAccess.TDataAccess();

                string sqlInsert = "";
                bool allSaved = true;
                if (data.details != null)
                {
                    foreach (var item in data.details)
                    {
                        // A failure in one item, such as a bad or missing number, skips only that
                        // item. The loop goes on with the rest, and the result is then failure.
                        try
                        {
                            sqlInsert = " update KeyKPIMoney1 set Month1=" + ToSqlNumber(item.month1.ToString()) +
                             ",Month2=" + ToSqlNumber(item.month2.ToString()) + ",Month3=" + ToSqlNumber(item.month3.ToString()) + ",Month4=" + ToSqlNumber(item.month4.ToString()) +
                                          ",Month5=" + ToSqlNumber(item.month5.ToString()) + ",Month6=" + ToSqlNumber(item.month6.ToString()) + ",Month7=" + ToSqlNumber(item.month7.ToString()) +
                                           ",Month8=" + ToSqlNumber(item.month8.ToString()) + ",Month9=" + ToSqlNumber(item.month9.ToString()) + ",Month10=" + ToSqlNumber(item.month10.ToString()) +
                                            ",Month11=" + ToSqlNumber(item.month11.ToString()) +
                                           ",Month12=" + ToSqlNumber(item.month12.ToString()) + ",Season1=" + ToSqlNumber(item.season1.ToString()) + ",Season2=" + ToSqlNumber(item.season2.ToString()) +
                                            ",Season3=" + ToSqlNumber(item.season3.ToString()) + ",Season4=" + ToSqlNumber(item.season4.ToString()) + ",YearTotal=" + ToSqlNumber(item.yeartotal.ToString()) +
                                            " where A0188=" + ToSqlNumber(item.userid.ToString()) + " and YearID=" + ToSqlNumber(data.year.ToString());
                            // The leading space separates the two statements, so both tables are
                            // updated by one batch in a single call, with the same values and
                            // keys.
                            sqlInsert += " update KeyKPIMoney set Month1=" + ToSqlNumber(item.month1.ToString()) +
                             ",Month2=" + ToSqlNumber(item.month2.ToString()) + ",Month3=" + ToSqlNumber(item.month3.ToString()) + ",Month4=" + ToSqlNumber(item.month4.ToString()) +
                                          ",Month5=" + ToSqlNumber(item.month5.ToString()) + ",Month6=" + ToSqlNumber(item.month6.ToString()) + ",Month7=" + ToSqlNumber(item.month7.ToString()) +
                                           ",Month8=" + ToSqlNumber(item.month8.ToString()) + ",Month9=" + ToSqlNumber(item.month9.ToString()) + ",Month10=" + ToSqlNumber(item.month10.ToString()) +
                                            ",Month11=" + ToSqlNumber(item.month11.ToString()) +
                                           ",Month12=" + ToSqlNumber(item.month12.ToString()) + ",Season1=" + ToSqlNumber(item.season1.ToString()) + ",Season2=" + ToSqlNumber(item.season2.ToString()) +
                                            ",Season3=" + ToSqlNumber(item.season3.ToString()) + ",Season4=" + ToSqlNumber(item.season4.ToString()) + ",YearTotal=" + ToSqlNumber(item.yeartotal.ToString()) +
                                            " where A0188=" + ToSqlNumber(item.userid.ToString()) + " and YearID=" + ToSqlNumber(data.year.ToString());
                            instance.ExecuteNonQuery(sqlInsert);
                        }
                        catch (Exception)
                        {
                            allSaved = false;
                        }
                    }

                    // The years are compared as text. This runs once after the loop, even when
                    // some entries failed. An exception here falls to the outer catch and makes
                    // the result false.
                    if (data.year.ToString() == DateTime.Now.Year.ToString())
                    {
                    // Copies the year total from KeyKPIMoney1 into A01 for every user with a row
                    // for that year, joined on a0188, not only the users just saved.
                    sqlInsert = "update A01 set UserYearTotal=t2.YearTotal from KeyKPIMoney1 t2 where t2.a0188=a01.a0188 and t2.yearid=" + data.year.ToString();
                    instance.ExecuteNonQuery(sqlInsert);
                    }
                   
                }
                // The message part of the result is always empty.
                return new bl<bool, string>(allSaved, "");
            }
            catch (Exception)
            {

                // Reached when creating the data access object, reading details or running the A01
                // update throws. Errors in single entries are caught inside the loop instead.
                return new bl<bool, string>(false, "");
            }
        }

        /// <summary>
        /// Parses with the invariant culture, so a dot is the decimal mark and a comma is rejected.
        /// NumberStyles.Float allows surrounding spaces, a sign and an exponent. For example, "
        /// -12.50 " parses to -12.50, keeps its scale and is written back as "-12.50". Text that is
        /// not a number throws FormatException, which the per-item catch turns into a skipped
        /// entry.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            return decimal.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
    }
}
