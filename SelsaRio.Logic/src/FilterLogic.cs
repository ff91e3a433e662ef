/*
 * Converts saved candidate and company filters into lists for the caller, into stored rows, and
 * into SQL condition text. Each saved filter is one table row whose numbered value columns Fn are
 * paired with flag columns FnC, and a value counts only when its flag reads "1". GetFilter and
 * GetCompanyQueryFilter turn such rows into QueryItem keys. AddFilter writes candidate QueryItem
 * keys back into the same columns, and GetQuickFilter turns one stored candidate row into a
 * where-style condition. Fixed entries with negative ids come before the saved filters in both
 * lists, with counts read from GlobalView or from per-user count tables.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.PageModels;

namespace SelsaRio.Logic
{
    public partial class FilterLogic : BaseLogic
    {
        /// <summary>
        /// Prepares a value for use inside a single-quoted SQL literal: null becomes the empty
        /// string and each ' is doubled, so O'Brien becomes O''Brien. The caller still writes the
        /// surrounding quotes.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the value rewritten in invariant form when it parses as a decimal, otherwise
        /// null, and callers treat null as a missing bound. With NumberStyles.Number, " 20,000.50 "
        /// gives "20000.50", while "abc" or "" gives null. The result is placed into SQL without
        /// quotes.
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            return null;
        }

        /// <summary>
        /// Keeps only the comma-separated items that parse as whole numbers and joins them again,
        /// so "3, x ,5" gives "3,5" and a list with no numbers gives "". The value must not be
        /// null; callers check for blank text first and leave the clause out when the result is
        /// empty.
        /// </summary>
        private static string SqlNumberList(string value)
        {
            List<string> items = new List<string>();
            foreach (string item in value.Split(','))
            {
                long number;
                if (long.TryParse(item.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                {
                    items.Add(number.ToString(CultureInfo.InvariantCulture));
                }
            }
            return string.Join(",", items.ToArray());
        }

        /// <summary>
        /// Builds the candidate filter list: fixed entries -8888 and -8889, then each saved root
        /// filter of the current user in the order the query returns them. The UserID argument is
        /// used only for the -8889 count lookup; the saved filters and the -8888 owner condition
        /// use user.UserID instead.
        /// </summary>
        public List<Filter> GetFilter(int UserID)
        {
            List<Filter> list = new List<Filter>();

            LsDataAccess.TDataAccess daccess = new LsDataAccess.TDataAccess();
            string sql = "";
            Filter tfilter;

            tfilter = new Filter();
            // The -8888 count is taken as it stands from GlobalView; nothing in this method loads
            // it.
            tfilter.count = GlobalView.Flag8888CVCount;
            tfilter.favorite = true;
            tfilter.id = -8888;
            tfilter.name = "我的候选人";
            tfilter.type = "candidate";
            // Restricts this entry to candidates owned by the current user.
            tfilter.QueryItem.Add("owner__eq", user.UserID);
            list.Add(tfilter);

            // Zero means the count is not loaded yet, so it is queried and cached in GlobalView. A
            // user whose real count is 0 is therefore queried again on every call.
            if (GlobalView.Flag8889CVCount == 0)
            {
                sql = "select isnull(CVCount,0) from KeyCVCount8889 where A0188=" + UserID.ToString();
                object cobj = daccess.ExecuteScalar(sql);
                // No row gives null and a null column gives DBNull; both fall back to "0" so
                // int.Parse below always gets a number.
                if (Convert.IsDBNull(cobj) || cobj==null)
                {
                    cobj = "0";
                }
                GlobalView.Flag8889CVCount = int.Parse(cobj.ToString());
            }
            tfilter = new Filter();
            tfilter.count = GlobalView.Flag8889CVCount;
            tfilter.favorite = true;
            tfilter.id = -8889;
            tfilter.name = "所有人才";
            tfilter.type = "candidate";
            list.Add(tfilter);

            // Only root filters (ParentBM='ROOT') of the current user are read. The isnull
            // defaults turn an empty count or empty F18–F20 columns into 0 or "" instead of
            // DBNull.
            sql = "select ID,QName,isnull(CVCount,0) CVCount,F1,F1C,F2,F2C,F3,F3C,F4,F4C,F5,F5C,F6,F6C,F7,F7C,F8,F8C,F9,F9C,F10,F10C,F11,F11C,F12,F12C,F13,F13C,F14,F14C,F15,F15C,F16,F16C,F17,F17C,isnull(F18,'') F18,isnull(F18C,0) F18C,isnull(F19,'') F19,isnull(F19C,0) F19C,isnull(F20,'') F20,isnull(F20C,0) F20C from QuickResumeFilterMaster where QCreUser=" + user.UserID.ToString() + " and ParentBM='ROOT'";
            System.Data.DataView dv = daccess.ExecuteWithQuery(sql).Tables[0].DefaultView;

            foreach (System.Data.DataRowView row in dv)
            {
                // Any exception for a row, such as a non-numeric id, birth-year bound or owner,
                // silently drops that one filter. The other rows are still added.
                try
                {
                    tfilter = new Filter();
                    tfilter.count = int.Parse(row["CVCount"].ToString());
                    tfilter.favorite = false;
                    tfilter.id = int.Parse(row["ID"].ToString());
                    tfilter.name = row["QName"].ToString();
                    tfilter.type = "candidate";

                    // F2 holds a birth-year range as "from-to", so "1980-1990" gives year_gt 1980
                    // and year_lt 1990. Split always returns at least one part, so a blank or
                    // non-numeric lower part makes int.Parse throw and the row is skipped.
                    if (row["F2C"].ToString() == "1")
                    {
                        string[] arr_age = row["F2"].ToString().Split('-');
                        if (arr_age.Length > 0)
                        {
                            tfilter.QueryItem.Add("dateOfBirth__year_gt", int.Parse(arr_age[0].ToString()));
                        }
                        // A value without '-', such as "1980", yields only the lower bound.
                        if (arr_age.Length > 1)
                        {
                            tfilter.QueryItem.Add("dateOfBirth__year_lt", int.Parse(arr_age[1].ToString()));
                        }
                    }
                    if (row["F5C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("company_name", row["F5"].ToString());
                    }
                    if (row["F6C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("school__icontains", row["F6"].ToString());
                    }
                    if (row["F7C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("gender", row["F7"].ToString());
                    }
                    if (row["F8C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("tags", row["F8"].ToString());
                    }
                    if (row["F9C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("city_text", row["F9"].ToString());
                    }
                    if (row["F12C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("title__icontains", row["F12"].ToString());
                    }
                    if (row["F13C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("note", row["F13"].ToString());
                    }
                    if (row["F14C"].ToString() == "1")
                    {
                        // F14 holds a salary range in the same "from-to" form as F2, but here the
                        // bounds stay strings. "20-50" gives annualSalary__gte "20" and __lte "50"
                        // with no number check.
                        string[] arr = row["F14"].ToString().Split('-');
                        if (arr.Length > 0)
                        {
                            tfilter.QueryItem.Add("annualSalary__gte", arr[0].ToString());
                        }
                        if (arr.Length > 1)
                        {
                            tfilter.QueryItem.Add("annualSalary__lte", arr[1].ToString());
                        }
                    }
                    if (row["F15C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("keyword", row["F15"].ToString());
                    }
                    if (row["F16C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("industry_name", row["F16"].ToString());
                    }
                    if (row["F17C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("function_name", row["F17"].ToString());
                    }
                    if (row["F19C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("status__eq", row["F19"].ToString());
                    }
                    if (row["F20C"].ToString() == "1")
                    {
                        // F20 must hold a single owner id here; a list such as "3,5" fails
                        // int.Parse and the whole row is dropped.
                        tfilter.QueryItem.Add("owner__eq", int.Parse(row["F20"].ToString()));
                    }
                    // The stored row id is also placed among the query items, in addition to the
                    // id field.
                    tfilter.QueryItem.Add("QuickResumeFilterMasterID", int.Parse(row["ID"].ToString()));
                    list.Add(tfilter);
                }
                catch (Exception)
                {
                }
            }

            return list;
        }

        /// <summary>
        /// Stores a candidate filter as a new root row of QuickResumeFilterMaster and returns an
        /// anonymous object with result true and the new id. Each recognised QueryItem key adds one
        /// value column plus its flag set to 1, using the same column mapping GetFilter reads back.
        /// Keys it does not recognise are not stored.
        /// </summary>
        public object AddFilter(Filter filter)
        {
            LsDataAccess.TDataAccess daccess = new LsDataAccess.TDataAccess();
            string sql = "";

            string sqlfield = "";
            string sqlvalues = "";

            // The birth-year range is stored only when both bounds exist, so year_gt 1980 and
            // year_lt 1990 become F2='1980-1990'. Convert.ToString turns a null bound into an
            // empty part.
            if (filter.QueryItem.ContainsKey("dateOfBirth__year_gt") && filter.QueryItem.ContainsKey("dateOfBirth__year_lt"))
            {
                sqlfield = sqlfield + "F2,F2C,";
                sqlvalues += "'" + SqlText(Convert.ToString(filter.QueryItem["dateOfBirth__year_gt"])) + "-" + SqlText(Convert.ToString(filter.QueryItem["dateOfBirth__year_lt"])) + "',1,";
            }
            if (filter.QueryItem.ContainsKey("company_name"))
            {
                sqlfield = sqlfield + "F5,F5C,";
                sqlvalues += "'" + SqlText(filter.QueryItem["company_name"].ToString()) + "',1,";
            }
            if (filter.QueryItem.ContainsKey("school__icontains"))
            {
                sqlfield = sqlfield + "F6,F6C,";
                sqlvalues += "'" + SqlText(filter.QueryItem["school__icontains"].ToString()) + "',1,";
            }
            if (filter.QueryItem.ContainsKey("gender"))
            {
                sqlfield = sqlfield + "F7,F7C,";
                sqlvalues += "'" + SqlText(filter.QueryItem["gender"].ToString()) + "',1,";
            }
            if (filter.QueryItem.ContainsKey("tags"))
            {
                sqlfield = sqlfield + "F8,F8C,";
                sqlvalues += "'" + SqlText(filter.QueryItem["tags"].ToString()) + "',1,";
            }
            if (filter.QueryItem.ContainsKey("city_text"))
            {
                sqlfield = sqlfield + "F9,F9C,";
                sqlvalues += "'" + SqlText(filter.QueryItem["city_text"].ToString()) + "',1,";
            }
            if (filter.QueryItem.ContainsKey("title__icontains"))
            {
                sqlfield = sqlfield + "F12,F12C,";
                sqlvalues += "'" + SqlText(filter.QueryItem["title__icontains"].ToString()) + "',1,";
            }
            if (filter.QueryItem.ContainsKey("note"))
            {
                sqlfield = sqlfield + "F13,F13C,";
                sqlvalues += "'" + SqlText(filter.QueryItem["note"].ToString()) + "',1,";
            }
            // Both salary bounds are required, and a single bound is not stored. The pair is saved
            // as "gte-lte", the form that GetFilter and GetQuickFilter split on '-'.
            if (filter.QueryItem.ContainsKey("annualSalary__gte") && filter.QueryItem.ContainsKey("annualSalary__lte"))
            {
                sqlfield = sqlfield + "F14,F14C,";
                sqlvalues += "'" + SqlText(filter.QueryItem["annualSalary__gte"].ToString()) + "-" + SqlText(filter.QueryItem["annualSalary__lte"].ToString()) + "',1,";
            }
            if (filter.QueryItem.ContainsKey("keyword"))
            {
                sqlfield = sqlfield + "F15,F15C,";
                sqlvalues += "'" + SqlText(filter.QueryItem["keyword"].ToString()) + "',1,";
            }
            if (filter.QueryItem.ContainsKey("industry_name"))
            {
                sqlfield = sqlfield + "F16,F16C,";
                sqlvalues += "'" + SqlText(filter.QueryItem["industry_name"].ToString()) + "',1,";
            }
            if (filter.QueryItem.ContainsKey("function_name"))
            {
                sqlfield = sqlfield + "F17,F17C,";
                sqlvalues += "'" + SqlText(filter.QueryItem["function_name"].ToString()) + "',1,";
            }
            if (filter.QueryItem.ContainsKey("status__eq"))
            {
                sqlfield = sqlfield + "F19,F19C,";
                sqlvalues += "'" + SqlText(filter.QueryItem["status__eq"].ToString()) + "',1,";
            }
            // The owner is written to F20 as text, and GetFilter later parses it back with
            // int.Parse.
            if (filter.QueryItem.ContainsKey("owner__eq"))
            {
                sqlfield = sqlfield + "F20,F20C,";
                sqlvalues += "'" + SqlText(filter.QueryItem["owner__eq"].ToString()) + "',1,";
            }

            // Removes the trailing comma left by the last pair. At least one recognised key is
            // needed: with none, both strings are empty and Substring throws
            // ArgumentOutOfRangeException before anything is inserted.
            sqlfield = sqlfield.Substring(0, sqlfield.Length - 1);
            sqlvalues = sqlvalues.Substring(0, sqlvalues.Length - 1);
            // QCreDate is written from DateTime.Now in the current culture's format. The batch
            // ends with select @@IDENTITY, so ExecuteScalar returns the last identity value the
            // session generated, which int.Parse turns into the returned id.
            sql = "insert into QuickResumeFilterMaster (QName,QVisible,QCreUser,QCreDate,QType,ParentBM," + sqlfield + ") values ('" + SqlText(filter.name) + "',1," + user.UserID.ToString() + ",'" + DateTime.Now.ToString() + "',1,'ROOT'," + sqlvalues + "); select @@IDENTITY";
            object cobj = daccess.ExecuteScalar(sql);

            return new { result = true, id = int.Parse(cobj.ToString()) };
        }

        /// <summary>
        /// Turns the stored filter row with the given ID into a SQL condition over ZPResumeInfo,
        /// joining the flagged columns with and. List items and salary bounds that are not numeric
        /// are dropped by the helpers, and text bounds are escaped with SqlText. The remaining
        /// columns go through TZPShareData.FormatQuickFilterItem with their target column name. An
        /// unknown ID, or a row with no usable columns, yields an empty string.
        /// </summary>
        private string GetQuickFilter(int ID)
        {
            string b = "";
            LsDataAccess.TDataAccess daccess = new LsDataAccess.TDataAccess();
            string sql = "";
            string[] arr;

            sql = "select F1,F1C,F2,F2C,F3,F3C,F4,F4C,F5,F5C,F6,F6C,F7,F7C,F8,F8C,F9,F9C,F10,F10C,F11,F11C,F12,F12C,F13,F13C,F14,F14C,F15,F15C,F16,F16C,F17,F17C,F18,F18C,F19,F19C,F20,F20C from QuickResumeFilterMaster where ID=" + ID.ToString();
            System.Data.SqlClient.SqlDataReader drts = daccess.ExecuteReader(sql);
            while (drts.Read())
            {
                // F18 is read as a folder id list and F20 as the owner (the user id AddFilter
                // stores from owner__eq), matched against the candidate's creator.
                if (drts["F18C"].ToString() == "1")
                {
                    if (drts["F18"].ToString().Trim() != "")
                    {
                        // An F18 value of "3, x,5" becomes FolderID in (3,5). If no item is a
                        // whole number, the clause is left out rather than producing an empty in
                        // ().
                        string folders = SqlNumberList(drts["F18"].ToString());
                        if (folders != "")
                        {
                            b = b + " and ( FolderID in (" + folders + "))";
                        }
                    }
                }
                if (drts["F20C"].ToString() == "1")
                {
                    if (drts["F20"].ToString().Trim() != "")
                    {
                        // Owners are matched against the resume's CreUser column, using the same
                        // list cleaning as the folders.
                        string owners = SqlNumberList(drts["F20"].ToString());
                        if (owners != "")
                        {
                            b = b + " and ( ZPResumeInfo.CreUser in (" + owners + "))";
                        }
                    }
                }
                if (drts["F2C"].ToString() == "1")
                {
                    if (drts["F2"].ToString().Trim() != "")
                    {
                        arr = drts["F2"].ToString().Trim().Split('-');
                        // Only a value with exactly one '-' is used. "1980-1990" gives between
                        // '1980' and '1990', "1980-" gives >= '1980' and "-1990" gives <= '1990'.
                        // "1980" or "1980-1990-2000" adds nothing. The bounds are compared as
                        // quoted text.
                        if (arr.Length == 2)
                        {
                            if (arr[0].ToString().Trim() != "" && arr[1].ToString().Trim() != "")
                            {
                                b = b + " and ( ZPResumeInfo.A0103 between '" + SqlText(arr[0].ToString().Trim()) + "' and '" + SqlText(arr[1].ToString().Trim()) + "') ";
                            }
                            else if (arr[0].ToString().Trim() != "")
                            {
                                b = b + " and ( ZPResumeInfo.A0103>='" + SqlText(arr[0].ToString().Trim()) + "' ) ";
                            }
                            else if (arr[1].ToString().Trim() != "")
                            {
                                b = b + " and ( ZPResumeInfo.A0103<='" + SqlText(arr[1].ToString().Trim()) + "' ) ";
                            }
                        }
                    }
                }
                if (drts["F3C"].ToString() == "1")
                {
                    if (drts["F3"].ToString().Trim() != "")
                    {
                        // These text columns are passed unchanged to
                        // TZPShareData.FormatQuickFilterItem with their target column (F3 to
                        // A0124, F5 to F4, F7 to A0102 and so on), and its output is appended as
                        // it comes back.
                        b += TZPShareData.FormatQuickFilterItem("A0124", drts["F3"].ToString());
                    }
                }
                if (drts["F5C"].ToString() == "1")
                {
                    if (drts["F5"].ToString().Trim() != "")
                    {
                        b += TZPShareData.FormatQuickFilterItem("F4", drts["F5"].ToString());
                    }
                }
                if (drts["F7C"].ToString() == "1")
                {
                    if (drts["F7"].ToString().Trim() != "")
                    {
                        b += TZPShareData.FormatQuickFilterItem("A0102", drts["F7"].ToString());
                    }
                }
                if (drts["F8C"].ToString() == "1")
                {
                    if (drts["F8"].ToString().Trim() != "")
                    {
                        b += TZPShareData.FormatQuickFilterItem("A9901", drts["F8"].ToString());
                    }
                }
                if (drts["F10C"].ToString() == "1")
                {
                    if (drts["F10"].ToString().Trim() != "")
                    {
                        b += TZPShareData.FormatQuickFilterItem("F2", drts["F10"].ToString());
                    }
                }
                if (drts["F11C"].ToString() == "1")
                {
                    if (drts["F11"].ToString().Trim() != "")
                    {
                        b += TZPShareData.FormatQuickFilterItem("A0202", drts["F11"].ToString());
                    }
                }
                if (drts["F12C"].ToString() == "1")
                {
                    if (drts["F12"].ToString().Trim() != "")
                    {
                        b += TZPShareData.FormatQuickFilterItem("A0206", drts["F12"].ToString());
                    }
                }
                if (drts["F14C"].ToString() == "1")
                {
                    if (drts["F14"].ToString().Trim() != "")
                    {
                        arr = drts["F14"].ToString().Trim().Split('-');

                        // Salary bounds are checked as numbers and written unquoted. "20-50" gives
                        // between 20 and 50, "abc-50" gives <= 50 and "20-" gives >= 20. A value
                        // with no usable bound adds nothing.
                        if (arr.Length == 2)
                        {
                            string salaryFrom = SqlNumber(arr[0].ToString().Trim());
                            string salaryTo = SqlNumber(arr[1].ToString().Trim());
                            if (salaryFrom != null && salaryTo != null)
                            {
                                b = b + " and ( ZPResumeInfo.A01099 between " + salaryFrom + " and " + salaryTo + ") ";
                            }
                            else if (salaryFrom != null)
                            {
                                b = b + " and ( ZPResumeInfo.A01099>=" + salaryFrom + " ) ";
                            }
                            else if (salaryTo != null)
                            {
                                b = b + " and ( ZPResumeInfo.A01099<=" + salaryTo + " ) ";
                            }
                        }
                    }
                }
                if (drts["F16C"].ToString() == "1")
                {
                    if (drts["F16"].ToString().Trim() != "")
                    {
                        b += TZPShareData.FormatQuickFilterItem("A0203", drts["F16"].ToString());
                    }
                }
                if (drts["F17C"].ToString() == "1")
                {
                    if (drts["F17"].ToString().Trim() != "")
                    {
                        b += TZPShareData.FormatQuickFilterItem("A0204", drts["F17"].ToString());
                    }
                }
                if (drts["F19C"].ToString() == "1")
                {
                    if (drts["F19"].ToString().Trim() != "")
                    {
                        b += TZPShareData.FormatQuickFilterItem("CVStatus", drts["F19"].ToString());
                    }
                }
            }
            drts.Close();
            daccess.Close();
            if (b.Trim() != "")
            {
                // Each clause built in this method starts with " and", so removing four characters
                // turns " and ( FolderID in (3,5))" into " ( FolderID in (3,5))". Text that is
                // only whitespace is returned unchanged.
                b = b.Substring(4, b.Length - 4);
            }
            return b;
        }

        /// <summary>
        /// Builds the client filter list: fixed entries with ids -8883 to -8889, ordered by the
        /// user's saved idlist or by a default order, followed by the user's saved company filters.
        /// The six ref strings carry the fixed entries' counts. They are refilled from
        /// KeyCustomerCount only while GlobalView.GlobalCustomerCountF1 is 0; otherwise the
        /// caller's values are used and must be accepted by int.Parse. The list is returned typed
        /// as object.
        /// </summary>
        public object GetCompanyQueryFilter(ref string strCU8889, ref string strCU8888, ref string strCU8887, ref string strCU8886, ref string strCU8884,ref string strCU8883)
        {
            List<company_filter> list = new List<company_filter>();

            LsDataAccess.TDataAccess daccess = new LsDataAccess.TDataAccess();
            string sql = "";
            company_filter tfilter = new company_filter();

            // idlist is a comma-separated list of fixed ids that decides both which fixed entries
            // appear and in what order.
            sql = "select idlist from KeyQueryFilterOrder where type='client' and A0188=" + user.UserID.ToString();
            object orderlist = daccess.ExecuteScalar(sql);

            // A missing row, DBNull or empty text selects the default order in the else branch.
            if (!Convert.IsDBNull(orderlist) && orderlist != null && orderlist.ToString()!="")
            { 
                //所有客户，合计，我的客户，合计
                if (GlobalView.GlobalCustomerCountF1 == 0)
                {
                    int flag = 0;
                    // Count columns map to the ref strings as F1 to strCU8888, F2 to strCU8887, F3
                    // to strCU8889, F4 to strCU8886, F5 to strCU8884 and F6 to strCU8883. isnull
                    // turns empty counts into 0.
                    sql = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F5,0) F5,isnull(F6,0) F6 from KeyCustomerCount where A0188=" + user.UserID.ToString();

                    System.Data.SqlClient.SqlDataReader drs = daccess.ExecuteReader(sql);
                    while (drs.Read())
                    {
                        flag = 1;

                        strCU8888 = drs["F1"].ToString();
                        strCU8887 = drs["F2"].ToString();
                        strCU8889 = drs["F3"].ToString();
                        strCU8886 = drs["F4"].ToString();
                        strCU8884 = drs["F5"].ToString();
                        strCU8883 = drs["F6"].ToString();
                    }
                    drs.Close();
                    daccess.Close();
                    // When the user has no count row, an empty one is inserted and the ref strings
                    // keep the caller's values for this call. Later reads of that row return 0
                    // through isnull.
                    if (flag == 0)
                    {
                        sql = "insert into KeyCustomerCount (A0188) values (" + user.UserID.ToString() + ")";
                        daccess.ExecuteNonQuery(sql);
                    }
                } 
                // Entries are added in idlist order. Fixed ids that are not listed are omitted,
                // unknown ids are ignored, and an id listed twice is added twice.
                foreach (string orderid in orderlist.ToString().Split(','))
                {
                    // A blank item ends the loop, so "-8888,,-8889" shows only -8888; a trailing
                    // comma therefore causes no harm.
                    if (orderid.Trim() == "")
                    {
                        break;
                    }
                    if (orderid.Trim() == "-8885")
                    {
                        tfilter = new company_filter();
                        // The recently viewed entry has no stored count and always shows 0.
                        tfilter.count = 0;
                        tfilter.favorite = true;

                        tfilter.id = -8885;
                        tfilter.name = "我的最近浏览";
                        tfilter.type = "client";
                        list.Add(tfilter);
                    }
                    if (orderid.Trim() == "-8884")
                    {
                        tfilter = new company_filter();
                        tfilter.count = int.Parse(strCU8884);
                        tfilter.favorite = true;

                        tfilter.id = -8884;
                        tfilter.name = "我关注的客户";
                        tfilter.type = "client";
                        list.Add(tfilter);
                    }
                    if (orderid.Trim() == "-8888")
                    {
                        tfilter = new company_filter();
                        tfilter.count = int.Parse(strCU8888);
                        tfilter.favorite = true;

                        tfilter.id = -8888;
                        tfilter.name = "我的客户[已签约]";
                        tfilter.type = "client";
                        list.Add(tfilter);
                    }
                    if (orderid.Trim() == "-8887")
                    {
                        tfilter = new company_filter();
                        tfilter.count = int.Parse(strCU8887);
                        tfilter.favorite = true;

                        tfilter.id = -8887;
                        tfilter.name = "我的客户[开发中]";
                        tfilter.type = "client";
                        list.Add(tfilter);
                    }
                    if (orderid.Trim() == "-8886")
                    {
                        tfilter = new company_filter();
                        tfilter.count = int.Parse(strCU8886);
                        tfilter.favorite = true;

                        tfilter.id = -8886;
                        tfilter.name = "所有客户[已签约]";
                        tfilter.type = "client";
                        list.Add(tfilter);
                    }
                    // The training entry appears only when the training flag reads "1", even if
                    // its id is in idlist.
                    if (GlobalView.GetTrainingShhowFlagParam() == "1" && orderid.Trim() == "-8883")
                    {
                        tfilter = new company_filter();
                        tfilter.count = int.Parse(strCU8883);
                        tfilter.favorite = true;

                        tfilter.id = -8883;
                        tfilter.name = "培训客户";
                        tfilter.type = "client";
                        list.Add(tfilter);
                    } 
                    if (orderid.Trim() == "-8889")
                    {
                        tfilter = new company_filter();
                        tfilter.count = int.Parse(strCU8889);
                        tfilter.favorite = true;

                        tfilter.id = -8889;
                        tfilter.name = "所有的公司";
                        tfilter.type = "client";
                        list.Add(tfilter);
                    } 
                }
            }
            else
            {
                // Without a saved order, the fixed entries come as -8885, -8884, -8888, -8887,
                // -8886, then -8883 when training is shown, then -8889.
                tfilter = new company_filter();
                tfilter.count = 0;
                tfilter.favorite = true;

                tfilter.id = -8885;
                tfilter.name = "我的最近浏览";
                tfilter.type = "client";
                list.Add(tfilter);
                
                //所有客户，合计，我的客户，合计
                if (GlobalView.GlobalCustomerCountF1 == 0)
                {
                    // Same count refresh as in the ordered branch, with the same mapping from
                    // columns to parameters.
                    int flag = 0;
                    sql = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F5,0) F5,isnull(F6,0) F6 from KeyCustomerCount where A0188=" + user.UserID.ToString();

                    System.Data.SqlClient.SqlDataReader drs = daccess.ExecuteReader(sql);
                    while (drs.Read())
                    {
                        flag = 1;

                        strCU8888 = drs["F1"].ToString();
                        strCU8887 = drs["F2"].ToString();
                        strCU8889 = drs["F3"].ToString();
                        strCU8886 = drs["F4"].ToString();
                        strCU8884 = drs["F5"].ToString();
                        strCU8883 = drs["F6"].ToString();
                    }
                    drs.Close();
                    daccess.Close();
                    if (flag == 0)
                    {
                        sql = "insert into KeyCustomerCount (A0188) values (" + user.UserID.ToString() + ")";
                        daccess.ExecuteNonQuery(sql);
                    }
                }

                tfilter = new company_filter();
                // These counts come from the ref strings, either refilled just above or as the
                // caller passed them in.
                tfilter.count = int.Parse(strCU8884);
                tfilter.favorite = true;

                tfilter.id = -8884;
                tfilter.name = "我关注的客户";
                tfilter.type = "client";
                list.Add(tfilter);

                tfilter = new company_filter();
                tfilter.count = int.Parse(strCU8888);
                tfilter.favorite = true;

                tfilter.id = -8888;
                tfilter.name = "我的客户[已签约]";
                tfilter.type = "client";
                list.Add(tfilter);
                tfilter = new company_filter();
                tfilter.count = int.Parse(strCU8887);
                tfilter.favorite = true;

                tfilter.id = -8887;
                tfilter.name = "我的客户[开发中]";
                tfilter.type = "client";
                list.Add(tfilter);
                tfilter = new company_filter();
                tfilter.count = int.Parse(strCU8886);
                tfilter.favorite = true;

                tfilter.id = -8886;
                tfilter.name = "所有客户[已签约]";
                tfilter.type = "client";
                list.Add(tfilter);
                if (GlobalView.GetTrainingShhowFlagParam() == "1")
                {
                    tfilter = new company_filter();
                    tfilter.count = int.Parse(strCU8883);
                    tfilter.favorite = true;

                    tfilter.id = -8883;
                    tfilter.name = "培训客户";
                    tfilter.type = "client";
                    list.Add(tfilter);
                } 
                tfilter = new company_filter();
                tfilter.count = int.Parse(strCU8889);
                tfilter.favorite = true;

                tfilter.id = -8889;
                tfilter.name = "所有的公司";
                tfilter.type = "client";
                list.Add(tfilter);
            }

            // Only company filters (QType=2) at the root of the current user are read, sorted by
            // colorder. isnull gives F14, F15 and F18–F20 defaults so their flag checks compare
            // against "0" instead of DBNull.
            sql = "select ID,QName,isnull(CVCount,0) CVCount,F1,F1C,F2,F2C,F3,F3C,F4,F4C,F5,F5C,F6,F6C,F7,F7C,F8,F8C,F9,F9C,F10,F10C,F11,F11C,F12,F12C,F13,F13C,F14,isnull(F14C,0) F14C,F15,isnull(F15C,0) F15C,F16,F16C,F17,F17C,isnull(F18,'') F18,isnull(F18C,0) F18C,isnull(F19,'') F19,isnull(F19C,0) F19C,isnull(F20,'') F20,isnull(F20C,0) F20C from QuickFilterMaster where QType=2 and QCreUser=" + user.UserID.ToString() + " and ParentBM='ROOT' order by colorder";
            System.Data.DataView dv = daccess.ExecuteWithQuery(sql).Tables[0].DefaultView;

            foreach (System.Data.DataRowView row in dv)
            {
                // As in GetFilter, any exception while reading a row drops only that filter.
                try
                { 
                    tfilter = new company_filter();
                    tfilter.count = int.Parse(row["CVCount"].ToString());
                    tfilter.favorite = false;

                    tfilter.id = int.Parse(row["ID"].ToString());
                    tfilter.name = row["QName"].ToString();
                    tfilter.type = "client";

                    if (row["F1C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("company_name", row["F1"].ToString());
                    }
                    if (row["F2C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("city_id", row["F2"].ToString());
                    }
                    if (row["F3C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("industry_name", row["F3"].ToString());
                    }
                    if (row["F4C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("type__eq", row["F4"].ToString());
                    }
                    if (row["F5C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("user_id", row["F5"].ToString());
                    }
                    if (row["F6C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("team_id", row["F6"].ToString());
                    }
                    if (row["F7C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("folder_id", row["F7"].ToString());
                    }
                    if (row["F8C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("ext1__icontains", row["F8"].ToString());
                    }
                    if (row["F9C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("ext2__icontains", row["F9"].ToString());
                    }
                    if (row["F10C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("ext3__icontains", row["F10"].ToString());
                    }
                    if (row["F11C"].ToString() == "1")
                    {
                        tfilter.QueryItem.Add("city_text", row["F11"].ToString());
                    }
                    if (row["F13C"].ToString() == "1")
                    {
                        // F13 to F15 are added only when they contain text, so a flagged but empty
                        // column adds no key.
                        if (!Convert.IsDBNull(row["F13"]) && row["F13"]!=null && row["F13"].ToString()!="") { tfilter.QueryItem.Add("bd__eq", row["F13"].ToString()); }
                    }
                    if (row["F14C"].ToString() == "1")
                    {
                        if (!Convert.IsDBNull(row["F14"]) && row["F14"] != null && row["F14"].ToString() != "") { tfilter.QueryItem.Add("Maintenance_eq", row["F14"].ToString()); }
                    }
                    if (row["F15C"].ToString() == "1")
                    {
                        if (!Convert.IsDBNull(row["F15"]) && row["F15"] != null && row["F15"].ToString() != "") { tfilter.QueryItem.Add("addedBy__eq", row["F15"].ToString()); }
                    }

                    // F19 holds extra conditions as key=value pairs joined by '&', so
                    // "stage=a+b&x=1" adds stage "a b" and x "1". A plus becomes a space unless
                    // the value contains "++", so "c++" stays "c++". Pairs without '=', with an
                    // empty key or with an empty value are skipped.
                    if (row["F19C"].ToString() == "1")
                    {
                        string param = row["F19"].ToString();
                         
                        foreach (string ext in param.Split('&'))
                        {
                            // An exception from one pair skips only that pair and leaves the rest
                            // of the filter intact.
                            try
                            {
                                if (ext.Trim() != "")
                                {
                                    int jj = ext.IndexOf("=");
                                    if (jj > 0)
                                    {
                                        string skey = ext.Substring(jj + 1, ext.Length - 1 - jj);
                                        string key = ext.Substring(0, jj);
                                        if (skey.Trim() != "" && key.Trim() != "")
                                        {
                                            if (skey.Trim().IndexOf("++") < 0)
                                            {
                                                skey = skey.Replace("+", " ");
                                            }
                                            tfilter.QueryItem.Add(key, skey);
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    // The row id is repeated among the query items under QuickFilterMasterID,
                    // matching the QuickResumeFilterMasterID key that candidate filters carry.
                    tfilter.QueryItem.Add("QuickFilterMasterID", int.Parse(row["ID"].ToString()));
                    list.Add(tfilter);
                }
                catch (Exception)
                {
                }

            }

            return list;
        }
    }
}
