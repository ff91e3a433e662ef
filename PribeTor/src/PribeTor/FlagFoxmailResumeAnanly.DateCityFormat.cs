/*
 * Turns date and city text taken from résumés into one shared form: year-first month strings such
 * as "2019-01", the marker 至今, and Chinese city names. Each method is a standalone
 * string-to-string step with no shared state, so callers can apply them in any order. Any input
 * that is not recognised is passed back largely as it came in: trimmed or cleaned, but never
 * rejected.
 */
using HtmlAgilityPack;
using System;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Web;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// 格式化列分部信息，比如：2019.6至今
        /// </summary>
        /// <param name="strYM"></param>
        /// <returns></returns>
        public string FormatMY(string strYM)
        {
            // Only the first dot counts. An empty string gives -1 and is returned unchanged, while
            // a null input throws here.
            int index = strYM.IndexOf(".");
            // A dot at position 1 or 2 means a one- or two-digit month comes before the year. A
            // leading dot (index 0) or a year-first value such as "2019.6" (index 4) is left as it
            // is.
            if (index > 0 && index <= 2)
            {
                // Swaps the two sides of the dot so the year comes first, e.g. "12.2019" has index
                // 2 and becomes "2019" + "." + "12" = "2019.12"; "6.2019" becomes "2019.6".
                strYM = strYM.Substring(index + 1, strYM.Length - index-1) + "." + strYM.Substring(0, index);
            }
            return strYM;
        }
        /// <summary>
        /// 格式化列份部信息，比如：Jan 2019
        /// </summary>
        /// <param name="strYM"></param>
        /// <returns></returns>
        public string FormatEnglishYM(string strYM)
        {
            // Line breaks are removed before matching so a month and year split across lines join
            // into one value.
            strYM = strYM.Replace("\r\n", "").Replace("\n","").Trim();
            // Matching is case-sensitive and the checks run January to December, so the first
            // abbreviation found decides the month. Every occurrence of that abbreviation is then
            // removed, e.g. "Jan 2019" becomes "2019" and then "2019-01".
            if (strYM.IndexOf("Jan") >= 0)
            {
                strYM = strYM.Replace("Jan", "").Trim() + "-01";
            }
            else if (strYM.IndexOf("Feb") >= 0)
            {
                strYM = strYM.Replace("Feb", "").Trim() + "-02";
            }
            else if (strYM.IndexOf("Mar") >= 0)
            {
                strYM = strYM.Replace("Mar", "").Trim() + "-03";
            }
            else if (strYM.IndexOf("Apr") >= 0)
            {
                strYM = strYM.Replace("Apr", "").Trim() + "-04";
            }
            else if (strYM.IndexOf("May") >= 0)
            {
                strYM = strYM.Replace("May", "").Trim() + "-05";
            }
            else if (strYM.IndexOf("Jun") >= 0)
            {
                strYM = strYM.Replace("Jun", "").Trim() + "-06";
            }
            else if (strYM.IndexOf("Jul") >= 0)
            {
                strYM = strYM.Replace("Jul", "").Trim() + "-07";
            }
            else if (strYM.IndexOf("Aug") >= 0)
            {
                strYM = strYM.Replace("Aug", "").Trim() + "-08";
            }
            else if (strYM.IndexOf("Sep") >= 0)
            {
                strYM = strYM.Replace("Sep", "").Trim() + "-09";
            }
            else if (strYM.IndexOf("Oct") >= 0)
            {
                strYM = strYM.Replace("Oct", "").Trim() + "-10";
            }
            else if (strYM.IndexOf("Nov") >= 0)
            {
                strYM = strYM.Replace("Nov", "").Trim() + "-11";
            }
            else if (strYM.IndexOf("Dec") >= 0)
            {
                strYM = strYM.Replace("Dec", "").Trim() + "-12";
            } else if (strYM.ToLower().IndexOf("present") >= 0)
            {
                // Reached only when no month abbreviation matched. The "present" check ignores
                // case, so "Present" and "PRESENT" both become 至今.
                strYM = "至今";
            }
            // Text with neither a month nor "present" comes back cleaned of line breaks and
            // trimmed, but otherwise unchanged.
            return strYM;

        }

        /// <summary>
        /// 格式化列份部信息，比如：January 2019
        /// </summary>
        /// <param name="strYM"></param>
        /// <returns></returns>
        public string FormatEnglishYMLinkedinPDF(string strYM)
        {
            strYM = strYM.Trim();
            // Splits at the first space: the text before it is the month word and the rest is the
            // year.
            int index = strYM.IndexOf(" ");
            // With no space, or a space only at the start (already removed by Trim), the trimmed
            // input is returned as is.
            if (index > 0)
            {
                string strM = strYM.Substring(0, index).Trim();
                // Takes everything after the first space, so extra words stay in the year part,
                // e.g. "June 2020 x" gives "2020 x-06".
                string strY = strYM.Substring(index+1,strYM.Length-index-1).Trim();
                // Only exact, case-sensitive full month names match; "Jan" or "january" falls
                // through and the trimmed input is returned.
                if (strM== "January")
                {
                    strYM = strY + "-01";
                }
                else if (strM== "February")
                {
                    strYM = strY + "-02";
                }
                else if (strM == "March")
                {
                    strYM = strY + "-03";
                }
                else if (strM == "April")
                {
                    strYM = strY + "-04";
                }
                else if (strM == "May")
                {
                    strYM = strY + "-05";
                }
                else if (strM == "June")
                {
                    strYM = strY + "-06";
                }
                else if (strM == "July")
                {
                    strYM = strY + "-07";
                }
                else if (strM == "August")
                {
                    strYM = strY + "-08";
                }
                else if (strM == "September")
                {
                    strYM = strY + "-09";
                }
                else if (strM == "October")
                {
                    strYM = strY + "-10";
                }
                else if (strM == "November")
                {
                    strYM = strY + "-11";
                }
                else if (strM == "December")
                {
                    strYM = strY + "-12";
                }
            }
            return strYM;
        }


        /// <summary>
        /// 格式化拼音城市为中文
        /// </summary>
        /// <param name="strPN"></param>
        /// <returns></returns>
        private string PinyinCityToChineseCity(string strPN)
        {
            // Matching runs on the lowercased, trimmed text, and it finds a city name anywhere
            // inside it, e.g. "Beijing, China" gives 北京.
            strPN = strPN.ToLower().Trim();
            if (strPN.IndexOf("beijing")>=0)
            {
                return "北京";
            }
            if (strPN.IndexOf("shanghai") >= 0)
            {
                return "上海";
            }
            if (strPN.IndexOf("guangzhou") >= 0)
            {
                return "广州";
            }
            if (strPN.IndexOf("shenzhen") >= 0)
            {
                return "深圳";
            }
            // "changzhou" contains "hangzhou" as a substring, so without this exclusion Changzhou
            // would be mapped to 杭州. It is left to reach its own check further down.
            if (strPN.IndexOf("hangzhou") >= 0 && strPN.IndexOf("changzhou") < 0)
            {
                return "杭州";
            }
            if (strPN.IndexOf("nanjing") >= 0)
            {
                return "南京";
            }
            if (strPN.IndexOf("chengdu") >= 0)
            {
                return "成都";
            }
            if (strPN.IndexOf("chongqing") >= 0)
            {
                return "重庆";
            }
            if (strPN.IndexOf("xiamen") >= 0)
            {
                return "厦门";
            }
            if (strPN.IndexOf("dongguan") >= 0)
            {
                return "东莞";
            }
            if (strPN.IndexOf("fuzhou") >= 0)
            {
                return "福州";
            }
            if (strPN.IndexOf("suzhou") >= 0)
            {
                return "苏州";
            }
            if (strPN.IndexOf("wuxi") >= 0)
            {
                return "无锡";
            }
            if (strPN.IndexOf("ningbo") >= 0)
            {
                return "宁波";
            }
            if (strPN.IndexOf("yiwu") >= 0)
            {
                return "义乌";
            }
            if (strPN.IndexOf("wenzhou") >= 0)
            {
                return "温州";
            }
            if (strPN.IndexOf("quanzhou") >= 0)
            {
                return "泉州";
            }
            if (strPN.IndexOf("tianjin") >= 0)
            {
                return "天津";
            }
            if (strPN.IndexOf("zhengzhou") >= 0)
            {
                return "郑州";
            }
            if (strPN.IndexOf("qingdao") >= 0)
            {
                return "青岛";
            }
            if (strPN.IndexOf("dalian") >= 0)
            {
                return "大连";
            }
            if (strPN.IndexOf("shenyang") >= 0)
            {
                return "沈阳";
            }
            if (strPN.IndexOf("guiyang") >= 0)
            {
                return "贵阳";
            }
            if (strPN.IndexOf("changzhou") >= 0)
            {
                return "常州";
            }
            // The apostrophe is part of the match, so "xian" without it is not recognised.
            if (strPN.IndexOf("xi'an") >= 0)
            {
                return "西安";
            }
            // Checks run in a fixed order and the first hit wins. Unmatched input comes back
            // lowercased and trimmed, not in its original form.
            return strPN;
        }
    }
}
