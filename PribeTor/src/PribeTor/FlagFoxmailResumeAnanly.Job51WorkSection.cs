/*
 * Splits a work-experience text into entries that each start at a date-like run ending in a
 * full-width colon. Within each entry it cuts out the Chinese text after the next colon as a
 * label, then splits the remainder around a colon followed by a department character.
 */
namespace PribeTor
{
    using System;
    using System.Linq;
    using System.Web;
    using HtmlAgilityPack;
    using System.Text.RegularExpressions;
    //flagfoxmail采集简历分析
    public partial class FlagFoxmailResumeAnanly
    {
        //分析工作经验段
        private void AssignWork51job(string strF1)
        {
            // A marker starts with 1 or 2 and ends at the full-width colon, so a run like
            // 2010/03-至今： begins each entry.
            Regex ree = new Regex("[12]{1}[0-9\\/\\-至今]{2,30}：");
            MatchCollection em = ree.Matches(strF1);
            for (int jj = 0; jj < em.Count; jj++)
            {
                GroupCollection gpc = em[jj].Groups;
                string strl = em[jj].Value;
                int ind = em[jj].Index;
                // Each entry runs from its marker to the next marker, or to the end for the last
                // one; markers at 0 and 40 in a 100-character text give entries 0–40 and 40–100.
                int len = strF1.Length;
                if (jj + 1 < em.Count)
                {
                    len = em[jj + 1].Index;
                }

                strl = strF1.Substring(ind, len - ind);
                ree = new Regex("：[\\u4e00-\\u9fa5\\(所属行业]{5,50}");
                Match em0 = ree.Match(strl);
                gpc = em0.Groups;
                string ss4 = gpc[0].Value, sss, ss;
                // Index is 0 both when the pattern fails and when it matches at the entry start,
                // so either case skips the entry.
                if (gpc[0].Index > 0)
                {
                    // Keeps only the text after the matched label.
                    strl = strl.Substring(gpc[0].Index + gpc[0].Value.Length, strl.Length - gpc[0].Index - gpc[0].Value.Length);
                    ss4 = ss4.Replace("：", "").Replace("(", "").Replace("所属行业", "");
                    ree = new Regex("：[部科办室]{1}");
                    em0 = ree.Match(strl);
                    gpc = em0.Groups;
                    if (gpc[0].Index > 0)
                    {
                        ss = strl.Substring(0, gpc[0].Index);
                        // Takes the text before the department colon, drops its last three
                        // characters and removes any colons.
                        sss = ss.Substring(0, gpc[0].Index - 3).Replace("：", "");
                        // Takes the two characters before the colon plus the colon itself.
                        ss = strl.Substring(gpc[0].Index - 2, 3);
                        // Keeps the rest from the department character onward.
                        strl = strl.Substring(gpc[0].Index + 1, strl.Length - 1 - gpc[0].Index);
                        ree = new Regex("[\\/0-9\\，\\、\\；]{1}");
                        em0 = ree.Match(strF1);
                        gpc = em0.Groups;
                        int startLoc2 = gpc[0].Index;
                    }
                }
            }
        }
    }
}
