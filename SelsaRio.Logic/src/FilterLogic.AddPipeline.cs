/*
 * Stores and removes saved quick filters in the QuickFilterMaster table. AddPipelineQueryFilter
 * splits an ampersand-separated query string into key/value pairs. It maps a fixed set of keys
 * onto paired columns F1 to F12, each holding the value plus a flag of 1, and packs the other keys
 * into F19. It then inserts one row and returns its new identity. The two delete methods remove a
 * row by ID only when QCreUser equals user.UserID.
 */
using System;
using LsDataAccess;
using System.Data.SqlClient;
using SelsaRio.Core;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    public partial class FilterLogic : BaseLogic
    {
        /// <summary>
        /// Returns an&lt;bool, int&gt;: true with the new row ID when the scalar is non-null,
        /// otherwise false with 0.
        /// </summary>
        public object AddPipelineQueryFilter(dynamic data)
        {
            TDataAccess db = new TDataAccess();
            string sql = "";
            string fld = "";
            string fldvlu = "";
            string otFldValu = "";
            string otVlu = "";

            // data.query is expected as key=value pairs joined by '&', for example
            // "jobStatus__eq=open&tags=x".
            string str = data.query.ToString();

            string[] strdata = str.Split('&');
            foreach(string item in strdata)
            {
                try
                {
                    // IndexOf greater than 0 skips items with no '=' and items whose key would be
                    // empty (a leading '=').
                    if (item.IndexOf("=") > 0)
                    {
                        // The value is everything after the first '=', so "tags=a=b" yields "a=b";
                        // single quotes are doubled for the SQL string literal.
                        string v = item.Substring(item.IndexOf("=") + 1, item.Length - 1 - item.IndexOf("=")).Replace("'", "''");

                        // A blank value drops the whole pair, so an empty field never gets a
                        // column.
                        if (v.Trim() == "") continue;

                        string k = item.Substring(0, item.IndexOf("="));

                        // Each recognized key appends a column pair to fld and a quoted value plus
                        // 1 to fldvlu; both grow in the same order, so columns and values stay
                        // aligned in the insert.
                        if (k == "jobStatus__eq")
                        {
                            fld = fld + "F1,F1C,";
                            fldvlu = fldvlu + "'" + v + "',1,";
                        }
                        else if (k == "cStatus")
                        {
                            fld = fld + "F2,F2C,";
                            fldvlu = fldvlu + "'" + v + "',1,";
                        }
                        else if (k == "client__name__icontains")
                        {
                            fld = fld + "F3,F3C,";
                            fldvlu = fldvlu + "'" + v + "',1,";
                        }
                        else if (k == "tags")
                        {
                            fld = fld + "F4,F4C,";
                            fldvlu = fldvlu + "'" + v + "',1,";
                        }
                        else if (k == "client__industry__id__eq")
                        {
                            fld = fld + "F5,F5C,";
                            fldvlu = fldvlu + "'" + v + "',1,";
                        }
                        else if (k == "client__industry_text")
                        {
                            fld = fld + "F6,F6C,";
                            fldvlu = fldvlu + "'" + v + "',1,";
                        }
                        else if (k == "function_id")
                        {
                            fld = fld + "F7,F7C,";
                            fldvlu = fldvlu + "'" + v + "',1,";
                        }
                        else if (k == "function_name")
                        {
                            fld = fld + "F8,F8C,";
                            fldvlu = fldvlu + "'" + v + "',1,";
                        }
                        else if (k == "jobTitle__icontains")
                        {
                            fld = fld + "F9,F9C,";
                            fldvlu = fldvlu + "'" + v + "',1,";
                        }
                        else if (k == "PResponse")
                        {
                            fld = fld + "F10,F10C,";
                            fldvlu = fldvlu + "'" + v + "',1,";
                        }
                        else if (k == "team_id")
                        {
                            fld = fld + "F11,F11C,";
                            fldvlu = fldvlu + "'" + v + "',1,";
                        }
                        else if (k == "team_text")
                        {
                            fld = fld + "F12,F12C,";
                            fldvlu = fldvlu + "'" + v + "',1,";
                        }
                        else if (k.Trim() != "" && v.Trim() != "" && k.Trim() != "ordering" && k.Trim() != "team_type" && k.Trim() != "paginate_by" && k.Trim() != "QuickFilterMasterID" && k.Trim()!="location_text" && k.Trim()!= "user_text" && k.Trim() != "page" && k.Trim() != "pages" && k.Trim() != "roles")
                        {
                            // Unmapped keys, apart from the excluded paging and display keys, are
                            // kept as raw "key=value&" text; "foo=1" and "bar=2" give
                            // "foo=1&bar=2&".
                            otFldValu = otFldValu + item.Replace("'", "''") + "&";
                        }
                    }                    
                }
                catch (Exception e)
                {

                }
            }

            // F19 is written only when at least one leftover pair was collected.
            if (otFldValu.Trim() != "")
            {
                fld = fld + "F19,F19C,";
                fldvlu = fldvlu + "'" + otFldValu.Trim() + "',1,";
            }

            // Drops the trailing comma that every append leaves on both lists.
            fld = fld.Substring(0, fld.Length - 1);
            fldvlu = fldvlu.Substring(0, fldvlu.Length - 1);

            int n = 1;
            // QVisible is 1, QType is 33 and ParentBM is 'ROOT'; the trailing select @@IDENTITY
            // makes ExecuteScalar return the inserted row's ID.
            sql = "insert into QuickFilterMaster (QName,QVisible,QCreUser,QCreDate,QType,ParentBM," + fld + ") values ('" + data.name.ToString().Replace("'", "''") + "'," + n.ToString() + "," + user.UserID.ToString()
                + ",getdate(),33,'ROOT'," + fldvlu+ "); select @@IDENTITY";

            object idx = db.ExecuteScalar(sql);

            if (idx != null)
            {
                return new an<bool, int>(true, int.Parse(idx.ToString()));
            }
            else
            {
                return new an<bool, int>(false, 0);
            }
        }

        /// <summary>
        /// Returns true and echoes data.id whether or not a row matched the ID and creator.
        /// </summary>
        public object DelListQueryFilter(dynamic data)
        {
            TDataAccess db = new TDataAccess();
            string sql = "";

            // Parsing to long makes a non-numeric id throw before any SQL runs.
            long id = long.Parse((string)data.id.ToString());
            sql = "delete from QuickFilterMaster where ID=" + id.ToString() + " and QCreUser=" + user.UserID.ToString();

            db.ExecuteNonQuery(sql);

            return new an<bool, object>(true, data.id);
        }

        /// <summary>
        /// Same deletion as DelListQueryFilter, on the same table and with the same creator check.
        /// </summary>
        public object DelToDoQueryFilter(dynamic data)
        {
            TDataAccess db = new TDataAccess();
            string sql = "";

            long id = long.Parse((string)data.id.ToString());
            sql = "delete from QuickFilterMaster where ID=" + id.ToString() + " and QCreUser=" + user.UserID.ToString();

            db.ExecuteNonQuery(sql);

            return new an<bool, object>(true, data.id);
        }

    }
}
