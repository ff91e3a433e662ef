  /*
   * Replaces all KPI items of one item type with a posted list in a single SQL batch.
   * SaveTZKPITypeItem reads the type and details from dynamic input, builds a delete followed by
   * one insert per complete detail, runs it in a transaction and returns an anonymous object with
   * a success flag. Every numeric value goes through SqlNumber, which rejects non-numbers, so bad
   * input ends in a failure result before the database is reached.
   */
  #region Using Directives
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web.Services;

#endregion

namespace SelsaRio.Logic
{
    public partial class BasicLogic : BaseLogic
    {

        public object SaveTZKPITypeItem(dynamic data)
        {
            try
            {
                LsDataAccess.TDataAccess DataAccess = new LsDataAccess.TDataAccess();
                string sql = "";
                string itemtype = "";

                // A non-numeric type makes SqlNumber throw below, and the outer catch turns that
                // into success false.
                itemtype = data.type.ToString();

                // The delete runs in one transaction with the inserts, so if a detail cannot be
                // read or the insert batch throws, the type keeps its items and the method
                // reports failure.
                sql = "delete from KeyKPIItem where itemtype=" + SqlNumber(itemtype);
                // The batch always starts with the delete; each insert is appended with a leading
                // space so the statements stay separated.
                string batch = sql;

                if (data.details != null)
                {

                    try
                    {
                        // sql is reused here to collect only the inserts.
                        sql = "";
                        
                        foreach (var item in data.details)
                        {
                            // A detail that throws here, for example a non-numeric value rejected
                            // by SqlNumber, fails the whole save.
                            try
                            {
                                // A missing or empty target is stored as 0.
                                string dayTarget = "0";
                                if (item.dayTarget != null && item.dayTarget != "") {
                                    dayTarget = item.dayTarget;
                                }

                                string weekTarget = "0";
                                if (item.weekTarget != null && item.weekTarget != "") {
                                    weekTarget = item.weekTarget;
                                }

                                string monthTarget = "0";
                                if (item.monthTarget != null && item.monthTarget != "") {
                                    monthTarget = item.monthTarget;
                                }

                                // A detail lacking colname, onevalue or maxvalue is skipped
                                // without error, so it is dropped from the type.
                                if (item.colname != null && item.onevalue != null && item.maxvalue != null)
                                {
                                    // Doubling single quotes keeps colname inside its string
                                    // literal.
                                    sql += " insert into KeyKPIItem (ItemType,ItemName,OneValue,MaxValue,dayTarget,weekTarget,monthTarget) values (" + SqlNumber(itemtype.ToString()) + ",'" + item.colname.ToString().Replace("'", "''") + "'," + SqlNumber(item.onevalue.ToString()) + "," + SqlNumber(item.maxvalue.ToString()) + "," + SqlNumber(dayTarget) + "," + SqlNumber(weekTarget) + "," + SqlNumber(monthTarget) + ")";
                                }
                            }
                            catch (Exception ex)
                            {
                                throw;
                            }
                        }

                        // With no usable details the batch is only the delete, which empties the
                        // type.
                        if (sql.Trim() != "")
                        {
                            batch += sql;
                        }
                       
                    }
                    catch (Exception ex)
                    {
                        throw;
                    }
                }

                DataAccess.BeginTransaction();
                if (!DataAccess.ExecuteNonQuery(batch))
                {
                    DataAccess.RollBack();
                    return new { success = false, message = "" };
                }
                DataAccess.Commit();


                return new { success = true, message = "" };

            }
            catch (Exception ex)
            {
                // Every failure returns the same result with an empty message.
                return new { success = false, message = "" };
            }
        }

        /// <summary>
        /// Parses with NumberStyles.Float in the invariant culture and writes the number back
        /// invariantly, so "-2.50" stays "-2.50", while "1,000" or null throws FormatException.
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            if (!decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                throw new FormatException("Not a number: " + value);
            }
            return number.ToString(CultureInfo.InvariantCulture);
        }


        
    }
}
