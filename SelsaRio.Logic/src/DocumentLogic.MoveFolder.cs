/*
 * Assigns a list record to a folder. The incoming folder id is trimmed by dropping its first
 * character when its length is 5, 9, 13, 17 or 21, and any other length clears it. The folder's
 * name is then looked up in the folder table, and both values are written onto the list row.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;


using Newtonsoft.Json.Linq;

using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class DocumentLogic : BaseLogic
    {        
        public Entity.BaseEntity<string, string> MoveDocumentFolder(dynamic data)
        {
            LsDataAccess.TDataAccess DataAccess = new LsDataAccess.TDataAccess();
            string sql = "";
            string folderid = "";
            string foldername = "";

            if (data.folderid != null && data.folderid != "")
            {
                folderid = data.folderid;
            }

            if (folderid.Trim() != "")
            {
                // Example: a 9-character id keeps its last 8 characters, while an 8-character id
                // becomes empty, so both folder columns are cleared.
                if (folderid.Length == 5 || folderid.Length == 9 || folderid.Length == 13 || folderid.Length == 17 || folderid.Length == 21)
                {
                    folderid = folderid.Substring(1, folderid.Length - 1);
                }
                else
                {
                    folderid = "";
                }
            }

            if (folderid.Trim() != "")
            {
                sql = "select MC0000 from zplistinfofolder where BM0000='" + folderid.Replace("'", "''") + "'";
                object thisobj = DataAccess.ExecuteScalar(sql);
                // If no folder row matches, foldername stays empty, but folderid is still written.
                if (!Convert.IsDBNull(thisobj) && thisobj != null)
                {
                    foldername = thisobj.ToString();
                }
            }

            string listid = data.listid.ToString();
            sql = "update zplistinfo set FolderName='" + foldername.Replace("'", "''") + "',FolderID='" + folderid.Replace("'", "''") + "' where ID='" + listid.Replace("'", "''") + "'";
            DataAccess.ExecuteNonQuery(sql);

            // Success is returned no matter how many rows the update changed.
            return new Entity.BaseEntity<string, string>
            {
                status = true,
                message = "",
                data = ""
            };
        }
    }
}
