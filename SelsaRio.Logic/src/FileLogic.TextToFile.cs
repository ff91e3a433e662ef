/*
 * There are two independent paths here. bind_candidatenew builds a content string through
 * AddCandidate and stores it through GlobalCandidate. ExeTextToFile cleans a saved HTML page and
 * writes it to a new file. ExeTextToFile tests marker strings in a fixed order and runs at most
 * one cleanup branch; most branches finish in ExeReplaceScritp or ExeReplaceScritpFor51Job, which
 * strip script blocks and cut regions between marker pairs. The text is written in GB2312 unless a
 * UTF-8 marker, the paste flag or one site marker selects UTF-8, and the caller learns that choice
 * through EncodingType.
 */
using System;
using System.Text;
using System.Web.Mail;

using System.IO;
using System.Web;

using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 查阅、修改HTML文件的源码
    /// </summary>
    public partial class FileLogic : BaseLogic
    {
        /// <summary>
        /// 绑定文档
        /// </summary>
        /// <param name="data"></param>
        public object bind_candidatenew(dynamic data)
        {
            // AddCandidate fills this through the ref argument; if it adds nothing, an empty
            // string is stored.
            string SrcictStr = "";

            this.AddCandidate(data, ref SrcictStr, 0);

            // Replace removes every occurrence of these two letters, including any inside longer
            // words.
            string FileContentFull = SrcictStr.Replace("NV", "");
            // Stays empty when the request has no url value.
            string url = "";
            if (data.url != null)
            {
                url = data.url;
            }
            // A true is_replace value means replace. Otherwise the content is stored as an annex,
            // and url is not passed on.
            if (data.is_replace != null && Convert.ToBoolean(data.is_replace))
            {
                GlobalCandidate.ReplaceResumeContentForBoss(data.candidate_id, FileContentFull, true, user.UserID, url);
            }
            else {
                GlobalCandidate.UpdateZPResumeInfoAnnexResumeID(data.candidate_id, FileContentFull, true, user.UserID);
            }
            

            // Success is returned once the storage call returns; an exception from either storage
            // call propagates to the caller instead.
            return new an<bool, object>(true, new { });

        }


        /// <summary>
        /// Strips script blocks, then drops the header-to-body region and the insights region. Each
        /// cut keeps the text before the start marker and the text from a chosen offset at or after
        /// the end marker.
        /// </summary>
        private string ExeReplaceScritp(string str)
        {
            int iDivStart = str.IndexOf("<script");
            int iDivEnd = str.IndexOf("</script>");
            int iC = 0;
            // Runs only while the first "</script>" lies after the first "<script" and that
            // opening tag is not at index 0, so a stray earlier closing tag or a script at the
            // very start stops all script removal. Example: for "ab<script>x</script>cd" the start
            // is 2 and the end is 11, and the cut keeps "ab" plus the text from 20, "cd", giving
            // "abcd".
            while (iDivEnd > iDivStart && iDivStart > 0)
            {
                // 9 is the length of "</script>". If that tag ends exactly at the end of the
                // string, nothing is cut, the same indexes are found again, and the loop repeats
                // until the counter stops it.
                if ((iDivEnd + 9) < str.Length && (str.Length - iDivEnd - 9) < str.Length)
                {
                    str = str.Substring(0, iDivStart) + str.Substring(iDivEnd + 9, str.Length - iDivEnd - 9);
                }
                iDivStart = str.IndexOf("<script");
                iDivEnd = str.IndexOf("</script>");
                iC++;
                // The counter is checked after each pass, so at most 101 passes run.
                if (iC > 100)
                {
                    break;
                }
            }

            iDivStart = str.IndexOf("<div id=\"header\"");
            iDivEnd = str.IndexOf("<div id=\"body\"");
            if (iDivStart > 0 && iDivEnd > iDivStart)
            {
                // The body marker itself is kept; only the text from the header marker up to it is
                // dropped.
                str = str.Substring(0, iDivStart) + str.Substring(iDivEnd, str.Length - iDivEnd);
            }

            iDivStart = str.IndexOf("<div class=\"insights\">");
            iDivEnd = str.IndexOf("<div class=\"right-fixed\"");
            if (iDivStart > 0 && iDivEnd > iDivStart)
            {
                // 24 is the length of the right-fixed marker text, so this cut removes the marker
                // too and resumes right after it, inside that tag.
                str = str.Substring(0, iDivStart) + str.Substring(iDivEnd + 24, str.Length - iDivEnd - 24);
                // This recomputes the indexes on the string left after the first cut. It keeps
                // the text from the right-fixed marker onward.
                iDivStart = str.IndexOf("<div class=\"insights\">");
                iDivEnd = str.IndexOf("<div class=\"right-fixed\"");
                if (iDivStart > 0 && iDivEnd > iDivStart)
                    str = str.Substring(0, iDivStart) + str.Substring(iDivEnd, str.Length - iDivEnd);
            }
            return str;
        }

        /// <summary>
        /// Works like ExeReplaceScritp for the pages in its branch. It first blanks one relative
        /// link and shrinks a fixed-size transparent box to zero size, then strips scripts and
        /// drops the menu block.
        /// </summary>
        private string ExeReplaceScritpFor51Job(string str)
        {
            str = str.Replace("../WyChat/Index.aspx?n=63", "");
            str = str.Replace("background-color: transparent; z-index: 22; display: block; width: 100px; height: 500px;", "background-color: transparent; z-index: 22; display: block; width: 0px; height: 0px;");

            int iDivStart = str.IndexOf("<script");
            int iDivEnd = str.IndexOf("</script>");
            int iC = 0;
            while (iDivEnd > iDivStart && iDivStart > 0)
            {
                // The counter is checked here before the cut, so at most 100 blocks are removed,
                // one fewer than in ExeReplaceScritp.
                iC++;
                if (iC > 100)
                {
                    break;
                }
                if ((iDivEnd + 9) < str.Length && (str.Length - iDivEnd - 9) < str.Length)
                {
                    str = str.Substring(0, iDivStart) + str.Substring(iDivEnd + 9, str.Length - iDivEnd - 9);
                }
                iDivStart = str.IndexOf("<script");
                iDivEnd = str.IndexOf("</script>");
            }

            iDivStart = str.IndexOf("<div id=\"divMainMenuElf\" class=\"MenuContentCssFolder\"");
            iDivEnd = str.IndexOf(">返回顶部</div></div>");
            // Cuts only when the menu marker comes before the end marker by fewer than 6000
            // characters. 17 is the length of the end marker, so the cut includes it.
            if (iDivStart > 0 && iDivEnd > iDivStart && iDivEnd - iDivStart < 6000)
            {
                str = str.Substring(0, iDivStart) + str.Substring(iDivEnd + 17, str.Length - iDivEnd - 17);
            }

            return str;
        }

        /// <summary>
        /// 保存字符到为文件
        /// </summary>
        /// <param name="strTxt">源</param>
        /// <param name="strFile">文件路径</param>
        private void ExeTextToFile(string strTxt, string strFile, ref string EncodingType, bool ispaste = false)
        {

            // Branches are tested in order and only the first match runs. Each test uses IndexOf >
            // 0, so a marker at index 0 does not count. Pages that match no branch skip site
            // cleanup and go straight to the shared steps below.
            if (strTxt.IndexOf("智联简历") > 0)
            {
                //替换智联改版简历网页提示内容
                int iDivStart = strTxt.LastIndexOf("<!-- Trace Data Block End   -->");
                // LastIndexOf takes the final trace marker, so everything after it is replaced
                // with closing tags.
                int iDivEnd = strTxt.LastIndexOf("</body></html>");
                if (iDivStart > 0 && iDivEnd > iDivStart)
                {
                    strTxt = strTxt.Substring(0, iDivStart) + "</body></html>";
                }
                strTxt = strTxt.Replace("class=\"dave-resDetail-hnoCont\"", "");
                strTxt = strTxt.Replace("class=\"km-ripple\"", "");
                // The exact plain summary div becomes a bare div first. The second Replace then
                // meets only summary divs that carry further attributes, and collapses them to
                // zero height. Reversing the two calls would collapse the plain ones as well.
                strTxt = ExeReplaceScritp(strTxt).Replace("<div class=\"summary\">", "<div>").Replace("<div class=\"summary\"", "<div class=\"summary\" style=\"height:0%\" ");
            }
            else if (strTxt.IndexOf("脉脉") > 0 && strTxt.IndexOf("maimai.c") > 0)
            {
                // Three cuts remove regions between marker pairs, each keeping its end marker. A
                // cut is skipped when either marker is missing or the two are out of order.
                int iDivStart = strTxt.IndexOf("<div class=\"headerWarp\"");
                int iDivEnd = strTxt.IndexOf("<div class=\"PCcontainer clearfix\"");
                if (iDivStart > 0 && iDivEnd > iDivStart)
                {
                    strTxt = strTxt.Substring(0, iDivStart) + strTxt.Substring(iDivEnd, strTxt.Length - iDivEnd);
                }

                iDivStart = strTxt.IndexOf("<div class=\"text-center p-y-5 m-t\"");
                iDivEnd = strTxt.IndexOf("<div class=\"feed_detail_panel\"");
                if (iDivStart > 0 && iDivEnd > iDivStart)
                {
                    strTxt = strTxt.Substring(0, iDivStart) + strTxt.Substring(iDivEnd, strTxt.Length - iDivEnd);
                }

                // Searched again after the earlier cuts, so the indexes refer to the shortened
                // text. The panel that the previous cut kept is now removed up to panel-default.
                iDivStart = strTxt.IndexOf("<div class=\"feed_detail_panel\"");
                iDivEnd = strTxt.IndexOf("<div class=\"panel-default\"");
                if (iDivStart > 0 && iDivEnd > iDivStart)
                {
                    strTxt = strTxt.Substring(0, iDivStart) + strTxt.Substring(iDivEnd, strTxt.Length - iDivEnd);
                }

                iDivStart = strTxt.IndexOf("人点评过");
                if (iDivStart > 0)
                {
                    // Everything from this text onward is dropped and replaced with closing body
                    // and html tags.
                    strTxt = strTxt.Substring(0, iDivStart) + "</body></html>";
                }

                // Inserts a display:none style into every img tag.
                strTxt = strTxt.Replace("<img", "<img <img style=\"display:none\" ");

            }
            else if (strTxt.IndexOf("猎聘") > 0)
            {
                strTxt = strTxt.Replace("workexps", "").Replace("<td data-selector=\"guidelayer\">", "<td style=\"display:none\" data-selector=\"guidelayer\">");
                strTxt = strTxt.Replace("style=\"margin-right: 14px;\"", "style=\"margin-right: 14px;display:none\"");
                strTxt = strTxt.Replace("class=\"cloud-text\"", "");

                int iDivStart0 = strTxt.IndexOf("<!-- 屏蔽简历判断截止处 -->");
                int iDivStart1 = strTxt.IndexOf("<!-- 相似人才 -->");
                int iDivStart2 = strTxt.IndexOf("<footer");
                int iDivEnd = strTxt.IndexOf("</footer>");
                // Only one cut runs, tried in this order: from the block-end comment, else from
                // the second comment, else from the footer start, each running through the end of
                // "</footer>" (9 characters). The first cut also needs the second comment to exist
                // after it, since a missing comment yields -1.
                if (iDivStart0 > 0 && iDivStart0 < iDivStart1 && iDivEnd > iDivStart0)
                {
                    strTxt = strTxt.Substring(0, iDivStart0) + strTxt.Substring(iDivEnd + 9, strTxt.Length - iDivEnd - 9);
                }
                else if (iDivStart1 > 0 && iDivStart1 < iDivStart2 && iDivEnd > iDivStart1)
                {
                    strTxt = strTxt.Substring(0, iDivStart1) + strTxt.Substring(iDivEnd + 9, strTxt.Length - iDivEnd - 9);
                }
                else if (iDivStart2 > 0 && iDivEnd > iDivStart2)
                {
                    strTxt = strTxt.Substring(0, iDivStart2) + strTxt.Substring(iDivEnd + 9, strTxt.Length - iDivEnd - 9);
                }
                strTxt = ExeReplaceScritp(strTxt);
            }
            else if (strTxt.IndexOf("智联卓聘") > 0 || strTxt.IndexOf("highpin.cn") > 0)
            {
                strTxt = strTxt.Replace("background: rgb(233, 244, 255);", "");
                strTxt = strTxt.Replace("class=\"detail-time time_font\"", "");
                // Replace matches exact text, so these near-identical style strings are listed
                // separately; they differ only in property order or in their border declarations.
                strTxt = strTxt.Replace("margin: 4px 0px 12px; padding: 0px; font-size: inherit; font-weight: bold; border: 0px; font-style: inherit; font-variant: inherit; font-stretch: inherit; line-height: 30px; font-family: inherit; vertical-align: baseline; width: 816px; min-height: 30px; position: relative; color: rgb(40, 40, 40); background: rgb(233, 244, 255);", "")
                    .Replace("margin: 0px; padding: 0px; font-size: inherit; font-weight: inherit; border: 1px solid rgb(204, 204, 204); font-style: inherit; font-variant: inherit; font-stretch: inherit; line-height: 28px; font-family: inherit; vertical-align: baseline; width: 814px; height: 28px; position: relative; background: rgb(240, 240, 240);", "");
                strTxt = strTxt.Replace("margin: 4px 0px 12px; padding: 0px; font-size: inherit; font-weight: bold; border: 0px; font-style: inherit; font-variant: inherit; font-stretch: inherit; line-height: 30px; font-family: inherit; vertical-align: baseline; width: 816px; min-height: 30px; background: rgb(233, 244, 255); position: relative; color: rgb(40, 40, 40);", "")
                    .Replace("margin: 0px; padding: 0px; font-size: inherit; font-weight: inherit; border: 1px solid rgb(204, 204, 204); font-style: inherit; font-variant: inherit; font-stretch: inherit; line-height: 28px; font-family: inherit; vertical-align: baseline; width: 814px; height: 28px; position: relative; background: rgb(240, 240, 240);", "");
                strTxt = strTxt.Replace("margin: 0px 6px 0px 20px; padding: 0px; border-width: 0px 1px 0px 0px; border-top-style: initial; border-right-style: solid; border-bottom-style: initial; border-left-style: initial; border-top-color: initial; border-right-color: rgb(255, 255, 255); border-bottom-color: initial; border-left-color: initial; border-image: initial; font-style: inherit; font-variant: inherit; font-weight: inherit; font-stretch: inherit; font-size: inherit; line-height: inherit; font-family: inherit; vertical-align: baseline; width: 190px; display: inline-block; height: 30px;", "")
                    .Replace("margin: 0px; padding: 0px; font-size: inherit; font-weight: inherit; border: 1px solid rgb(204, 204, 204); font-style: inherit; font-variant: inherit; font-stretch: inherit; line-height: 28px; font-family: inherit; vertical-align: baseline; width: 814px; height: 28px; position: relative; background: rgb(240, 240, 240);", "");

                // Runs after the class removal above, so only spans whose class is exactly
                // detail-time still match here.
                strTxt = ExeReplaceScritp(strTxt).Replace("<span class=\"detail-time\">", "<span>");
            }
            else if (strTxt.IndexOf("linkedin.com") > 0)
            {
                // With the account marker present, only scripts are stripped. Otherwise the
                // lowercase domain word is first removed everywhere.
                if (strTxt.IndexOf("企业招聘帐号") > 0)
                {
                    strTxt = ExeReplaceScritp(strTxt);
                }
                else
                {
                    strTxt = strTxt.Replace("linkedin", "");
                    strTxt = ExeReplaceScritp(strTxt);
                }
            }
            else if (strTxt.IndexOf("51job.com") > 0)
            {
                strTxt = ExeReplaceScritpFor51Job(strTxt);
            }
            else if (strTxt.IndexOf("恒信人才网") > 0)
            {
                strTxt = ExeReplaceScritp(strTxt);
            }
            else if (strTxt.IndexOf("jobcn.com") > 0)
            {
                // Removes the domain text and every ".js" substring, so script file names lose
                // their extension.
                strTxt = strTxt.Replace("jobcn.com", "").Replace(".js", "");
            }

            else if (strTxt.IndexOf("zhaopin.cn") > 0)
            {
                //替换智联改版简历网页提示内容
                int iDivStart = strTxt.LastIndexOf("<!-- Trace Data Block End   -->");
                // Falls back through two other tail markers and uses the last occurrence of the
                // first one found.
                if (iDivStart < 0)
                    iDivStart = strTxt.LastIndexOf("更多靠谱人才<");
                if (iDivStart < 0)
                    iDivStart = strTxt.LastIndexOf("推荐同类简历");
                int iDivEnd = strTxt.LastIndexOf("</body></html>");
                if (iDivStart > 0 && iDivEnd > iDivStart)
                {
                    strTxt = strTxt.Substring(0, iDivStart) + "</body></html>";
                }
                // Summary handling matches the first branch, but here it runs before the class
                // removals.
                strTxt = ExeReplaceScritp(strTxt).Replace("<div class=\"summary\">", "<div>").Replace("<div class=\"summary\"", "<div class=\"summary\" style=\"height:0%\" ");
                strTxt = strTxt.Replace("class=\"dave-resDetail-hnoCont\"", "");
                strTxt = strTxt.Replace("class=\"km-ripple\"", "");  //取消按钮后面出现的框
                // Hides the inner detail block and puts two line breaks before the name and status
                // elements. Removing ".js" and the stylesheet name detaches those files.
                strTxt = strTxt.Replace(".js", "").Replace("newResDetail.css", "").Replace("<div class=\"dave-resDetail-inner\">", "<div style=\"display: none\" class=\"dave-resDetail-inner\">")
                    .Replace("<p class=\"dave-resDetail-name\">", "<p class=\"dave-resDetail-name\"><br><br>").Replace("<span class=\"curStatus\">", "<span class=\"curStatus\"><br><br>");

                //加编码方式
                if (strTxt.IndexOf("IE=edge") > 0)
                {
                    // The inserted UTF-8 meta also makes the writer below choose UTF-8, because it
                    // searches for that text.
                    strTxt = strTxt.Replace("<head>", "<head><meta charset=\"UTF-8\">");
                }

            }
            else if (strTxt.IndexOf("青海人才网") > 0 && strTxt.IndexOf("www.qhrc.com.cn") > 0)
            {
                // The lowercase check finds an html tag in any case. Without one, the whole text
                // is wrapped and given a GB2312 meta, which matches the default writer encoding.
                if (strTxt.ToLower().IndexOf("<html>") < 0)
                {
                    strTxt = "<html><meta charset=\"GB2312\">" + strTxt + "</html>";
                }
                else
                {
                    strTxt = strTxt.Replace("<html>", "<html><meta charset=\"GB2312\">").Replace("<HTML>", "<HTML><meta charset=\"GB2312\">");
                }
            }

            // Applies after any branch, and clears the link labels only when all three appear.
            if (strTxt.IndexOf("分组</a>") > 0 && strTxt.IndexOf("沟通记录</a>") > 0 && strTxt.IndexOf("推荐职位</a>") > 0)
            {
                strTxt = strTxt.Replace("分组</a>", "</a>").Replace("沟通记录</a>", "</a>").Replace("推荐职位</a>", "</a>");
            }
            // CreateNew throws an IOException if the file already exists, so the caller must
            // supply a new path.
            FileStream fs = new FileStream(strFile, FileMode.CreateNew);
            // GB2312 is the default. EncodingType is left as the caller passed it unless one of
            // the UTF-8 cases below is chosen.
            StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding("GB2312"));
            // Only these three spellings match, and they match anywhere in the text, not only in a
            // meta tag.
            if (strTxt.IndexOf("UTF-8") > 0 || strTxt.IndexOf("utf-8") > 0 || strTxt.IndexOf("Utf-8") > 0)
            {
                EncodingType = "UTF8";
                // Encoding.UTF8 makes the writer emit a byte-order mark at the start of the file.
                sw = new StreamWriter(fs, Encoding.UTF8);
            }
            else if (ispaste)
            {
                EncodingType = "UTF8";
                sw = new StreamWriter(fs, Encoding.UTF8);
            }
            else if (strTxt.IndexOf("恒信人才网") > 0)
            {
                EncodingType = "UTF8";
                sw = new StreamWriter(fs, Encoding.UTF8);
            }



            try
            {
                // WriteLine adds a line terminator after the page text.
                sw.WriteLine(strTxt);
                sw.Flush();
            }
            finally
            {
                if (sw != null)
                {
                    // Closing the writer also closes the underlying FileStream, so the later
                    // fs.Close has nothing left to release.
                    sw.Close();
                    sw = null;
                }
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
            }
        }
    }
}
