/*
 * Pulls single fields out of raw resume text with regular expressions: a work-experience phrase, a
 * mobile number and a job title. Each method keeps only the first match (group 0 of Match) and
 * strips labels and punctuation from it. Two of the methods try looser patterns in turn while the
 * result is still empty. When nothing matches, group 0 of an unsuccessful Match is an empty
 * string, so the string-returning methods give "".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using System.Data.SqlClient;

namespace PribeTor
{
    public partial class Flag20ResumeAnanlyhighpin
    {
        public bool SameResume;
        public int SameResumeID;
        #region 智联获取工作年限
        private string GetnianxianJob(string getTxt)
        { ClearHtml c = new ClearHtml();
            string outjob = "";
            // Matches one or two Chinese or Arabic numerals followed by the years-of-experience
            // phrase, e.g. "3年工作经验" is returned whole.
            string pattern = "[一二三四五六七八九十0-9]{1,2}年工作经验";
            Regex r = new Regex(pattern);
            Match m = r.Match(getTxt);
            GroupCollection g = m.Groups;
            outjob = g[0].Value;
         
            if (outjob.Trim() == "")
            {
                 // Fallback for the labelled form. The colon is optional, either half- or
                 // full-width, and the trailing 年 is optional.
                 pattern = "工作年限[:：]{0,1}[一二三四五六七八九十0-9]{1,2}[年]{0,1}";
                 r = new Regex(pattern);
                 m = r.Match(getTxt);
                  g = m.Groups;
                 outjob = g[0].Value;
                 if (outjob.Trim() != "")
                 {
                     // Removing the label and colons turns "工作年限：5年" into "5年".
                     outjob = outjob.Replace("工作年限", "").Replace(":", "").Replace("：", "");
                 }
                 
                else
                    {
                        // Last resort returns a graduation date phrase such as "2015年7月毕业"
                        // unchanged, so callers may receive a date rather than a duration.
                        pattern = "[0-9]{4}年[0-9]{1,2}月毕业";
                        r = new Regex(pattern);
                        m = r.Match(getTxt);
                        g = m.Groups;
                        outjob = g[0].Value;
                    }
        }
            return outjob;
        }
        #endregion
        #region 51job获取手机

        private string Getphone51job(string getTxt)
        {
            ClearHtml c = new ClearHtml();
            string STR = "";
            // An 11-digit number starting with 1 whose second digit is 3–9. There are no
            // boundaries, so it also matches inside a longer digit run.
            string pattern = "1[3456789]{1}[0-9]{9}";
            Regex r = new Regex(pattern);
            Match m = r.Match(getTxt);
            GroupCollection g = m.Groups;
            STR = g[0].Value;
            return STR;
        }
        #endregion
        #region 智联（手机1667）
        private string GetphoneZhaoPin1(string getTxt)
        { ClearHtml c = new ClearHtml();
            string outmoblie = "";
            
            
            // First tries a number followed by 手机 in half- or full-width parentheses. The
            // replacements then leave only the 11 digits.
            string pattern = "1[3456789]{1}[0-9]{9}[\\(（]{1}手机[\\)）]{1}";
            Regex r = new Regex(pattern);
            Match m = r.Match(getTxt);
            GroupCollection g = m.Groups;
            outmoblie = g[0].Value;
            outmoblie = outmoblie.Replace("(", "").Replace(")", "").Replace("（", "").Replace("）", "").Replace("手机", "");
            if (outmoblie.Trim() == "")
            {
                // Next tries the label before the number, first 手机 and then 电话, each with an
                // optional colon.
                pattern = "手机[：:]{0,1}1[3456789]{1}[0-9]{9}";
                r = new Regex(pattern);
                m = r.Match(getTxt);
                g = m.Groups;
                outmoblie = g[0].Value;
                outmoblie = outmoblie.Replace("：", "").Replace(":", "").Replace("手机", "");
                if (outmoblie.Trim() == "")
                {
                    pattern = "电话[：:]{0,1}1[3456789]{1}[0-9]{9}";
                    r = new Regex(pattern);
                    m = r.Match(getTxt);
                    g = m.Groups;
                    outmoblie = g[0].Value;
                    outmoblie = outmoblie.Replace("：", "").Replace(":", "").Replace("电话", "");
                }
            }
            return outmoblie;
        }

        #endregion
        #region 51job- 获取职位先解析
        public void Get51jobA0206(string getTxt, ref string str2)
        {
            string outjob = "";

            // Takes the label plus 4–10 letters, CJK characters, brackets, tildes, colons or
            // periods.
            string pattern = "职位[\\]~:：a-zA-Z\\u4e00-\\u9fa5\\（\\）.\\(\\)]{4,10}";
            Regex r = new Regex(pattern);
            Match m = r.Match(getTxt);
            GroupCollection g = m.Groups;
            outjob = g[0].Value;
            // str2 is only assigned on a match, so the caller's previous value survives otherwise.
            // For example, "职位：销售经理" yields "销售经理".
            if (outjob.Trim() != "")
            {
                str2 = outjob.Replace("职位", "").Replace("：", "").Replace(":", "");
            }
        }
        #endregion
    }
}
