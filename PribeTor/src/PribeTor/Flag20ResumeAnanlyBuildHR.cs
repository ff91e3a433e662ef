/*
 * Extracts fields from raw resume text: years of work experience, a mobile number, a job title,
 * and the position of a city name in a title. Each extractor runs a Regex and reads
 * Groups[0].Value, which is an empty string when nothing matches. While that result is blank, the
 * extractor falls back to the next, looser pattern. The methods share no state and can be called
 * in any order. The two public fields are not read or written by any method here.
 */
using System;

namespace PribeTor
{
    public partial class Flag20ResumeAnanlyBuildHR
    {
        #region 是否同一个用户

        /// <summary>
        /// Starts false; it is paired with SameResumeID, which starts at 0.
        /// </summary>
        public Boolean SameResume = false;

        public Int32 SameResumeID = 0;

        #endregion


        #region A0209 工作年限ok

        /// <summary>
        /// Tries three patterns in turn and returns the first hit, or "" if none match. "5年工作经验"
        /// comes back whole, suffix included. "工作年限：3年" comes back stripped to "3年". "2015年7月毕业" is
        /// returned as the raw graduation phrase, so callers get three different formats.
        /// </summary>
        private string GetnianxianJob(string getTxt)
        {
            ClearHtml oclearHtml = new ClearHtml();
            string str2 = "";

            // The {1,2} quantifier allows one or two numerals or digits, so "10年工作经验" and
            // "十二年工作经验" match, but a three-character count does not.
            string strNianxian = "[一二三四五六七八九十0-9]{1,2}年工作经验";
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(strNianxian);
            System.Text.RegularExpressions.Match match = regex.Match(getTxt);
            System.Text.RegularExpressions.GroupCollection GroupCollection = match.Groups;
            str2 = GroupCollection[0].Value;
            // A failed Match still has a Groups[0] whose Value is "", so a blank value here means
            // no match.
            if (str2.Trim() == "")
            {
                strNianxian = "工作年限[:：]{0,1}[一二三四五六七八九十0-9]{1,2}[年]{0,1}";
                regex = new System.Text.RegularExpressions.Regex(strNianxian);
                match = regex.Match(getTxt);
                GroupCollection = match.Groups;
                str2 = GroupCollection[0].Value;
                if (str2.Trim() != "")
                {
                    // Removes the label and both the ASCII and full-width colons, leaving just the
                    // count, e.g. "3年" or "3".
                    str2 = str2.Replace("工作年限", "").Replace(":", "").Replace("：", "");
                }
                else
                {
                    // This last fallback returns the matched text with nothing stripped.
                    strNianxian = "[0-9]{4}年[0-9]{1,2}月毕业";
                    regex = new System.Text.RegularExpressions.Regex(strNianxian);
                    match = regex.Match(getTxt);
                    GroupCollection = match.Groups;
                    str2 = GroupCollection[0].Value;
                }
            }
            return str2;
        }

        #endregion

        #region A0230

        private string Getphone51job(string getTxt)
        {
            ClearHtml oclearHtml = new ClearHtml();
            string str2 = "";
            // Looks for an 11-digit number: 1, then a digit from 3 to 9, then nine more digits,
            // e.g. "13812345678". The pattern is unanchored, so it takes the first such run even
            // inside a longer string of digits.
            string strNianxian = "1[3456789]{1}[0-9]{9}";
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(strNianxian);
            System.Text.RegularExpressions.Match match = regex.Match(getTxt);
            System.Text.RegularExpressions.GroupCollection GroupCollection = match.Groups;
            str2 = GroupCollection[0].Value;
            return str2;
        }

        private string GetphoneZhaoPin1(string getTxt)
        {
            ClearHtml oclearHtml = new ClearHtml();
            string str2 = "";
            // The first try wants the number followed by a "手机" marker in ASCII or full-width
            // brackets. The Replace chain on the next lines then strips the marker, leaving only
            // the 11 digits.
            string strNianxian = "1[3456789]{1}[0-9]{9}[\\(（]{1}手机[\\)）]{1}";
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(strNianxian);
            System.Text.RegularExpressions.Match match = regex.Match(getTxt);
            System.Text.RegularExpressions.GroupCollection GroupCollection = match.Groups;
            str2 = GroupCollection[0].Value;
            str2 = str2.Replace("(", "").Replace(")", "").Replace("（", "").Replace("）", "").Replace("手机", "");
            if (str2.Trim() == "")
            {
                // Second try: the number is prefixed by "手机", with an optional colon.
                strNianxian = "手机[：:]{0,1}1[3456789]{1}[0-9]{9}";
                regex = new System.Text.RegularExpressions.Regex(strNianxian);
                match = regex.Match(getTxt);
                GroupCollection = match.Groups;
                str2 = GroupCollection[0].Value;
                str2 = str2.Replace("：", "").Replace(":", "").Replace("手机", "");
                if (str2.Trim() == "")
                {
                    // Third try uses the "电话" prefix. If this also fails, the method returns "".
                    strNianxian = "电话[：:]{0,1}1[3456789]{1}[0-9]{9}";
                    regex = new System.Text.RegularExpressions.Regex(strNianxian);
                    match = regex.Match(getTxt);
                    GroupCollection = match.Groups;
                    str2 = GroupCollection[0].Value;
                    str2 = str2.Replace("：", "").Replace(":", "").Replace("电话", "");
                }
            }
            return str2;
        }

        #endregion

        #region A0206 51

        /// <summary>
        /// Assigns str2 only when a title is found, so the caller's earlier value survives a miss.
        /// The match is "职位" plus 4 to 10 characters from letters, CJK characters, brackets,
        /// colons, tilde, dot or ']'. For example, "职位：Java开发工程师" has exactly 10 characters after
        /// the label and yields "Java开发工程师". Longer titles are cut at 10 characters, and that count
        /// includes the colon.
        /// </summary>
        public void Get51jobA0206(string getTxt, ref string str2)
        {
            string strValue = "";
            string strNianxian = "职位[\\]~:：a-zA-Z\\u4e00-\\u9fa5\\（\\）.\\(\\)]{4,10}";
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(strNianxian);
            System.Text.RegularExpressions.Match match = regex.Match(getTxt);
            System.Text.RegularExpressions.GroupCollection GroupCollection = match.Groups;
            strValue = GroupCollection[0].Value;
            if (strValue.Trim() != "")
            {
                str2 = strValue.Replace("职位", "").Replace("：", "").Replace(":", "");
            }
        }

        #endregion

        #region 确认列表出索引位置

        /// <summary>
        /// Checks the city names in a fixed priority order, not by where they appear in the title.
        /// In "职位-北京-上海", 上海 is found at index 6 first and returned, even though 北京 starts at 3.
        /// Because the test is &lt;= 0, a city found at index 0 does not stop the search.
        /// </summary>
        private int TitleCityIndex(string strTitle)
        {
            int indof = strTitle.IndexOf("上海");
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("北京");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("深圳");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("广州");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("杭州");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("天津");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("武汉");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("厦门");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("苏州");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("南京");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("青岛");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("大连");
            }

            if (indof <= 0)
            {
                indof = strTitle.IndexOf("东莞");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("合肥");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("长沙");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("沈阳");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("宁波");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("温州");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("泉州");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("晋江");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("常州");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("中山");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("佛山");
            }
            if (indof <= 0)
            {
                indof = strTitle.IndexOf("花都");
            }

            // Returns -1 when none of the names occur.
            return indof;

        }

        #endregion
    }
}
