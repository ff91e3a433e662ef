/*
 * Static helpers over one database reached through TDataAccess, in two groups. The first group
 * replaces a record's main stored file in ZPResumeInfo_Annex and its derived rows when a newer
 * version arrives, and keeps older or replaced files in ZPResumeInfo_Annex_Other. The second group
 * turns a user's search text into SQL WHERE fragments, most of which begin with " and " so callers
 * can append them to an existing clause. The search builders read their switches from GlobalView
 * on every call: GlobalSqlServerVer() == 2005 selects full-text CONTAINS queries, and any other
 * value selects LIKE tests. They share two helpers: ToTraditionalChinese/ToSimplifiedChinese,
 * which expand words into simplified/traditional or-groups, and FormatFullTextForOr, which
 * normalises parentheses and quotes before the text is split on spaces.
 */
using System;
using System.Text;
using SelsaRio.Entity;
using LsDataAccess;
using System.Net;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Has only static methods and no fields, so every call opens its own TDataAccess. Nothing
    /// carries over between calls except what is stored in the database and what GlobalView
    /// returns.
    /// </summary>
    class TZPShareData
    {
        //获取数据库当前时间
        public static string GetDataBaseDate()
        {
            // Asks the database server for its clock instead of using DateTime.Now, so dates shown
            // or compared by callers come from the same source as values written with getdate().
            TDataAccess da = new TDataAccess();
            string strSQL = "";

            // getdate() returns the server's current date and time; only the day part survives the
            // formatting below.
            strSQL = "select getdate()";
            object obj = da.ExecuteScalar(strSQL);
            // Convert.ToDateTime throws if the scalar is null or not a date. Nothing here catches
            // it, so such an error reaches the caller. The output keeps only the day, for example
            // an afternoon server time becomes just that day's yyyy-MM-dd text.
            return Convert.ToDateTime(obj).ToString("yyyy-MM-dd");
        }


        //不同时间简历特殊转换编码方式
        public static bool UpdateSameResumeForUTF8AndUnicode(string ID, string strFile, string strNewTime, string strEncodingType, int UserID)
        {
            // Replaces a record's main stored file with a newer one read from strFile and decodes
            // its text as UTF-8 or UTF-16 for the search table ZPResumeInfo_3. Returns false when
            // either date is blank, when the stored RDate is not earlier than strNewTime, or on
            // any exception. Returns true once the date check passes, even if the file could not
            // be read and nothing else was written.
            try
            {
                // Each statement below is spliced into SQL text; only the annex insert in the
                // helper binds parameters.
                TDataAccess da = new TDataAccess();
                string strSQL = "";
                // Runs first and on its own, so the record is set Active=1 and A0117 gets the
                // client's local time (yyyy-MM-dd HH:mm:ss) even when the method returns false
                // further down.
                strSQL = "update zpresumeinfo set Active=1,A0117='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where ID=" + ID.ToString();
                da.ExecuteNonQuery(strSQL);
                // isnull maps a NULL RDate to an empty value, so the blank test below treats a
                // missing date the same way as an empty one.
                strSQL = "select isnull(RDate,'') from ZPResumeInfo where ID=" + ID.ToString();
                object obj = da.ExecuteScalar(strSQL);
                // Any missing side of the comparison ends the call here. At this point only the
                // Active/A0117 stamp has been written.
                if (obj == null || obj.ToString().Trim() == "" || strNewTime == null || strNewTime.Trim() == "")
                {
                    return false;
                }
                // DateTime.Compare gives -1 only when the stored RDate is strictly earlier than
                // strNewTime; equal or later means the incoming file is not newer. Example: stored
                // 10:00 and new 09:00 on the same day give 1, so this branch runs.
                if (DateTime.Compare(Convert.ToDateTime(obj), Convert.ToDateTime(strNewTime)) != -1)
                {
                    // A file that is not newer is not thrown away: it is added as an extra shared
                    // attachment, while the main file, search text and RDate stay as they are.
                    SaveZPResumeInfoAnnexOther(ID, strFile, UserID);
                    return false;
                }
                // GetFileBuffer fills Photo by reference with the file's bytes. Those raw bytes
                // become the new main attachment, while the text for searching is read separately
                // below.
                byte[] Photo = null;
                // If the file cannot be read, the whole replacement is skipped and the method
                // still returns true.
                if (SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(strFile, ref Photo))
                {
                    // DownloadData reads strFile a second time, as a local path or URI, sending
                    // the current Windows credentials. This copy is only decoded to text for
                    // searching.
                    WebClient MyWebClient = new WebClient();
                    MyWebClient.Credentials = System.Net.CredentialCache.DefaultCredentials;
                    byte[] pageData = MyWebClient.DownloadData(strFile);
                    string strContent = "";
                    // Only the exact strings UTF8 and Unicode select a decoder. Any other value
                    // leaves strContent empty before it is parsed.
                    if (strEncodingType == "UTF8")
                    {
                        strContent = System.Text.Encoding.UTF8.GetString(pageData);
                    }
                    else if (strEncodingType == "Unicode")
                    {
                        // Encoding.Unicode is UTF-16 little-endian.
                        strContent = System.Text.Encoding.Unicode.GetString(pageData);
                    }
                    // ClearHtml.parsehtml turns the decoded markup into the text stored in
                    // ZPResumeInfo_3.
                    PribeTor.ClearHtml clearHtml = new PribeTor.ClearHtml();
                    string content = clearHtml.parsehtml(strContent);
                    // The WebClient is disposed only on this path; an exception thrown earlier
                    // skips this line and goes to the catch.
                    MyWebClient.Dispose();
                    // The statements from here to the RDate update are joined into one batch and
                    // sent in a single ExecuteNonQuery. Their order matters: the current main file
                    // is copied out before it is deleted. This first statement clears
                    // ResumeContentFlag on every existing extra attachment, so only the copy made
                    // next carries flag 1.
                    strSQL = " update ZPResumeInfo_Annex_Other set ResumeContentFlag=0 where ZPResumeInfo_ID=" + ID.ToString();
                    // Copies each current ZPResumeInfo_Annex row of the record into
                    // ZPResumeInfo_Annex_Other. The name is today's date in yyMMdd form plus a
                    // fixed suffix, the type is the row's AnnexType or htm when that is NULL,
                    // Share is 1, the owner is UserID and ResumeContentFlag is 1. A record with no
                    // main row copies nothing.
                    strSQL += " insert into ZPResumeInfo_Annex_Other (ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser,ResumeContentFlag) select ZPResumeInfo_ID,'" + System.DateTime.Now.ToString("yyMMdd") + "旧简历.htm',isnull(AnnexType,'htm'),Annex,1," + UserID.ToString() + ",1 from ZPResumeInfo_Annex where ZPResumeInfo_ID=" + ID.ToString();
                    // The read records for the old file are removed together with it, so they do
                    // not describe bytes that no longer exist.
                    strSQL += " delete from ZPResumeInfo_Annex_Read where ZPResumeInfo_ID=" + ID.ToString();
                    // Deleting the main row here clears the way for the single insert done after
                    // the batch succeeds.
                    strSQL += " delete from ZPResumeInfo_Annex where ZPResumeInfo_ID=" + ID.ToString();
                    // The old search text is deleted so that the insert below leaves one
                    // ZPResumeInfo_3 row for this ID.
                    strSQL += " delete from ZPResumeInfo_3 where ResumeID=" + ID.ToString();
                    // Single quotes in the parsed text are doubled because the text is placed
                    // inside a SQL string literal.
                    strSQL += " insert into ZPResumeInfo_3 (ResumeID,Content) values (" + ID.ToString() + ",'" + content.Replace("'", "''") + "')";
                    // RDate moves to strNewTime in the same batch. A later call with the same
                    // strNewTime then compares equal and is treated as not newer.
                    strSQL += " update ZPResumeInfo set RDate='" + strNewTime + "' where ID=" + ID.ToString();
                    // When the GetV16DoubleCVUpdatePRFlagParam setting is 1, keyprojectresume rows
                    // that point at this ID also get the server time as lastupdatedate.
                    if (GlobalView.GetV16DoubleCVUpdatePRFlagParam()=="1")
                    {
                        strSQL += " update keyprojectresume set lastupdatedate=getdate() where rid=" + ID.ToString();
                    }

                    // The new main attachment is written by a separate command, and only when
                    // ExecuteNonQuery reports success for the batch. Otherwise this call writes no
                    // new ZPResumeInfo_Annex row.
                    if (da.ExecuteNonQuery(strSQL))
                    {
                        // Passes the raw bytes and the encoding name, so the stored row records
                        // how its text was decoded.
                        SaveZPResumeInfoAnnexForUTF8AndUnicode(ID, Photo, strEncodingType);
                    }
                }
                // Also reached when GetFileBuffer returned false. In that case only the
                // Active/A0117 stamp was written.
                return true;
            }
            catch (System.Exception)
            {
                // Every exception is swallowed and reported only as false, whether it came from
                // date parsing, file access, the download or SQL.
                return false;
            }
        }

        /// <summary>
        /// Inserts one ZPResumeInfo_Annex row with the raw file bytes and the encoding name, all
        /// bound as parameters. A null strEncodingType is stored as an empty string. There is no
        /// catch, so an error surfaces in the caller's handler.
        /// </summary>
        private static void SaveZPResumeInfoAnnexForUTF8AndUnicode(string ID, byte[] PhotoBuffer,string strEncodingType)
        {
            TDataAccess da = new TDataAccess();
            string strSQL = "";

            // The column list names EncodingType, which SaveZPResumeInfoAnnex leaves out.
            strSQL = "insert ZPResumeInfo_Annex (ZPResumeInfo_ID, Annex,EncodingType) values (@id,@photo ,@encodingType)";
            System.Data.SqlClient.SqlCommand o = new System.Data.SqlClient.SqlCommand(strSQL);
            // AddWithValue binds ID as a string, so the database has to convert it to the column
            // type.
            o.Parameters.AddWithValue("@id", ID);
            o.Parameters.AddWithValue("@encodingType", strEncodingType ?? "");
            // The parameter's value is replaced by the byte array on the next line, and that array
            // is what reaches the Annex column.
            System.Data.SqlClient.SqlParameter p = o.Parameters.Add("@photo", System.Data.OleDb.OleDbType.Variant);
            p.Value = PhotoBuffer;
            da.ExecuteNonQuery(o);
            // Closes this helper's own TDataAccess right after its single insert.
            da.Close();
        }


        //保存附件表内容
        public static void SaveZPResumeInfoAnnexOther(string ID, string strFile, int UserID)
        {
            // Stores a file as an extra shared attachment of record ID in
            // ZPResumeInfo_Annex_Other, named after the file and typed by its extension. If the
            // file cannot be read, nothing is written. Any exception is swallowed, for example
            // from a path shorter than three characters, so callers get no sign of failure.
            try
            {
                byte[] Photo = null;
                // The bytes come from the same GetFileBuffer used by the update methods. A false
                // result ends the method silently.
                if (SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(strFile, ref Photo))
                {
                    string fileName = "";
                    // The name is the part after the last backslash. Example: C:\cv\a.doc gives
                    // a.doc.
                    int i = strFile.LastIndexOf("\\");
                    // A backslash at index 0, or none at all, keeps the whole path as the name.
                    if (i > 0)
                    {
                        fileName = strFile.Substring(i + 1, strFile.Length - i - 1);
                    }
                    else
                    {
                        fileName = strFile;
                    }
                    // Quotes are doubled because the name is spliced into the SQL text rather than
                    // bound as a parameter.
                    fileName = fileName.Replace("'", "''");
                    // The type is the last three characters in lower case, taken from the full
                    // path. Four-letter extensions are therefore recognised by their tails and
                    // mapped back below: a.HTML gives tml and then htm, a.docx gives ocx and then
                    // docx.
                    string fileType = strFile.Substring(strFile.Length - 3, 3).ToLower();
                    // Only these four tails are rewritten. Three-letter extensions such as pdf or
                    // doc pass through unchanged, and a name without a dot still yields its last
                    // three characters.
                    if (fileType == "tml")
                    {
                        fileType = "htm";
                    }
                    else if (fileType == "ocx")
                    {
                        fileType = "docx";
                    }
                    else if (fileType == "lsx")
                    {
                        fileType = "xlsx";
                    }
                    else if (fileType == "ptx")
                    {
                        fileType = "pptx";
                    }
                    TDataAccess da = new TDataAccess();
                    string strSQL = "";
                    // ID and the bytes are bound as parameters, while the name, type and UserID
                    // are part of the text. Share is fixed at 1, and ResumeContentFlag is not set
                    // by this insert.
                    strSQL = "insert into ZPResumeInfo_Annex_Other (ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser) values (@id,'" + fileName + "','" + fileType + "',@photo ,1," + UserID.ToString() + ")";
                    System.Data.SqlClient.SqlCommand o = new System.Data.SqlClient.SqlCommand(strSQL);
                    o.Parameters.AddWithValue("@id", ID);
                    // Here the bytes are typed explicitly as SqlDbType.Image.
                    System.Data.SqlClient.SqlParameter p = o.Parameters.Add("@photo", System.Data.SqlDbType.Image);
                    p.Value = Photo;
                    da.ExecuteNonQuery(o);
                    // Only reached after a successful insert. If the insert throws, the catch
                    // below runs instead.
                    da.Close();
                }
            }
            catch (Exception)
            {

            }
        }
        //简历不同版本更新
        public static bool UpdateSameResume(string ID, string strFile, string strNewTime, int UserID, int iResumeContentFlag)
        {
            // Follows the same steps as UpdateSameResumeForUTF8AndUnicode with three differences.
            // An incoming file that is not newer is dropped instead of being saved as an extra
            // attachment. The text is decoded with Encoding.Default. The new main row is stored
            // without an encoding name. The return values mean the same as in that method.
            try
            {
                TDataAccess da = new TDataAccess();
                string strSQL = "";
                // Written before any check and not undone, so Active and A0117 change even when
                // this call returns false.
                strSQL = "update zpresumeinfo set Active=1,A0117='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where ID=" + ID.ToString();
                da.ExecuteNonQuery(strSQL);
                // NULL RDate becomes an empty value here so the blank test below can reject it.
                strSQL = "select isnull(RDate,'') from ZPResumeInfo where ID=" + ID.ToString();
                object obj = da.ExecuteScalar(strSQL);
                // A blank stored date or a blank strNewTime stops the update with false.
                if (obj == null || obj.ToString().Trim() == "" || strNewTime == null || strNewTime.Trim() == "")
                {
                    return false;
                }
                // Equal dates count as not newer. A stored RDate equal to strNewTime gives 0 and
                // ends here with false, and the file is not stored anywhere.
                if (DateTime.Compare(Convert.ToDateTime(obj), Convert.ToDateTime(strNewTime)) != -1)
                {
                    return false;
                }
                byte[] Photo = null;
                // If the file cannot be read, the method still returns true and the stored data
                // stays as it was.
                if (SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(strFile, ref Photo))
                {
                    WebClient MyWebClient = new WebClient();
                    MyWebClient.Credentials = System.Net.CredentialCache.DefaultCredentials;
                    byte[] pageData = MyWebClient.DownloadData(strFile);
                    // Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on
                    // .NET Core and later. No encoding choice is offered by this method.
                    string strContent = System.Text.Encoding.Default.GetString(pageData);
                    PribeTor.ClearHtml clearHtml = new PribeTor.ClearHtml();
                    string content = clearHtml.parsehtml(strContent);
                    MyWebClient.Dispose();
                    // Same single batch as in the UTF-8/Unicode variant: flags reset, the old main
                    // file copied to ZPResumeInfo_Annex_Other, the read, main and search rows
                    // deleted, the new text inserted and RDate advanced.
                    strSQL = " update ZPResumeInfo_Annex_Other set ResumeContentFlag=0 where ZPResumeInfo_ID=" + ID.ToString();
                    // The copied row gets the date-based name, the stored AnnexType or htm, Share
                    // 1, UserID as creator and ResumeContentFlag 1.
                    strSQL += " insert into ZPResumeInfo_Annex_Other (ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser,ResumeContentFlag) select ZPResumeInfo_ID,'" + System.DateTime.Now.ToString("yyMMdd") + "旧简历.htm',isnull(AnnexType,'htm'),Annex,1," + UserID.ToString() + ",1 from ZPResumeInfo_Annex where ZPResumeInfo_ID=" + ID.ToString();
                    strSQL += " delete from ZPResumeInfo_Annex_Read where ZPResumeInfo_ID=" + ID.ToString();
                    strSQL += " delete from ZPResumeInfo_Annex where ZPResumeInfo_ID=" + ID.ToString();
                    strSQL += " delete from ZPResumeInfo_3 where ResumeID=" + ID.ToString();
                    // Quotes in the parsed text are doubled because the text sits inside a SQL
                    // literal.
                    strSQL += " insert into ZPResumeInfo_3 (ResumeID,Content) values (" + ID.ToString() + ",'" + content.Replace("'", "''") + "')";
                    strSQL += " update ZPResumeInfo set RDate='" + strNewTime + "' where ID=" + ID.ToString();

                    // The optional keyprojectresume update is controlled by the same setting as in
                    // the other update method.
                    if (GlobalView.GetV16DoubleCVUpdatePRFlagParam() == "1")
                    {
                        strSQL += " update keyprojectresume set lastupdatedate=getdate() where rid=" + ID.ToString();
                    }

                    // SaveZPResumeInfoAnnex adds the new main row only after the batch reports
                    // success.
                    if (da.ExecuteNonQuery(strSQL))
                    {
                        SaveZPResumeInfoAnnex(ID, Photo);
                    }
                }
                return true;
            }
            catch (System.Exception)
            {
                // Any exception gives false. A failure after the batch has run can therefore still
                // return false.
                return false;
            }
        }
        //简历 Annex
        internal static void SaveZPResumeInfoAnnex(string ID, byte[] PhotoBuffer)
        {
            // Inserts one ZPResumeInfo_Annex row with the bytes bound as a parameter and no
            // EncodingType column. It has no catch, so errors reach the caller.
            TDataAccess da = new TDataAccess();
            string strSQL = "";

            strSQL = "insert ZPResumeInfo_Annex (ZPResumeInfo_ID, Annex) values (@id,@photo )";
            System.Data.SqlClient.SqlCommand o = new System.Data.SqlClient.SqlCommand(strSQL);
            o.Parameters.AddWithValue("@id", ID);
            // As in the encoding-aware insert, the parameter's value is set to the byte array on
            // the next line.
            System.Data.SqlClient.SqlParameter p = o.Parameters.Add("@photo", System.Data.OleDb.OleDbType.Variant);
            p.Value = PhotoBuffer;
            da.ExecuteNonQuery(o);
            da.Close();
        }


        //重新解析修改简历报错 2023.4.14
        public static void UpdateZPResumeInfoAnnexAndDeleteAnnexRead(string ID, byte[] byteAnnex)
        {
            // Overwrites the bytes of every ZPResumeInfo_Annex row of the record and blanks
            // EncodingType. It then deletes the record's ZPResumeInfo_Annex_Read and
            // ZPResumeInfo_Annex_HtmlRead rows, so no derived row refers to the previous bytes.
            // There is no exception handling.
            TDataAccess da = new TDataAccess();
            string strSQL = "";
            // The update matches on ZPResumeInfo_ID, so a record with no annex row is left
            // unchanged and no row is created.
            strSQL = "update ZPResumeInfo_Annex set Annex=@photo,EncodingType='' where ZPResumeInfo_ID=@id";
            System.Data.SqlClient.SqlCommand o = new System.Data.SqlClient.SqlCommand(strSQL);
            // ID is bound for the update but spliced as text into the deletes below.
            o.Parameters.AddWithValue("@id", ID);
            System.Data.SqlClient.SqlParameter p = o.Parameters.Add("@photo", System.Data.OleDb.OleDbType.Variant);
            p.Value = byteAnnex;
            da.ExecuteNonQuery(o);
            da.Close();
            // Both deletes go to the database as one batch in a single call.
            strSQL = "delete from ZPResumeInfo_Annex_Read where ZPResumeInfo_ID=" + ID;
            strSQL += " delete from ZPResumeInfo_Annex_HtmlRead where ZPResumeInfo_ID=" + ID;
            da.ExecuteNonQuery(strSQL);
        }


        /// <summary>
        /// Turns space-separated words into LIKE conditions on strField joined with and; a word
        /// written as (a,b,c) becomes one or-group. Unlike the FormatQuickFilterItem family, the
        /// result has no leading and and no outer parentheses. Blank input gives an empty string.
        /// Example: field N with value java (c,go) gives N like '%java%'  and  (N like '%c%'  or N
        /// like '%go%' ).
        /// </summary>
        public static string FormatQuickFilterItemForAndOr(string strField, string strValue)
        {
            // Quotes are doubled before splitting, so every piece spliced into a literal later is
            // already escaped.
            strValue = strValue.Replace("'", "''");
            string strWhere = "";
           
            //and or
            strValue = strValue.Replace("　", " ");
            // Splitting on one space leaves empty pieces where several spaces follow each other;
            // the blank test below skips them.
            foreach (string i in strValue.Trim().Split(' '))
            {
                if (i.Trim() != "")
                {
                    // The full-width comma, full-width parentheses and 》 are turned into , ( ) and
                    // >, so (a，b) is recognised as a group. These replacements are used only for
                    // the group test and the group's terms; a plain word below is inserted from i
                    // as typed.
                    string items = i.Trim().Replace("，", ",").Replace("）", ")").Replace("（", "(").Replace("》", ">");
                    //x) and (y or z or v)
                    if (items.IndexOf("(") == 0 && items.IndexOf(")") == items.Length - 1)
                    {
                        //组合or查询
                        string strOrWhere = "";
                        // All parentheses are removed, so only commas separate group terms. Empty
                        // pieces, as from a,,b, are skipped.
                        items = items.Replace("(", "").Replace(")", "");
                        foreach(string j in items.Split(','))
                        {
                            if (j.Trim() != "")
                            {
                                if (strOrWhere == "")
                                {
                                    // The group opens its own parenthesis here; it is closed where
                                    // the group is added to strWhere.
                                    strOrWhere = " (" + strField + " like '%" + j + "%' ";
                                }
                                else
                                {
                                    strOrWhere = strOrWhere + " or " + strField + " like '%" + j + "%' ";
                                }
                            }
                        }
                        // A group with no non-empty terms, such as (), adds nothing.
                        if (strOrWhere != "")
                        {
                            if (strWhere == "")
                            {
                                strWhere = strOrWhere + ")";
                            }
                            else
                            {
                                // Groups are joined to earlier conditions with and, the same as
                                // plain words.
                                strWhere = strWhere + " and " + strOrWhere + ")";
                            }
                        }
                    }
                    else
                    {
                        if (strWhere == "")
                        {
                            // Plain words use i.Trim(), so full-width punctuation inside them is
                            // matched as typed.
                            strWhere = strField + " like '%" + i.Trim() + "%' ";
                        }
                        else
                        {
                            strWhere = strWhere + " and " + strField + " like '%" + i.Trim() + "%' ";
                        }
                    }
                }
            }



            // Returns an empty string for blank input or input made only of empty groups.
            return strWhere;
        }

        //根据IOT-6342要求不支持自定义查询时候用or，只能and 2023.7.26
        public static string FormatQuickFilterItemForAndOrForCustomer(string strField, string strValue)
        {
            // Parses the text like FormatQuickFilterItemForAndOr and adds negation: a word
            // starting with - becomes a not like condition, and all parts are joined with and.
            // Example: value java -php (c,go) on field N gives N like '%java%'  and N not like
            // '%php%'  and  (N like '%c%'  or N like '%go%' ).
            strValue = strValue.Replace("'", "''");
            string strWhere = "";

            //and or
            strValue = strValue.Replace("　", " ");
            foreach (string i in strValue.Trim().Split(' '))
            {
                if (i.Trim() != "")
                {
                    // The test is made on i itself, which is non-empty here, so taking its first
                    // character cannot fail.
                    if (i.Substring(0, 1) == "-")
                    {
                        // A lone - adds nothing.
                        if (!(i.Trim() == "-"))
                        {
                            if (strWhere == "")
                            {
                                // Only the first character is dropped, so --x produces not like
                                // '%-x%'.
                                strWhere = strField + " not like '%" + i.Substring(1, i.Length - 1) + "%' ";
                            }
                            else
                            {
                                strWhere = strWhere + " and " + strField + " not like '%" + i.Substring(1, i.Length - 1) + "%' ";
                            }
                        }
                     
                    }
                    else
                    {
                        // Only words without a leading - reach the group test, so -(a,b) negates
                        // the literal text (a,b) rather than a group.
                        string items = i.Trim().Replace("，", ",").Replace("）", ")").Replace("（", "(").Replace("》", ">");
                        //x) and (y or z or v)
                        if (items.IndexOf("(") == 0 && items.IndexOf(")") == items.Length - 1)
                        {
                            //组合or查询
                            string strOrWhere = "";
                            // After the brackets are removed, commas are the only separators
                            // inside the group.
                            items = items.Replace("(", "").Replace(")", "");
                            foreach (string j in items.Split(','))
                            {
                                if (j.Trim() != "")
                                {
                                    if (strOrWhere == "")
                                    {
                                        strOrWhere = " (" + strField + " like '%" + j + "%' ";
                                    }
                                    else
                                    {
                                        strOrWhere = strOrWhere + " or " + strField + " like '%" + j + "%' ";
                                    }
                                }
                            }
                            if (strOrWhere != "")
                            {
                                if (strWhere == "")
                                {
                                    strWhere = strOrWhere + ")";
                                }
                                else
                                {
                                    // A group is and-joined to earlier conditions, including
                                    // negated ones.
                                    strWhere = strWhere + " and " + strOrWhere + ")";
                                }
                            }
                        }
                        else
                        {
                            if (strWhere == "")
                            {
                                // Plain words are inserted as typed, after trimming.
                                strWhere = strField + " like '%" + i.Trim() + "%' ";
                            }
                            else
                            {
                                strWhere = strWhere + " and " + strField + " like '%" + i.Trim() + "%' ";
                            }
                        }
                    }

                   
                }
            }



            // Blank input, or only lone - tokens and empty groups, gives an empty string.
            return strWhere;
        }






        //快速过滤条件处理
        public static string FormatQuickFilterItem(string strField, string strValue)
        {
            // Builds " and ( ... )" from strValue. When the text contains 并 with a space on each
            // side, it is split on 并 and the terms are joined with and; otherwise it is split on 或
            // and joined with or. Example: field N with value a 并 b gives  and ( N like '%a%'  and
            // N like '%b%' ). A value with neither character becomes one like term on the whole
            // trimmed text, inner spaces included.
            strValue = strValue.Replace("'", "''");
            string strWhere = "";
            //and or
            if (strValue.IndexOf(" 并 ") > 0)
            {
                // Once the spaced form is found, every 并 splits the text, including ones without
                // spaces around them.
                foreach (string i in strValue.Trim().Split('并'))
                {
                    if (i.Trim() != "")
                    {
                        if (strWhere == "")
                        {
                            // The first term opens the outer parenthesis, which is closed only
                            // when the and prefix is added at the end.
                            strWhere = "( " + strField + " like '%" + i.Trim() + "%' ";
                        }
                        else
                        {
                            strWhere = strWhere + " and " + strField + " like '%" + i.Trim() + "%' ";
                        }
                    }
                }
            }
            else
            {
                // Without a spaced 并, the value is split on 或 whether or not spaces surround it.
                // Example: a或b gives  and ( N like '%a%'  or N like '%b%' ).
                foreach (string i in strValue.Trim().Split('或'))
                {
                    if (i.Trim() != "")
                    {
                        if (strWhere == "")
                        {
                            strWhere = "( " + strField + " like '%" + i.Trim() + "%' ";
                        }
                        else
                        {
                            strWhere = strWhere + " or " + strField + " like '%" + i.Trim() + "%' ";
                        }
                    }
                }
            }

            if (strWhere != "")
            {
                // The leading and lets callers append the result directly to an existing WHERE
                // clause. The parenthesis opened with the first term is closed here.
                strWhere = " and " + strWhere + ")";
            }
            return strWhere;
        }

        //空格默认为OR连接
        public static string FormatQuickFilterItemSpaceIsOr(string strField, string strValue)
        {
            // Each space-separated word becomes a like term on strField. The terms are joined with
            // or and wrapped as " and ( ... )". Example: a b gives  and ( F like '%a%'  or F like
            // '%b%' ). Full-width spaces, groups and - are not recognised and are matched
            // literally.
            strValue = strValue.Replace("'", "''");
            string strWhere = "";
            // Runs of spaces give empty pieces, which the blank test skips.
            foreach (string i in strValue.Trim().Split(' '))
            {
                if (i.Trim() != "")
                {
                    if (strWhere == "")
                    {
                        strWhere = "( " + strField + " like '%" + i.Trim() + "%' ";
                    }
                    else
                    {
                        strWhere = strWhere + " or " + strField + " like '%" + i.Trim() + "%' ";
                    }
                }
            }
            if (strWhere != "")
            {
                // The or-list is wrapped in parentheses, so it cannot combine with other and
                // conditions in the caller's WHERE clause.
                strWhere = " and " + strWhere + ")";
            }
            return strWhere;
        }


        //空格默认为AND连接
        public static string FormatQuickFilterItemSpaceIsAnd(string strField, string strValue)
        {
            // Same as FormatQuickFilterItemSpaceIsOr except that words are joined with and, so
            // every word must occur in the field. Example: a b gives  and ( F like '%a%'  and F
            // like '%b%' ).
            strValue = strValue.Replace("'", "''");
            string strWhere = "";
            foreach (string i in strValue.Trim().Split(' '))
            {
                if (i.Trim() != "")
                {
                    if (strWhere == "")
                    {
                        strWhere = "( " + strField + " like '%" + i.Trim() + "%' ";
                    }
                    else
                    {
                        strWhere = strWhere + " and " + strField + " like '%" + i.Trim() + "%' ";
                    }
                }
            }
            if (strWhere != "")
            {
                // Blank input returns an empty string, so a caller can append the result
                // unconditionally.
                strWhere = " and " + strWhere + ")";
            }
            return strWhere;
        }


        /// <summary>
        /// Splits the text in the same way as the two-argument overload, but tests strField inside
        /// strTable and filters by ID: " and ID in (select ResumeID from T where  ( ... ))".
        /// strTable and strField are spliced in as given, so strTable needs a ResumeID column.
        /// </summary>
        public static string FormatQuickFilterItem(string strTable, string strField, string strValue)
        {
            strValue = strValue.Replace("'", "''");
            string strWhere = "";
            //and or
            if (strValue.IndexOf(" 并 ") > 0)
            {
                foreach (string i in strValue.Trim().Split('并'))
                {
                    if (i.Trim() != "")
                    {
                        if (strWhere == "")
                        {
                            strWhere = "( " + strField + " like '%" + i.Trim() + "%' ";
                        }
                        else
                        {
                            strWhere = strWhere + " and " + strField + " like '%" + i.Trim() + "%' ";
                        }
                    }
                }
            }
            else
            {
                // Without a spaced 并, or-terms come from splitting on 或.
                foreach (string i in strValue.Trim().Split('或'))
                {
                    if (i.Trim() != "")
                    {
                        if (strWhere == "")
                        {
                            strWhere = "( " + strField + " like '%" + i.Trim() + "%' ";
                        }
                        else
                        {
                            strWhere = strWhere + " or " + strField + " like '%" + i.Trim() + "%' ";
                        }
                    }
                }
            }

            if (strWhere != "")
            {
                // The first of the two closing parentheses closes the term group opened with the
                // first term, and the second closes the IN subquery.
                strWhere = " and ID in (select ResumeID from " + strTable + " where  " + strWhere + "))";
            }
            return strWhere;
        }


        //ZPListInfo快速过滤条件处理
        public static string GetZPListInfoFullText(string strF15, ref string strHighLight)
        {
            // Turns search text into " and ID in (select ListID from ZPListInfo_3 ...)". It uses
            // one CONTAINS search on content when GlobalSqlServerVer() returns 2005, and LIKE
            // tests on Content for any other value. Words are joined with and, and (a,b) groups
            // with or. Blank input gives an empty string.
            strF15 = strF15.Replace("'", "''");
            string strWhere = "";
            // When the value is 2005, the whole condition becomes one quoted full-text search
            // string; otherwise plain LIKE matching is used.
            if (GlobalView.GlobalSqlServerVer() == 2005)
            {
                //and or
                string ftSQL = "";
                string ftSQLNotA = "";
                // Trimmed first and full-width spaces turned into ASCII, so both kinds of space
                // separate words.
                string strNewF15 = strF15.Trim().Replace("　", " ");
                foreach (string i in strNewF15.Split(' '))
                {
                    if (i.Trim() != "")
                    {
                        // Full-width punctuation is normalised only for the group test and the
                        // group's terms.
                        string items = i.Trim().Replace("，", ",").Replace("）", ")").Replace("（", "(").Replace("》", ">");
                        //x) and (y or z or v)
                        if (items.IndexOf("(") == 0 && items.IndexOf(")") == items.Length - 1)
                        {
                            //组合or查询
                            string strOrWhere = "";
                            items = items.Replace("(", "").Replace(")", "");
                            foreach (string j in items.Split(','))
                            {
                                if (j.Trim() != "")
                                {
                                    if (strOrWhere == "")
                                    {
                                        // Group terms go into the CONTAINS search string bare, so
                                        // the group reads like (c   or go ) in full-text syntax.
                                        strOrWhere = " (" + j + "  ";
                                    }
                                    else
                                    {
                                        strOrWhere = strOrWhere + " or " + j + " ";
                                    }
                                }
                            }

                            if (strOrWhere != "")
                            {
                                strOrWhere = strOrWhere + ")";
                                if (ftSQL == "")
                                {
                                    // The CONTAINS literal is opened here and left open. Later
                                    // words are appended inside it, and it is closed only when
                                    // strWhere is built.
                                    ftSQL = "select ListID from ZPListInfo_3 where contains (content,'" + strOrWhere;
                                }
                                else
                                {
                                    // Further groups join inside the same literal with and, so a
                                    // row must match every group.
                                    ftSQL = ftSQL + " and " + strOrWhere;
                                }

                            }

                        }
                        else
                        {
                            if (ftSQL == "")
                            {
                                // A plain word is the first term of the search string; its quotes
                                // were doubled at the top.
                                ftSQL = "select ListID from ZPListInfo_3 where contains (content,'" + i.Trim();
                            }
                            else
                            {
                                // Later words are joined with and inside the same search string.
                                ftSQL = ftSQL + " and " + i.Trim();
                            }
                        }
                    }
                }
                if (ftSQL.Trim() != "")
                {
                    if (ftSQLNotA.Trim() != "")
                    {
                        strWhere = strWhere + " and ID in (" + ftSQL + "') " + ftSQLNotA.Trim() + " )";
                    }
                    else
                    {
                        // The quote closes the search literal, and the two parentheses close
                        // CONTAINS and the IN subquery. Example: java (c,go) gives  and ID in
                        // (select ListID from ZPListInfo_3 where contains (content,'java and  (c
                        // or go )')).
                        strWhere = strWhere + " and ID in (" + ftSQL + "'))";
                    }
                }
                else
                {
                    if (ftSQLNotA.Trim() != "")
                    {
                        ftSQLNotA = ftSQLNotA.Trim();
                        ftSQLNotA = ftSQLNotA.Substring(3, ftSQLNotA.Length - 3);
                        strWhere = strWhere + " and ID in (select ListID from ZPListInfo_3 where " + ftSQLNotA + ")";
                    }
                }
            }
            else
            {
                string ftSQL = "";
                // Same normalisation of spaces as in the full-text branch.
                string strNewF15 = strF15.Trim().Replace("　", " ");
                foreach (string i in strNewF15.Split(' '))
                {
                    if (i.Trim() != "")
                    {
                        string items = i.Trim().Replace("，", ",").Replace("）", ")").Replace("（", "(").Replace("》", ">");
                        //x) and (y or z or v)
                        if (items.IndexOf("(") == 0 && items.IndexOf(")") == items.Length - 1)
                        {
                            //组合or查询
                            string strOrWhere = "";
                            items = items.Replace("(", "").Replace(")", "");
                            foreach (string j in items.Split(','))
                            {
                                if (j.Trim() != "")
                                {
                                    if (strOrWhere == "")
                                    {
                                        // In the LIKE path each group term becomes its own Content
                                        // like test, joined with or.
                                        strOrWhere = " ( Content like '%" + j + "%' ";
                                    }
                                    else
                                    {
                                        strOrWhere = strOrWhere + " or Content like '%" + j + "%' ";
                                    }
                                }
                            }

                            if (strOrWhere != "")
                            {
                                strOrWhere = strOrWhere + ")";
                                if (ftSQL == "")
                                {
                                    // The first piece starts the subquery directly with the
                                    // group's or-block.
                                    ftSQL = "select ListID from ZPListInfo_3 where " + strOrWhere;
                                }
                                else
                                {
                                    ftSQL = ftSQL + " and " + strOrWhere;
                                }

                            }

                        }
                        else
                        {
                            if (ftSQL == "")
                            {
                                // Each word becomes a separate Content like test joined with and,
                                // so a row has to contain every word. Example: java (c,go) gives
                                // and ID in (select ListID from ZPListInfo_3 where Content like
                                // '%java%' and  ( Content like '%c%'  or Content like '%go%' )).
                                ftSQL = "select ListID from ZPListInfo_3 where Content like '%" + i.Trim() + "%'";
                            }
                            else
                            {
                                ftSQL = ftSQL + " and Content like '%" + i.Trim() + "%'";
                            }
                        }
                    }
                }
                if (ftSQL.Trim() != "")
                {
                    // Only one closing parenthesis is needed here, because no CONTAINS literal is
                    // open.
                    strWhere = strWhere + " and ID in (" + ftSQL + ")" ;
                }
            }

            // An empty string when no word or group produced a term.
            return strWhere;
        }


        //ZPZSInfo快速过滤条件处理
        public static string GetZPZSInfoFullText(string strF15, ref string strHighLight)
        {
            // Same logic as GetZPListInfoFullText, applied to ZPZSInfo_3 and selecting ZSID, so
            // the result keeps IDs whose ZSID row matches: CONTAINS on content for version 2005,
            // Content LIKE tests otherwise.
            strF15 = strF15.Replace("'", "''");
            string strWhere = "";
            // The same version switch decides between full-text and LIKE matching.
            if (GlobalView.GlobalSqlServerVer() == 2005)
            {
                //and or
                string ftSQL = "";
                string ftSQLNotA = "";
                string strNewF15 = strF15.Trim().Replace("　", " ");
                foreach (string i in strNewF15.Split(' '))
                {
                    if (i.Trim() != "")
                    {
                        // The group test relies on full-width brackets and commas already being
                        // normalised in items.
                        string items = i.Trim().Replace("，", ",").Replace("）", ")").Replace("（", "(").Replace("》", ">");
                        //x) and (y or z or v)
                        if (items.IndexOf("(") == 0 && items.IndexOf(")") == items.Length - 1)
                        {
                            //组合or查询
                            string strOrWhere = "";
                            items = items.Replace("(", "").Replace(")", "");
                            foreach (string j in items.Split(','))
                            {
                                if (j.Trim() != "")
                                {
                                    if (strOrWhere == "")
                                    {
                                        // Group terms are bare inside the full-text search string
                                        // and joined with or.
                                        strOrWhere = " (" + j + "  ";
                                    }
                                    else
                                    {
                                        strOrWhere = strOrWhere + " or " + j + " ";
                                    }
                                }
                            }

                            if (strOrWhere != "")
                            {
                                strOrWhere = strOrWhere + ")";
                                if (ftSQL == "")
                                {
                                    // Opens the unclosed CONTAINS literal that later words extend.
                                    ftSQL = "select ZSID from ZPZSInfo_3 where contains (content,'" + strOrWhere;
                                }
                                else
                                {
                                    ftSQL = ftSQL + " and " + strOrWhere;
                                }

                            }

                        }
                        else
                        {
                            if (ftSQL == "")
                            {
                                // A plain word starts the search string when nothing came before
                                // it.
                                ftSQL = "select ZSID from ZPZSInfo_3 where contains (content,'" + i.Trim();
                            }
                            else
                            {
                                ftSQL = ftSQL + " and " + i.Trim();
                            }
                        }
                    }
                }
                if (ftSQL.Trim() != "")
                {
                    if (ftSQLNotA.Trim() != "")
                    {
                        strWhere = strWhere + " and ID in (" + ftSQL + "') " + ftSQLNotA.Trim() + " )";
                    }
                    else
                    {
                        // Closes the literal, CONTAINS and the IN subquery in the same way as in
                        // the ZPListInfo version.
                        strWhere = strWhere + " and ID in (" + ftSQL + "'))";
                    }
                }
                else
                {
                    if (ftSQLNotA.Trim() != "")
                    {
                        ftSQLNotA = ftSQLNotA.Trim();
                        ftSQLNotA = ftSQLNotA.Substring(3, ftSQLNotA.Length - 3);
                        strWhere = strWhere + " and ID in (select ZSID from ZPZSInfo_3 where " + ftSQLNotA + ")";
                    }
                }
            }
            else
            {
                string ftSQL = "";
                string strNewF15 = strF15.Trim().Replace("　", " ");
                foreach (string i in strNewF15.Split(' '))
                {
                    if (i.Trim() != "")
                    {
                        string items = i.Trim().Replace("，", ",").Replace("）", ")").Replace("（", "(").Replace("》", ">");
                        //x) and (y or z or v)
                        if (items.IndexOf("(") == 0 && items.IndexOf(")") == items.Length - 1)
                        {
                            //组合or查询
                            string strOrWhere = "";
                            items = items.Replace("(", "").Replace(")", "");
                            foreach (string j in items.Split(','))
                            {
                                if (j.Trim() != "")
                                {
                                    if (strOrWhere == "")
                                    {
                                        // In the LIKE fallback, group terms become Content like
                                        // tests inside one parenthesised or-block.
                                        strOrWhere = " ( Content like '%" + j + "%' ";
                                    }
                                    else
                                    {
                                        strOrWhere = strOrWhere + " or Content like '%" + j + "%' ";
                                    }
                                }
                            }

                            if (strOrWhere != "")
                            {
                                strOrWhere = strOrWhere + ")";
                                if (ftSQL == "")
                                {
                                    ftSQL = "select ZSID from ZPZSInfo_3 where " + strOrWhere;
                                }
                                else
                                {
                                    ftSQL = ftSQL + " and " + strOrWhere;
                                }

                            }

                        }
                        else
                        {
                            if (ftSQL == "")
                            {
                                // Plain words are and-joined Content like tests against
                                // ZPZSInfo_3.
                                ftSQL = "select ZSID from ZPZSInfo_3 where Content like '%" + i.Trim() + "%'";
                            }
                            else
                            {
                                ftSQL = ftSQL + " and Content like '%" + i.Trim() + "%'";
                            }
                        }
                    }
                }
                if (ftSQL.Trim() != "")
                {
                    // One closing parenthesis ends the IN subquery.
                    strWhere = strWhere + " and ID in (" + ftSQL + ")";
                }
            }

            return strWhere;
        }

        //利用and代替or的情况，需要括号强制
        private static string FormatFullTextForOr(string strFT)
        {
            // Prepares full-text search text. It turns full-width parentheses into ASCII, doubles
            // single quotes, and removes spaces inside the first parenthesised part so the
            // callers' split on spaces keeps that group as one token. Example: java (c, go)
            // becomes java (c,go). Only the first ( and the first ) are used, and only when )
            // comes after (.
            try
            {
                // The full-text builders that call this method do not double quotes themselves.
                // Their strHighLight update happens before this call and so gets the text without
                // doubling.
                strFT = strFT.Replace("（", "(").Replace("）",")").Replace("'", "''");
                int i = strFT.IndexOf("(");
                int j = strFT.IndexOf(")");
                // Text whose first ) comes before its first (, such as a)b(c, is returned without
                // removing any spaces.
                if (i >= 0 && j > 0 && j > i)
                {
                    // Substring(i, j - i) runs from ( up to, but not including, ). The rest is
                    // appended starting at ), so the brackets themselves are kept.
                    string strT = strFT.Substring(i, (j - i)).Replace(" ", "");
                    strFT = strFT.Substring(0, i) + strT + strFT.Substring(j, strFT.Length - j);
                }
                return strFT;
            }
            catch (Exception)
            {
                // On an exception the text is returned with the replacements already made.
                return strFT;
            }
        }

        //根据配置自动转换简体和繁体
        public static string ToTraditionalChinese(string strSimple)
        {
            // Uses the Visual Basic runtime's StrConv with locale ID 0. The search builders
            // compare the result with the input to find words that have a different traditional
            // form.
            string strTraditional = Microsoft.VisualBasic.Strings.StrConv(strSimple, Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 0);
            return strTraditional;
        }



        public static string ToSimplifiedChinese(string strTraditional)
        {
            // Reverse of ToTraditionalChinese; the search builders try it only when conversion to
            // traditional leaves a word unchanged.
            string strSimple = Microsoft.VisualBasic.Strings.StrConv(strTraditional, Microsoft.VisualBasic.VbStrConv.SimplifiedChinese, 0);
            return strSimple;
        }



        public static string GetZPResumeInfoRNFilterFullText(string strF15, ref string strHighLight)
        {
            try
            {
                // Builds " and ZPResumeInfo.ID in (select ResumeID from zpresumeinfo_r_n where
                // contains (NewContent,'...'))". It always uses full-text CONTAINS and has no LIKE
                // fallback. Words are joined with and, and (a,b) groups with or. The search text,
                // after the optional simplified/traditional expansion, is appended to
                // strHighLight. Any exception gives an empty string.
                TDataAccess da = new TDataAccess();
              
                string strWhere = "";
                string strNewF15 = strF15;
                // When GetSimAndTraFlagParam is 1 and the text has no brackets, each word w whose
                // traditional or simplified form w2 differs is rewritten as the group (w,w2).
                // Words that convert to themselves stay as they are, so the expanded text matches
                // either script.
                if (GlobalView.GetSimAndTraFlagParam()=="1")
                {
                    // Text that already contains groups is left alone, so the generated groups
                    // never nest inside groups the user wrote.
                    if (strF15.IndexOf("(") < 0 && strF15.IndexOf("（") < 0)
                    {  
                        string strNewF15X = "";
                        foreach (string i in strF15.Trim().Split(' '))
                        {
                            if (i.Trim() != "")
                            {

                                // Traditional is tried first. The simplified form is checked only
                                // when conversion to traditional leaves the word unchanged, so one
                                // group never has three forms.
                                string itemTraditional = ToTraditionalChinese(i);
                                if(itemTraditional.Trim()!=i.Trim())
                                {
                                    // Every piece starts with a space. The leading space this
                                    // produces is removed by Trim before the text is split later.
                                    strNewF15X = strNewF15X + " (" + i + "," + itemTraditional + ")";
                                }
                                else
                                {
                                    string itemSimple = ToSimplifiedChinese(i);
                                    if(itemSimple.Trim()!=i.Trim())
                                    {
                                        strNewF15X = strNewF15X + " (" + i + "," + itemSimple + ")";
                                    }
                                    else
                                    {
                                        strNewF15X = strNewF15X + " " + i;   
                                    }
                                }
                            }
                        }
                        // If no word survived the blank test, the original text is kept.
                        if (strNewF15X.Trim() != "")
                        {
                            strNewF15 = strNewF15X;
                        }
                    }
                }
                    

                if (strNewF15.Trim() != "")
                { 
               
                    // strHighLight gets the expanded text before quote doubling and bracket
                    // cleanup. The text is added after a space, so repeated calls build up all
                    // searched terms.
                    strHighLight = strHighLight + " " + strNewF15;

                    //and or
                    string ftSQL = "";
                    // Full-width spaces become ASCII, and FormatFullTextForOr then joins the first
                    // group into one token and escapes quotes.
                    strNewF15=FormatFullTextForOr(strNewF15.Replace("　", " "));
                    

                    foreach (string i in strNewF15.Trim().Split(' '))
                    {
                        if (i.Trim() != "")
                        {
                            // Only the group test uses the normalised punctuation; plain words are
                            // written from i.
                            string items = i.Trim().Replace("，", ",").Replace("）", ")").Replace("（", "(").Replace("》", ">");
                            //（x || y || z）
                            if (items.IndexOf("(") == 0 && items.IndexOf(")") == items.Length - 1)
                            {
                                //组合or查询
                                string strOrWhere = "";
                        
                                items = items.Replace("(", "").Replace(")", "");
                                foreach (string j in items.Split(','))
                                {
                                    if (j.Trim() != "")
                                    {
                                        if (strOrWhere == "")
                                        {
                                            // Group terms are inserted bare, and CONTAINS reads
                                            // the or between them.
                                            strOrWhere = " (" + j + "  ";
                                        }
                                        else
                                        {
                                            strOrWhere = strOrWhere + " or " + j + " ";
                                        }
                                    }
                                }
                                if (strOrWhere != "")
                                {
                                    strOrWhere = strOrWhere + ")";
                                    if (ftSQL == "")
                                    {
                                        // Opens the search literal on NewContent; it stays open
                                        // until strWhere is built.
                                        ftSQL = "select ResumeID from zpresumeinfo_r_n where contains (NewContent,'" + strOrWhere;
                                    }
                                    else
                                    {
                                        ftSQL = ftSQL + " and " + strOrWhere;
                                    }

                                }


                            }
                            else
                            {
                                if (ftSQL == "")
                                {
                                    ftSQL = "select ResumeID from zpresumeinfo_r_n where contains (NewContent,'" + i.Trim();
                                }
                                else
                                {
                                    // Later words and groups are and-joined inside the same
                                    // literal.
                                    ftSQL = ftSQL + " and " + i.Trim();
                                }
                            }
                        }
                    }

                    if (ftSQL.Trim() != "")
                    {
                        // The quote and two parentheses close the search literal, CONTAINS and the
                        // IN subquery.
                        strWhere = strWhere + " and ZPResumeInfo.ID in (" + ftSQL + "'))";
                    }

                }

                return strWhere;
            }
            catch (Exception)
            {
                // Any exception makes the filter empty instead of raising an error in the caller.
                return "";
            }

        }






        /// <summary>
        /// Main resume search filter. It returns " and (...)" that restricts ZPResumeInfo.ID to
        /// records whose text matches in ZPResumeInfo_3, in ZPResumeInfo_5 and, when a setting
        /// allows, in ZPResumeInfo_4. GlobalSqlServerVer 2005 gives CONTAINS searches; any other
        /// value gives LIKE tests. Words are joined with and, and (a,b) groups with or. Settings
        /// decide whether - words are dropped, whether short words become prefix terms and whether
        /// ZPResumeInfo_4 is searched. Exceptions give an empty string.
        /// </summary>
        public static string GetQuickFilterFullText(string strF15, ref string strHighLight)
        {
            try
            {
                TDataAccess da = new TDataAccess();
                string strWhere = "";
                // When a comma appears anywhere except at index 0, a space is put before every (
                // and after every ). So java(c,go) splits into java and (c,go), and the group
                // becomes its own token.
                if (strF15.IndexOf(",")>0 || strF15.IndexOf("，") > 0)
                {
                    strF15=strF15.Replace("(", " (").Replace("（", " （").Replace(")", ") ").Replace("）", "） ");
                }

                string strNewF15 = strF15;
                // Same simplified/traditional expansion as in GetZPResumeInfoRNFilterFullText. It
                // is skipped whenever the text has brackets, which includes any text the comma
                // step above padded.
                if (GlobalView.GetSimAndTraFlagParam()=="1")
                {
                    if (strF15.IndexOf("(") < 0 && strF15.IndexOf("（") < 0)
                    {  
                        string strNewF15X = "";
                        foreach (string i in strF15.Trim().Split(' '))
                        {
                            if (i.Trim() != "")
                            {

                                string itemTraditional = ToTraditionalChinese(i);
                                if(itemTraditional.Trim()!=i.Trim())
                                {
                                    strNewF15X = strNewF15X + " (" + i + "," + itemTraditional + ")";
                                }
                                else
                                {
                                    string itemSimple = ToSimplifiedChinese(i);
                                    if(itemSimple.Trim()!=i.Trim())
                                    {
                                        strNewF15X = strNewF15X + " (" + i + "," + itemSimple + ")";
                                    }
                                    else
                                    {
                                        strNewF15X = strNewF15X + " " + i;   
                                    }
                                }
                            }
                        }
                        if (strNewF15X.Trim() != "")
                        {
                            strNewF15 = strNewF15X;
                        }
                    }
                }
                    

                // After expansion, blank text produces no condition.
                if (strNewF15.Trim() != "")
                {
                    // Version 2005 selects the full-text path; every other value uses the LIKE
                    // fallback further down.
                    if (GlobalView.GlobalSqlServerVer() == 2005)
                    {
                        // The highlight text is recorded before FormatFullTextForOr doubles
                        // quotes.
                        strHighLight = strHighLight + " " + strNewF15;

                        //and or
                        string ftSQL = "";
                        // Three searches are built side by side with identical terms: ftSQL over
                        // ZPResumeInfo_3, ftSQLA over ZPResumeInfo_4 and ftSQLB over
                        // ZPResumeInfo_5. A record that matches any one of them passes.
                        string ftSQLA = "";
                        string ftSQLB = "";
                        string ftSQLNotA = "";
                        strNewF15=FormatFullTextForOr(strNewF15.Replace("　", " "));
                        
                        foreach (string i in strNewF15.Trim().Split(' '))
                        {

                            // When GetNotContainsFlagParam is 1, a word that starts with - is
                            // skipped in this path. For any other value the - stays part of the
                            // search text.
                            if( GlobalView.GetNotContainsFlagParam()!="1" || i.Trim().IndexOf("-")!=0)
                            {
                                if (i.Trim() != "")
                                {
                                    // Full-width punctuation is normalised for the group test and
                                    // the group's terms only.
                                    string items = i.Trim().Replace("，", ",").Replace("）", ")").Replace("（", "(").Replace("》", ">");
                                    //（x || y || z）
                                    if (items.IndexOf("(") == 0 && items.IndexOf(")") == items.Length - 1)
                                    {
                                        //组合or查询
                                        string strOrWhere = "";

                                        // All brackets are stripped, so commas are the only
                                        // separators inside the group.
                                        items = items.Replace("(", "").Replace(")", "");
                                        foreach (string j in items.Split(','))
                                        {
                                            if (j.Trim() != "")
                                            {
                                                // With GetFilterFullFlagParam 1, a group term of 2
                                                // or 3 characters is written in double quotes
                                                // instead of bare. The continue skips the bare form
                                                // below, so each term is added once.
                                                if (GlobalView.GetFilterFullFlagParam() == "1")
                                                {
                                                    if (j.Length == 2 || j.Length == 3)
                                                    {
                                                        if (strOrWhere == "")
                                                        {
                                                            strOrWhere = " (\"" + j + "*\"  ";
                                                        }
                                                        else
                                                        {
                                                            strOrWhere = strOrWhere + " or \"" + j + "\" ";
                                                        }
                                                        continue;
                                                    }
                                                }

                                                if (strOrWhere == "")
                                                {
                                                    strOrWhere = " (" + j + "  ";
                                                }
                                                else
                                                {
                                                    strOrWhere = strOrWhere + " or " + j + " ";
                                                }
                                                
                                            }
                                        }
                                        // A group with only empty terms adds nothing to any of the
                                        // three searches.
                                        if (strOrWhere != "")
                                        {
                                            strOrWhere = strOrWhere + ")";
                                            if (ftSQL == "")
                                            {
                                                // The group goes into all three searches in the same
                                                // position, so the three stay term-for-term
                                                // identical.
                                                ftSQL = "select ResumeID from ZPResumeInfo_3 where contains (content,'" + strOrWhere;
                                            }
                                            else
                                            {
                                                ftSQL = ftSQL + " and " + strOrWhere;
                                            }


                                            if (ftSQLA == "")
                                            {
                                                ftSQLA = "select ResumeID from ZPResumeInfo_4 where contains (content,'" + strOrWhere;
                                            }
                                            else
                                            {
                                                ftSQLA = ftSQLA + " and " + strOrWhere;
                                            }

                                            if (ftSQLB == "")
                                            {
                                                ftSQLB = "select ResumeID from ZPResumeInfo_5 where contains (content,'" + strOrWhere;
                                            }
                                            else
                                            {
                                                ftSQLB = ftSQLB + " and " + strOrWhere;
                                            }
                                        }


                                    }
                                    else
                                    {
                                        // With the same setting, a plain word of 2 or 3 characters
                                        // becomes the prefix term "w*", which matches words that
                                        // begin with w. Example: go becomes "go*". The length is
                                        // taken from i, which has no spaces after the split.
                                        if (GlobalView.GetFilterFullFlagParam() == "1" && (i.Length == 2 || i.Length == 3))
                                        {
                                            if (ftSQL == "")
                                            {
                                                ftSQL = "select ResumeID from ZPResumeInfo_3 where contains (content,'\"" + i.Trim() + "*\"";
                                            }
                                            else
                                            {
                                                ftSQL = ftSQL + " and \"" + i.Trim() + "*\"";
                                            }
                                        }
                                        else if (ftSQL == "")
                                        {
                                            // A word longer than three characters that still
                                            // contains ( or ), such as f(x)y, is wrapped in double
                                            // quotes so that CONTAINS reads it as a phrase rather
                                            // than as grouping.
                                            if (i.Length > 3 && (i.IndexOf("(") >= 0 || i.IndexOf(")") >= 0))
                                            {
                                                ftSQL = "select ResumeID from ZPResumeInfo_3 where contains (content,'\"" + i.Trim() + "\"";
                                            }
                                            else
                                            {
                                                // Any other word opens the literal bare.
                                                ftSQL = "select ResumeID from ZPResumeInfo_3 where contains (content,'" + i.Trim();
                                            }
                                        }
                                        else
                                        {
                                            if (i.Length > 3 && (i.IndexOf("(") >= 0 || i.IndexOf(")") >= 0))
                                            {
                                                ftSQL = ftSQL + " and \"" + i.Trim() + "\"";
                                            }
                                            else
                                            {
                                                // Bare words are and-joined inside the open literal.
                                                ftSQL = ftSQL + " and " + i.Trim();
                                            }
                                        }

                                        // The same three-way choice is repeated for
                                        // ZPResumeInfo_4, so its search matches ftSQL term for
                                        // term.
                                        if (GlobalView.GetFilterFullFlagParam() == "1" && (i.Length == 2 || i.Length == 3))
                                        {
                                            if (ftSQLA == "")
                                            {
                                                ftSQLA = "select ResumeID from ZPResumeInfo_4 where contains (content,'\"" + i.Trim() + "*\"";
                                            }
                                            else
                                            {
                                                ftSQLA = ftSQLA + " and \"" + i.Trim() + "*\"";
                                            }
                                        }
                                        else if (ftSQLA == "")
                                        {
                                            if (i.Length > 3 && (i.IndexOf("(") >= 0 || i.IndexOf(")") >= 0))
                                            {
                                                ftSQLA = "select ResumeID from ZPResumeInfo_4 where contains (content,'\"" + i.Trim() + "\"";
                                            }
                                            else
                                            {
                                                ftSQLA = "select ResumeID from ZPResumeInfo_4 where contains (content,'" + i.Trim();
                                            }
                                        }
                                        else
                                        {
                                            if (i.Length > 3 && (i.IndexOf("(") >= 0 || i.IndexOf(")") >= 0))
                                            {
                                                ftSQLA = ftSQLA + " and \"" + i.Trim() + "\"";
                                            }
                                            else
                                            {
                                                ftSQLA = ftSQLA + " and " + i.Trim();
                                            }
                                        }

                                        // And once more for ZPResumeInfo_5.
                                        if (GlobalView.GetFilterFullFlagParam() == "1" && (i.Length == 2 || i.Length == 3))
                                        {
                                            if (ftSQLB == "")
                                            {
                                                ftSQLB = "select ResumeID from ZPResumeInfo_5 where contains (content,'\"" + i.Trim() + "*\"";
                                            }
                                            else
                                            {
                                                ftSQLB = ftSQLB + " and \"" + i.Trim() + "*\"";
                                            }
                                        }
                                        else if (ftSQLB == "")
                                        {
                                            if (i.Length > 3 && (i.IndexOf("(") >= 0 || i.IndexOf(")") >= 0))
                                            {
                                                ftSQLB = "select ResumeID from ZPResumeInfo_5 where contains (content,'\"" + i.Trim() + "\"";
                                            }
                                            else
                                            {
                                                ftSQLB = "select ResumeID from ZPResumeInfo_5 where contains (content,'" + i.Trim();
                                            }
                                        }
                                        else
                                        {
                                            if (i.Length > 3 && (i.IndexOf("(") >= 0 || i.IndexOf(")") >= 0))
                                            {
                                                ftSQLB = ftSQLB + " and \"" + i.Trim() + "\"";
                                            }
                                            else
                                            {
                                                ftSQLB = ftSQLB + " and " + i.Trim();
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        if (ftSQL.Trim() != "")
                        {
                            // ZPResumeInfo_4 joins the or-list only when
                            // GetZPResumeInfo4FRFlagParam is 0. Any other value searches
                            // ZPResumeInfo_3 and ZPResumeInfo_5 only.
                            if (ftSQLA.Trim() != "" && GlobalView.GetZPResumeInfo4FRFlagParam()=="0")
                            {
                                if (ftSQLNotA.Trim() != "")
                                {
                                    strWhere = strWhere + " and ZPResumeInfo.ID in (" + ftSQL + "') " + ftSQLNotA.Trim() + " )";
                                }
                                else
                                {
                                    // Example for java go with the prefix setting off: each of the
                                    // three pieces reads ZPResumeInfo.ID in (select ResumeID from
                                    // ZPResumeInfo_n where contains (content,'java and go')), and
                                    // they are joined with or inside and ( ... ). The closing text
                                    // after ftSQLB closes its literal, CONTAINS, the IN subquery
                                    // and the outer parenthesis.
                                    strWhere = strWhere + " and (ZPResumeInfo.ID in (" + ftSQL + "'))" + " or ZPResumeInfo.ID in (" + ftSQLA + "'))" + " or ZPResumeInfo.ID in (" + ftSQLB + "')" + " )  )";
                                }

                            }
                            else
                            {
                                if (ftSQLNotA.Trim() != "")
                                {
                                    strWhere = strWhere + " and ZPResumeInfo.ID in (" + ftSQL + "') " + ftSQLNotA.Trim() + " )";
                                }
                                else
                                {
                                    // Without ZPResumeInfo_4, the or-list has two pieces closed in
                                    // the same way.
                                    strWhere = strWhere + " and (ZPResumeInfo.ID in (" + ftSQL + "'))" + " or ZPResumeInfo.ID in (" + ftSQLB + "')" + " )  )";
                                }

                            }

                        }
                        else
                        {
                            if (ftSQLNotA.Trim() != "")
                            {
                                ftSQLNotA = ftSQLNotA.Trim();
                                ftSQLNotA = ftSQLNotA.Substring(3, ftSQLNotA.Length - 3);
                                strWhere = strWhere + " and ZPResumeInfo.ID in (select ResumeID from ZPResumeInfo_3 where " + ftSQLNotA + ")";
                            }
                        }
                    }
                    else
                    {
                        // The LIKE fallback searches only ZPResumeInfo_3 and ZPResumeInfo_5.
                        // GetNotContainsFlagParam and GetFilterFullFlagParam play no part here,
                        // and words that start with - become not like tests.
                        strHighLight = strHighLight + " " + strNewF15;

                        //and or
                        string ftSQL = "";
                        string ftSQLB = "";
                        // Quotes are doubled by FormatFullTextForOr, which matters here because
                        // every term is put inside a like literal.
                        strNewF15=FormatFullTextForOr(strNewF15.Replace("　", " "));
                        
                        foreach (string i in strNewF15.Trim().Split(' '))
                        {
                            if (i.Trim() != "")
                            {
                                string items = i.Trim().Replace("，", ",").Replace("）", ")").Replace("（", "(").Replace("》", ">");
                                //（x || y || z）
                                if (items.IndexOf("(") == 0 && items.IndexOf(")") == items.Length - 1)
                                {
                                    //组合or查询
                                    string strOrWhere = "";
                                    items = items.Replace("(", "").Replace(")", "");
                                    foreach (string j in items.Split(','))
                                    {
                                        if (j.Trim() != "")
                                        {
                                            if (strOrWhere == "")
                                            {
                                                // Group terms become Content like tests inside one
                                                // parenthesised or-block.
                                                strOrWhere = " ( Content like '%" + j + "%' ";
                                            }
                                            else
                                            {
                                                strOrWhere = strOrWhere + " or Content like '%" + j + "%' ";
                                            }
                                        }
                                    }
                                    if (strOrWhere != "")
                                    {
                                        strOrWhere = strOrWhere + ")";
                                        if (ftSQL == "")
                                        {
                                            ftSQL = "select ResumeID from ZPResumeInfo_3 where " + strOrWhere;
                                        }
                                        else
                                        {
                                            ftSQL = ftSQL + " and " + strOrWhere;
                                        }

                                        if (ftSQLB == "")
                                        {
                                            // ZPResumeInfo_5 gets the same block, so both
                                            // subqueries test the same conditions.
                                            ftSQLB = "select ResumeID from ZPResumeInfo_5 where " + strOrWhere;
                                        }
                                        else
                                        {
                                            ftSQLB = ftSQLB + " and " + strOrWhere;
                                        }
                                    }


                                }
                                else
                                {
                                    // A length of at least 2 stops a lone - from becoming a test.
                                    // Every - in the word is removed, not just the first one, so
                                    // -c-sharp is tested as not like '%csharp%'.
                                    if (i.Trim().Length >= 2 && i.Trim().Substring(0, 1) == "-")
                                    {
                                        if (ftSQL == "")
                                        {
                                            ftSQL = "select ResumeID from ZPResumeInfo_3 where Content not like '%" + i.Trim().Replace("-", "") + "%'";
                                        }
                                        else
                                        {
                                            ftSQL = ftSQL + " and Content not like '%" + i.Trim().Replace("-", "") + "%'";
                                        }

                                        if (ftSQLB == "")
                                        {
                                            ftSQLB = "select ResumeID from ZPResumeInfo_5 where Content not like '%" + i.Trim().Replace("-", "") + "%'";
                                        }
                                        else
                                        {
                                            ftSQLB = ftSQLB + " and Content not like '%" + i.Trim().Replace("-", "") + "%'";
                                        }
                                    }
                                    else
                                    {
                                        if (ftSQL == "")
                                        {
                                            // Plain words are and-joined like tests, so a row must
                                            // contain all of them.
                                            ftSQL = "select ResumeID from ZPResumeInfo_3 where Content like '%" + i.Trim() + "%'";
                                        }
                                        else
                                        {
                                            ftSQL = ftSQL + " and Content like '%" + i.Trim() + "%'";
                                        }

                                        if (ftSQLB == "")
                                        {
                                            ftSQLB = "select ResumeID from ZPResumeInfo_5 where Content like '%" + i.Trim() + "%'";
                                        }
                                        else
                                        {
                                            ftSQLB = ftSQLB + " and Content like '%" + i.Trim() + "%'";
                                        }
                                    }
                                }
                            }
                        }
                        if (ftSQL.Trim() != "")
                        {
                            // Example: java -php gives  and ( ZPResumeInfo.ID in (select ResumeID
                            // from ZPResumeInfo_3 where Content like '%java%' and Content not like
                            // '%php%') or ZPResumeInfo.ID in (the same tests on ZPResumeInfo_5)
                            // ).
                            strWhere = strWhere + " and ( ZPResumeInfo.ID in (" + ftSQL + ") or ZPResumeInfo.ID in (" + ftSQLB + ")   )";
                        }
                    }
                }

                return strWhere;
            }
            catch (Exception)
            {
                // Any exception gives an empty filter.
                return "";
            }

        }



        //处理ZPResumeInfo_R_N表内容
        public static string GetQuickFilterFullTextAndResumeRN(string strF15, ref string strHighLight)
        {
            // Variant of GetQuickFilterFullText that always uses CONTAINS, with no version test
            // and no LIKE fallback, and adds a fourth search over NewContent of ZPResumeInfo_R_N.
            // Words longer than three characters that contain brackets are not turned into phrases
            // here. Exceptions give an empty string.
            try
            {
                TDataAccess da = new TDataAccess();
               
                string strWhere = "";
                // Brackets are padded when a comma is present, as in GetQuickFilterFullText, so
                // groups become separate tokens.
                if (strF15.IndexOf(",") > 0 || strF15.IndexOf("，") > 0)
                {
                    strF15 = strF15.Replace("(", " (").Replace("（", " （").Replace(")", ") ").Replace("）", "） ");
                }

                string strNewF15 = strF15;
                // Same optional simplified/traditional expansion, skipped when the text has
                // brackets.
                if (GlobalView.GetSimAndTraFlagParam() == "1")
                {
                    if (strF15.IndexOf("(") < 0 && strF15.IndexOf("（") < 0)
                    {  
                        string strNewF15X = "";
                        foreach (string i in strF15.Trim().Split(' '))
                        {
                            if (i.Trim() != "")
                            {

                                string itemTraditional = ToTraditionalChinese(i);
                                if(itemTraditional.Trim()!=i.Trim())
                                {
                                    strNewF15X = strNewF15X + " (" + i + "," + itemTraditional + ")";
                                }
                                else
                                {
                                    string itemSimple = ToSimplifiedChinese(i);
                                    if(itemSimple.Trim()!=i.Trim())
                                    {
                                        strNewF15X = strNewF15X + " (" + i + "," + itemSimple + ")";
                                    }
                                    else
                                    {
                                        strNewF15X = strNewF15X + " " + i;   
                                    }
                                }
                            }
                        }
                        if (strNewF15X.Trim() != "")
                        {
                            strNewF15 = strNewF15X;
                        }
                    }
                }
                    

                if (strNewF15.Trim() != "")
                {
                    // The expanded text is added to strHighLight before quotes are doubled.
                    strHighLight = strHighLight + " " + strNewF15;

                    //and or
                    string ftSQL = "";
                    string ftSQLA = "";
                    string ftSQLB = "";
                    string ftSQLNotA = "";
                    // ftSQLRN carries the same terms as the other three searches, aimed at
                    // ZPResumeInfo_R_N.NewContent.
                    string ftSQLRN = "";
                    strNewF15=FormatFullTextForOr(strNewF15.Replace("　", " "));
                        
                    foreach (string i in strNewF15.Trim().Split(' '))
                    {
                        // With GetNotContainsFlagParam 1, words that start with - are left out of
                        // all four searches.
                        if (GlobalView.GetNotContainsFlagParam()!="1" || i.Trim().IndexOf("-")!=0)
                        {
                            if (i.Trim() != "")
                            {
                                string items = i.Trim().Replace("，", ",").Replace("）", ")").Replace("（", "(").Replace("》", ">");
                                //（x || y || z）
                                if (items.IndexOf("(") == 0 && items.IndexOf(")") == items.Length - 1)
                                {
                                    //组合or查询
                                    string strOrWhere = "";

                                    items = items.Replace("(", "").Replace(")", "");
                                    foreach (string j in items.Split(','))
                                    {
                                        if (j.Trim() != "")
                                        {
                                            // Short group terms are quoted under
                                            // GetFilterFullFlagParam, as in
                                            // GetQuickFilterFullText.
                                            if (GlobalView.GetFilterFullFlagParam() == "1")
                                            {
                                                if (j.Length == 2 || j.Length == 3)
                                                {
                                                    if (strOrWhere == "")
                                                    {
                                                        strOrWhere = " (\"" + j + "*\"  ";
                                                    }
                                                    else
                                                    {
                                                        strOrWhere = strOrWhere + " or \"" + j + "\" ";
                                                    }
                                                    continue;
                                                }
                                            }

                                            if (strOrWhere == "")
                                            {
                                                strOrWhere = " (" + j + "  ";
                                            }
                                            else
                                            {
                                                strOrWhere = strOrWhere + " or " + j + " ";
                                            }
                                        }
                                    }
                                    if (strOrWhere != "")
                                    {
                                        strOrWhere = strOrWhere + ")";
                                        if (ftSQL == "")
                                        {
                                            ftSQL = "select ResumeID from ZPResumeInfo_3 where contains (content,'" + strOrWhere;
                                        }
                                        else
                                        {
                                            ftSQL = ftSQL + " and " + strOrWhere;
                                        }


                                        if (ftSQLA == "")
                                        {
                                            ftSQLA = "select ResumeID from ZPResumeInfo_4 where contains (content,'" + strOrWhere;
                                        }
                                        else
                                        {
                                            ftSQLA = ftSQLA + " and " + strOrWhere;
                                        }

                                        if (ftSQLB == "")
                                        {
                                            ftSQLB = "select ResumeID from ZPResumeInfo_5 where contains (content,'" + strOrWhere;
                                        }
                                        else
                                        {
                                            ftSQLB = ftSQLB + " and " + strOrWhere;
                                        }

                                        // The group goes into the ZPResumeInfo_R_N search in the
                                        // same position as in the other three.
                                        if (ftSQLRN == "")
                                        {
                                            ftSQLRN = "select ResumeID from ZPResumeInfo_R_N where contains (NewContent,'" + strOrWhere;
                                        }
                                        else
                                        {
                                            ftSQLRN = ftSQLRN + " and " + strOrWhere;
                                        }
                                    }


                                }
                                else
                                {
                                    // Under GetFilterFullFlagParam, plain words of 2 or 3
                                    // characters become "w*" prefix terms; all other words are
                                    // bare.
                                    if (GlobalView.GetFilterFullFlagParam() == "1" && (i.Length == 2 || i.Length == 3))
                                    {
                                        if (ftSQL == "")
                                        {
                                            ftSQL = "select ResumeID from ZPResumeInfo_3 where contains (content,'\"" + i.Trim() + "*\"";
                                        }
                                        else
                                        {
                                            ftSQL = ftSQL + " and \"" + i.Trim() + "*\"";
                                        }
                                    }
                                    else if (ftSQL == "")
                                    {
                                        ftSQL = "select ResumeID from ZPResumeInfo_3 where contains (content,'" + i.Trim();
                                    }
                                    else
                                    {
                                        ftSQL = ftSQL + " and " + i.Trim();
                                    }

                                    if (GlobalView.GetFilterFullFlagParam() == "1" && (i.Length == 2 || i.Length == 3))
                                    {
                                        if (ftSQLA == "")
                                        {
                                            ftSQLA = "select ResumeID from ZPResumeInfo_4 where contains (content,'\"" + i.Trim() + "*\"";
                                        }
                                        else
                                        {
                                            ftSQLA = ftSQLA + " and \"" + i.Trim() + "*\"";
                                        }
                                    }
                                    else if (ftSQLA == "")
                                    {
                                        ftSQLA = "select ResumeID from ZPResumeInfo_4 where contains (content,'" + i.Trim();
                                    }
                                    else
                                    {
                                        ftSQLA = ftSQLA + " and " + i.Trim();
                                    }

                                    if (GlobalView.GetFilterFullFlagParam() == "1" && (i.Length == 2 || i.Length == 3))
                                    {
                                        if (ftSQLB == "")
                                        {
                                            ftSQLB = "select ResumeID from ZPResumeInfo_5 where contains (content,'\"" + i.Trim() + "*\"";
                                        }
                                        else
                                        {
                                            ftSQLB = ftSQLB + " and \"" + i.Trim() + "*\"";
                                        }
                                    }
                                    else if (ftSQLB == "")
                                    {
                                        ftSQLB = "select ResumeID from ZPResumeInfo_5 where contains (content,'" + i.Trim();
                                    }
                                    else
                                    {
                                        ftSQLB = ftSQLB + " and " + i.Trim();
                                    }

                                    // The same choice is made for ZPResumeInfo_R_N so the four
                                    // searches stay aligned.
                                    if (GlobalView.GetFilterFullFlagParam() == "1" && (i.Length == 2 || i.Length == 3))
                                    {
                                        if (ftSQLRN == "")
                                        {
                                            ftSQLRN = "select ResumeID from ZPResumeInfo_R_N where contains (NewContent,'\"" + i.Trim() + "*\"";
                                        }
                                        else
                                        {
                                            ftSQLRN = ftSQLRN + " and \"" + i.Trim() + "*\"";
                                        }
                                    }
                                    else if (ftSQLRN == "")
                                    {
                                        ftSQLRN = "select ResumeID from ZPResumeInfo_R_N where contains (NewContent,'" + i.Trim();
                                    }
                                    else
                                    {
                                        ftSQLRN = ftSQLRN + " and " + i.Trim();
                                    }
                                }
                            }
                        }
                    }
                    if (ftSQL.Trim() != "")
                    {
                        // With GetZPResumeInfo4FRFlagParam 0 a record can match in ZPResumeInfo_3,
                        // _4, _R_N or _5; with any other value _4 is left out.
                        if (ftSQLA.Trim() != "" && GlobalView.GetZPResumeInfo4FRFlagParam()=="0")
                        {
                            if (ftSQLNotA.Trim() != "")
                            {
                                strWhere = strWhere + " and ZPResumeInfo.ID in (" + ftSQL + "') " + ftSQLNotA.Trim() + " )";
                            }
                            else
                            {
                                // Each piece closes its own literal, CONTAINS and IN, and the last
                                // one also closes the outer parenthesis opened after and.
                                strWhere = strWhere + " and (ZPResumeInfo.ID in (" + ftSQL + "'))" + " or ZPResumeInfo.ID in (" + ftSQLA + "'))" + " or ZPResumeInfo.ID in (" + ftSQLRN + "'))" + " or ZPResumeInfo.ID in (" + ftSQLB + "')" + " )  )";
                            }

                        }
                        else
                        {
                            if (ftSQLNotA.Trim() != "")
                            {
                                strWhere = strWhere + " and ZPResumeInfo.ID in (" + ftSQL + "') " + ftSQLNotA.Trim() + " )";
                            }
                            else
                            {
                                // Three-way form without ZPResumeInfo_4: ZPResumeInfo_3,
                                // ZPResumeInfo_R_N and ZPResumeInfo_5.
                                strWhere = strWhere + " and (ZPResumeInfo.ID in (" + ftSQL + "'))" + " or ZPResumeInfo.ID in (" + ftSQLRN + "') )" + " or ZPResumeInfo.ID in (" + ftSQLB + "')" + " )  )";
                            }
                        }

                    }
                    else
                    {
                        if (ftSQLNotA.Trim() != "")
                        {
                            ftSQLNotA = ftSQLNotA.Trim();
                            ftSQLNotA = ftSQLNotA.Substring(3, ftSQLNotA.Length - 3);
                            strWhere = strWhere + " and ZPResumeInfo.ID in (select ResumeID from ZPResumeInfo_3 where " + ftSQLNotA + ")";
                        }
                    }

                }

                return strWhere;
            }
            catch (Exception)
            {
                return "";
            }

        }


        /// <summary>
        /// Or-variant of GetQuickFilterFullText: words and groups are joined with or, so a record
        /// that matches any single word in any searched table passes. Only the CONTAINS path
        /// exists; for a GlobalSqlServerVer other than 2005, or for blank text, the result is an
        /// empty string. Group terms are always inserted bare, whatever GetFilterFullFlagParam
        /// holds.
        /// </summary>
        public static string GetQuickFilterFullTextForOr(string strF15, ref string strHighLight)
        {
            try
            {
                TDataAccess da = new TDataAccess();
               
                string strWhere = "";
                // Same bracket padding as the and-variant, so java(c,go) yields a separate group
                // token.
                if (strF15.IndexOf(",") > 0 || strF15.IndexOf("，") > 0)
                {
                    strF15 = strF15.Replace("(", " (").Replace("（", " （").Replace(")", ") ").Replace("）", "） ");
                }

                string strNewF15 = strF15;
                // Same optional simplified/traditional expansion.
                if (GlobalView.GetSimAndTraFlagParam() == "1")
                {
                    if (strF15.IndexOf("(") < 0 && strF15.IndexOf("（") < 0)
                    {  
                        string strNewF15X = "";
                        foreach (string i in strF15.Trim().Split(' '))
                        {
                            if (i.Trim() != "")
                            {

                                string itemTraditional = ToTraditionalChinese(i);
                                if(itemTraditional.Trim()!=i.Trim())
                                {
                                    strNewF15X = strNewF15X + " (" + i + "," + itemTraditional + ")";
                                }
                                else
                                {
                                    string itemSimple = ToSimplifiedChinese(i);
                                    if(itemSimple.Trim()!=i.Trim())
                                    {
                                        strNewF15X = strNewF15X + " (" + i + "," + itemSimple + ")";
                                    }
                                    else
                                    {
                                        strNewF15X = strNewF15X + " " + i;   
                                    }
                                }
                            }
                        }
                        if (strNewF15X.Trim() != "")
                        {
                            strNewF15 = strNewF15X;
                        }
                    }
                }
                    

                if (strNewF15.Trim() != "")
                {
                    if (GlobalView.GlobalSqlServerVer() == 2005)
                    {
                        // The highlight text is recorded before quote doubling.
                        strHighLight = strHighLight + " " + strNewF15;

                        //and or
                        string ftSQL = "";
                        string ftSQLA = "";
                        string ftSQLB = "";
                        string ftSQLNotA = "";
                        strNewF15=FormatFullTextForOr(strNewF15.Replace("　", " "));
                        
                        foreach (string i in strNewF15.Trim().Split(' '))
                        {

                            // Words that start with - are skipped when GetNotContainsFlagParam is
                            // 1.
                            if( GlobalView.GetNotContainsFlagParam()!="1" || i.Trim().IndexOf("-")!=0)
                            {
                                if (i.Trim() != "")
                                {
                                    string items = i.Trim().Replace("，", ",").Replace("）", ")").Replace("（", "(").Replace("》", ">");
                                    //（x || y || z）
                                    if (items.IndexOf("(") == 0 && items.IndexOf(")") == items.Length - 1)
                                    {
                                        //组合or查询
                                        string strOrWhere = "";

                                        items = items.Replace("(", "").Replace(")", "");
                                        foreach (string j in items.Split(','))
                                        {
                                            if (j.Trim() != "")
                                            {
                                                if (strOrWhere == "")
                                                {
                                                    // Group terms are bare and joined with or, with no
                                                    // prefix quoting.
                                                    strOrWhere = " (" + j + "  ";
                                                }
                                                else
                                                {
                                                    strOrWhere = strOrWhere + " or " + j + " ";
                                                }
                                                
                                            }
                                        }
                                        if (strOrWhere != "")
                                        {
                                            strOrWhere = strOrWhere + ")";
                                            if (ftSQL == "")
                                            {
                                                ftSQL = "select ResumeID from ZPResumeInfo_3 where contains (content,'" + strOrWhere;
                                            }
                                            else
                                            {
                                                // Pieces are joined with or instead of and. Example:
                                                // java (c,go) gives contains (content,'java or  (c
                                                // or go )'.
                                                ftSQL = ftSQL + " or " + strOrWhere;
                                            }


                                            if (ftSQLA == "")
                                            {
                                                ftSQLA = "select ResumeID from ZPResumeInfo_4 where contains (content,'" + strOrWhere;
                                            }
                                            else
                                            {
                                                ftSQLA = ftSQLA + " or " + strOrWhere;
                                            }

                                            if (ftSQLB == "")
                                            {
                                                ftSQLB = "select ResumeID from ZPResumeInfo_5 where contains (content,'" + strOrWhere;
                                            }
                                            else
                                            {
                                                ftSQLB = ftSQLB + " or " + strOrWhere;
                                            }
                                        }


                                    }
                                    else
                                    {
                                        // Plain words of 2 or 3 characters become "w*" prefix
                                        // terms under GetFilterFullFlagParam, both as the first
                                        // term and as later terms.
                                        if (GlobalView.GetFilterFullFlagParam() == "1" && (i.Length == 2 || i.Length == 3))
                                        {
                                            if (ftSQL == "")
                                            {
                                                ftSQL = "select ResumeID from ZPResumeInfo_3 where contains (content,'\"" + i.Trim() + "*\"";
                                            }
                                            else
                                            {
                                                ftSQL = ftSQL + " or \"" + i.Trim() + "*\"";
                                            }
                                        }
                                        else if (ftSQL == "")
                                        {
                                            // Longer words that contain a bracket are quoted as
                                            // phrases, as in the and-variant.
                                            if (i.Length > 3 && (i.IndexOf("(") >= 0 || i.IndexOf(")") >= 0))
                                            {
                                                ftSQL = "select ResumeID from ZPResumeInfo_3 where contains (content,'\"" + i.Trim() + "\"";
                                            }
                                            else
                                            {
                                                ftSQL = "select ResumeID from ZPResumeInfo_3 where contains (content,'" + i.Trim();
                                            }
                                        }
                                        else
                                        {
                                            if (i.Length > 3 && (i.IndexOf("(") >= 0 || i.IndexOf(")") >= 0))
                                            {
                                                ftSQL = ftSQL + " or \"" + i.Trim() + "\"";
                                            }
                                            else
                                            {
                                                // Later bare words are or-joined.
                                                ftSQL = ftSQL + " or " + i.Trim();
                                            }
                                        }

                                        if (GlobalView.GetFilterFullFlagParam() == "1" && (i.Length == 2 || i.Length == 3))
                                        {
                                            if (ftSQLA == "")
                                            {
                                                ftSQLA = "select ResumeID from ZPResumeInfo_4 where contains (content,'\"" + i.Trim() + "*\"";
                                            }
                                            else
                                            {
                                                ftSQLA = ftSQLA + " or \"" + i.Trim() + "*\"";
                                            }
                                        }
                                        else if (ftSQLA == "")
                                        {
                                            if (i.Length > 3 && (i.IndexOf("(") >= 0 || i.IndexOf(")") >= 0))
                                            {
                                                ftSQLA = "select ResumeID from ZPResumeInfo_4 where contains (content,'\"" + i.Trim() + "\"";
                                            }
                                            else
                                            {
                                                ftSQLA = "select ResumeID from ZPResumeInfo_4 where contains (content,'" + i.Trim();
                                            }
                                        }
                                        else
                                        {
                                            if (i.Length > 3 && (i.IndexOf("(") >= 0 || i.IndexOf(")") >= 0))
                                            {
                                                ftSQLA = ftSQLA + " or \"" + i.Trim() + "\"";
                                            }
                                            else
                                            {
                                                ftSQLA = ftSQLA + " or " + i.Trim();
                                            }
                                        }

                                        // ZPResumeInfo_5 gets the same terms and joins as ftSQL.
                                        if (GlobalView.GetFilterFullFlagParam() == "1" && (i.Length == 2 || i.Length == 3))
                                        {
                                            if (ftSQLB == "")
                                            {
                                                ftSQLB = "select ResumeID from ZPResumeInfo_5 where contains (content,'\"" + i.Trim() + "*\"";
                                            }
                                            else
                                            {
                                                ftSQLB = ftSQLB + " or \"" + i.Trim() + "*\"";
                                            }
                                        }
                                        else if (ftSQLB == "")
                                        {
                                            if (i.Length > 3 && (i.IndexOf("(") >= 0 || i.IndexOf(")") >= 0))
                                            {
                                                ftSQLB = "select ResumeID from ZPResumeInfo_5 where contains (content,'\"" + i.Trim() + "\"";
                                            }
                                            else
                                            {
                                                ftSQLB = "select ResumeID from ZPResumeInfo_5 where contains (content,'" + i.Trim();
                                            }
                                        }
                                        else
                                        {
                                            if (i.Length > 3 && (i.IndexOf("(") >= 0 || i.IndexOf(")") >= 0))
                                            {
                                                ftSQLB = ftSQLB + " or \"" + i.Trim() + "\"";
                                            }
                                            else
                                            {
                                                ftSQLB = ftSQLB + " or " + i.Trim();
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        if (ftSQL.Trim() != "")
                        {
                            // ZPResumeInfo_4 is included only when GetZPResumeInfo4FRFlagParam is
                            // 0.
                            if (ftSQLA.Trim() != "" && GlobalView.GetZPResumeInfo4FRFlagParam()=="0")
                            {
                                if (ftSQLNotA.Trim() != "")
                                {
                                    strWhere = strWhere + " and ZPResumeInfo.ID in (" + ftSQL + "') " + ftSQLNotA.Trim() + " )";
                                }
                                else
                                {
                                    // Same closing structure as the and-variant: three IN
                                    // subqueries joined with or inside and ( ... ).
                                    strWhere = strWhere + " and (ZPResumeInfo.ID in (" + ftSQL + "'))" + " or ZPResumeInfo.ID in (" + ftSQLA + "'))" + " or ZPResumeInfo.ID in (" + ftSQLB + "')" + " )  )";
                                }

                            }
                            else
                            {
                                if (ftSQLNotA.Trim() != "")
                                {
                                    strWhere = strWhere + " and ZPResumeInfo.ID in (" + ftSQL + "') " + ftSQLNotA.Trim() + " )";
                                }
                                else
                                {
                                    strWhere = strWhere + " and (ZPResumeInfo.ID in (" + ftSQL + "'))" + " or ZPResumeInfo.ID in (" + ftSQLB + "')" + " )  )";
                                }

                            }

                        }
                        else
                        {
                            if (ftSQLNotA.Trim() != "")
                            {
                                ftSQLNotA = ftSQLNotA.Trim();
                                ftSQLNotA = ftSQLNotA.Substring(3, ftSQLNotA.Length - 3);
                                strWhere = strWhere + " and ZPResumeInfo.ID in (select ResumeID from ZPResumeInfo_3 where " + ftSQLNotA + ")";
                            }
                        }
                    }
                }

                // Empty when the version is not 2005, when the text is blank, or when no term
                // survived.
                return strWhere;
            }
            catch (Exception)
            {
                return "";
            }

        }


        //处理ZPResumeInfo_R_N表内容
        public static string GetQuickFilterFullTextForOrAndResumeRN(string strF15, ref string strHighLight)
        {
            // Or-variant that also searches ZPResumeInfo_R_N: like GetQuickFilterFullTextForOr,
            // but with a fourth CONTAINS search over NewContent. Every plain word, whatever its
            // length, is inserted bare, so no prefix or phrase terms are produced. Returns an
            // empty string for blank text, for a GlobalSqlServerVer other than 2005, and on
            // exception.
            try
            {
                TDataAccess da = new TDataAccess();
               
                string strWhere = "";
                // Bracket padding when a comma is present, as in the other builders.
                if (strF15.IndexOf(",") > 0 || strF15.IndexOf("，") > 0)
                {
                    strF15 = strF15.Replace("(", " (").Replace("（", " （").Replace(")", ") ").Replace("）", "） ");
                }

                string strNewF15 = strF15;
                if (GlobalView.GetSimAndTraFlagParam() == "1")
                {
                    if (strF15.IndexOf("(") < 0 && strF15.IndexOf("（") < 0)
                    {  
                        string strNewF15X = "";
                        foreach (string i in strF15.Trim().Split(' '))
                        {
                            if (i.Trim() != "")
                            {

                                string itemTraditional = ToTraditionalChinese(i);
                                if(itemTraditional.Trim()!=i.Trim())
                                {
                                    strNewF15X = strNewF15X + " (" + i + "," + itemTraditional + ")";
                                }
                                else
                                {
                                    string itemSimple = ToSimplifiedChinese(i);
                                    if(itemSimple.Trim()!=i.Trim())
                                    {
                                        strNewF15X = strNewF15X + " (" + i + "," + itemSimple + ")";
                                    }
                                    else
                                    {
                                        strNewF15X = strNewF15X + " " + i;   
                                    }
                                }
                            }
                        }
                        if (strNewF15X.Trim() != "")
                        {
                            strNewF15 = strNewF15X;
                        }
                    }
                }
                    

                if (strNewF15.Trim() != "")
                {
                    if (GlobalView.GlobalSqlServerVer() == 2005)
                    {
                        strHighLight = strHighLight + " " + strNewF15;

                        //and or
                        string ftSQL = "";
                        string ftSQLA = "";
                        string ftSQLB = "";
                        string ftSQLNotA = "";
                        string ftSQLRN = "";
                        strNewF15=FormatFullTextForOr(strNewF15.Replace("　", " "));
                        
                        foreach (string i in strNewF15.Trim().Split(' '))
                        {

                            // Words that start with - are dropped when GetNotContainsFlagParam is
                            // 1.
                            if( GlobalView.GetNotContainsFlagParam()!="1" || i.Trim().IndexOf("-")!=0)
                            {
                                if (i.Trim() != "")
                                {
                                    string items = i.Trim().Replace("，", ",").Replace("）", ")").Replace("（", "(").Replace("》", ">");
                                    //（x || y || z）
                                    if (items.IndexOf("(") == 0 && items.IndexOf(")") == items.Length - 1)
                                    {
                                        //组合or查询
                                        string strOrWhere = "";

                                        items = items.Replace("(", "").Replace(")", "");
                                        foreach (string j in items.Split(','))
                                        {
                                            if (j.Trim() != "")
                                            {
                                                if (strOrWhere == "")
                                                {
                                                    // Group terms are bare and or-joined.
                                                    strOrWhere = " (" + j + "  ";
                                                }
                                                else
                                                {
                                                    strOrWhere = strOrWhere + " or " + j + " ";
                                                }
                                                
                                            }
                                        }
                                        if (strOrWhere != "")
                                        {
                                            strOrWhere = strOrWhere + ")";
                                            if (ftSQL == "")
                                            {
                                                ftSQL = "select ResumeID from ZPResumeInfo_3 where contains (content,'" + strOrWhere;
                                            }
                                            else
                                            {
                                                ftSQL = ftSQL + " or " + strOrWhere;
                                            }


                                            if (ftSQLA == "")
                                            {
                                                ftSQLA = "select ResumeID from ZPResumeInfo_4 where contains (content,'" + strOrWhere;
                                            }
                                            else
                                            {
                                                ftSQLA = ftSQLA + " or " + strOrWhere;
                                            }

                                            if (ftSQLB == "")
                                            {
                                                ftSQLB = "select ResumeID from ZPResumeInfo_5 where contains (content,'" + strOrWhere;
                                            }
                                            else
                                            {
                                                ftSQLB = ftSQLB + " or " + strOrWhere;
                                            }

                                            // The group is added to the ZPResumeInfo_R_N search in
                                            // step with the other three.
                                            if (ftSQLRN == "")
                                            {
                                                ftSQLRN = "select ResumeID from ZPResumeInfo_R_N where contains (NewContent,'" + strOrWhere;
                                            }
                                            else
                                            {
                                                ftSQLRN = ftSQLRN + " or " + strOrWhere;
                                            }
                                        }


                                    }
                                    else
                                    {
                                        // A plain word is bare in every search, with no
                                        // length-based quoting.
                                        if (ftSQL == "")
                                        {
                                            ftSQL = "select ResumeID from ZPResumeInfo_3 where contains (content,'" + i.Trim();
                                        }
                                        else
                                        {
                                            ftSQL = ftSQL + " or " + i.Trim();
                                        }

                                        if (ftSQLA == "")
                                        {
                                            ftSQLA = "select ResumeID from ZPResumeInfo_4 where contains (content,'" + i.Trim();
                                        }
                                        else
                                        {
                                            ftSQLA = ftSQLA + " or " + i.Trim();
                                        }

                                        if (ftSQLB == "")
                                        {
                                            ftSQLB = "select ResumeID from ZPResumeInfo_5 where contains (content,'" + i.Trim();
                                        }
                                        else
                                        {
                                            ftSQLB = ftSQLB + " or " + i.Trim();
                                        }

                                        if (ftSQLRN == "")
                                        {
                                            ftSQLRN = "select ResumeID from ZPResumeInfo_R_N where contains (NewContent,'" + i.Trim();
                                        }
                                        else
                                        {
                                            ftSQLRN = ftSQLRN + " or " + i.Trim();
                                        }

                                    }
                                }
                            }

                        }
                        if (ftSQL.Trim() != "")
                        {
                            // ZPResumeInfo_4 is searched only when GetZPResumeInfo4FRFlagParam is
                            // 0.
                            if (ftSQLA.Trim() != "" && GlobalView.GetZPResumeInfo4FRFlagParam()=="0")
                            {
                                if (ftSQLNotA.Trim() != "")
                                {
                                    strWhere = strWhere + " and ZPResumeInfo.ID in (" + ftSQL + "') " + ftSQLNotA.Trim() + " )";
                                }
                                else
                                {
                                    // Four IN subqueries joined with or: ZPResumeInfo_3, _4, _R_N
                                    // and _5.
                                    strWhere = strWhere + " and (ZPResumeInfo.ID in (" + ftSQL + "'))" + " or ZPResumeInfo.ID in (" + ftSQLA + "'))" + " or ZPResumeInfo.ID in (" + ftSQLRN + "'))" + " or ZPResumeInfo.ID in (" + ftSQLB + "')" + " )  )";
                                }

                            }
                            else
                            {
                                if (ftSQLNotA.Trim() != "")
                                {
                                    strWhere = strWhere + " and ZPResumeInfo.ID in (" + ftSQL + "') " + ftSQLNotA.Trim() + " )";
                                }
                                else
                                {
                                    // Without ZPResumeInfo_4: ZPResumeInfo_3, _R_N and _5.
                                    strWhere = strWhere + " and (ZPResumeInfo.ID in (" + ftSQL + "'))" + " or ZPResumeInfo.ID in (" + ftSQLRN + "'))" + " or ZPResumeInfo.ID in (" + ftSQLB + "')" + " )  )";
                                }

                            }

                        }
                        else
                        {
                            if (ftSQLNotA.Trim() != "")
                            {
                                ftSQLNotA = ftSQLNotA.Trim();
                                ftSQLNotA = ftSQLNotA.Substring(3, ftSQLNotA.Length - 3);
                                strWhere = strWhere + " and ZPResumeInfo.ID in (select ResumeID from ZPResumeInfo_3 where " + ftSQLNotA + ")";
                            }
                        }
                    }
                }

                return strWhere;
            }
            catch (Exception)
            {
                return "";
            }

        }


        public static string GetQuickFilterFullTextNotContainsFlag(string strF15, ref string strHighLight)
        {
            // Builds the exclusion part of a search. On the CONTAINS path only words written as -w
            // are used: the - is cut off and the words are joined with or inside not contains, so
            // a record passes when its text matches none of them. Example: java -php -perl gives
            // where not contains (content,'php or perl'). On the LIKE path the text is handled as
            // in GetQuickFilterFullText, positive words included.
            try
            {
                TDataAccess da = new TDataAccess();

                string strWhere = "";
                // Same comma-triggered bracket padding as the other builders.
                if (strF15.IndexOf(",") > 0 || strF15.IndexOf("，") > 0)
                {
                    strF15 = strF15.Replace("(", " (").Replace("（", " （").Replace(")", ") ").Replace("）", "） ");
                }

                string strNewF15 = strF15;
                // The simplified/traditional expansion runs here too. A word it rewrites becomes a
                // group and no longer starts with -.
                if (GlobalView.GetSimAndTraFlagParam() == "1")
                {
                    if (strF15.IndexOf("(") < 0 && strF15.IndexOf("（") < 0)
                    {  
                        string strNewF15X = "";
                        foreach (string i in strF15.Trim().Split(' '))
                        {
                            if (i.Trim() != "")
                            {

                                string itemTraditional = ToTraditionalChinese(i);
                                if(itemTraditional.Trim()!=i.Trim())
                                {
                                    strNewF15X = strNewF15X + " (" + i + "," + itemTraditional + ")";
                                }
                                else
                                {
                                    string itemSimple = ToSimplifiedChinese(i);
                                    if(itemSimple.Trim()!=i.Trim())
                                    {
                                        strNewF15X = strNewF15X + " (" + i + "," + itemSimple + ")";
                                    }
                                    else
                                    {
                                        strNewF15X = strNewF15X + " " + i;   
                                    }
                                }
                            }
                        }
                        if (strNewF15X.Trim() != "")
                        {
                            strNewF15 = strNewF15X;
                        }
                    }
                }
                    

                if (strNewF15.Trim() != "")
                {
                    if (GlobalView.GlobalSqlServerVer() == 2005)
                    {
                        // The whole expanded text, including positive words, goes to strHighLight.
                        strHighLight = strHighLight + " " + strNewF15;

                        //and or
                        string ftSQL = "";
                        string ftSQLA = "";
                        string ftSQLB = "";
                        string ftSQLNotA = "";
                        strNewF15=FormatFullTextForOr(strNewF15.Replace("　", " "));
                        
                        foreach (string i in strNewF15.Trim().Split(' '))
                        {
                            // Words without a leading -, and a lone -, are skipped. Substring(1)
                            // removes only the first character, so --x searches for -x.
                            string itemtLike = i.Trim();

                            if (itemtLike.Trim().Length >= 2 && itemtLike.Trim().IndexOf("-") == 0)
                            {
                                itemtLike = itemtLike.Substring(1, itemtLike.Length - 1);
                            }
                            else
                            {
                                continue;
                            }
                            if (itemtLike.Trim() != "")
                            {
                                if (ftSQL == "")
                                {
                                    // Opens a not contains literal; later negated words are
                                    // or-joined inside it.
                                    ftSQL = "select ResumeID from ZPResumeInfo_3 where not contains (content,'" + itemtLike.Trim();
                                }
                                else
                                {
                                    ftSQL = ftSQL + " or " + itemtLike.Trim();
                                }
                                if (ftSQLA == "")
                                {
                                    // ZPResumeInfo_4 gets the same negated terms.
                                    ftSQLA = "select ResumeID from ZPResumeInfo_4 where not contains (content,'" + itemtLike.Trim();
                                }
                                else
                                {
                                    ftSQLA = ftSQLA + " or " + itemtLike.Trim();
                                }

                                if (ftSQLB == "")
                                {
                                    // ZPResumeInfo_5 gets the same negated terms.
                                    ftSQLB = "select ResumeID from ZPResumeInfo_5 where not contains (content,'" + itemtLike.Trim();
                                }
                                else
                                {
                                    ftSQLB = ftSQLB + " or " + itemtLike.Trim();
                                }

                               
                            }
                        }
                        if (ftSQL.Trim() != "")
                        {
                            // ZPResumeInfo_4 is added only when GetZPResumeInfo4FRFlagParam is 0.
                            if (ftSQLA.Trim() != "" && GlobalView.GetZPResumeInfo4FRFlagParam()=="0")
                            {
                                if (ftSQLNotA.Trim() != "")
                                {
                                    strWhere = strWhere + " and ZPResumeInfo.ID in (" + ftSQL + "') " + ftSQLNotA.Trim() + " )";
                                }
                                else
                                {
                                    // The not contains subqueries are or-joined, so a record
                                    // passes when any one table's text lacks all the excluded
                                    // words.
                                    strWhere = strWhere + " and (ZPResumeInfo.ID in (" + ftSQL + "'))" + " or ZPResumeInfo.ID in (" + ftSQLA + "'))" + " or ZPResumeInfo.ID in (" + ftSQLB + "')" + " )  )";
                                }

                            }
                            else
                            {
                                if (ftSQLNotA.Trim() != "")
                                {
                                    strWhere = strWhere + " and ZPResumeInfo.ID in (" + ftSQL + "') " + ftSQLNotA.Trim() + " )";
                                }
                                else
                                {
                                    strWhere = strWhere + " and (ZPResumeInfo.ID in (" + ftSQL + "'))" + " or ZPResumeInfo.ID in (" + ftSQLB + "')" + " )  )";
                                }

                            }

                        }
                        else
                        {
                            if (ftSQLNotA.Trim() != "")
                            {
                                ftSQLNotA = ftSQLNotA.Trim();
                                ftSQLNotA = ftSQLNotA.Substring(3, ftSQLNotA.Length - 3);
                                strWhere = strWhere + " and ZPResumeInfo.ID in (select ResumeID from ZPResumeInfo_3 where " + ftSQLNotA + ")";
                            }
                        }
                    }
                    else
                    {
                        // The LIKE fallback covers positive words, groups and - words, as in
                        // GetQuickFilterFullText.
                        strHighLight = strHighLight + " " + strNewF15;

                        //and or
                        string ftSQL = "";
                        string ftSQLB = "";
                        strNewF15 = FormatFullTextForOr(strNewF15.Replace("　", " "));

                        foreach (string i in strNewF15.Trim().Split(' '))
                        {
                            if (i.Trim() != "")
                            {
                                string items = i.Trim().Replace("，", ",").Replace("）", ")").Replace("（", "(").Replace("》", ">");
                                //（x || y || z）
                                if (items.IndexOf("(") == 0 && items.IndexOf(")") == items.Length - 1)
                                {
                                    //组合or查询
                                    string strOrWhere = "";
                                    items = items.Replace("(", "").Replace(")", "");
                                    foreach (string j in items.Split(','))
                                    {
                                        if (j.Trim() != "")
                                        {
                                            if (strOrWhere == "")
                                            {
                                                // Group terms become or-joined Content like tests.
                                                strOrWhere = " ( Content like '%" + j + "%' ";
                                            }
                                            else
                                            {
                                                strOrWhere = strOrWhere + " or Content like '%" + j + "%' ";
                                            }
                                        }
                                    }
                                    if (strOrWhere != "")
                                    {
                                        strOrWhere = strOrWhere + ")";
                                        if (ftSQL == "")
                                        {
                                            ftSQL = "select ResumeID from ZPResumeInfo_3 where " + strOrWhere;
                                        }
                                        else
                                        {
                                            ftSQL = ftSQL + " and " + strOrWhere;
                                        }

                                        if (ftSQLB == "")
                                        {
                                            ftSQLB = "select ResumeID from ZPResumeInfo_5 where " + strOrWhere;
                                        }
                                        else
                                        {
                                            ftSQLB = ftSQLB + " and " + strOrWhere;
                                        }
                                    }


                                }
                                else
                                {
                                    // Every - is removed from the word before the not like test.
                                    if (i.Trim().Length >= 2 && i.Trim().Substring(0, 1) == "-")
                                    {
                                        if (ftSQL == "")
                                        {
                                            ftSQL = "select ResumeID from ZPResumeInfo_3 where Content not like '%" + i.Trim().Replace("-", "") + "%'";
                                        }
                                        else
                                        {
                                            ftSQL = ftSQL + " and Content not like '%" + i.Trim().Replace("-", "") + "%'";
                                        }

                                        if (ftSQLB == "")
                                        {
                                            ftSQLB = "select ResumeID from ZPResumeInfo_5 where Content not like '%" + i.Trim().Replace("-", "") + "%'";
                                        }
                                        else
                                        {
                                            ftSQLB = ftSQLB + " and Content not like '%" + i.Trim().Replace("-", "") + "%'";
                                        }
                                    }
                                    else
                                    {
                                        if (ftSQL == "")
                                        {
                                            // Positive words are and-joined like tests.
                                            ftSQL = "select ResumeID from ZPResumeInfo_3 where Content like '%" + i.Trim() + "%'";
                                        }
                                        else
                                        {
                                            ftSQL = ftSQL + " and Content like '%" + i.Trim() + "%'";
                                        }

                                        if (ftSQLB == "")
                                        {
                                            ftSQLB = "select ResumeID from ZPResumeInfo_5 where Content like '%" + i.Trim() + "%'";
                                        }
                                        else
                                        {
                                            ftSQLB = ftSQLB + " and Content like '%" + i.Trim() + "%'";
                                        }
                                    }
                                }
                            }
                        }
                        if (ftSQL.Trim() != "")
                        {
                            // Both LIKE subqueries are or-joined inside one parenthesis after and.
                            strWhere = strWhere + " and ( ZPResumeInfo.ID in (" + ftSQL + ") or ZPResumeInfo.ID in (" + ftSQLB + ")   )";
                        }
                    }
                }

                return strWhere;
            }
            catch (Exception)
            {
                return "";
            }
        }

        //处理AI搜索-剔除别称后去字典文件值 2024-7-12
        public static string GetQuickFilterFullTextNotContainsFlagForAISearch(string strF15, ref string strHighLight)
        {
            // Works like the CONTAINS path of GetQuickFilterFullTextNotContainsFlag, but needs no
            // - marker and makes no version test. Every word, as it stands, goes into one not
            // contains search per table, joined with or. Group syntax is not parsed, so a token
            // such as (a,b) reaches CONTAINS unchanged. Exceptions give an empty string.
            try
            {
                TDataAccess da = new TDataAccess();

                string strWhere = "";
                // Bracket padding and expansion run as in the other builders, so expanded words
                // arrive as (w,w2) tokens.
                if (strF15.IndexOf(",") > 0 || strF15.IndexOf("，") > 0)
                {
                    strF15 = strF15.Replace("(", " (").Replace("（", " （").Replace(")", ") ").Replace("）", "） ");
                }

                string strNewF15 = strF15;
                if (GlobalView.GetSimAndTraFlagParam() == "1")
                {
                    if (strF15.IndexOf("(") < 0 && strF15.IndexOf("（") < 0)
                    {
                        string strNewF15X = "";
                        foreach (string i in strF15.Trim().Split(' '))
                        {
                            if (i.Trim() != "")
                            {

                                string itemTraditional = ToTraditionalChinese(i);
                                if (itemTraditional.Trim() != i.Trim())
                                {
                                    strNewF15X = strNewF15X + " (" + i + "," + itemTraditional + ")";
                                }
                                else
                                {
                                    string itemSimple = ToSimplifiedChinese(i);
                                    if (itemSimple.Trim() != i.Trim())
                                    {
                                        strNewF15X = strNewF15X + " (" + i + "," + itemSimple + ")";
                                    }
                                    else
                                    {
                                        strNewF15X = strNewF15X + " " + i;
                                    }
                                }
                            }
                        }
                        if (strNewF15X.Trim() != "")
                        {
                            strNewF15 = strNewF15X;
                        }
                    }
                }


                if (strNewF15.Trim() != "")
                {
                    // The expanded text is added to strHighLight before quotes are doubled.
                    strHighLight = strHighLight + " " + strNewF15;

                    //and or
                    string ftSQL = "";
                    string ftSQLA = "";
                    string ftSQLB = "";
                    string ftSQLNotA = "";
                    strNewF15 = FormatFullTextForOr(strNewF15.Replace("　", " "));

                    foreach (string i in strNewF15.Trim().Split(' '))
                    {
                        // Only blank pieces are filtered out; every other word is excluded.
                        if (i.Trim() != "")
                        {
                            if (ftSQL == "")
                            {
                                // Opens the not contains literal for ZPResumeInfo_3.
                                ftSQL = "select ResumeID from ZPResumeInfo_3 where not contains (content,'" + i.Trim();
                            }
                            else
                            {
                                ftSQL = ftSQL + " or " + i.Trim();
                            }
                            if (ftSQLA == "")
                            {
                                ftSQLA = "select ResumeID from ZPResumeInfo_4 where not contains (content,'" + i.Trim();
                            }
                            else
                            {
                                ftSQLA = ftSQLA + " or " + i.Trim();
                            }

                            if (ftSQLB == "")
                            {
                                ftSQLB = "select ResumeID from ZPResumeInfo_5 where not contains (content,'" + i.Trim();
                            }
                            else
                            {
                                ftSQLB = ftSQLB + " or " + i.Trim();
                            }
                        }
                    }
                    if (ftSQL.Trim() != "")
                    {
                        // ZPResumeInfo_4 is added only when GetZPResumeInfo4FRFlagParam is 0.
                        if (ftSQLA.Trim() != "" && GlobalView.GetZPResumeInfo4FRFlagParam() == "0")
                        {
                            if (ftSQLNotA.Trim() != "")
                            {
                                strWhere = strWhere + " and ZPResumeInfo.ID in (" + ftSQL + "') " + ftSQLNotA.Trim() + " )";
                            }
                            else
                            {
                                // Three not contains subqueries are or-joined inside and ( ... ).
                                strWhere = strWhere + " and (ZPResumeInfo.ID in (" + ftSQL + "'))" + " or ZPResumeInfo.ID in (" + ftSQLA + "'))" + " or ZPResumeInfo.ID in (" + ftSQLB + "')" + " )  )";
                            }

                        }
                        else
                        {
                            if (ftSQLNotA.Trim() != "")
                            {
                                strWhere = strWhere + " and ZPResumeInfo.ID in (" + ftSQL + "') " + ftSQLNotA.Trim() + " )";
                            }
                            else
                            {
                                strWhere = strWhere + " and (ZPResumeInfo.ID in (" + ftSQL + "'))" + " or ZPResumeInfo.ID in (" + ftSQLB + "')" + " )  )";
                            }

                        }

                    }
                    else
                    {
                        if (ftSQLNotA.Trim() != "")
                        {
                            ftSQLNotA = ftSQLNotA.Trim();
                            ftSQLNotA = ftSQLNotA.Substring(3, ftSQLNotA.Length - 3);
                            strWhere = strWhere + " and ZPResumeInfo.ID in (select ResumeID from ZPResumeInfo_3 where " + ftSQLNotA + ")";
                        }
                    }
                }

                return strWhere;
            }
            catch (Exception)
            {
                return "";
            }

        }





        //2023-11-28 增加 无别名的变异写法的简历处理
        public static string GetQuickFilterFullTextAutoSave(string strF15, ref string strHighLight)
        {
            // Applies the rules of GetQuickFilterFullText to the AutoSave tables
            // (zpresumeinfo_3AutoSave, ZPResumeInfo_4AutoSave, ZPResumeInfo_5AutoSave) and filters
            // on ZPResumeInfoAutoSave.ID. Words that start with - are never skipped. Words of 2 or
            // 3 characters never become prefix terms. GetZPResumeInfo4FRFlagParam is not
            // consulted. Exceptions give an empty string.
            try
            {
                TDataAccess da = new TDataAccess();

                string strWhere = "";
                // Same comma-triggered bracket padding.
                if (strF15.IndexOf(",") > 0 || strF15.IndexOf("，") > 0)
                {
                    strF15 = strF15.Replace("(", " (").Replace("（", " （").Replace(")", ") ").Replace("）", "） ");
                }

                string strNewF15 = strF15;
                // Same optional simplified/traditional expansion.
                if (GlobalView.GetSimAndTraFlagParam() == "1")
                {
                    if (strF15.IndexOf("(") < 0 && strF15.IndexOf("（") < 0)
                    {
                        string strNewF15X = "";
                        foreach (string i in strF15.Trim().Split(' '))
                        {
                            if (i.Trim() != "")
                            {

                                string itemTraditional = ToTraditionalChinese(i);
                                if (itemTraditional.Trim() != i.Trim())
                                {
                                    strNewF15X = strNewF15X + " (" + i + "," + itemTraditional + ")";
                                }
                                else
                                {
                                    string itemSimple = ToSimplifiedChinese(i);
                                    if (itemSimple.Trim() != i.Trim())
                                    {
                                        strNewF15X = strNewF15X + " (" + i + "," + itemSimple + ")";
                                    }
                                    else
                                    {
                                        strNewF15X = strNewF15X + " " + i;
                                    }
                                }
                            }
                        }
                        if (strNewF15X.Trim() != "")
                        {
                            strNewF15 = strNewF15X;
                        }
                    }
                }


                if (strNewF15.Trim() != "")
                {
                    if (GlobalView.GlobalSqlServerVer() == 2005)
                    {
                        // The highlight text is recorded before quote doubling.
                        strHighLight = strHighLight + " " + strNewF15;

                        //and or
                        string ftSQL = "";
                        string ftSQLA = "";
                        string ftSQLB = "";
                        string ftSQLNotA = "";
                        strNewF15 = FormatFullTextForOr(strNewF15.Replace("　", " "));

                        foreach (string i in strNewF15.Trim().Split(' '))
                        {
                            if (i.Trim() != "")
                            {
                                string items = i.Trim().Replace("，", ",").Replace("）", ")").Replace("（", "(").Replace("》", ">");
                                //（x || y || z）
                                if (items.IndexOf("(") == 0 && items.IndexOf(")") == items.Length - 1)
                                {
                                    //组合or查询
                                    string strOrWhere = "";

                                    items = items.Replace("(", "").Replace(")", "");
                                    foreach (string j in items.Split(','))
                                    {
                                        if (j.Trim() != "")
                                        {
                                            if (strOrWhere == "")
                                            {
                                                // Group terms are bare and or-joined inside the
                                                // full-text string.
                                                strOrWhere = " (" + j + "  ";
                                            }
                                            else
                                            {
                                                strOrWhere = strOrWhere + " or " + j + " ";
                                            }

                                        }
                                    }
                                    if (strOrWhere != "")
                                    {
                                        strOrWhere = strOrWhere + ")";
                                        if (ftSQL == "")
                                        {
                                            // All three AutoSave searches receive the group in the
                                            // same position.
                                            ftSQL = "select ResumeID from zpresumeinfo_3AutoSave where contains (content,'" + strOrWhere;
                                        }
                                        else
                                        {
                                            ftSQL = ftSQL + " and " + strOrWhere;
                                        }


                                        if (ftSQLA == "")
                                        {
                                            ftSQLA = "select ResumeID from ZPResumeInfo_4AutoSave where contains (content,'" + strOrWhere;
                                        }
                                        else
                                        {
                                            ftSQLA = ftSQLA + " and " + strOrWhere;
                                        }

                                        if (ftSQLB == "")
                                        {
                                            ftSQLB = "select ResumeID from ZPResumeInfo_5AutoSave where contains (content,'" + strOrWhere;
                                        }
                                        else
                                        {
                                            ftSQLB = ftSQLB + " and " + strOrWhere;
                                        }
                                    }


                                }
                                else
                                {
                                    // Plain words are bare and and-joined, with no quoting based
                                    // on length or brackets.
                                    if (ftSQL == "")
                                    {
                                        ftSQL = "select ResumeID from zpresumeinfo_3AutoSave where contains (content,'" + i.Trim();
                                    }
                                    else
                                    {
                                        ftSQL = ftSQL + " and " + i.Trim();
                                    }
                                    if (ftSQLA == "")
                                    {
                                        ftSQLA = "select ResumeID from ZPResumeInfo_4AutoSave where contains (content,'" + i.Trim();
                                    }
                                    else
                                    {
                                        ftSQLA = ftSQLA + " and " + i.Trim();
                                    }

                                    if (ftSQLB == "")
                                    {
                                        ftSQLB = "select ResumeID from ZPResumeInfo_5AutoSave where contains (content,'" + i.Trim();
                                    }
                                    else
                                    {
                                        ftSQLB = ftSQLB + " and " + i.Trim();
                                    }

                                }
                            }
                        }
                        if (ftSQL.Trim() != "")
                        {
                            // ftSQLA is filled term for term with ftSQL, so whenever there are
                            // terms the search covers all three AutoSave tables.
                            if (ftSQLA.Trim() != "")
                            {
                                if (ftSQLNotA.Trim() != "")
                                {
                                    strWhere = strWhere + " and ZPResumeInfoAutoSave.ID in (" + ftSQL + "') " + ftSQLNotA.Trim() + " )";
                                }
                                else
                                {
                                    // Three IN subqueries on ZPResumeInfoAutoSave.ID joined with
                                    // or, each closing its own literal and CONTAINS.
                                    strWhere = strWhere + " and (ZPResumeInfoAutoSave.ID in (" + ftSQL + "'))" + " or ZPResumeInfoAutoSave.ID in (" + ftSQLA + "'))" + " or ZPResumeInfoAutoSave.ID in (" + ftSQLB + "')" + " )  )";
                                }

                            }
                            else
                            {
                                if (ftSQLNotA.Trim() != "")
                                {
                                    strWhere = strWhere + " and ZPResumeInfoAutoSave.ID in (" + ftSQL + "') " + ftSQLNotA.Trim() + " )";
                                }
                                else
                                {
                                    strWhere = strWhere + " and (ZPResumeInfoAutoSave.ID in (" + ftSQL + "'))" + " or ZPResumeInfoAutoSave.ID in (" + ftSQLB + "')" + " )  )";
                                }

                            }

                        }
                        else
                        {
                            if (ftSQLNotA.Trim() != "")
                            {
                                ftSQLNotA = ftSQLNotA.Trim();
                                ftSQLNotA = ftSQLNotA.Substring(3, ftSQLNotA.Length - 3);
                                strWhere = strWhere + " and ZPResumeInfoAutoSave.ID in (select ResumeID from zpresumeinfo_3AutoSave where " + ftSQLNotA + ")";
                            }
                        }
                    }
                    else
                    {
                        // The LIKE fallback searches zpresumeinfo_3AutoSave and
                        // ZPResumeInfo_5AutoSave only.
                        strHighLight = strHighLight + " " + strNewF15;

                        //and or
                        string ftSQL = "";
                        string ftSQLB = "";
                        strNewF15 = FormatFullTextForOr(strNewF15.Replace("　", " "));

                        foreach (string i in strNewF15.Trim().Split(' '))
                        {
                            if (i.Trim() != "")
                            {
                                string items = i.Trim().Replace("，", ",").Replace("）", ")").Replace("（", "(").Replace("》", ">");
                                //（x || y || z）
                                if (items.IndexOf("(") == 0 && items.IndexOf(")") == items.Length - 1)
                                {
                                    //组合or查询
                                    string strOrWhere = "";
                                    items = items.Replace("(", "").Replace(")", "");
                                    foreach (string j in items.Split(','))
                                    {
                                        if (j.Trim() != "")
                                        {
                                            if (strOrWhere == "")
                                            {
                                                // Group terms become or-joined Content like tests.
                                                strOrWhere = " ( Content like '%" + j + "%' ";
                                            }
                                            else
                                            {
                                                strOrWhere = strOrWhere + " or Content like '%" + j + "%' ";
                                            }
                                        }
                                    }
                                    if (strOrWhere != "")
                                    {
                                        strOrWhere = strOrWhere + ")";
                                        if (ftSQL == "")
                                        {
                                            ftSQL = "select ResumeID from zpresumeinfo_3AutoSave where " + strOrWhere;
                                        }
                                        else
                                        {
                                            ftSQL = ftSQL + " and " + strOrWhere;
                                        }

                                        if (ftSQLB == "")
                                        {
                                            ftSQLB = "select ResumeID from ZPResumeInfo_5AutoSave where " + strOrWhere;
                                        }
                                        else
                                        {
                                            ftSQLB = ftSQLB + " and " + strOrWhere;
                                        }
                                    }


                                }
                                else
                                {
                                    // A word of at least two characters that starts with - becomes
                                    // a not like test, with every - removed from it.
                                    if (i.Trim().Length >= 2 && i.Trim().Substring(0, 1) == "-")
                                    {
                                        if (ftSQL == "")
                                        {
                                            ftSQL = "select ResumeID from zpresumeinfo_3AutoSave where Content not like '%" + i.Trim().Replace("-", "") + "%'";
                                        }
                                        else
                                        {
                                            ftSQL = ftSQL + " and Content not like '%" + i.Trim().Replace("-", "") + "%'";
                                        }

                                        if (ftSQLB == "")
                                        {
                                            ftSQLB = "select ResumeID from ZPResumeInfo_5AutoSave where Content not like '%" + i.Trim().Replace("-", "") + "%'";
                                        }
                                        else
                                        {
                                            ftSQLB = ftSQLB + " and Content not like '%" + i.Trim().Replace("-", "") + "%'";
                                        }
                                    }
                                    else
                                    {
                                        if (ftSQL == "")
                                        {
                                            // Positive words are and-joined like tests.
                                            ftSQL = "select ResumeID from zpresumeinfo_3AutoSave where Content like '%" + i.Trim() + "%'";
                                        }
                                        else
                                        {
                                            ftSQL = ftSQL + " and Content like '%" + i.Trim() + "%'";
                                        }

                                        if (ftSQLB == "")
                                        {
                                            ftSQLB = "select ResumeID from ZPResumeInfo_5AutoSave where Content like '%" + i.Trim() + "%'";
                                        }
                                        else
                                        {
                                            ftSQLB = ftSQLB + " and Content like '%" + i.Trim() + "%'";
                                        }
                                    }
                                }
                            }
                        }
                        if (ftSQL.Trim() != "")
                        {
                            // Both subqueries are or-joined inside one parenthesis after and,
                            // testing ZPResumeInfoAutoSave.ID.
                            strWhere = strWhere + " and ( ZPResumeInfoAutoSave.ID in (" + ftSQL + ") or ZPResumeInfoAutoSave.ID in (" + ftSQLB + ")   )";
                        }
                    }
                }

                return strWhere;
            }
            catch (Exception)
            {
                // Any exception gives an empty filter.
                return "";
            }

        }
    }
}
