/*
 * Builds the filter lists for the company and cold-call views, and saves a new list filter. Each
 * of the two readers first loads a per-user row of counts keyed by the current user's ID, and
 * inserts that row when it is missing. They then add fixed favourite entries with negative ids,
 * and after those the user's saved root-level QuickFilterMaster rows. Each saved row becomes a
 * query map built from its enabled F columns. The company reader passes its counts in and out
 * through ref strings, while the cold-call reader stores them in GlobalView fields. The writer
 * parses an ampersand-separated query string into a new QuickFilterMaster row and returns its
 * identity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using LsDataAccess;

namespace SelsaRio.Logic
{
    public partial class FilterLogic : BaseLogic
    {
        /// <summary>
        /// Returns a List of company_filter as object, ordered as: the recent entry (count 0), the
        /// favourite entry, the all-companies entry, then the saved filters with QType 11 in
        /// colorder order. Only strCU8884 and strCU8889 feed counts here. The other three ref
        /// strings are only filled from the count row for the caller. All five are left as passed
        /// in when no count row is read.
        /// </summary>
        public object GetCompanyMapQueryFilter(ref String strCU8889,ref String strCU8888,ref String strCU8887,ref String strCU8886,ref String strCU8884)
        {
            List<SelsaRio.Entity.Basic.company_filter> arrFilter = new List<SelsaRio.Entity.Basic.company_filter>();
            TDataAccess objDa = new TDataAccess();
            String strQuery = "";
            // Set to 1 when the count query returns a row, so a missing row can be created
            // afterwards.
            int iExists = 0;

            //0.我的最近浏览
            SelsaRio.Entity.Basic.company_filter item_Recent = new SelsaRio.Entity.Basic.company_filter();
            item_Recent.count = 0;
            item_Recent.favorite = true;
            item_Recent.id = -8885;
            item_Recent.name = "我的最近浏览";
            item_Recent.type = "client";
            arrFilter.Add(item_Recent);

            //+1.1我关注的公司
            if (GlobalView.GlobalCompanyMapCountF1 == 0)
            {
                // The count row is read and, if needed, created only when
                // GlobalView.GlobalCompanyMapCountF1 is 0. Otherwise the counts come entirely from
                // the caller's ref strings.
                iExists = 0;

                strQuery = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F5,0) F5 from KeyCompanyCount where A0188=" + user.UserID.ToString();
                SqlDataReader reader = objDa.ExecuteReader(strQuery);
                // isnull maps null columns to 0, so each ref string gets a digit string such as
                // "0" rather than an empty value. If several rows match, the last row read wins.
                while (reader.Read())
                {
                    iExists = 1;

                    // Columns are not assigned in order. F1 goes to strCU8888, F3 to strCU8889
                    // (all companies) and F5 to strCU8884 (favourites).
                    strCU8888 = reader["F1"].ToString();
                    strCU8887 = reader["F2"].ToString();
                    strCU8889 = reader["F3"].ToString();
                    strCU8886 = reader["F4"].ToString();
                    strCU8884 = reader["F5"].ToString();
                }
                // The reader is closed before the same data-access object runs the insert below.
                reader.Close();
                objDa.Close();

                // The new row carries only the user ID, so the count columns read back as 0
                // through isnull on later calls. In this call the ref strings keep the caller's
                // values.
                if (iExists == 0)
                {
                    strQuery = "insert into KeyCompanyCount (A0188) values (" + user.UserID.ToString() + ")";
                    objDa.ExecuteNonQuery(strQuery);
                }
            }

            SelsaRio.Entity.Basic.company_filter item_Myfavourite = new SelsaRio.Entity.Basic.company_filter();
            // Int32.Parse throws on a null, empty or non-numeric ref string. This applies in
            // particular when the count query is skipped and the caller passed such a value.
            item_Myfavourite.count = Int32.Parse(strCU8884);
            item_Myfavourite.favorite = true;
            item_Myfavourite.id = -8884;
            item_Myfavourite.name = "我关注的公司";
            item_Myfavourite.type = "client";
            arrFilter.Add(item_Myfavourite);


            //1.所有公司
            SelsaRio.Entity.Basic.company_filter item_All = new SelsaRio.Entity.Basic.company_filter();
            // Same parsing rule as the favourite count. For example, "0" from a new count row
            // gives a count of 0.
            item_All.count =Int32.Parse(strCU8889);
            item_All.favorite = true;
            item_All.id = -8889;
            item_All.name = "所有的公司";
            item_All.type = "client";
            arrFilter.Add(item_All);

            //2.查询设计
            strQuery = "select ID,QName,isnull(CVCount,0) CVCount,F1,F1C,F2,F2C,F3,F3C,F4,F4C,F5,F5C,F6,F6C,F7,F7C,F8,F8C,F9,F9C,F10,F10C,F11,F11C,F12,F12C,F13,F13C,F14,F14C,F15,F15C,F16,F16C,F17,F17C,isnull(F18,'') F18,isnull(F18C,0) F18C,isnull(F19,'') F19,isnull(F19C,0) F19C,isnull(F20,'') F20,isnull(F20C,0) F20C from QuickFilterMaster where QType=11 and QCreUser=" + user.UserID.ToString() + @" and ParentBM='ROOT' order by colorder";
            // The whole result set is loaded into a DataView. The loop below walks the rows in the
            // SQL colorder order.
            DataView dataFilter = objDa.ExecuteWithQuery(strQuery).Tables[0].DefaultView;
            foreach (DataRowView ItemFilter in dataFilter)
            {
                // Any exception while building one saved filter drops that filter, and the loop
                // moves on to the next row. For example, a CVCount or ID that does not parse as an
                // int skips the row.
                try
                {
                    SelsaRio.Entity.Basic.company_filter item = new SelsaRio.Entity.Basic.company_filter();
                    // CVCount is wrapped in isnull, so a null count becomes 0. The ID is parsed
                    // from its text form.
                    item.count = Int32.Parse(ItemFilter["CVCount"].ToString());
                    item.favorite = false;
                    item.id = Int32.Parse(ItemFilter["ID"].ToString());
                    item.name = ItemFilter["QName"].ToString();
                    item.type = "client";
                    // Each Fn value is added under its query key only when its matching FnC flag
                    // reads exactly "1". For example, F1C = 1 with F1 = "abc" adds company_name =
                    // "abc", while F1C = 0 or null adds nothing.
                    if (ItemFilter["F1C"].ToString() == "1")
                    {
                        item.QueryItem.Add("company_name", ItemFilter["F1"].ToString());
                    }

                    if (ItemFilter["F2C"].ToString() == "1")
                    {
                        item.QueryItem.Add("city_id", ItemFilter["F2"].ToString());
                    }

                    if (ItemFilter["F3C"].ToString() == "1")
                    {
                        item.QueryItem.Add("industry_name", ItemFilter["F3"].ToString());
                    }

                    if (ItemFilter["F4C"].ToString() == "1")
                    {
                        item.QueryItem.Add("type__eq", ItemFilter["F4"].ToString());
                    }

                    if (ItemFilter["F5C"].ToString() == "1")
                    {
                        item.QueryItem.Add("user_id", ItemFilter["F5"].ToString());
                    }

                    if (ItemFilter["F6C"].ToString() == "1")
                    {
                        item.QueryItem.Add("team_id", ItemFilter["F6"].ToString());
                    }

                    if (ItemFilter["F7C"].ToString() == "1")
                    {
                        item.QueryItem.Add("folder_id", ItemFilter["F7"].ToString());
                    }

                    if (ItemFilter["F8C"].ToString() == "1")
                    {
                        item.QueryItem.Add("ext1__icontains", ItemFilter["F8"].ToString());
                    }

                    if (ItemFilter["F9C"].ToString() == "1")
                    {
                        item.QueryItem.Add("ext2__icontains", ItemFilter["F9"].ToString());
                    }

                    if (ItemFilter["F10C"].ToString() == "1")
                    {
                        item.QueryItem.Add("ext3__icontains", ItemFilter["F10"].ToString());
                    }

                    if (ItemFilter["F11C"].ToString() == "1")
                    {
                        item.QueryItem.Add("city_text", ItemFilter["F11"].ToString());
                    }

                    // user_type also needs F12 to be present and non-empty. A flag of "1" with a
                    // null or empty value therefore adds no key.
                    if (ItemFilter["F12C"].ToString() == "1" && !Convert.IsDBNull(ItemFilter["F12"]) && ItemFilter["F12"] != null && ItemFilter["F12"].ToString() != "")
                    {
                        item.QueryItem.Add("user_type", ItemFilter["F12"].ToString());
                    }

                    // Unlike the string values above, the row's own ID is stored as an int. This
                    // links the map back to its QuickFilterMaster row.
                    item.QueryItem.Add("QuickFilterMasterID", Int32.Parse(ItemFilter["ID"].ToString()));
                    arrFilter.Add(item);
                }
                catch (Exception)
                {
                }

            }

            // The result is returned as object. Callers receive the list itself and not a copy.
            return arrFilter;
        }

        /// <summary>
        /// Returns a List of coldcall_filter as object: four fixed entries whose counts are the
        /// GlobalView cold-call counts, then the saved filters with QType 9. Unlike the company
        /// reader, the count row is always queried here, on every call.
        /// </summary>
        public object GetColdCallQueryFilter()
        {
            List<SelsaRio.Entity.Basic.coldcall_filter> arrFilter = new List<SelsaRio.Entity.Basic.coldcall_filter>();
            TDataAccess objDa = new TDataAccess();
            String strQuery = "";
            int iExists = 0;

            // The four counts are read from KeyCCCount8889 with isnull defaulting to 0, so
            // Int32.Parse below gets digits from a numeric column.
            strQuery = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4 from KeyCCCount8889 where A0188=" + user.UserID.ToString();
            SqlDataReader reader = objDa.ExecuteReader(strQuery);
            while (reader.Read())
            {
                iExists = 1;

                // The counts are stored in shared GlobalView fields rather than locals, so other
                // code reading those fields sees the values from the latest call. When no row
                // exists, the fields keep whatever they held before.
                GlobalView.GlobalColdCallCountF1 = Int32.Parse(reader["F1"].ToString());
                GlobalView.GlobalColdCallCountF2 = Int32.Parse(reader["F2"].ToString());
                GlobalView.GlobalColdCallCountF3 = Int32.Parse(reader["F3"].ToString());
                GlobalView.GlobalColdCallCountF4 = Int32.Parse(reader["F4"].ToString());
            }
            reader.Close();
            objDa.Close();

            // The new row stores explicit zeros, so the next call reads 0 for all four counts.
            if (iExists == 0)
            {
                strQuery = "insert into KeyCCCount8889 (A0188,F1,F2,F3,F4) values (" + user.UserID.ToString() + ",0,0,0,0)";
                objDa.ExecuteNonQuery(strQuery);
            }

            // The four fixed entries map F1 through F4, in that order, to ids -8888 down to -8885.
            SelsaRio.Entity.Basic.coldcall_filter item_Recent = new SelsaRio.Entity.Basic.coldcall_filter();
            item_Recent.count = GlobalView.GlobalColdCallCountF1;
            item_Recent.favorite = true;
            item_Recent.id = -8888;
            item_Recent.name = "所有信息";
            item_Recent.type = "coldcall";
            arrFilter.Add(item_Recent);

            SelsaRio.Entity.Basic.coldcall_filter item_Recent1 = new SelsaRio.Entity.Basic.coldcall_filter();
            item_Recent1.count = GlobalView.GlobalColdCallCountF2;
            item_Recent1.favorite = true;
            item_Recent1.id = -8887;
            item_Recent1.name = "有联系方式信息";
            item_Recent1.type = "coldcall";
            arrFilter.Add(item_Recent1);


            SelsaRio.Entity.Basic.coldcall_filter item_Recent2 = new SelsaRio.Entity.Basic.coldcall_filter();
            item_Recent2.count = GlobalView.GlobalColdCallCountF3;
            item_Recent2.favorite = true;
            item_Recent2.id = -8886;
            item_Recent2.name = "无联系方式信息";
            item_Recent2.type = "coldcall";
            arrFilter.Add(item_Recent2);

            SelsaRio.Entity.Basic.coldcall_filter item_Recent3 = new SelsaRio.Entity.Basic.coldcall_filter();
            item_Recent3.count = GlobalView.GlobalColdCallCountF4;
            item_Recent3.favorite = true;
            item_Recent3.id = -8885;
            item_Recent3.name = "我的关注";
            item_Recent3.type = "coldcall";
            arrFilter.Add(item_Recent3);

            //1.查询设计
            strQuery = "select ID,QName,isnull(CVCount,0) CVCount,F1,F1C,F2,F2C,F3,F3C,F4,F4C,F5,F5C,F6,F6C,F7,F7C,F8,F8C,F9,F9C,F10,F10C,F11,F11C,F12,F12C,F13,F13C,F14,F14C,F15,F15C,F16,F16C,F17,F17C,isnull(F18,'') F18,isnull(F18C,0) F18C,isnull(F19,'') F19,isnull(F19C,0) F19C,isnull(F20,'') F20,isnull(F20C,0) F20C from QuickFilterMaster where QType=9 and QCreUser=" + user.UserID.ToString() + @" and ParentBM='ROOT' order by colorder";
            // Saved cold-call filters use QType 9 with the same column list as the company query.
            // Only F1 through F10 are mapped below.
            DataView dataFilter = objDa.ExecuteWithQuery(strQuery).Tables[0].DefaultView;
            foreach (DataRowView ItemFilter in dataFilter)
            {
                try
                {
                    SelsaRio.Entity.Basic.coldcall_filter item = new SelsaRio.Entity.Basic.coldcall_filter();
                    // As in the company reader, any parse failure inside this try skips the row.
                    item.count = Int32.Parse(ItemFilter["CVCount"].ToString());
                    item.favorite = false;
                    item.id = Int32.Parse(ItemFilter["ID"].ToString());
                    item.name = ItemFilter["QName"].ToString();
                    // Saved rows get type "client", while the four fixed entries above use
                    // "coldcall".
                    item.type = "client";

                    if (ItemFilter["F1C"].ToString() == "1")
                    {
                        item.QueryItem.Add("company_name", ItemFilter["F1"].ToString());
                    }

                    if (ItemFilter["F2C"].ToString() == "1")
                    {
                        // The column-to-key mapping differs from the company reader. Here F2 maps
                        // to city_text, while there F2 maps to city_id and F11 maps to city_text.
                        item.QueryItem.Add("city_text", ItemFilter["F2"].ToString());
                    }

                    if (ItemFilter["F3C"].ToString() == "1")
                    {
                        item.QueryItem.Add("industry_name", ItemFilter["F3"].ToString());
                    }

                    if (ItemFilter["F4C"].ToString() == "1")
                    {
                        item.QueryItem.Add("type__eq", ItemFilter["F4"].ToString());
                    }

                    if (ItemFilter["F5C"].ToString() == "1")
                    {
                        item.QueryItem.Add("user_id", ItemFilter["F5"].ToString());
                    }

                    if (ItemFilter["F6C"].ToString() == "1")
                    {
                        item.QueryItem.Add("team_id", ItemFilter["F6"].ToString());
                    }

                    if (ItemFilter["F7C"].ToString() == "1")
                    {
                        item.QueryItem.Add("folder_id", ItemFilter["F7"].ToString());
                    }

                    if (ItemFilter["F8C"].ToString() == "1")
                    {
                        item.QueryItem.Add("ext1__icontains", ItemFilter["F8"].ToString());
                    }

                    if (ItemFilter["F9C"].ToString() == "1")
                    {
                        item.QueryItem.Add("ext2__icontains", ItemFilter["F9"].ToString());
                    }

                    if (ItemFilter["F10C"].ToString() == "1")
                    {
                        item.QueryItem.Add("ext3__icontains", ItemFilter["F10"].ToString());
                    }

                    // The row ID is stored as an int, so the entry can be traced back to its
                    // QuickFilterMaster row.
                    item.QueryItem.Add("QuickFilterMasterID", Int32.Parse(ItemFilter["ID"].ToString()));
                    arrFilter.Add(item);
                }
                catch (Exception)
                {
                }

            }

            return arrFilter;
        }

        /// <summary>
        /// Saves a list query as a root QuickFilterMaster row with QType 4 and QVisible 1, named
        /// after data.name and owned by the current user. It returns Tuple&lt;bool,int&gt;: (true,
        /// new ID) on success, or (false, 0) when no column was recognised or the insert returns no
        /// scalar.
        /// </summary>
        public object AddListQueryFilter(dynamic data)
        {
            TDataAccess objDa = new TDataAccess();
            String strQuery = "";

            String strSQLField = "";
            String strSQLValue = "";

            String strField = "";
            String strFieldValue = "";

            String[] QueryItem;
            String strQueryName = "";
            String strQueryValue = "";

            String strExtItem = "";

            // data is dynamic, so a missing query member fails at run time rather than compile
            // time.
            String strQuerySource = data.query.ToString();

            // A pair with no "=", or with "=" as its first character, is skipped. An empty string
            // left by "&&" or a trailing "&" is skipped the same way.
            QueryItem = strQuerySource.Split('&');
            foreach (String Item in QueryItem)
            {
                if (Item.IndexOf("=") <= 0)
                {
                    continue;
                }

                // The value is everything after the first "=". For example, "content=a=b" gives
                // the name "content" and the value "a=b".
                strQueryValue = Item.Substring(Item.IndexOf("=") + 1, Item.Length - 1 - Item.IndexOf("="));
                strQueryName = Item.Substring(0, Item.IndexOf("="));

                // Six known names map to fixed columns: content to F1, originname to F2, folder_id
                // to F3, user_id to F4, dateAdded__gt to F5 and dateAdded__lt to F6. Each one also
                // sets its matching C flag to 1. Values are quoted, with single quotes doubled.
                if (strQueryName == "content")
                {
                    strField = strField + "F1" + ",";
                    strFieldValue = strFieldValue + "'" + strQueryValue.Replace("'", "''") + "'" + ",";


                    strField = strField + "F1C" + ",";
                    strFieldValue = strFieldValue + "" + "1" + ",";
                }
                else if (strQueryName == "originname")
                {
                    strField = strField + "F2" + ",";
                    strFieldValue = strFieldValue + "'" + strQueryValue.Replace("'", "''") + "'" + ",";


                    strField = strField + "F2C" + ",";
                    strFieldValue = strFieldValue + "" + "1" + ",";
                }
                else if (strQueryName == "folder_id")
                {
                    strField = strField + "F3" + ",";
                    strFieldValue = strFieldValue + "'" + strQueryValue.Replace("'", "''") + "'" + ",";


                    strField = strField + "F3C" + ",";
                    strFieldValue = strFieldValue + "" + "1" + ",";
                }
                else if (strQueryName == "user_id")
                {
                    strField = strField + "F4" + ",";
                    strFieldValue = strFieldValue + "'" + strQueryValue.Replace("'", "''") + "'" + ",";


                    strField = strField + "F4C" + ",";
                    strFieldValue = strFieldValue + "" + "1" + ",";
                }
                else if (strQueryName == "dateAdded__gt")
                {
                    strField = strField + "F5" + ",";
                    strFieldValue = strFieldValue + "'" + strQueryValue.Replace("'", "''") + "'" + ",";


                    strField = strField + "F5C" + ",";
                    strFieldValue = strFieldValue + "" + "1" + ",";
                }
                else if (strQueryName == "dateAdded__lt")
                {
                    strField = strField + "F6" + ",";
                    strFieldValue = strFieldValue + "'" + strQueryValue.Replace("'", "''") + "'" + ",";


                    strField = strField + "F6C" + ",";
                    strFieldValue = strFieldValue + "" + "1" + ",";
                }
                else if (strQueryName.Trim() != "" && strQueryValue.Trim() != ""
                    && strQueryName.Trim() != "ordering"
                    && strQueryName.Trim() != "team_type"
                    && strQueryName.Trim() != "paginate_by"
                    && strQueryName.Trim() != "QuickFilterMasterID"
                    && strQueryName.Trim() != "location_text"
                    && strQueryName.Trim() != "user_text"
                    && strQueryName.Trim() != "page"
                    && strQueryName.Trim() != "byfilter")
                {
                    // Any other pair with a non-blank name and value is kept verbatim, with a
                    // trailing "&", unless its trimmed name is on the exclusion list. For example,
                    // "content=x&page=2&city=5" yields F1 = 'x' and an extra string of "city=5&",
                    // while page is dropped.
                    strExtItem = strExtItem + Item + "&";
                }
            }

            // The collected extra pairs go to F19, with F19C set to 1. Trim removes only
            // whitespace, so the trailing "&" is stored as well.
            if (strExtItem.Trim() != "")
            {
                strField = strField + "F19" + ",";
                strFieldValue = strFieldValue + "'" + strExtItem.Trim().Replace("'", "''") + "'" + ",";


                strField = strField + "F19C" + ",";
                strFieldValue = strFieldValue + "" + "1" + ",";
            }

            // When no pair produced a column, nothing is inserted and (false, 0) is returned.
            if (strField.Trim() == "")
            {
                return new Tuple<bool, int>(false, 0);
            }

            // Every appended field and value ends with a comma, so the last character is removed
            // from each. The two lists stay aligned one to one.
            strField = strField.Substring(0, strField.Length - 1);
            strFieldValue = strFieldValue.Substring(0, strFieldValue.Length - 1);

            String strName = Convert.ToString(data.name);

            strSQLField = "QName,QVisible,QCreUser,QCreDate,QType,ParentBM" + "," + strField;
            // The fixed columns and their values are written in the same order. QCreDate is set by
            // the database's getdate() rather than a client time.
            strSQLValue = "'" + strName.Replace("'", "''") + "'" + "," + "1" + "," + user.UserID.ToString() + "," + "getdate()" + "," + "4" + "," + "'" + "ROOT" + "'" + "," + strFieldValue;

            // The insert and the identity select run as one batch, so ExecuteScalar returns the
            // new row's identity value.
            strQuery = "insert into QuickFilterMaster (" + strSQLField + ") values (" + strSQLValue + "); select @@IDENTITY";
            Object objResult = objDa.ExecuteScalar(strQuery);
            // A non-null result is parsed as an int ID. For example, an identity of 57 returns
            // (true, 57).
            if (objResult != null)
            {
                return new Tuple<bool, int>(true, Int32.Parse(objResult.ToString()));
            }
            else
            {
                return new Tuple<bool, int>(false, 0);
            }
        }

    }
        
}
