/*
 * Adds or edits one named item under a note category in the KeyNoteCategoryItem table, then
 * reports success or a duplicate-name message in a bl<bool, string>. When cd.itemid is null a new
 * item is inserted; otherwise the existing row with that ID is updated. Both paths first reject a
 * Field name already used by another item with the same FID. Adding an item whose position passes
 * eight also adds extra Fn columns to ZPResumeInfo_R_N.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic;
using System.Drawing.Imaging;
using System.Data.SqlClient;
using System.Web;
using Newtonsoft.Json;
using LsDataAccess;
using log4net;
using log4net.Config;

namespace SelsaRio.Logic
{
    public partial class DataPanel : BaseLogic
    {
        /// <summary>
        /// Reads id, itemid, field, required and Prompt from cd; field and Prompt must be strings,
        /// since Replace is called on them.
        /// </summary>
        public object ModifyNoteItem(dynamic cd)
        {
            TDataAccess dataAccess = new TDataAccess();
            string sql = "";
            int fieldCount, insertRequired, updateRequired;

            if (cd.type == "candidate" || cd.type == "client" || cd.type == "joborder")
            {
            }

            if (cd.itemid == null)
            {
                // ToSqlInteger turns id into plain digits, so the value can be placed in the SQL
                // text unquoted.
                string fid = ToSqlInteger(cd.id);
                // Single quotes in the name are doubled, so the name stays one SQL string literal.
                sql = "select count(1) from KeyNoteCategoryItem where FID=" + fid + " and Field='" + cd.field.Replace("'", "''") + "'";
                if (dataAccess.ExecuteScalar(sql).ToString() != "0")
                {
                    return new bl<bool, string>(false, "已经存在同名项");
                }
                sql = "select count(1) from KeyNoteCategoryItem where FID=" + fid;
                // fieldCount is the 1-based position the new item will take among its FID's items.
                fieldCount = int.Parse(dataAccess.ExecuteScalar(sql).ToString()) + 1;
                // With 9 existing items, fieldCount is 10, so both the F9 and F10 blocks run;
                // every column from F9 up to the new position is added, stopping at F16.
                if (fieldCount > 8)
                {
                    if (fieldCount >= 9)
                    {
                        sql = "alter table ZPResumeInfo_R_N add F9 varchar(2000) null";
                        dataAccess.ExecuteNonQuery(sql);
                    }
                    if (fieldCount >= 10)
                    {
                        sql = "alter table ZPResumeInfo_R_N add F10 varchar(2000) null";
                        dataAccess.ExecuteNonQuery(sql);
                    }
                    if (fieldCount >= 11)
                    {
                        sql = "alter table ZPResumeInfo_R_N add F11 varchar(2000) null";
                        dataAccess.ExecuteNonQuery(sql);
                    }
                    if (fieldCount >= 12)
                    {
                        sql = "alter table ZPResumeInfo_R_N add F12 varchar(2000) null";
                        dataAccess.ExecuteNonQuery(sql);
                    }
                    if (fieldCount >= 13)
                    {
                        sql = "alter table ZPResumeInfo_R_N add F13 varchar(2000) null";
                        dataAccess.ExecuteNonQuery(sql);
                    }
                    if (fieldCount >= 14)
                    {
                        sql = "alter table ZPResumeInfo_R_N add F14 varchar(2000) null";
                        dataAccess.ExecuteNonQuery(sql);
                    }
                    if (fieldCount >= 15)
                    {
                        sql = "alter table ZPResumeInfo_R_N add F15 varchar(2000) null";
                        dataAccess.ExecuteNonQuery(sql);
                    }
                    if (fieldCount >= 16)
                    {
                        sql = "alter table ZPResumeInfo_R_N add F16 varchar(2000) null";
                        dataAccess.ExecuteNonQuery(sql);
                    }
                }
                insertRequired = 0;
                // Only the exact string "1" makes the item required; a missing or other value
                // stores 0.
                if (cd.required != null && cd.required == "1")
                {
                    insertRequired = 1;
                }
                // The same quote doubling used in the duplicate check is applied to Field and
                // Prompt here.
                sql = "insert into KeyNoteCategoryItem (FID,Field, Required,Prompt) values (" +
                    fid + ",'" + cd.field.Replace("'", "''") + "'," +
                    insertRequired.ToString() + ",'" + cd.Prompt.Replace("'", "''") + "')";
                dataAccess.ExecuteNonQuery(sql);
            }
            else
            {
                string itemId = ToSqlInteger(cd.itemid);
                string fid = ToSqlInteger(cd.id);
                // ID<>itemId leaves out the row being edited, so saving an item under its own
                // current name does not count as a duplicate.
                sql = "select count(1) from KeyNoteCategoryItem where ID<>" + itemId + " and FID=" + fid + " and Field='" + cd.field.Replace("'", "''") + "'";
                if (dataAccess.ExecuteScalar(sql).ToString() != "0")
                {
                    return new bl<bool, string>(false, "已经存在同名项");
                }
                updateRequired = 0;
                if (cd.required != null && cd.required == "1") updateRequired = 1;
                // Only Field, Required and Prompt change; the row's FID is not updated, even when
                // cd.id differs.
                sql = "update KeyNoteCategoryItem set Field='" + cd.field.Replace("'", "''") + "',Required=" + updateRequired.ToString() + ",Prompt='" + cd.Prompt.Replace("'", "''") + "' where ID=" + itemId;
                dataAccess.ExecuteNonQuery(sql);

            }
            // Both successful paths return true with an empty message.
            return new bl<bool, string>(true, "");
        }

        /// <summary>
        /// Trims the value's text and parses it as a 64-bit integer in the invariant culture, so "
        /// 42 " becomes "42". Non-numeric or out-of-range text throws instead of returning.
        /// </summary>
        private static string ToSqlInteger(object value)
        {
            return long.Parse(value.ToString().Trim(), System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
