/*
 * Extracts fields from plain resume text with regular expressions: years of work experience, a
 * mobile number, a position title, and where a city name sits in a title. Each extractor tries its
 * patterns in a fixed order, keeps the first non-empty match and strips labels and colons from it.
 * When nothing matches, the result is an empty string. The methods share no state and do not read
 * the two public fields.
 */
using System;
using System.Text.RegularExpressions;

namespace PribeTor
{
	public partial class Flag20ResumeAnanly
	{

		public bool SameResume;
		public int SameResumeID;
		private string GetnianxianJob(string getTxt)
		{
			 //招聘网
			ClearHtml objclearhtml = new ClearHtml();
			string strRealname = "";
			// Tries three patterns in turn. "3年工作经验" is returned whole, suffix included. Failing
			// that, "工作年限：5年" becomes "5年". Failing that, a "yyyy年m月毕业" graduation phrase is
			// returned unchanged, so callers may get any of three formats.
			string strRegex = @"[一二三四五六七八九十0-9]{1,2}年工作经验";
			Regex RegexDes = new Regex(strRegex);
			Match objMatchN = RegexDes.Match(getTxt);
			GroupCollection gpcol = objMatchN.Groups;
			// Groups[0] of a failed Match is an empty string, so the Trim() checks below act as
			// "no match" tests.
			strRealname = gpcol[0].Value;
			if (strRealname.Trim() == "")
			{
				strRegex = @"工作年限[:：]{0,1}[一二三四五六七八九十0-9]{1,2}[年]{0,1}";
				RegexDes = new Regex(strRegex);
				objMatchN = RegexDes.Match(getTxt);
				gpcol = objMatchN.Groups;
				strRealname = gpcol[0].Value;
				if (strRealname.Trim() != "")
				{
					strRealname = strRealname.Replace("工作年限", "").Replace(":", "").Replace("：", "");
				}
				else
				{
					strRegex = @"[0-9]{4}年[0-9]{1,2}月毕业";
					RegexDes = new Regex(strRegex);
					objMatchN = RegexDes.Match(getTxt);
					gpcol = objMatchN.Groups;
					strRealname = gpcol[0].Value;
				}
			}
			return strRealname;
		}
		private string Getphone51job(string getTxt)
		{
			ClearHtml objclearhtml = new ClearHtml();
			string strRealname = "";
			// Finds the first run of 11 digits that starts with 1 followed by 3 to 9. Nothing
			// anchors it, so it can also match inside a longer digit string.
			string strRegex = @"1[3456789]{1}[0-9]{9}";
			Regex RegexDes = new Regex(strRegex);
			Match objMatchN = RegexDes.Match(getTxt);
			GroupCollection gpcol = objMatchN.Groups;
			strRealname = gpcol[0].Value;
			return strRealname;
		}
		private string GetphoneZhaoPin1(string getTxt)
		{
			//招聘网 //如果有(手机) 格式
			ClearHtml objclearhtml = new ClearHtml();
			string strRealname = "";
			// The first form is a number followed by "(手机)" with half- or full-width brackets.
			// Stripping the brackets and label leaves just the 11 digits.
			string strRegex = @"1[3456789]{1}[0-9]{9}[\(（]{1}手机[\)）]{1}";
			Regex RegexDes = new Regex(strRegex);
			Match objMatchN = RegexDes.Match(getTxt);
			GroupCollection gpcol = objMatchN.Groups;
			strRealname = gpcol[0].Value;
			if (strRealname.Trim() != "")
			{
				strRealname = strRealname.Replace("(", "").Replace(")", "").Replace("（", "").Replace("）", "").Replace("手机", "");
			}
			if (strRealname.Trim() == "")
			{
				// The colon is optional, but the digits must follow the label directly. So
				// "手机号码：1380…" fails here and falls through to the 手机号码 pattern further down.
				strRegex = @"手机[：:]{0,1}1[3456789]{1}[0-9]{9}";
				RegexDes = new Regex(strRegex);
				objMatchN = RegexDes.Match(getTxt);
				gpcol = objMatchN.Groups;
				strRealname = gpcol[0].Value;
				if (strRealname.Trim() != "")
				{
					strRealname = strRealname.Replace("：", "").Replace(":", "").Replace("手机", "");
				}
				if (strRealname.Trim() == "")
				{
					strRegex = @"电话[：:]{0,1}1[3456789]{1}[0-9]{9}";
					RegexDes = new Regex(strRegex);
					objMatchN = RegexDes.Match(getTxt);
					gpcol = objMatchN.Groups;
					strRealname = gpcol[0].Value;
					if (strRealname.Trim() != "")
					{
						strRealname = strRealname.Replace("：", "").Replace(":", "").Replace("电话", "");
					}
				}
				// This runs only when the 电话 pattern also found nothing, because strRealname is
				// still empty.
				if (strRealname.Trim() == "")
				{
					strRegex = @"手机号码[：:]{0,1}1[3456789]{1}[0-9]{9}";
					RegexDes = new Regex(strRegex);
					objMatchN = RegexDes.Match(getTxt);
					gpcol = objMatchN.Groups;
					strRealname = gpcol[0].Value;
					if (strRealname.Trim() != "")
					{
						strRealname = strRealname.Replace("：", "").Replace(":", "").Replace("手机号码", "");
					}
				}
			}
			return strRealname;
		}
		/// <summary>
		/// Writes str2 only when a match is found; otherwise the caller's value is left as it was.
		/// The match takes 4 to 10 characters after 职位 from letters, CJK, brackets, '~', ']', '.'
		/// and colons. Only the label and the colons are removed, so other punctuation can remain
		/// in str2.
		/// </summary>
		public void Get51jobA0206(string getTxt, ref string str2)
		{
			string strRealname = "";
			string strRegex = @"职位[\]~:：a-zA-Z\u4e00-\u9fa5\（\）.\(\)]{4,10}";
			Regex RegexDes = new Regex(strRegex);
			Match objMatchN = RegexDes.Match(getTxt);
			GroupCollection gpcol = objMatchN.Groups;
			strRealname = gpcol[0].Value;
			if (strRealname.Trim() != "")
			{
				str2 = strRealname.Replace("职位", "").Replace("：", "").Replace(":", "");
			}
		}
        private int TitleCityIndex(string strTitle)
        {
            // Each city is tried only while the current result is <= 0. A city at position 0 does
            // not stop the search, and the next city is tried instead. For example, with "北京上海"
            // the 上海 lookup returns 2 and that value is kept. If no city gives a positive index,
            // the last IndexOf result (0 or -1) is returned.
            int NameInBegin = strTitle.IndexOf("上海");
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("北京");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("深圳");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("广州");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("杭州");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("天津");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("武汉");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("厦门");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("苏州");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("南京");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("青岛");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("大连");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("东莞");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("合肥");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("长沙");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("沈阳");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("宁波");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("温州");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("泉州");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("晋江");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("常州");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("中山");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("佛山");
            }
            if (NameInBegin <= 0)
            {
                NameInBegin = strTitle.IndexOf("花都");
            }
            return NameInBegin;
        }

	}
}
