/*
 * Imports one or more HTML résumé pages into the candidate store and returns a link that opens the
 * imported records. Each string in data.html is cleaned of overlay styles and highlight markup,
 * then written to a temporary HTML file by a writer chosen from the site markers it contains and
 * the contact fields sent in data. That file is stored as an "original" attachment, and a second,
 * source-specific copy goes into zpresumeinfo_annex. The content is then passed to one of the
 * InsertZPResumeInfo variants together with the attachment id returned by the first save. Each
 * item's "NV"-prefixed name is collected, and the comma-joined list is returned both by ref and
 * inside the URL.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using BelteRix;

using SelsaRio.Entity;
using LsDataAccess;
using log4net;
using SelsaRio.Core;
using SelsaRio.KeyWinControl;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Web;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.VisualBasic;
using SelsaRio.UI.Model;
using System.Drawing.Imaging;
using Tesseract;

using Newtonsoft.Json;
using Aspose.Cells;
using Aspose.Words;



namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {
        /// <summary>
        /// 添加附件
        /// </summary>
        public BaseEntity<string, string> AddCandidate(dynamic data, ref string struuidname, int iFlag)
        {
            // Accumulates one "NV…" name per processed item; it is turned into the returned URL
            // after the loop.
            string results = "";
            foreach (var datafile in data.html)
            {
                // Each element of the dynamic html collection is cast to string, so every element
                // must convert to a string or the cast throws.
                string file = (string)datafile;
                // A new data-access object is created per item, and every SQL statement for that
                // item runs through it.
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string sqlstr = "";

                string htmlcontent = file;
                bool isimport = false;
                // 是否从551的插件传来的导入简历
                if (data.flag != null && data.flag != "")
                {
                    // A non-empty data.flag means the input came from the source named in the
                    // comment above; the inline style of a fixed 200px side panel is rewritten
                    // with zero width and border, while every other property is kept.
                    htmlcontent = htmlcontent.Replace("width: 200px;border: 1px solid gray;border-radius: 3px;position: fixed;z-index: 8000;top: 80px;right: 0;overflow-x: hidden;background: #fff;font-size: 12px;", "width: 0px;border: 0px solid gray;border-radius: 3px;position: fixed;z-index: 8000;top: 80px;right: 0;overflow-x: hidden;background: #fff;font-size: 12px;");
                }

                else
                {
                    // For other input, a different fixed 300px panel style is rewritten with zero
                    // width and height. The search string must match the page's style attribute
                    // character for character, or nothing changes.
                    htmlcontent = htmlcontent.Replace("width: 300px;height: 100%;position: fixed;top: 0;right: 0;border: 1px solid #ddd;background: #fff;z-index: 9999;box-shadow: -4px 4px 3px #ddd;", "width: 0px;height: 0px;position: fixed;top: 0;right: 0;border: 1px solid #ddd;background: #fff;z-index: 9999;box-shadow: -4px 4px 3px #ddd;");

                    if (iFlag == 1 || iFlag == 0)
                    {
                        // The marker text is only removed when iFlag is 0 or 1; any other value
                        // leaves it in place.
                        htmlcontent = htmlcontent.Replace("ask-for-phone-and-exchange-wx", "");
                    }
                }
                // 是否自动标注
                if (GlobalView.GetAutoTagsFlagParam() == "1")
                {
                    // When the auto-tag parameter is "1", the highlight span's class and inline
                    // style are stripped, leaving a bare span, so the highlighted text stays but
                    // loses its yellow background.
                    htmlcontent = htmlcontent.Replace("<span class=\"pp-plugin-highlight\" style=\"background-color: yellow;width: auto;margin: 0;\">", "<span>");
                }

                // resumehtml keeps the cleaned content before any site-specific edits; some
                // branches below replace it with their edited version, and others leave it as this
                // copy.
                string resumehtml = htmlcontent;
                int iresumeid;
                Random rd = new Random();
                // A new id is drawn from 20000000 up to 2117797225 (the upper bound of Random.Next
                // is exclusive), unless data.id overrides it below.
                iresumeid = rd.Next(20000000, 2117797226);


                if (data.id != null)
                {
                    // When an id is supplied, the import reuses it. Existing attachments, read
                    // marks and HTML read rows for that id are removed in one batch first, and the
                    // "原件" rows with ResumeContentFlag=1 are deleted before the remaining flagged
                    // rows are reset to 0.
                    iresumeid = data.id;
                    sqlstr = "delete from zpresumeinfo_annex where zpresumeinfo_id=" + iresumeid.ToString();
                    sqlstr += " delete from zpresumeinfo_annex_other where zpresumeinfo_id=" + iresumeid.ToString() + " and filename like '简历原件%' and isnull(ResumeContentFlag,0)=1";
                    sqlstr += " update zpresumeinfo_annex_other set ResumeContentFlag=0 where zpresumeinfo_id=" + iresumeid.ToString() + " and isnull(ResumeContentFlag,0)=1";
                    sqlstr += " delete from zpresumeinfo_annex_read where zpresumeinfo_id=" + iresumeid.ToString();
                    sqlstr += " delete from zpresumeinfo_annex_htmlread where zpresumeinfo_id=" + iresumeid.ToString();
                    sqlstr += " delete from zpresumeinfo_annex_other_htmlread where annexotherid in (select id from zpresumeinfo_annex_other where zpresumeinfo_id=" + iresumeid.ToString() + ")";
                    da.ExecuteNonQuery(sqlstr);
                }


                string sguidName;
                // The name is "NV" followed by the id, for example 30000001 gives "NV30000001". It
                // is returned to the caller and also tested before the final insert.
                sguidName = "NV" + iresumeid.ToString();

                // Both buffers are filled from the same temporary file and passed together to the
                // attachment save.
                Byte[] TTPhoto = null;
                Byte[] TTPhoto1 = null;

                string sencoding, tempstr, email, telphone;
                sencoding = "";
                tempstr = "";
                email = "";
                telphone = "";


                // A GUID-named HTML file under the application's file folder receives the first
                // saved copy; tempstr points at it for the rest of the item.
                string filesavetemp = AppDomain.CurrentDomain.BaseDirectory + @"file\" + Guid.NewGuid().ToString() + ".html";
                tempstr = filesavetemp;

                // Pasted input (ispaste true) has its own writer selection; the true passed as the
                // last argument of ExeTextToFile on this path is false on the other path.
                if (data.ispaste != null && data.ispaste)
                {
                    // Because && binds tighter than ||, the two 58 markers must both appear, while
                    // any one of the other markers is enough. IndexOf(...) > 0 ignores a match at
                    // position 0. data.email must also be non-null and not DBNull.
                    if ((htmlcontent.IndexOf("猎聘") > 0 || htmlcontent.IndexOf("www.51jingying.com") > 0 || htmlcontent.IndexOf("无忧精英网") > 0 ||
                        htmlcontent.IndexOf("58同城") > 0 && htmlcontent.IndexOf("58.com") > 0)
                        && Convert.IsDBNull(data.email) == false && data.email != null)
                    {
                        // This writer receives data.email and may fill telphone and email by ref;
                        // those values are later inserted into the site-specific copy.
                        ExeTextToFileForLiePin(htmlcontent, tempstr, ref sencoding, false, data.email, ref telphone, ref email); //--保存html简历到文件区
                    }
                    else
                    {
                        ExeTextToFile(htmlcontent, tempstr, ref sencoding, true); //--保存html简历到文件区
                    }
                }
                else
                {
                    // For non-pasted input, the newer writer is chosen when a site marker is
                    // present and at least one of emailStr or mobileStr is non-empty.
                    if ((htmlcontent.IndexOf("猎聘") > 0 || htmlcontent.IndexOf("liepin.com/") > 0)
                        && (Convert.IsDBNull(data.emailStr) == false && data.emailStr != null && data.emailStr != ""
                            || Convert.IsDBNull(data.mobileStr) == false && data.mobileStr != null && data.mobileStr != ""))
                    {
                        // mobileStr and emailStr are passed separately, and the resulting phone
                        // and email come back through the ref arguments.
                        ExeTextToFileForLiePinNew(htmlcontent, tempstr, ref sencoding, false, data.mobileStr, data.emailStr, ref telphone, ref email);
                    }
                    else if ((htmlcontent.IndexOf("猎聘") > 0 || htmlcontent.IndexOf("liepin.com/") > 0 ||
                        htmlcontent.IndexOf("www.51jingying.com") > 0 || htmlcontent.IndexOf("无忧精英网") > 0 ||
                        htmlcontent.IndexOf("58同城") > 0 && htmlcontent.IndexOf("58.com") > 0)
                        && Convert.IsDBNull(data.email) == false && data.email != null)
                    {
                        // This is the fallback to the older writer, used when only data.email is
                        // available. It covers one more marker than the pasted path does.
                        ExeTextToFileForLiePin(htmlcontent, tempstr, ref sencoding, false, data.email, ref telphone, ref email);
                    }
                    else
                    {
                        // Plain writer for any other content; sencoding is set by ref and stored
                        // with each attachment.
                        ExeTextToFile(htmlcontent, tempstr, ref sencoding, false);
                    }
                }
                SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(tempstr, ref TTPhoto);
                SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(tempstr, ref TTPhoto1);

                // 保存文件到数据库
                int iAnnnexId = 0;
                // Stores the first copy as "简历原件.html". iAnnnexId is filled by ref and later
                // passed to every InsertZPResumeInfo variant, so this save must run before them.
                SaveZPResumeInfoAnnexOtherForLiepin(iresumeid.ToString(), "简历原件.html", TTPhoto, TTPhoto1, ref iAnnnexId, sencoding);
                if (tempstr != "")
                {
                    // The site branches below are tested in order and only the first match runs,
                    // so content with several markers is handled by the earliest one.
                    if (htmlcontent.IndexOf("智联简历") > 0)
                    {
                        // Every ".js" substring is removed, not only script references; for
                        // example "app.js" becomes "app".
                        htmlcontent = htmlcontent.Replace(".js", "");
                        string filenametemp1 = AppDomain.CurrentDomain.BaseDirectory + @"file\" + Guid.NewGuid().ToString() + ".html";
                        ExeTextToFileForZhaoPin(htmlcontent, filenametemp1); //--保存html简历到文件区
                        Byte[] TTEmail = null;
                        SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(filenametemp1, ref TTEmail);
                        // The id is concatenated into the SQL, while the bytes and encoding go in
                        // as parameters. AnnexType is written as NULL.
                        sqlstr = "insert into zpresumeinfo_annex (ZPResumeInfo_ID,Annex,EncodingType,AnnexType) values (" + iresumeid.ToString()
                                   + ",@photo,@encoding,null )";
                        SqlCommand sqlcommand1 = new SqlCommand(sqlstr);
                        SqlParameter param1 =
                            sqlcommand1.Parameters.Add("@photo", OleDbType.Variant);
                        param1.Value = TTEmail;
                        sqlcommand1.Parameters.AddWithValue("@encoding", sencoding ?? "");
                        da.ExecuteNonQuery(sqlcommand1);
                    }
                    else
                    {
                        if (htmlcontent.IndexOf("脉脉") > 0 && htmlcontent.IndexOf("maimai.c") > 0)
                        {
                            // 更精确处理

                            int start = htmlcontent.IndexOf("<div class=\"headerWarp\"");
                            // Removes the span from the headerWarp div up to, but not including,
                            // the PCcontainer div. For example, with start 100 and end 500,
                            // characters 100–499 are dropped. Nothing changes if either marker is
                            // missing or out of order.
                            int end = htmlcontent.IndexOf("<div class=\"PCcontainer clearfix\"");
                            if (start > 0 && end > start)
                            {
                                htmlcontent = htmlcontent.Substring(0, start) + htmlcontent.Substring(end, htmlcontent.Length - end);
                            }
                            // A second span, between the text-center div and the feed_detail_panel
                            // div, is cut under the same rules.
                            start = htmlcontent.IndexOf("<div class=\"text-center p-y-5 m-t\"");
                            end = htmlcontent.IndexOf("<div class=\"feed_detail_panel\"");
                            if (start > 0 && end > start)
                            {
                                htmlcontent = htmlcontent.Substring(0, start) + htmlcontent.Substring(end, htmlcontent.Length - end);
                            }
                            start = htmlcontent.IndexOf("人点评过");

                            if (start > 0)
                            {
                                // Everything from the review-count text onward is discarded and
                                // the document is closed with "</body></html>".
                                htmlcontent = htmlcontent.Substring(0, start) + "</body></html>";
                            }

                            htmlcontent = htmlcontent.Replace("<img", "<img <img style=\"display:none\" ");




                            string filenametemp1 = AppDomain.CurrentDomain.BaseDirectory + @"file\" + Guid.NewGuid().ToString() + ".html";
                            // The writer takes htmlcontent by ref, so the text stored later is the
                            // one it leaves behind.
                            ExeTextToFile1(ref htmlcontent, filenametemp1);//--保存html简历到文件区
                            Byte[] TTFile = null;
                            // The attachment is saved only if the file buffer was read
                            // successfully.
                            if (SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(filenametemp1, ref TTFile))
                                SaveZPResumeInfoAnnex(iresumeid.ToString(), TTFile, sencoding);

                        }
                        else if (htmlcontent.IndexOf("www.51jingying.com") > 0 || htmlcontent.IndexOf("无忧精英网") > 0)
                        {
                            string filenametemp1 = AppDomain.CurrentDomain.BaseDirectory + @"file\" + Guid.NewGuid().ToString() + ".html";
                            // 手机号
                            if (telphone.Trim() != "")
                            {
                                // The phone number is inserted after every "最近工作" label.
                                htmlcontent = htmlcontent.Replace("最近工作", "最近工作&nbsp;&nbsp;手机:" + telphone);
                            }
                            if (email.Trim() != "")
                            {
                                htmlcontent = htmlcontent.Replace("电子邮件：", "电子邮件：" + email)
                            .Replace("E-mail:", "E-mail:" + email).Replace("class=\"email\"", "class=\"email\" width=0 ");
                                // If none of the labels above occurred, the email is still
                                // missing, so it is placed after the email icon element instead.
                                if (htmlcontent.IndexOf(email) < 0)
                                {
                                    htmlcontent = htmlcontent.Replace("<i class=\"text-icon icon-email icon-title\">", "<i class=\"text-icon icon-email icon-title\">邮箱：" + email);
                                }
                            }

                            // resumehtml is replaced with the enriched text, so the later insert
                            // receives the version with contact details.
                            resumehtml = htmlcontent;
                            Byte[] TTFile = null;
                            SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(filenametemp1, ref TTFile);

                            sqlstr = "insert into zpresumeinfo_annex (ZPResumeInfo_ID,Annex,EncodingType,AnnexType) values (" + iresumeid.ToString()
                                       + ",@photo,@encoding,null )";
                            SqlCommand sqlcommand1 = new SqlCommand(sqlstr);
                            SqlParameter param1 =
                                sqlcommand1.Parameters.Add("@photo", OleDbType.Variant);
                            param1.Value = TTFile;
                            sqlcommand1.Parameters.AddWithValue("@encoding", sencoding ?? "");
                            da.ExecuteNonQuery(sqlcommand1);


                        }
                        else if (htmlcontent.IndexOf("猎聘") > 0 || htmlcontent.IndexOf(".liepin.com/") > 0)
                        {
                            // isimport routes this item to the dedicated insert variant in the
                            // storage step below.
                            isimport = true;


                            string filenametemp = AppDomain.CurrentDomain.BaseDirectory + @"file\" + Guid.NewGuid().ToString() + ".html";
                            // 手机号
                            if (telphone.Trim() != "")
                            {
                                // Both insertions go before the same label, phone first. With
                                // phone P and email E the result is "手机：P >>邮箱：E >>简历编号：", because
                                // the second Replace matches the label that follows the phone
                                // text.
                                htmlcontent = htmlcontent.Replace("简历编号：", "手机：" + telphone + " >>简历编号：");
                            }
                            if (email.Trim() != "")
                            {
                                htmlcontent = htmlcontent.Replace("简历编号：", "邮箱：" + email + " >>简历编号：");
                            }

                            // The writer may modify htmlcontent through ref, and resumehtml takes
                            // that result.
                            ExeTextToFileForLiepin(ref htmlcontent, filenametemp);
                            resumehtml = htmlcontent;
                            Byte[] TTFile = null;
                            SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(filenametemp, ref TTFile);
                            sqlstr = "insert into zpresumeinfo_annex (ZPResumeInfo_ID,Annex,EncodingType,AnnexType) values (" + iresumeid.ToString()
                                       + ",@photo,@encoding,null )";
                            SqlCommand sqlcommand = new SqlCommand(sqlstr);
                            SqlParameter param =
                                sqlcommand.Parameters.Add("@photo", OleDbType.Variant);
                            param.Value = TTFile;
                            sqlcommand.Parameters.AddWithValue("@encoding", sencoding ?? "");
                            da.ExecuteNonQuery(sqlcommand);


                        }

                        else if (htmlcontent.IndexOf("58同城") > 0 && htmlcontent.IndexOf("58.com") > 0)
                        {
                            string filenametemp = AppDomain.CurrentDomain.BaseDirectory + @"file\" + Guid.NewGuid().ToString() + ".html";
                            // 手机号
                            if (telphone.Trim() != "")
                            {
                                // The phone is appended after both label forms. Elements with
                                // class "telphone" get width=0 added, and the same pattern is
                                // applied to email below.
                                htmlcontent = htmlcontent.Replace("求职状态：", "求职状态：" + telphone)
                            .Replace("Cell/Telephone:", "Cell/Telephone:" + telphone).Replace("class=\"telphone\"", "class=\"telphone\" width=0 ");
                            }
                            if (email.Trim() != "")
                            {
                                htmlcontent = htmlcontent.Replace("电子邮件：", "电子邮件：" + email)
                            .Replace("E-mail:", "E-mail:" + email).Replace("class=\"email\"", "class=\"email\" width=0 ");
                            }
                            Byte[] TTFile = null;
                            SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(filenametemp, ref TTFile);


                            sqlstr = "insert into zpresumeinfo_annex (ZPResumeInfo_ID,Annex,EncodingType,AnnexType) values (" + iresumeid.ToString()
                                       + ",@photo,@encoding,null )";
                            SqlCommand sqlcommand1 = new SqlCommand(sqlstr);
                            SqlParameter param1 =
                                sqlcommand1.Parameters.Add("@photo", OleDbType.Variant);
                            param1.Value = TTFile;
                            sqlcommand1.Parameters.AddWithValue("@encoding", sencoding ?? "");
                            da.ExecuteNonQuery(sqlcommand1);
                        }
                        else if (htmlcontent.IndexOf("linkedin.com") > 0)
                        {
                            string filenametemp1 = AppDomain.CurrentDomain.BaseDirectory + @"file\" + Guid.NewGuid().ToString() + ".html";
                            // Saves the file with the linkedin-specific writer before reading it
                            // back as the attachment.
                            ExeTextToFileForlinkedin(htmlcontent, filenametemp1);//--保存html简历到文件区
                            Byte[] TTFile = null;
                            SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(filenametemp1, ref TTFile);

                            sqlstr = "insert into zpresumeinfo_annex (ZPResumeInfo_ID,Annex,EncodingType,AnnexType) values (" + iresumeid.ToString()
                                       + ",@photo,@encoding,null )";
                            SqlCommand sqlcommand1 = new SqlCommand(sqlstr);
                            SqlParameter param1 =
                                sqlcommand1.Parameters.Add("@photo", OleDbType.Variant);
                            param1.Value = TTFile;
                            sqlcommand1.Parameters.AddWithValue("@encoding", sencoding ?? "");
                            da.ExecuteNonQuery(sqlcommand1);
                        }

                        else if (htmlcontent.IndexOf("智联卓聘") > 0 || htmlcontent.IndexOf("highpin.cn") > 0)
                        {
                            string filenametemp1 = AppDomain.CurrentDomain.BaseDirectory + @"file\" + Guid.NewGuid().ToString() + ".html";
                            ExeTextToFileForhighpin(htmlcontent, filenametemp1);//--保存html简历到文件区
                            Byte[] TTFile = null;
                            SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(filenametemp1, ref TTFile);

                            sqlstr = "insert into zpresumeinfo_annex (ZPResumeInfo_ID,Annex,EncodingType,AnnexType) values (" + iresumeid.ToString()
                                       + ",@photo,@encoding,null )";
                            SqlCommand sqlcommand1 = new SqlCommand(sqlstr);
                            SqlParameter param1 =
                                sqlcommand1.Parameters.Add("@photo", OleDbType.Variant);
                            param1.Value = TTFile;
                            sqlcommand1.Parameters.AddWithValue("@encoding", sencoding ?? "");
                            da.ExecuteNonQuery(sqlcommand1);
                        }
                        else if (htmlcontent.IndexOf("恒信人才网") > 0)
                        {
                            string filenametemp1 = AppDomain.CurrentDomain.BaseDirectory + @"file\" + Guid.NewGuid().ToString() + ".html";
                            // This marker reuses the same writer as the linkedin branch.
                            ExeTextToFileForlinkedin(htmlcontent, filenametemp1);//--保存html简历到文件区
                            Byte[] TTFile = null;
                            SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(filenametemp1, ref TTFile);

                            sqlstr = "insert into zpresumeinfo_annex (ZPResumeInfo_ID,Annex,EncodingType,AnnexType) values (" + iresumeid.ToString()
                                       + ",@photo,@encoding,null )";
                            SqlCommand sqlcommand1 = new SqlCommand(sqlstr);
                            SqlParameter param1 =
                                sqlcommand1.Parameters.Add("@photo", OleDbType.Variant);
                            param1.Value = TTFile;
                            sqlcommand1.Parameters.AddWithValue("@encoding", sencoding ?? "");
                            da.ExecuteNonQuery(sqlcommand1);
                        }
                        else if (htmlcontent.IndexOf("zhaopin.cn") > 0)
                        {
                            // Every ".js" substring is removed before the writer runs, as in the
                            // first branch.
                            htmlcontent = htmlcontent.Replace(".js", "");

                            string filenametemp1 = AppDomain.CurrentDomain.BaseDirectory + @"file\" + Guid.NewGuid().ToString() + ".html";
                            ExeTextToFileForZhaoPin1(ref htmlcontent, filenametemp1);//--保存html简历到文件区
                            resumehtml = htmlcontent;
                            Byte[] TTFile = null;
                            SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(filenametemp1, ref TTFile);

                            sqlstr = "insert into zpresumeinfo_annex (ZPResumeInfo_ID,Annex,EncodingType,AnnexType) values (" + iresumeid.ToString()
                                       + ",@photo,@encoding,null )";
                            SqlCommand sqlcommand1 = new SqlCommand(sqlstr);
                            SqlParameter param1 =
                                sqlcommand1.Parameters.Add("@photo", OleDbType.Variant);
                            param1.Value = TTFile;
                            sqlcommand1.Parameters.AddWithValue("@encoding", sencoding ?? "");
                            da.ExecuteNonQuery(sqlcommand1);
                        }
                        else
                        {
                            string filenametemp1 = AppDomain.CurrentDomain.BaseDirectory + @"file\" + Guid.NewGuid().ToString() + ".html";
                            // Fallback for content without a known marker. The writer can change
                            // htmlcontent by ref, and resumehtml takes its result.
                            ExeTextToFile1(ref htmlcontent, filenametemp1);//--保存html简历到文件区
                            resumehtml = htmlcontent;
                            Byte[] TTFile = null;
                            if (SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(filenametemp1, ref TTFile))
                                SaveZPResumeInfoAnnex(iresumeid.ToString(), TTFile, sencoding);
                        }
                    }
                }

                // 简历存储类型
                if (htmlcontent != "")
                {
                    // The storage variant is chosen by originname first, then isimport, and
                    // otherwise the general variant; each receives the attachment id from the
                    // first save.
                    if (sguidName.IndexOf("NV") == 0)
                    {
                        if (data.originname != null && data.originname == "简历正文")
                        {
                            // When originname is "简历正文", both the earlier resumehtml and the final
                            // htmlcontent are passed in.
                            InsertZPResumeInfo_3Double(iresumeid.ToString(), resumehtml, htmlcontent, iAnnnexId);
                        }
                        else if (isimport)
                        {
                            InsertZPResumeInfo_3And4And5HaveTempFlag20251114(iresumeid.ToString(), htmlcontent, iAnnnexId);
                        }
                        else
                        {
                            InsertZPResumeInfo_3And4And5HaveTempFlag(iresumeid.ToString(), resumehtml, htmlcontent, iAnnnexId);
                        }
                    }
                    else
                    {
                        InsertZPResumeInfo_5(iresumeid.ToString(), htmlcontent, iAnnnexId);
                    }

                }

                // Only a non-null, non-zero external_id triggers the candidate's attachment count
                // update.
                if (data.external_id != null && data.external_id != 0)
                {
                    // 候选人附件数
                    GlobalCandidate.UpdateZPResumeInfoAnnexCount(data.external_id);
                }

                // Names are joined with commas. Two items with ids 30000001 and 30000002 give
                // "NV30000001,NV30000002".
                if (results == "")
                {
                    results = sguidName;
                }
                else
                {
                    results = results + "," + sguidName;
                }

            }



            // 跳转格式

            // 返回id

            struuidname = results;
            string struuidname1 = results;
            // The joined names go straight into the URL fragment, for example
            // "/candidate#add!file=NV30000001,NV30000002".
            string strUrl = string.Format("/candidate#add!file={0}", struuidname1);
            // Returns status true with that URL; an empty html collection yields
            // "/candidate#add!file=".
            return new BaseEntity<string, string>() { status = true, data = strUrl, message = "已导入到系统" };
        }
    }
}
