/*
 * Extracts single fields from plain resume text with regular expressions: years of work
 * experience, a mobile number and the position applied for. It also has a helper that locates a
 * known city name in a title. Each extractor tries its patterns in a fixed order and stops at the
 * first non-empty match. Label words, brackets and colons are then stripped from that match.
 */
namespace PribeTor
{
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// 猎知网页简历解析类
    /// </summary>
    public partial class Flag20ResumeAnanlyJob5156
    {

        public bool SameResume = false;

        public int SameResumeID = 0;


        /// <summary>
        /// Tries three patterns in turn. The first is "N年工作经验", kept whole. The second is "工作年限"
        /// with an optional colon and a number, with the label and colons stripped, so "工作年限：5年"
        /// becomes "5年". The third is a graduation date such as "2015年7月毕业", kept whole. A failed
        /// Match has an empty Groups[0].Value, so the result is "" when nothing matches.
        /// </summary>
        private string GetnianxianJob(string getTxt)
        {
            ClearHtml newClearHtml = new ClearHtml();
            string myLoginname = "";
            string pattern = @"[一二三四五六七八九十0-9]{1,2}年工作经验";
            Regex reg = new Regex(pattern);
            var mac = reg.Match(getTxt);
            var gg = mac.Groups;
            myLoginname = gg[0].Value;
            if (myLoginname.Trim() == "")
            {
                pattern = @"工作年限[:：]{0,1}[一二三四五六七八九十0-9]{1,2}[年]{0,1}";
                reg = new Regex(pattern);
                mac = reg.Match(getTxt);
                gg = mac.Groups;
                myLoginname = gg[0].Value;
                if (myLoginname.Trim() != "")
                {
                    myLoginname = myLoginname.Replace("工作年限", "").Replace(":", "").Replace("：", "");
                }
                else
                {
                    pattern = @"[0-9]{4}年[0-9]{1,2}月毕业";
                    reg = new Regex(pattern);
                    mac = reg.Match(getTxt);
                    gg = mac.Groups;
                    myLoginname = gg[0].Value;
                }
            }

            return myLoginname;
        }
        /// <summary>
        /// Returns the first 11-digit run that starts with 1 and has 3 to 9 as its second digit,
        /// with no label needed. It can match inside a longer number: "013912345678" yields
        /// "13912345678".
        /// </summary>
        private string Getphone51job(string getTxt)
        {
            ClearHtml newClearHtml = new ClearHtml();
            string myLoginname = "";
            string pattern = @"1[3456789]{1}[0-9]{9}";
            Regex reg = new Regex(pattern);
            var mac = reg.Match(getTxt);
            var gg = mac.Groups;
            myLoginname = gg[0].Value;




            return myLoginname;
        }
        /// <summary>
        /// Looks for the same number shape, but only next to a label, in three tiers. First it
        /// tries the number followed by "(手机)" in ASCII or full-width brackets. Then it tries "手机"
        /// with an optional colon before the number, then "电话". Labels, brackets and colons are
        /// removed, so "13812345678（手机）" yields "13812345678".
        /// </summary>
        private string GetphoneZhaoPin1(string getTxt)
        {
            ClearHtml newClearHtml = new ClearHtml();
            string myLoginname = "";
            string pattern = @"1[3456789]{1}[0-9]{9}[\(（]{1}手机[\)）]{1}";
            Regex reg = new Regex(pattern);
            var mac = reg.Match(getTxt);
            var gg = mac.Groups;
            myLoginname = gg[0].Value;
            // Replace on an empty string gives "", so a failed tier leaves the result empty and
            // falls through to the next pattern.
            myLoginname = myLoginname.Replace("(", "").Replace(")", "").Replace("（", "").Replace("）", "").Replace("手机", "");
            if (myLoginname.Trim() == "")
            {
                pattern = @"手机[：:]{0,1}1[3456789]{1}[0-9]{9}";
                reg = new Regex(pattern);
                mac = reg.Match(getTxt);
                gg = mac.Groups;
                myLoginname = gg[0].Value;
                myLoginname = myLoginname.Replace("：", "").Replace(":", "").Replace("手机", "");
                if (myLoginname.Trim() == "")
                {
                    pattern = @"电话[：:]{0,1}1[3456789]{1}[0-9]{9}";
                    reg = new Regex(pattern);
                    mac = reg.Match(getTxt);
                    gg = mac.Groups;
                    myLoginname = gg[0].Value;
                    myLoginname = myLoginname.Replace("：", "").Replace(":", "").Replace("电话", "");
                }


            }

            return myLoginname;
        }
        /// <summary>
        /// 应聘职位
        /// </summary>
        /// <param name="getTxt"></param>
        /// <param name="str2"></param>
        public void Get51jobA0206(string getTxt, ref string str2)
        {
            string myLoginname = "";
            // Greedily matches "职位" plus 4 to 10 characters from letters, CJK ideographs, dots,
            // ']', '~', colons and brackets. The label and colons are then dropped, so "职位：软件工程师"
            // gives "软件工程师".
            string pattern = @"职位[\]~:：a-zA-Z\u4e00-\u9fa5\（\）.\(\)]{4,10}";
            Regex reg = new Regex(pattern);
            var mac = reg.Match(getTxt);
            var gg = mac.Groups;
            myLoginname = gg[0].Value;
            // str2 is written only on a match, so the caller's earlier value survives when the
            // text has no position.
            if (myLoginname.Trim() != "")
            {
                str2 = myLoginname.Replace("职位", "").Replace("：", "").Replace(":", "");
            }
        }
        /// <summary>
        /// Returns the position of the first city found in list order, not the earliest city in the
        /// text. This works only while the found index is above 0.
        /// </summary>
        private int TitleCityIndex(string strTitle)
        {
            int getCindex = strTitle.IndexOf("上海");
            // Testing <= 0 treats a city at index 0 like a miss, so the search moves on. For
            // "上海-北京", 上海 is at 0, 北京 is found at 3, and the method returns 3.
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("北京");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("深圳");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("广州");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("杭州");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("天津");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("武汉");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("厦门");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("苏州");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("南京");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("青岛");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("大连");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("东莞");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("合肥");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("长沙");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("沈阳");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("宁波");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("温州");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("泉州");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("晋江");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("常州");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("中山");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("佛山");
            }
            if (getCindex <= 0)
            {
                getCindex = strTitle.IndexOf("花都");
            }
            // If no city sits past index 0, this holds the last lookup for 花都: -1, or 0 when 花都
            // starts the title.
            return getCindex;
        }
    }

}
