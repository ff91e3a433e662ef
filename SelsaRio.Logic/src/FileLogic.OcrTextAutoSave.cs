/*
 * Turns a captured resume page's HTML into a cleaned file on disk. It picks one branch by finding
 * marker text in the page. Three branches also decode a base64 PNG screenshot, crop it, save it as
 * a JPEG and run MODI OCR on it. Phone and email text pulled from the OCR result is returned
 * through the ref parameters and spliced into the HTML after known labels. Most branches then cut
 * trailing page regions and pass the HTML through ExeReplaceScritp or ExeReplaceScritpFor51Job.
 * The text is then written to a new file, with the encoding chosen from the content or the paste
 * flag and reported through EncodingType.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Web;
using System.Text.RegularExpressions;
using LsDataAccess;
using Microsoft.Win32;
using System.Linq;
using System.Runtime.InteropServices;

using System.Net.Mail;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 文件夹逻辑层
    /// </summary>
    public partial class FileLogic : BaseLogic
    {


        #region 猎频，脉脉，智联等WEB自动保存改为本地进程处理
        /// <summary>
        /// Branches are tested top to bottom and only the first match runs, so a page holding both
        /// "智联简历" and "zhaopin.cn" only gets the first cleanup. Every test uses IndexOf(...) &gt;
        /// 0, so a marker at position 0 is not detected. EncodingType, strRefPhone and strRefEMail
        /// are only assigned on some paths; on every other path the caller's values stay as passed.
        /// Temptable inserts happen only when GlobalView.GetDemoSystemFlagParam() returns "1".
        /// </summary>
        private void ExeTextToFileForLiePinAutoSave(string strTxt, string strFile, ref string EncodingType, bool ispaste, string strbase64, ref string strRefPhone, ref string strRefEMail)
        {
            if (strTxt.IndexOf("智联简历") > 0)
            {
                // LastIndexOf is used so the cut starts at the final trace-block marker, not an
                // earlier copy.
                int startPosition = strTxt.LastIndexOf("<!-- Trace Data Block End   -->");
                int endPosition = strTxt.LastIndexOf("</body></html>");
                // Both markers must be found, with the closing tags after the trace marker. For
                // example, start 5000 and end 9000 keep the first 5000 characters and then
                // re-append "</body></html>". Otherwise the page is left whole.
                if (startPosition > 0 && endPosition > startPosition)
                {
                    strTxt = strTxt.Substring(0, startPosition) + "</body></html>";
                }
                // Removing these class attributes means stylesheet rules keyed to those classes no
                // longer match the elements.
                strTxt = strTxt.Replace("class=\"dave-resDetail-hnoCont\"", "");
                strTxt = strTxt.Replace("class=\"km-ripple\"", "");
                // The exact "<div class=\"summary\">" is rewritten first, so the second Replace
                // only reaches summary divs whose class attribute is followed by more attributes
                // rather than by ">".
                strTxt = ExeReplaceScritp(strTxt).Replace("<div class=\"summary\">", "<div>").Replace("<div class=\"summary\"", "<div class=\"summary\" style=\"height:0%\" ");
            }
            else if (strTxt.IndexOf("脉脉") > 0 && strTxt.IndexOf("maimai.c") > 0)
            {
                // The first of three cuts removes everything from the headerWarp div up to the
                // PCcontainer div. It only runs when both are found and in that order.
                int startPosition = strTxt.IndexOf("<div class=\"headerWarp\"");
                int endPosition = strTxt.IndexOf("<div class=\"PCcontainer clearfix\"");
                if (startPosition > 0 && endPosition > startPosition)
                {
                    // The text before the start marker is joined to the text from the end marker
                    // onward. With start 100, end 400 and length 1000, 100 + 600 = 700 characters
                    // remain.
                    strTxt = strTxt.Substring(0, startPosition) + strTxt.Substring(endPosition, strTxt.Length - endPosition);
                }
                // Positions are searched again in the already-shortened text, because the earlier
                // cut moved every later index.
                startPosition = strTxt.IndexOf("<div class=\"text-center p-y-5 m-t\"");
                endPosition = strTxt.IndexOf("<div class=\"feed_detail_panel\"");
                if (startPosition > 0 && endPosition > startPosition)
                {
                    strTxt = strTxt.Substring(0, startPosition) + strTxt.Substring(endPosition, strTxt.Length - endPosition);
                }
                // The previous cut keeps the feed_detail_panel div at the start of its tail, so
                // this search finds it and removes the span from there to the panel-default div.
                startPosition = strTxt.IndexOf("<div class=\"feed_detail_panel\"");
                endPosition = strTxt.IndexOf("<div class=\"panel-default\"");
                if (startPosition > 0 && endPosition > startPosition)
                {
                    strTxt = strTxt.Substring(0, startPosition) + strTxt.Substring(endPosition, strTxt.Length - endPosition);
                }
                // Everything from this text onward is dropped, and the closing tags are
                // re-appended so the document still ends properly.
                startPosition = strTxt.IndexOf("人点评过");
                if (startPosition > 0)
                {
                    strTxt = strTxt.Substring(0, startPosition) + "</body></html>";
                }
                // Each "<img" becomes the replacement text shown, which carries an inline
                // display:none style.
                strTxt = strTxt.Replace("<img", "<img <img style=\"display:none\" ");
            }
            else if (strTxt.IndexOf("www.51jingying.com") > 0)
            {
                #region 51job
                // OCR runs only when a screenshot string was supplied. A blank or whitespace-only
                // value skips straight to the HTML cleanup, and strbase64 must not be null because
                // Trim is called on it.
                if (strbase64.Trim() != "")
                {
                    LsDataAccess.TDataAccess DataAccess = new TDataAccess();
                    string strDataSql = "";
                    try
                    {                       
                        // Only this PNG data-URL prefix is stripped. Any other prefix stays in the
                        // string, FromBase64String then throws FormatException, and the outer
                        // catch absorbs it.
                        strbase64 = strbase64.Replace("data:image/png;base64,", "");
                        byte[] arr = Convert.FromBase64String(strbase64);
                        System.IO.MemoryStream ms = new System.IO.MemoryStream(arr);
                        System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(ms);

                        // The crop rectangle starts 5 px in and 100 px down. Its width is computed
                        // with integer division first: width 1000 gives 1000/4 = 250, times 3 =
                        // 750, and width 1003 also gives 750. The height is fixed at 555.
                        int x = 5;
                        int y = 100;
                        int width = bmp.Width / 4 * 3;
                        int height = 555;
                        bmp = ImageOperation.Cut(bmp, x, y, width, height);

                        // A new GUID per call gives each screenshot its own JPEG under the "file"
                        // folder of the application base directory. If the folder does not exist,
                        // Save throws and the outer catch handles it.
                        string Sourcefilename = System.AppDomain.CurrentDomain.BaseDirectory + "file\\" + Guid.NewGuid().ToString() + ".jpg";
                        bmp.Save(Sourcefilename, System.Drawing.Imaging.ImageFormat.Jpeg);

                        // The COM type is created from the fixed CLSID and cast with "as", so doc
                        // is null when the created object is not a MODI.Document.
                        Type t = Type.GetTypeFromCLSID(new Guid("40942A6C-1520-4132-BDF8-BDC1F71F547B"));
                        MODI.Document doc = Activator.CreateInstance(t) as MODI.Document;                        

                        try
                        {
                            // The OCR document is opened from the JPEG just saved, so the save
                            // must come before Create.
                            doc.Create(Sourcefilename);                           
                            StringBuilder SBText = new StringBuilder();
                            
                            // This branch recognises English text only.
                            doc.OCR(MODI.MiLANGUAGES.miLANG_ENGLISH, true, true);
                            // Text from each image's layout is appended with no separator. A
                            // failure on one image is swallowed so the remaining images still
                            // contribute.
                            for (int i = 0; i < doc.Images.Count; i++)
                            {
                                try
                                {
                                    MODI.Image image = (MODI.Image)doc.Images[i];
                                    MODI.Layout layout = image.Layout;
                                    SBText.Append(layout.Text);    //这里得到图像的文字识别信息
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                            string hhhhh = SBText.ToString();
                            PribeTor.ClearHtml clearHtml = new PribeTor.ClearHtml();
                            // The OCR text is cleaned by parsehtml1forliepine, then common
                            // misreads are mapped back to characters, such as full-width dot and
                            // at-sign to ASCII, "了" to "7" and "0qq.com" to "@qq.com". Order
                            // matters: "©l" is replaced before bare "©", so "©l" ends as "@1"
                            // rather than "@l". Apostrophes become underscores.
                            string hhhhhh = clearHtml.parsehtml1forliepine(hhhhh).Replace("@utp.", "@vip.").Replace("©l", "@1").Replace("@l", "@1").Replace(":l", ":1").Replace("．", ".").Replace("卜", "h").Replace("＠", "@").Replace("'", "_").Replace("·", ".").Replace("了", "7").Replace("©", "@").Replace("0qq.com", "@qq.com").Replace("@hotmaii.com", "@hotmail.com");
                            // In demo mode the cleaned OCR text is stored in temptable, with
                            // single quotes doubled to fit the SQL string literal.
                            if (GlobalView.GetDemoSystemFlagParam() == "1")
                            {
                                strDataSql = "insert into temptable (f1) values ('" + hhhhhh.Replace("'", "''") + "')";
                                DataAccess.ExecuteNonQuery(strDataSql);
                            }
                            
                            string strRefPhone1 = "";
                            try
                            {
                          
                                // The second extractor is tried only when the first returns blank
                                // text.
                                strRefPhone1 = PribeTor.GetBaseInfo.GetphoneZhaoPin1(hhhhhh);
                                if (strRefPhone1.Trim() == "")
                                {
                                    strRefPhone1 = PribeTor.GetBaseInfo.Getphone51job(hhhhhh);
                                }
                                if (strRefPhone1.Trim() != "")
                                {

                                    // Both parts of the pattern are optional, so every character
                                    // above 0xFF and every ASCII letter is removed while digits
                                    // and punctuation stay. For example, "Tel:123" becomes ":123".
                                    strRefPhone1 = System.Text.RegularExpressions.Regex.Replace(strRefPhone1, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                                    // The phone is returned to the caller as soon as it is found,
                                    // even if a later step in this branch throws.
                                    strRefPhone = strRefPhone1.Trim();
                                    if (strRefPhone.Trim() != "")
                                    {
                                        // The phone is added after every occurrence of "最近工作",
                                        // since Replace is not limited to the first match.
                                        strTxt = strTxt.Replace("最近工作", "最近工作&nbsp;&nbsp;手机:" + strRefPhone);

                                        // The icon-based insertion is only a fallback for pages
                                        // where the first insertion left no trace of the phone,
                                        // usually because "最近工作" was absent.
                                        if (strTxt.IndexOf(strRefPhone) < 0)
                                        {
                                            strTxt = strTxt.Replace("<i class=\"text-icon icon-phone icon-title\">", "<i class=\"text-icon icon-phone icon-title\">手机：" + strRefPhone);
                                        }
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                                // Phone-extraction errors are recorded only in demo mode and are
                                // otherwise swallowed; strTxt keeps any edits made before the
                                // throw.
                                if (GlobalView.GetDemoSystemFlagParam() == "1")
                                {
                                    strDataSql = "insert into temptable (f1) values ('1111" + ex.Message.Replace("'", "''") + "')";
                                    DataAccess.ExecuteNonQuery(strDataSql);
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // This catch covers failures in Create, OCR or the text cleanup. The
                            // ex.Message text gets a different numeric prefix than the other
                            // catches, so the failing stage can be told apart in temptable.
                            if (GlobalView.GetDemoSystemFlagParam() == "1")
                            {
                                strDataSql = "insert into temptable (f1) values ('333333333" + ex.Message.Replace("'", "''") + "')";
                                DataAccess.ExecuteNonQuery(strDataSql);
                            }
                        }
                        finally
                        {
                            // The finally block closes the OCR document whether recognition
                            // succeeded or threw, before the references are dropped.
                            doc.Close(false);
                            doc = null;
                            t = null;
                        }
                    }
                    catch (Exception a)
                    {
                        // The outermost catch handles decoding, bitmap, crop and save failures,
                        // plus any exception raised from the finally block above.
                        if (GlobalView.GetDemoSystemFlagParam() == "1")
                        {
                            strDataSql = "insert into temptable (f1) values ('44444444444" + a.Message.Replace("'", "''") + "')";
                            DataAccess.ExecuteNonQuery(strDataSql);
                        }
                    }
                }

                // This cleanup runs whether or not OCR ran or succeeded.
                strTxt = strTxt.Replace("workexps", "").Replace("<td data-selector=\"guidelayer\">", "<td style=\"display:none\" data-selector=\"guidelayer\">");
                // Only elements whose style attribute matches this exact text are hidden; any
                // difference in spacing leaves them visible.
                strTxt = strTxt.Replace("style=\"margin-right: 14px;\"", "style=\"margin-right: 14px;display:none\"");
                // Four markers choose which tail of the page to drop, each position being -1 when
                // its marker is absent.
                int startPosition = strTxt.IndexOf("<!-- 屏蔽简历判断截止处 -->");
                int endPosition = strTxt.IndexOf("<!-- 相似人才 -->");
                int endPosition1 = strTxt.IndexOf("<footer");
                int endPosition2 = strTxt.IndexOf("</footer>");
                // The first case cuts from the shield-end marker through "</footer>", but only
                // when the similar-talent marker follows it. With start 100, footer end at 900 and
                // length 1000, characters 0 to 99 and 909 to 999 are kept.
                if (startPosition > 0 && startPosition < endPosition && endPosition2 > startPosition)
                {
                    // The kept tail begins just after "</footer>", which is 9 characters long.
                    strTxt = strTxt.Substring(0, startPosition) + strTxt.Substring(endPosition2 + 9, strTxt.Length - endPosition2 - 9);
                }
                else if (endPosition > 0 && endPosition < endPosition1 && endPosition2 > endPosition)
                {
                    // Second case: cut from the similar-talent marker through the footer, used
                    // when that marker comes before the footer's opening tag.
                    strTxt = strTxt.Substring(0, endPosition) + strTxt.Substring(endPosition2 + 9, strTxt.Length - endPosition2 - 9);
                }
                else if (endPosition1 > 0 && endPosition2 > endPosition1)
                {
                    // Last case: only the footer element itself is removed.
                    strTxt = strTxt.Substring(0, endPosition1) + strTxt.Substring(endPosition2 + 9, strTxt.Length - endPosition2 - 9);
                }
                // Script cleanup runs after the cuts, so it only processes the part that is kept.
                strTxt = ExeReplaceScritp(strTxt);
                #endregion
            }
            else if (strTxt.IndexOf("猎聘") > 0)
            {
                #region 猎聘
                // This branch follows the same screenshot, OCR and phone steps as the branch
                // above. The differences are the crop, the labels used for insertion, and an added
                // email step.
                if (strbase64.Trim() != "")
                {
                    LsDataAccess.TDataAccess DataAccess = new TDataAccess();
                    string strDataSql = "";                   
                    try
                    {
                        strbase64 = strbase64.Replace("data:image/png;base64,", "");
                        byte[] arr = Convert.FromBase64String(strbase64);
                        System.IO.MemoryStream ms = new System.IO.MemoryStream(arr);
                        System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(ms);

                        int x = 0;
                        int y = 100;
                        // The crop is the left half, starting at x 0: width 1001 gives 500.
                        int width = bmp.Width/2;
                        int height = 555;
                        bmp = ImageOperation.Cut(bmp, x, y, width, height);

                        string Sourcefilename = System.AppDomain.CurrentDomain.BaseDirectory + "file\\" + Guid.NewGuid().ToString() + ".jpg";
                        bmp.Save(Sourcefilename, System.Drawing.Imaging.ImageFormat.Jpeg);

                        Type t = Type.GetTypeFromCLSID(new Guid("40942A6C-1520-4132-BDF8-BDC1F71F547B"));
                        MODI.Document doc = Activator.CreateInstance(t) as MODI.Document;

                        try
                        {
                            doc.Create(Sourcefilename);
                            StringBuilder SBText = new StringBuilder();

                            doc.OCR(MODI.MiLANGUAGES.miLANG_ENGLISH, true, true);
                            for (int i = 0; i < doc.Images.Count; i++)
                            {
                                try
                                {
                                    MODI.Image image = (MODI.Image)doc.Images[i];
                                    MODI.Layout layout = image.Layout;
                                    SBText.Append(layout.Text);    //这里得到图像的文字识别信息
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                            string hhhhh = SBText.ToString();
                            PribeTor.ClearHtml clearHtml = new PribeTor.ClearHtml();
                            // The same misread mapping as the earlier OCR branch is used here, so
                            // fixes for one branch usually need repeating here.
                            string hhhhhh = clearHtml.parsehtml1forliepine(hhhhh).Replace("@utp.", "@vip.").Replace("©l", "@1").Replace("@l", "@1").Replace(":l", ":1").Replace("．", ".").Replace("卜", "h").Replace("＠", "@").Replace("'", "_").Replace("·", ".").Replace("了", "7").Replace("©", "@").Replace("0qq.com", "@qq.com").Replace("@hotmaii.com", "@hotmail.com");
                            if (GlobalView.GetDemoSystemFlagParam() == "1")
                            {
                                strDataSql = "insert into temptable (f1) values ('" + hhhhhh.Replace("'", "''") + "')";
                                DataAccess.ExecuteNonQuery(strDataSql);
                            }
                            string strRefPhone1 = "";
                            try
                            {                              
                                strRefPhone1 = PribeTor.GetBaseInfo.GetphoneZhaoPin1(hhhhhh);
                                if (strRefPhone1.Trim() == "")
                                {
                                    strRefPhone1 = PribeTor.GetBaseInfo.Getphone51job(hhhhhh);
                                }
                                if (strRefPhone1.Trim() != "")
                                {
                                    strRefPhone1 = System.Text.RegularExpressions.Regex.Replace(strRefPhone1, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                                    strRefPhone = strRefPhone1.Trim();
                                    // The phone is inserted after both the Chinese and English
                                    // contact labels, and telphone-class elements get width=0. The
                                    // untrimmed strRefPhone1 is inserted here, while strRefPhone
                                    // holds the trimmed value.
                                    strTxt = strTxt.Replace("联系电话：", "联系电话：" + strRefPhone1).Replace("Cell/Telephone:", "Cell/Telephone:" + strRefPhone1).Replace("class=\"telphone\"", "class=\"telphone\" width=0 ");
                                }
                            }
                            catch (System.Exception ex)
                            {
                                if (GlobalView.GetDemoSystemFlagParam() == "1")
                                {
                                    strDataSql = "insert into temptable (f1) values ('1111" + ex.Message.Replace("'", "''") + "')";
                                    DataAccess.ExecuteNonQuery(strDataSql);
                                }
                            }
                            try
                            {
                                // Email extraction runs only when
                                // GlobalView.GetLPEmailAntoFlagParam() returns "0".
                                if (GlobalView.GetLPEmailAntoFlagParam() == "0")
                                {
                                    String qwmail = PribeTor.GetBaseInfo.getEmailForLiePin(hhhhhh).ToString();     //猎聘邮件提取规则变更  
                                    if (qwmail != "")
                                    {
                                        qwmail = qwmail.ToLower();
                                        if (qwmail.IndexOf("电子邮件") >= 0)
                                        {
                                            int krm = qwmail.IndexOf("电子邮件");
                                            qwmail = qwmail.Substring(krm + 4, qwmail.Length - krm - 4);
                                        }
                                        else if (qwmail.IndexOf("email") >= 0)
                                        {
                                            int krm = qwmail.IndexOf("email");
                                            qwmail = qwmail.Substring(krm + 5, qwmail.Length - krm - 5);
                                        }
                                        else if (qwmail.IndexOf("e-mail") >= 0)
                                        {
                                            int krm = qwmail.IndexOf("e-mail");
                                            qwmail = qwmail.Substring(krm + 6, qwmail.Length - krm - 6);
                                        }
                                        else if (qwmail.IndexOf("邮件") >= 0)
                                        {
                                            int krm = qwmail.IndexOf("邮件");
                                            // The bare "邮件" label is only cut when it does not
                                            // fall in the last five positions: with length 10 it
                                            // must start before index 5.
                                            if (krm < qwmail.Length - 5)
                                            {
                                                qwmail = qwmail.Substring(krm + 2, qwmail.Length - krm - 2);
                                            }
                                        }
                                    }
                                    qwmail = qwmail.Replace("目前正在找工作", "");
                                    if (qwmail.Trim() != "" && strRefPhone1.Trim() != "" && qwmail.IndexOf(strRefPhone1) == 0 && qwmail.IndexOf(strRefPhone1 + "@") != 0 && qwmail.IndexOf("@139.com") < 0)
                                    {
                                        if (qwmail.Length > 13)
                                        {
                                            qwmail = qwmail.Substring(11, qwmail.Length - 11);
                                        }
                                        int krm1 = qwmail.IndexOf("@");
                                        // If the part before "@" is still longer than 15
                                        // characters, every copy of the phone is removed and a
                                        // trailing "l" after ".com" is dropped.
                                        if (krm1 > 0 && qwmail.Substring(0, krm1).Length > 15)
                                        {
                                            qwmail = qwmail.Replace(strRefPhone1, "").Replace(".coml", ".com");
                                        }
                                    }
                                    else if (strRefPhone1.Trim() != "" && qwmail.Trim() != "" && qwmail.IndexOf(strRefPhone1 + "@") < 0 && qwmail.IndexOf(strRefPhone1) > 0)
                                    {
                                        int krm = qwmail.IndexOf(strRefPhone1);
                                        if (qwmail.Length - krm - strRefPhone1.Length > 0)
                                        {
                                            qwmail = qwmail.Substring(krm + strRefPhone1.Length, qwmail.Length - krm - strRefPhone1.Length);
                                        }
                                    }
                                    if (qwmail.Trim() != "")
                                    {
                                        qwmail = qwmail.ToLower();
                                        if (qwmail.IndexOf("@qq.com") > 0)
                                        {
                                            qwmail = qwmail.Replace("o", "0");
                                        }
                                        if (qwmail.IndexOf("..") > 0)
                                        {
                                            qwmail = qwmail.Replace("..", "_");
                                        }
                                        // "ari" becomes "an" only when "an" appears nowhere in the
                                        // text and "ari" is not at its start.
                                        if (qwmail.IndexOf("ari") > 0 && qwmail.IndexOf("an") < 0)
                                        {
                                            qwmail = qwmail.Replace("ari", "an");
                                        }
                                        qwmail = qwmail.Replace(".c0m", ".com");
                                        strRefEMail = qwmail.Trim();
                                        strRefEMail = strRefEMail.Trim();
                                        // A leading "e44" is dropped only when the address is
                                        // longer than 5 characters. qwmail is updated too, so the
                                        // HTML gets the same value returned in strRefEMail.
                                        if (strRefEMail.Length > 5 && strRefEMail.Substring(0, 3) == "e44")
                                        {
                                            strRefEMail = strRefEMail.Substring(3, strRefEMail.Length - 3);
                                            qwmail = strRefEMail;
                                        }
                                        // The email is inserted after both label forms, and
                                        // email-class elements get width=0.
                                        strTxt = strTxt.Replace("电子邮件：", "电子邮件：" + qwmail).Replace("E-mail:", "E-mail:" + qwmail).Replace("class=\"email\"", "class=\"email\" width=0 ");
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                                // Email failures use their own prefix. A phone already returned
                                // stays set, because it was assigned before this block.
                                if (GlobalView.GetDemoSystemFlagParam() == "1")
                                {
                                    strDataSql = "insert into temptable (f1) values ('22222222" + ex.Message.Replace("'", "''") + "')";
                                    DataAccess.ExecuteNonQuery(strDataSql);
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            if (GlobalView.GetDemoSystemFlagParam() == "1")
                            {
                                strDataSql = "insert into temptable (f1) values ('333333333" + ex.Message.Replace("'", "''") + "')";
                                DataAccess.ExecuteNonQuery(strDataSql);
                            }
                        }
                        finally
                        {
                            doc.Close(false);
                            doc = null;
                            t = null;
                        }
                    }
                    catch (Exception a)
                    {
                        if (GlobalView.GetDemoSystemFlagParam() == "1")
                        {
                            strDataSql = "insert into temptable (f1) values ('44444444444" + a.Message.Replace("'", "''") + "')";
                            DataAccess.ExecuteNonQuery(strDataSql);
                        }
                    }
                }

                strTxt = strTxt.Replace("workexps", "").Replace("<td data-selector=\"guidelayer\">", "<td style=\"display:none\" data-selector=\"guidelayer\">");
                strTxt = strTxt.Replace("style=\"margin-right: 14px;\"", "style=\"margin-right: 14px;display:none\"");
                strTxt = strTxt.Replace("class=\"cloud-text\"", "");
                int startPosition = strTxt.IndexOf("<!-- 屏蔽简历判断截止处 -->");
                int endPosition = strTxt.IndexOf("<!-- 相似人才 -->");
                int endPosition1 = strTxt.IndexOf("<footer");
                int endPosition2 = strTxt.IndexOf("</footer>");
                if (startPosition > 0 && startPosition < endPosition && endPosition2 > startPosition)
                {
                    strTxt = strTxt.Substring(0, startPosition) + strTxt.Substring(endPosition2 + 9, strTxt.Length - endPosition2 - 9);
                }
                else if (endPosition > 0 && endPosition < endPosition1 && endPosition2 > endPosition)
                {
                    strTxt = strTxt.Substring(0, endPosition) + strTxt.Substring(endPosition2 + 9, strTxt.Length - endPosition2 - 9);
                }
                else if (endPosition1 > 0 && endPosition2 > endPosition1)
                {
                    strTxt = strTxt.Substring(0, endPosition1) + strTxt.Substring(endPosition2 + 9, strTxt.Length - endPosition2 - 9);
                }
                strTxt = ExeReplaceScritp(strTxt);
                #endregion
            }
            else if (strTxt.IndexOf("58同城") > 0 && strTxt.IndexOf("58.com") > 0)
            {
                #region 58同城
                // This branch differs from the other OCR branches: the whole image width is
                // cropped, the height is 655, recognition uses Simplified Chinese, and no tail
                // cuts or script cleanup follow.
                if (strbase64.Trim() != "")
                {
                    LsDataAccess.TDataAccess DataAccess = new TDataAccess();
                    string strDataSql = "";                    
                    try
                    {
                        strbase64 = strbase64.Replace("data:image/png;base64,", "");
                        byte[] arr = Convert.FromBase64String(strbase64);
                        System.IO.MemoryStream ms = new System.IO.MemoryStream(arr);
                        System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(ms);

                        int x = 0;
                        int y = 100;
                        int width = bmp.Width ;
                        int height = 655;
                        bmp = ImageOperation.Cut(bmp, x, y, width, height);

                        string Sourcefilename = System.AppDomain.CurrentDomain.BaseDirectory + "file\\" + Guid.NewGuid().ToString() + ".jpg";
                        bmp.Save(Sourcefilename, System.Drawing.Imaging.ImageFormat.Jpeg);

                        Type t = Type.GetTypeFromCLSID(new Guid("40942A6C-1520-4132-BDF8-BDC1F71F547B"));
                        MODI.Document doc = Activator.CreateInstance(t) as MODI.Document;

                        try
                        {
                            doc.Create(Sourcefilename);
                            StringBuilder SBText = new StringBuilder();

                            doc.OCR(MODI.MiLANGUAGES.miLANG_CHINESE_SIMPLIFIED, true, true);
                            for (int i = 0; i < doc.Images.Count; i++)
                            {
                                try
                                {
                                    MODI.Image image = (MODI.Image)doc.Images[i];
                                    MODI.Layout layout = image.Layout;
                                    SBText.Append(layout.Text);    //这里得到图像的文字识别信息
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                            string hhhhh = SBText.ToString();
                            PribeTor.ClearHtml clearHtml = new PribeTor.ClearHtml();
                            // This mapping chain lacks the "0qq.com" and hotmail fixes used in the
                            // other two OCR branches.
                            string hhhhhh = clearHtml.parsehtml1forliepine(hhhhh).Replace("@utp.", "@vip.").Replace("©l", "@1").Replace("@l", "@1").Replace(":l", ":1").Replace("．", ".").Replace("卜", "h").Replace("＠", "@").Replace("'", "_").Replace("·", ".").Replace("了", "7").Replace("©", "@");
                            string strRefPhone1 = "";
                            try
                            {                               
                                strRefPhone1 = PribeTor.GetBaseInfo.GetphoneZhaoPin1(hhhhhh);
                                if (strRefPhone1.Trim() == "")
                                {
                                    strRefPhone1 = PribeTor.GetBaseInfo.Getphone51job(hhhhhh);
                                }
                                if (strRefPhone1.Trim() != "")
                                {
                                    strRefPhone1 = System.Text.RegularExpressions.Regex.Replace(strRefPhone1, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                                    strRefPhone = strRefPhone1.Trim();
                                    // Here the phone is inserted after the "求职状态：" label, not
                                    // after a contact label.
                                    strTxt = strTxt.Replace("求职状态：", "求职状态：" + strRefPhone1).Replace("Cell/Telephone:", "Cell/Telephone:" + strRefPhone1).Replace("class=\"telphone\"", "class=\"telphone\" width=0 ");
                                    // Unlike the temptable writes, this insert is not gated by the
                                    // demo flag and runs whenever a phone is found. If it throws,
                                    // the catch below absorbs it and the email step still runs.
                                    strDataSql = "insert into Key58ComTemp (Phone,Content) values ('" + strRefPhone1.Trim().Replace("'", "''") + "','" + hhhhhh.Replace("'", "''") + "')";
                                    DataAccess.ExecuteNonQuery(strDataSql);
                                }
                            }
                            catch (System.Exception ex)
                            {
                                if (GlobalView.GetDemoSystemFlagParam() == "1")
                                {
                                    strDataSql = "insert into temptable (f1) values ('1111" + ex.Message.Replace("'", "''") + "')";
                                    DataAccess.ExecuteNonQuery(strDataSql);
                                }
                            }
                            try
                            {
                                // Email extraction here has no flag check and runs on every OCR
                                // pass.
                                String qwmail = PribeTor.GetBaseInfo.getEmailForLiePin(hhhhhh).ToString();     //猎聘邮件提取规则变更  
                                if (qwmail != "")
                                {
                                    qwmail = qwmail.ToLower();
                                    if (qwmail.IndexOf("电子邮件") >= 0)
                                    {
                                        int krm = qwmail.IndexOf("电子邮件");
                                        qwmail = qwmail.Substring(krm + 4, qwmail.Length - krm - 4);
                                    }
                                    else if (qwmail.IndexOf("email") >= 0)
                                    {
                                        int krm = qwmail.IndexOf("email");
                                        qwmail = qwmail.Substring(krm + 5, qwmail.Length - krm - 5);
                                    }
                                    else if (qwmail.IndexOf("e-mail") >= 0)
                                    {
                                        int krm = qwmail.IndexOf("e-mail");
                                        qwmail = qwmail.Substring(krm + 6, qwmail.Length - krm - 6);
                                    }
                                    else if (qwmail.IndexOf("邮件") >= 0)
                                    {
                                        int krm = qwmail.IndexOf("邮件");
                                        if (krm < qwmail.Length - 5)
                                        {
                                            qwmail = qwmail.Substring(krm + 2, qwmail.Length - krm - 2);
                                        }
                                    }
                                }
                                qwmail = qwmail.Replace("目前正在找工作", "");
                                if (qwmail.Trim() != "" && strRefPhone1.Trim() != "" && qwmail.IndexOf(strRefPhone1) == 0 && qwmail.IndexOf(strRefPhone1 + "@") != 0 && qwmail.IndexOf("@139.com") < 0)
                                {
                                    if (qwmail.Length > 13)
                                    {
                                        qwmail = qwmail.Substring(11, qwmail.Length - 11);
                                    }
                                    int krm1 = qwmail.IndexOf("@");
                                    if (krm1 > 0 && qwmail.Substring(0, krm1).Length > 15)
                                    {
                                        qwmail = qwmail.Replace(strRefPhone1, "").Replace(".coml", ".com");
                                    }
                                }
                                else if (strRefPhone1.Trim() != "" && qwmail.Trim() != "" && qwmail.IndexOf(strRefPhone1 + "@") < 0 && qwmail.IndexOf(strRefPhone1) > 0)
                                {
                                    int krm = qwmail.IndexOf(strRefPhone1);
                                    if (qwmail.Length - krm - strRefPhone1.Length > 0)
                                    {
                                        qwmail = qwmail.Substring(krm + strRefPhone1.Length, qwmail.Length - krm - strRefPhone1.Length);
                                    }
                                }
                                // The result goes to strRefEMail without the "o"-to-"0", ".." and
                                // "ari" corrections used in the other OCR branch; only the "e44"
                                // prefix is still removed.
                                if (qwmail.Trim() != "")
                                {
                                    strRefEMail = qwmail.Trim();
                                    strRefEMail = strRefEMail.Trim();
                                    if (strRefEMail.Length > 5 && strRefEMail.Substring(0, 3) == "e44")
                                    {
                                        strRefEMail = strRefEMail.Substring(3, strRefEMail.Length - 3);
                                        qwmail = strRefEMail;
                                    }
                                    strTxt = strTxt.Replace("电子邮件：", "电子邮件：" + qwmail).Replace("E-mail:", "E-mail:" + qwmail).Replace("class=\"email\"", "class=\"email\" width=0 ");
                                }
                            }
                            catch (System.Exception ex)
                            {
                                if (GlobalView.GetDemoSystemFlagParam() == "1")
                                {
                                    strDataSql = "insert into temptable (f1) values ('22222222" + ex.Message.Replace("'", "''") + "')";
                                    DataAccess.ExecuteNonQuery(strDataSql);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            if (GlobalView.GetDemoSystemFlagParam() == "1")
                            {
                                strDataSql = "insert into temptable (f1) values ('333333333" + ex.Message.Replace("'", "''") + "')";
                                DataAccess.ExecuteNonQuery(strDataSql);
                            }
                        }
                        finally
                        {
                            doc.Close(false);
                            doc = null;
                            t = null;
                        }
                    }
                    catch (Exception a)
                    {
                        if (GlobalView.GetDemoSystemFlagParam() == "1")
                        {
                            strDataSql = "insert into temptable (f1) values ('44444444444" + a.Message.Replace("'", "''") + "')";
                            DataAccess.ExecuteNonQuery(strDataSql);
                        }
                    }
                }
                #endregion
            }
            else if (strTxt.IndexOf("智联卓聘") > 0 || strTxt.IndexOf("highpin.cn") > 0)
            {
                #region 智联卓聘            
                // Inline styles are removed by exact text match, so a declaration order or spacing
                // that differs from these strings leaves the style in place.
                strTxt = strTxt.Replace("background: rgb(233, 244, 255);", "");
                strTxt = strTxt.Replace("class=\"detail-time time_font\"", "");
                strTxt = strTxt.Replace("margin: 4px 0px 12px; padding: 0px; font-size: inherit; font-weight: bold; border: 0px; font-style: inherit; font-variant: inherit; font-stretch: inherit; line-height: 30px; font-family: inherit; vertical-align: baseline; width: 816px; min-height: 30px; position: relative; color: rgb(40, 40, 40); background: rgb(233, 244, 255);", "").Replace("margin: 0px; padding: 0px; font-size: inherit; font-weight: inherit; border: 1px solid rgb(204, 204, 204); font-style: inherit; font-variant: inherit; font-stretch: inherit; line-height: 28px; font-family: inherit; vertical-align: baseline; width: 814px; height: 28px; position: relative; background: rgb(240, 240, 240);", "");
                // This repeats the previous removal with "background" placed before "position",
                // covering the second declaration order the page can use.
                strTxt = strTxt.Replace("margin: 4px 0px 12px; padding: 0px; font-size: inherit; font-weight: bold; border: 0px; font-style: inherit; font-variant: inherit; font-stretch: inherit; line-height: 30px; font-family: inherit; vertical-align: baseline; width: 816px; min-height: 30px; background: rgb(233, 244, 255); position: relative; color: rgb(40, 40, 40);", "").Replace("margin: 0px; padding: 0px; font-size: inherit; font-weight: inherit; border: 1px solid rgb(204, 204, 204); font-style: inherit; font-variant: inherit; font-stretch: inherit; line-height: 28px; font-family: inherit; vertical-align: baseline; width: 814px; height: 28px; position: relative; background: rgb(240, 240, 240);", "");
                strTxt = strTxt.Replace("margin: 0px 6px 0px 20px; padding: 0px; border-width: 0px 1px 0px 0px; border-top-style: initial; border-right-style: solid; border-bottom-style: initial; border-left-style: initial; border-top-color: initial; border-right-color: rgb(255, 255, 255); border-bottom-color: initial; border-left-color: initial; border-image: initial; font-style: inherit; font-variant: inherit; font-weight: inherit; font-stretch: inherit; font-size: inherit; line-height: inherit; font-family: inherit; vertical-align: baseline; width: 190px; display: inline-block; height: 30px;", "").Replace("margin: 0px; padding: 0px; font-size: inherit; font-weight: inherit; border: 1px solid rgb(204, 204, 204); font-style: inherit; font-variant: inherit; font-stretch: inherit; line-height: 28px; font-family: inherit; vertical-align: baseline; width: 814px; height: 28px; position: relative; background: rgb(240, 240, 240);", "");
                // The plain span replaces the detail-time one only after script cleanup has run.
                strTxt = ExeReplaceScritp(strTxt).Replace("<span class=\"detail-time\">", "<span>");
                #endregion
            }
            else if (strTxt.IndexOf("linkedin.com") > 0)
            {
                #region 领英
                // Every lowercase "linkedin" substring is removed. The match is case-sensitive, so
                // "LinkedIn" stays.
                strTxt = strTxt.Replace("linkedin", "");
                strTxt = ExeReplaceScritp(strTxt);
                #endregion
            }
            else if (strTxt.IndexOf("51job.com") > 0)
            {
                // This marker has its own cleanup routine, used here in place of ExeReplaceScritp.
                strTxt = ExeReplaceScritpFor51Job(strTxt);
            }
            else if (strTxt.IndexOf("恒信人才网") > 0)
            {
                strTxt = ExeReplaceScritp(strTxt);
            }
            else if (strTxt.IndexOf("jobcn.com") > 0)
            {
                // Every ".js" substring is removed, including inside longer names such as ".json".
                strTxt = strTxt.Replace("jobcn.com", "").Replace(".js", "");
            }
            else if (strTxt.IndexOf("zhaopin.cn") > 0)
            {
                // This branch matches the first one in its trace-block cut, but runs script
                // cleanup before the class removals and adds the edits below.
                int startPosition = strTxt.LastIndexOf("<!-- Trace Data Block End   -->");
                int endPosition = strTxt.LastIndexOf("</body></html>");
                if (startPosition > 0 && endPosition > startPosition)
                {
                    strTxt = strTxt.Substring(0, startPosition) + "</body></html>";
                }
                strTxt = ExeReplaceScritp(strTxt).Replace("<div class=\"summary\">", "<div>").Replace("<div class=\"summary\"", "<div class=\"summary\" style=\"height:0%\" ");
                strTxt = strTxt.Replace("class=\"dave-resDetail-hnoCont\"", "");
                strTxt = strTxt.Replace("class=\"km-ripple\"", "");
                // The detail-inner block is hidden, and two line breaks are added before the name
                // paragraph and the current-status span.
                strTxt = strTxt.Replace(".js", "").Replace("newResDetail.css", "").Replace("<div class=\"dave-resDetail-inner\">", "<div style=\"display: none\" class=\"dave-resDetail-inner\">").Replace("<p class=\"dave-resDetail-name\">", "<p class=\"dave-resDetail-name\"><br><br>").Replace("<span class=\"curStatus\">", "<span class=\"curStatus\"><br><br>");
                // The added meta charset also puts "UTF-8" into the text, so the encoding check
                // further down writes such pages as UTF-8. This only happens when an exact
                // "<head>" tag is present.
                if (strTxt.IndexOf("IE=edge") > 0)
                {
                    strTxt = strTxt.Replace("<head>", "<head><meta charset=\"UTF-8\">");
                }
            }

            // This check runs after every branch, and also for pages that matched none. The three
            // link texts are blanked only when all three are present, leaving empty anchors.
            if (strTxt.IndexOf("分组</a>") > 0 && strTxt.IndexOf("沟通记录</a>") > 0 && strTxt.IndexOf("推荐职位</a>") > 0)
            {
                strTxt = strTxt.Replace("分组</a>", "</a>").Replace("沟通记录</a>", "</a>").Replace("推荐职位</a>", "</a>");
            }

            // FileMode.CreateNew throws if strFile already exists. That exception is outside any
            // try block, so it reaches the caller.
            FileStream aFile = new FileStream(strFile, FileMode.CreateNew);
            // GB2312 is the default encoding, and EncodingType stays as the caller passed it when
            // no UTF-8 case applies.
            StreamWriter sw = new StreamWriter(aFile, Encoding.GetEncoding("GB2312"));

            // A UTF-8 writer over the same stream replaces the default one when the text mentions
            // UTF-8 in any of these three spellings, when the content was pasted, or for this site
            // marker.
            if (strTxt.IndexOf("UTF-8") > 0 || strTxt.IndexOf("utf-8") > 0 || strTxt.IndexOf("Utf-8") > 0)
            {
                EncodingType = "UTF8";
                sw = new StreamWriter(aFile, Encoding.UTF8);
            }
            else if (ispaste)
            {
                EncodingType = "UTF8";
                sw = new StreamWriter(aFile, Encoding.UTF8);
            }
            else if (strTxt.IndexOf("恒信人才网") > 0)
            {
                EncodingType = "UTF8";
                sw = new StreamWriter(aFile, Encoding.UTF8);
            }

            try
            {
                // WriteLine adds a line terminator after the HTML, and Flush pushes the buffered
                // text into the file before closing.
                sw.WriteLine(strTxt);
                sw.Flush();
            }
            finally
            {
                // Closing the writer also closes aFile, so the later aFile.Close acts on an
                // already closed stream, which FileStream permits.
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }
                if (aFile != null)
                {
                    aFile.Close();
                    aFile = null;
                }
            }
        }
        #endregion






    }
}
