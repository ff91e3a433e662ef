/*
 * Builds a 14-character name from the current local time as yyMMddHHmmss, followed by a random
 * two-digit suffix.
 */
using System;
using System.Drawing.Imaging; 
using System.Dynamic;
using System.Web;
using System.Web.UI;

namespace PribeTor
{
    public class newResumeName
    {
        public string CreateResumeName()
        {
            string year;
            string month;
            string day;
            string hour;
            string min;
            string sec;
            
            year = DateTime.Now.Year.ToString();
            year = year.Substring(2, 2);
            // Each part is prefixed with "00" and cut to its last two characters, so month 3 gives
            // "03" and minute 45 gives "45".
            month = "00" + DateTime.Now.Month;
            month = month.Substring(month.Length - 2, 2);
            day = "00" + DateTime.Now.Day;
            day = day.Substring(day.Length - 2, 2);
            hour = "00" + DateTime.Now.Hour;
            hour = hour.Substring(hour.Length - 2, 2);
            min = "00" + DateTime.Now.Minute;
            min = min.Substring(min.Length - 2, 2);
            sec = "00" + DateTime.Now.Second;
            sec = sec.Substring(sec.Length - 2, 2);

            // Next(99) yields 0 to 98, padded the same way, so the suffix runs from 00 to 98.
            System.Random rad = new Random();
            string be = "00" + rad.Next(99);
            string mine = be.Substring(be.Length - 2, 2);

            string LsResumeTodayName = year + month + day + hour + min + sec + mine;
            return LsResumeTodayName;
        }
    }
}
