/*
 * Takes browser file uploads and records them in the database. A chunked upload writes each
 * numbered piece under a temporary folder named by the client's guid, and a later
 * MergeFilesProcess call joins the pieces in numeric order. A whole upload is saved straight into
 * a new timestamp-named folder. Both paths end in inertFileInfo, which picks the table from the
 * entity type and stores the path with a "1/" prefix that matches the storage root, the
 * application base directory plus "1/". The remaining methods read text files into list and ZS
 * records, store binary annexes, recount annexes per entity and store cleaned resume text.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using LsDataAccess;  //用于SQL方式连接访问数据库需要引用的空间
using System.Web.SessionState;
using System.IO;
using System.Web;
using System.Net;


namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {
        //处理网页上传文件
        public object fileProcess(HttpFileCollectionBase files, string id, string guid, string name, string type, string size, string chunksstr, string chunkstr, string externalType, string externalId)
        {
            //大文件不上传
            if (GlobalView.GetBigFileSizeFlagParam() == "1")
            {
                // double.Parse uses the current culture and throws on a missing or non-numeric
                // size, so this check only works when the client sends a plain number.
                double b = double.Parse(size);
                // Fixed threshold, compared in the same units as the size string the client sends.
                double e = double.Parse("139314300");
                if (b > e)
                {
                    // The caller gets null here rather than a result object, so it must tell a
                    // rejected file apart from a failed one.
                    return null;
                }
            }


            //上传的文件会分片，如果是分片的
            if (chunkstr != null)
            {
                // The chunk index becomes the piece's file name, so MergeFilesProcess can later
                // sort the pieces by parsing names back to integers.
                var cindex = Convert.ToInt32(chunkstr);
                Convert.ToInt32(chunksstr);
                //异常文件保存的地址，没有合并成功
                var uploaderPathTemp = AppDomain.CurrentDomain.BaseDirectory + "1/" + guid + "/";
                // guid comes from the request, so the combined path is resolved and must fall
                // strictly below the "1/" root. For example, guid "../x" resolves to a sibling of
                // "1" and is rejected. An empty guid resolves to the root itself and is also
                // rejected.
                if (!IsInsideFolder(AppDomain.CurrentDomain.BaseDirectory + "1/", uploaderPathTemp))
                {
                    return null;
                }

                // Each piece lives at <base>/1/<guid>/<index>, for example <base>/1/<guid>/3 for
                // chunk 3.
                var strParh = uploaderPathTemp + cindex;
                // For a path ending in a separator, GetDirectoryName returns the folder itself, so
                // this tests and creates the per-upload folder.
                if (!Directory.Exists(Path.GetDirectoryName(uploaderPathTemp)))
                {
                    Directory.CreateDirectory(uploaderPathTemp);
                }
                // Append mode adds to an existing piece file with the same index instead of
                // replacing it.
                FileStream fs = new FileStream(strParh, FileMode.Append, FileAccess.Write);    // 创建写入文件
                BinaryWriter bw = new BinaryWriter(fs);

                // Only the first posted file in the collection is read; any others in the same
                // request are not saved.
                HttpPostedFileBase file = files[0];

                System.IO.Stream stream = file.InputStream;

                BinaryReader br = new BinaryReader(stream);

                // The whole posted part is read into one buffer sized by stream.Length, with the
                // length cast to int.
                bw.Write(br.ReadBytes((int)stream.Length));
                br.Close();
                stream.Close();
                bw.Close();
                fs.Close();
                br.Dispose();
                stream.Dispose();
                bw.Dispose();
                fs.Dispose();
                // No database row is written for a piece. isChunk=true tells the client the upload
                // is not complete until a merge call.
                return new { succeed = true, isChunk = true, useCache = false, size = size, filename = Path.GetFileName(file.FileName) };
            }
            else//非分片的文件直接保存
            {
                // ToFileTime yields the current time as a tick count, so every whole-file upload
                // gets its own folder. Two files with the same name therefore only collide when
                // they share a tick.
                string fpath = DateTime.Now.ToFileTime() + "/";
                var uploaderPath = AppDomain.CurrentDomain.BaseDirectory + "1/" + fpath;
                if (!Directory.Exists(Path.GetDirectoryName(uploaderPath)))
                {
                    Directory.CreateDirectory(uploaderPath);
                }
                // Path.GetFileName drops any directory part the client put in the file name, so
                // the file lands directly in the new folder.
                files[0].SaveAs(uploaderPath + Path.GetFileName(files[0].FileName));


                // The path handed over is relative to the "1/" root, because inertFileInfo adds
                // "1/" itself. The empty folder argument means a "list" upload on this path gets
                // no folder.
                inertFileInfo(Path.GetFileName(files[0].FileName), fpath + Path.GetFileName(files[0].FileName), externalType, externalId, size, "");


                return new { succeed = true, isChunk = false, useCache = false, size = size, filename = Path.GetFileName(files[0].FileName) };
            }
        }

        /// <summary>
        /// Must run only after every piece of an upload has been sent through fileProcess with the
        /// same guid, since it joins whatever piece files exist at that moment.
        /// </summary>
        public object MergeFilesProcess(string guid, string filename, string id, string type, string size, string folder)
        {
           var uploaderPathTemp = AppDomain.CurrentDomain.BaseDirectory + "1/";

            //异常文件保存的地址，没有合并成功
            var tmpdir = Path.Combine(uploaderPathTemp, guid + "/");
            // The same containment check as in fileProcess. A guid that resolves outside "1/" gets
            // the failure shape with no disk access.
            if (!IsInsideFolder(uploaderPathTemp, tmpdir))
            {
                return new { succeed = false, useCache = true };
            }

            // Only the bare file name is kept, so the merged file cannot be written outside its
            // new timestamp folder.
            filename = Path.GetFileName(filename);

            // A fresh timestamp folder for the merged file, for example "<ticks>/". With filename
            // "cv.pdf" the merged output is <base>/1/<ticks>/cv.pdf.
            var filepath = DateTime.Now.ToFileTime() + "/";

            string newFileName = Path.Combine(uploaderPathTemp, filepath + filename);

            #region 合并
            DirectoryInfo di = new DirectoryInfo(tmpdir);
            // A missing guid folder takes the failure branch. This happens when no pieces arrived
            // or an earlier merge already removed the folder.
            if (Directory.Exists(Path.GetDirectoryName(tmpdir)))
            {
                var files = di.GetFiles();
                // Names are parsed as integers so that piece 10 follows piece 9. Plain string
                // order would place "10" before "2". A file in this folder whose name is not an
                // integer makes int.Parse throw.
                foreach (FileInfo f in files.OrderBy(f => int.Parse(f.Name)))
                {
                    // The check sits inside the loop, but the target folder is created only on the
                    // first piece; later passes find it present.
                    if (!Directory.Exists(Path.GetDirectoryName(Path.Combine(uploaderPathTemp, filepath))))
                    {
                        Directory.CreateDirectory(Path.Combine(uploaderPathTemp, filepath));
                    }
                    // Append mode on the same output file places each piece directly after the
                    // previous one, in sorted order.
                    FileStream fs = new FileStream(newFileName, FileMode.Append, FileAccess.Write);    // 创建写入文件
                    BinaryWriter bw = new BinaryWriter(fs);

                    Stream stream = f.Open(FileMode.Open);
                    BinaryReader br = new BinaryReader(stream);

                    bw.Write(br.ReadBytes((int)stream.Length));
                    br.Close();
                    stream.Close();
                    bw.Close();
                    fs.Close();
                    br.Dispose();
                    stream.Dispose();
                    bw.Dispose();
                    fs.Dispose();
                }
                // Removing the pieces after joining them means a repeated merge call for the same
                // guid returns succeed=false.
                DeleteFolder(tmpdir); //删除文件

                // type and id come from the merge request and select the table in inertFileInfo.
                // folder is passed through for the "list" type.
                inertFileInfo(filename, filepath + filename, type, id, size, folder);

                //upload succeed ,return result and the file name;
                return new { succeed = true, useCache = true, isChunk = false, filename = filename };
            }
            else
            {
                return new { succeed = false, useCache = true };
            }
            #endregion
        }

        //数据库插入文件信息
        public bool inertFileInfo(string fileName, string filePath, string type, string id, string size, string folder)
        {
           // Inserts one row describing a stored file and returns true only when a row was
           // written. Invalid numbers, an unknown type or a duplicate list entry all return false.
           var dataAccess = new TDataAccess();
            string strSQL = "";
            bool reslutBool = false;
            // size and id are placed into the SQL unquoted, so both must parse as
            // invariant-culture decimals ("12", "-3", "1e3" pass; "1,000" fails). The "list" type
            // does not use id, so id is not checked for it.
            if (!IsSqlNumber(size) || (type != "list" && !IsSqlNumber(id)))
            {
                return false;
            }
            // Type matching is exact and case-sensitive. Any type other than the five handled here
            // leaves reslutBool false and writes nothing.
            if (type == "candidate")
            {
                // The four non-list tables share one column layout: file type is the extension
                // including the dot (".pdf"), fileway is 2, Share is 1, and CreUser is the current
                // user. The stored path is "1/" plus the relative path.
                strSQL = "insert into ZPResumeInfo_Annex_Other(ZPResumeInfo_ID,FileName,FileType,filePath,fileway,CreDate,Filesize,CreUser,Share) values("+id+",'" + SqlText(fileName) + "','" + SqlText(Path.GetExtension(fileName)) + "','1/"+ SqlText(filePath) + "',2,getdate(),"+ size + ","+ user.UserID + ",1)";
                reslutBool= dataAccess.ExecuteNonQuery(strSQL);
            }
            else if (type == "clientcompany")
            {
                strSQL = "insert into keycustomer_annex(CID,FileName,FileType,filePath,fileway,CreDate,Filesize,CreUser,Share) values("+id+",'" + SqlText(fileName) + "','" + SqlText(Path.GetExtension(fileName)) + "','1/" + SqlText(filePath) + "',2,getdate()," + size + "," + user.UserID + ",1)";
                reslutBool = dataAccess.ExecuteNonQuery(strSQL);
            }
            else if (type == "contract")
            {
                strSQL = "insert into keycustomer_ht_annex(HTID,FileName,FileType,filePath,fileway,CreDate,Filesize,CreUser,Share) values("+id+",'" + SqlText(fileName) + "','" + SqlText(Path.GetExtension(fileName)) + "','1/" + SqlText(filePath) + "',2,getdate()," + size + "," + user.UserID + ",1)";
                reslutBool = dataAccess.ExecuteNonQuery(strSQL);
            }
            else if (type == "joborder")
            {
                strSQL = "insert into keyproject_annex(PID,FileName,FileType,filePath,fileway,CreDate,Filesize,CreUser,Share) values("+id+",'" + SqlText(fileName) + "','" + SqlText(Path.GetExtension(fileName)) + "','1/" + SqlText(filePath) + "',2,getdate()," + size + "," + user.UserID + ",1)";
                reslutBool = dataAccess.ExecuteNonQuery(strSQL);
            }
            else if (type == "list")
            {
                var checksql = "";
                // A duplicate is an active row (a null active counts as active) with the same
                // title and size. Finding one returns false without inserting.
                checksql = "select count(*) from zplistinfo where isnull(active,1)=1 and Title='"+fileName.Replace("'", "''")+"' and isnull(FileSize,0)="+size;
                if (int.Parse((dataAccess.ExecuteScalar(checksql)).ToString())>0)
                {
                    return false;
                }
                var folder1 = folder;
                var foldername = "";
                // folder must not be null, because Trim is called on it. An empty or blank value
                // skips the folder lookup and leaves FolderName empty.
                if (folder1.Trim()!="")
                {
                    // Only lengths of 1 plus a multiple of four (5 through 21) are looked up. For
                    // these the first character is dropped, so a 5-character code keeps its last 4
                    // characters. Other lengths are stored unchanged, with no folder name.
                    if (folder1.Length==5 || folder1.Length == 9 || folder1.Length == 13 || folder1.Length == 17 || folder1.Length == 21)
                    {
                        folder1 = folder1.Substring(1,folder1.Length-1);
                        checksql = "select mc0000 from zplistinfofolder where bm0000='"+SqlText(folder1)+"'";
                        object foldernameTemp = dataAccess.ExecuteScalar(checksql);
                        // A missing row gives null and a NULL name column gives DBNull; both leave
                        // foldername as "".
                        if (Convert.IsDBNull(foldernameTemp) == false && foldernameTemp != null)
                        {
                            foldername = foldernameTemp.ToString();
                        }
                    }
                }
                // The list row stores the folder code as a quoted string together with the
                // looked-up name. Content starts empty, and the current user goes into A0188.
                strSQL = "insert into ZPListInfo (Title,Content,A0188,CreDate,LastDate,Active,Status,FolderID,FolderName,Filesize,filePath,fileway)  values ('" + fileName.Replace("'", "''") + "',''," + user.UserID.ToString() + ",getdate(),getdate(),1,1,'"+SqlText(folder1)+"','"+ SqlText(foldername) + "',"+ size + ",'1/" + SqlText(filePath) + "',2)";
                reslutBool = dataAccess.ExecuteNonQuery(strSQL);
            }

            return reslutBool;
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL literal; for example
        /// it's becomes it''s. Null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// GetFullPath resolves ".." and relative segments before the prefix test. The added
        /// trailing separator keeps a sibling such as "10" from matching root "1". The comparison
        /// ignores case, and the length test makes the root itself return false.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(baseFolder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase) && full.Length > root.Length;
        }

        /// <summary>
        /// Float style allows surrounding white space, a leading sign, a decimal point and an
        /// exponent, but no thousands separator. Null returns false without parsing.
        /// </summary>
        private static bool IsSqlNumber(string value)
        {
            decimal number;
            return value != null && decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        //删除文件夹和文件
        private static void DeleteFolder(string strPath)
        {
            // Subfolders are removed recursively, then files, then the folder itself.
            // Directory.GetDirectories throws if strPath does not exist.
            if (Directory.GetDirectories(strPath).Length > 0)
            {
                foreach (string childFile in Directory.GetDirectories(strPath))
                {
                    Directory.Delete(childFile, true);
                }
            }
            if (Directory.GetFiles(strPath).Length > 0)
            {
                foreach (string childFile in Directory.GetFiles(strPath))
                {
                    File.Delete(childFile);
                }
            }
            Directory.Delete(strPath, true);
        }


        /// <summary>
        /// Returns false on every call.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        public dynamic InsertFileOpen(HttpFileCollectionBase files, dynamic data)
        {
            // Each switch is read through GlobalView. Any of the first three flags equal to "0",
            // or the demo flag equal to "1", returns 0 before InsertFile runs.
            if (GlobalView.GetCVAnanlyRightFlagParam() == "0")
            {
                return 0;
            }

            if (GlobalView.GetHRAndSelfLoginFlagParam() == "0")
            {
                return 0;
            }

            if (GlobalView.GetProjectOpenFlagParam() == "0")
            {
                return 0;
            }

            //演示系统不可用
            if (GlobalView.GetDemoSystemFlagParam() == "1")
            {
                return 0;
            }

            return InsertFile(files, data);
        }

        public dynamic InsertFileEmailOpen(HttpFileCollectionBase files, dynamic data)
        {

            // The email path checks only the AI flag and the demo flag before forwarding the same
            // arguments to InsertFile.
            if (GlobalView.GetAIRightFlagParam() == "0")
            {
                return 0;
            }

            //演示系统不可用
            if (GlobalView.GetDemoSystemFlagParam() == "1")
            {
                return 0;
            }

            return InsertFile(files, data);
        }

        private void SaveZPListInfoAnnexAndAnnexReadForExcel(string ID, byte[] byteAnnex, string strEncodingType)
        {
           // Stores raw bytes with AnnexType 'xls'. ID and the encoding name are placed directly
           // in the SQL, and the bytes go through @photo. Because OleDbType is not a SqlDbType,
           // Add binds to its (name, object) overload, and the value it sets is replaced on the
           // next statement.
           var DataAccess = new TDataAccess();
            string strSQL = "";
            strSQL = "insert ZPListInfo_Annex (ZPListInfo_ID, Annex,AnnexType,EncodingType) values (" + ID + ",@photo ,'xls','" + strEncodingType + "')";
            SqlCommand cmd = new SqlCommand(strSQL);
            SqlParameter objParam2;
            objParam2 = cmd.Parameters.Add("@photo", OleDbType.Variant);
            objParam2.Value = byteAnnex;
            DataAccess.ExecuteNonQuery(cmd);
            DataAccess.Close();
        }

        private void SaveZPZSInfoAnnexAndAnnexReadForExcel(string ID, byte[] byteAnnex, string strEncodingType)
        {
            // Same as the list version, but the annex row is written to ZPZSInfo_Annex and keyed
            // by ZPZSInfo_ID.
            TDataAccess DataAccess = new TDataAccess();
            string strSQL = "";
            strSQL = "insert ZPZSInfo_Annex (ZPZSInfo_ID, Annex,AnnexType,EncodingType) values (" + ID + ",@photo ,'xls','" + strEncodingType + "')";
            SqlCommand cmd = new SqlCommand(strSQL);
            SqlParameter objParam2;
            objParam2 = cmd.Parameters.Add("@photo", OleDbType.Variant);
            objParam2.Value = byteAnnex;
            DataAccess.ExecuteNonQuery(cmd);
            DataAccess.Close();
        }

        private int ListAnalyMain(string strSubject, string strFolderID, string clearTxt)
        {
            // The insert and "select @@IDentity" run as one batch, so ExecuteScalar returns the
            // new list ID. That ID then keys the ZPListInfo_3 content row and is returned as an
            // int.
            var DataAccess = new TDataAccess();
            string strSQL = "";
            strSQL = "insert into ZPListInfo (Title,Content,A0188,CreDate,LastDate,Active,Status,FolderID)  values ('" + strSubject.Replace("'", "''") + "',''," + user.UserID.ToString() + ",getdate(),getdate(),1,1,'" + SqlText(strFolderID) + "') ; select @@IDentity";
            object obj1 = DataAccess.ExecuteScalar(strSQL);
            strSQL = " insert into ZPListInfo_3 (ListID,Content) values (" + obj1.ToString() + ",@Content)";
            SqlCommand cmd = new SqlCommand(strSQL);
            SqlParameter objParam2;
            objParam2 = cmd.Parameters.Add("@Content", SqlDbType.Text);
            // Straight single quotes in the text become a typographic apostrophe before storage,
            // even though the value is a parameter.
            objParam2.Value = clearTxt.Replace("'", "’");
            DataAccess.ExecuteNonQuery(cmd);
            DataAccess.Close();
            return int.Parse(obj1.ToString());
        }

        private int ZSAnalyMain(string strSubject, string strFolderID, string clearTxt)
        {
            // The ZS counterpart of ListAnalyMain: the same two-step insert into ZPZSInfo and
            // ZPZSInfo_3, returning the new ID.
            var DataAccess = new TDataAccess();
            string strSQL = "";
            strSQL = "insert into ZPZSInfo (Title,Content,A0188,CreDate,LastDate,Active,Status,FolderID)  values ('" + strSubject.Replace("'", "''") + "',''," + user.UserID.ToString() + ",getdate(),getdate(),1,1,'" + SqlText(strFolderID) + "') ; select @@IDentity";
            object obj1 = DataAccess.ExecuteScalar(strSQL);
            strSQL = " insert into ZPZSInfo_3 (ZSID,Content) values (" + obj1.ToString() + ",@Content)";
            SqlCommand cmd = new SqlCommand(strSQL);
            SqlParameter objParam2;
            objParam2 = cmd.Parameters.Add("@Content", SqlDbType.Text);
            objParam2.Value = clearTxt.Replace("'", "’");
            DataAccess.ExecuteNonQuery(cmd);
            DataAccess.Close();
            return int.Parse(obj1.ToString());
        }

        /// <summary>
        /// 处理从文件解析一张表，解析成功后保存库中
        /// </summary>
        /// <param name="FilePath">临时文件路径</param>
        /// <param name="upuser">上传人ID</param>
        /// <param name="subject">应聘主题</param>
        public bool ListAnalyMainForExcel(string FilePath, string upuser, string subject, string strFolderID, ref string NewListID, ref bool SameList, ref string SameListID)
        {
            // All outputs are reset first, so every early exit leaves the caller with
            // SameList=false and IDs of "0" unless they were set later.
            try
            {
                // EncodingType is an instance member, so after this call it holds the encoding
                // detected for this file, or "" when none was detected.
                EncodingType = "";
                SameList = false;
                SameListID = "0";
                NewListID = "0";
                string aspNetDomainPath = "";
                string FullContent = "";
                string strSQL = "";
                aspNetDomainPath = FilePath;

                if (System.IO.File.Exists(aspNetDomainPath))
                {
                    WebClient wblocal = new WebClient();
                    wblocal.Credentials = CredentialCache.DefaultCredentials;
                    // The file bytes are read through WebClient from the local path, after
                    // File.Exists has confirmed the file is there.
                    Byte[] mybyteLocal = wblocal.DownloadData(aspNetDomainPath);
                    // Text is first decoded with the system default code page. It is re-decoded
                    // below only when the file type and content markers call for it.
                    FullContent = System.Text.Encoding.Default.GetString(mybyteLocal);
                    // Only ".htm" names (which also covers ".html") with a UTF-8 charset
                    // declaration switch to UTF-8. IndexOf > 0 means a marker at position 0 is not
                    // counted.
                    if (FilePath.ToLower().IndexOf(".htm") > 0 && (FullContent.ToLower().IndexOf("meta charset=\"utf-8\"") > 0 || FullContent.ToLower().IndexOf("text/html; charset=utf-8") > 0 || FullContent.ToLower().IndexOf("textml; charset=utf-8") > 0))
                    {
                        EncodingType = "UTF8";
                        FullContent = System.Text.Encoding.UTF8.GetString(mybyteLocal);
                    }
                    else if (FilePath.ToLower().IndexOf(".htm") > 0 || FilePath.ToLower().IndexOf(".txt") > 0)
                    {
                        // For .htm/.txt files, a run of NULs separated by spaces (typical of
                        // UTF-16 text decoded byte-wise), or the marker at position 0, causes a
                        // re-decode as Encoding.Unicode (UTF-16 little-endian).
                        if (FullContent.ToLower().IndexOf("\0 \0 \0 \0 \0 \0") > 0 || FullContent.ToLower().IndexOf("\uF8F5?\0") == 0)//Unicode
                        {
                            EncodingType = "Unicode";
                            FullContent = System.Text.Encoding.Unicode.GetString(mybyteLocal);
                        }
                    }

                    PribeTor.ClearHtml c = new PribeTor.ClearHtml();
                    c.parsehtml1(FullContent);
                    wblocal.Dispose();
                }

                bool b = false;
                TDataAccess DataAccess = new TDataAccess();
                object obj1;

                // An active list whose title matches subject short-circuits: SameList=true,
                // SameListID holds its ID, and the method returns true without inserting.
                strSQL = "select ID from ZPListInfo where Active=1 and Title='" + subject.Replace("'", "''") + "'";
                obj1 = DataAccess.ExecuteScalar(strSQL);
                if (obj1 != null)
                {
                    SameList = true;
                    SameListID = obj1.ToString();
                    return true;
                }

                // The insert and identity query run in one batch. A null result leaves b false, so
                // the method returns false.
                strSQL = "insert into ZPListInfo (Title,Content,A0188,CreDate,LastDate,Active,Status) values ('" + subject.Replace("'", "''") + "',''," + user.UserID.ToString() + ",getdate(),getdate(),1,1) ; select @@IDentity";
                obj1 = DataAccess.ExecuteScalar(strSQL);
                if (obj1 != null)
                {
                    b = true;
                    NewListID = obj1.ToString();

                    // The folder is set by a separate update after the insert, and only when a
                    // non-empty folder ID was given.
                    if (strFolderID != "")
                    {
                        strSQL = " update ZPListInfo set FolderID='" + SqlText(strFolderID) + "' where ID=" + NewListID;
                        DataAccess.ExecuteNonQuery(strSQL);
                    }

                    strSQL = " insert into ZPListInfo_3 (ListID,Content) values (" + obj1.ToString() + ",@Content)";
                    SqlCommand cmd = new SqlCommand(strSQL);
                    SqlParameter objParam2;
                    objParam2 = cmd.Parameters.Add("@Content", SqlDbType.Text);
                    // The raw decoded text, with straight quotes swapped for ’, is stored as the
                    // list's content.
                    objParam2.Value = FullContent.Replace("'", "’");
                    DataAccess.ExecuteNonQuery(cmd);
                }

                return b;
            }
            catch (Exception)
            {
                // Any exception returns false. Outputs keep whatever was already assigned, so
                // NewListID may hold a real ID when the failure came after the insert.
                return false;
            }


        }

        public bool ZSAnalyMainForExcel(string FilePath, string upuser, string subject, string strFolderID, ref string NewListID, ref bool SameList, ref string SameListID)
        {
            try
            {
                // Mirrors ListAnalyMainForExcel but targets ZPZSInfo and ZPZSInfo_3.
                EncodingType = "";
                SameList = false;
                SameListID = "0";
                NewListID = "0";
                string aspNetDomainPath = "";
                string description1 = "";
                string FullContent = "";
                string strSQL = "";
                aspNetDomainPath = FilePath;

                if (System.IO.File.Exists(aspNetDomainPath))
                {
                    WebClient wblocal = new WebClient();
                    wblocal.Credentials = CredentialCache.DefaultCredentials;
                    Byte[] mybyteLocal = wblocal.DownloadData(aspNetDomainPath);
                    FullContent = System.Text.Encoding.Default.GetString(mybyteLocal);
                    if (FilePath.ToLower().IndexOf(".htm") > 0 && (FullContent.ToLower().IndexOf("meta charset=\"utf-8\"") > 0 || FullContent.ToLower().IndexOf("text/html; charset=utf-8") > 0 || FullContent.ToLower().IndexOf("textml; charset=utf-8") > 0))
                    {
                        EncodingType = "UTF8";
                        FullContent = System.Text.Encoding.UTF8.GetString(mybyteLocal);
                    }
                    else if (FilePath.ToLower().IndexOf(".htm") > 0 || FilePath.ToLower().IndexOf(".txt") > 0)
                    {
                        if (FullContent.ToLower().IndexOf("\0 \0 \0 \0 \0 \0") > 0 || FullContent.ToLower().IndexOf("\uF8F5?\0") == 0)//Unicode
                        {
                            EncodingType = "Unicode";
                            FullContent = System.Text.Encoding.Unicode.GetString(mybyteLocal);
                        }
                    }

                    PribeTor.ClearHtml c = new PribeTor.ClearHtml();
                    // In this variant the cleaned text from parsehtml1 is kept and stored, not the
                    // raw decoded content.
                    description1 = c.parsehtml1(FullContent);
                    wblocal.Dispose();
                }

                bool b = false;
                TDataAccess DataAccess = new TDataAccess();
                object obj1;

                // The duplicate test matches active ZPZSInfo rows by exact title and returns that
                // ID through SameListID.
                strSQL = "select ID from ZPZSInfo where Active=1 and Title='" + subject.Replace("'", "''") + "'";
                obj1 = DataAccess.ExecuteScalar(strSQL);
                if (obj1 != null)
                {
                    SameList = true;
                    SameListID = obj1.ToString();
                    return true;
                }

                strSQL = "insert into ZPZSInfo (Title,Content,A0188,CreDate,LastDate,Active,Status) values ('" + subject.Replace("'", "''") + "',''," + user.UserID.ToString() + ",getdate(),getdate(),1,1) ; select @@IDentity";
                obj1 = DataAccess.ExecuteScalar(strSQL);
                if (obj1 != null)
                {
                    b = true;
                    NewListID = obj1.ToString();

                    if (strFolderID != "")
                    {
                        strSQL = " update ZPZSInfo set FolderID='" + SqlText(strFolderID) + "' where ID=" + NewListID;
                        DataAccess.ExecuteNonQuery(strSQL);
                    }

                    strSQL = " insert into ZPZSInfo_3 (ZSID,Content) values (" + obj1.ToString() + ",@Content)";
                    SqlCommand cmd = new SqlCommand(strSQL);
                    SqlParameter objParam2;
                    objParam2 = cmd.Parameters.Add("@Content", SqlDbType.Text);
                    // description1 stays "" when the file does not exist, so an empty content row
                    // is still written for the new record.
                    objParam2.Value = description1.Replace("'", "’");
                    DataAccess.ExecuteNonQuery(cmd);
                }

                return b;
            }
            catch (Exception)
            {
                return false;
            }


        }

        private void InsertZPListInfoAnnex(string ListID, byte[] buffer)
        {
            // This overload stores only the ID and bytes; the next one also records the encoding
            // name.
            var DataAccess = new TDataAccess();
            string strSQL = "";
            strSQL = "insert ZPListInfo_Annex (ZPListInfo_ID, Annex) values (" + ListID.ToString() + ",@photo )";
            SqlCommand cmd = new SqlCommand(strSQL);
            SqlParameter objParam2;
            objParam2 = cmd.Parameters.Add("@photo", OleDbType.Variant);
            objParam2.Value = buffer;
            DataAccess.ExecuteNonQuery(cmd);
            DataAccess.Close();
        }

        private void InsertZPListInfoAnnex(string ListID, byte[] buffer, string strEncodingType)
        {
            TDataAccess DataAccess = new TDataAccess();
            string strSQL = "";
            // strEncodingType is placed inside quotes in the SQL, so it is expected to be a plain
            // name such as "UTF8" or "Unicode".
            strSQL = "insert ZPListInfo_Annex (ZPListInfo_ID, Annex,EncodingType) values (" + ListID.ToString() + ",@photo ,'" + strEncodingType + "')";
            SqlCommand cmd = new SqlCommand(strSQL);
            SqlParameter objParam2;
            objParam2 = cmd.Parameters.Add("@photo", OleDbType.Variant);
            objParam2.Value = buffer;
            DataAccess.ExecuteNonQuery(cmd);
            DataAccess.Close();
        }

        private void InsertZPZSInfoAnnex(string ListID, byte[] buffer, string strEncodingType)
        {
            // The ZS version of the annex insert, keyed by ZPZSInfo_ID.
            TDataAccess DataAccess = new TDataAccess();
            string strSQL = "";
            strSQL = "insert ZPZSInfo_Annex (ZPZSInfo_ID, Annex,EncodingType) values (" + ListID.ToString() + ",@photo ,'" + strEncodingType + "')";
            SqlCommand cmd = new SqlCommand(strSQL);
            SqlParameter objParam2;
            objParam2 = cmd.Parameters.Add("@photo", OleDbType.Variant);
            objParam2.Value = buffer;
            DataAccess.ExecuteNonQuery(cmd);
            DataAccess.Close();
        }

        private void SaveZPListInfoAnnexOther(string ID, string strFile, byte[] byteAnnex)
        {
            TDataAccess DataAccess = new TDataAccess();
            string strSQL = "";
            string strFileName = "";
            string strFileType = "";

            // Only a backslash is treated as a separator. A name with forward slashes, or a
            // backslash at index 0, is kept whole.
            int iFindR = strFile.LastIndexOf(@"\");
            if (iFindR > 0)
            {
                strFileName = strFile.Substring(iFindR + 1, strFile.Length - iFindR - 1);
            }
            else
            {
                strFileName = strFile;
            }

            //文件类型
            iFindR = strFileName.LastIndexOf(".");
            // The type is the text after the last dot, without the dot: "a\b\cv.doc" gives name
            // "cv.doc" and type "doc". A name that starts with its only dot, such as ".doc", gets
            // an empty type.
            if (iFindR > 0)
            {
                strFileType = strFileName.Substring(iFindR + 1, strFileName.Length - iFindR - 1);
            }

            // The share flag is 1 and the creator is the current user. The bytes go through
            // @photo, while ID is placed in the SQL as given.
            strSQL = "insert ZPListInfo_Annex_Other (ZPListInfo_ID,FileName,FileType,Annex,Share,CreUser) values (" + ID + ",'" + strFileName.Replace("'", "''") + "','" + SqlText(strFileType) + "',@photo,1," + user.UserID.ToString() + ")";
            SqlCommand cmd = new SqlCommand(strSQL);
            SqlParameter objParam2;
            objParam2 = cmd.Parameters.Add("@photo", OleDbType.Variant);
            objParam2.Value = byteAnnex;
            DataAccess.ExecuteNonQuery(cmd);
        }

        private void SaveZPZSInfoAnnexOther(string ID, string strFile, byte[] byteAnnex)
        {
            // Same parsing and insert as SaveZPListInfoAnnexOther, written to
            // ZPZSInfo_Annex_Other.
            TDataAccess DataAccess = new TDataAccess();
            string strSQL = "";
            string strFileName = "";
            string strFileType = "";

            int iFindR = strFile.LastIndexOf(@"\");
            if (iFindR > 0)
            {
                strFileName = strFile.Substring(iFindR + 1, strFile.Length - iFindR - 1);
            }
            else
            {
                strFileName = strFile;
            }

            //文件类型
            iFindR = strFileName.LastIndexOf(".");
            if (iFindR > 0)
            {
                strFileType = strFileName.Substring(iFindR + 1, strFileName.Length - iFindR - 1);
            }

            strSQL = "insert ZPZSInfo_Annex_Other (ZPZSInfo_ID,FileName,FileType,Annex,Share,CreUser) values (" + ID + ",'" + strFileName.Replace("'", "''") + "','" + SqlText(strFileType) + "',@photo,1," + user.UserID.ToString() + ")";
            SqlCommand cmd = new SqlCommand(strSQL);
            SqlParameter objParam2;
            objParam2 = cmd.Parameters.Add("@photo", OleDbType.Variant);
            objParam2.Value = byteAnnex;
            DataAccess.ExecuteNonQuery(cmd);
        }

        private void UpdateAnnexCnt(string strType, int FID)
        {
            // Recounts annex rows for one parent and writes the count onto it, so repeated calls
            // give the same stored value. Unknown types do nothing, and every exception is
            // swallowed.
            try
            {
                TDataAccess DataAccess = new TDataAccess();
                string strSQL = "";

                if (strType == "clientcompany")
                {
                    // The first string is used only as the count query. Its scalar result is
                    // embedded in the update that replaces it on the next line.
                    strSQL = "select count(ID) from KeyCustomer_Annex where CID=" + FID.ToString();
                    strSQL = "update KeyCustomer set AnnexCount=" + DataAccess.ExecuteScalar(strSQL).ToString() + " where ID=" + FID.ToString();
                    DataAccess.ExecuteNonQuery(strSQL);
                }
                else if (strType == "connect")
                {
                    // Contacts share the CID column name with client companies but count a
                    // different annex table, and the stored column is AnnexCnt.
                    strSQL = "select count(ID) from KeyConnect_Annex where CID=" + FID.ToString();
                    strSQL = "update KeyConnect set AnnexCnt=" + DataAccess.ExecuteScalar(strSQL).ToString() + " where ID=" + FID.ToString();
                    DataAccess.ExecuteNonQuery(strSQL);
                }
                else if (strType == "contract")
                {
                    // Contracts are counted by HTID, and the parent table is keycustomer_ht.
                    strSQL = "select count(ID) from keycustomer_ht_annex where HTID=" + FID.ToString();
                    strSQL = "update keycustomer_ht set AnnexCnt=" + DataAccess.ExecuteScalar(strSQL).ToString() + " where ID=" + FID.ToString();
                    DataAccess.ExecuteNonQuery(strSQL);
                }
                else if (strType == "joborder")
                {
                    // Job orders are counted by PID, and the stored column is AnnexCount.
                    strSQL = "select count(ID) from KeyProject_Annex where PID=" + FID.ToString();
                    strSQL = "update KeyProject set AnnexCount=" + DataAccess.ExecuteScalar(strSQL).ToString() + " where ID=" + FID.ToString();
                    DataAccess.ExecuteNonQuery(strSQL);
                }
                else if (strType == "invoice")
                {
                    // Invoices are counted by PayID against KeyCusHT_Pay_Annex.
                    strSQL = "select count(ID) from KeyCusHT_Pay_Annex where PayID=" + FID.ToString();
                    strSQL = "update KeyCusHT_Pay set AnnexCnt=" + DataAccess.ExecuteScalar(strSQL).ToString() + " where ID=" + FID.ToString();
                    DataAccess.ExecuteNonQuery(strSQL);
                }
                else if (strType == "user")
                {
                    // The user case keys both the count and the update by A0188, not by ID.
                    strSQL = "select count(ID) from KeyA01_Annex where A0188=" + FID.ToString();
                    strSQL = "update A01 set annexcount=" + DataAccess.ExecuteScalar(strSQL).ToString() + " where A0188=" + FID.ToString();
                    DataAccess.ExecuteNonQuery(strSQL);
                }
                else if (strType == "oanotice")
                {
                    // Notices are counted by PID, like job orders, but the stored column is
                    // AnnexCnt.
                    strSQL = "select count(ID) from OANotice_Annex where PID=" + FID.ToString();
                    strSQL = "update oanotice set AnnexCnt=" + DataAccess.ExecuteScalar(strSQL).ToString() + " where ID=" + FID.ToString();
                    DataAccess.ExecuteNonQuery(strSQL);
                }
                else if (strType == "tasks")
                {
                    // Tasks and the "KQ" case below both key their annex table by FID.
                    strSQL = "select count(ID) from KeyTodo_Annex where FID=" + FID.ToString();
                    strSQL = "update KeyTodo set AnnexCnt=" + DataAccess.ExecuteScalar(strSQL).ToString() + " where ID=" + FID.ToString();
                    DataAccess.ExecuteNonQuery(strSQL);
                }
                else if (strType == "KQ")
                {
                    strSQL = "select count(ID) from KeyLeave_Annex where FID=" + FID.ToString();
                    strSQL = "update KeyLeave set AnnexCnt=" + DataAccess.ExecuteScalar(strSQL).ToString() + " where ID=" + FID.ToString();
                    DataAccess.ExecuteNonQuery(strSQL);
                }
            }
            catch (Exception)
            {
            }
        }
        //插入ZPResumeInfo_5
        private void InsertZPResumeInfo_5(string ResumeID, string strClearTxt, int iNewAnnexID)
        {
            // The static parsehtmlHaveSpace helper cleans the text. Both annex ID columns receive
            // the same iNewAnnexID.
            TDataAccess DataAccess = new TDataAccess();
            string strSQL = "";
            strClearTxt = PribeTor.ClearHtml.parsehtmlHaveSpace(strClearTxt);
            strSQL = " insert into ZPResumeInfo_5 (AnnexOtherID,ResumeID,Content,ResumeAnnexOtherID) values (" + iNewAnnexID.ToString() + "," + ResumeID + ",@Content," + iNewAnnexID.ToString() + ")";
            SqlCommand cmd = new SqlCommand(strSQL);
            SqlParameter objParam2;
            objParam2 = cmd.Parameters.Add("@Content", SqlDbType.Text);
            objParam2.Value = strClearTxt.Replace("'", "’");
            DataAccess.ExecuteNonQuery(cmd);
        }

        private void InsertZPResumeInfo_5AutoSave(string ResumeID, string strClearTxt, int iNewAnnexID)
        {
            // Writes to the AutoSave table, cleaning the text with an instance of the HTML cleaner
            // instead of the static helper.
            TDataAccess DataAccess = new TDataAccess();
            string strSQL = "";

            PribeTor.ClearHtml c = new PribeTor.ClearHtml();
            strClearTxt = c.parsehtml1(strClearTxt);

            strSQL = " insert into ZPResumeInfo_5AutoSave (AnnexOtherID,ResumeID,Content,ResumeAnnexOtherID) values (" + iNewAnnexID.ToString() + "," + ResumeID + ",@Content," + iNewAnnexID.ToString() + ")";

            SqlCommand cmd = new SqlCommand(strSQL);
            SqlParameter objParam2;
            objParam2 = cmd.Parameters.Add("@Content", SqlDbType.Text);
            objParam2.Value = strClearTxt.Replace("'", "’");
            DataAccess.ExecuteNonQuery(cmd);
        }

        private void InsertZPResumeInfo_45AutoSave(string ResumeID, string strClearTxt, int iNewAnnexID)
        {
            // Writes the same AutoSave table as the method above, but stores the text uncleaned
            // apart from the apostrophe swap.
            TDataAccess DataAccess = new TDataAccess();
            string strSQL = "";
            strSQL = " insert into ZPResumeInfo_5AutoSave (AnnexOtherID,ResumeID,Content,ResumeAnnexOtherID) values (" + iNewAnnexID.ToString() + "," + ResumeID + ",@Content," + iNewAnnexID.ToString() + ")";
            SqlCommand cmd = new SqlCommand(strSQL);
            SqlParameter objParam2;
            objParam2 = cmd.Parameters.Add("@Content", SqlDbType.Text);
            objParam2.Value = strClearTxt.Replace("'", "’");
            DataAccess.ExecuteNonQuery(cmd);
        }
    }
}
