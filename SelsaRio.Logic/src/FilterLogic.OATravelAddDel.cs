/*
 * Saves and deletes quick-filter rows for travel queries in QuickFilterMaster, always scoped to
 * the current user's ID. The add path turns an ampersand-separated query string into pairs of
 * filter columns, then inserts the row and returns its new identity. The delete path removes a row
 * by ID.
 */
using System;
namespace SelsaRio.Logic
{
    public partial class FilterLogic:BaseLogic
    {
        public object DelOATravelQueryFilter(dynamic data)
        {
            LsDataAccess.TDataAccess DBL = new LsDataAccess.TDataAccess();

            string sql = "";
            // The id is parsed as a long, so a non-numeric value throws before any SQL runs. The
            // QCreUser condition limits the delete to rows the current user created.
            sql = "delete from QuickFilterMaster where ID=" + long.Parse((string)data.id.ToString()).ToString() + " and QCreUser=" + user.UserID.ToString();
            DBL.ExecuteNonQuery(sql);
            // Success is reported whether or not any row matched.
            return new { success = true, id = data.id };
        }
        public object AddOATravelQueryFilter(dynamic data)
        {
            LsDataAccess.TDataAccess DBL = new LsDataAccess.TDataAccess();

            string sql = "";
            string Filters = "";
            string Filtercodes = "";

            string str = data.query.ToString();
            string[] ary = str.Split('&');
            for (int i = 0; i < ary.Length; i++)
            {
                // A pair with no '=', or one starting with '=', has dengyu of -1 or 0 and is
                // skipped.
                int dengyu = ary[i].IndexOf("=");
                if (dengyu > 0)
                {
                    // The value is everything after the first '=', with single quotes doubled for
                    // the SQL literal. For example, "traveltype=2" adds "F1,F1C," to Filters and
                    // "'2',1," to Filtercodes.
                    string str1 = ary[i].Substring(dengyu + 1, ary[i].Length - 1 - dengyu).Replace("'", "''");
                    string label = ary[i].Substring(0, dengyu);
                    // Unrecognised labels add nothing. A repeated label appends its columns twice.
                    if (label == "traveltype")
                    {
                        Filters = Filters + "F1,F1C,";
                        Filtercodes = Filtercodes + "'" + str1 + "',1,";
                    }
                    if (label == "team_id")
                    {
                        Filters = Filters + "F2,F2C,";
                        Filtercodes = Filtercodes + "'" + str1 + "',1,";
                    }
                    if (label == "user_id")
                    {
                        Filters = Filters + "F3,F3C,";
                        Filtercodes = Filtercodes + "'" + str1 + "',1,";
                    }
                    if (label == "lastDate__gt")
                    {
                        Filters = Filters + "F4,F4C,";
                        Filtercodes = Filtercodes + "'" + str1 + "',1,";
                    }
                    if (label == "lastDate__lt")
                    {
                        Filters = Filters + "F5,F5C,";
                        Filtercodes = Filtercodes + "'" + str1 + "',1,";
                    }
                    if (label == "team_text")
                    {
                        Filters = Filters + "F8,F8C,";
                        Filtercodes = Filtercodes + "'" + str1 + "',1,";
                    }
                }
            }
            // With no recognised keys, nothing is inserted.
            if(Filters.Trim()=="")
            {
                return new { success = false, id = 0 };
            }
            // This drops the trailing comma so both lists line up with the column and value lists
            // in the insert.
            Filters = Filters.Substring(0, Filters.Length - 1);
            Filtercodes = Filtercodes.Substring(0, Filtercodes.Length - 1);

            string name = Convert.ToString((object)data.name).Replace("'", "''");

            // Each row gets QVisible 1, QType 7 and ParentBM 'ROOT'. The trailing select returns
            // the new identity value.
            sql = "insert into QuickFilterMaster (QName,QVisible,QCreUser,QCreDate,QType,ParentBM," + Filters + ") values ('" + name + "'," + (1).ToString() + ","+user.UserID.ToString()+",getdate(),7,'ROOT'," + Filtercodes + "); select @@IDENTITY";

            object obj = DBL.ExecuteScalar(sql);
            if (obj != null)
            {
                return new { success = true, id = int.Parse(obj.ToString()),msg="搜索器保存成功" };
            }
            else
            {
                return new { success = false, id = 0, msg = "搜索器保存失败" };
            }
        }
    }
}
