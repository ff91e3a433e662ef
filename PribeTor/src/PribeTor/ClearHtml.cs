using System.Text.RegularExpressions;
using System.Web;

namespace PribeTor
{
    /// <summary>
    /// Turns résumé HTML into plain text for the parsers. The line forms keep one text line per
    /// block element, joined with "\r\n"; the compact forms drop all white space.
    /// </summary>
    public class ClearHtml
    {
        private static string ToLines(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return "";
            }
            string b = Regex.Replace(html, @"<(script|style|head)[^>]*>.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            b = Regex.Replace(b, @"<!--.*?-->", "", RegexOptions.Singleline);
            // In HTML a line break is white space; plain text (stored résumé text) keeps its lines.
            if (Regex.IsMatch(b, @"<[a-zA-Z/!]"))
            {
                b = Regex.Replace(b, @"[\r\n]+", " ");
            }
            b = Regex.Replace(b, @"<(br|p|div|tr|li|h[1-6]|table|ul|ol|dl|dt|dd|section|title)\b[^>]*>|</(p|div|tr|li|h[1-6]|table|ul|ol|dl|dt|dd|section|title)\s*>", "\n", RegexOptions.IgnoreCase);
            b = Regex.Replace(b, @"</t[dh]\s*>", " ", RegexOptions.IgnoreCase);
            b = Regex.Replace(b, @"<[^>]*>", "");
            b = HttpUtility.HtmlDecode(b).Replace('\u00A0', ' ').Replace('\u3000', ' ').Replace("\t", " ");
            string[] lines = b.Split('\n');
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (string line in lines)
            {
                string l = Regex.Replace(line, @" {2,}", " ").Trim();
                if (l != "")
                {
                    if (sb.Length > 0)
                    {
                        sb.Append("\r\n");
                    }
                    sb.Append(l);
                }
            }
            return sb.ToString();
        }

        /// <summary>Text without any white space.</summary>
        public string parsehtml(string html)
        {
            return Regex.Replace(ToLines(html), @"\s+", "");
        }

        public string parsehtml2(string html)
        {
            return parsehtml(html);
        }

        /// <summary>One text line per block element.</summary>
        public string parsehtml1(string html)
        {
            return ToLines(html);
        }

        public string parsehtml20220510(string html) { return ToLines(html); }
        public string parsehtml1forliepine(string html) { return ToLines(html); }
        public string parsehtml1ForMaiMai(string html) { return ToLines(html); }
        public string parsehtml1forenglish(string html) { return ToLines(html); }
        public string parsehtmlfortj(string html) { return ToLines(html); }
        public string parsehtmlForJobcn(string html) { return ToLines(html); }
        public string parsehtmlForSHJob(string html) { return ToLines(html); }
        public string parsehtmlforlbtoocom(string html) { return ToLines(html); }
        public string parsehtmlEnglish(string html) { return ToLines(html); }
        public string parsehtmlEnglish1(string html) { return ToLines(html); }
        public string parsehtmlForEnglish(string html) { return ToLines(html); }

        /// <summary>Text keeping its spaces and lines: the résumé text stored (ZPResumeInfo_3) and parsed again line by line.</summary>
        public static string parsehtmlHaveSpace(string html)
        {
            return ToLines(html);
        }

        /// <summary>Single-line text; line breaks become spaces.</summary>
        public string parsehtmlHaveSpace1(string html)
        {
            return ToLines(html).Replace("\r\n", " ");
        }
    }

    /// <summary>HTML to line text, used by the jiexi* parsers.</summary>
    public class HtmlToText
    {
        public string Convert(string html)
        {
            return new ClearHtml().parsehtml1(html);
        }
    }

    /// <summary>As HtmlToText, with inline span elements also ending a line.</summary>
    public class HtmlToTextspan
    {
        public string Convert(string html)
        {
            return new ClearHtml().parsehtml1(Regex.Replace(html ?? "", @"</span\s*>", "<br>", RegexOptions.IgnoreCase));
        }
    }
}
