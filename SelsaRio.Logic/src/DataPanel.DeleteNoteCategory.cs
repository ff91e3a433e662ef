/*
 * Deletes note categories together with their items, or single note items, using an id list from
 * the argument; it admits only digit lists before building the delete SQL.
 */
using SelsaRio.Entity;
using SelsaRio.Core;
using System.Linq;
using System.Transactions;
using System.Data.SqlTypes;
using System.Runtime.Serialization.Formatters.Binary;
using LsDataAccess;
using System.Text.RegularExpressions;


namespace SelsaRio.Logic
{
    public partial class DataPanel : BaseLogic
    {
        //删除笔记分类
        public dynamic DeleteNoteClass(dynamic cd)
        {
            TDataAccess tDataAccess = new TDataAccess();
            string sql = "";

            string ids = cd.id.ToString();
            // Accepts only comma-separated digits with optional spaces, such as "3, 7,12"; an
            // empty string or "3," returns the error pair without executing anything.
            if (!Regex.IsMatch(ids, @"^\s*\d+(\s*,\s*\d+)*\s*$"))
                return new bl<bool, string>(false, "参数错误");

            // Child items (FID) are deleted first, then the categories, in one batched statement.
            sql += "delete from KeyNoteCategoryItem where FID in (" + ids + ")";
            sql += " delete from KeyNoteCategory where ID in (" + ids + ")";
            tDataAccess.ExecuteNonQuery(sql);

            return new bl<bool, string>(true, "删除成功");
        }

        //删除笔记
        public dynamic DeleteNoteItem(dynamic cd)
        {
            TDataAccess tDataAccess = new TDataAccess();
            string sql = "";

            string ids = cd.itemid.ToString();
            if (!Regex.IsMatch(ids, @"^\s*\d+(\s*,\s*\d+)*\s*$"))
                return new bl<bool, string>(false, "参数错误");

            // This matches item ID, not FID, so only the listed notes are deleted.
            sql += "delete from KeyNoteCategoryItem where ID in (" + ids + ")";
           
            tDataAccess.ExecuteNonQuery(sql);

            return new bl<bool, string>(true, "删除成功");
        }
    }
}
