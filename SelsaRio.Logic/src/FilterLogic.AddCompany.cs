/*
 * Turns a URL-style query string into a saved quick-filter row and returns whether it was stored,
 * along with its new ID. Each recognised key fills a fixed column pair, and any other meaningful
 * keys are bundled into one catch-all column. A single SQL batch both inserts the row and reads
 * back its identity.
 */
using System;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 筛选流程
    /// </summary>
    public partial class FilterLogic : BaseLogic
    {
        /// <summary>
        /// 公共客户快速筛选
        /// </summary>
        public object AddCompanyQueryFilter(dynamic data)
        {
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strSql = "";
            string fv = "";
            string ov = "";
            string otherf = "";
            // The query is split on '&' into key=value pairs, so a value that itself contains '&'
            // is cut into separate pairs.
            string query = data.query.ToString();
            string[] querys = query.Split('&');

            foreach (string q in querys)
            {
                int num = q.IndexOf("=");
                // A pair with no '=' or with an empty key (num is -1 or 0) is skipped.
                if (num > 0)
                {
                    // The value is everything after the first '=', with single quotes doubled for
                    // the SQL literal; for example, "city_id=5" gives num 7, f "city_id" and v
                    // "5".
                    string v = q.Substring(num + 1, q.Length - 1 - num).Replace("'", "''");
                    string f = q.Substring(0, num);

                    if (f == "company_name")
                    {
                        // Each recognised key appends a column pair (value column and its C
                        // column) to fv, and the quoted value plus the flag 1 to ov, keeping both
                        // lists in step.
                        fv += "F1,F1C,";
                        ov += "'" + v + "',1,";
                    }
                    else if (f == "city_id")
                    {
                        fv += "F2,F2C,";
                        ov += "'" + v + "',1,";
                    }
                    else if (f == "industry_name")
                    {
                        fv += "F3,F3C,";
                        ov += "'" + v + "',1,";
                    }
                    else if (f == "type__eq")
                    {
                        fv += "F4,F4C,";
                        ov += "'" + v + "',1,";
                    }
                    else if (f == "user_id")
                    {
                        fv += "F5,F5C,";
                        ov += "'" + v + "',1,";
                    }
                    else if (f == "team_id")
                    {
                        fv += "F6,F6C,";
                        ov += "'" + v + "',1,";
                    }
                    else if (f == "folder_id")
                    {
                        fv += "F7,F7C,";
                        ov += "'" + v + "',1,";
                    }
                    else if(f=="ext1__icontains")
                    {
                        fv += "F8,F8C,";
                        ov += "'" + v + "',1,";
                    }
                    else if (f == "ext2__icontains")
                    {
                        fv += "F9,F9C,";
                        ov += "'" + v + "',1,";
                    }
                    else if (f == "ext3__icontains")
                    {
                        fv += "F10,F10C,";
                        ov += "'" + v + "',1,";
                    }
                    else if (f == "city_text")
                    {
                        fv += "F11,F11C,";
                        ov += "'" + v + "',1,";
                    }
                    else if (f == "bd__eq" && v.Trim() != "")
                    {
                        fv += "F13,F13C,";
                        ov += "'" + v + "',1,";
                    }
                    else if (f == "Maintenance_eq" && v.Trim() != "")
                    {
                        fv += "F14,F14C,";
                        ov += "'" + v + "',1,";
                    }
                    else if (f == "addedBy__eq" && v.Trim() != "")
                    {
                        fv += "F15,F15C,";
                        ov += "'" + v + "',1,";
                    }
                    else if (f.Trim() != "" && v.Trim() != "" && f.Trim() != "ordering" && f.Trim() != "team_type" && f.Trim() != "paginate_by" && f.Trim() != "QuickFilterMasterID" && f.Trim() != "location_text" && f.Trim() != "user_text" && f.Trim() != "page" && f.Trim() != "byfilter")
                    {
                        // The raw pair is kept unescaped here; escaping happens once, when the
                        // whole string is stored.
                        otherf += q + "&";
                    }
                }
            }

            if (otherf.Trim() != "")
            {
                fv += "F19,F19C,";
                // The trailing '&' remains, because Trim only removes whitespace; for example,
                // "a=1&b=2" is stored as "a=1&b=2&".
                ov += "'" + otherf.Trim().Replace("'", "''") + "',1,";
            }

            // With no usable condition, nothing is inserted and ID 0 signals failure.
            if (fv.Trim() == "")
            {
                return new { FilterResult = false, QuickFilterMasterID = 0 };
            }

            // Removes the trailing comma left by the last appended pair in each list.
            fv = fv.Substring(0, fv.Length - 1);
            ov = ov.Substring(0, ov.Length - 1);

            int visible = 1;
            string qname = "" + data.name;
            // The row is saved as visible, with type 2, under parent 'ROOT' and the current user;
            // the trailing select returns the new identity in the same batch.
            strSql = "insert into QuickFilterMaster (QName,QVisible,QCreUser,QCreDate,QType,ParentBM," + fv + ") values ('" + qname.Replace("'", "''") + "'," + visible.ToString() + "," + user.UserID.ToString() + ",getdate(),2,'ROOT'," + ov + "); select @@IDENTITY";

            object obj = da.ExecuteScalar(strSql);
            // A null scalar means no ID came back, so the call reports failure.
            if (obj != null)
            {
                return new { FilterResult = true, QuickFilterMasterID = int.Parse(obj.ToString()) };
            }

            return new { FilterResult = false, QuickFilterMasterID = 0 };
        }
    }
}
