/*
 * Turns a query string from data.query into one new QuickFilterMaster row. Each recognised key
 * fills its own fixed pair of columns: the value column and a matching flag column set to 1.
 * Unrecognised keys are ignored. The folder name, the current user and fixed type markers complete
 * the row. An `an` value carries the outcome: true with the new row's identity, or false with 0.
 */
using LsDataAccess;
using System;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    public partial class FilterLogic : BaseLogic
    {
        public object AddCompanyMapQueryFilter(dynamic data)
        {
            TDataAccess da = new TDataAccess();
            string sql = "";
            string strField = "";
            string strValue = "";
            string para = data.query.ToString();

            string[] ps = para.Split('&');

            foreach (string p in ps)
            {
                // Only the first '=' splits a pair, so later '=' signs stay in the value. Pairs
                // with no '=' or an empty key (index 0) are skipped.
                var index = p.IndexOf("=");
                if (index > 0)
                {
                    // Example: "company_name=O'Neil" gives k "company_name" and v "O''Neil".
                    // Doubling the quote keeps v inside its SQL string literal.
                    string v = p.Substring(index+1, p.Length-1 - index).Replace("'", "''");
                    string k = p.Substring(0, index);
                    if (k == "company_name")
                    {
                        strField += "F1,F1C,";
                        strValue += "'" + v + "',1,";
                    }
                    else if (k == "city_id")
                    {
                        strField += "F2,F2C,";
                        strValue += "'" + v + "',1,";
                    }
                    else if (k == "industry_name")
                    {
                        strField += "F3,F3C,";
                        strValue += "'" + v + "',1,";
                    }
                    else if (k == "type__eq")
                    {
                        strField += "F4,F4C,";
                        strValue += "'" + v + "',1,";
                    }
                    else if (k == "user_id")
                    {
                        strField += "F5,F5C,";
                        strValue += "'" + v + "',1,";
                    }
                    else if (k == "team_id")
                    {
                        strField += "F6,F6C,";
                        strValue += "'" + v + "',1,";
                    }
                    else if (k == "folder_id")
                    {
                        strField += "F7,F7C,";
                        strValue += "'" + v + "',1,";
                    }
                    else if (k == "ext1__icontains")
                    {
                        strField += "F8,F8C,";
                        strValue += "'" + v + "',1,";
                    }
                    else if (k == "ext2__icontains")
                    {
                        strField += "F9,F9C,";
                        strValue += "'" + v + "',1,";
                    }
                    else if (k == "ext3__icontains")
                    {
                        strField += "F10,F10C,";
                        strValue += "'" + v + "',1,";
                    }
                    else if (k == "city_text")
                    {
                        strField += "F11,F11C,";
                        strValue += "'" + v + "',1,";
                    }
                    else if ((k == "status") && v.Trim() != "")
                    {
                        strField += "F12,F12C,";
                        strValue += "'" + v + "',1,";
                    }
                }
            }

            // If no key was recognised, the method returns false with 0 before any database call.
            if (strField.Trim() == "")
            {
                return new an<bool, int>(false, 0);
            }

            // Removes the trailing comma from both lists, e.g. "F1,F1C," becomes "F1,F1C", so each
            // list lines up with the fixed columns before it.
            strField = strField.Substring(0, strField.Length - 1);
            strValue = strValue.Substring(0, strValue.Length - 1);

            int ftype = 1;
            string ffolderName = data.name;
            // The second statement, select @@IDENTITY, makes the scalar result the identity of the
            // inserted row.
            sql = "insert into QuickFilterMaster (QName,QVisible,QCreUser,QCreDate,QType,ParentBM," + strField + ") values ('"
                + (ffolderName ?? "").Replace("'", "''") + "'," + ftype.ToString() + "," + user.UserID.ToString() + ",getdate(),11,'ROOT'," + strValue + "); select @@IDENTITY";

            object a = da.ExecuteScalar(sql);
            // A null scalar means no identity came back, so the method reports false with 0.
            if (a != null)
            {
                return new an<bool, int>(true, int.Parse(a.ToString()));
            }
            return new an<bool, int>(false, 0);
        }
    }
}
