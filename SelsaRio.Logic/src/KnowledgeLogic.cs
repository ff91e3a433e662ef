using System;
using System.Data;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 知识库: the knowledge documents (ZPZSInfo), their notes (zpzsinfo_r_n) and favourites (ZPZSInfo_SC), shown
    /// through GlobalKnowledge as the document library shows ZPListInfo.
    /// </summary>
    public class KnowledgeLogic : BaseLogic
    {
        /// <summary>Note on the first of data.ids; the document's RemarkCount is recounted.</summary>
        public BaseEntity<string, string> addNote(dynamic data)
        {
            int id = 0;
            foreach (dynamic i in data.ids)
            {
                id = (int)i;
                break;
            }
            ParamSql.Run(ParamSql.Cmd("insert into zpzsinfo_r_n (ZSID,NewContent,LastUser,LastDate) values (@id,@note,@user,getdate())",
                "@id", id, "@note", (string)data.note, "@user", user.UserID));
            GlobalKnowledge.UpdateZPZSInfoRemarkCount(id);
            return new BaseEntity<string, string> { status = true, message = "添加备注成功", data = "" };
        }

        /// <summary>Renames document data.id to data.originname (the name the list shows).</summary>
        public BaseEntity<string, string> ModifyFileName(dynamic data)
        {
            string name = Convert.ToString(data.originname);
            if (string.IsNullOrWhiteSpace(name))
            {
                return new BaseEntity<string, string> { status = false, message = "名称不能为空", data = "" };
            }
            ParamSql.Run(ParamSql.Cmd("update ZPZSInfo set Title=@title,LastDate=getdate() where ID=@id", "@title", name.Trim(), "@id", (int)data.id));
            return new BaseEntity<string, string> { status = true, message = "操作成功", data = "" };
        }

        /// <summary>
        /// Active documents in the folders assigned to the user (all for -99), newest first. The view is kept by the
        /// caller and queried again only for page 1 or when none is held.
        /// </summary>
        public BaseList<document_document> GetDocumentList(DocumentQuery queryParams, ref DataView dv)
        {
            if (dv == null || queryParams.page == 1)
            {
                string sql = "select ID,Title,isnull(A0188,-99) A0188,CreDate,isnull(FileSize,0) FileSize,isnull(RemarkCount,0) RemarkCount,isnull(NoCopyRight,0) NoCopyRight from ZPZSInfo where Active=1";
                if (user.UserID != -99)
                {
                    sql += " and (" + GlobalKnowledge.ZSFolderAssign(user.UserID) + " or FolderID is null or FolderID='')";
                }
                string text = queryParams.originname ?? queryParams.content;
                if (!string.IsNullOrEmpty(text) && text != "null")
                {
                    sql += " and Title like @text";
                }
                // Folder tree ids drop their first character ("A0102" is folder 0102); folder_id "F..." is a folder too,
                // any other folder_id a favourites folder.
                string folder = null, sc = null;
                if (!string.IsNullOrEmpty(queryParams.folder2_id) && queryParams.folder2_id.Length > 4)
                {
                    folder = queryParams.folder2_id.Substring(1);
                }
                if (!string.IsNullOrEmpty(queryParams.folder_id) && queryParams.folder_id != "null")
                {
                    if (queryParams.folder_id.Length > 2 && queryParams.folder_id.Substring(0, 1) == "F") folder = queryParams.folder_id.Substring(1);
                    else sc = queryParams.folder_id;
                }
                if (folder != null) sql += " and FolderID like @folder";
                if (sc != null) sql += " and ID in (select ZSID from ZPZSInfo_SC where FolderID like @sc)";
                if (queryParams.user_id != 0)
                {
                    sql += " and A0188=@owner";
                }
                dv = ParamSql.Table(ParamSql.Cmd(sql + " order by CreDate desc", "@text", "%" + text + "%",
                    "@folder", folder + "%", "@sc", sc + "%", "@owner", queryParams.user_id)).DefaultView;
            }
            return ParamSql.Page(dv, queryParams.page, queryParams.paginate_by, drv => GlobalKnowledge.GetBasicCandidateByDataRowView(drv, null, user.UserID));
        }

        /// <summary>Takes data.ids out of the list (Active=0); only the author's documents, any for -99.</summary>
        public BaseEntity<string, string> Delete(dynamic data)
        {
            foreach (dynamic id in data.ids)
            {
                ParamSql.Run(ParamSql.Cmd("update ZPZSInfo set Active=0,LastDate=getdate() where ID=@id and (A0188=@user or @user=-99)", "@id", (int)id, "@user", user.UserID));
            }
            return new BaseEntity<string, string> { status = true, message = "操作成功", data = "" };
        }

        /// <summary>Takes data.ids out of each favourites folder in data.folder_id.</summary>
        public BaseEntity<string, string> DeleteSC(dynamic data)
        {
            foreach (string folderid in data.folder_id)
            {
                if (folderid.Trim() == "") continue;
                foreach (dynamic id in data.ids)
                {
                    ParamSql.Run(ParamSql.Cmd("delete from ZPZSInfo_SC where ZSID=@id and FolderID=@folder", "@id", (int)id, "@folder", folderid));
                }
            }
            return new BaseEntity<string, string> { status = true, message = "操作成功", data = "" };
        }

        /// <summary>Sets NoCopyRight to data.nocopyright on data.ids; needs the same right as the document library's.</summary>
        public BaseEntity<string, string> SetNoCopyRight(dynamic data)
        {
            if (!TWebUser.HaveRight("11050325", user.UserID))
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "请联系管理员开通这个配置权限" };
            }
            foreach (dynamic id in data.ids)
            {
                ParamSql.Run(ParamSql.Cmd("update ZPZSInfo set NoCopyRight=@flag where ID=@id", "@flag", Convert.ToInt32(data.nocopyright), "@id", (int)id));
            }
            return new BaseEntity<string, string> { status = true, data = "", message = "操作成功" };
        }
    }
}
