/*
 * Turns stored attachment bytes into files under the application's base directory and returns
 * their full paths, using companion tables to hold paths already written so later calls can return
 * them instead of rewriting. Most methods first normalize the id with ToSqlId and look up a stored
 * FileName for it. When that row is missing or its file is gone, they read the blob from a table
 * chosen by the strFlag code, write it under a new name in the file or rest\file\preview folder,
 * and usually insert the new path. The resume method picks .xls, .txt or .htm from the stored type
 * and content, and Excel bytes go through SelsaRio.Core.AsposeConvert to produce HTML. Several
 * queries are scoped by user.UserID, so the inherited user must be set before these methods run.
 */
using System;
using System.Linq;
using System.Text;
using LsDataAccess;

namespace SelsaRio.Logic
{
   public partial class FileLogic:BaseLogic
    {


        /// <summary>
        /// 规范化数字ID
        /// </summary>
        private static string ToSqlId(string ID)
        {
            // Canonicalizes the id by parsing it as a 64-bit integer: " 42 " becomes "42" and "-7"
            // stays "-7", while "abc", an empty string or a value beyond long's range yields the
            // literal NULL. The result is pasted into SQL text, so a NULL makes clauses such as
            // ID=NULL match no rows under SQL Server's default null comparison, and callers then
            // take their empty-result paths.
            long id;
            return long.TryParse(ID, out id) ? id.ToString() : "NULL";
        }

        /// <summary>
        /// 获取简历附件路径
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="HighLightFlag"></param>
        /// <param name="HighLightString"></param>
        /// <returns></returns>
        public string GetZPResumeInfoAnnexPath(int ID, bool HighLightFlag, string HighLightString, bool LookPhoneFlag, bool CopyEnabledFlag)
        {
            // One TDataAccess instance serves every query in this method, including those issued
            // after its Close calls.
            TDataAccess DataAccess = new TDataAccess();
            string str = "";
            int ik = 0;
            //explain:判断是否是否第一次生成附件路径
            str = "select count(*) from ZPResumeInfo_Annex_HtmlRead where ZPResumeInfo_ID=" + ID.ToString() + " and A0188=" + user.UserID.ToString();
            ik = Int32.Parse(DataAccess.ExecuteScalar(str).ToString());

            string yuanpath = "";
            string EncodingType = "";
            string AnnexType = "";
            #region 开始查找
            str = "select isnull(FileName,'') FileName,isnull(EncodingType,'') EncodingType from ZPResumeInfo_Annex_Read where ZPResumeInfo_ID=" + ID.ToString() + " and A0188=" + user.UserID.ToString();
            System.Data.SqlClient.SqlDataReader drAnnex = DataAccess.ExecuteReader(str);
            // Each row overwrites yuanpath and EncodingType, so with several matches the last row
            // the reader returns wins; the query has no ORDER BY, so the database decides which
            // row that is. With no row, yuanpath stays empty.
            while (drAnnex.Read())
            {
                yuanpath = drAnnex["FileName"].ToString();
                EncodingType = drAnnex["EncodingType"].ToString();
            }
            drAnnex.Close();
            DataAccess.Close();

            // File.Exists returns false for an empty path as well as for a deleted file, so a
            // missing row or a removed file both force ik to 0 and the attachment is rebuilt.
            if (System.IO.File.Exists(yuanpath) == false)
            {
                ik = 0;
            }
            #endregion

            if (ik == 0)
            {
                #region 还原附件
                //按ID读取附件
                byte[] b = null;
                // This blob query is keyed only by resume id, not by user; if several
                // ZPResumeInfo_Annex rows match, the loop keeps the last one read.
                str = "select Annex,isnull(EncodingType,'') EncodingType,isnull(AnnexType,'') AnnexType from ZPResumeInfo_Annex where ZPResumeInfo_ID=" + ID.ToString();
                drAnnex = DataAccess.ExecuteReader(str);
                while (drAnnex.Read())
                {
                    b = (byte[])drAnnex["Annex"];
                    EncodingType = drAnnex["EncodingType"].ToString();
                    AnnexType = drAnnex["AnnexType"].ToString();
                }
                drAnnex.Close();
                DataAccess.Close();

                // No matching annex row leaves b null, and the method returns an empty string
                // without writing a file or a row.
                if (b == null) return "";
                // Excel types are first written verbatim under an .xls name; the block further
                // down then replaces yuanpath with an .html rendering of the same bytes, so the
                // returned and stored path is the HTML one.
                if (AnnexType == "xls" || AnnexType == "xlsx")
                {
                    yuanpath = System.AppDomain.CurrentDomain.BaseDirectory + "file\\" + new PribeTor.newResumeName().CreateResumeName() + ".xls";
                    if (System.IO.File.Exists(yuanpath))
                        System.IO.File.Delete(yuanpath);
                    System.IO.FileStream fs1 = System.IO.File.Create(yuanpath);
                    fs1.Write(b, 0, b.Length);
                    fs1.Close();
                }
                else
                {
                    //判断需要打开的后缀名
                    string strBody = "";
                    // For UTF8 and Unicode bodies the exact inline style
                    // width:81.05pt;height:97.1pt is rewritten to zero width and height; the match
                    // is case-sensitive and character for character. Any other EncodingType,
                    // including an empty one, decodes with Encoding.Default and keeps the text as
                    // it is.
                    if (EncodingType == "UTF8")
                    {
                        strBody = System.Text.Encoding.UTF8.GetString(b).Replace("width:81.05pt;height:97.1pt", "width:0pt;height:0pt"); 
                    }
                    else if (EncodingType == "Unicode")
                    {
                        strBody = System.Text.Encoding.Unicode.GetString(b).Replace("width:81.05pt;height:97.1pt", "width:0pt;height:0pt"); 
                    }
                    else
                    {
                        // Encoding.Default depends on the runtime and the machine's code page, so
                        // the same bytes may decode differently on different servers.
                        strBody = System.Text.Encoding.Default.GetString(b);
                    }
                    // Lowercasing makes the markup test below case-insensitive: a body containing
                    // <TABLE or <Html counts as HTML.
                    string StrBody1 = strBody.ToLower();
                    // The body is treated as HTML if any of &nbsp;, <a, <html or <table appears
                    // anywhere. For example "Name: Li, Age: 30" matches none and gets a .txt name,
                    // and so does "<p>x<br>y</p>", since none of the four markers occurs; "<a"
                    // also matches tags such as <abbr> or <address>.
                    if (StrBody1.IndexOf("&nbsp;") < 0 && StrBody1.IndexOf("<a") < 0 && StrBody1.IndexOf("<html") < 0 && StrBody1.IndexOf("<table") < 0)
                    {
                        yuanpath = System.AppDomain.CurrentDomain.BaseDirectory + "file\\" + new PribeTor.newResumeName().CreateResumeName() + ".txt";
                    }
                    else
                    {
                        yuanpath = System.AppDomain.CurrentDomain.BaseDirectory + "file\\" + new PribeTor.newResumeName().CreateResumeName() + ".htm";
                    }
                    // The old file must go because the text writers below open with OpenOrCreate
                    // and seek to the end; an existing file would otherwise keep its old content
                    // with the new body appended after it.
                    if (System.IO.File.Exists(yuanpath))
                        System.IO.File.Delete(yuanpath);

                    // UTF8 and Unicode bodies are written from strBody rather than from b, which
                    // is how the style rewrite above reaches the saved file; the file keeps the
                    // stored encoding.
                    if (EncodingType == "UTF8" || EncodingType == "Unicode")
                    {
                        //保存在当前网站的临时文件夹下
                        System.IO.FileStream fs = new System.IO.FileStream(yuanpath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
                        // Text goes only through the last StreamWriter assigned, which matches
                        // EncodingType; because the file was just created empty, that writer also
                        // puts the encoding's byte order mark at the start.
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, System.Text.Encoding.Default);
                        if (EncodingType == "UTF8") sw = new System.IO.StreamWriter(fs, System.Text.Encoding.UTF8);
                        if (EncodingType == "Unicode") sw = new System.IO.StreamWriter(fs, System.Text.Encoding.Unicode);
                        //设置文件数据流的起始位置
                        sw.BaseStream.Seek(0, System.IO.SeekOrigin.End);
                        //向文本文件写入内容
                        sw.Write(strBody);
                        sw.Flush();
                        sw.Close();
                        fs.Close();
                    }
                    else
                    {
                        // Default-encoded plain text is saved in Encoding.Default with every
                        // question mark replaced by a space, so "Why?" is stored as "Why ".
                        if (yuanpath.IndexOf(".txt") > 0)
                        {
                            System.IO.FileStream fs = new System.IO.FileStream(yuanpath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
                            System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, System.Text.Encoding.Default);
                            //设置文件数据流的起始位置
                            sw.BaseStream.Seek(0, System.IO.SeekOrigin.End);
                            //向文本文件写入内容
                            sw.Write(strBody.Replace("?"," "));
                            sw.Flush();
                            sw.Close();
                            fs.Close(); 
                        }
                        else
                        {
                            //保存在当前网站的临时文件夹下
                            System.IO.FileStream fs2 = System.IO.File.Create(yuanpath);
                            fs2.Write(b, 0, b.Length);
                            fs2.Close();
                        }
                       
                    }
                }
                #endregion
                #region 修改打开目标
                //保存到数据库
                if (AnnexType == "xls" || AnnexType == "xlsx")//excel文件处理
                {
                    // The .html name is generated independently of the .xls written above; the
                    // conversion reads the blob bytes directly, not that file.
                    yuanpath = System.AppDomain.CurrentDomain.BaseDirectory + "file\\" + new PribeTor.newResumeName().CreateResumeName() + ".html";
                    SelsaRio.Core.AsposeConvert.ExcelSaveasHtmlFile(b, yuanpath.ToString());
                }
                // Every rebuild inserts another row for this resume and user, with yuanpath and
                // EncodingType placed into the SQL text as quoted literals; the lookup loop above
                // then uses whichever matching row the reader returns last.
                str = "insert into ZPResumeInfo_Annex_Read (ZPResumeInfo_ID,A0188,FileName,EncodingType) values (" + ID.ToString() + "," + user.UserID.ToString() + ",'" + yuanpath + "','" + EncodingType + "')";
                DataAccess.ExecuteNonQuery(str);
                #endregion

            }
            // This is the stored path when it was still valid, otherwise the newly written file,
            // or its HTML rendering for Excel types.
            return yuanpath;
        }


        #region 获取其他附件路径
        /// <summary>
        /// 获取其他附件路径
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        private string GetAnnexOtherPath(string ID, string strFlag)
        {
            // strFlag is a short code that picks both the table holding stored paths and the
            // source table; the ID arrives as a string and is concatenated into every query, so it
            // is normalized first.
            ID = ToSqlId(ID);
            TDataAccess DataAccess = new TDataAccess();
            string str = "";
            // CV and NV share ZPResumeInfo_Annex_Other_HtmlRead, NP and PJ share
            // KeyProject_Annex_HtmlRead, and CC is keyed by CCID rather than AnnexOtherID.
            if (strFlag == "CV")
            {
                str = "select FileName from ZPResumeInfo_Annex_Other_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "NV")
            {
                str = "select FileName from ZPResumeInfo_Annex_Other_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "NP")
            {
                str = "select FileName from KeyProject_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "PJ")
            {
                str = "select FileName from KeyProject_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "IV")
            {
                str = "select FileName from KeyCusHT_Pay_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "US")
            {
                str = "select FileName from KeyA01_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "CC")
            {
                str = "select FileName from KeyProject_CC_Annex_HtmlRead where CCID=" + ID.ToString();
            }
            else if (strFlag == "KL")
            {
                str = "select FileName from ZPZSInfo_Annex_Other_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else
            {
                // Flags with no table listed here get a query that can never return a row, so they
                // always go to the rebuild branch.
                str = "select FileName from KeyProject_Annex_HtmlRead where 1=2";
            }
            // The result can be null when no row matches or DBNull when FileName is null; the test
            // below treats both, and a path whose file no longer exists, as a miss.
            object yuanpath = DataAccess.ExecuteScalar(str);

            string yuanpath1 = "";
            string EncodingType = "";
            if (Convert.IsDBNull(yuanpath) || yuanpath == null || System.IO.File.Exists(yuanpath.ToString()) == false)
            {
                #region 还原附件
                //按ID读取附件
                byte[] b = null;
                string AnnexType = "", NowStr = "";
                // The source query is chosen per flag: NV and NP look up by a parent id
                // (ZPResumeInfo_id, PID), NE by FID, most others by the attachment's own ID, and
                // NE and LS select an empty EncodingType constant. A flag absent from both chains
                // leaves the where 1=2 query in str, so the reader yields nothing and the method
                // returns an empty string.
                if (strFlag == "CV")
                {
                    str = "select FileType,Annex,isnull(EncodingType,'') EncodingType from ZPResumeInfo_Annex_Other where ID=" + ID.ToString();
                }
                else if (strFlag == "CU")
                {
                    str = "select Annex,FileType,isnull(EncodingType,'') EncodingType from KeyCustomer_Annex where id=" + ID.ToString();
                }
                else if (strFlag == "CL")
                {
                    str = "select Annex,FileType,isnull(EncodingType,'') EncodingType from KeyConnect_Annex where id=" + ID.ToString();
                }
                else if (strFlag == "HT")
                {
                    str = "select Annex,FileType,isnull(EncodingType,'') EncodingType from keycustomer_ht_annex where id=" + ID.ToString();
                }
                else if (strFlag == "CC")
                {
                    str = "select Annex,FileType,isnull(EncodingType,'') EncodingType from KeyProject_CC_Annex where id=" + ID.ToString();
                }
                else if (strFlag == "NV")
                {
                    str = "select FileType,Annex,isnull(EncodingType,'') EncodingType from ZPResumeInfo_Annex_Other where ZPResumeInfo_id=" + ID.ToString();
                }

                else if (strFlag == "NE")
                {
                    str = "select FileType,Annex,'' EncodingType from KeyMailNote_Annex where FID=" + ID.ToString();
                }

                else if (strFlag == "NP")
                {
                    str = "select FileType,Annex,isnull(EncodingType,'') EncodingType from KeyProject_Annex where PID=" + ID.ToString();
                }
                else if (strFlag == "PJ")
                {
                    str = "select FileType,Annex,isnull(EncodingType,'') EncodingType from KeyProject_Annex where ID=" + ID.ToString();
                }
                else if (strFlag == "IV")
                {
                    str = "select FileType,Annex,isnull(EncodingType,'') EncodingType from KeyCusHT_Pay_Annex where ID=" + ID.ToString();
                }
                else if (strFlag == "US")
                {
                    str = "select FileType,Annex,isnull(EncodingType,'') EncodingType from KeyA01_Annex where ID=" + ID.ToString();
                }

                else if (strFlag == "TK")
                {
                    str = "select  FileType,Annex,isnull(EncodingType,'') EncodingType  from KeyTodo_Annex where id=" + ID.ToString();
                }
                else if (strFlag == "LS")
                {
                    // LS reads ZPListInfo_Annex when it holds any row for this list id and
                    // otherwise falls back to ZPListInfo_Annex_Other; AnnexType is aliased to
                    // FileType so the reader loop handles both sources the same way.
                    str = "select count(1) from ZPListInfo_Annex where ZPListInfo_ID=" + ID.ToString();
                    if (DataAccess.ExecuteScalar(str).ToString() == "0")
                    {
                        str = "select Annex,FileType,'' EncodingType from ZPListInfo_Annex_Other where ZPListInfo_ID=" + ID.ToString();
                    }
                    else
                    {
                        str = "select Annex,isnull(AnnexType,'') FileType,'' EncodingType from ZPListInfo_Annex where ZPListInfo_ID=" + ID.ToString();
                    }

                }
                else if (strFlag == "KL")
                {
                    str = "select FileType,Annex,isnull(EncodingType,'') EncodingType from ZPZSInfo_Annex_Other where ZPZSInfo_ID=" + ID.ToString();
                }
                else if (strFlag == "NJ")
                {
                    str = "select FileType,Annex,isnull(EncodingType,'') EncodingType from OANotice_Annex where ID=" + ID.ToString();
                }
                else if (strFlag == "KQ")
                {
                    str = "select FileType,Annex,isnull(EncodingType,'') EncodingType from KeyLeave_Annex where ID=" + ID.ToString();
                }
                System.Data.SqlClient.SqlDataReader drAnnex = DataAccess.ExecuteReader(str);
                // Each row overwrites the previous values, so when a parent id has several
                // attachments (for example several NP rows under one PID), only the last one read
                // is written out.
                while (drAnnex.Read())
                {
                    b = (byte[])drAnnex["Annex"];
                    AnnexType = drAnnex["FileType"].ToString();
                    EncodingType = drAnnex["EncodingType"].ToString();
                }
                drAnnex.Close();
                DataAccess.Close();

                if (b == null) return "";

                //判断需要打开的后缀名
                NowStr = AnnexType;
                // The file gets a fresh GUID name with the stored FileType as its extension, so
                // FileType pdf gives a name ending in .pdf; an empty FileType leaves the name
                // ending in a bare dot.
                yuanpath1 = System.AppDomain.CurrentDomain.BaseDirectory + "file\\" + Guid.NewGuid().ToString() + "." + NowStr;
                // Only the exact lowercase type txt is decoded and rewritten. It is saved as UTF-8
                // with a byte order mark whatever its stored encoding, so a Unicode text file ends
                // up in UTF-8 on disk; every other type is copied byte for byte.
                if (NowStr == "txt")
                {
                    string strBody = "";
                    if (EncodingType == "UTF8")
                    {
                        strBody = System.Text.Encoding.UTF8.GetString(b);
                    }
                    else if (EncodingType == "Unicode")
                    {
                        strBody = System.Text.Encoding.Unicode.GetString(b);
                    }
                    else
                    {
                        strBody = System.Text.Encoding.Default.GetString(b);
                    }

                    //保存在当前网站的临时文件夹下
                    System.IO.FileStream fs = new System.IO.FileStream(yuanpath1, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, System.Text.Encoding.UTF8);
                    //设置文件数据流的起始位置
                    sw.BaseStream.Seek(0, System.IO.SeekOrigin.End);
                    //向文本文件写入内容
                    sw.Write(strBody);
                    sw.Flush();
                    sw.Close();
                    fs.Close();

                }
                else
                {
                    // File.Create makes a new file or truncates an existing one, and the GUID name
                    // is new on every call, so no delete is needed before writing.
                    System.IO.FileStream fs1 = System.IO.File.Create(yuanpath1);
                    fs1.Write(b, 0, b.Length);
                    fs1.Close();
                }
                //保存到数据库
                str = "";
                //      CV	简历附件
                //NV	新简历附件
                //pj	项目附件
                //IV	订单附件
                //CC	客户往来文件
                if (strFlag == "CV")
                {
                    str = "insert into ZPResumeInfo_Annex_Other_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + yuanpath1 + "')";
                }
                else if (strFlag == "NV")
                {
                    str = "insert into ZPResumeInfo_Annex_Other_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + yuanpath1 + "')";
                }
                else if (strFlag == "NP")
                {
                    str = "insert into KeyProject_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + yuanpath1 + "')";
                }
                else if (strFlag == "PJ")
                {
                    str = "insert into KeyProject_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + yuanpath1 + "')";
                }
                else if (strFlag == "IV")
                {
                    str = "insert into KeyCusHT_Pay_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + yuanpath1 + "')";
                }
                else if (strFlag == "US")
                {
                    str = "insert into KeyA01_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + yuanpath1 + "')";
                }
                else if (strFlag == "KL")
                {
                    str = "insert into ZPZSInfo_Annex_Other_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + yuanpath1 + "')";
                }
                // Only CV, NV, NP, PJ, IV, US and KL set an insert above; for every other flag str
                // stays empty, no path is recorded and each call writes another file. CC has a
                // lookup table above but no insert here.
                if (str != "") DataAccess.ExecuteNonQuery(str);
                #endregion
            }
            else
            {
                // When the stored path is found and its file exists, it is returned without
                // touching the file.
                yuanpath1 = yuanpath.ToString();
            }
            return yuanpath1;
        }
        #endregion
        #region 获取其他附件路径(转换成HTML用于EXCEL预览)
        /// <summary>
        /// 处理A文件类型    
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        private string GetListAnnexPathForExcel(string ID, string strFlag)
        {
            // Any exception from the queries, the casts or the conversion is caught and reported
            // as an empty string, so callers cannot tell a missing attachment from a failed
            // conversion.
            try
            {
                #region 还原附件

                ID = ToSqlId(ID);
                TDataAccess DataAccess = new TDataAccess();
                string str = "";
                str = "select Annex from ZPListInfo_Annex where ZPListInfo_ID=" + ID.ToString();
                // ExecuteScalar yields the Annex of the first matching row; when the main table
                // has no row the result is null and the lookup falls back to
                // ZPListInfo_Annex_Other for the same list id.
                byte[] b = (byte[])DataAccess.ExecuteScalar(str);
                if (Convert.IsDBNull(b) || b == null)
                {
                    str = "select Annex from ZPListInfo_Annex_Other where ZPListInfo_ID=" + ID.ToString();
                    b = (byte[])DataAccess.ExecuteScalar(str);
                }
                // Preview output goes to rest\file\preview rather than the file folder, under a
                // new GUID name on every call; no path is recorded, so repeated calls produce
                // separate files.
                string filepath = System.AppDomain.CurrentDomain.BaseDirectory + "rest\\file\\preview\\" + Guid.NewGuid().ToString() + ".Html";
                // The converter writes HTML at filepath from the blob bytes; if it throws, the
                // catch returns an empty string instead of this path.
                SelsaRio.Core.AsposeConvert.ConvertExcelToHtmlByWgx(b, filepath);
                return filepath;
                #endregion
            }
            catch (Exception)
            {

                return "";
            }
        }

        /// <summary>
        /// Follows the same steps as GetListAnnexPathForExcel, reading ZPZSInfo_Annex_Other by
        /// ZPZSInfo_ID and converting with ConvertExcelToHtmlByWgx into a new preview file.
        /// </summary>
        private string GetZSAnnexPathForExcel(string ID, string strFlag)
        {
            try
            {
                #region 还原附件

                ID = ToSqlId(ID);
                TDataAccess DataAccess = new TDataAccess();
                string str = "";
                // When several rows share the ZPZSInfo_ID, ExecuteScalar uses only the first row's
                // Annex.
                str = "select Annex from ZPZSInfo_Annex_Other where ZPZSInfo_ID=" + ID.ToString();
                byte[] b = (byte[])DataAccess.ExecuteScalar(str);
                if (Convert.IsDBNull(b) || b == null)
                {
                    str = "select Annex from ZPZSInfo_Annex_Other where ZPZSInfo_ID=" + ID.ToString();
                    b = (byte[])DataAccess.ExecuteScalar(str);
                }
                string filepath = System.AppDomain.CurrentDomain.BaseDirectory + "rest\\file\\preview\\" + Guid.NewGuid().ToString() + ".Html";
                SelsaRio.Core.AsposeConvert.ConvertExcelToHtmlByWgx(b, filepath);
                return filepath;
                #endregion
            }
            catch (Exception)
            {

                // A failure in the lookup, the cast or the conversion reaches the caller only as
                // this empty string.
                return "";
            }
        }
        /// <summary>
        /// 处理B文件类型
        ///  
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        private string GetZPResumeInfoAnnexOtherPathForExcel(string ID, string strFlag)
        {
            // Unlike the two methods above there is no try/catch here, so a failed lookup or
            // conversion throws to the caller.
            ID = ToSqlId(ID);
            TDataAccess DataAccess = new TDataAccess();
            string str = "";
            // KL reads by the parent ZPZSInfo_ID; CU, HT and PJ read by the attachment's own ID;
            // any other flag falls back to ZPResumeInfo_Annex_Other by ID.
            if (strFlag == "KL")
            {
                str = "select Annex from ZPZSInfo_Annex_Other where ZPZSInfo_ID=" + ID.ToString();
            }
            else if (strFlag == "CU")
            {
                str = "select Annex from KeyCustomer_Annex where ID=" + ID.ToString();
            }
            else if (strFlag == "HT")
            {
                str = "select Annex from KeyCustomer_HT_Annex where ID=" + ID.ToString();
            }
            else if (strFlag == "PJ")
            {
                str = "select Annex from KeyProject_Annex where ID=" + ID.ToString();
            }
            else
            {
                str = "select Annex from ZPResumeInfo_Annex_Other where ID=" + ID.ToString();
            }
            // Only the Annex of the first matching row is used.
            byte[] yuanpath = (byte[])DataAccess.ExecuteScalar(str);

            // ExcelSaveasHtmlFile is the same converter the resume method uses for xls and xlsx;
            // its output goes to a fresh preview path that is returned without being recorded.
            string yuanpath1 = System.AppDomain.CurrentDomain.BaseDirectory + "rest\\file\\preview\\" + Guid.NewGuid().ToString() + ".Html";
            SelsaRio.Core.AsposeConvert.ExcelSaveasHtmlFile(yuanpath, yuanpath1.ToString());
            return yuanpath1;
        }

        #endregion
        #region 获取其他附件路径(转换成HTML用于Html预览)

        /// <summary>
        /// 获取其他附件路径
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        private string GetListAnnexPathForHtml(string ID, string strFlag)
        {
            // The normalized ID is concatenated into both the select and the insert below.
            ID = ToSqlId(ID);
            TDataAccess DataAccess = new TDataAccess();
            string str = "";
            object yuanpath = "";
            string yuanpath1 = "";
            if (Convert.IsDBNull(yuanpath) || yuanpath == null || System.IO.File.Exists(yuanpath.ToString()) == false)
            {
                #region 还原附件
                //按ID读取附件
                byte[] b = null;
                // The Annex bytes are written verbatim to an .Html file with no decoding or
                // conversion, so the preview shows whatever markup the blob already holds.
                str = "select Annex from ZPListInfo_Annex where ZPListInfo_ID=" + ID.ToString();
                System.Data.SqlClient.SqlDataReader drAnnex = DataAccess.ExecuteReader(str);
                while (drAnnex.Read())
                {
                    b = (byte[])drAnnex["Annex"];
                }
                drAnnex.Close();
                DataAccess.Close();

                // No row for the list id returns an empty string before any file is created.
                if (b == null) return "";
                yuanpath1 = System.AppDomain.CurrentDomain.BaseDirectory + "file\\" + Guid.NewGuid().ToString() + ".Html";
                System.IO.FileStream fs1 = System.IO.File.Create(yuanpath1);
                fs1.Write(b, 0, b.Length);
                fs1.Close();
                //保存到数据库
                if (strFlag != "NV" && strFlag != "NE")
                {
                    // Runs for every flag except NV and NE and records the path in
                    // ZPListInfo_Annex_HtmlRead keyed by ZPListInfo_ID.
                    str = "insert into ZPListInfo_Annex_HtmlRead (ZPListInfo_ID,FileName) values (" + ID.ToString() + ",'" + yuanpath1 + "')";
                    DataAccess.ExecuteNonQuery(str);
                }
                #endregion
            }
            else
            {
                yuanpath1 = yuanpath.ToString();
            }
            return yuanpath1;
        }



        /// <summary>
        /// Follows the same steps as GetListAnnexPathForHtml for ZPZSInfo_Annex_Other, but its
        /// stored row uses FID as the key and also records the current user in A0188.
        /// </summary>
        private string GetZSAnnexPathForHtml(string ID, string strFlag)
        {
            ID = ToSqlId(ID);
            TDataAccess DataAccess = new TDataAccess();
            string str = "";
            object yuanpath = "";
            string yuanpath1 = "";
            if (Convert.IsDBNull(yuanpath) || yuanpath == null || System.IO.File.Exists(yuanpath.ToString()) == false)
            {
                #region 还原附件
                //按ID读取附件
                byte[] b = null;
                str = "select Annex from ZPZSInfo_Annex_Other where ZPZSInfo_ID=" + ID.ToString();
                System.Data.SqlClient.SqlDataReader drAnnex = DataAccess.ExecuteReader(str);
                while (drAnnex.Read())
                {
                    b = (byte[])drAnnex["Annex"];
                }
                drAnnex.Close();
                DataAccess.Close();

                // No row for this ZPZSInfo_ID returns an empty string before any file is created.
                if (b == null) return "";
                yuanpath1 = System.AppDomain.CurrentDomain.BaseDirectory + "file\\" + Guid.NewGuid().ToString() + ".Html";
                System.IO.FileStream fs1 = System.IO.File.Create(yuanpath1);
                fs1.Write(b, 0, b.Length);
                fs1.Close();
                //保存到数据库
                if (strFlag != "NV" && strFlag != "NE")
                {
                    // Skipped for NV and NE; other flags add a row with the id, the current user
                    // and the new path.
                    str = "insert into ZPZSInfo_Annex_Other_HtmlRead (FID,A0188,FileName) values (" + ID.ToString() + "," + user.UserID.ToString() + ",'" + yuanpath1 + "')";
                    DataAccess.ExecuteNonQuery(str);
                }
                #endregion
            }
            else
            {
                yuanpath1 = yuanpath.ToString();
            }
            return yuanpath1;
        }

        /// <summary>
        /// Writes the Annex of one ZPListInfo_Annex_Other2 row, chosen by its own ID, verbatim to a
        /// new .Html file and returns the path; no row is recorded, so each call creates another
        /// file.
        /// </summary>
        private string GetListAnnexPathForHtml2(string ID, string strFlag)
        {
            ID = ToSqlId(ID);
            TDataAccess DataAccess = new TDataAccess();
            string str = "";
            object yuanpath = "";
            string yuanpath1 = "";
            if (Convert.IsDBNull(yuanpath) || yuanpath == null || System.IO.File.Exists(yuanpath.ToString()) == false)
            {
                #region 还原附件
                //按ID读取附件
                byte[] b = null;
                str = "select Annex from ZPListInfo_Annex_Other2 where ID=" + ID.ToString();
                System.Data.SqlClient.SqlDataReader drAnnex = DataAccess.ExecuteReader(str);
                while (drAnnex.Read())
                {
                    b = (byte[])drAnnex["Annex"];
                }
                drAnnex.Close();
                DataAccess.Close();

                // A missing row returns an empty string and writes nothing.
                if (b == null) return "";
                yuanpath1 = System.AppDomain.CurrentDomain.BaseDirectory + "file\\" + Guid.NewGuid().ToString() + ".Html";
                System.IO.FileStream fs1 = System.IO.File.Create(yuanpath1);
                fs1.Write(b, 0, b.Length);
                fs1.Close();
                #endregion
            }
            else
            {
                yuanpath1 = yuanpath.ToString();
            }
            return yuanpath1;
        }


        #endregion

        #region 获取其他附件路径
        /// <summary>
        /// 获取其他附件路径
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        private string GetAnnexOtherPathForHtml(string ID, string strFlag)
        {
            // Previews here come from each source table's Annex1 column, written out as HTML: the
            // flag chooses a lookup table for stored paths, then a source table, then where to
            // record the new path.
            ID = ToSqlId(ID);
            TDataAccess DataAccess = new TDataAccess();
            string str = "";
            string yuanpath1 = "";
            str = "select max(CopyEnabledWeb) from ZPActorResumeAssign where ActorID in (select ActorID from ySysActorAssign where A0188=" + user.UserID.ToString() + ")";
            object CopyEnabledWeb = DataAccess.ExecuteScalar(str);

            // NI and CC use where 1=2 and KQ selects a literal NULL, so these three never find a
            // stored path; RM, JD and RF share ZPResumeRDModule_HtmlRead, and KL alone filters by
            // the current user as well as the id.
            if (strFlag == "NE")
            {
                str = "select FileName from KeyMailNote_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "PJ")
            {
                str = "select FileName from KeyProject_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "NJ")
            {
                str = "select FileName from OANotice_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "IV")
            {
                str = "select FileName from KeyCusHT_Pay_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "NI")
            {
                str = "select FileName from KeyCusHT_Pay_Annex_HtmlRead where 1=2";
            }
            else if (strFlag == "TK")
            {
                str = "select FileName from KeyTodo_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "KQ")
            {
                str = "select NULL FileName";
            }
            else if (strFlag == "US")
            {
                str = "select FileName from KeyA01_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "RM" || strFlag == "JD" || strFlag == "RF")
            {
                str = "select FileName from ZPResumeRDModule_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "CC")
            {
                str = "select FileName from ZPResumeInfo_Annex_Other_HtmlReadAutoSave where 1=2";
            }
            else if (strFlag == "NP")
            {
                str = "select FileName from KeyProject_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "CU")
            {
                str = "select FileName from KeyCustomer_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "CL")
            {
                str = "select FileName from KeyConnect_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "HT")
            {
                str = "select FileName from KeyCustomer_HT_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "LS")
            {
                str = "select FileName from ZPListInfo_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "KL")
            {
                str = "select FileName from ZPZSInfo_Annex_Other_HtmlRead where A0188=" + user.UserID.ToString() + " and AnnexOtherID=" + ID.ToString();
            }
            else
            {
                str = "select FileName from ZPResumeInfo_Annex_Other_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            // A null result, a DBNull FileName or a path whose file was deleted all lead into the
            // rebuild below.
            object yuanpath = DataAccess.ExecuteScalar(str);

            // Rebuild path: read Annex1 for the flag, write it to a new file, then record the path
            // where the flag allows.
            if (Convert.IsDBNull(yuanpath) || yuanpath == null || System.IO.File.Exists(yuanpath.ToString()) == false)
            {
                #region 还原附件
                //按ID读取附件
                byte[] b = null;
                // Every branch reads Annex1, not Annex; NV, NE, NI, NP and KL select by a parent
                // id (ZPResumeInfo_id, FID, PayID, PID, ZPZSInfo_ID), so with several children
                // only the last one read is kept.
                if (strFlag == "NV")
                {
                    str = "select FileType,Annex1 from ZPResumeInfo_Annex_Other where ZPResumeInfo_id=" + ID.ToString();
                }
                else if (strFlag == "NE")
                {
                    str = "select FileType,Annex1 from KeyMailNote_Annex where FID=" + ID.ToString();
                }
                else if (strFlag == "PJ")
                {
                    str = "select FileType,Annex1 from KeyProject_Annex where ID=" + ID.ToString();
                }
                else if (strFlag == "NJ")
                {
                    str = "select FileType,Annex1 from OANotice_Annex where ID=" + ID.ToString();
                }
                else if (strFlag == "IV")
                {
                    str = "select FileType,Annex1 from KeyCusHT_Pay_Annex where ID=" + ID.ToString();
                }
                else if (strFlag == "NI")
                {
                    str = "select FileType,Annex1 from KeyCusHT_Pay_Annex where PayID=" + ID.ToString();
                }
                else if (strFlag == "TK")
                {
                    str = "select FileType,Annex1 from KeyTodo_Annex where ID=" + ID.ToString();
                }
                else if (strFlag == "KQ")
                {
                    str = "select FileType,Annex1 from KeyLeave_Annex where ID=" + ID.ToString();
                }
                else if (strFlag == "US")
                {
                    str = "select FileType,Annex1 from KeyA01_Annex where ID=" + ID.ToString();
                }
                else if (strFlag == "RM" || strFlag == "JD" || strFlag == "RF")
                {
                    str = "select FileType,Annex1 from ZPResumeRDModule where ID=" + ID.ToString();
                }
                else if (strFlag == "CC")
                {
                    str = "select FileType,Annex1 from ZPResumeInfo_Annex_OtherAutoSave where ID=" + ID.ToString();
                }
                else if (strFlag == "NP")
                {
                    str = "select FileType,Annex1 from KeyProject_Annex where PID=" + ID.ToString();
                }
                else if (strFlag == "CU")
                {
                    str = "select FileType,Annex1 from KeyCustomer_Annex where ID=" + ID.ToString();
                }
                else if (strFlag == "CL")
                {
                    str = "select FileType,Annex1 from KeyConnect_Annex where ID=" + ID.ToString();
                }
                else if (strFlag == "HT")
                {
                    str = "select FileType,Annex1 from KeyCustomer_HT_Annex where ID=" + ID.ToString();
                }
                else if (strFlag == "LS")
                {
                    str = "select FileType,Annex1 from ZPListInfo_Annex_Other where ID=" + ID.ToString();
                }
                else if (strFlag == "KL")
                {
                    str = "select FileType,Annex1 from ZPZSInfo_Annex_Other where ZPZSInfo_ID=" + ID.ToString();
                }
                else
                {
                    str = "select FileType,Annex1 from ZPResumeInfo_Annex_Other where ID=" + ID.ToString();
                }
                System.Data.SqlClient.SqlDataReader drAnnex = DataAccess.ExecuteReader(str);
                while (drAnnex.Read())
                {
                    // A row whose Annex1 cannot be cast to a byte array, such as a database null,
                    // is skipped without error and b keeps the value from an earlier row; if no
                    // row succeeds, b stays null.
                    try
                    {
                        b = (byte[])drAnnex["Annex1"];
                        drAnnex["FileType"].ToString();
                    }
                    catch (Exception)
                    {


                    }

                }
                drAnnex.Close();
                DataAccess.Close();

                // A null b, from no rows or from no castable Annex1, returns an empty string with
                // no file written.
                if (b == null) return "";
                // The HTML is written byte for byte under a new GUID name in the file folder.
                yuanpath1 = System.AppDomain.CurrentDomain.BaseDirectory + "file\\" + Guid.NewGuid().ToString() + ".Html";
                System.IO.FileStream fs1 = System.IO.File.Create(yuanpath1);
                fs1.Write(b, 0, b.Length);
                fs1.Close();
                //保存到数据库
                if (strFlag != "NV" && strFlag != "NE")
                {
                    // Reached for every flag except NV and NE, which therefore never record a path
                    // and rebuild on every call even though NE has a lookup above.
                    if (strFlag == "PJ")
                    {
                        str = "insert into KeyProject_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + yuanpath1 + "')";
                    }
                    else if (strFlag == "NJ")
                    {
                        str = "insert into OANotice_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + yuanpath1 + "')";
                    }
                    else if (strFlag == "IV")
                    {
                        str = "insert into KeyCusHT_Pay_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + yuanpath1 + "')";
                    }
                    else if (strFlag == "NI")
                    {
                        // NI and KQ set a plain select 1, so the ExecuteNonQuery below runs but
                        // stores no path.
                        str = "select 1";
                    }
                    else if (strFlag == "TK")
                    {
                        str = "insert into KeyTodo_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + yuanpath1 + "')";
                    }
                    else if (strFlag == "KQ")
                    {
                        str = "select 1";
                    }
                    else if (strFlag == "RM" || strFlag == "JD" || strFlag == "RF")
                    {
                        str = "insert into ZPResumeRDModule_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + yuanpath1 + "')";
                    }
                    else if (strFlag == "CC")
                    {
                        // CC, KL and the default branch send a delete and an insert in one batch:
                        // all rows for this AnnexOtherID are removed, whoever created them, and
                        // then one row with the current user in A0188 is added. Because the KL
                        // lookup also filters by user, one user's rebuild removes another user's
                        // row, and that user's next lookup misses.
                        str = "delete from ZPResumeInfo_Annex_Other_HtmlReadAutoSave where AnnexOtherID=" + ID.ToString();
                        str += " insert into ZPResumeInfo_Annex_Other_HtmlReadAutoSave (A0188,AnnexOtherID,FileName) values (" + user.UserID.ToString() + "," + ID.ToString() + ",'" + yuanpath1 + "')";
                    }
                    else if (strFlag == "CU")
                    {
                        str = "insert into KeyCustomer_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + yuanpath1 + "')";
                    }
                    else if (strFlag == "CL")
                    {
                        str = "insert into KeyConnect_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + yuanpath1 + "')";
                    }
                    else if (strFlag == "HT")
                    {
                        str = "insert into KeyCustomer_HT_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + yuanpath1 + "')";
                    }
                    else if (strFlag == "US")
                    {
                        str = "insert into KeyA01_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + yuanpath1 + "')";
                    }
                    else if (strFlag == "LS")
                    {
                        str = "insert into ZPListInfo_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + yuanpath1 + "')";
                    }
                    else if (strFlag == "KL")
                    {
                        str = "delete from ZPZSInfo_Annex_Other_HtmlRead where AnnexOtherID=" + ID.ToString();
                        str += " insert into ZPZSInfo_Annex_Other_HtmlRead (A0188,AnnexOtherID,FileName) values (" + user.UserID.ToString() + "," + ID.ToString() + ",'" + yuanpath1 + "')";
                    }
                    else if (strFlag == "NP")
                    {
                        str = "insert into KeyProject_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + yuanpath1 + "')";
                    }
                    else
                    {
                        str = "delete from ZPResumeInfo_Annex_Other_HtmlRead where AnnexOtherID=" + ID.ToString();
                        str += " insert into ZPResumeInfo_Annex_Other_HtmlRead (A0188,AnnexOtherID,FileName) values (" + user.UserID.ToString() + "," + ID.ToString() + ",'" + yuanpath1 + "')";
                    }

                    // Runs whichever statement the flag selected above.
                    DataAccess.ExecuteNonQuery(str);
                }
                #endregion

            }
            else
            {
                // When a stored path is found and its file exists, it is returned without touching
                // the file.
                yuanpath1 = yuanpath.ToString();
            }
            // This is the stored path, the newly written file, or an empty string when no Annex1
            // bytes were found.
            return yuanpath1;
        }
        #endregion







    }
}
