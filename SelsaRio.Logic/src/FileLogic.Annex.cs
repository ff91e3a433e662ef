/*
 * Stores, lists, deletes and flags record attachments, and saves uploaded or generated résumé
 * content for candidates. AnnexTables ties each upload type to its table, owner column and
 * two-letter file-id prefix. InsertFile builds ids such as "CV12" from that prefix and the new row
 * id; DeleteFile and SetContentFlagFile parse those ids back into a table and row. Candidate files
 * (row 0) also keep ZPResumeInfo.AnnexCount and the ResumeContentFlag in step. The private helpers
 * decode stored bytes, pick tags, write the other annex tables and fill the standard résumé
 * template.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using PribeTor;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    /// <summary>Attachments (annex tables, file ids "CV12", "CU3" …), plug-in résumé saving and WeChat links.</summary>
    public partial class FileLogic : BaseLogic
    {
        // upload type -> annex table, owner column, file id prefix (as GetFileByID reads them)
        private static readonly string[,] AnnexTables = {
            {"candidate","ZPResumeInfo_Annex_Other","ZPResumeInfo_ID","CV"},{"client","KeyCustomer_Annex","CID","CU"},
            {"contact","KeyConnect_Annex","CID","CL"},{"joborder","KeyProject_Annex","PID","PJ"},{"user","KeyA01_Annex","A0188","US"},
            {"todo","KeyTodo_Annex","FID","TK"}};

        /// <summary>
        /// Returns the row of AnnexTables whose column col matches key, ignoring case, or -1 when
        /// none does; column 0 is the upload type and column 3 the id prefix, so ("cu", 3) gives 1.
        /// </summary>
        private static int AnnexIndex(string key, int col)
        {
            for (int i = 0; i < AnnexTables.GetLength(0); i++) if (string.Equals(AnnexTables[i, col], key, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        /// <summary>Stores the uploaded files on data.externalType / data.externalId; returns {uuidname, name, size} per file.</summary>
        public dynamic InsertFile(HttpFileCollectionBase files, dynamic data)
        {
            // An unknown externalType gives -1 and the whole request is refused before any file is
            // read.
            int t = AnnexIndex(ParamSql.Str(data.externalType), 0);
            if (t < 0) return new BaseEntity<string, string>() { status = false, data = "", message = "不支持的文件类型" };
            int owner = Convert.ToInt32(ParamSql.Str(data.externalId));
            List<object> list = new List<object>();
            for (int i = 0; i < files.Count; i++)
            {
                HttpPostedFileBase f = files[i];
                // The buffer is sized from ContentLength and is written into both Annex and
                // Annex1.
                byte[] buffer = new byte[f.ContentLength];
                f.InputStream.Read(buffer, 0, buffer.Length);
                string name = Path.GetFileName(f.FileName), ext = Path.GetExtension(name).TrimStart('.').ToLower();
                int id = ParamSql.Insert(ParamSql.Cmd("insert into " + AnnexTables[t, 1] + " (" + AnnexTables[t, 2] + ",FileName,FileType,Annex,Annex1,EncodingType) values (@o,@n,@t,@a,@a,'')",
                    "@o", owner, "@n", name, "@t", ext, "@a", buffer));
                // Only candidate files (row 0) get creator, share flag and size, and raise the
                // candidate's AnnexCount by one for each file.
                if (t == 0) new LsDataAccess.TDataAccess().ExecuteNonQuery(ParamSql.Cmd("update ZPResumeInfo_Annex_Other set CreUser=@u,CreDate=getdate(),Share=1,FileSize=@s where ID=@id update ZPResumeInfo set AnnexCount=isnull(AnnexCount,0)+1 where ID=@o",
                    "@u", user.UserID, "@s", buffer.Length.ToString(), "@id", id, "@o", owner));
                // The returned id is prefix plus new row id, e.g. "CV" and 12 give "CV12", which
                // is the form DeleteFile and SetContentFlagFile take.
                list.Add(new { uuidname = AnnexTables[t, 3] + id, name = name, size = buffer.Length });
            }
            return list;
        }

        /// <summary>Deletes one attachment by its file id.</summary>
        public dynamic DeleteFile(dynamic uuidname)
        {
            string u = ParamSql.Str(uuidname);
            // The first two characters pick the table and the rest must be an integer; "CU3" gives
            // row 1 and ID 3, and a value of two characters or fewer is refused.
            int t = u.Length > 2 ? AnnexIndex(u.Substring(0, 2), 3) : -1;
            int id;
            if (t < 0 || !int.TryParse(u.Substring(2), out id)) return new BaseEntity<string, string>() { status = false, data = "", message = "文件不存在" };
            string sql = "delete from " + AnnexTables[t, 1] + " where ID=@id";
            // For candidate files the AnnexCount update goes before the delete because its
            // subquery finds the candidate through the row being deleted; a null count becomes 0.
            if (t == 0) sql = "update ZPResumeInfo set AnnexCount=isnull(AnnexCount,1)-1 where ID in (select ZPResumeInfo_ID from ZPResumeInfo_Annex_Other where ID=@id) " + sql;
            bool ok = new LsDataAccess.TDataAccess().ExecuteNonQuery(ParamSql.Cmd(sql, "@id", id));
            return new BaseEntity<string, string>() { status = ok, data = u, message = ok ? "删除成功" : "删除失败" };
        }

        /// <summary>Marks a candidate file as the résumé body (ResumeContentFlag), unmarking the candidate's other files.</summary>
        public dynamic SetContentFlagFile(dynamic uuidname)
        {
            string u = ParamSql.Str(uuidname);
            int id;
            // The "CV" check is case-sensitive, unlike AnnexIndex, so "cv12" is refused.
            if (!u.StartsWith("CV") || !int.TryParse(u.Substring(2), out id)) return new BaseEntity<string, string>() { status = false, data = "", message = "只能设置候选人文件" };
            // One update sets 1 on the chosen file and 0 on every other file of the same
            // candidate, found through the chosen row.
            bool ok = new LsDataAccess.TDataAccess().ExecuteNonQuery(ParamSql.Cmd("update ZPResumeInfo_Annex_Other set ResumeContentFlag=case when ID=@id then 1 else 0 end where ZPResumeInfo_ID in (select ZPResumeInfo_ID from ZPResumeInfo_Annex_Other where ID=@id)", "@id", id));
            return new BaseEntity<string, string>() { status = ok, data = u, message = ok ? "操作成功" : "操作失败" };
        }

        /// <summary>Attachments of one record of the given type: {uuidname, name, type, content}.</summary>
        public dynamic GetFileList(int id, string type)
        {
            int t = AnnexIndex(type, 0);
            List<object> list = new List<object>();
            if (t < 0) return list;
            // Only the candidate table has ResumeContentFlag; for the other tables a constant 0 is
            // selected, so content is always false there.
            string flag = t == 0 ? "isnull(ResumeContentFlag,0)" : "0";
            foreach (DataRow r in ParamSql.Table(ParamSql.Cmd("select ID,FileName,FileType," + flag + " Flag from " + AnnexTables[t, 1] + " where " + AnnexTables[t, 2] + "=@id order by ID desc", "@id", id)).Rows)
                list.Add(new { uuidname = AnnexTables[t, 3] + r["ID"], name = r["FileName"].ToString(), type = r["FileType"].ToString(), content = Convert.ToInt32(r["Flag"]) == 1 });
            return list;
        }

        /// <summary>Guessed candidate from an uploaded file for the public (no login) upload, under the same switches as InsertFileOpen.</summary>
        public List<SelsaRio.Entity.PageModels.GusseCandidate> GetGuessCandidateOpen(string fileId)
        {
            // Returns an empty list unless the three flags read here are not "0" and the demo flag
            // is not "1".
            if (GlobalView.GetCVAnanlyRightFlagParam() == "0" || GlobalView.GetHRAndSelfLoginFlagParam() == "0" || GlobalView.GetProjectOpenFlagParam() == "0" || GlobalView.GetDemoSystemFlagParam() == "1")
                return new List<SelsaRio.Entity.PageModels.GusseCandidate>();
            return GetGuessCandidate(fileId);
        }

        /// <summary>Decodes a stored annex: UTF-8 when it has a BOM or is valid UTF-8, otherwise GB2312.</summary>
        private string GetbufferToHtml(byte[] buffer)
        {
            if (buffer == null) return "";
            // A UTF-8 BOM is skipped: bytes EF BB BF 41 give "A".
            if (buffer.Length >= 3 && buffer[0] == 0xEF && buffer[1] == 0xBB && buffer[2] == 0xBF) return Encoding.UTF8.GetString(buffer, 3, buffer.Length - 3);
            // The decoder is built to throw on invalid bytes, so the catch is what routes
            // non-UTF-8 data to GB2312.
            try { return new UTF8Encoding(false, true).GetString(buffer); }
            catch (DecoderFallbackException) { return Encoding.GetEncoding("GB2312").GetString(buffer); }
        }

        private void SaveTextToFile(string strFile, string strText)
        {
            File.WriteAllText(strFile, strText, Encoding.UTF8);
        }

        /// <summary>Words of the last search found in the résumé text, as automatic tags.</summary>
        private List<string> GetListTags(string strText, string strLastSearch)
        {
            List<string> tags = new List<string>();
            // Splits on spaces and ASCII or full-width commas and semicolons and on '+'; the
            // Contains check is case-sensitive while the text match ignores case, so "Java,SQL"
            // against "java developer" gives ["Java"].
            foreach (string w in (strLastSearch ?? "").Split(new char[] { ' ', ',', '，', ';', '；', '+' }, StringSplitOptions.RemoveEmptyEntries))
                if (!tags.Contains(w) && (strText ?? "").IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0) tags.Add(w);
            return tags;
        }

        private void SaveZPResumeInfoAnnex(string ID, byte[] PhotoBuffer)
        {
            TZPShareData.SaveZPResumeInfoAnnex(ID, PhotoBuffer);
        }

        private void SaveZPResumeInfoAnnex(string ID, byte[] buffer, string strEncodingType)
        {
            // A null encoding type is stored as an empty string.
            new LsDataAccess.TDataAccess().ExecuteNonQuery(ParamSql.Cmd("insert into ZPResumeInfo_Annex (ZPResumeInfo_ID,Annex,EncodingType) values (@id,@a,@e)", "@id", ID, "@a", buffer, "@e", strEncodingType ?? ""));
        }

        /// <summary>An uploaded résumé file becomes the candidate's content file; its text is kept as the résumé text when there is none.</summary>
        private void SaveUploadFileToZPResumeInfoAnnexOther(string strFileName, string strID, string strType, string ext, byte[] buffer, byte[] buffer1, string EncodingType, string text)
        {
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            // The row is inserted already flagged as the content file, with AnnexType set to the
            // extension, and the text goes to ZPResumeInfo_3 only when the candidate has no row
            // there yet; FileSize is "0" when buffer is null.
            da.ExecuteNonQuery(ParamSql.Cmd("insert into ZPResumeInfo_Annex_Other (ZPResumeInfo_ID,FileName,FileType,Annex,Annex1,EncodingType,CreUser,CreDate,Share,FileSize,ResumeContentFlag,AnnexType) values (@id,@n,@x,@a,@a1,@e,@u,getdate(),1,@s,1,@x)" +
                " update ZPResumeInfo set AnnexCount=isnull(AnnexCount,0)+1 where ID=@id" +
                " if not exists (select 1 from ZPResumeInfo_3 where ResumeID=@id) insert into ZPResumeInfo_3 (ResumeID,Content) values (@id,@c)",
                "@id", Convert.ToInt32(strID), "@n", Path.GetFileName(strFileName), "@x", ext, "@a", buffer, "@a1", buffer1, "@e", EncodingType ?? "", "@u", user.UserID,
                "@s", buffer == null ? "0" : buffer.Length.ToString(), "@c", text ?? ""));
        }

        private void SaveZPListInfoAnnexOther2(string ListID, string strFileName, byte[] buffer, byte[] buffer1, ref int iNewID, string strEncodingType)
        {
            // iNewID receives the new row id; FileType is the extension without its dot, and a
            // null buffer1 is stored as DBNull.
            iNewID = ParamSql.Insert(ParamSql.Cmd("insert into ZPListInfo_Annex_Other2 (ListID,FileName,FileType,Annex,Annex1,EncodingType) values (@l,@n,@t,@a,@a1,@e)",
                "@l", Convert.ToInt32(ListID), "@n", Path.GetFileName(strFileName), "@t", Path.GetExtension(strFileName).TrimStart('.'), "@a", buffer, "@a1", (object)buffer1 ?? DBNull.Value, "@e", strEncodingType ?? ""));
        }

        /// <summary>Standard résumé built from the candidate's fields (the one template there is).</summary>
        private void CreA(string ResumeID, string strTemplate)
        {
            // Delegates to ColdCallLogic under the same user.
            new ColdCallLogic() { user = user }.CreA(ResumeID);
        }

        /// <summary>Standard résumé of an auto-saved (cold call) record into its annex, HTML and text tables.</summary>
        private void CreAForAutoSave(string ResumeID, string strTemplate)
        {
            DataTable dt = ParamSql.Table(ParamSql.Cmd("select * from ZPResumeInfoAutoSave where ID=@id", "@id", Convert.ToInt32(ResumeID)));
            // A missing auto-saved record leaves all three tables untouched.
            if (dt.Rows.Count == 0) return;
            DataRow r = dt.Rows[0];
            // The template is read from file\ under the application base directory and decoded
            // with Encoding.Default.
            string html = Encoding.Default.GetString(new WebClient().DownloadData(AppDomain.CurrentDomain.BaseDirectory + "file\\resume新增标准.htm"));
            string[,] map = { { "姓名", "A0101" }, { "性别", "A0102" }, { "出生年月", "A0103" }, { "居住地", "A0112" }, { "户口", "A0111" }, { "学历", "A0124" }, { "电子邮件", "A0122" }, { "移动电话", "A0118" }, { "目前职位", "A0206" }, { "服务公司", "F4" }, { "希望行业", "A0203" }, { "简历日期", "RDate" }, { "目标职能", "A0204" }, { "QQ", "CVQQ" } };
            for (int i = 0; i < map.GetLength(0); i++)
                html = html.Replace("<%" + map[i, 0] + "%>", dt.Columns.Contains(map[i, 1]) ? WebUtility.HtmlEncode(r[map[i, 1]].ToString()) : "");
            // One command stores the filled template as GB2312 bytes in the annex table, as HTML
            // in ZPResumeInfo_4AutoSave and as plain text from ClearHtml.parsehtml1 in
            // ZPResumeInfo_3AutoSave.
            new LsDataAccess.TDataAccess().ExecuteNonQuery(ParamSql.Cmd("insert into ZPResumeInfo_AnnexAutoSave (ZPResumeInfo_ID,Annex,EncodingType) values (@id,@a,'')" +
                " insert into ZPResumeInfo_4AutoSave (ResumeID,content) values (@id,@h) insert into ZPResumeInfo_3AutoSave (ResumeID,Content) values (@id,@t)",
                "@id", Convert.ToInt32(ResumeID), "@a", Encoding.GetEncoding("GB2312").GetBytes(html), "@h", html, "@t", new ClearHtml().parsehtml1(html)));
        }
    }
}
