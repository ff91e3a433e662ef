/*
 * Builds a fixed list of education options once, in a static constructor, and hands it out through
 * GetOptions.
 */
using System.Collections.Generic;

namespace SelsaRio.Entity
{
    /// <summary>
    /// The built-in options a bare code is matched against (the education levels the option list serves).
    /// </summary>
    public static class OptionDB
    {
        private static readonly List<Option> options = new List<Option>();

        static OptionDB()
        {
            // Each row gives the id, the English code and the display text; id 105 comes before
            // 104, so list order is not id order.
            string[][] education =
            {
                new[] { "1", "College", "大专" }, new[] { "2", "Bachelor", "本科" }, new[] { "3", "Master", "硕士" },
                new[] { "4", "Doctor", "博士" }, new[] { "5", "MBA", "MBA" }, new[] { "6", "College+MBA", "大专+MBA" },
                new[] { "7", "Bachelor+MBA", "本科+MBA" }, new[] { "8", "Master+MBA", "硕士+MBA" },
                new[] { "9", "Doctor+MBA", "博士+MBA" }, new[] { "10", "Postdoctoral", "博士后" },
                new[] { "101", "高中", "高中" }, new[] { "102", "初中", "初中" }, new[] { "103", "职高", "职高" },
                new[] { "105", "中专", "中专" }, new[] { "104", "大学肄业", "大学肄业" }
            };
            // int.Parse turns the first column into the id; code and en_US get the second column,
            // zh_CN and value the third.
            foreach (string[] e in education)
                options.Add(new Option { id = int.Parse(e[0]), code = e[1], zh_CN = e[2], value = e[2], en_US = e[1], color = "", type = "education_background" });
        }

        /// <summary>
        /// Returns the same list object each time, so a change by one caller is seen by every later
        /// one.
        /// </summary>
        public static List<Option> GetOptions()
        {
            return options;
        }
    }
}
