/*
 * Cleans a saved résumé web page and writes it to a new file. It picks one branch by searching the
 * HTML for site marker strings, and only the first branch that matches runs; that branch strips or
 * hides page chrome and scripts. Three branches also OCR a base64 screenshot with MODI to recover
 * a phone number, and two of them also recover an e-mail address; these come back through the ref
 * parameters and are spliced into the HTML. After the branch, a shared step removes three link
 * labels, then the text is written with an encoding chosen from its content and the paste flag.
 * Failures on the OCR path are swallowed and, only when the demo flag is "1", logged into
 * temptable.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.IO.Compression;
using BelteRix;
using LsDataAccess;
using System.Text.RegularExpressions;
using SelsaRio.Entity;
using System.Data.SqlClient;
using PribeTor;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 文件分析操作类
    /// </summary>
    public partial class FileLogic : BaseLogic
    {
        /// <summary>
        /// 转换文件并写入网页文件
        /// </summary>
        private void ExeTextToFileForLiePin(string strTxt, string strFile, ref string EncodingType, bool ispaste,string strbase64,ref string strRefPhone, ref string strRefEMail)
        {
            // All marker tests in this chain use IndexOf > 0, so a marker found at position 0
            // counts as absent. The branches are else-if, so a page that contains markers of
            // several kinds is handled only by the first matching branch.
            if (strTxt.IndexOf("智联简历") > 0)
            {
                // LastIndexOf is used so that the final trace block end and the final closing tags
                // are found. Everything from the trace marker onward is replaced by a bare closing
                // of body and html.
                int intx = strTxt.LastIndexOf("<!-- Trace Data Block End   -->");
                int inty = strTxt.LastIndexOf("</body></html>");
                // The cut happens only when both markers exist and the closing tags come after the
                // trace marker; otherwise the page keeps its full length.
                if (intx > 0 && inty > intx)
                {
                    strTxt = strTxt.Substring(0, intx) + "</body></html>";
                }
                // Removing these class attributes drops the styling tied to them while keeping the
                // elements and their text.
                strTxt = strTxt.Replace("class=\"dave-resDetail-hnoCont\"", "");
                strTxt = strTxt.Replace("class=\"km-ripple\"", "");
                // The order matters here: the exact "<div class=\"summary\">" is first turned into
                // a plain div, and only the remaining summary divs that carry further attributes
                // get a zero-height style.
                strTxt = ExeReplaceScritp(strTxt).Replace("<div class=\"summary\">", "<div>").Replace("<div class=\"summary\"", "<div class=\"summary\" style=\"height:0%\" "); ;
            }
            else if (strTxt.IndexOf("脉脉") > 0 && strTxt.IndexOf("maimai.c") > 0)
            {
                // Each of the three index pairs below cuts out the span from the first marker up
                // to, but not including, the second. Example: intx=200 and inty=900 keeps
                // characters 0–199, then continues from 900.
                int intx = strTxt.IndexOf("<div class=\"headerWarp\"");
                int inty = strTxt.IndexOf("<div class=\"PCcontainer clearfix\"");
                if (intx > 0 && inty > intx)
                {
                    strTxt = strTxt.Substring(0, intx) + strTxt.Substring(inty, strTxt.Length - inty);
                }
                // The indices are recomputed after each cut because the previous Substring shifted
                // every later position.
                intx = strTxt.IndexOf("<div class=\"text-center p-y-5 m-t\"");
                inty = strTxt.IndexOf("<div class=\"feed_detail_panel\"");
                if (intx > 0 && inty > intx)
                {
                    strTxt = strTxt.Substring(0, intx) + strTxt.Substring(inty, strTxt.Length - inty);
                }
                intx = strTxt.IndexOf("<div class=\"feed_detail_panel\"");
                inty = strTxt.IndexOf("<div class=\"panel-default\"");
                if (intx > 0 && inty > intx)
                {
                    strTxt = strTxt.Substring(0, intx) + strTxt.Substring(inty, strTxt.Length - inty);
                }
                // Everything from the first "人点评过" onward is dropped and the document is closed
                // again with body and html end tags.
                intx = strTxt.IndexOf("人点评过");
                if (intx > 0)
                {
                    strTxt = strTxt.Substring(0, intx) + "</body></html>";
                }

                strTxt = strTxt.Replace("<img", "<img <img style=\"display:none\" ");
            }
            else if (strTxt.IndexOf("www.51jingying.com") > 0 || strTxt.IndexOf("无忧精英网") > 0)
            {
                // OCR runs only when a screenshot was supplied and the page does not already
                // contain the "该虚拟号归属地" text. The markup cleanup after this block runs in either
                // case.
                if (strbase64.Trim() != "" && strTxt.IndexOf("该虚拟号归属地") < 0)
                {
                    // One data-access object serves all the debug inserts in this block; strSql is
                    // shared and overwritten by each of them.
                    LsDataAccess.TDataAccess DataAccessLogic = new LsDataAccess.TDataAccess();
                    string strSql = "";
                    try
                    {
                        // A data-URL prefix is removed before decoding. Any other prefix, or
                        // invalid base64, makes FromBase64String throw, which is caught by the
                        // outer handler.
                        strbase64 = strbase64.Replace("data:image/png;base64,", "");
                        byte[] arr = Convert.FromBase64String(strbase64);
                        MemoryStream ms = new MemoryStream(arr);
                        Bitmap bmp = new Bitmap(ms);

                        // Crop rectangle: origin (5, 100), width three quarters of the screenshot,
                        // height 555. With integer math a 1202-pixel width gives 1202/4 = 300,
                        // then 300*3 = 900.
                        int xx = 5;
                        int yy = 100;
                        int ww = bmp.Width / 4*3;
                        int hh = 555;

                        Bitmap img = ImageOperation.Cut(bmp, xx, yy, ww, hh);

                        // A new GUID name under the application's "file" folder means concurrent
                        // calls never write to the same image path.
                        string imagename = AppDomain.CurrentDomain.BaseDirectory + "file\\" + Guid.NewGuid().ToString() + ".jpg";
                        img.Save(imagename, ImageFormat.Jpeg);

                        // The MODI document is closed in the finally below, whether OCR succeeds
                        // or throws.
                        MODI.Document md = new MODI.Document();
                        try
                        {
                            md.Create(imagename);

                            StringBuilder sb = new StringBuilder();
                            // This branch recognises the image as English text.
                            md.OCR(MODI.MiLANGUAGES.miLANG_ENGLISH, true, true);

                            //遍历OCR识别过的图像，保存文件识别出来的内容
                            for (int i = 0; i < md.Images.Count; i++)
                            {
                                // Each page is read in its own try, so one unreadable page is
                                // skipped without losing the text of the others.
                                try
                                {
                                    MODI.Image image = md.Images[i] as MODI.Image;
                                    MODI.Layout layout = image.Layout;
                                    sb.Append(layout.Text);
                                }
                                catch (Exception e1) { }
                            }
                            string stry = sb.ToString();

                            PribeTor.ClearHtml ClearHtmlLogic = new PribeTor.ClearHtml();
                            // The replacement chain maps characters OCR commonly confuses, and its
                            // order matters: "©l" and "@l" become "@1" before the lone "©" becomes
                            // "@", and "0qq.com" is fixed to "@qq.com" only after the other
                            // symbols are normalised. Apostrophes become underscores.
                            string strx = ClearHtmlLogic.parsehtml1forliepine(stry).Replace("@utp.", "@vip.").Replace("©l", "@1").Replace("@l", "@1").Replace(":l", ":1")
                                .Replace("．", ".").Replace("卜", "h").Replace("＠", "@").Replace("'", "_").Replace("·", ".").Replace("了","7").Replace("©","@").Replace("0qq.com", "@qq.com").Replace("@hotmaii.com", "@hotmail.com");
                            // With the demo flag set to "1", the cleaned OCR text is stored in
                            // temptable; quotes are doubled so the SQL literal stays intact.
                            if (GlobalView.GetDemoSystemFlagParam() == "1")
                            {
                                strSql = "insert into temptable (f1) values ('" + strx.Replace("'", "''") + "')";
                                DataAccessLogic.ExecuteNonQuery(strSql);
                            }

                            try
                            {
                                string strmx1 = "";

                                // Only Getphone51job is tried in this branch. An empty result
                                // leaves strRefPhone untouched.
                                strmx1 = PribeTor.GetBaseInfo.Getphone51job(strx);

                                if (strmx1.Trim() != "")
                                {
                                    // The pattern removes every character outside the 0x00–0xFF
                                    // range and every ASCII letter, leaving digits and
                                    // punctuation. Example: "手机138x" becomes "138".
                                    strmx1 = Regex.Replace(strmx1, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                                    strRefPhone =strmx1.Trim();
                                    if (strRefPhone.Trim() != "")
                                    {
                                        // Replace changes every "最近工作" in the page, so each
                                        // occurrence is followed by the phone label.
                                        strTxt = strTxt.Replace("最近工作", "最近工作&nbsp;&nbsp;手机:"+strRefPhone);
                                    }
                                }
                            }
                            catch(Exception ex)
                            {
                                // The numeric prefixes on the logged messages ("1111",
                                // "333333333", "44444444444") only tell apart which catch produced
                                // the row.
                                if (GlobalView.GetDemoSystemFlagParam() == "1")
                                {
                                    strSql = "insert into temptable (f1) values ('1111" + ex.Message.Replace("'", "''") + "')";
                                    DataAccessLogic.ExecuteNonQuery(strSql);
                                }
                            }
                        }
                        catch (Exception e1)
                        {
                            if (GlobalView.GetDemoSystemFlagParam() == "1")
                            {
                                strSql = "insert into temptable (f1) values ('333333333" + e1.Message.Replace("'", "''") + "')";
                                DataAccessLogic.ExecuteNonQuery(strSql);
                            }
                        }
                        finally { md.Close(false); }
                    }
                    catch (Exception e2)
                    {
                        if (GlobalView.GetDemoSystemFlagParam() == "1")
                        {
                            strSql = "insert into temptable (f1) values ('44444444444" + e2.Message.Replace("'", "''") + "')";
                            DataAccessLogic.ExecuteNonQuery(strSql);
                        }
                    }

                }
                // Removing "workexps" and hiding the guidelayer cells and the 14px-margin elements
                // runs whether or not OCR happened.
                strTxt = strTxt.Replace("workexps", "").Replace("<td data-selector=\"guidelayer\">", "<td style=\"display:none\" data-selector=\"guidelayer\">");
                strTxt = strTxt.Replace("style=\"margin-right: 14px;\"", "style=\"margin-right: 14px;display:none\"");

                // Three cut strategies are tried in order, each removing the text from a start
                // marker through the end of the first "</footer>". The +9 skips the nine
                // characters of "</footer>".
                int intx = strTxt.IndexOf("<!-- 屏蔽简历判断截止处 -->");
                int inty = strTxt.IndexOf("<!-- 相似人才 -->");
                int intz = strTxt.IndexOf("<footer");
                int intq = strTxt.IndexOf("</footer>");

                // Example: intx=1000 with intq=5000 keeps characters 0–999 and then continues from
                // 5009. The first strategy needs the block-end comment to come before the
                // similar-talent comment.
                if (intx > 0 && intx < inty && intq > intx)
                {
                    strTxt = strTxt.Substring(0, intx) + strTxt.Substring(intq + 9, strTxt.Length - intq - 9);
                }
                else if (inty > 0 && inty < intz && intq > inty)
                {
                    strTxt = strTxt.Substring(0, inty) + strTxt.Substring(intq + 9, strTxt.Length - intq - 9);
                }
                else if (intz > 0 && intq > intz)
                {
                    strTxt = strTxt.Substring(0, intz) + strTxt.Substring(intq + 9, strTxt.Length - intq - 9);
                }

                strTxt = ExeReplaceScritp(strTxt);
            }
            else if (strTxt.IndexOf("猎聘") > 0 || strTxt.IndexOf("liepin.com/") > 0)
            {
                // Unlike the third branch, this one needs only a non-empty screenshot to start
                // OCR.
                if (strbase64.Trim()!="")
                {
                    LsDataAccess.TDataAccess DataAccessLogic = new LsDataAccess.TDataAccess();
                    string strSql = "";
                    try
                    {
                        strbase64 = strbase64.Replace("data:image/png;base64,", "");
                        byte[] arr = Convert.FromBase64String(strbase64);
                        MemoryStream ms = new MemoryStream(arr);
                        Bitmap bmp = new Bitmap(ms);

                        // The crop takes the left half of the screenshot from y=100 with a height
                        // of 555. The crop is then enlarged by 310 and 250 pixels; for a
                        // 1000-pixel-wide screenshot that gives 500×555, resized to 810×805.
                        int xx = 0;
                        int yy = 100;
                        int ww = bmp.Width/2;
                        int hh = 555;

                        Bitmap img = ImageOperation.Cut(bmp, xx, yy, ww, hh);

                        ww += 310;
                        hh += 250;
                        Bitmap result = ImageOperation.ResizeImage(img, ww, hh, 0);

                        // This image is saved as PNG, where the other two OCR branches save JPEG.
                        string imagename = AppDomain.CurrentDomain.BaseDirectory + "file\\" + Guid.NewGuid().ToString() + ".png";
                        result.Save(imagename, ImageFormat.Png);

                        MODI.Document md = new MODI.Document();
                        try
                        {
                            md.Create(imagename);

                            StringBuilder sb = new StringBuilder();
                            md.OCR(MODI.MiLANGUAGES.miLANG_ENGLISH, true, true);

                            //遍历OCR识别过的图像，保存文件识别出来的内容
                            for (int i = 0; i < md.Images.Count; i++)
                            {
                                try
                                {
                                    MODI.Image image = md.Images[i] as MODI.Image;
                                    MODI.Layout layout = image.Layout;
                                    sb.Append(layout.Text);
                                }
                                catch (Exception e1) { }
                            }
                            string stry = sb.ToString();

                            PribeTor.ClearHtml ClearHtmlLogic = new PribeTor.ClearHtml();
                            // When the raw OCR text mentions qq.com, a stray "U " at the start of
                            // a line is reduced to a space before the text is cleaned.
                            if (stry.IndexOf("qq.com") > 0)
                            {
                                stry = stry.Replace("\r\nU ", "\r\n ");
                            }
                            string strx = ClearHtmlLogic.parsehtml1forliepine(stry).Replace("@utp.", "@vip.").Replace("©l", "@1").Replace("@l", "@1").Replace(":l", ":1")
                                .Replace("．", ".").Replace("卜", "h").Replace("＠", "@").Replace("'", "_").Replace("·", ".").Replace("了", "7").Replace("©", "@").Replace("0qq.com", "@qq.com").Replace("@hotmaii.com", "@hotmail.com");
                            if (GlobalView.GetDemoSystemFlagParam() == "1")
                            {
                                strSql = "insert into temptable (f1) values ('" + strx.Replace("'", "''") + "')";
                                DataAccessLogic.ExecuteNonQuery(strSql);
                            }

                            string strmx1 = "";
                            try
                            {
                                    // GetphoneZhaoPin1 is tried first, and Getphone51job only when
                                    // the first one finds nothing; the letter-stripping regex then
                                    // runs on whichever succeeded.
                                    strmx1 = PribeTor.GetBaseInfo.GetphoneZhaoPin1(strx);
                                    if (strmx1.Trim() == "")
                                    {
                                        strmx1 = PribeTor.GetBaseInfo.Getphone51job(strx);
                                    }
                                    if (strmx1.Trim() != "")
                                    {
                                        strmx1 = Regex.Replace(strmx1, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                                        strRefPhone = strmx1.Trim();
                                        // The phone label is inserted before every "简历编号：".
                                        // Because the e-mail step below targets the same text, the
                                        // final order becomes "手机：P >>邮箱：E >>简历编号：".
                                        strTxt = strTxt.Replace("简历编号：", "手机：" + strmx1 + " >>简历编号：");
                                    }

                            }
                            catch (Exception ex)
                            {
                                if (GlobalView.GetDemoSystemFlagParam() == "1")
                                {
                                    strSql = "insert into temptable (f1) values ('1111" + ex.Message.Replace("'", "''") + "')";
                                    DataAccessLogic.ExecuteNonQuery(strSql);
                                }
                            }

                            try
                            {
                                // E-mail extraction runs only when this setting returns "0".
                                // strmx1 from the phone step is reused below and is empty if that
                                // step failed or threw.
                                if (GlobalView.GetLPEmailAntoFlagParam() == "0")
                                {


                                    string strfz = "";

                                            // This pass starts again from the raw OCR text in sb
                                            // rather than the cleaned strx. It adds extra domain
                                            // fixes, and then turns every capital "I" into "l".
                                            string stry3 = sb.ToString().Replace("@qcj.com", "@qq.com").Replace("@utp.", "@vip.").Replace("©l", "@1").Replace("@l", "@1").Replace(":l", ":1")
                                .Replace("．", ".").Replace("卜", "h").Replace("＠", "@").Replace("'", "_").Replace("·", ".").Replace("了", "7").Replace("©", "@").Replace("0qq.com", "@qq.com").Replace("@hotmaii.com", "@hotmail.com").Replace("l63.com", "163.com");
                                            stry3 = stry3.Replace("I", "l");

                                            strfz = PribeTor.GetBaseInfo.getEmailForLiePin(stry3).ToString().Trim();

                                            if (strfz.ToLower().IndexOf("@qq.com") > 0)
                                            {
                                                int strpos2fs = strfz.IndexOf("@");
                                                if (strpos2fs > 0)
                                                {
                                                    string strmm = strfz.Substring(0, strpos2fs);
                                                    if (TWebShareData.IsNum(strmm) && strmm.Length < 8)
                                                    {
                                                        strfz = "";
                                                    }
                                                }
                                            }


                                            if (strfz.Trim() == "")
                                            {
                                                strfz = PribeTor.GetBaseInfo.getEmailForLiePin(strx).ToString();
                                            }
                                            if (strfz != "")
                                            {
                                                strfz = strfz.ToLower();
                                                if (strfz.IndexOf("电子邮件") >= 0)
                                                {
                                                    int intx2 = strfz.IndexOf("电子邮件");
                                                    strfz = strfz.Substring(intx2 + 4, strfz.Length - intx2 - 4);
                                                }
                                                else if (strfz.IndexOf("email") >= 0)
                                                {
                                                    int intx2 = strfz.IndexOf("email");
                                                    strfz = strfz.Substring(intx2 + 5, strfz.Length - intx2 - 5);
                                                }
                                                else if (strfz.IndexOf("e-mail") >= 0)
                                                {
                                                    int intx2 = strfz.IndexOf("e-mail");
                                                    strfz = strfz.Substring(intx2 + 6, strfz.Length - intx2 - 6);
                                                }
                                                else if (strfz.IndexOf("邮件") >= 0)
                                                {
                                                    int intx2 = strfz.IndexOf("邮件");
                                                    if (intx2 < strfz.Length - 5)
                                                    {
                                                        strfz = strfz.Substring(intx2 + 2, strfz.Length - intx2 - 2);
                                                    }
                                                }

                                            }

                                            strfz = strfz.Replace("目前正在找工作", "");
                                            // This handles an address that starts with the phone
                                            // but is not exactly phone + "@", excluding @139.com.
                                            // When the text is longer than 13 characters, the
                                            // first 11 are dropped; if the part before "@" is
                                            // still longer than 15 characters, every copy of the
                                            // phone is removed.
                                            if (strfz.Trim() != "" && strmx1.Trim() != "" && strfz.IndexOf(strmx1) == 0 && strfz.IndexOf(strmx1 + "@") != 0&& strfz.IndexOf("@139.com")<0)
                                            {
                                                if (strfz.Length > 13)
                                                {
                                                    strfz = strfz.Substring(11, strfz.Length - 11);
                                                }

                                                int intpos1 = strfz.IndexOf("@");
                                                if (intpos1 > 0 && strfz.Substring(0, intpos1).Length > 15)
                                                {
                                                    strfz = strfz.Replace(strmx1, "").Replace(".coml", ".com");
                                                }

                                            }
                                            else if (strmx1.Trim() != "" && strfz.Trim() != "" && strfz.IndexOf(strmx1 + "@") < 0 && strfz.IndexOf(strmx1) > 0)
                                            {
                                                int intpos = strfz.IndexOf(strmx1);
                                                if (strfz.Length - intpos - strmx1.Length > 0)
                                                {
                                                    strfz = strfz.Substring(intpos + strmx1.Length, strfz.Length - intpos - strmx1.Length);
                                                }


                                            }

                                        if (strfz.Trim() != "")
                                        {
                                            strfz = strfz.ToLower();
                                            strfz = strfz.Replace("@outloolc.com", "@outlook.com").Replace("@foxman.com", "@foxmail.com");
                                            strfz = strfz.Replace("2o1", "201").Replace("2o2", "202");
                                            if (strfz.IndexOf("@qq.com") > 0)
                                            {
                                                // For qq.com addresses whose first or third
                                                // character is a digit, letters that look like
                                                // digits are mapped to them: o to 0, l to 1, s to 5.
                                                // Substring(2,1) is safe here because "@qq.com" was
                                                // found at a position above 0.
                                                if (TWebShareData.IsNum(strfz.Substring(0, 1)) || TWebShareData.IsNum(strfz.Substring(2, 1)))
                                                {
                                                    strfz = strfz.Replace("o", "0").Replace("l", "1").Replace("s", "5").Replace("o1", "01");
                                                }
                                            }
                                            // A doubled dot inside the address is taken as a
                                            // misread underscore.
                                            if (strfz.IndexOf("..") > 0)
                                            {
                                                strfz = strfz.Replace("..", "_");
                                            }

                                            strfz = strfz.Replace(".c0m", ".com").Replace("@hotmah.com", "@hotmail.com").Replace("@hotmafl.com", "@hotmail.com");

                                            int intpos1 = strfz.IndexOf("@");
                                            if (intpos1 > 0)
                                            {
                                                string strmm2 = strfz.Substring(0, intpos1).Trim();
                                                // An 11-character local part whose second character
                                                // is a digit is treated as numeric, so any "l" in it
                                                // becomes "1" while the domain is kept as is.
                                                if (strmm2.Length == 11 && TWebShareData.IsNum(strmm2.Substring(1, 1)))
                                                {
                                                    strfz = strmm2.Replace("l", "1") + strfz.Substring(intpos1, strfz.Length - intpos1);
                                                }
                                            }

                                            strRefEMail = strfz.Trim();
                                            strRefEMail = strRefEMail.Trim();
                                            // A leading "e44" is removed when the address is
                                            // longer than five characters; strfz is kept in sync
                                            // because strfz is what gets written into the page.
                                            if (strRefEMail.Length > 5 && strRefEMail.Substring(0, 3) == "e44")
                                            {
                                                strRefEMail = strRefEMail.Substring(3, strRefEMail.Length - 3);
                                                strfz = strRefEMail;
                                            }
                                            if (strRefEMail.ToLower().IndexOf("qq.com") > 0)
                                            {
                                                if (strRefEMail.Substring(0, 1) == "e" || strRefEMail.Substring(0, 1) == "n")
                                                {


                                                    if (strRefEMail.Length > 10)
                                                    {
                                                        if (TWebShareData.IsNum(strRefEMail.Substring(1, 1)) && TWebShareData.IsNum(strRefEMail.Substring(2, 1)) && TWebShareData.IsNum(strRefEMail.Substring(3, 1)) && TWebShareData.IsNum(strRefEMail.Substring(4, 1))) 
                                                        { 
                                                            strRefEMail = strRefEMail.Substring(1, strRefEMail.Length - 1);
                                                            strfz = strRefEMail;
                                                        }
                                                    }
                                                }
                                                else if (strRefEMail.Substring(0, 1) == "0")
                                                {
                                                    strRefEMail = strRefEMail.Substring(1, strRefEMail.Length - 1);
                                                    strfz = strRefEMail;
                                                }
                                            }


                                            if (strfz.Trim() != "")
                                            {
                                                intpos1 = strfz.IndexOf("@");
                                                // An "@" at index 4 or lower, or a missing "@" (-1),
                                                // clears both strfz and strRefEMail. The label below
                                                // is then still inserted, with an empty address.
                                                if (intpos1 <= 4)
                                                {
                                                    strfz = "";
                                                    strRefEMail = "";
                                                }
                                            }
                                            strTxt = strTxt.Replace("简历编号：", "邮箱：" + strfz + " >>简历编号：");
                                        }

                                    } 

                                
                            }
                            catch(Exception ex)
                            {
                                if (GlobalView.GetDemoSystemFlagParam() == "1")
                                {
                                    strSql = "insert into temptable (f1) values ('22222222" + ex.Message.Replace("'", "''") + "')";
                                    DataAccessLogic.ExecuteNonQuery(strSql);
                                }
                            }

                        }
                        catch (Exception e1)
                        {
                            if (GlobalView.GetDemoSystemFlagParam() == "1")
                            {
                                strSql = "insert into temptable (f1) values ('333333333" + e1.Message.Replace("'", "''") + "')";
                                DataAccessLogic.ExecuteNonQuery(strSql);
                            }
                        }
                        finally { md.Close(false); }


                    }
                    catch (Exception e2)
                    {
                        if (GlobalView.GetDemoSystemFlagParam() == "1")
                        {
                            strSql = "insert into temptable (f1) values ('44444444444" + e2.Message.Replace("'", "''") + "')";
                            DataAccessLogic.ExecuteNonQuery(strSql);
                        }
                    }
                }
                // These hides and removals match the third branch's and run whether or not OCR
                // happened.
                strTxt = strTxt.Replace("workexps", "").Replace("<td data-selector=\"guidelayer\">", "<td style=\"display:none\" data-selector=\"guidelayer\">");
                strTxt = strTxt.Replace("style=\"margin-right: 14px;\"", "style=\"margin-right: 14px;display:none\"");

                strTxt = strTxt.Replace("class=\"cloud-text\"", "");

                int pos0 = strTxt.IndexOf(">简历洞察<");
                int pos01 = strTxt.IndexOf(">相似人选<");
                int pos1 = strTxt.IndexOf("<footer");
                int pos2 = strTxt.IndexOf("</footer>");
                // Only the right-hand section is cut: from its opening tag through the first
                // "</section>" after it, where +10 is the length of "</section>". The footer
                // indices computed above are not used for any cut.
                pos1 = strTxt.IndexOf("<section class=\"single-resume-right\">");
                if (pos1 > 0)
                {
                    pos2 = strTxt.IndexOf("</section>", pos1);
                    if (pos1 > 0 && pos2 > pos1)
                    {
                        strTxt = strTxt.Substring(0, pos1) + strTxt.Substring(pos2 + 10, strTxt.Length - pos2 - 10);

                    }
                }

                strTxt = ExeReplaceScritp(strTxt);
            }
            else if(strTxt.IndexOf("58同城") > 0 && strTxt.IndexOf("58.com") > 0)
            {               
                // This branch crops the full screenshot width from y=100 with a height of 655, and
                // OCRs it as Simplified Chinese.
                if (strbase64.Trim() != "")
                {
                    LsDataAccess.TDataAccess DataAccessLogic = new LsDataAccess.TDataAccess();
                    string strSql = "";
                    try
                    {
                        strbase64 = strbase64.Replace("data:image/png;base64,", "");
                        byte[] arr = Convert.FromBase64String(strbase64);
                        MemoryStream ms = new MemoryStream(arr);
                        Bitmap bmp = new Bitmap(ms);

                        int xx = 0;
                        int yy = 100;
                        int ww = bmp.Width;
                        int hh = 655;

                        Bitmap img = ImageOperation.Cut(bmp, xx, yy, ww, hh);

                        string imagename = AppDomain.CurrentDomain.BaseDirectory + "file\\" + Guid.NewGuid().ToString() + ".jpg";
                        img.Save(imagename, ImageFormat.Jpeg);


                        MODI.Document md = new MODI.Document();
                        try
                        {
                            md.Create(imagename);

                            StringBuilder sb = new StringBuilder();
                            md.OCR(MODI.MiLANGUAGES.miLANG_CHINESE_SIMPLIFIED, true, true);

                            //遍历OCR识别过的图像，保存文件识别出来的内容
                            for (int i = 0; i < md.Images.Count; i++)
                            {
                                try
                                {
                                    MODI.Image image = md.Images[i] as MODI.Image;
                                    MODI.Layout layout = image.Layout;
                                    sb.Append(layout.Text);
                                }
                                catch (Exception e1) { }
                            }
                            string stry = sb.ToString();

                            PribeTor.ClearHtml ClearHtmlLogic = new PribeTor.ClearHtml();
                            // The correction chain here is shorter than in the other two branches:
                            // it does not apply the qq.com and hotmail domain fixes.
                            string strx = ClearHtmlLogic.parsehtml1forliepine(stry).Replace("@utp.", "@vip.").Replace("©l", "@1").Replace("@l", "@1").Replace(":l", ":1")
                                .Replace("．", ".").Replace("卜", "h").Replace("＠", "@").Replace("'", "_").Replace("·", ".").Replace("了", "7").Replace("©", "@");

                            string strmx1 = "";
                            try
                            {
                                strmx1 = PribeTor.GetBaseInfo.GetphoneZhaoPin1(strx);
                                if (strmx1.Trim() == "")
                                {
                                    strmx1 = PribeTor.GetBaseInfo.Getphone51job(strx);
                                }
                                if (strmx1.Trim() != "")
                                {
                                    strmx1 = Regex.Replace(strmx1, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                                    strRefPhone = strmx1.Trim();
                                    // The phone is appended after the status label and the English
                                    // phone label, and the telphone element is given width=0.
                                    strTxt = strTxt.Replace("求职状态：", "求职状态：" + strmx1).Replace("Cell/Telephone:", "Cell/Telephone:" + strmx1).Replace("class=\"telphone\"", "class=\"telphone\" width=0 ");
                                    // Each found phone is stored together with the full OCR text
                                    // in Key58ComTemp, regardless of the demo flag. A database
                                    // failure here is caught by the catch below.
                                    strSql = "insert into Key58ComTemp (Phone,Content) values ('" + strmx1.Trim().Replace("'", "''") + "','" + strx.Replace("'", "''") + "')";
                                    DataAccessLogic.ExecuteNonQuery(strSql);
                                }
                            }
                            catch (Exception ex)
                            {
                                if (GlobalView.GetDemoSystemFlagParam() == "1")
                                {
                                    strSql = "insert into temptable (f1) values ('1111" + ex.Message.Replace("'", "''") + "')";
                                    DataAccessLogic.ExecuteNonQuery(strSql);
                                }
                            }

                            try
                            {
                                // E-mail extraction here always runs and uses only the cleaned
                                // text, with no separate raw-text pass.
                                string strfz = PribeTor.GetBaseInfo.getEmailForLiePin(strx).ToString();

                                if (strfz != "")
                                {
                                    strfz = strfz.ToLower();
                                    if (strfz.IndexOf("电子邮件") >= 0)
                                    {
                                        int intx2 = strfz.IndexOf("电子邮件");
                                        strfz = strfz.Substring(intx2 + 4, strfz.Length - intx2 - 4);
                                    }
                                    else if (strfz.IndexOf("email") >= 0)
                                    {
                                        int intx2 = strfz.IndexOf("email");
                                        strfz = strfz.Substring(intx2 + 5, strfz.Length - intx2 - 5);
                                    }
                                    else if (strfz.IndexOf("e-mail") >= 0)
                                    {
                                        int intx2 = strfz.IndexOf("e-mail");
                                        strfz = strfz.Substring(intx2 + 6, strfz.Length - intx2 - 6);
                                    }
                                    else if (strfz.IndexOf("邮件") >= 0)
                                    {
                                        int intx2 = strfz.IndexOf("邮件");
                                        if (intx2 < strfz.Length - 5)
                                        {
                                            strfz = strfz.Substring(intx2 + 2, strfz.Length - intx2 - 2);
                                        }
                                    }

                                }

                                // The label stripping and phone-prefix handling below follow the
                                // same rules as in the fourth branch.
                                strfz = strfz.Replace("目前正在找工作", "");
                                if (strfz.Trim() != "" && strmx1.Trim() != "" && strfz.IndexOf(strmx1) == 0 && strfz.IndexOf(strmx1 + "@") != 0 && strfz.IndexOf("@139.com") < 0)
                                {
                                    if (strfz.Length > 13)
                                    {
                                        strfz = strfz.Substring(11, strfz.Length - 11);
                                    }

                                    int intpos1 = strfz.IndexOf("@");
                                    if (intpos1 > 0 && strfz.Substring(0, intpos1).Length > 15)
                                    {
                                        strfz = strfz.Replace(strmx1, "").Replace(".coml", ".com");                                        
                                    }

                                }
                                else if (strmx1.Trim() != "" && strfz.Trim() != "" && strfz.IndexOf(strmx1 + "@") < 0 && strfz.IndexOf(strmx1) > 0)
                                {
                                    int intpos = strfz.IndexOf(strmx1);
                                    if (strfz.Length - intpos - strmx1.Length > 0)
                                    {
                                        strfz = strfz.Substring(intpos + strmx1.Length, strfz.Length - intpos - strmx1.Length);
                                    }


                                }

                                if (strfz.Trim() != "")
                                {
                                    strRefEMail = strfz.Trim();
                                    strRefEMail = strRefEMail.Trim();
                                    if (strRefEMail.Length > 5 && strRefEMail.Substring(0, 3) == "e44")
                                    {
                                        strRefEMail = strRefEMail.Substring(3, strRefEMail.Length - 3);
                                        strfz = strRefEMail;
                                    }

                                    // The address is appended after both e-mail labels, and the
                                    // element with the email class is given width=0.
                                    strTxt = strTxt.Replace("电子邮件：", "电子邮件：" + strfz).Replace("E-mail:", "E-mail:" + strfz).Replace("class=\"email\"", "class=\"email\" width=0 ");
                                }

                            }
                            catch (Exception ex)
                            {
                                if (GlobalView.GetDemoSystemFlagParam() == "1")
                                {
                                    strSql = "insert into temptable (f1) values ('22222222" + ex.Message.Replace("'", "''") + "')";
                                    DataAccessLogic.ExecuteNonQuery(strSql);
                                }
                            }

                        }
                        catch (Exception e1)
                        {
                            if (GlobalView.GetDemoSystemFlagParam() == "1")
                            {
                                strSql = "insert into temptable (f1) values ('333333333" + e1.Message.Replace("'", "''") + "')";
                                DataAccessLogic.ExecuteNonQuery(strSql);
                            }
                        }
                        finally { md.Close(false); }


                    }
                    catch (Exception e2)
                    {
                        if (GlobalView.GetDemoSystemFlagParam() == "1")
                        {
                            strSql = "insert into temptable (f1) values ('44444444444" + e2.Message.Replace("'", "''") + "')";
                            DataAccessLogic.ExecuteNonQuery(strSql);
                        }
                    }
                }
            }
            else if (strTxt.IndexOf("智联卓聘") > 0 || strTxt.IndexOf("highpin.cn") > 0)
            {
                // The long inline-style strings must match the saved markup exactly, including
                // property order; a page whose styles are ordered differently keeps them.
                strTxt = strTxt.Replace("background: rgb(233, 244, 255);", "");
                strTxt = strTxt.Replace("class=\"detail-time time_font\"", "");
                strTxt = strTxt.Replace("margin: 4px 0px 12px; padding: 0px; font-size: inherit; font-weight: bold; border: 0px; font-style: inherit; font-variant: inherit; font-stretch: inherit; line-height: 30px; font-family: inherit; vertical-align: baseline; width: 816px; min-height: 30px; position: relative; color: rgb(40, 40, 40); background: rgb(233, 244, 255);", "").Replace("margin: 0px; padding: 0px; font-size: inherit; font-weight: inherit; border: 1px solid rgb(204, 204, 204); font-style: inherit; font-variant: inherit; font-stretch: inherit; line-height: 28px; font-family: inherit; vertical-align: baseline; width: 814px; height: 28px; position: relative; background: rgb(240, 240, 240);", "");
                strTxt = strTxt.Replace("margin: 4px 0px 12px; padding: 0px; font-size: inherit; font-weight: bold; border: 0px; font-style: inherit; font-variant: inherit; font-stretch: inherit; line-height: 30px; font-family: inherit; vertical-align: baseline; width: 816px; min-height: 30px; background: rgb(233, 244, 255); position: relative; color: rgb(40, 40, 40);", "").Replace("margin: 0px; padding: 0px; font-size: inherit; font-weight: inherit; border: 1px solid rgb(204, 204, 204); font-style: inherit; font-variant: inherit; font-stretch: inherit; line-height: 28px; font-family: inherit; vertical-align: baseline; width: 814px; height: 28px; position: relative; background: rgb(240, 240, 240);", "");
                strTxt = strTxt.Replace("margin: 0px 6px 0px 20px; padding: 0px; border-width: 0px 1px 0px 0px; border-top-style: initial; border-right-style: solid; border-bottom-style: initial; border-left-style: initial; border-top-color: initial; border-right-color: rgb(255, 255, 255); border-bottom-color: initial; border-left-color: initial; border-image: initial; font-style: inherit; font-variant: inherit; font-weight: inherit; font-stretch: inherit; font-size: inherit; line-height: inherit; font-family: inherit; vertical-align: baseline; width: 190px; display: inline-block; height: 30px;", "").Replace("margin: 0px; padding: 0px; font-size: inherit; font-weight: inherit; border: 1px solid rgb(204, 204, 204); font-style: inherit; font-variant: inherit; font-stretch: inherit; line-height: 28px; font-family: inherit; vertical-align: baseline; width: 814px; height: 28px; position: relative; background: rgb(240, 240, 240);", "");
                strTxt = ExeReplaceScritp(strTxt).Replace("<span class=\"detail-time\">", "<span>");
            }
            else if (strTxt.IndexOf("linkedin.com") > 0)
            {
                // The removal is case-sensitive and affects every occurrence, including inside
                // URLs and attributes.
                strTxt = strTxt.Replace("linkedin", "");
                strTxt = ExeReplaceScritp(strTxt);
            }

            else if(strTxt.IndexOf("51job.com")>0)
            {
                // This branch uses its own script-removal routine instead of ExeReplaceScritp.
                strTxt = ExeReplaceScritpFor51Job(strTxt);
            }
            else if (strTxt.IndexOf("恒信人才网") > 0)
            {
                strTxt = ExeReplaceScritp(strTxt);
            }
            else if (strTxt.IndexOf("jobcn.com") > 0)
            {
                // Every ".js" substring is removed, not only script file extensions, which breaks
                // those references.
                strTxt = strTxt.Replace("jobcn.com", "").Replace(".js","");
            }
            else if (strTxt.IndexOf("zhaopin.cn") > 0)
            {
                // The trace-block truncation and class removals match the first branch, but here
                // the script removal runs before the class removals.
                int intx = strTxt.LastIndexOf("<!-- Trace Data Block End   -->");
                int inty = strTxt.LastIndexOf("</body></html>");
                if (intx > 0 && inty > intx)
                {
                    strTxt = strTxt.Substring(0, intx) + "</body></html>";
                }
                strTxt = ExeReplaceScritp(strTxt).Replace("<div class=\"summary\">", "<div>").Replace("<div class=\"summary\"", "<div class=\"summary\" style=\"height:0%\" ");
                strTxt = strTxt.Replace("class=\"dave-resDetail-hnoCont\"", "");
                strTxt = strTxt.Replace("class=\"km-ripple\"", "");
                strTxt = strTxt.Replace(".js", "").Replace("newResDetail.css", "").Replace("<div class=\"dave-resDetail-inner\">", "<div style=\"display: none\" class=\"dave-resDetail-inner\">").Replace("<p class=\"dave-resDetail-name\">", "<p class=\"dave-resDetail-name\"><br><br>").Replace("<span class=\"curStatus\">", "<span class=\"curStatus\"><br><br>");

                // When "IE=edge" is present, a UTF-8 meta tag is added after "<head>"; that
                // inserted "UTF-8" also makes the encoding test below pick UTF-8 for the file.
                if (strTxt.IndexOf("IE=edge") > 0)
                {
                    strTxt = strTxt.Replace("<head>", "<head><meta charset=\"UTF-8\">");
                }

            }

            // The three link labels are stripped only when all three appear; this applies to every
            // branch.
            if (strTxt.IndexOf("分组</a>") > 0 && strTxt.IndexOf("沟通记录</a>") > 0 && strTxt.IndexOf("推荐职位</a>") > 0)
            {
                strTxt = strTxt.Replace("分组</a>", "</a>").Replace("沟通记录</a>", "</a>").Replace("推荐职位</a>", "</a>");
            }
            // CreateNew throws if strFile already exists, so the caller must supply a fresh path.
            FileStream lsout = new FileStream(strFile, FileMode.CreateNew);
            // GB2312 is the default encoding. The checks below can replace the writer with a UTF-8
            // one on the same stream before anything is written.
            StreamWriter sw = new StreamWriter(lsout, Encoding.GetEncoding("GB2312"));

            // Only these three spellings of the charset name count; EncodingType is set only when
            // UTF-8 is chosen and otherwise keeps the caller's value.
            if (strTxt.IndexOf("UTF-8") > 0 || strTxt.IndexOf("utf-8") > 0 || strTxt.IndexOf("Utf-8") > 0)
            {
                EncodingType = "UTF8";
                sw = new StreamWriter(lsout, Encoding.UTF8);
            }
            else if (ispaste)
            {
                EncodingType = "UTF8";
                sw = new StreamWriter(lsout, Encoding.UTF8);
            }
            else if (strTxt.IndexOf("恒信人才网") > 0)
            {
                EncodingType = "UTF8";
                sw = new StreamWriter(lsout, Encoding.UTF8);
            }

            try
            {
                sw.WriteLine(strTxt);
                sw.Flush();
            }
            finally
            {
                // Closing the StreamWriter also closes the FileStream under it, so the second
                // Close has no further effect.
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }

                if (lsout != null)
                {
                    lsout.Close();
                    lsout = null;
                }
            }
        }
    }
}
