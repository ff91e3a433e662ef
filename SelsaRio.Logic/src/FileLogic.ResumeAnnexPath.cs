/*
 * Turns stored resume and list attachments into files and table rows, and builds a hashed
 * signature for a page-script ticket. GetAnnexPath reads one attachment blob, writes it to a
 * GUID-named file under the application's "file" folder and logs the read. For .htm and .txt
 * results it then writes a second "_temp" copy, with search terms highlighted in HTML, and returns
 * that copy while the first file goes back through strRefFile. ExeAnnexToAnnexOther and
 * ExeAnnexToAnnexOtherForList copy a record's attachment into the "Other" attachment tables once,
 * choosing txt or htm by looking for a few HTML markers. makeWXTicket1 takes its timestamp from
 * GetTimeStamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Services;
using System.Data.SqlClient;
using System.Data;
using SelsaRio.Entity;
using System.IO;
using System.Text.RegularExpressions;
using System.Net;
using System.Drawing.Drawing2D;
using ThoughtWorks.QRCode.Codec;
using System.Security.Cryptography;


namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {
        /// <summary>
        /// Builds the signing string with keys in alphabetical order (jsapi_ticket, noncestr,
        /// timestamp, url), SHA-1 hashes it and returns the lowercase hex digest together with the
        /// inputs and an app id. The nonce is fixed, so two calls in the same second with the same
        /// ticket and url give the same signature.
        /// </summary>
        public Dictionary<string, string> makeWXTicket1(string jsApiTicket, string url)
        {
            Dictionary<string, string> wxPayData = new Dictionary<string, string>();
            string noncestr1 = "pinpin321token";
            string timestamp1 = GetTimeStamp();
            string str = "jsapi_ticket=" + jsApiTicket + "&noncestr=" + noncestr1 + "&timestamp=" + timestamp1 + "&url=" + url;

            var cryptoService = new SHA1CryptoServiceProvider();
            var encoding = new ASCIIEncoding();
            // ASCIIEncoding turns each non-ASCII character of the ticket or url into '?', so the
            // hash covers those question marks rather than the original characters.
            byte[] bytes = encoding.GetBytes(str);

            SHA1 sha = new SHA1CryptoServiceProvider();
            byte[] Result = sha.ComputeHash(bytes);
            // BitConverter gives dash-separated uppercase pairs, e.g. bytes 0xAB,0x0C become
            // "AB-0C", then "AB0C" here and "ab0c" after ToLower. A SHA-1 digest is 20 bytes, so
            // the signature is 40 hex characters.
            string shaResult = BitConverter.ToString(Result).Replace("-", "");
            string SignStr = shaResult.ToLower();

            wxPayData.Add("url", url);
            wxPayData.Add("jsapi_ticket", jsApiTicket);
            wxPayData.Add("nonceStr", noncestr1);
            wxPayData.Add("timestamp", timestamp1);
            wxPayData.Add("signature", SignStr);
            wxPayData.Add("appid", "YOUR_WECHAT_APPID");
            return wxPayData;

        }

        /// <summary>
        /// Returns whole seconds since the Unix epoch (UTC) as a decimal string. Convert.ToInt64
        /// rounds the fractional part to the nearest integer, halves to even, so a TotalSeconds of
        /// 100.6 yields "101" rather than "100".
        /// </summary>
        public static string GetTimeStamp()
        {
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0); return Convert.ToInt64(ts.TotalSeconds).ToString();
        }



        /// <summary>
        /// Returns the path of a file holding the attachment of resume ID, or "" when no attachment
        /// row exists. For .htm and .txt the returned path is a "_temp" copy and strRefFile
        /// receives the first file's path. For .xls the first file is returned and strRefFile is
        /// left as the caller passed it.
        /// </summary>
        public string GetAnnexPath(int ID, bool HighLightFlag, string HighLightString, bool LookPhoneFlag, bool CopyEnabledFlag, ref string strRefFile)
        {
            LsDataAccess.TDataAccess td = new LsDataAccess.TDataAccess();
            string tStr = "";
            int OldDLVIID = 0;
            string path = "";
            string strEncodingType = "";
            string strAnnexType = "";
            if (OldDLVIID == 0)
            {
                byte[] AnnexToExport = null;
                tStr = "select Annex,isnull(EncodingType,'') EncodingType,isnull(AnnexType,'') AnnexType from ZPResumeInfo_Annex where ZPResumeInfo_ID=" + ID.ToString();
                SqlDataReader reader = td.ExecuteReader(tStr);
                // If several rows match, each pass overwrites the variables, so the last row read
                // wins. With no rows AnnexToExport stays null and the method returns "" below.
                while (reader.Read())
                {
                    AnnexToExport = (byte[])reader["Annex"];
                    strEncodingType = reader["EncodingType"].ToString();
                    strAnnexType = reader["AnnexType"].ToString();
                }
                reader.Close();
                td.Close();

                if (AnnexToExport == null)
                {
                    return "";
                }

                // AnnexType is compared exactly, so "XLS" or "xlsx" fall into the text/HTML
                // branch. Spreadsheet bytes are written unchanged.
                if (strAnnexType == "xls")
                {
                    // A fresh GUID gives each call its own file, so repeated views of the same
                    // resume leave one file per call in the folder.
                    path = AppDomain.CurrentDomain.BaseDirectory + "file\\" + System.Guid.NewGuid().ToString() + ".xls";
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                    System.IO.FileStream fs = File.Create(path);
                    fs.Write(AnnexToExport, 0, AnnexToExport.Length);
                    fs.Close();
                }
                else
                {
                    string strRestxt = "";
                    // UTF8 and Unicode (UTF-16) content has one fixed inline size style collapsed
                    // to zero width and height. Any other EncodingType value is decoded with the
                    // system default code page and left as is.
                    if (strEncodingType == "UTF8")
                    {
                        strRestxt = System.Text.Encoding.UTF8.GetString(AnnexToExport).Replace(
                            "width:81.05pt;height:97.1pt", "width:0pt;height:0pt"
                            );
                    }
                    else if (strEncodingType == "Unicode")
                    {
                        strRestxt = System.Text.Encoding.Unicode.GetString(AnnexToExport).Replace(
                            "width:81.05pt;height:97.1pt", "width:0pt;height:0pt"
                            );
                    }
                    else
                    {
                        strRestxt = System.Text.Encoding.Default.GetString(AnnexToExport);
                    }
                    // Lowercasing makes the marker test case-insensitive. Text with none of
                    // "&nbsp;", "<a", "<html" or "<table" is saved as .txt, and text with at least
                    // one becomes .htm. For example "Skills: SQL" gives .txt, while
                    // "<P>x</P>&NBSP;" gives .htm through its "&nbsp;".
                    string strRestxt1 = strRestxt.ToLower();
                    if (
                            strRestxt1.IndexOf(
                                "&nbsp;"
                            ) < 0
                        &&
                            strRestxt1.IndexOf(
                                "<a"
                            ) < 0
                        &&
                            strRestxt1.IndexOf(
                                "<html"
                            ) < 0
                        &&
                            strRestxt1.IndexOf(
                                "<table"
                            ) < 0
                        )
                    {
                        path = AppDomain.CurrentDomain.BaseDirectory + "file\\" + System.Guid.NewGuid().ToString() + ".txt";
                    }
                    else
                    {
                        path = AppDomain.CurrentDomain.BaseDirectory + "file\\" + System.Guid.NewGuid().ToString() + ".htm";
                    }
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }

                    // UTF8 and Unicode text, after the size style is replaced, is written back
                    // with the same encoding. The writer first created with the default encoding
                    // is replaced before anything is written.
                    if (strEncodingType == "UTF8" || strEncodingType == "Unicode")
                    {
                        System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.OpenOrCreate, FileAccess.Write);
                        System.IO.StreamWriter m_streamWriter = new StreamWriter(fs, System.Text.Encoding.Default);
                        if (strEncodingType == "UTF8")
                        {
                            m_streamWriter = new StreamWriter(fs, System.Text.Encoding.UTF8);
                        }
                        else if (strEncodingType == "Unicode")
                        {
                            m_streamWriter = new StreamWriter(fs, System.Text.Encoding.Unicode);
                        }
                        // The file was just created empty, so seeking to its end leaves the
                        // position at 0 and the text is written from the start.
                        m_streamWriter.BaseStream.Seek(0, System.IO.SeekOrigin.End);
                        m_streamWriter.Write(strRestxt);
                        m_streamWriter.Flush();
                        m_streamWriter.Close();
                        fs.Close();
                    }
                    else
                    {
                        // Default-encoded plain text has every '?' turned into a space before
                        // saving, including any real question marks. Default-encoded HTML is
                        // written as the original bytes, not the decoded text.
                        if (path.IndexOf(".txt") > 0)
                        {
                            System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.OpenOrCreate, FileAccess.Write);
                            System.IO.StreamWriter m_streamWriter = new StreamWriter(fs, System.Text.Encoding.Default);
                            m_streamWriter.BaseStream.Seek(0, System.IO.SeekOrigin.End);
                            m_streamWriter.Write(strRestxt.Replace("?", " "));
                            m_streamWriter.Flush();
                            m_streamWriter.Close();
                            fs.Close();
                        }
                        else
                        {
                            System.IO.FileStream fs = File.Create(path);
                            fs.Write(AnnexToExport, 0, AnnexToExport.Length);
                            fs.Close();
                        }
                    }
                }

                // Logs which user read which resume and the generated file path. Single quotes in
                // the path and encoding are doubled to keep them inside the SQL string literals.
                tStr = "insert into ZPResumeInfo_Annex_Read (ZPResumeInfo_ID,A0188,FileName,EncodingType) values (" + ID.ToString() + "," + user.UserID.ToString() + ",'" + path.Replace("'", "''") + "','" + strEncodingType.Replace("'", "''") + "')";
                td.ExecuteNonQuery(tStr);
            }


            // Only a non-empty path to an existing file gets the copy step. An .xls path matches
            // none of the checked extensions and is returned unchanged.
            if (path.Trim() != "" && System.IO.File.Exists(path))
            {
                // The temp name keeps the folder and base name, e.g. "...\file\abc.htm" gives
                // path1 "...\file\abc_temp.htm".
                if (path.Substring(path.Length - 4, 4).ToLower() == ".htm" || path.Substring(path.Length - 5, 5).ToLower() == ".html")
                {
                    strRefFile = path;
                    string path1 = "";
                    if (path.Substring(path.Length - 4, 4).ToLower() == ".htm")
                    {
                        path1 = path.Substring(0, path.Length - 4) + "_temp.htm";
                    }
                    else
                    {
                        path1 = path.Substring(0, path.Length - 5) + "_temp.html";
                    }
                    // If an old temp file exists and cannot be deleted, for example because it is
                    // still open, the method returns that old temp path at once without rebuilding
                    // it.
                    try
                    {
                        if (System.IO.File.Exists(path1))
                        {
                            System.IO.File.Delete(path1);
                        }
                    }
                    catch
                    {
                        return path1;
                    }
                    // WebClient is given a local file path here, so DownloadData reads the file
                    // just written back into memory. DefaultCredentials only matters for network
                    // locations.
                    System.Net.WebClient wb = new System.Net.WebClient();
                    wb.Credentials = System.Net.CredentialCache.DefaultCredentials;
                    byte[] buffer = wb.DownloadData(path);
                    string strRestxt = "";
                    // The bytes are decoded with the same encoding chosen when writing, so the
                    // highlight search runs over the characters that were stored.
                    if (strEncodingType == "UTF8")
                    {
                        strRestxt = System.Text.Encoding.UTF8.GetString(buffer);
                    }
                    else if (strEncodingType == "Unicode")
                    {
                        strRestxt = System.Text.Encoding.Unicode.GetString(buffer);
                    }
                    else
                    {
                        strRestxt = System.Text.Encoding.Default.GetString(buffer);
                    }

                    wb.Dispose();
                    if (HighLightFlag && HighLightString.Trim() != "")
                    {
                        HighLightString = HighLightString.Replace("　", " ");
                        string tempX = "";
                        foreach (string tempX1 in HighLightString.Split(' '))
                        {
                            // Every occurrence of the character 我 is removed from the term before
                            // use, and a term that is empty after trimming is skipped.
                            tempX = tempX1.Replace("我", "");
                            if (tempX.Trim() != "")
                            {
                                // Full-width comma and parentheses are normalised first, so
                                // "（a，b）" is treated like "(a,b)". The term counts as a group only
                                // if "(" is its first character and ")" its last.
                                string tempX3 = tempX.Trim().Replace("，", ",").Replace("）", ")").Replace("（", "(");
                                if (tempX3.IndexOf("(") == 0 && tempX3.IndexOf(")") == tempX3.Length - 1)
                                {
                                    // Replace removes every parenthesis in the group, not just the
                                    // outer pair. Each comma-separated item is then highlighted on
                                    // its own.
                                    tempX3 = tempX3.Replace("(", "").Replace(")", "");
                                    foreach (string tempX2 in tempX3.Split(','))
                                    {
                                        if (tempX2.Trim() != "")
                                        {
                                            // Items of one or two characters are highlighted only
                                            // when TWebShareData.IsV returns true for them; longer
                                            // items always are.
                                            if (TWebShareData.IsV(tempX2.Trim()) || tempX2.Trim().Length > 2)
                                            {
                                                // String.Replace is case-sensitive and wraps every
                                                // occurrence in the whole text, so "Java" does not
                                                // match "JAVA".
                                                strRestxt = strRestxt.Replace(tempX2.Trim(), "<FONT style=\"BACKGROUND-COLOR: #ffff66\" color=\"#cc0033\">" + tempX2.Trim() + "</FONT>");
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // The pattern matches a whole term such as ">=3年", and
                                    // Groups[0] then holds that full term, which is highlighted as
                                    // written. Without a match Groups[0].Value is empty, so the
                                    // term falls through to the length/IsV rule below.
                                    System.Text.RegularExpressions.Regex rx1 = new System.Text.RegularExpressions.Regex(@"^>=[0-9]+年$");
                                    System.Text.RegularExpressions.Match m1 = rx1.Match(tempX);
                                    System.Text.RegularExpressions.GroupCollection gc = m1.Groups;
                                    if (gc[0].Value.Trim() != "")
                                    {
                                        strRestxt = strRestxt.Replace(gc[0].Value.Trim(), "<FONT style=\"BACKGROUND-COLOR: #ffff66\" color=\"#cc0033\">" + gc[0].Value.Trim() + "</FONT>");
                                    }
                                    else if (TWebShareData.IsV(tempX.Trim()) || tempX.Trim().Length > 2)
                                    {
                                        strRestxt = strRestxt.Replace(tempX.Trim(),
                                            "<FONT style=\"BACKGROUND-COLOR: #ffff66\" color=\"#cc0033\">" + tempX.Trim() + "</FONT>"
                                            );
                                    }
                                }
                            }
                        }
                    }

                    // The highlighted or unchanged text is written with the same encoding. The
                    // write starts at position 0 because any old temp file was deleted above.
                    System.IO.FileStream fs1 = new System.IO.FileStream(path1, System.IO.FileMode.OpenOrCreate, FileAccess.Write);
                    System.IO.StreamWriter m_streamWriter1 = new StreamWriter(fs1, System.Text.Encoding.Default);
                    if (strEncodingType == "UTF8")
                    {
                        m_streamWriter1 = new StreamWriter(fs1, System.Text.Encoding.UTF8);
                    }
                    else if (strEncodingType == "Unicode")
                    {
                        m_streamWriter1 = new StreamWriter(fs1, System.Text.Encoding.Unicode);
                    }
                    m_streamWriter1.BaseStream.Seek(0, System.IO.SeekOrigin.End);
                    m_streamWriter1.Write(strRestxt);
                    m_streamWriter1.Flush();
                    m_streamWriter1.Close();
                    fs1.Close();

                    // The caller gets the temp copy, while strRefFile, set above, still points at
                    // the first file.
                    path = path1;
                }
                else if (path.Substring(path.Length - 4, 4).ToLower() == ".txt")
                {
                    // Plain-text files get the same temp-copy treatment without highlighting. The
                    // content is read back, decoded and rewritten unchanged, e.g.
                    // "...\file\abc.txt" to "...\file\abc_temp.txt".
                    strRefFile = path;
                    string path1 = "";
                    path1 = path.Substring(0, path.Length - 4) + "_temp.txt";
                    try
                    {
                        if (System.IO.File.Exists(path1))
                        {
                            System.IO.File.Delete(path1);
                        }
                    }
                    catch
                    {
                        return path1;
                    }
                    System.Net.WebClient wb = new System.Net.WebClient();
                    wb.Credentials = System.Net.CredentialCache.DefaultCredentials;
                    byte[] buffer = wb.DownloadData(path);
                    string strRestxt = "";
                    if (strEncodingType == "UTF8")
                    {
                        strRestxt = System.Text.Encoding.UTF8.GetString(buffer);
                    }
                    else if (strEncodingType == "Unicode")
                    {
                        strRestxt = System.Text.Encoding.Unicode.GetString(buffer);
                    }
                    else
                    {
                        strRestxt = System.Text.Encoding.Default.GetString(buffer);
                    }
                    wb.Dispose();

                    System.IO.FileStream fs1 = new System.IO.FileStream(path1, System.IO.FileMode.OpenOrCreate, FileAccess.Write);
                    System.IO.StreamWriter m_streamWriter1 = new StreamWriter(fs1, System.Text.Encoding.Default);
                    if (strEncodingType == "UTF8")
                    {
                        m_streamWriter1 = new StreamWriter(fs1, System.Text.Encoding.UTF8);
                    }
                    else if (strEncodingType == "Unicode")
                    {
                        m_streamWriter1 = new StreamWriter(fs1, System.Text.Encoding.Unicode);
                    }
                    m_streamWriter1.BaseStream.Seek(0, System.IO.SeekOrigin.End);
                    m_streamWriter1.Write(strRestxt);
                    m_streamWriter1.Flush();
                    m_streamWriter1.Close();
                    fs1.Close();
                    path = path1;
                }

            }

            // This is the temp copy for .htm and .txt, the first file for .xls, or the unchanged
            // path when the file is missing.
            return path;
        }

        /// <summary>
        /// Copies a resume's attachment into ZPResumeInfo_Annex_Other and does nothing when a row
        /// already flagged ResumeContentFlag=1 exists. A single attachment with blank EncodingType
        /// and AnnexType is converted and written as a new content file. An attachment whose type
        /// contains "xls" is copied as xls, and anything else is copied as htm.
        /// </summary>
        private void ExeAnnexToAnnexOther(string id)
        {
            // Parsing through Int64 throws for non-numeric input before any SQL is built, and
            // normalises the text, e.g. "007" becomes "7".
            id = Convert.ToInt64(id).ToString();
            LsDataAccess.TDataAccess td = new LsDataAccess.TDataAccess();
            string restr = "";
            restr = "select count(1) from ZPResumeInfo_Annex_Other where ZPResumeInfo_ID=" + id.ToString() + " and isnull(ResumeContentFlag,0)=1";
            if (td.ExecuteScalar(restr).ToString() == "0")
            {
                restr = "select count(1) from zpresumeinfo_annex where zpresumeinfo_id=" + id.ToString() + " and (encodingtype is null or encodingtype='') and (annextype is null or annextype='')";
                // The count must be exactly 1; zero or several such rows skip this branch.
                if (td.ExecuteScalar(restr).ToString() == "1")
                {
                    restr = "select Annex from ZPResumeInfo_Annex where ZPResumeInfo_ID=" + id.ToString();
                    // ExecuteScalar returns the first column of the first row, which here is the
                    // Annex blob.
                    string ttemp = GetbufferToHtml((byte[])td.ExecuteScalar(restr));
                    // When either of two fixed marker strings appears beyond position 0, fixed
                    // background colours, long inline style blocks and the detail-time class are
                    // stripped. ExeReplaceScritp then processes the text.
                    if (ttemp.IndexOf("智联卓聘") > 0 || ttemp.IndexOf("highpin.cn") > 0)
                    {
                        ttemp = ttemp.Replace("background: rgb(233, 244, 255);", "");
                        ttemp = ttemp.Replace("233, 244, 255", "");
                        ttemp = ttemp.Replace("233,244,255", "");
                        ttemp = ttemp.Replace("240,240,240", "");
                        ttemp = ttemp.Replace("class=\"detail-time time_font\"", "");
                        ttemp = ttemp.Replace("margin: 4px 0px 12px; padding: 0px; font-size: inherit; font-weight: bold; border: 0px; font-style: inherit; font-variant: inherit; font-stretch: inherit; line-height: 30px; font-family: inherit; vertical-align: baseline; width: 816px; min-height: 30px; position: relative; color: rgb(40, 40, 40); background: rgb(233, 244, 255);", "").Replace("margin: 0px; padding: 0px; font-size: inherit; font-weight: inherit; border: 1px solid rgb(204, 204, 204); font-style: inherit; font-variant: inherit; font-stretch: inherit; line-height: 28px; font-family: inherit; vertical-align: baseline; width: 814px; height: 28px; position: relative; background: rgb(240, 240, 240);", "");
                        ttemp = ttemp.Replace("margin: 4px 0px 12px; padding: 0px; font-size: inherit; font-weight: bold; border: 0px; font-style: inherit; font-variant: inherit; font-stretch: inherit; line-height: 30px; font-family: inherit; vertical-align: baseline; width: 816px; min-height: 30px; background: rgb(233, 244, 255); position: relative; color: rgb(40, 40, 40);", "").Replace("margin: 0px; padding: 0px; font-size: inherit; font-weight: inherit; border: 1px solid rgb(204, 204, 204); font-style: inherit; font-variant: inherit; font-stretch: inherit; line-height: 28px; font-family: inherit; vertical-align: baseline; width: 814px; height: 28px; position: relative; background: rgb(240, 240, 240);", "");
                        ttemp = ttemp.Replace("margin: 0px 6px 0px 20px; padding: 0px; border-width: 0px 1px 0px 0px; border-top-style: initial; border-right-style: solid; border-bottom-style: initial; border-left-style: initial; border-top-color: initial; border-right-color: rgb(255, 255, 255); border-bottom-color: initial; border-left-color: initial; border-image: initial; font-style: inherit; font-variant: inherit; font-weight: inherit; font-stretch: inherit; font-size: inherit; line-height: inherit; font-family: inherit; vertical-align: baseline; width: 190px; display: inline-block; height: 30px;", "").Replace("margin: 0px; padding: 0px; font-size: inherit; font-weight: inherit; border: 1px solid rgb(204, 204, 204); font-style: inherit; font-variant: inherit; font-stretch: inherit; line-height: 28px; font-family: inherit; vertical-align: baseline; width: 814px; height: 28px; position: relative; background: rgb(240, 240, 240);", "");
                        ttemp = ExeReplaceScritp(ttemp).Replace("<span class=\"detail-time\">", "<span>");
                    }
                    // Unlike GetAnnexPath, this marker test is case-sensitive, so "<TABLE" or
                    // "&NBSP;" alone do not count and such text is stored as txt. Example:
                    // "<p>x&nbsp;</p>" has no "<html>", so it is stored as htm and wrapped as
                    // "<html><meta charset="GB2312"><p>x&nbsp;</p></html>".
                    string ttemp1 = "htm";
                    if (
                        ttemp.IndexOf(
                            "&nbsp;"
                            ) < 0
                        &&
                            ttemp.IndexOf(
                                "<a"
                                ) < 0
                        &&
                            ttemp.IndexOf(
                                "<html"
                                ) < 0
                        &&
                            ttemp.IndexOf(
                                "<table"
                                ) < 0
                        )
                    {
                        ttemp1 = "txt";
                    }
                    else if (ttemp.ToLower().IndexOf("<html>") < 0)
                    {
                        ttemp = "<html><meta charset=\"GB2312\">" + ttemp + "</html>";
                    }
                    else
                    {
                        // When an "<html>" tag exists in any case, the meta tag is inserted only
                        // after the exact spellings "<html>" and "<HTML>". A mixed-case tag such
                        // as "<Html>" gets none.
                        ttemp = ttemp.Replace("<html>", "<html><meta charset=\"GB2312\">").Replace("<HTML>", "<HTML><meta charset=\"GB2312\">");
                    }

                    int newFileId = 0;
                    // ExeWriteResumeAnnexOther reports the new row's id through newFileId, and the
                    // update below needs that id to find the row.
                    ExeWriteResumeAnnexOther(id.ToString(), ttemp, ttemp1, ref newFileId);

                    // Both statements run as one batch. The new row is flagged as resume content,
                    // given a fixed file name, and takes its creator and date from the matching
                    // ZPResumeInfo row; the resume's AnnexCount is then set to 1.
                    restr = "update ZPResumeInfo_Annex_Other set ResumeContentFlag=1,FileName='简历正文',CreUser=t2.CreUser,CreDate=t2.RDate from ZPResumeInfo t2 where ZPResumeInfo_Annex_Other.ID=" + newFileId + " and t2.id=ZPResumeInfo_Annex_Other.zpresumeinfo_id";
                    restr = restr + " update ZPResumeInfo set AnnexCount=1 where ID=" + id.ToString();
                    td.ExecuteNonQuery(restr);
                    return;
                }
                // Reached when the blank-type count was not exactly 1. With no attachment row
                // ExecuteScalar gives null, which the check below treats as not xls.
                restr = "select annextype from ZPResumeInfo_Annex where ZPResumeInfo_ID=" + id.ToString();
                object xx = td.ExecuteScalar(restr);
                if (!Convert.IsDBNull(xx) && xx != null && xx.ToString().ToLower().IndexOf("xls") >= 0)
                {
                    restr = "update ZPResumeInfo set AnnexCount=1 where ID=" + id.ToString();
                    // The insert copies every joined attachment row of the resume, stores Annex in
                    // both Annex and Annex1, and sets Share and ResumeContentFlag to 1 on each
                    // copy.
                    restr = restr + " insert into ZPResumeInfo_Annex_Other (ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser,AnnexType,CreDate,Annex1,EncodingType,ResumeContentFlag) select ZPResumeInfo.ID,subject,'xls',Annex,1,CreUser,AnnexType,RDate,Annex,EncodingType,1 from ZPResumeInfo_Annex inner join ZPResumeInfo on ZPResumeInfo_Annex.ZPResumeInfo_ID=ZPResumeInfo.ID where ZPResumeInfo.ID=" + id.ToString();
                    td.ExecuteNonQuery(restr);
                    return;
                }
                else
                {
                    // When the global parameter is "1", existing rows with oldid1 set are left out
                    // of the count, so they do not stop CreA from being called.
                    if (GlobalView.GetResumeContentFlagParam() == "1")
                    {
                        restr = "select count(1) from ZPResumeInfo_Annex_Other where zpresumeinfo_id=" + id.ToString() + " and oldid1 is null";
                    }
                    else
                    {
                        restr = "select count(1) from ZPResumeInfo_Annex_Other where zpresumeinfo_id=" + id.ToString();
                    }
                    if (td.ExecuteScalar(restr).ToString() == "0")
                    {
                        CreA(id.ToString(), "");
                    }

                    restr = "update ZPResumeInfo set AnnexCount=1 where ID=" + id.ToString();
                    // This is the same copy as the xls case but with FileType 'htm', and it runs
                    // whether or not CreA was called.
                    restr = restr + " insert into ZPResumeInfo_Annex_Other (ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser,AnnexType,CreDate,Annex1,EncodingType,ResumeContentFlag) select ZPResumeInfo.ID,subject,'htm',Annex,1,CreUser,AnnexType,RDate,Annex,EncodingType,1 from ZPResumeInfo_Annex inner join ZPResumeInfo on ZPResumeInfo_Annex.ZPResumeInfo_ID=ZPResumeInfo.ID where ZPResumeInfo.ID=" + id.ToString();
                    td.ExecuteNonQuery(restr);
                }
            }
        }

        /// <summary>
        /// List counterpart of ExeAnnexToAnnexOther. When ZPListInfo_Annex_Other2 has no row for
        /// the list id, the attachment is converted and classed as txt or htm by the same
        /// case-sensitive markers. Htm content gets the GB2312 meta tag, and the result goes to
        /// ExeWriteListAnnexOther2. No style clean-up, flags or counts are applied here.
        /// </summary>
        private void ExeAnnexToAnnexOtherForList(string id)
        {
            id = Convert.ToInt64(id).ToString();
            LsDataAccess.TDataAccess td = new LsDataAccess.TDataAccess();
            string restr = "";
            restr = "select count(1) from ZPListInfo_Annex_Other2 where ListID=" + id.ToString();
            if (td.ExecuteScalar(restr).ToString() == "0")
            {
                restr = "select Annex from ZPListInfo_Annex where ZPListInfo_ID=" + id.ToString();
                // Only the first Annex blob of the list is used, because ExecuteScalar ignores any
                // further rows.
                string ttemp = GetbufferToHtml((byte[])td.ExecuteScalar(restr));
                string ttemp1 = "htm";
                if (
                    ttemp.IndexOf(
                        "&nbsp;"
                        ) < 0
                    &&
                        ttemp.IndexOf(
                            "<a"
                            ) < 0
                    &&
                        ttemp.IndexOf(
                            "<html"
                            ) < 0
                    &&
                        ttemp.IndexOf(
                            "<table"
                            ) < 0
                    )
                {
                    ttemp1 = "txt";
                }
                else if (ttemp.ToLower().IndexOf("<html>") < 0)
                {
                    ttemp = "<html><meta charset=\"GB2312\">" + ttemp + "</html>";
                }
                else
                {
                    ttemp = ttemp.Replace("<html>", "<html><meta charset=\"GB2312\">").Replace("<HTML>", "<HTML><meta charset=\"GB2312\">");
                }

                ExeWriteListAnnexOther2(id.ToString(), ttemp, ttemp1);
            }
        }

        /// <summary>
        /// Maps file-type codes "1" through "12" to fixed display labels by exact string equality.
        /// Any other value, including null, "01" or " 1", gives "".
        /// </summary>
        public static string FormatFileTypeValueToText(string strVal)
        {
            if (strVal == "1")
            {
                return "原始简历";
            }
            if (strVal == "2")
            {
                return "推荐报告";
            }
            if (strVal == "3")
            {
                return "背景调查";
            }
            if (strVal == "4")
            {
                return "其他资料";
            }
            if (strVal == "5")
            {
                return "Floating报告";
            }
            if (strVal == "6")
            {
                return "学历验证";
            }
            if (strVal == "7")
            {
                return "照片";
            }
            if (strVal == "8")
            {
                return "录用通知书";
            }
            if (strVal == "9")
            {
                return "流水证明";
            }
            if (strVal == "10")
            {
                return "电话录音";
            }
            if (strVal == "11")
            {
                return "面试评估报告";
            }
            if (strVal == "12")
            {
                return "案例分享";
            }
            return "";
        }
    }
}
