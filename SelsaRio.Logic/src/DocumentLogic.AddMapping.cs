/*
 * Saves a mapping entry in the zplistinfo table, updating the row when the request carries an id
 * and inserting one otherwise. The folder code from the request is shortened and looked up in
 * zplistinfofolder, and the resulting folder name is stored beside it. Maintainer and share lists
 * are built as comma-terminated strings, with the current user always first among maintainers. An
 * update first checks the stored maintainer list unless the user ID is -99. Values enter the SQL
 * text through ToSqlText and ToSqlNumber.
 */
using System;
using System.Linq;
using System.Data;
using LsDataAccess;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 基础
    /// </summary>
    public partial class DocumentLogic : BaseLogic
    {
        public SelsaRio.Entity.BaseEntity<string, string> AddMapping(dynamic data)
        {
            LsDataAccess.TDataAccess beta = new LsDataAccess.TDataAccess();
            string strSQL = "";
            string folderId = "", folderIdName = "";
            object o;
            if (data.folderId != null && data.folderId != "")
            {
                folderId = data.folderId;
                if (folderId.Trim() != "")
                {
                    // Only codes of length 5, 9, 13, 17 or 21 (measured before trimming) are kept,
                    // and they lose their first character, so a 9-character code becomes its last
                    // 8. Any other length clears the folder, so no name is looked up.
                    if (folderId.Length == 5 || folderId.Length == 9 || folderId.Length == 13 || folderId.Length == 17 || folderId.Length == 21)
                    {
                        folderId = folderId.Substring(1, folderId.Length - 1);
                    }
                    else
                    {
                        folderId = "";
                    }
                }
                if (folderId.Trim() != "")
                {
                    strSQL = "select MC0000 from zplistinfofolder where BM0000='" + ToSqlText(folderId) + "'";
                    o = beta.ExecuteScalar(strSQL);
                    // A missing row or a NULL name leaves folderIdName empty.
                    if (!(Convert.IsDBNull(o)) && o != null)
                    {
                        folderIdName = o.ToString();
                    }
                }
            }
            //设定维护人包括自己本身
            string folderId1 = user.UserID + ",", folderIdName1 = "";
            // The share flag defaults to "0" when ishare is absent or blank.
            string share1 = "0";
            // Any exception while reading CreUser, sharelist or ishare is swallowed. The lists
            // keep whatever they held at that point, and the other values keep their defaults.
            try
            {
                // Names are appended untrimmed. For example, user 7 with CreUser ["3", " 3", "7"]
                // gives "7,3,".
                if (data.CreUser != null)
                {
                    foreach (string zname in data.CreUser)
                    {
                        // Membership is tested on the trimmed name between commas, so a repeat is
                        // skipped and the current user is never added twice.
                        if (zname.ToString().Trim() != "" && ("," + folderId1).IndexOf("," + zname.ToString().Trim() + ",") < 0)
                        {
                            folderId1 = folderId1 + zname.ToString() + ",";
                        }
                    }
                }
                // The share list is built the same way but starts empty, so with no entries
                // MapShareList is stored as an empty string.
                if (data.sharelist != null)
                {
                    foreach (string zname in data.sharelist)
                    {//没加选人的值为""，加了选人的值为","
                        if (zname.ToString().Trim() != "" && ("," + folderIdName1).IndexOf("," + zname.ToString().Trim() + ",") < 0)
                        {
                            folderIdName1 = folderIdName1 + zname.ToString() + ",";
                        }
                    }
                }
                if (data.ishare != null && data.ishare.ToString() != "")
                {
                    share1 = data.ishare.ToString();
                }
            }
            catch (Exception)
            {
            }
            // A non-null id selects the update path.
            if (data.id != null)
            {
                //修改，判断是否有权限
                if (user.UserID != -99)
                {
                    // An entry may be edited when it has no maintainers or when the user's ID
                    // occurs in the list as a whole comma-delimited item.
                    strSQL = "select count(1) from zplistinfo where id=" + ToSqlNumber(data.id) + " and (isnull(MapMaintenanceUser,'')='' or ','+isnull(MapMaintenanceUser,'') like '%," + user.UserID.ToString() + ",%')";
                    // A count of 0 means the row is missing or its maintainers exclude the user,
                    // and the method returns status false before any change.
                    if (beta.ExecuteScalar(strSQL).ToString() == "0")
                    {
                        return new SelsaRio.Entity.BaseEntity<string, string>()
                        {
                            status = false,
                            data = "",
                            message = "这个Mapping设置了维护人，只有维护人才能修改"
                        };
                    }
                }
                // The update replaces the stored maintainer list with the new one and leaves the
                // creator, creation date and flag columns untouched.
                strSQL = "update zplistinfo set FolderName='" + ToSqlText(folderIdName) + "',Title='" + ToSqlText(data.title) + "',FolderID='" + ToSqlText(folderId) +
                     "',MapMaintenanceUser='" + ToSqlText(folderId1) + "',MapShareList='" + ToSqlText(folderIdName1) + "',MapShare=" + ToSqlNumber(share1) + " where ID=" + ToSqlNumber(data.id);
                beta.ExecuteNonQuery(strSQL);
            }
            else
            {//新增     
                // A new row records the current user as A0188, sets both dates to server time and
                // fixes Active, Status, Mapping and MapStyle to constants.
                strSQL = "insert into zplistinfo (FolderName,Title,A0188,CreDate,LastDate,FolderID,Active,Status,Mapping,MapMaintenanceUser,MapShareList,MapShare,MapStyle) values ('" +
                ToSqlText(folderIdName) + "','" + ToSqlText(data.title) + "'," + user.UserID.ToString() + ",getdate(),getdate(),'" + ToSqlText(folderId) + "',1,1,1,'" + ToSqlText(folderId1) + "','" + ToSqlText(folderIdName1) + "'," + ToSqlNumber(share1) + ",2)";
                beta.ExecuteNonQuery(strSQL);
            }

            // Success is returned without checking how many rows the update or insert changed.
            return new SelsaRio.Entity.BaseEntity<string, string>()
            {
                status = true,
                message = "",
                data = ""
            };

        }

        private static string ToSqlText(object value)
        {
            // Doubling single quotes keeps text inside a quoted SQL literal, so it's becomes
            // it''s. A null value becomes an empty string.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        private static string ToSqlNumber(object value)
        {
            long number;
            // Only values that parse as a long pass through, written in invariant form. So "12"
            // stays 12, while "abc" or "1.5" becomes NULL, and a non-numeric share flag stores
            // NULL.
            return value != null && long.TryParse(value.ToString(), out number) ? number.ToString(System.Globalization.CultureInfo.InvariantCulture) : "NULL";
        }
    }
}
