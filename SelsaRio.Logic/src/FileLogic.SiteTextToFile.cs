/*
 * Turns captured resume pages into files on disk, and for screenshots pulls a phone number and an
 * email address out by OCR. GetOCRPhoneAndEMail decodes a base64 PNG, crops a fixed region, saves
 * it as a JPEG, runs MODI OCR on it, repairs common misreads and passes the text to the
 * PribeTor.GetBaseInfo extractors. Its results come back through the two ref parameters. The
 * ExeTextToFile* methods take page HTML, cut or hide page regions with substring cuts and literal
 * replacements (most also run ExeReplaceScritp), and write the text to a path that must not exist
 * yet, since each opens it with FileMode.CreateNew. Most pick GB2312 or UTF-8 depending on whether
 * the text mentions UTF-8.
 */
using PribeTor;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Drawing;


namespace SelsaRio.Logic
{
    public partial class FileLogic:BaseLogic
    {
        /// <summary>
        /// 打开截图部分 提取手机号和邮箱
        /// </summary>
        private void GetOCRPhoneAndEMail(int iFlag, string strbase64,ref  string strRefPhone,ref string strRefEMail)
        {
            // Every failure is swallowed here. A ref value assigned before the failure keeps its
            // new value, and the other keeps whatever the caller passed in.
            try
            {

                // Only iFlag 5 and 201605 do any work. Any other value returns with both ref
                // parameters untouched.
                if (iFlag == 5)
                {
                    // A null or whitespace-only image skips OCR entirely in this branch.
                    if (strbase64 != null && strbase64.Trim() != "")
                    {
                        try
                        {
                            // Only this exact PNG data-URL prefix is stripped. Any other prefix
                            // reaches FromBase64String, which throws, and the catch below leaves
                            // the refs unchanged.
                            strbase64 = strbase64.Replace("data:image/png;base64,", "");
                            byte[] arr = Convert.FromBase64String(strbase64);
                            System.IO.MemoryStream ms = new System.IO.MemoryStream(arr);
                            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(ms);
                            // The crop starts 100 px down, uses the left half of the image and is
                            // 555 px tall. For a 1200×900 screenshot that is a 600×555 region
                            // covering rows 100 to 654.
                            int x = 0;
                            int y = 100;
                            int width = bmp.Width / 2;
                            int height = 555;
                            bmp = ImageOperation.Cut(bmp, x, y, width, height);
                            // The JPEG goes into the "file" folder under the application base
                            // directory, with a GUID name so that calls never overwrite each
                            // other. The folder must already exist, or Save fails and the outer
                            // catch ends the call.
                            string path = AppDomain.CurrentDomain.BaseDirectory + "file\\" + Guid.NewGuid().ToString() + ".jpg";
                            bmp.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);

                            // The document is created before the try so that the finally block can
                            // always close it.
                            MODI.Document doc = new MODI.Document();
                            MODI.Image imgDir = null;
                            MODI.Layout layout = null;
                            try
                            {
                                doc.Create(path);
                                StringBuilder txt = new StringBuilder();
                                // This branch recognises English text. The 201605 branch uses
                                // simplified Chinese instead.
                                doc.OCR(MODI.MiLANGUAGES.miLANG_ENGLISH, true, true);

                                // The layout text of every page is concatenated. A page that
                                // throws is skipped, so text from the other pages is still used.
                                for (int i = 0; i < doc.Images.Count; i++)
                                {
                                    try
                                    {
                                        imgDir = (MODI.Image)doc.Images[i];
                                        //设置文档布局分析对像的实例，使用人文档布局接口对象
                                        layout = imgDir.Layout;
                                        txt.Append(layout.Text);
                                    }
                                    catch (Exception ex)
                                    { }
                                }
                                string strOCR = txt.ToString();

                                //ClearHtml
                                ClearHtml clzph = new ClearHtml();
                                string strOCRClear = clzph.parsehtml1forliepine(strOCR).Replace("@utp.", "@vip.").Replace("©l", "@1").Replace("@l", "@1").Replace(":l", ":1").Replace("．", ".").Replace("卜", "h").Replace("＠", "@").Replace("'", "_").Replace("·", ".").Replace("了", "7").Replace("©", "@").Replace("0qq.com", "@qq.com").Replace("@hotmaii.com", "@hotmail.com");

                                string strPhone = "";
                                try
                                {
                                    // The first phone extractor is tried first. The second one is
                                    // used only when the first returns blank text.
                                    strPhone = PribeTor.GetBaseInfo.GetphoneZhaoPin1(strOCRClear);
                                    if (strPhone.Trim() == "")
                                    {
                                        strPhone = PribeTor.GetBaseInfo.Getphone51job(strOCRClear);
                                    }
                                    if (strPhone.Trim() != "")
                                    {
                                        // At each position the pattern removes one optional
                                        // character above 0xFF, followed by one optional ASCII
                                        // letter. In effect it strips all CJK characters and all
                                        // Latin letters. For example, "电话:12345ab" becomes
                                        // ":12345".
                                        strPhone = System.Text.RegularExpressions.Regex.Replace(strPhone, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                                        strRefPhone = strPhone.Trim();
                                    }
                                }
                                catch (Exception ex)
                                { }
                                try
                                {
                                    // In this branch the email is extracted only when this setting
                                    // returns "0". Otherwise strRefEMail keeps the caller's value.
                                    if (GlobalView.GetLPEmailAntoFlagParam() == "0")
                                    {
                                        string strEmail1 = PribeTor.GetBaseInfo.getEmailForLiePin(strOCRClear).ToString();
                                        if (strEmail1 != "")
                                        {
                                            // The text is lowercased before the label search, so
                                            // "Email", "EMAIL" and "email" all match the same
                                            // check.
                                            strEmail1 = strEmail1.ToLower();
                                            if (strEmail1.IndexOf("电子邮件") >= 0)
                                            {
                                                int i = strEmail1.IndexOf("电子邮件");
                                                strEmail1 = strEmail1.Substring(i + 4, strEmail1.Length - i - 4);
                                            }
                                            else if (strEmail1.IndexOf("email") >= 0)
                                            {
                                                int i = strEmail1.IndexOf("email");
                                                strEmail1 = strEmail1.Substring(i + 5, strEmail1.Length - i - 5);
                                            }
                                            else if (strEmail1.IndexOf("e-mail") >= 0)
                                            {
                                                int i = strEmail1.IndexOf("e-mail");
                                                strEmail1 = strEmail1.Substring(i + 6, strEmail1.Length - i - 6);
                                            }
                                            else if (strEmail1.IndexOf("邮件") >= 0)
                                            {
                                                int i = strEmail1.IndexOf("邮件");
                                                // This short label is cut only when at least six
                                                // characters start at its index. With a length of
                                                // 10, an index of 4 is cut but an index of 5 leaves
                                                // the text as is.
                                                if (i < strEmail1.Length - 5)
                                                {
                                                    strEmail1 = strEmail1.Substring(i + 2, strEmail1.Length - i - 2);
                                                }
                                            }
                                        }
                                        // The phrase is removed wherever it appears, even when no
                                        // label matched above.
                                        strEmail1 = strEmail1.Replace("目前正在找工作", "");
                                        // This handles a phone number glued in front of the
                                        // address. The text must start with the phone, the phone
                                        // must not be the local part itself, and @139.com
                                        // addresses are excluded, so their leading digits are
                                        // kept.
                                        if (strEmail1.Trim() != "" && strPhone.Trim() != "" && strEmail1.IndexOf(strPhone) == 0 && strEmail1.IndexOf(strPhone + "@") != 0 && strEmail1.IndexOf("@139.com") < 0)
                                        {
                                            if (strEmail1.Length > 13)
                                            {
                                                strEmail1 = strEmail1.Substring(11, strEmail1.Length - 11);
                                            }
                                            int kk = strEmail1.IndexOf("@");
                                            // If the local part is still longer than 15
                                            // characters, every occurrence of the phone is deleted
                                            // and a trailing ".coml" is repaired.
                                            if (kk > 0 && strEmail1.Substring(0, kk).Length > 15)
                                            {
                                                strEmail1 = strEmail1.Replace(strPhone, "").Replace(".coml", ".com");
                                            }
                                        }
                                        else if (strPhone.Trim() != "" && strEmail1.Trim() != "" && strEmail1.IndexOf(strPhone + "@") < 0 && strEmail1.IndexOf(strPhone) > 0)
                                        {
                                            int tt = strEmail1.IndexOf(strPhone);
                                            if (strEmail1.Length - tt - strPhone.Length > 0)
                                            {
                                                strEmail1 = strEmail1.Substring(tt + strPhone.Length, strEmail1.Length - tt - strPhone.Length);
                                            }

                                        }
                                        if (strEmail1.Trim() != "")
                                        {
                                            strEmail1 = strEmail1.ToLower();
                                            if (strEmail1.IndexOf("@qq.com") > 0)
                                            {
                                                strEmail1 = strEmail1.Replace("o", "0");
                                            }
                                            // A doubled dot anywhere after the first character is
                                            // read as an underscore.
                                            if (strEmail1.IndexOf("..") > 0)
                                            {
                                                strEmail1 = strEmail1.Replace("..", "_");
                                            }
                                            if (strEmail1.IndexOf("ari") > 0 && strEmail1.IndexOf("an") < 0)
                                            {
                                                strEmail1 = strEmail1.Replace("ari", "an");
                                            }
                                            strEmail1 = strEmail1.Replace(".c0m", ".com");
                                            strRefEMail = strEmail1.Trim();
                                            strRefEMail = strRefEMail.Trim();
                                            // A leading "e44" is removed only from results longer
                                            // than five characters.
                                            if (strRefEMail.Length > 5 && strRefEMail.Substring(0, 3) == "e44")
                                            {
                                                strRefEMail = strRefEMail.Substring(3, strRefEMail.Length - 3);
                                                strEmail1 = strRefEMail;
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                { }

                            }
                            catch (Exception ex)
                            { }
                            finally
                            {
                                // Close(false) discards the OCR results instead of saving them
                                // into the JPEG. Clearing the variables then releases the COM
                                // references.
                                doc.Close(false);
                                layout = null;
                                imgDir = null;
                                doc = null;
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                }
                else if (iFlag == 201605)
                {
                    // Unlike branch 5, there is no null check here. A null image throws inside the
                    // outer try, and the call ends with both refs unchanged.
                    if (strbase64.Trim() != "")
                    {
                        try
                        {
                            strbase64 = strbase64.Replace("data:image/png;base64,", "");
                            byte[] arr = Convert.FromBase64String(strbase64);
                            System.IO.MemoryStream ms = new System.IO.MemoryStream(arr);
                            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(ms);
                            int x = 0;
                            int y = 100;
                            // This branch crops the full width and 655 rows, starting 100 px down.
                            // A 1200-pixel-wide screenshot gives a 1200×655 region.
                            int width = bmp.Width;
                            int height = 655;
                            bmp = ImageOperation.Cut(bmp, x, y, width, height);
                            string path = AppDomain.CurrentDomain.BaseDirectory + "file\\" + Guid.NewGuid().ToString() + ".jpg";
                            bmp.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);

                            MODI.Document doc = new MODI.Document();
                            MODI.Image imgDir = null;
                            MODI.Layout layout = null;
                            try
                            {
                                doc.Create(path);
                                StringBuilder txt = new StringBuilder();
                                // Simplified Chinese recognition is used here, while branch 5 uses
                                // English.
                                doc.OCR(MODI.MiLANGUAGES.miLANG_CHINESE_SIMPLIFIED, true, true);

                                for (int i = 0; i < doc.Images.Count; i++)
                                {
                                    try
                                    {
                                        imgDir = (MODI.Image)doc.Images[i];
                                        //设置文档布局分析对像的实例，使用人文档布局接口对象
                                        layout = imgDir.Layout;
                                        txt.Append(layout.Text);
                                    }
                                    catch (Exception ex)
                                    { }
                                }
                                string strOCR = txt.ToString();

                                //ClearHtml
                                ClearHtml clzph = new ClearHtml();
                                // These are the same repairs as in branch 5, minus the two final
                                // domain fixes for the qq and hotmail addresses.
                                string strOCRClear = clzph.parsehtml1forliepine(strOCR).Replace("@utp.", "@vip.").Replace("©l", "@1").Replace("@l", "@1").Replace(":l", ":1").Replace("．", ".").Replace("卜", "h").Replace("＠", "@").Replace("'", "_").Replace("·", ".").Replace("了", "7").Replace("©", "@");

                                string strPhone = "";
                                try
                                {
                                    // The phone fallback chain and the character stripping are
                                    // identical to branch 5.
                                    strPhone = PribeTor.GetBaseInfo.GetphoneZhaoPin1(strOCRClear);
                                    if (strPhone.Trim() == "")
                                    {
                                        strPhone = PribeTor.GetBaseInfo.Getphone51job(strOCRClear);
                                    }
                                    if (strPhone.Trim() != "")
                                    {
                                        strPhone = System.Text.RegularExpressions.Regex.Replace(strPhone, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                                        strRefPhone = strPhone.Trim();
                                    }
                                }
                                catch (Exception ex)
                                { }
                                try
                                {
                                    // Unlike branch 5, extraction here is not gated by the email
                                    // setting. It always runs once the phone step has finished.
                                    string strEmail1 = PribeTor.GetBaseInfo.getEmailForLiePin(strOCRClear).ToString();
                                    if (strEmail1 != "")
                                    {
                                        strEmail1 = strEmail1.ToLower();
                                        if (strEmail1.IndexOf("电子邮件") >= 0)
                                        {
                                            int i = strEmail1.IndexOf("电子邮件");
                                            strEmail1 = strEmail1.Substring(i + 4, strEmail1.Length - i - 4);
                                        }
                                        else if (strEmail1.IndexOf("email") >= 0)
                                        {
                                            int i = strEmail1.IndexOf("email");
                                            strEmail1 = strEmail1.Substring(i + 5, strEmail1.Length - i - 5);
                                        }
                                        else if (strEmail1.IndexOf("e-mail") >= 0)
                                        {
                                            int i = strEmail1.IndexOf("e-mail");
                                            strEmail1 = strEmail1.Substring(i + 6, strEmail1.Length - i - 6);
                                        }
                                        else if (strEmail1.IndexOf("邮件") >= 0)
                                        {
                                            int i = strEmail1.IndexOf("邮件");
                                            if (i < strEmail1.Length - 5)
                                            {
                                                strEmail1 = strEmail1.Substring(i + 2, strEmail1.Length - i - 2);
                                            }
                                        }
                                    }
                                    // From here on the label stripping and the phone-separation
                                    // rules match branch 5. The o/0, double-dot and "ari" repairs
                                    // are not applied.
                                    strEmail1 = strEmail1.Replace("目前正在找工作", "");
                                    if (strEmail1.Trim() != "" && strPhone.Trim() != "" && strEmail1.IndexOf(strPhone) == 0 && strEmail1.IndexOf(strPhone + "@") != 0 && strEmail1.IndexOf("@139.com") < 0)
                                    {
                                        if (strEmail1.Length > 13)
                                        {
                                            strEmail1 = strEmail1.Substring(11, strEmail1.Length - 11);
                                        }
                                        int kk = strEmail1.IndexOf("@");
                                        if (kk > 0 && strEmail1.Substring(0, kk).Length > 15)
                                        {
                                            strEmail1 = strEmail1.Replace(strPhone, "").Replace(".coml", ".com");
                                        }
                                    }
                                    else if (strPhone.Trim() != "" && strEmail1.Trim() != "" && strEmail1.IndexOf(strPhone + "@") < 0 && strEmail1.IndexOf(strPhone) > 0)
                                    {
                                        int tt = strEmail1.IndexOf(strPhone);
                                        if (strEmail1.Length - tt - strPhone.Length > 0)
                                        {
                                            strEmail1 = strEmail1.Substring(tt + strPhone.Length, strEmail1.Length - tt - strPhone.Length);
                                        }

                                    }
                                    if (strEmail1.Trim() != "")
                                    {
                                        // The result is only trimmed and stripped of a leading
                                        // "e44". It is lowercase only because of the ToLower call
                                        // in the label step.
                                        strRefEMail = strEmail1.Trim();
                                        strRefEMail = strRefEMail.Trim();
                                        if (strRefEMail.Length > 5 && strRefEMail.Substring(0, 3) == "e44")
                                        {
                                            strRefEMail = strRefEMail.Substring(3, strRefEMail.Length - 3);
                                            strEmail1 = strRefEMail;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                { }

                            }
                            catch (Exception ex)
                            { }
                            finally
                            {
                                doc.Close(false);
                                layout = null;
                                imgDir = null;
                                doc = null;
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                }

            }
            catch (Exception ex)
            { }
        }

    

        /// <summary>
        /// strTxt is passed by ref, so the caller receives the cleaned and trimmed HTML. The site
        /// marker must appear after index 0; a match at position 0 is ignored.
        /// </summary>
        private void ExeTextToFileForLiepin(ref string strTxt, string strFile)
        {
            // Guide-layer cells and one margin-styled element are hidden with display:none instead
            // of being removed. The markup around them therefore stays intact.
            if (strTxt.IndexOf("猎聘") > 0)
            {
                //去掉脚注
                strTxt = strTxt.Replace("workexps", "").Replace("<td data-selector=\"guidelayer\">", "<td style=\"display:none\" data-selector=\"guidelayer\">");
                strTxt = strTxt.Replace("style=\"margin-right: 14px;\"", "style=\"margin-right: 14px;display:none\"");
                strTxt = strTxt.Replace("class=\"cloud-text\"", "");

                // Two cut points are possible. If the end-of-shield comment comes before the
                // similar-talent comment, everything from it through the footer close is removed.
                // Otherwise only the footer element is removed.
                int i = strTxt.IndexOf("<!-- 屏蔽简历判断截止处 -->");
                int yunSiIndex = strTxt.IndexOf("<!-- 相似人才 -->");
                int k = strTxt.IndexOf("<footer");
                int j = strTxt.IndexOf("</footer>");
                // If the similar-talent comment is missing, yunSiIndex is -1, so i < yunSiIndex
                // fails and the plain footer cut is used.
                if (i > 0 && i < yunSiIndex && j > i)
                {
                    // The 9 is the length of "</footer>". With i = 100, j = 500 and a length of
                    // 2000, characters 0–99 and 509–1999 are kept.
                    strTxt = strTxt.Substring(0, i) + strTxt.Substring(j + 9, strTxt.Length - j - 9);
                }
                else if (k > 0 && j > k)
                {
                    strTxt = strTxt.Substring(0, k) + strTxt.Substring(j + 9, strTxt.Length - j - 9);
                }
                //去掉替换
                strTxt = ExeReplaceScritp(strTxt);
            }
            //写网页到临时文件
            System.IO.FileStream fs = new FileStream(strFile, FileMode.CreateNew);
            // The file is created before the try, so an existing path throws here and no stream is
            // left open. GB2312 is the default encoding.
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("GB2312"));
            // Any of these three spellings appearing after index 0, such as in a meta charset,
            // switches the writer to UTF-8. Other casings are not matched.
            if (strTxt.IndexOf("UTF-8") > 0 || strTxt.IndexOf("utf-8") > 0 || strTxt.IndexOf("Utf-8") > 0)
            {
                sw = new StreamWriter(fs, System.Text.Encoding.UTF8);
            }
            try
            {
                // Text before the resume marker is dropped, unless the page contains the excluded
                // domain, where the marker is at the wrong place.
                int index = strTxt.IndexOf("中文简历");
                if (index > 0 && strTxt.IndexOf("www.xmrc.com.cn") < 0)     //厦门人才网截屏这里误提取错位置
                {
                    strTxt = strTxt.Substring(index, strTxt.Length - index);
                }
                // Everything from the sidebar div to the end is dropped, closing tags included.
                // The index is searched in the already-trimmed text.
                index = strTxt.IndexOf("<div class=\"side\" style=\"\">");
                if (index > 0)
                {
                    strTxt = strTxt.Substring(0, index);
                }
                sw.WriteLine(strTxt);
                sw.Flush();
            }
            finally
            {
                // Closing the writer also closes fs. The second Close on the stream is harmless,
                // because Stream.Close may be called repeatedly.
                if (sw != null)
                {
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
        /// <summary>
        /// strTxt is not ref here, so the caller's string stays unchanged. There is no cloud-text
        /// removal and no shield/similar-talent cut; only the plain footer cut applies.
        /// </summary>
        private void ExeTextToFileForLiepinEncoding(string strTxt, string strFile, ref string strEncoding)
        {
            if (strTxt.IndexOf("猎聘") > 0)
            {
                //去掉脚注
                strTxt = strTxt.Replace("workexps", "").Replace("<td data-selector=\"guidelayer\">", "<td style=\"display:none\" data-selector=\"guidelayer\">");
                strTxt = strTxt.Replace("style=\"margin-right: 14px;\"", "style=\"margin-right: 14px;display:none\"");
                int k = strTxt.IndexOf("<footer");
                int j = strTxt.IndexOf("</footer>");
                if (k > 0 && j > k)
                {
                    strTxt = strTxt.Substring(0, k) + strTxt.Substring(j + 9, strTxt.Length - j - 9);
                }
                //去掉替换
                strTxt = ExeReplaceScritp(strTxt);
            }
            //写网页到临时文件
            System.IO.FileStream fs = new FileStream(strFile, FileMode.CreateNew);
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("GB2312"));
            // strEncoding is set to "UTF8" only when UTF-8 is detected. Otherwise the caller's
            // value is left as it was, while the file is written as GB2312.
            if (strTxt.IndexOf("UTF-8") > 0 || strTxt.IndexOf("utf-8") > 0 || strTxt.IndexOf("Utf-8") > 0)
            {
                strEncoding = "UTF8";
                sw = new StreamWriter(fs, System.Text.Encoding.UTF8);
            }
            try
            {
                // The resume-marker cut has no domain exception in this method.
                int index = strTxt.IndexOf("中文简历");
                if (index > 0)
                {
                    strTxt = strTxt.Substring(index, strTxt.Length - index);
                }
                index = strTxt.IndexOf("<div class=\"side\" style=\"\">");
                if (index > 0)
                {
                    strTxt = strTxt.Substring(0, index);
                }
                sw.WriteLine(strTxt);
                sw.Flush();
            }
            finally
            {
                if (sw != null)
                {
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

        /// <summary>
        /// The site cleanup matches ExeTextToFileForLiepinEncoding, but the output is always UTF-8,
        /// whatever the content says.
        /// </summary>
        private void ExeTextToFileForUTF8Encoding(string strTxt, string strFile, ref string strEncoding)
        {
            if (strTxt.IndexOf("猎聘") > 0)
            {
                //去掉脚注
                strTxt = strTxt.Replace("workexps", "").Replace("<td data-selector=\"guidelayer\">", "<td style=\"display:none\" data-selector=\"guidelayer\">");
                strTxt = strTxt.Replace("style=\"margin-right: 14px;\"", "style=\"margin-right: 14px;display:none\"");
                int k = strTxt.IndexOf("<footer");
                int j = strTxt.IndexOf("</footer>");
                if (k > 0 && j > k)
                {
                    strTxt = strTxt.Substring(0, k) + strTxt.Substring(j + 9, strTxt.Length - j - 9);
                }
                //去掉替换
                strTxt = ExeReplaceScritp(strTxt);
            }
            //写网页到临时文件
            System.IO.FileStream fs = new FileStream(strFile, FileMode.CreateNew);
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("GB2312"));
            // strEncoding is always reported as "UTF8" here, which matches the writer created on
            // the next line.
            strEncoding = "UTF8";
            sw = new StreamWriter(fs, System.Text.Encoding.UTF8);
            
            try
            {
                int index = strTxt.IndexOf("中文简历");
                if (index > 0)
                {
                    strTxt = strTxt.Substring(index, strTxt.Length - index);
                }
                index = strTxt.IndexOf("<div class=\"side\" style=\"\">");
                if (index > 0)
                {
                    strTxt = strTxt.Substring(0, index);
                }
                sw.WriteLine(strTxt);
                sw.Flush();
            }
            finally
            {
                if (sw != null)
                {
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

        /// <summary>
        /// Pages with the first domain marker lose every lowercase "linkedin", URLs included. After
        /// ExeReplaceScritp they also lose the footer; in this method the footer cut comes last.
        /// Pages with either of the other two markers only get ExeReplaceScritp, and all other
        /// pages get just the common cuts below.
        /// </summary>
        private void ExeTextToFileForlinkedin(string strTxt, string strFile)
        {
            if (strTxt.IndexOf("linkedin.com") > 0)
            {
                //去掉脚注
                strTxt = strTxt.Replace("linkedin", "");
                //去掉替换
                strTxt = ExeReplaceScritp(strTxt);
                int i = strTxt.IndexOf("<footer");
                int j = strTxt.IndexOf("</footer>");
                if (i > 0 && j > i)
                {
                    // The arithmetic matches the other footer cuts: i = 50 and j = 300 keep
                    // characters 0–49 and everything from 309 on.
                    strTxt = strTxt.Substring(0, i) + strTxt.Substring(j + 9, strTxt.Length - j - 9);
                }
            }
            else if (strTxt.IndexOf("猎聘") > 0)
            {
                //去掉替换
                strTxt = ExeReplaceScritp(strTxt);
            }
            else if (strTxt.IndexOf("恒信人才网") > 0)
            {
                //去掉替换
                strTxt = ExeReplaceScritp(strTxt);
            }
            //写网页到临时文件
            System.IO.FileStream fs = new FileStream(strFile, FileMode.CreateNew);
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("GB2312"));
            //增加UTF8 编码
            if (strTxt.IndexOf("UTF-8") > 0 || strTxt.IndexOf("utf-8") > 0 || strTxt.IndexOf("Utf-8") > 0)
            {
                sw = new StreamWriter(fs, System.Text.Encoding.UTF8);
            }
            try
            {
                int index = strTxt.IndexOf("中文简历");
                if (index > 0)
                {
                    strTxt = strTxt.Substring(index, strTxt.Length - index);
                }
                index = strTxt.IndexOf("<div class=\"side\" style=\"\">");
                if (index > 0)
                {
                    strTxt = strTxt.Substring(0, index);
                }
                sw.WriteLine(strTxt);
                sw.Flush();
            }
            finally
            {
                if (sw != null)
                {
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


        private void ExeTextToFileForZhaoPin(string strTxt, string strFile)
        {
            // Both searches use the last occurrence. The cut removes from the marker up to, but
            // not including, the final </body>. With i = 800 and j = 1500, characters 0–799 are
            // kept, followed by the text from 1500 on, so </body> survives.
            int i = strTxt.LastIndexOf("保存到我的电脑");
            int j = strTxt.LastIndexOf("</body>");
            if (i > 0 && j > i)
            {
                strTxt = strTxt.Substring(0, i) + strTxt.Substring(j, strTxt.Length - j);
            }
            strTxt = strTxt.Replace("class=\"dave-resDetail-hnoCont\"", "");
            strTxt = strTxt.Replace("class=\"km-ripple\"", "");

            // The order of the two summary replacements matters. The exact tag "<div
            // class=\"summary\">" first becomes a plain "<div>". The second rule can then only
            // match summary divs that carry further attributes, and it collapses them with
            // height:0%.
            strTxt = ExeReplaceScritp(strTxt).Replace("<div class=\"summary\">", "<div>").Replace("<div class=\"summary\"", "<div class=\"summary\" style=\"height:0%\" ");

            //写网页到临时文件
            System.IO.FileStream fs = new FileStream(strFile, FileMode.CreateNew);
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("GB2312"));
            if (strTxt.IndexOf("UTF-8") > 0 || strTxt.IndexOf("utf-8") > 0 || strTxt.IndexOf("Utf-8") > 0)
            {
                sw = new StreamWriter(fs, System.Text.Encoding.UTF8);
            }

            try
            {
                int index = strTxt.IndexOf("中文简历");
                if (index > 0)
                {
                    strTxt = strTxt.Substring(index, strTxt.Length - index);
                }
                index = strTxt.IndexOf("<div class=\"side\" style=\"\">");
                if (index > 0)
                {
                    strTxt = strTxt.Substring(0, index);
                }
                sw.WriteLine(strTxt);
                sw.Flush();
            }
            finally
            {
                if (sw != null)
                {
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

        /// <summary>
        /// This is the same cleanup as ExeTextToFileForZhaoPin, without the save-marker cut.
        /// Because strTxt is ref, the caller also gets the cleaned and trimmed text.
        /// </summary>
        private void ExeTextToFileForZhaoPin1(ref string strTxt, string strFile)
        {
            strTxt = strTxt.Replace("class=\"dave-resDetail-hnoCont\"", "");
            strTxt = strTxt.Replace("class=\"km-ripple\"", "");

            strTxt = ExeReplaceScritp(strTxt).Replace("<div class=\"summary\">", "<div>").Replace("<div class=\"summary\"", "<div class=\"summary\" style=\"height:0%\" ");

            //写网页到临时文件
            System.IO.FileStream fs = new FileStream(strFile, FileMode.CreateNew);
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("GB2312"));
            if (strTxt.IndexOf("UTF-8") > 0 || strTxt.IndexOf("utf-8") > 0 || strTxt.IndexOf("Utf-8") > 0)
            {
                sw = new StreamWriter(fs, System.Text.Encoding.UTF8);
            }

            try
            {
                int index = strTxt.IndexOf("中文简历");
                if (index > 0)
                {
                    strTxt = strTxt.Substring(index, strTxt.Length - index);
                }
                index = strTxt.IndexOf("<div class=\"side\" style=\"\">");
                if (index > 0)
                {
                    strTxt = strTxt.Substring(0, index);
                }
                sw.WriteLine(strTxt);
                sw.Flush();
            }
            finally
            {
                if (sw != null)
                {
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

        private void ExeTextToFileForhighpin(string strTxt, string strFile)
        {
            // The same last-marker cut as in ExeTextToFileForZhaoPin keeps the final </body> in
            // place.
            int i = strTxt.LastIndexOf("保存到我的电脑");
            int j = strTxt.LastIndexOf("</body>");
            if (i > 0 && j > i)
            {
                strTxt = strTxt.Substring(0, i) + strTxt.Substring(j, strTxt.Length - j);
            }

            // After ExeReplaceScritp, the detail-time span loses its class, and its content stays.
            strTxt = ExeReplaceScritp(strTxt).Replace("<span class=\"detail-time\">", "<span>");

            //写网页到临时文件
            System.IO.FileStream fs = new FileStream(strFile, FileMode.CreateNew);
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("GB2312"));
            if (strTxt.IndexOf("UTF-8") > 0 || strTxt.IndexOf("utf-8") > 0 || strTxt.IndexOf("Utf-8") > 0)
            {
                sw = new StreamWriter(fs, System.Text.Encoding.UTF8);
            }

            try
            {
                int index = strTxt.IndexOf("中文简历");
                if (index > 0)
                {
                    strTxt = strTxt.Substring(index, strTxt.Length - index);
                }
                index = strTxt.IndexOf("<div class=\"side\" style=\"\">");
                if (index > 0)
                {
                    strTxt = strTxt.Substring(0, index);
                }
                sw.WriteLine(strTxt);
                sw.Flush();
            }
            finally
            {
                if (sw != null)
                {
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

        /// <summary>
        /// strTxt is ref. Only the footer or menu cuts are applied: there is no ExeReplaceScritp
        /// and no resume-marker or sidebar trimming. The writer uses StreamWriter's default UTF-8
        /// without a byte order mark, whatever the page declares.
        /// </summary>
        private void ExeTextToFile1(ref string strTxt, string strFile)
        {
            if (strTxt.IndexOf("猎聘") > 0)
            {
                //去掉脚注
                strTxt = strTxt.Replace("workexps", "");
                int i = strTxt.IndexOf("<footer");
                int j = strTxt.IndexOf("</footer>");
                if (i > 0 && j > i)
                {
                    strTxt = strTxt.Substring(0, i) + strTxt.Substring(j + 9, strTxt.Length - j - 9);
                }
            }
            else if (strTxt.IndexOf("51job.com") > 0)
            {
                //去掉脚注
                int i = strTxt.IndexOf("<div id=\"divMainMenuElf\" class=\"MenuContentCssFolder\"");
                int j = strTxt.IndexOf(">返回顶部</div></div>");
                // The menu block is removed only when its end follows its start within 6000
                // characters. A distant match is treated as a different element and left in place.
                if (i > 0 && j > i && j - i < 6000)
                {
                    // The 17 is the length of the end marker ">返回顶部</div></div>". With i = 200 and
                    // j = 3000, characters 0–199 are kept, followed by the text from 3017 on.
                    strTxt = strTxt.Substring(0, i) + strTxt.Substring(j + 17, strTxt.Length - j - 17);
                }
            }
            //写网页到临时文件
            System.IO.FileStream fs = new FileStream(strFile, FileMode.CreateNew);
            StreamWriter sw = new StreamWriter(fs);
            try
            {
                sw.WriteLine(strTxt);
                sw.Flush();
            }
            finally
            {
                if (sw != null)
                {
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
