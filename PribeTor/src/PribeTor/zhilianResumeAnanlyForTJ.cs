/*
 * Pulls contact details and one section out of page text. The email is the first "E-mail:" match
 * with the label removed. Three private helpers find an 11-digit mobile number starting with 1:
 * one searches anywhere, and the others accept it only when it is tagged 手机 or Mobile in brackets.
 * GetBaseInfo locates eight section headings and cuts the text between the work-experience heading
 * and the nearest heading after it. It then stores that text for the ResumeID in ZPResumeInfoRF by
 * deleting any old row and inserting a new one.
 */
namespace PribeTor
{
    using System;
    using System.Collections;
    using System.Text.RegularExpressions;
    using LsDataAccess;

    public class zhilianResumeAnanlyForTJ
    {
        public bool SameResume;
        public int SameResumeID;

        public string getZhaoPinEmail(string html)
        {
            Regex regex = new Regex(@"E-mail:[ ]{0,1}[a-zA-Z0-9\.\-_]+@[a-zA-Z0-9\-_]+[a-zA-Z0-9\.]+[a-zA-Z0-9\.]+");
            Match match = regex.Match(html);
            GroupCollection groups = match.Groups;
            string str = groups[0].Value;
            str = Regex.Replace(str, "E-mail:", "").Trim();
            return str;
        }

        private string GetphoneZhaoPin(string getTxt)
        {
            ClearHtml html = new ClearHtml();
            string str = "";
            // The second digit must be 3 to 9, so "13812345678" matches and "12812345678" does
            // not; when nothing matches, the result is "".
            string pattern = "1[3456789]{1}[0-9]{9}";
            Regex regex = new Regex(pattern);
            Match match = regex.Match(getTxt);
            GroupCollection groups = match.Groups;
            return groups[0].Value.Replace("(", "");
        }

        private string GetphoneZhaoPin1(string getTxt)
        {
            ClearHtml html = new ClearHtml();
            string str = "";
            // The number must be followed directly by 手机 in half- or full-width brackets;
            // "13812345678（手机）" comes back as "13812345678" once brackets and label are stripped.
            string pattern = @"1[3456789]{1}[0-9]{9}[\(（]{1}手机[\)）]{1}";
            Regex regex = new Regex(pattern);
            Match match = regex.Match(getTxt);
            GroupCollection groups = match.Groups;
            str = groups[0].Value;
            return str.Replace("(", "").Replace(")", "").Replace("（", "").Replace("）", "").Replace("手机", "");
        }

        private string GetphoneZhaoPin2(string getTxt)
        {
            ClearHtml html = new ClearHtml();
            string str = "";
            // Same rule with the label Mobile: "13812345678(Mobile)" comes back as "13812345678".
            string pattern = @"1[3456789]{1}[0-9]{9}[\(（]{1}Mobile[\)）]{1}";
            Regex regex = new Regex(pattern);
            Match match = regex.Match(getTxt);
            GroupCollection groups = match.Groups;
            str = groups[0].Value;
            return str.Replace("(", "").Replace(")", "").Replace("（", "").Replace("）", "").Replace("Mobile", "");
        }

        public void GetBaseInfo(string sourceHtml, string ResumeID)
        {
            GetBaseInfo info = new GetBaseInfo();
            ArrayList items = new ArrayList();
            string str2 = "工作经历";
            string str3 = "教育经历";
            string str4 = "在校学习情况";
            string str5 = "语言能力";
            string str6 = "证书";
            string str7 = "培训经历";
            string str8 = "专业技能";
            string str9 = "兴趣爱好";
            // The code below treats an index above zero as the heading being present; the other
            // seven positions only serve to bound the cut.
            int matchIndex = info.GetMatchIndex(str2, sourceHtml);
            items.Add(new FlagItem(matchIndex, str2));
            int index = info.GetMatchIndex(str3, sourceHtml);
            items.Add(new FlagItem(index, str3));
            int num3 = info.GetMatchIndex(str4, sourceHtml);
            items.Add(new FlagItem(num3, str4));
            int num4 = info.GetMatchIndex(str5, sourceHtml);
            items.Add(new FlagItem(num4, str5));
            int num5 = info.GetMatchIndex(str6, sourceHtml);
            items.Add(new FlagItem(num5, str6));
            int num6 = info.GetMatchIndex(str7, sourceHtml);
            items.Add(new FlagItem(num6, str7));
            int num7 = info.GetMatchIndex(str8, sourceHtml);
            items.Add(new FlagItem(num7, str8));
            int num8 = info.GetMatchIndex(str9, sourceHtml);
            items.Add(new FlagItem(num8, str9));
            string str10 = "";
            if (matchIndex > 0)
            {
                // 1,000,000 acts as an upper bound, so the loop keeps the smallest heading
                // position after the work-experience one. Example: work at 100, skills at 250 and
                // education at 400 give 250, and the cut starts at 104, after the four-character
                // heading, and runs for 146 characters.
                int num9 = 0xf4240;
                foreach (FlagItem item in items)
                {
                    if ((item.Index > matchIndex) && (item.Index < num9))
                    {
                        num9 = item.Index;
                        string str11 = item.Value;
                    }
                }
                // When no later heading exists, the bound stays 1,000,000; in text shorter than
                // that, the cut is skipped and an empty F1 is stored. The check also keeps
                // Substring inside the text.
                if (sourceHtml.Length >= num9)
                {
                    str10 = sourceHtml.Substring(matchIndex + str2.Length, (num9 - matchIndex) - str2.Length);
                }
            }
            TDataAccess access = new TDataAccess();
            string str13 = "";
            // Single quotes are doubled so the values stay inside their SQL string literals; a
            // null ResumeID is stored as empty.
            string safeResumeID = (ResumeID ?? "").Replace("'", "''");
            // Delete and insert go out as one batch, replacing any previous row for this ResumeID
            // with the new section text.
            str13 = "delete from ZPResumeInfoRF where ResumeID='" + safeResumeID + "'";
            str13 = str13 + " insert into ZPResumeInfoRF (ResumeID,F1) values ('" + safeResumeID + "','" + str10.Replace("'", "''") + "')";
            access.ExecuteNonQuery(str13);
        }
    }
}
