/*
 * Turns the query string in the dynamic payload into one new QuickFilterMaster row and returns the
 * new row's identity. The loop builds a column list and a matching value list in the same order,
 * and one scalar batch then runs the insert and reads the identity.
 */
using System;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.UI.Model;
using LsDataAccess;
namespace SelsaRio.Logic
{
    /// <summary>
	/// Business Logic for [QuickFilterMaster] table.
	/// </summary>
    public partial class FilterLogic : BaseLogic
    {
        //新增一个快速查询
        public object AddToDoQueryFilter(dynamic data)
        {
            TDataAccess ta = new TDataAccess();
            string cs = "";
            string fields = "";
            string values = "";
            string query = data.query.ToString();
            // Units are split on '&'. For example, "team_id=3&category=a" builds fields
            // "F1,F1C,F5,F5C," and values "'3',1,'a',1,".
            foreach (string unit in query.Split('&'))
            {
                int index = unit.IndexOf("=");
                // A unit with no '=', or with '=' first, is skipped, as is any key not listed
                // below. A repeated key adds its columns twice.
                if (index > 0)
                {
                    // The value is everything after the first '=', so "k=b=c" gives "b=c". Single
                    // quotes are doubled inside the literal.
                    string val = unit.Substring(index + 1, unit.Length - 1 - index);
                    string key = unit.Substring(0, index);
                    if (key == "team_id")
                    {
                        fields += "F1,F1C,";
                        values = values + "'" + val.Replace("'", "''") + "',1,";
                    }
                    else if (key == "team_text")
                    {
                        fields += "F2,F2C,";
                        values = values + "'" + val.Replace("'", "''") + "',1,";
                    }
                    else if (key == "user_id")
                    {
                        fields += "F3,F3C,";
                        values = values + "'" + val.Replace("'", "''") + "',1,";
                    }
                    else if (key == "date__this_week")
                    {
                        fields += "F4,F4C,";
                        values = values + "'" + val.Replace("'", "''") + "',1,";
                    }
                    else if (key == "category")
                    {
                        fields += "F5,F5C,";
                        values = values + "'" + val.Replace("'", "''") + "',1,";
                    }
                    else if (key == "done__eq")
                    {
                        fields += "F6,F6C,";
                        values = values + "'" + val.Replace("'", "''") + "',1,";
                    }
                    else if (key == "addedBy__eq")
                    {
                        fields += "F7,F7C,";
                        values = values + "'" + val.Replace("'", "''") + "',1,";
                    }
                }
            }
            // If no key was recognised, this returns false and 0 without running any SQL.
            if (fields.Trim() == "") return new an<bool, int>(false, 0);
            // Drops the trailing comma from both lists. Values gets one entry per field pair, so
            // it is never empty here.
            fields = fields.Substring(0, fields.Length - 1);
            values = values.Substring(0, values.Length - 1);
            string name = Convert.ToString((object)data.name).Replace("'", "''");
            // QType is fixed at 5 and ParentBM at 'ROOT', and the creator comes from user.UserID.
            // @@IDENTITY is the scalar the batch returns.
            cs = "insert into QuickFilterMaster (QName,QVisible,QCreUser,QCreDate,QType,ParentBM," + fields + ") values ('" + name + "',1," + user.UserID.ToString() + ",getdate(),5,'ROOT'," + values + "); select @@IDENTITY";

            object result = ta.ExecuteScalar(cs);

            if (result != null)
            {
                // The scalar is parsed through its string form.
                return new an<bool,int>(true, int.Parse(result.ToString()));
            }
            else
            {
                return new an<bool, int>(false, 0);
            }
        }
    }
}
