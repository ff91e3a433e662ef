/*
 * Strips script blocks from an HTML string, copying the text around them. The static constructor
 * fills shared tag tables once; Convert does not read them.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace PribeTor {
    public class HtmlToText2n {
        protected static Dictionary<string, string> _tags;
        protected static ArrayList _ignoreTags;
        protected string _html;
        protected int _pos;
        static HtmlToText2n() {
            _tags = new Dictionary<string, string>();
            _tags.Add("address", "\n");
            _tags.Add("blockquote", "\n");
            _ignoreTags = new ArrayList();

            _ignoreTags.Add("script");
            _ignoreTags.Add("noscript");
            _ignoreTags.Add("style");
            _ignoreTags.Add("object");
        }

        public string Convert(string html) {
            string resultHtml = "";

            string startTag = "<html";
            string endTag = "</html>";

            int htmlStart = html.IndexOf(startTag);
            int htmlend = html.IndexOf(endTag);
            if (htmlStart != -1 && htmlend != -1) {
                string t = html.Substring(htmlStart, htmlend - htmlStart);
            }
            // Each pass copies text up to the next "<script" and jumps past its closing tag; for
            // "a<script>x</script>b", i becomes 18, the loop's increment moves it to 19, and the
            // result is "ab".
            for (int i = 0; i < html.Length; i++) {
                int startScript = html.IndexOf("<script", i);
                int endScript = startScript == -1 ? -1 : html.IndexOf("</script>", startScript);
                if (startScript != -1 && endScript != -1) {
                    resultHtml = resultHtml + html.Substring(i, startScript - i);
                    i = endScript + 8;
                } else {
                    // With no script tag left, or one never closed, the remainder is copied
                    // unchanged.
                    resultHtml = resultHtml + html.Substring(i);
                    break;
                }

            }

            return resultHtml;
        }
    }
}
