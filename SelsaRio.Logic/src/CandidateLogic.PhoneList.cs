/*
 * Records a call in the keyphonelist table by building one insert statement from the dynamic
 * input, with text values quote-doubled and numeric values checked for number syntax first.
 */
using System;
using System.Globalization;
using SelsaRio.Core;
using System.Web;
using SelsaRio.Entity;
using LsDataAccess;

namespace SelsaRio.Logic
{
    public partial class CandidateLogic:BaseLogic
    {
        public object InsertPhoneList(dynamic cd)
        {
            bool b = false;
            try
            {
                TDataAccess ts = new TDataAccess();
                string sql = "";
                // Call flag defaults to 1 when the input has none.
                string callflag = "1";
                if (cd.callflag != null)
                {
                    callflag = cd.callflag.ToString();
                }
                string resumename = "";
                if (cd.resumename != null)
                {
                    resumename = cd.resumename.ToString();
                }
                // SqlNumber throws on a non-numeric id, span or flag, which lands in the catch and
                // gives o1 false.
                sql = "insert into keyphonelist (userid,call_start,call_end,time_span,callFlag,ResumeID,ResumeName)  values ("+SqlNumber(cd.userid.ToString())+ ",'"+SqlText(cd.callstart)+"','"+SqlText(cd.callend)+"',"+SqlNumber(cd.timespan.ToString())+ "," +SqlNumber(callflag)+","+SqlNumber(cd.resumeid.ToString())+",'"+SqlText(resumename)+"')";
                if (ts.ExecuteNonQuery(sql))
                {
                    b = true;
                }
            }
            catch (Exception ex)
            {

            }
            // o1 is true only when ExecuteNonQuery reported success; o2 and o3 are always 0 and
            // empty.
            return new { o1 = b, o2 = 0, o3 = "" };
        }

        /// <summary>
        /// Null becomes an empty string; O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlText(object value)
        {
            if (value == null)
            {
                return "";
            }
            return value.ToString().Replace("'", "''");
        }

        private static string SqlNumber(string value)
        {
            decimal d;
            // "12.5" and "1e3" pass and are returned unchanged, not reformatted; "abc" or null
            // throws.
            if (!decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                throw new FormatException("Invalid numeric value.");
            }
            return value;
        }
    }
}
