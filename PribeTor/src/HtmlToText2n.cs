/*
 * Removes each <script>…</script> block from an HTML string. From the current position it finds
 * the next opening tag and the closing tag after it, appends the text before the opening tag, and
 * resumes after the closing tag. When either tag is missing, the rest is appended and the result
 * is returned.
 */
using System;
using System.Collections.Generic;

public class HtmlToText2n
{
    protected static Dictionary<string, string> _tags;
    protected static HashSet<string> _ignoreTags;

    static HtmlToText2n()
    {
        _tags = new Dictionary<string, string>();
        _tags.Add("address", "\n");
        _tags.Add("blockquote", "\n");


        _ignoreTags = new HashSet<string>();
        _ignoreTags.Add("script");
        _ignoreTags.Add("noscript");
        _ignoreTags.Add("style");
        _ignoreTags.Add("object");
    }

    protected string _html;
    protected int _pos;

    public string Convert(string html)
    {
        string ls = "";
        string htmlstart = "<html";
        string htmlend = "</html>";
        int startindex = html.IndexOf(htmlstart);
        int endindex = html.IndexOf(htmlend);
        if (startindex != -1 && endindex != -1)
        {
            html.Substring(startindex, endindex - startindex);
        }
        for (int cc = 0; cc < html.Length; cc++)
        {
            string xx = "<script";
            int indexinfo = html.IndexOf(xx, cc);
            int indexinfo2 = indexinfo == -1 ? -1 : html.IndexOf("</script>",indexinfo);

            // The block is cut only when an opening tag occurs after cc and a closing tag after it.
            // A "</script>" before the opening tag is kept as ordinary text.
            if (indexinfo != -1&&indexinfo2!=-1)
            {
                ls = ls + html.Substring(cc, indexinfo - cc);
                // indexinfo2 + 8 is the final '>' of the nine-character closing tag, and the
                // loop's cc++ steps past it; a closing tag at 40 makes the next search start at
                // 49.
                cc = indexinfo2 + 8;
            }
            else
            {
                ls = ls + html.Substring(cc);
                break;
            }
        }
        return ls;
    }

}
